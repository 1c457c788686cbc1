/*
 * Renames one row of a big or small class table: page load sets the table suffix, column and key
 * from the query string, and the button runs the update and returns to the manage page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Privirix.SystemBase;
public partial class admin_know_class_modi : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"]==null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        // Page_Load also runs on postback, so these boxes are reset from the query string before
        // Button1_Click reads them.
        if (Request.QueryString["type"]=="b")
        {
            TextBox3.Text = "bigclassname";
            TextBox5.Text = "chinesename";
        }
        else if(Request.QueryString["type"]=="s")
        {
            TextBox3.Text = "smallclassname";
            TextBox5.Text = "smallchinesename";
        }
        TextBox4.Text = Request.QueryString["bh"];
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string ssql;
        // Only the two pairs set in Page_Load pass; any other text makes the click do nothing.
        if (!(TextBox3.Text == "bigclassname" && TextBox5.Text == "chinesename") && !(TextBox3.Text == "smallclassname" && TextBox5.Text == "smallchinesename"))
        {
            return;
        }
        // For type=b this builds "update almetra_ask_bigclassname set chinesename=@name where
        // bh=@bh".
        ssql="update almetra_ask_"+TextBox3.Text+" set "+TextBox5.Text+"=@name where bh=@bh";
        // The name and key go in as parameters.
        SQLHelper.ExecNonQuery(ssql, new SqlParameter[] { new SqlParameter("@name", TextBox2.Text), new SqlParameter("@bh", TextBox4.Text) });
        Response.Redirect("know_class_manage.aspx");
    }
}
