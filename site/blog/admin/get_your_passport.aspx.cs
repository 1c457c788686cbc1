/*
 * Signs a blog owner in and keeps the sign-in in three cookies that the other blog admin pages
 * check. Page_Load shows the login form, prefilled with any remembered name, or forwards to
 * admin.aspx when the cookies already carry a value. Button1_Click needs a folder under userfiles
 * for the name, screens both boxes with System_user.user, then calls login. On success it writes
 * the name, a hash and the account number as cookies lasting five days and redirects.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCmsBLL;
using System.IO;
using Privirix.SystemCmsModel;
public class cydavel_admin_get_your_passport : System.Web.UI.Page
{
    protected HtmlLink Link1;
    protected Label Label1;
    protected Label Label2;
    protected TextBox TextBox1;
    protected TextBox TextBox2;
    protected Button Button1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Missing any one of the three cookies counts as signed out, but the name is still shown
        // if its own cookie is there.
        if (Request.Cookies["almetra_blog_admin"] == null || Request.Cookies["almetra_blog_pw"] == null || Request.Cookies["almetra_blog_bh"] == null)
        {
            // Prefilled only on first load, so a name typed before a failed postback is not
            // replaced.
            if (!IsPostBack)
            {
                if (Request.Cookies["almetra_blog_admin"] != null)
                {
                    Label2.Text = Request.Cookies["almetra_blog_admin"].Value;
                    TextBox1.Text = Request.Cookies["almetra_blog_admin"].Value;
                }
                else
                {
                    Label2.Text = "匿名用户";
                }
            }
            Label1.Text = "欢迎登陆";
        }
        else
        {
            // All three cookies exist here. The form stays only when every value is empty, and one
            // non-empty value is enough to forward to admin.aspx.
            if (string.IsNullOrEmpty(Request.Cookies["almetra_blog_admin"].Value) &&  string.IsNullOrEmpty(Request.Cookies["almetra_blog_pw"].Value) && string.IsNullOrEmpty(Request.Cookies["almetra_blog_bh"].Value))
            {
                if (!IsPostBack)
                {
                    if (Request.Cookies["almetra_blog_admin"] != null)
                    {
                        Label2.Text = Request.Cookies["almetra_blog_admin"].Value;
                        TextBox1.Text = Request.Cookies["almetra_blog_admin"].Value;
                    }
                    else
                    {
                        Label2.Text = "匿名用户";
                    }
                }
                Label1.Text = "欢迎登陆";
            }
            else
            {
                Response.Redirect("admin.aspx");
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // 是否已经存在blog,如果不存在则提示用户先开通blog再登陆
        System_user userlogin = new System_user();
        // A name with no folder under userfiles is refused before any credential check.
        if (!Directory.Exists(Server.MapPath("../../userfiles/" + TextBox1.Text)))
        {
            // error
            Label1.Text = "你没有博客,错误记录已被保存";
        }
        else
        {
            // 效验注入字符串
            if (userlogin.user(TextBox1.Text) || userlogin.user(TextBox2.Text))
            {
                Label1.Text = "非法注入,错误记录已被系统保存";
            }
            else
            {
               
                // Reached only when user returned false for both boxes.
                System_user user = new System_user();
                almetra_cms_usertete account = new almetra_cms_usertete();
                account.name = TextBox1.Text;
                account.password = TextBox2.Text;
                if (user.login(account))
                {
                    // 加入cookies
                    // admin
                    HttpCookie ha = new HttpCookie("almetra_blog_admin");
                    // The name is HTML-encoded before it is stored, so a name containing & or < is
                    // saved in its encoded form.
                    ha.Value = Server.HtmlEncode(TextBox1.Text);
                    ha.Expires = DateTime.Now.AddDays(5);
                    Response.AppendCookie(ha);
                    // pw: the stored hash, not the password itself
                    HttpCookie hap = new HttpCookie("almetra_blog_pw");
                    hap.Value = FormsAuthentication.HashPasswordForStoringInConfigFile(account.password, "MD5");
                    hap.Expires = DateTime.Now.AddDays(5);
                    Response.AppendCookie(hap);
                    HttpCookie hapz = new HttpCookie("almetra_blog_bh");
                    // bh is read after login returns true and becomes the third value the other
                    // pages pass to check_login.
                    hapz.Value = account.bh.ToString();
                    hapz.Expires = DateTime.Now.AddDays(5);
                    Response.AppendCookie(hapz);
                    
                    //跳转
                    Response.Redirect("admin.aspx");
                }
                else
                {
                    Label1.Text = "输入错误,错误记录已被系统保存.";
                }
            }
        }
    }
    /// <summary>
    /// Ampersands are replaced first so the entities made later are not escaped again, and slashes
    /// and single quotes become spaces; for example a/b'&lt;c&gt; becomes a b &amp;lt;c&amp;gt;.
    /// </summary>
    public string Format(object input)
    {
        string instr = input.ToString();
        instr = instr.Replace("&", "&amp;");
        instr = instr.Replace("/", " ");
        instr = instr.Replace("'", " ");
        instr = instr.Replace("<", "&lt;");
        instr = instr.Replace(">", "&gt;");
        return instr;
    }
}
