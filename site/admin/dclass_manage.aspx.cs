/*
 * Manages download categories and their folders. Page_Load turns away anyone without an admin
 * session or whose page set check_page flags, then sets the hint or success text in Label1.
 * Button2 adds a top-level category and Button5 adds a sub-category under the DropDownList2
 * selection. Each handler checks two text boxes and tests for an existing folder under
 * ../downloads. It then inserts a record through download_system_api, creates a folder named from
 * the record's bh, and redirects back to this page.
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

public class admin_dclass_manage : System.Web.UI.Page
{
    protected HtmlLink Link1;
    protected Label Label1;
    protected GridView GridView2;
    protected GridView GridView5;
    protected TextBox TextBox2;
    protected TextBox TextBox7;
    protected Button Button2;
    protected DropDownList DropDownList2;
    protected TextBox TextBox8;
    protected TextBox TextBox9;
    protected Button Button5;
    protected SqlDataSource SqlDataSource2;
    protected SqlDataSource SqlDataSource5;
    protected SqlDataSource SqlDataSource6;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            // Redirect with the default endResponse ends the request, so nothing below runs for a
            // visitor without the session key.
            Response.Redirect("get_your_passport.aspx");
        }
        else
        {
            Privirix.SystemCmsBLL.quanxian_system_api quanxian = new Privirix.SystemCmsBLL.quanxian_system_api();
            // A true result from check_page sends the admin to the error page. Session["pageset"]
            // must be set along with almetra_admin, or ToString throws.
            if (quanxian.check_page("class_manage.aspx", Session["pageset"].ToString()))
            {
                // This redirect also ends the request, so a flagged admin never sees the label
                // text set below.
                Response.Redirect("information.aspx?in=wrong&returnurl=class_manage.aspx");
            }

            if (!IsPostBack)
            {
                Label1.Text = "你可以轻易的创建或更新文件夹,但是最好以英文或拼音形式命名分类名称!";
            }
            // This check runs on postbacks too. The handlers below redirect without type=ok, so
            // this message appears only when another page links here with that query value.
            if (Request.QueryString["type"] == "ok")
            {
                Label1.Text = "操作已成功";
            }
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Only empty strings are rejected; whitespace-only names pass this test.
        if (TextBox2.Text != "" && TextBox7.Text != "")
        {
            // The existence test uses the typed name, while the folder created below is named from
            // add.bh as it stands after the insert.
            if (!System.IO.Directory.Exists(Server.MapPath("../downloads/" + TextBox2.Text + "")))
            {
                Privirix.SystemCmsModel.almetra_cms_download_class add = new Privirix.SystemCmsModel.almetra_cms_download_class();
                add.classname = TextBox2.Text;
                add.chinesename = TextBox7.Text;
                Privirix.SystemCmsBLL.download_system_api downloadsystem = new Privirix.SystemCmsBLL.download_system_api();
                downloadsystem.download_class_insert(add);
                // CreateDirectory does nothing if the folder already exists, so a bh that matches
                // an existing folder does not fail here.
                System.IO.Directory.CreateDirectory(Server.MapPath("../downloads/" + add.bh + ""));
                Response.Redirect("dclass_manage.aspx");
            }
            else
            {
                Label1.Text = "已存在此分类的文件夹或分类!";
            }
        }
        else
        {
            Label1.Text = "下载分类名称不许为空!";
        }
    }
    protected void Button5_Click(object sender, EventArgs e)
    {
        if (TextBox8.Text != "" && TextBox9.Text != "")
        {
            if (!System.IO.Directory.Exists(Server.MapPath("../downloads/" + DropDownList2.Text + "/" + TextBox8.Text)))
            {
                Privirix.SystemCmsModel.almetra_cms_download_small_class add = new Privirix.SystemCmsModel.almetra_cms_download_small_class();
                add.smallclassname = TextBox8.Text;
                add.smallchinesename = TextBox9.Text;
                // The selected value serves both as the parent's numeric key and as the parent
                // folder name. A value of "3" gives ../downloads/3/<bh>. A non-numeric value makes
                // Convert.ToInt32 throw FormatException before anything is inserted.
                add.bigclassname = Convert.ToInt32(DropDownList2.Text);
                Privirix.SystemCmsBLL.download_system_api downloadsystem = new Privirix.SystemCmsBLL.download_system_api();
                downloadsystem.download_second_class_insert_retid(add);
                System.IO.Directory.CreateDirectory(Server.MapPath("../downloads/" + DropDownList2.Text + "/" + add.bh + ""));
                Response.Redirect("dclass_manage.aspx");
            }
            else
            {
                Label1.Text = "已存在此分类的文件夹或分类!";
            }
        }
        else
        {
            Label1.Text = "下载分类名称不许为空!";
        }
    }
    protected void GridView2_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Every data row gets the same id "ren". A client-side click then rewrites that row's
            // id to "out".
            e.Row.Attributes.Add("id", "ren");
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
    }
}
