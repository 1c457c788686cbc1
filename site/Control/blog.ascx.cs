/*
 * Lets a logged-in user apply for a blog. Page_Load checks the login cookies with check_login and
 * sends failures to /login.aspx, otherwise it fills the read-only username and time boxes.
 * Button1_Click turns the request away if a blog already exists for the username, if the title has
 * a special character, or if any field is empty. Otherwise it saves the blog, looks up the user
 * record, creates the user's upload folders and shows a blog link whose form follows the "html"
 * app setting.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemBlogBll;
using Privirix.SystemBlogModel;
using Privirix.SystemCmsModel;
using Privirix.SystemCmsBLL;

public partial class Control_blog : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // A missing username cookie short-circuits, so its Value is never read on null; missing
        // userpw or bh cookies are passed as null.
        if (Request.Cookies["username"] == null
            || !new System_user().check_login(HttpUtility.UrlDecode(Request.Cookies["username"].Value), Request.Cookies["userpw"] == null ? null : Request.Cookies["userpw"].Value, Request.Cookies["bh"] == null ? null : Request.Cookies["bh"].Value))
        {
            Response.Redirect("/login.aspx");
        }
        else
        {
            // Page_Load runs on the postback too, before Button1_Click, so the click always sees
            // the cookie's username and a fresh timestamp here.
            TextBox2.Text = Server.UrlDecode(Request.Cookies["username"].Value);
            TextBox6.Text = DateTime.Now.ToString();
            TextBox6.ReadOnly = true;
            TextBox2.ReadOnly = true;
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
       System_blog sblog=new System_blog();
       almetra_blog_information sbm = new almetra_blog_information();
       sbm.username = TextBox2.Text;
       // Only the username is set at this point, so the existence check goes by username alone.
       if (sblog.BoolBlogInfo(sbm))
       {
           Label1.Text = "该博客已存在!";
       }
       else
       {
           // Only the title is screened for these characters.
           if (TextBox1.Text.Contains("<")||TextBox1.Text.Contains(">")||TextBox1.Text.Contains("'"))
           {
               Label1.Text = "申请错误,出现特殊字符";
           }
           else
           {
               if (TextBox1.Text == "" || TextBox2.Text == "" || DropDownList1.Text == "" || TextBox4.Text == "" || TextBox5.Text == "" || TextBox6.Text == "")
               {
                   Label1.Text = "所填内容不能为空!";
               }
               else
               {
                   sbm.title = TextBox1.Text.Replace("'", "&qapos;");
                   sbm.username = TextBox2.Text;
                   sbm.css = DropDownList1.Text;
                   sbm.infor = TextBox4.Text.Replace("'", "&qapos;");
                   sbm.gonggao = TextBox5.Text.Replace("'", "&qapos;");
                   sbm.opentime = Convert.ToDateTime(TextBox6.Text);
                   sblog.new_blog(sbm);
                   //判断文件夹是否存在
                   almetra_cms_usertete cmsm = new almetra_cms_usertete();
                   System_user sys_user_bll = new System_user();
                   cmsm.name = TextBox2.Text;
                   // cmsm.bh is read later to build the link, so this lookup is expected to fill
                   // it.
                   sys_user_bll.check_user_by_username(cmsm);
                   // The subfolders are created only together with a missing user root, so an
                   // existing root gets none added.
                   if (!System.IO.Directory.Exists(Server.MapPath("../userfiles/" + cmsm.name)))
                   {

                       System.IO.Directory.CreateDirectory(Server.MapPath("../userfiles/" + cmsm.name + ""));
                       System.IO.Directory.CreateDirectory(Server.MapPath("../userfiles/" + cmsm.name + "/image/"));
                       System.IO.Directory.CreateDirectory(Server.MapPath("../userfiles/" + cmsm.name + "/file/"));
                       System.IO.Directory.CreateDirectory(Server.MapPath("../userfiles/" + cmsm.name + "/flash/"));
                       System.IO.Directory.CreateDirectory(Server.MapPath("../userfiles/" + cmsm.name + "/media/"));
                   }
                   //判断是否有html渲染
                   if (System.Configuration.ConfigurationManager.AppSettings["html"].ToString() == ".html")
                   {
                       // For example, bh 12 gives ../blog/uid12.html here and ../blog/?uid=12 in
                       // the other branch.
                       Label1.Text = "申请成功,请牢记<a href=\"../blog/uid" + cmsm.bh + ".html\">你的博客地址</a>";

                   }
                   else
                   {
                       Label1.Text = "申请成功,请牢记<a href=\"../blog/?uid=" + cmsm.bh + "\">你的博客地址</a>";
                   }
                  
                  
               }
           }
       }
    }
}
