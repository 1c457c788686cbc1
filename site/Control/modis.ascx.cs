/*
 * Shows the signed-in user's profile in editable fields and saves changes to it. Page_Load checks
 * the username, userpw and bh cookies through check_login on first load, then either redirects to
 * the login page or fills the fields from the user record. Button1_Click repeats the login check,
 * requires the old password to match the stored hash, and writes the record back. piccheck decides
 * whether the avatar is a preset image, which controls whether the custom avatar box is filled.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCms;

public partial class Control_modis :System.Web.UI.UserControl
{
  protected void Page_Load(object sender, EventArgs e)
  {
    try
    {
      if (IsPostBack == false)
      {
        //验证是否已经登录
        if (Request.Cookies["username"] == null || !new Privirix.SystemCmsBLL.System_user().check_login(Server.UrlDecode(Request.Cookies["username"].Value), Request.Cookies["userpw"] == null ? null : Request.Cookies["userpw"].Value, Request.Cookies["bh"] == null ? null : Request.Cookies["bh"].Value))
        {
          Response.Redirect("login.aspx");
        }
        else
        {
          //显示个人信息
          System_user user = new System_user();
          user.resign_get("0", Server.UrlDecode(Request.Cookies["username"].Value));
          TextBox1.Text = user.name;
          DropDownList1.Text = user.sex;
          // Strips the folder prefix so the stored path matches a dropdown item, e.g.
          // "/userimages/3.gif" becomes "3.gif".
          DropDownList2.Text = user.pic.Replace("/userimages/", "");
          TextBox3.Text = user.qq;
          TextBox4.Text = user.email;
          TextBox5.Text = user.age;
          TextBox8.Text = user.username;
          // A preset avatar leaves the custom box empty, and any other path is shown there for
          // editing.
          if (piccheck(user.pic) == false)
          {
            TextBox6.Text = user.pic;
          }
          else
          {
            TextBox6.Text = "";
          }
        }
      }
    }
    catch (Exception)
    {
      Response.Write("读取个人信息出错");
    }
  }
  protected void Button1_Click(object sender, EventArgs e)
  {
    if (Request.Cookies["username"] == null || !new Privirix.SystemCmsBLL.System_user().check_login(Server.UrlDecode(Request.Cookies["username"].Value), Request.Cookies["userpw"] == null ? null : Request.Cookies["userpw"].Value, Request.Cookies["bh"] == null ? null : Request.Cookies["bh"].Value))
    {
      Response.Redirect("http://www.privirix.example");
    }
    else
    {
      try
      {
        if (string.IsNullOrEmpty(TextBox4.Text) || TextBox4.Text.Contains("@") == false)
        {
          Label1.Text = "请输入正确的电子邮件地址";
        }
        else
        {
          //原密码与库中存的散列比较
          System_user user = new System_user();
          user.resign_get("0", Server.UrlDecode(Request.Cookies["username"].Value));
          // The typed old password is hashed with MD5 and compared with the stored hash, and both
          // the old password and TextBox8 must be non-empty.
          if (FormsAuthentication.HashPasswordForStoringInConfigFile(TextBox2.Text, "MD5") == user.password && TextBox2.Text != "" && TextBox2.Text != null && TextBox8.Text != "" && TextBox8.Text != null)
          {
            //新密码不填则保留原密码
            string pwd = TextBox7.Text == "" ? user.password : FormsAuthentication.HashPasswordForStoringInConfigFile(TextBox7.Text, "MD5");
            //更新个人信息
            if (string.IsNullOrEmpty(TextBox6.Text))
            {
              // With no custom path, the avatar path is built from the dropdown, e.g. "3.gif"
              // gives "/userimages/3.gif".
              TextBox6.Text = "/userimages/" + DropDownList2.Text;
            }
            user.resign_update(pwd, TextBox3.Text, TextBox4.Text, TextBox5.Text, System.DateTime.Now.ToString(), DropDownList1.Text, DropDownList2.Text, TextBox6.Text, Server.UrlDecode(Request.Cookies["username"].Value), TextBox8.Text);
            Label1.Text = "修改成功!";
            //密码改了,cookie中的密码散列也跟着换,保持登录
            HttpCookie htpw = new HttpCookie("userpw");
            // The cookie now holds the saved hash, so check_login on later requests matches the
            // updated record.
            htpw.Value = pwd;
            htpw.Expires = DateTime.Now.AddDays(10);
            Response.AppendCookie(htpw);
            //刷新修改后的头像
            Response.Redirect("login.aspx?returl=/default.aspx");
          }
          else
          {
            Label1.Text = "请正确输入原密码!";
          }
        }
      }
      catch
      {
        // Any exception from the lookup, update or redirect ends here and leaves the form in
        // place.
        Label1.Text = "图片字符串数过长,或其他非法操作,修改失败!";
      }
    }
  }
  protected bool piccheck(string pic)
  {
    // Matches by substring anywhere in the path, so "/userimages/7.gif" returns true and
    // "/upload/me.png" returns false.
    if (pic.Contains("1.gif") || pic.Contains("2.gif") || pic.Contains("3.gif") || pic.Contains("4.gif") || pic.Contains("5.gif") || pic.Contains("6.gif") || pic.Contains("7.gif") || pic.Contains("8.gif") || pic.Contains("9.gif") || pic.Contains("10.gif"))
    {
      return true;
    }
    else
    {
      return false;
    }
  }
}
