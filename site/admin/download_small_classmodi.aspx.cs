/*
 * An admin page renames a download subcategory or moves it to another parent class. On first load
 * it reads the record numbered by the bh query value and fills the form. On submit it sends the
 * number from TextBox3, the new name and the chosen parent to download_second_class_update, then
 * returns to dclass_manage.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;

public partial class admin_download_small_classmodi : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Pages without the "almetra_admin" session entry are sent to the sign-in page.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        Label1.Text = "请慎重修改下载分类,新闻分类修改会移动该分类下的所有文件!";
        // Filling the form only on first load keeps it from overwriting the user's edits before
        // Button1_Click reads them.
        if (!IsPostBack)
        {
            almetra_cms_download_small_class category = new almetra_cms_download_small_class();
            // A missing bh gives 0, and a non-numeric bh throws a FormatException.
            category.bh = Convert.ToInt32(Request.QueryString["bh"]);
            download_system_api api = new download_system_api();
            api.download_second_class_get(category);
            TextBox1.Text = category.smallchinesename;
            TextBox3.Text = category.bh.ToString();
            DropDownList1.Text = category.bigclassname.ToString();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // The new name comes from TextBox2, while TextBox1 only shows the current one.
        if (TextBox2.Text != "")
        {
            almetra_cms_download_small_class category = new almetra_cms_download_small_class();
            category.bh = Convert.ToInt32(TextBox3.Text);
            category.smallchinesename = TextBox2.Text;
            // The parent class is stored as a number, so a non-numeric drop-down value throws a
            // FormatException.
            category.bigclassname = Convert.ToInt32(DropDownList1.Text);
            download_system_api api = new download_system_api();
            api.download_second_class_update(category);
            Response.Redirect("dclass_manage.aspx");
        }
        else
        {
            Label1.Text = "新的分类名称(文件夹名)不能为空";
        }
    }
}
