/*
 * Code-behind for a page where a logged-in user edits the title and body of a bar topic they
 * wrote. Page_Load checks the login cookies, loads the topic named by the topicbh query value
 * through bar_system_api, sends anyone but its author back to the bar page, and fills the editor
 * controls. Label1 and Label2 keep the topic number and that bar page address for Button2_Click,
 * which reloads the topic, repeats the author check, runs the body through format and saves it
 * with user_update.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using FredCK.FCKeditorV2;
using Privirix.SystemBarBll;
using Privirix.SystemBarModel;
public partial class Post_TopicEdite : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Redirects when the username cookie is absent or check_login rejects it; a missing userpw
        // or bh cookie is passed as null.
        if (Request.Cookies["username"] == null || !new Privirix.SystemCmsBLL.System_user().check_login(HttpUtility.UrlDecode(Request.Cookies["username"].Value), Request.Cookies["userpw"] == null ? null : Request.Cookies["userpw"].Value, Request.Cookies["bh"] == null ? null : Request.Cookies["bh"].Value))
        {
            Response.Redirect("/login.aspx");
        }
        if (!IsPostBack)
        {
            string bh = Request.QueryString["topicbh"];

            bar_system_api bar = new bar_system_api();
            almetra_bar_topic mymodel = new almetra_bar_topic();
            // Convert.ToInt32 gives 0 for a missing topicbh and throws on non-numeric text.
            mymodel.bh = Convert.ToInt32(bh);
            bar.get_topic(mymodel);

            string barmain = "mybar.aspx?bh=" + mymodel.barid.ToString();
            //只能编辑自己发表的话题
            if (mymodel.author != HttpUtility.UrlDecode(Request.Cookies["username"].Value))
            {
                Response.Redirect(barmain);
            }

            TextBox1.Text = mymodel.title;
            FCKeditor1.Value = mymodel.content;
            Label1.Text = mymodel.bh.ToString();
            Label2.Text = barmain;

        }
    }


    //替换
    protected string format(string str)
    {
        string result;
        result = str;
        if (result == null)
        {
            return result;
        }
        result = Regex.Replace(result, "<iframe", "iframe", RegexOptions.IgnoreCase);
        result = Regex.Replace(result, "<script", "script", RegexOptions.IgnoreCase);
        result = Regex.Replace(result, "/iframe>", "iframe", RegexOptions.IgnoreCase);
        result = Regex.Replace(result, "/script>", "script", RegexOptions.IgnoreCase);
        // Renames event attributes: in <img onerror=x> the "on" follows a space inside a tag and
        // comes before a name and "=", so it becomes <img noerror=x>.
        result = Regex.Replace(result, @"(?<=<[^>]*[\s/""'])on(?=\w+\s*=)", "no", RegexOptions.IgnoreCase);
        result = Regex.Replace(result, "javascript:", "javascript", RegexOptions.IgnoreCase);
        // Apostrophes become the typographic right quote.
        result = result.Replace("'", "’");
        return result;

    }






    protected void Button2_Click(object sender, EventArgs e)
    {

        bar_system_api bar = new bar_system_api();
        almetra_bar_topic mymodel = new almetra_bar_topic();
        mymodel.bh = Convert.ToInt32(Label1.Text);
        //只能修改自己发表的话题
        bar.get_topic(mymodel);
        // The author check runs again on postback because the topic number is now read from
        // Label1, not the query string.
        if (mymodel.author != HttpUtility.UrlDecode(Request.Cookies["username"].Value))
        {
            Response.Redirect(Label2.Text);
            return;
        }
        mymodel.title = TextBox1.Text;
        mymodel.content = format(FCKeditor1.Value);

        bar.user_update(mymodel);

        Response.Redirect(Label2.Text);
    }

}
