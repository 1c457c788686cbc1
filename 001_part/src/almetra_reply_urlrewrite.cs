using System.Text.RegularExpressions;
using System.Web;


/// <summary>
/// Serves forum topic pages: "/reply42.aspx" runs the topic view with bh=42, the digit run taken
/// from the last path segment of the raw address.
/// </summary>
public class almetra_reply_urlrewrite : IHttpHandler
{
    public almetra_reply_urlrewrite()
	{
	}
	public void ProcessRequest(HttpContext Context)
	{
		try
		{
			string RawFilePath = Context.Request.RawUrl;
			Regex r = new Regex(@"/reply(\d+)\..+", RegexOptions.IgnoreCase);
			// A miss or any thrown error redirects to the very same address; Redirect aborts the
			// response, so nothing after it runs.
			Match m = r.Match(RawFilePath, RawFilePath.LastIndexOf("/"));
			if (m.Success)
			{
                string TargetPath = "~/post/show-topic.aspx?bh=" + m.Groups[1];
				Context.Server.Execute(TargetPath);			
			}
			else
				Context.Response.Redirect(Context.Request.Url.ToString());
		}
		catch
		{
			Context.Response.Redirect(Context.Request.Url.ToString());
		}
	}
	public bool IsReusable
	{
		get
		{
			return false;
		}
	}
}
