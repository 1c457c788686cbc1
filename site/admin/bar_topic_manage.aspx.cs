/*
 * Admin page for the topics of one bar. After a session check, a first visit carries out the
 * query's act (delete, pin or edit) on topic bh. Delete and pin then redirect to the list for the
 * same barid. Edit fills the Div1 panel, with the topic number kept in Label1 and the barid in
 * Label2. Buttonsave_Click reads both back, filters the editor HTML through format, updates the
 * topic and redirects.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using Privirix.SystemBarModel;
using Privirix.SystemBarBll;


public class Admin_bar_topic_manage : System.Web.UI.Page
{
    protected GridView GridView1;
    protected GridView GridView2;
    protected TextBox TextBox1;
    protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
    protected Button Button1;
    protected Button Button4;
    protected Label Label1;
    protected Label Label2;
    protected HtmlGenericControl Div1;
    protected SqlDataSource SqlDataSource1;
    protected SqlDataSource SqlDataSource2;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Without the admin session key, the visitor is sent to the login page.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        if (!IsPostBack)
        {
            Div1.Visible = false;
            almetra_bar_topic topic= new almetra_bar_topic();
            bar_system_api system_bar=new bar_system_api();

            // The barid is stored HTML-encoded, so Buttonsave_Click decodes it before URL-encoding
            // it into the redirect.
            Label2.Text = HttpUtility.HtmlEncode(Request.QueryString["barid"]);
            if (Request.QueryString["act"] == "del")
            {
                topic.bh = Convert.ToInt32(Request.QueryString["bh"]);
                system_bar.del_topic(topic);

                // The redirect URL holds only barid, so reloading the list does not repeat the
                // action.
                Response.Redirect("bar_topic_manage.aspx?barid=" + HttpUtility.UrlEncode(Request.QueryString["barid"]));
            }
            if (Request.QueryString["act"] == "top")
            {
                topic.bh = Convert.ToInt32(Request.QueryString["bh"]);
                topic.type = 2;
                system_bar.ding_topic(topic);

                Response.Redirect("bar_topic_manage.aspx?barid=" + HttpUtility.UrlEncode(Request.QueryString["barid"]));
            }
            if (Request.QueryString["act"] == "modi")
            {
                topic.bh = Convert.ToInt32(Request.QueryString["bh"]);
                // The title and content read next come from the object passed in, so get_topic
                // must fill it in place.
                system_bar.get_topic(topic);
                TextBox1.Text = topic.title;
                FCKeditor1.Value = topic.content;
                // Buttonsave_Click reads the topic number back from this label on postback.
                Label1.Text=topic.bh.ToString();
                Div1.Visible = true;
            }
        }
    }

    protected void Button4_Click(object sender, EventArgs e)
    {
        Div1.Visible = false;
    }
    protected void Buttonsave_Click(object sender, EventArgs e)
    {
        bar_system_api system_bar = new bar_system_api();
        almetra_bar_topic topic = new almetra_bar_topic();
        topic.title = TextBox1.Text;
        topic.content = format(FCKeditor1.Value);
        // An empty label, which happens when no edit was loaded, makes Convert.ToInt32 throw a
        // FormatException.
        topic.bh = Convert.ToInt32(Label1.Text);
        system_bar.user_update(topic);
        Response.Redirect("bar_topic_manage.aspx?barid=" + HttpUtility.UrlEncode(HttpUtility.HtmlDecode(Label2.Text)));
    }
    protected  string format(string str)
    {
        string ss = str;
        if (ss == null)
        {
            // A null value is returned unchanged.
            return ss;
        }
        // 不区分大小写;连续的 < 一并去掉,免得替换后又拼出 <script
        ss = Regex.Replace(ss, "<+iframe", "iframe", RegexOptions.IgnoreCase);
        // For example, "<<Script>" becomes "script>", since the replacement is lowercase text.
        ss = Regex.Replace(ss, "<+script", "script", RegexOptions.IgnoreCase);
        ss = Regex.Replace(ss, "<*/iframe>", "iframe", RegexOptions.IgnoreCase);
        ss = Regex.Replace(ss, "<*/script>", "script", RegexOptions.IgnoreCase);
        // javascript: 去掉冒号(浏览器会忽略地址里的制表符和换行),标签里的 onxxx= 事件属性改成 noxxx=
        ss = Regex.Replace(ss, @"(j[\t\r\n]*a[\t\r\n]*v[\t\r\n]*a[\t\r\n]*s[\t\r\n]*c[\t\r\n]*r[\t\r\n]*i[\t\r\n]*p[\t\r\n]*t)([\t\r\n]*:)+", "$1", RegexOptions.IgnoreCase);
        // The lookbehind only matches inside an open tag, so "<img onerror=f()>" becomes "<img
        // noerror=f()>".
        ss = Regex.Replace(ss, @"(?<=<[^>]*[\s/""'])on(\w+\s*=)", "no$1", RegexOptions.IgnoreCase);
        ss = ss.Replace("'", "'");
        return ss;
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Every data row starts with id "ren", and a click renames it to "out".
            e.Row.Attributes.Add("id", "ren");
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
    }
}
