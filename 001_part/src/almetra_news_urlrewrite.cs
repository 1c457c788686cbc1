using System.Text.RegularExpressions;
using System.Web;


/// <summary>
/// Serves news items: "/ns15.aspx" runs the news page with bh=15, the digit run taken from the last
/// path segment of the raw address.
/// </summary>
public class almetra_news_urlrewrite : IHttpHandler
{
    public almetra_news_urlrewrite()
	{
	}
	public void ProcessRequest(HttpContext Context)
	{
		try
		{
			string RawFilePath = Context.Request.RawUrl;
			Regex r = new Regex(@"/ns(\d+)\..+",RegexOptions.IgnoreCase);
			// At least one character must follow the dot after the digits, so an address ending in
			// "/ns15" alone fails and is redirected.
			Match m = r.Match(RawFilePath, RawFilePath.LastIndexOf("/"));
			if (m.Success)
			{
                string TargetPath = "~/articls/news.aspx?bh=" + m.Groups[1];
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
