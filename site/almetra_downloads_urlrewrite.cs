/*
 * Rewrites a final segment like "/ds7.zip" to "~/downloads/downloads.aspx?bh=7" and runs that page
 * inside the current request; anything else gets 404.
 */
using System.Text.RegularExpressions;
using System.Web;


public class almetra_downloads_urlrewrite : IHttpHandler
{
    public almetra_downloads_urlrewrite()
	{
	}
	public void ProcessRequest(HttpContext Context)
	{
		string RequestPath = Context.Request.Path;
		// A digit must follow "ds" directly, so "/dssm4p2.aspx" and "/dsbg4p2.aspx" don't match
		// here.
		Regex r = new Regex(@"/ds(\d+)\..+",RegexOptions.IgnoreCase);
		Match m = r.Match(RequestPath, RequestPath.LastIndexOf("/"));
		if (m.Success)
		{
            string TargetPath = "~/downloads/downloads.aspx?bh=" + m.Groups[1];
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
