/*
 * Admin page that loads the record picked by the "bh" query value, shows its name and money, and
 * lets the admin save a new money value. Page_Load sends the request to the passport page when the
 * admin session key is absent. On first load it fills the controls from resign_getbybh, and on any
 * exception it disables editing and hides the links. Successful lookups redirect back here with a
 * bh query, so Page_Load does the display.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;
public partial class admin_resign_user_check : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        if (Session["almetra_admin"] == null)
        {
            // Response.Redirect(string) ends the response by default, so nothing after it runs for
            // a visitor without the session key.
            Response.Redirect("get_your_passport.aspx");
        }

        if (!IsPostBack)
        {

            // Both a bad bh and a failure inside resign_getbybh end up in the catch branch.
            try
            {
                almetra_cms_usertete model = new almetra_cms_usertete();
                // A missing bh gives null, which Convert.ToInt32 turns into 0. A value such as
                // "abc" throws a FormatException.
                model.bh = System.Convert.ToInt32(Request.QueryString["bh"]);

                System_user users = new System_user();

                users.resign_getbybh(model);

                TextBox1.Text = model.name;
                TextBox2.Text = "";
                TextBox3.Text = model.money.ToString();
                // Label1 keeps bh across postbacks so that Button3_Click knows which record to
                // update.
                Label1.Text = model.bh.ToString();

                HyperLink1.Text = "<a href=\"/blog/?uid=" + model.bh.ToString() + "\">" + "访问博客" + "</a>";
                Label3.Text = "<a href=\"" + HttpUtility.HtmlAttributeEncode("blog_add.aspx?action=useradd&name=" + HttpUtility.UrlEncode(model.name, Response.ContentEncoding)) + "\">" + "给他创建博客" + "</a>";
            }
            catch
            {
                Label2.Text = "不存在此用户";
                TextBox2.Enabled = false;
                TextBox3.Enabled = false;
                Button3.Enabled = false;
                HyperLink1.Visible = false;
                Label3.Visible = false;
            }
        }
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        // TextBox2 is not checked here, because Page_Load clears it.
        if (TextBox1.Text == "" || TextBox3.Text == "")
        {
            Label2.Text = "操作异常,请检查错误";
            return;
        }

        almetra_cms_usertete model = new almetra_cms_usertete();
        System_user users = new System_user();

        // Non-integer money such as "12.5" makes Convert.ToInt32 throw, and this method does not
        // catch it.
        model.money = System.Convert.ToInt32(TextBox3.Text);
        model.bh = System.Convert.ToInt32(Label1.Text);
        model.name = TextBox1.Text;


        users.resign_money_update(model);

        Response.Redirect("resign_manage.aspx");

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (TextBox4.Text == "")
        {
            Label2.Text = "查找项目不能为空";
            return;
        }
        // Page_Load parses this bh on the new request.
        Response.Redirect("resign_user_check.aspx?bh=" + TextBox4.Text);
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        if (TextBox4.Text == "")
        {
            Label2.Text = "查找项目不能为空";
            return;
        }
        // Looks the record up by name and not by number.
        almetra_cms_usertete model = new almetra_cms_usertete();
        model.name = TextBox4.Text;

        System_user users = new System_user();


        if (users.check_user(model))
        {
            // Uses model.bh as it stands after check_user returns true.
            Response.Redirect("resign_user_check.aspx?bh=" + model.bh);
        }
        else
        {
            Label2.Text = "不存在此用户";
            return;
        }


    }
}
