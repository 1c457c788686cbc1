using System.Text.RegularExpressions;
using System.Web;


/// <summary>
/// Serves news items: "/ns15.aspx" runs the news page with bh=15, the digit run taken from the last
/// path segment of the address (the query string is not searched).
/// </summary>
public class almetra_news_urlrewrite : IHttpHandler
{
    public almetra_news_urlrewrite()
	{
	}
	public void ProcessRequest(HttpContext Context)
	{
		string RequestPath = Context.Request.Path;
		Regex r = new Regex(@"/ns(\d+)\..+",RegexOptions.IgnoreCase);
		// At least one character must follow the dot after the digits, so an address ending in
		// "/ns15" alone fails and answers 404.
		Match m = r.Match(RequestPath, RequestPath.LastIndexOf("/"));
		if (m.Success)
		{
            string TargetPath = "~/articls/news.aspx?bh=" + m.Groups[1];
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
