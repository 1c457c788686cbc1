/*
 * Lets a signed-in administrator define a custom template. The form's name, tag, query and HTML
 * fields are packed into an almetra_cms_template and passed to functions.template_insert, and then
 * the page redirects to template_self.aspx. The query box (TextBox4) can be typed by hand or
 * filled by LinkButton1_Click from a table choice and up to two category filters, so the usual
 * order is to generate the query and then save. Every request first checks the almetra_admin
 * session entry.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;
public partial class Admin_template_self_add : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without the session entry the visitor is sent to the sign-in page, and the redirect ends
        // the response, so no click handler runs.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        try
        {
            // The name, query, tag and main HTML boxes must all be filled in, but the top and
            // bottom HTML boxes may be left blank.
            if (string.IsNullOrEmpty(TextBox1.Text) || string.IsNullOrEmpty(TextBox2.Text) || string.IsNullOrEmpty(TextBox3.Text) || string.IsNullOrEmpty(TextBox4.Text))
            {
                Label1.Text = "必填项不能为空";

            }
            else
            {
                var info = new almetra_cms_template();
                info.name = TextBox1.Text;
                // Apostrophes in the query and the three HTML fields are replaced with the text
                // "&qapos;" before storage, while name and tag are stored as typed. For example,
                // where bigclassname='x' is stored as where bigclassname=&qapos;x&qapos;.
                info.table = TextBox4.Text.Replace("'", "&qapos;");
                info.tag = TextBox3.Text;
                info.htmlcontent = TextBox2.Text.Replace("'", "&qapos;");
                info.htmlcontent_top = TextBox7.Text.Replace("'", "&qapos;");
                info.htmlcontent_buttom = TextBox8.Text.Replace("'", "&qapos;");
                // A non-numeric DropDownList2 value throws here and falls into the catch below, so
                // nothing is inserted.
                info.htmltimes = Convert.ToInt32(DropDownList2.Text);
                var fu = new functions();
                fu.template_insert(info);
                Response.Redirect("template_self.aspx");
            }
        }
        catch (Exception ex)
        {
            // Any failure, including one raised by the insert, is shown to the user as the full
            // exception text rather than as a label message.
            Response.Write(ex.ToString());
        }
    }
    private static string SqlLiteral(string value)
    {
        // Doubles each single quote so the value stays inside a quoted literal, so it's becomes
        // it''s, and null is returned unchanged.
        return value == null ? value : value.Replace("'", "''");
    }
    /// <summary>
    /// Writes a query into TextBox4 that returns the newest 50 rows by bh from the table picked in
    /// DropDownList1. The table name is concatenated as chosen, and filter values pass through
    /// SqlLiteral. A table not listed here leaves TextBox4 unchanged.
    /// </summary>
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
        if (DropDownList1.Text == "almetra_cms_news")
        {
            // When both filters are filled, rows match either category (OR), not both.
            if (!string.IsNullOrEmpty(TextBox5.Text) && !string.IsNullOrEmpty(TextBox6.Text))
            {
                TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " where bigclassname='" + SqlLiteral(TextBox5.Text) + "' or smallclass='" + SqlLiteral(TextBox6.Text) + "' order by bh desc";

            }
            else if (!string.IsNullOrEmpty(TextBox6.Text))
            {
                TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " where smallclass='" + SqlLiteral(TextBox6.Text) + "' order by bh desc";

            }
            else if (!string.IsNullOrEmpty(TextBox5.Text))
            {
                TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " where bigclassname='" + SqlLiteral(TextBox5.Text) + "' order by bh desc";
            }
            else
            {
                TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " order by bh desc";
            }
        }
        else if (DropDownList1.Text == "almetra_cms_gbook")
        {
            TextBox4.Text="select top 50 * from " +DropDownList1.Text+" order by bh desc";
        }
        else if (DropDownList1.Text == "almetra_cms_downloads")
        {
            if (!string.IsNullOrEmpty(TextBox5.Text) && !string.IsNullOrEmpty(TextBox6.Text))
            {
                // Downloads filter on the smallclassname column, whereas news uses smallclass.
                TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " where bigclassname='" + SqlLiteral(TextBox5.Text) + "' or smallclassname='" + SqlLiteral(TextBox6.Text) + "' order by bh desc";

            }
            else if (!string.IsNullOrEmpty(TextBox6.Text))
            {
                TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " where smallclassname='" + SqlLiteral(TextBox6.Text) + "' order by bh desc";

            }
            else if (!string.IsNullOrEmpty(TextBox5.Text))
            {
                TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " where bigclassname='" + SqlLiteral(TextBox5.Text) + "' order by bh desc";
            }
            else
            {
                TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " order by bh desc";
            }
        }
        //blog模型
        else if (DropDownList1.Text == "almetra_blog_news")
        {
            if (!string.IsNullOrEmpty(TextBox5.Text))
            {
                TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " where bigclassname='" + SqlLiteral(TextBox5.Text) + "' order by bh desc";

            }
            else
            {
                TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " order by bh desc";
            }
        }
        else if (DropDownList1.Text == "almetra_blog_information")
        {
            TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " order by bh desc";
        }
        else if (DropDownList1.Text == "almetra_blog_gbook")
        {
            TextBox4.Text =  "select top 50 * from " + DropDownList1.Text + " order by bh desc";
        }
        //bar模型
        else if (DropDownList1.Text == "almetra_bar_information")
        {
            TextBox4.Text = "select top 50 * from "+DropDownList1.Text+" order by bh desc";
        }
        else if (DropDownList1.Text == "almetra_bar_topic")
        {
            // The barid condition is always added, so an empty TextBox5 produces barid=''.
            TextBox4.Text= "select top 50 * from " + DropDownList1.Text + " where barid='" + SqlLiteral(TextBox5.Text) + "' order by bh desc";
        }
        else if (DropDownList1.Text == "almetra_bar_reply")
        {
            TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " order by bh desc";
        }
    }
}
