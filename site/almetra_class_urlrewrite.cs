/*
 * Rewrites an address whose last segment looks like "/c12p3.aspx" to
 * "~/articls/index.aspx?id=12&page=3" and runs that page inside the same request; any other
 * address gets 404.
 */
using System.Text.RegularExpressions;
using System.Web;


public class almetra_class_urlrewrite : IHttpHandler
{
    public almetra_class_urlrewrite()
	{
	}
	public void ProcessRequest(HttpContext Context)
	{
		string RequestPath = Context.Request.Path;
		Regex r = new Regex(@"/c(\d+)p(\d+)\..+",RegexOptions.IgnoreCase);
		// The search starts at the last slash, so folders before it can't supply a match.
		Match m = r.Match(RequestPath, RequestPath.LastIndexOf("/"));
		if (m.Success)
		{
            string TargetPath = "~/articls/index.aspx?id=" + m.Groups[1] + "&page=" + m.Groups[2];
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
