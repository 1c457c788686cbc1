/*
 * Builds a profile card for one user, and does so only on the first, non-postback load. Requests
 * without a "username" cookie are sent to the login page. Otherwise a user record is loaded by the
 * query-string id, or by the decoded cookie name when the id is missing or empty. Its fields are
 * HTML-encoded into labels, a blog link is chosen by whether a blog lookup succeeds, and the money
 * value is mapped to a rank title.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Web.Configuration;
using Privirix.SystemCms;
using Privirix.SystemBlog;
/// <summary>
/// 人员控件
/// </summary>
public partial class Control_user : System.Web.UI.UserControl
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack )
        {

            if ((Request.Cookies["username"] == null))
            {
                Response.Redirect("/login.aspx");
                // The return stops the method before it reads the cookie that was just found to be
                // missing.
                return;
            }
            // 实例化人员类
            System_user sys = new System_user();
            // A missing or empty id means the viewer is looking at their own profile, so the
            // record is looked up by the cookie's user name.
            if (Request.QueryString["id"] == "" || Request.QueryString["id"] == null)
            {
                sys.resign_get("0", Server.UrlDecode(Request.Cookies["username"].Value));
            }
            else
                sys.resign_get(Request.QueryString["id"]);
            Label1.Text = HttpUtility.HtmlEncode(sys.name);
            Image1.ImageUrl = sys.pic;
            Label2.Text = HttpUtility.HtmlEncode(sys.qq);
            Label3.Text = HttpUtility.HtmlEncode(sys.email);
            Label4.Text = HttpUtility.HtmlEncode(sys.age);
            Label5.Text = HttpUtility.HtmlEncode(sys.money);
            //取cookie
            System_blog blog = new System_blog();
            bool hasBlog=true;
            if (Request.QueryString["id"] == "" || Request.QueryString["id"] == null)
            {
                hasBlog = blog.get_blog_information(Server.UrlDecode(Request.Cookies["username"].Value), "type");
            }
            else
                hasBlog = blog.get_blog_information(Server.UrlDecode(sys.name), "type");
            if (hasBlog)
            {
                // The label text is emitted as markup, so only blog_id is encoded, to keep it safe
                // inside the href.
                this.Label7.Text = "<a href=\"/blog/?uid="
                + HttpUtility.UrlEncode(Convert.ToString(blog.blog_id)) + "\"><span style=\"gray\">博客掌门人</span></a>";
            }
            else
            {
                this.Label7.Text = "<a href=\"/Users/get_blog.aspx\"><span style=\"gray\">申请博客</span></a>";
            }

            //人员荣誉 

            int money = Convert.ToInt32(sys.money);
            // The title starts empty, so money of 50000 or more matches no branch and leaves
            // Label6 blank. Money below 100, including negatives, gets the first title. For
            // example, money 1200 falls in the 1000 to 1499 band.
            String title="";
            if (money < 100)
            {
                title = "毛头小子";
            }
            else if (money >= 100 && money < 200)
            {
                title = "初来乍到";
            }
            else if (money >= 200 && money < 300)
            {
                title = "校园小伙";
            }
            else if (money >= 300 && money < 500)
            {
                title = "新手上路";
            }
            else if (money >= 500 && money < 1000)
            {
                title = "小有所成";
            }
            else if (money >= 1000 && money < 1500)
            {
                title = "风流倜傥";
            }
            else if (money >= 1500 && money < 3000)
            {
                title = "江南才子";
            }
            else if (money >= 3000 && money < 5000)
            {
                title = "见习讲师";
            }
            else if (money >= 5000 && money < 8000)
            {
                title = "见习教授";
            }
            else if (money >= 8000 && money < 10000)
            {
                title = "功成名就";
            }
            else if (money >= 10000 && money < 15000)
            {
                title = "一手遮天";
            }
            else if (money >= 15000 && money < 25000)
            {
                title = "呼风唤雨";
            }
            else if (money >= 25000 && money < 50000)
            {
                title = "神人";
            }
            this.Label6.Text = title;
        }
    }
}
