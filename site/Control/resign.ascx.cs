/*
 * Registers a new user from this form's fields when the button is clicked. Checks run in a fixed
 * order, and the first failure shows its message in Label1 and stops. Once the fields pass, the
 * partly filled record goes to check_user_by_username, and the rest of the fields are filled only
 * if that returns false. The record is then saved through user_resign and the browser is sent to
 * the login page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;

public class control_resign : System.Web.UI.UserControl
{
    protected TextBox TextBox1;
    protected Label Label1;
    protected TextBox TextBox7;
    protected TextBox TextBox2;
    protected DropDownList DropDownList1;
    protected DropDownList DropDownList2;
    protected Image Image1;
    protected TextBox TextBox6;
    protected TextBox TextBox3;
    protected TextBox TextBox4;
    protected TextBox TextBox5;
    protected Button Button1;

    protected void Page_Load(object sender, EventArgs e)
    {
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        try
        {
            bool ishanzi = Regex.IsMatch(TextBox1.Text, @"^[\u4e00-\u9fa5]+$");//汉字判断
            // The non-short-circuit | evaluates every test, and any single true one rejects the
            // input. The regex only matches names made entirely of those characters, so a mixed
            // name such as "ab中" passes this test.
            if (TextBox7.Text == "" | TextBox7.Text.Contains("<") | TextBox1.Text.Contains("@") | TextBox7.Text.Contains("@") | TextBox7.Text.Contains(">") | TextBox7.Text.Contains("/") | TextBox1.Text == "" | TextBox2.Text == "" | TextBox1.Text.Contains(" ") | TextBox1.Text.Contains("/") | TextBox1.Text.Contains("<") | TextBox1.Text.Contains(">") | ishanzi)
            {
                Label1.Text = "用户名或密码不能为空且用户名不能为汉字并不能包含空格,<,>等特殊字符!";
            }

            else if ((TextBox1.Text).Length < 3 | (TextBox1.Text).Length > 12 | (TextBox2.Text).Length < 3 | (TextBox2.Text).Length > 12)
            {
                Label1.Text = "用户名密码范围在(3-12)之间";
            }
            else if ((TextBox4.Text == "") || (TextBox4.Text.Contains("@")) == false)
            {
                Label1.Text = "请正确填写电子邮件的地址";
            }
            else
            {
                // Only the name and nickname are set before the existence check; the remaining
                // fields are added after it passes.
                almetra_cms_usertete user = new almetra_cms_usertete();
                user.name = TextBox1.Text;
                user.username = TextBox7.Text;
                System_user users = new System_user();
                if (users.check_user_by_username(user))
                {
                    Label1.Text = "用户名或昵称已存在!";
                }
                else
                {
                    string pic;
                    
                    // The avatar defaults to a file picked from the dropdown under /userimages/,
                    // and a non-empty custom address replaces it.
                    pic = "/userimages/" + DropDownList2.Text;
                    if (TextBox6.Text != "")
                    {
                        Uri picUri;
                        // A relative address is resolved against the current request URL, so
                        // "img/a.png" becomes an absolute http(s) address on this site. Other
                        // schemes are rejected and nothing is saved.
                        if (!Uri.TryCreate(Request.Url, TextBox6.Text.Trim(), out picUri)
                            || (picUri.Scheme != Uri.UriSchemeHttp && picUri.Scheme != Uri.UriSchemeHttps))
                        {
                            Label1.Text = "请正确填写头像图片的地址";
                            return;
                        }
                        pic = picUri.AbsoluteUri;
                    }
                 
                    user.password = TextBox2.Text;
                    user.sex = DropDownList1.Text;
                    user.pic = pic;
                    user.qq = TextBox3.Text;
                    user.email = TextBox4.Text;
                    user.age = TextBox5.Text;

                    users.user_resign(user);
                    Response.Redirect("login.aspx?returl=space.aspx");

                }

            }
        }
        catch (Exception ex)
        {
            // Any exception is written into the page response instead of Label1.
            Response.Write(ex);
        }

    }
}
