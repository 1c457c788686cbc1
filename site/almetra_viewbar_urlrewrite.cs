using System.Text.RegularExpressions;
using System.Web;


/// <summary>
/// Serves forum board pages: "/vb7p2.aspx" runs the board view with bh=7 and page=2, both digit
/// runs taken from the last path segment.
/// </summary>
public class almetra_viewbar_urlrewrite : IHttpHandler
{
    public almetra_viewbar_urlrewrite()
	{
	}
	public void ProcessRequest(HttpContext Context)
	{
		string RequestPath = Context.Request.Path;
		Regex r = new Regex(@"/vb(\d+)p(\d+)\..+",RegexOptions.IgnoreCase);
		// Only the final segment is searched; a miss answers 404 and a failure is shown.
		Match m = r.Match(RequestPath, RequestPath.LastIndexOf("/"));
		if (m.Success)
		{
            string TargetPath = "~/post/viewbar.aspx?bh=" + m.Groups[1] + "&page=" + m.Groups[2];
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
