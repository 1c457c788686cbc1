/*
 * Renders a blog page by passing query-string values and the server name to System_blog_PageUI,
 * then writing its default_template into the response. Any exception is replaced by a fixed notice
 * linking to /default.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Privirix.SystemBlog;

public partial class cydavel_Default : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            System_blog_PageUI blogui = new System_blog_PageUI();
            // A non-empty tx value takes priority as the text argument and is HTML-decoded first.
            // Otherwise Request["Text1"] is passed undecoded; that indexer searches the query
            // string, form, cookies and server variables in turn.
            if (!string.IsNullOrEmpty(Request.QueryString["tx"]))
            {
                blogui.Blog_Default_Build(Request.QueryString["uid"], Request.QueryString["page"], Request.QueryString["bigclassname"], Request.QueryString["action"], Request.QueryString["tag"], Server.HtmlDecode(Request.QueryString["tx"]), Request.ServerVariables["SERVER_NAME"]);
            }
            else
            {
                blogui.Blog_Default_Build(Request.QueryString["uid"], Request.QueryString["page"], Request.QueryString["bigclassname"], Request.QueryString["action"], Request.QueryString["tag"], Request["Text1"], Request.ServerVariables["SERVER_NAME"]);
            }
            Response.Write(blogui.default_template);

        }
        catch (Exception)
        {
            // Exceptions of every type end here, so the page shows this notice instead of an
            // error.
            Response.Write("<div align=\"center\"><div style=\"margin:5px;width:500px;padding:5px 5px 5px 5px;font-size:12px;background:#f0f0f0;border:1px solid #ccc;\">他还没有博客或出现异常,返回<a href=\"/default.aspx\">主页</a></div></div>");
        }
    }
}
