/*
 * Admin page for adding news categories, where each category is a database record with a matching
 * folder under ../articls. Page_Load checks the admin session and a page permission, then sets the
 * status label. Button1 adds a top-level category and Button4 adds a second-level one under the
 * category chosen in DropDownList1. Each handler checks that a folder with the typed name does not
 * already exist, inserts the record through news_system_api, creates a folder named after the
 * record's bh, and redirects back to this page.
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
using Privirix.SystemCmsModel;
using Privirix.SystemCmsBLL;

public partial class admin_class_manage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {//无登入直接跳转至登入界面
            // Response.Redirect(url) ends the response, so the permission check below runs only
            // with a logged-in session.
            Response.Redirect("get_your_passport.aspx");
        }
        quanxian_system_api almetra = new quanxian_system_api();
        // A true result means access is refused. Session["pageset"] must be set, or ToString
        // throws.
        if (almetra.check_page("class_manage.aspx", Session["pageset"].ToString()))
        {
            Response.Redirect("information.aspx?in=wrong&returnurl=class_manage.aspx");
        }
        if (!IsPostBack)
        {
            Label1.Text = "你可以轻易的创建或更新文件夹,但是最好以英文或拼音形式命名分类名称!";
        }
        // This runs after the first-load message, so type=ok replaces it.
        if (Request.QueryString["type"]=="ok")
        {
            Label1.Text = "操作已成功";
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (TextBox1.Text != "" && TextBox5.Text != "")
        {
            if (!Directory.Exists(Server.MapPath("../articls/" + TextBox1.Text + "")))
            {
                almetra_cms_bigclass bigclass = new almetra_cms_bigclass();
                bigclass.bigclassname = TextBox1.Text;
                bigclass.chinesename = TextBox5.Text;
                bigclass.css = "";
                news_system_api zongjie = new news_system_api();
                zongjie.news_class_insert(bigclass);
                // bh is read after the insert, so the folder name comes from the value the insert
                // leaves on the object, not from TextBox1.
                Directory.CreateDirectory(Server.MapPath("../articls/" + bigclass.bh.ToString() + ""));
                Response.Redirect("class_manage.aspx");

            }
            else
            {
                Label1.Text = "已存在此分类的文件夹或分类!";
            }
        }
        else
        {
            Label1.Text = "新闻分类名称不许为空!";
        }
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        if (TextBox4.Text != "" && TextBox6.Text != "" && DropDownList1.Text != "") {
            if (!Directory.Exists(Server.MapPath("../articls/" + DropDownList1.Text + "/" + TextBox4.Text)))
            {
                almetra_cms_smallclass smallclass = new almetra_cms_smallclass();
                // The dropdown value must be numeric, or this throws FormatException. The same
                // text is also the parent folder name.
                smallclass.bigclassname = Convert.ToInt32(DropDownList1.Text);
                smallclass.smallchinesename = TextBox6.Text;
                smallclass.smallclassname = TextBox4.Text;
                news_system_api zongjie = new news_system_api();
                zongjie.news_second_class_insert_retid(smallclass);
                Directory.CreateDirectory(Server.MapPath("../articls/" + DropDownList1.Text + "/" + smallclass.bh));
                Response.Redirect("class_manage.aspx");
            }
            else
            {
                Label1.Text = "已存在此分类的文件夹或分类!";
            }

        }
        else
        {
            Label1.Text = "新闻二级分类名称不许为空!";
        }

    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Every data row starts with id "ren". Clicking a row changes its id to "out".
            e.Row.Attributes.Add("id", "ren");
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
 
    }
}
