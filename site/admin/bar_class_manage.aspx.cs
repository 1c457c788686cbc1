/*
 * An ASP.NET admin page for adding top-level bar categories and subcategories under a chosen
 * top-level one. Page_Load sends anyone without the admin session entry to a login page. Each
 * button handler fills a model object from the form, inserts it through bar_system_api, then
 * redirects back here, or to an error page with a return URL when input is empty. Both grids tag
 * data rows so that a click swaps the row's element id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Privirix.SystemBarModel;
using Privirix.SystemBarBll;

public class Admin_bar_class_manage : System.Web.UI.Page
{
    protected GridView GridView1;
    protected GridView GridView2;
    protected TextBox TextBox1;
    protected Button Button1;
    protected DropDownList DropDownList1;
    protected TextBox TextBox2;
    protected Button Button2;
    protected SqlDataSource SqlDataSource1;
    protected SqlDataSource SqlDataSource2;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect ends the request here, so the button handlers below run only when the
        // session entry is set.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(TextBox1.Text))
        {
            almetra_bar_bigclass bigclass = new almetra_bar_bigclass();
            bar_system_api bar_api = new bar_system_api();
            bigclass.barclassname = TextBox1.Text;
            bar_api.insert_bar_bigclass(bigclass);
            // Redirecting after the insert reloads the page with a GET, so a browser refresh does
            // not post the form again.
            Response.Redirect("bar_class_manage.aspx");
        }
        else 
        {
             // The error page gets the message in ee and the page to return to in returl.
             Response.Redirect("system_check.aspx?infor=error&ee=" + Server.HtmlEncode("没有填写内容") + "&returl=bar_class_manage.aspx");
        }
    
    }


    protected void Button2_Click(object sender, EventArgs e)
    {
        if (!string.IsNullOrEmpty(DropDownList1.Text) && !string.IsNullOrEmpty(TextBox2.Text))
        {
            almetra_bar_smallclass smallclass = new almetra_bar_smallclass();
            bar_system_api bar_api_small = new bar_system_api();
            // Throws FormatException if the selected value is not numeric text; for example, "7"
            // becomes 7.
            smallclass.barbiclassid = Convert.ToInt32(DropDownList1.Text);
            smallclass.barname =TextBox2.Text;
            bar_api_small.insert_bar_smallclass(smallclass);
            // Passes the parent id back as bid, for example bar_class_manage.aspx?bid=7.
            Response.Redirect("bar_class_manage.aspx?bid="+smallclass.barbiclassid);
        }
        else 
        {
            Response.Redirect("system_check.aspx?infor=error&ee=" + Server.HtmlEncode("没有选择大分类或填写内容") + "&returl=bar_class_manage.aspx");
        }
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            // Every data row gets the same id "ren"; a click sets it to "out", which changes any
            // id-based styles that apply.
            e.Row.Attributes.Add("id", "ren");
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
    }
    protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
    {

        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Uses the same click tagging as GridView1's rows.
            e.Row.Attributes.Add("id", "ren");
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
    }
}
