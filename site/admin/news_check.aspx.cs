/*
 * Guards an admin page with a session login and a page-permission check, then shows the bh query
 * value and acts on action=del by deleting a guestbook entry, or on action=modi by redirecting to
 * the edit page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;
using System.Data.SqlClient;
public class admin_news_check : System.Web.UI.Page
{
    protected FormView FormView1;
    protected TextBox TextBox1;
    protected SqlDataSource SqlDataSource1;
    protected GridView GridView1;
    protected SqlDataSource SqlDataSource2;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect with one argument ends the response, so the later steps run only for a
        // logged-in session.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        quanxian_system_api s = new quanxian_system_api();
        // A true result from check_page sends the user to the error page.
        if (s.check_page("news_manage.aspx", Session["pageset"].ToString()))
        {
            Response.Redirect("information.aspx?in=wrong&returnurl=news_manage.aspx");
        }
        TextBox1.Text = Request.QueryString["bh"];
        if (Request.QueryString["action"] == "del")
        {
            string bh = Request.QueryString["bh"];
            almetra_cms_gbook model = new almetra_cms_gbook();
            news_system_api api = new news_system_api();

            // Convert.ToInt32 gives 0 for a missing bh and throws on non-numeric text.
            model.bh = Convert.ToInt32(bh);
            api.news_guestbook_del(model);

            // Returns to this page keyed by the id parameter, not bh.
            Response.Redirect("news_check.aspx?bh=" + Request.QueryString["id"] + "");

        }
        if (Request.QueryString["action"] == "modi")
        {
            string bh = Request.QueryString["bh"];
            Response.Redirect("news_modi.aspx?bh=" + bh + "");
        }

    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Each data row starts with id ren, and a click changes it to out in the browser.
            e.Row.Attributes.Add("id", "ren");
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
    }
}
