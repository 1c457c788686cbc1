/*
 * Admin login page: on first load it prefills the name box and a label from the "almetra_admin"
 * cookie, or shows a fixed label when there is no cookie. Button1_Click tries a login through
 * login_system_api only when System_user.user returns false for both inputs. On success it stores
 * the name, quanxian and set_page in session, writes a five-day cookie, records a diary entry and
 * redirects to admin.aspx. Every other path records a diary entry and shows a message in Label1.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCmsModel;
using Privirix.SystemCmsBLL;

public partial class admin_get_your_passport : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        // Cleared on every request, postbacks included, so a message from an earlier click is not
        // carried forward by view state.
        Label1.Text = "";
        if (!IsPostBack)
        {
            if (Request.Cookies["almetra_admin"] != null)
            {
                // The label gets an HTML-encoded copy of the cookie value, while TextBox1 gets the
                // raw value as a prefill.
                Label2.Text = HttpUtility.HtmlEncode(Request.Cookies["almetra_admin"].Value);
                TextBox1.Text = Request.Cookies["almetra_admin"].Value;
            }
            else
            {
                Label2.Text = "匿名用户";
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        System_user p_user = new System_user();
        // Login is attempted only when user returns false for both the name and the password; if
        // either returns true, the else branch runs instead.
        if (p_user.user(TextBox1.Text) == false && p_user.user(TextBox2.Text) == false)
        {
            almetra_cms_admin admin = new almetra_cms_admin();

            admin.name = TextBox1.Text;
            admin.password = TextBox2.Text;

            almetra_cms_diary diary = new almetra_cms_diary();

            login_system_api shangcmslogin = new login_system_api();

            if (shangcmslogin.login(admin))
            {
                // admin.quanxian and admin.set_page are read only after this call.
                shangcmslogin.login_information(admin);

                string quanxian = admin.quanxian;

                Session["almetra_admin"] = TextBox1.Text;
                Session["quanxian"] = quanxian;
                Session["pageset"] = admin.set_page;

                //生成cookies
                HttpCookie cookie = new System.Web.HttpCookie("almetra_admin");
                cookie.Value = TextBox1.Text;
                // Expires five days from now; a login at noon Monday gives a cookie ending at noon
                // Saturday.
                cookie.Expires = DateTime.Now.AddDays(5);
                Response.AppendCookie(cookie);

                diary.name = TextBox1.Text;
                diary.actiontime = DateTime.Now;
                diary.action = TextBox1.Text + "尝试登陆,并成功登陆";

                diary.ip = this.Page.Request.UserHostAddress;

                diary_system_api diarybll = new diary_system_api();
                diarybll.diary_insert(diary);

                // Redirect(string) ends the response, so nothing after this line runs.
                Response.Redirect("admin.aspx");
            }
            else
            {
                almetra_cms_diary diary2 = new almetra_cms_diary();

                diary2.name = TextBox1.Text;
                diary2.actiontime = DateTime.Now;
                diary2.action = TextBox1.Text + "尝试登陆,无法登陆";

                diary2.ip = this.Page.Request.UserHostAddress;

                diary_system_api diarybll2 = new diary_system_api();
                diarybll2.diary_insert(diary2);

                Label1.Text = "来自" + HttpUtility.HtmlEncode(this.Page.Request.UserHostAddress) + "的" + HttpUtility.HtmlEncode(TextBox1.Text) + " 您的用户名或密码必须填写或查看是否含有非法字符.";
            }
        }
        else
        {
            // Same text as the failed-login message apart from its ending, so the two rejection
            // paths show different messages.
            Label1.Text = "来自" + HttpUtility.HtmlEncode(this.Page.Request.UserHostAddress) + "的" + HttpUtility.HtmlEncode(TextBox1.Text) + " 您的用户名或密码必须填写或查看是否含有非法字符@#.";
            almetra_cms_diary diary1 = new almetra_cms_diary();

            diary1.name = TextBox1.Text;
            diary1.actiontime = DateTime.Now;
            diary1.action = TextBox1.Text + "尝试登陆,无法登陆";
            diary1.ip = this.Page.Request.UserHostAddress;

            diary_system_api diarybll1 = new diary_system_api();
            diarybll1.diary_insert(diary1);
        }
    }
    /// <summary>
    /// Returns input.ToString() with every &amp;, /, ', &lt; and &gt; removed, e.g.
    /// "a&lt;b&gt;&amp;c" becomes "abc"; null input throws.
    /// </summary>
    public string Format(object input)
    {
        string str = input.ToString();

        str = str.Replace("&", "");
        str = str.Replace("/", "");
        str = str.Replace("'", "");
        str = str.Replace("<", "");
        str = str.Replace(">", "");

        return str;

    }
}
