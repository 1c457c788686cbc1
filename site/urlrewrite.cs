/*
 * Serves a blog front page: a final segment like "/default-abc_1.aspx" runs
 * "~/blog/default.aspx?username=abc_1" in the same request, and other addresses get 404.
 */
using System.Text.RegularExpressions;
using System.Web;


public class urlrewrite : IHttpHandler
{
    public urlrewrite()
	{
	}
	public void ProcessRequest(HttpContext Context)
	{
		string RequestPath = Context.Request.Path;
		// \w+ takes only letters, digits and underscore, so "/default-a-b.aspx" fails and gets
		// 404, and the name can't carry '&' or '=' into the query string.
		Regex r = new Regex(@"/default-(\w+)\..+",RegexOptions.IgnoreCase);
		Match m = r.Match(RequestPath, RequestPath.LastIndexOf("/"));
		if (m.Success)
		{
            string TargetPath = "~/blog/default.aspx?username=" + m.Groups[1];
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
