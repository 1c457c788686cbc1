using System.Text.RegularExpressions;
using System.Web;


/// <summary>
/// Serves article subcategory pages: "/sm12p3.aspx" runs the article list with id=12 and page=3,
/// both taken as digit runs from the last path segment.
/// </summary>
public class almetra_sclass_urlrewrite : IHttpHandler
{
    public almetra_sclass_urlrewrite()
	{
	}
	public void ProcessRequest(HttpContext Context)
	{
		string RequestPath = Context.Request.Path;
		Regex r = new Regex(@"/sm(\d+)p(\d+)\..+",RegexOptions.IgnoreCase);
		// Starting at the last slash keeps earlier folders from matching; a path with no slash
		// starts at -1 and throws.
		Match m = r.Match(RequestPath, RequestPath.LastIndexOf("/"));
		if (m.Success)
		{
            string TargetPath = "~/articls/sindex.aspx?id=" + m.Groups[1]+"&page="+m.Groups[2];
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
