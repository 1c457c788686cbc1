using System.Text.RegularExpressions;
using System.Web;


/// <summary>
/// Serves download category pages: "/dsbg6p1.aspx" runs the download index with id=6 and page=1,
/// both digit runs taken from the last path segment.
/// </summary>
public class almetra_dclass_urlrewrite : IHttpHandler
{
    public almetra_dclass_urlrewrite()
	{
	}
	public void ProcessRequest(HttpContext Context)
	{
		string RequestPath = Context.Request.Path;
		Regex r = new Regex(@"/dsbg(\d+)p(\d+)\..+", RegexOptions.IgnoreCase);
		// Matching from the last slash limits the search to the final segment; a miss answers 404
		// and an error is shown.
		Match m = r.Match(RequestPath, RequestPath.LastIndexOf("/"));
		if (m.Success)
		{
            string TargetPath = "~/downloads/index.aspx?id=" + m.Groups[1] + "&page=" + m.Groups[2];
			Context.Server.Execute(TargetPath);			
		}
		else
			throw new HttpException(404, "Not Found");
	}
	public bool IsReusable
	{
		get
		{
			return false;
		}
	}
}
