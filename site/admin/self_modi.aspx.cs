/*
 * Loads one almetra_cms_example record, chosen by the bh query-string value, into an edit form,
 * and on submit saves the edited example text back to it. The text then passes through
 * functions.gettag once, plus the number of extra passes chosen in DropDownList1. The result is
 * written to the file named by the record's place column, relative to the parent folder.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;

using System.Data.SqlClient;
using Privirix.SystemCms;
using Privirix.SystemBase;

public class admin_self_modi : System.Web.UI.Page
{
    protected HtmlLink Link1;
    protected TextBox TextBox1;
    protected TextBox TextBox2;
    protected TextBox TextBox3;
    protected DropDownList DropDownList1;
    protected HtmlTextArea TextArea1;
    protected Button Button1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            // Response.Redirect(string) ends the response, so a visitor without this session value
            // never reaches the later checks or the load.
            Response.Redirect("get_your_passport.aspx");
        }
        if (Session["quanxian"].ToString() == "管理员")
        {
            Response.Redirect("information.aspx?in=wrong&returnurl=self_manage.aspx");
        }
        // Fields are filled only on first load, so a postback keeps the edited text for
        // Button1_Click.
        if (!this.IsPostBack)
        {
            string sql = "select * from almetra_cms_example where bh=@bh";

            DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.ExecuteNonquery, "aa", new SqlParameter("@bh", Request.QueryString["bh"] ?? string.Empty));

            // Only the first row is used; bh is expected to match one record.
            TextBox1.Text = ds.Tables["aa"].Rows[0]["name"].ToString();
            TextBox2.Text = ds.Tables["aa"].Rows[0]["place"].ToString();
            TextBox3.Text = ds.Tables["aa"].Rows[0]["bh"].ToString();
            TextArea1.Value = ds.Tables["aa"].Rows[0]["example"].ToString();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        string pageHtml;
        string sql = "update almetra_cms_example set example=@example where bh=@bh";
        SQLHelper.ExecNonQuery(sql, new SqlParameter("@example", TextArea1.Value ?? string.Empty), new SqlParameter("@bh", TextBox3.Text ?? string.Empty));
        functions fun = new functions();
        pageHtml = fun.gettag(TextArea1.Value);
        // With DropDownList1 set to 2, gettag runs three times in total.
        for (int i = 0; i < Convert.ToInt16(DropDownList1.Text); i++)
        {
            pageHtml = fun.gettag(pageHtml);
        }

        // place is read again from the database, not taken from TextBox2.
        string placeSql = "select place from almetra_cms_example where bh=@bh";
        DataSet placeDs = SQLHelper.DataAdapter(placeSql, SQLHelper.SDACmd.ExecuteNonquery, "aa", new SqlParameter("@bh", TextBox3.Text ?? string.Empty));
        string place = placeDs.Tables["aa"].Rows[0]["place"].ToString();

        // File.CreateText replaces any existing file at this path.
        StreamWriter sw = File.CreateText(Server.MapPath("../" + place));
        sw.Write(pageHtml);
        sw.Close();

        Response.Redirect("self_manage.aspx");
    }

}
