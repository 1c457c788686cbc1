/*
 * Implements a login user control that signs a user in and then sends them back to a page on this
 * site. Page_Load reads the "returl" query value, keeps it only if IsLocalUrl accepts it, and
 * stores it HTML-encoded in Label4. That label text is the only state shared with Button1_Click,
 * which decodes it, checks it again and redirects there after a successful login. If the value is
 * missing or rejected, the redirect goes to space.aspx instead. The two TextChanged handlers only
 * set a message in Label1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;
namespace Privirix.UserControl
{
    public class control_loginnew : System.Web.UI.UserControl
    {
        protected TextBox TextBox1;
        protected TextBox TextBox2;
        protected Button Button1;
        protected Label Label4;
        protected Label Label1;
        protected Label Label2;
       
        protected void Page_Load(object sender, EventArgs e)
        {
            string returl = Request.QueryString["returl"];
            // A missing "returl" gives null, which IsLocalUrl rejects, so the label becomes empty.
            // For example, "/news/a.aspx" is kept, while "//host/a" is dropped.
            Label4.Text = IsLocalUrl(returl) ? HttpUtility.HtmlEncode(returl) : string.Empty;
        }
        // 只接受本站的相对地址;浏览器会忽略地址中的空白和控制字符(如 java\tscript:),含有它们的一律不接受
        internal static bool IsLocalUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }
            // A single space or tab anywhere in the string rejects the whole value.
            foreach (char c in url)
            {
                if (char.IsWhiteSpace(c) || char.IsControl(c))
                {
                    return false;
                }
            }
            // Browsers treat a leading "//" or a backslash form as the start of another host, so
            // these prefixes are refused even though the rest of the string may parse as a
            // relative path.
            if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
            {
                return false;
            }
            Uri uri;
            return Uri.TryCreate(url, UriKind.Relative, out uri);
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            System_user user = new System_user();
            Privirix.SystemCmsModel.almetra_cms_usertete m = new Privirix.SystemCmsModel.almetra_cms_usertete();
            // If either check returns true for the name or the password, the login stops here with
            // the message.
            if (user.user(TextBox1.Text) == true || user.user(TextBox2.Text) == true)
            {
                Label1.Text = "用户名为空或包含特殊字符";
                return;
            }
            m.name = TextBox1.Text;
            m.password = TextBox2.Text;
            // The cookies below read m.pic, m.bh, m.money and m.username after this call, so they
            // hold whatever login leaves in m.
            if (user.login(m) == true)
            {
                HttpCookie htp = new HttpCookie("username");
                htp.Value = Server.UrlEncode(TextBox1.Text);
                // Each cookie set on success expires ten days from now.
                htp.Expires = DateTime.Now.AddDays(10);
                Response.AppendCookie(htp);
                HttpCookie htp2 = new HttpCookie("userimage");
                htp2.Value = m.pic;
                htp2.Expires = DateTime.Now.AddDays(10);
                Response.AppendCookie(htp2);
                HttpCookie htp3 = new HttpCookie("bh");
                htp3.Value = m.bh.ToString();
                htp3.Expires = DateTime.Now.AddDays(10);
                Response.AppendCookie(htp3);
                HttpCookie htp4 = new HttpCookie("money");
                htp4.Value = m.money.ToString();
                htp4.Expires = DateTime.Now.AddDays(10);
                Response.AppendCookie(htp4);
                HttpCookie htpw = new HttpCookie("userpw");
                // Stores the MD5 hash of the typed password, not the plain text.
                htpw.Value = FormsAuthentication.HashPasswordForStoringInConfigFile(TextBox2.Text, "MD5");
                htpw.Expires = DateTime.Now.AddDays(10);
                Response.AppendCookie(htpw);
                HttpCookie htp5 = new HttpCookie("usernamehz");
                htp5.Value = Server.UrlEncode(m.username);
                htp5.Expires = DateTime.Now.AddDays(10);
                Response.AppendCookie(htp5);
                HttpCookie htp6 = new HttpCookie("almetra_blog_admin");
                htp6.Value = null;
                // A null value with an expiry a hundredth of a second ahead makes the browser
                // discard the cookie, so these three cookies are cleared at each login.
                htp6.Expires = DateTime.Now.AddSeconds(0.01);
                Response.AppendCookie(htp6);
                HttpCookie htp7 = new HttpCookie("almetra_blog_pw");
                htp7.Value = null;
                htp7.Expires = DateTime.Now.AddSeconds(0.01);
                Response.AppendCookie(htp7);
                HttpCookie htp8 = new HttpCookie("almetra_blog_bh");
                htp8.Value = null;
                htp8.Expires = DateTime.Now.AddSeconds(0.01);
                Response.AppendCookie(htp8);            
                HttpCookie htp9 = new HttpCookie("userurl");
                htp9.Value = "http://www.cms-site.example/blog/?uid=" + m.bh.ToString();
                htp9.Expires = DateTime.Now.AddDays(10);
                Response.AppendCookie(htp9);
                // Reverses the encoding applied in Page_Load, then checks the decoded path again
                // before it is used.
                string returl = HttpUtility.HtmlDecode(Label4.Text);
                if (!string.IsNullOrEmpty(returl) && IsLocalUrl(returl))
                {
                    Response.Redirect(returl);
                }
                else
                {
                    Response.Redirect("space.aspx");
                }
            }
            else
            {
                Label1.Text = "不存在此用户";
            }
        }
        protected void TextBox1_TextChanged(object sender, EventArgs e)
        {
            // Only shows a message and does not block the submission; Button1_Click runs its own
            // check.
            if (TextBox1.Text == "" || TextBox1.Text.Contains("<") || TextBox1.Text.Contains(">") || TextBox1.Text.Contains("@") || TextBox1.Text.Contains("'"))
            {
                Label1.Text = "用户名为空或包含特殊字符";
            }
        }
        protected void TextBox2_TextChanged(object sender, EventArgs e)
        {
            // Applies the same character test to the password field as to the user name.
            if (TextBox2.Text == "" || TextBox2.Text.Contains("<") || TextBox2.Text.Contains(">") || TextBox2.Text.Contains("@") || TextBox2.Text.Contains("'"))
            {
                Label1.Text = "密码不能为空";
            }
        }



    }
}
