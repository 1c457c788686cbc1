using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public class cydavel_admin_list : System.Web.UI.Page
{
    protected Label Label1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The cookie value is URL-encoded before being placed in the href, so it cannot break the
        // address. A missing or empty cookie sends the visitor to the login notice, as the other
        // blog admin pages do.
        if (Request.Cookies["almetra_blog_bh"] == null || string.IsNullOrEmpty(Request.Cookies["almetra_blog_bh"].Value))
        {
            Response.Redirect("default.aspx");
        }
        string uid = HttpUtility.UrlEncode(Request.Cookies["almetra_blog_bh"].Value);
        // Only the exact setting ".html" selects the static page form; any other value falls back
        // to the query-string address.
        if (ConfigurationManager.AppSettings["html"].ToString() == ".html")
            this.Label1.Text = "<a href=\"../uid" + uid + ".html\" target=\"_parent\">返回博客</a>";
        else
            this.Label1.Text = "<a href=\"../?uid=" + uid + "\" target=\"_parent\">返回博客</a>";
    }
}
