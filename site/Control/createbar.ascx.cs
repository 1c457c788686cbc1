/*
 * Lets a logged-in user create a new group ("bar") record with an uploaded picture. Page_Load
 * redirects visitors without valid login cookies to the login page. On first load it shows the
 * current bar count plus one in Label4 and the decoded username in TextBox2. Button3_Click saves
 * one image under /style/barpic, names it from Label4, and stores its path in TextBox8 and a
 * "true" flag in Label1. Button1_Click validates the fields, rejects a name already in use,
 * inserts the record and redirects to group.aspx.
 */
using System;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Privirix.SystemBarModel;
using Privirix.SystemBarBll;


public class Control_createbar : System.Web.UI.UserControl
{
    protected TextBox TextBox1;
    protected Label Label1;
    protected Label Label3;
    protected Label Label4;
    protected DropDownList DropDownList1;
    protected DropDownList DropDownList2;
    protected TextBox TextBox2;
    protected TextBox TextBox8;
    protected HtmlInputFile myfile;
    protected Button Button3;
    protected TextBox TextBox3;
    protected Button Button1;
    protected SqlDataSource SqlDataSource1;
    protected SqlDataSource SqlDataSource2;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Any one of these conditions leads to the redirect: a missing username, bh or money
        // cookie, a username equal to the fixed anonymous value, or check_login failing.
        // check_login gets the decoded username, userpw (null if absent) and bh.
        if (Request.Cookies["username"] == null || Request.Cookies["bh"] == null || Request.Cookies["money"] == null || Request.Cookies["username"].Value == "匿名"
            || !new Privirix.SystemCmsBLL.System_user().check_login(Server.UrlDecode(Request.Cookies["username"].Value), Request.Cookies["userpw"] == null ? null : Request.Cookies["userpw"].Value, Request.Cookies["bh"].Value))
        {
            Response.Redirect("/login.aspx?returl=/post/creatbar.aspx");
            return;
        }
        if (!IsPostBack)
        {
            almetra_bar_information model = new almetra_bar_information();
            bar_system_api bll = new bar_system_api();
            // For example, if get_bar_sum returns 12, Label4 shows 13, and that number later names
            // the uploaded image.
            int sumbar = bll.get_bar_sum(model) + 1;
            Label4.Text = sumbar.ToString();
            TextBox2.Text = Server.UrlDecode(Request.Cookies["username"].Value);
        }
    }
    protected void Button3_Click(object sender, EventArgs e)
    {

        // Once Label1 holds "true", a second click goes to the else branch, so only one file is
        // saved per form.
        if (myfile.Value != "" && Label1.Text != "true")
        {
            String fullName = myfile.PostedFile.FileName;
            int dotIndex = fullName.LastIndexOf(".");
            if (dotIndex < 0)
            {
                Label3.Text = "上传文件出错,并不是允许的图片文件类型";
                return;
            }
            // LastIndexOf takes the final dot, so "a.b.jpg" gives ".jpg". The comparison below is
            // exact, so only these three lowercase forms pass.
            string Ftype = fullName.Substring(dotIndex);
            if (Ftype != ".jpg" && Ftype != ".gif" && Ftype != ".png")
            {
                Label3.Text = "上传文件出错,并不是允许的图片文件类型";
                return;
            }


            // With Label4 at 13 and ".png", the file is saved as bar_13.png.
            string name = "bar_" + Label4.Text + Ftype;
            myfile.PostedFile.SaveAs(Server.MapPath("/style/barpic/" + name));
            Label3.Text = "文件上传成功";
            Label1.Text = "true";
            TextBox8.Text = "/style/barpic/" + name;
        }
        else
        {
            Label3.Text = "上传图片文件不能为空或已上传文件";
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // TextBox8 is filled only by a successful upload, so an image is required before creating.
        // DropDownList2 is not checked here.
        if (TextBox1.Text == "" || TextBox8.Text == "" || TextBox3.Text == "" || DropDownList1.Text == "")
        {
            Label3.Text = "小组信息不完整,请重新填写";
            return;
        }
        else
        {
            almetra_bar_information model = new almetra_bar_information();
            bar_system_api bll = new bar_system_api();
            model.barname = TextBox1.Text;
            // A true result stops creation before any other field is set or inserted.
            if (bll.get_bar_informationbyname(model))
            {
                Label3.Text = "已存在此名称的小组,请换一个名称";
                return;
            }
            // TextBox2 was filled from the username cookie on first load.
            model.baruser = TextBox2.Text;
            model.barpic = TextBox8.Text;
            model.barinfor = TextBox3.Text;
            model.bigclassname = DropDownList1.Text;
            model.smallclassname = DropDownList2.Text;
            bll.insert_bar(model);
            Response.Redirect("group.aspx");
        }

    }
}
