/*
 * Turns a final segment like "/kb1c2p3.html" into "~/zhidao/asklist.aspx?bid=1&cid=2&page=3" and
 * executes that page in the current request; other addresses get 404.
 */
using System.Text.RegularExpressions;
using System.Web;


public class almetra_know_urlrewrite : IHttpHandler
{
    public almetra_know_urlrewrite()
	{
	}
	public void ProcessRequest(HttpContext Context)
	{
		string RequestPath = Context.Request.Path;
		Regex r = new Regex(@"/kb(\d+)c(\d+)p(\d+)\..+",RegexOptions.IgnoreCase);
		// All three numbers are required; leaving any one out fails the match and answers 404.
		Match m = r.Match(RequestPath, RequestPath.LastIndexOf("/"));
		if (m.Success)
		{
            // Groups are numbered by position, so the digits after kb go to bid, the digits after
            // c to cid, and the digits after p to page.
            string TargetPath = "~/zhidao/asklist.aspx?bid=" + m.Groups[1] + "&cid=" + m.Groups[2] + "&page=" + m.Groups[3];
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
