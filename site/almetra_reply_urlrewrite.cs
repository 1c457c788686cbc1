using System.Text.RegularExpressions;
using System.Web;


/// <summary>
/// Serves forum topic pages: "/reply42.aspx" runs the topic view with bh=42, the digit run taken
/// from the last path segment of the address (the query string is not searched).
/// </summary>
public class almetra_reply_urlrewrite : IHttpHandler
{
    public almetra_reply_urlrewrite()
	{
	}
	public void ProcessRequest(HttpContext Context)
	{
		string RequestPath = Context.Request.Path;
		Regex r = new Regex(@"/reply(\d+)\..+", RegexOptions.IgnoreCase);
		// A miss answers 404; an error thrown by the topic page is passed on, so its cause
		// shows instead of a redirect to the same address.
		Match m = r.Match(RequestPath, RequestPath.LastIndexOf("/"));
		if (m.Success)
		{
            string TargetPath = "~/post/show-topic.aspx?bh=" + m.Groups[1];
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
