/*
 * Rewrites a final segment like "/dssm4p2.aspx" to "~/downloads/sindex.aspx?id=4&page=2" and runs
 * that page in the same request; an address that doesn't match gets 404.
 */
using System.Text.RegularExpressions;
using System.Web;


public class almetra_dsclass_urlrewrite : IHttpHandler
{
    public almetra_dsclass_urlrewrite()
	{
	}
	public void ProcessRequest(HttpContext Context)
	{
		string RequestPath = Context.Request.Path;
		// Because of IgnoreCase, "/DSSM4P2.ASPX" matches as well.
		Regex r = new Regex(@"/dssm(\d+)p(\d+)\..+",RegexOptions.IgnoreCase);
		Match m = r.Match(RequestPath, RequestPath.LastIndexOf("/"));
		if (m.Success)
		{
            string TargetPath = "~/downloads/sindex.aspx?id=" + m.Groups[1] + "&page=" + m.Groups[2];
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
