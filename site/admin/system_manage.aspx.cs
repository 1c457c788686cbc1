/*
 * Shows and saves the logged-in administrator's shortcut panel as six text boxes holding three
 * label and page pairs. On first load, system_head fetches the stored comma-joined string, which
 * is split into the boxes; built-in defaults are used when loading or splitting fails. Saving
 * joins the boxes back into one string and stores it with system_pages_insert, then writes a diary
 * entry with the administrator's name and client IP.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Privirix.SystemCmsModel;
using Privirix.SystemCmsBLL;

public partial class admin_system_manage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Session["almetra_admin"]==null)
            {
                // Response.Redirect ends the response by default, so the line below it is not reached
                // without a session.
                Response.Redirect("get_your_passport.aspx");
            }

            Label1.Text = Session["almetra_admin"].ToString();
            // Any exception in this block, such as a null fastchoose or a string with fewer than
            // six parts, jumps to the catch, which replaces all six boxes with the defaults.
            try
            {
                almetra_cms_system privirix = new almetra_cms_system();
                privirix.adminname = Session["almetra_admin"].ToString();
                news_system_api note_news_system_api = new news_system_api();
                note_news_system_api.system_head(privirix);

                string fastchoose =privirix.fastchoose;
                // Saving appends a trailing comma, so "a,b,c,d,e,f," splits into seven parts with
                // an empty last one, and only the first six are read.
                string[] parts = fastchoose.Split(',');

                
                TextBox1.Text = parts[0];
                TextBox2.Text = parts[1];
                TextBox3.Text = parts[2];
                TextBox4.Text = parts[3];
                TextBox5.Text = parts[4];
                TextBox6.Text = parts[5];
               
            }
            catch (Exception)
            {
                TextBox1.Text = "新闻管理";
                TextBox2.Text = "news_manage.aspx";
                TextBox3.Text = "下载管理";
                TextBox4.Text = "downloads_manage.aspx";
                TextBox5.Text = "评论管理";
                TextBox6.Text = "guestbook_manage.aspx";
            }

        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // All six boxes must be non-empty, or nothing is stored or logged.
        if (TextBox1.Text == "" || TextBox2.Text == "" || TextBox3.Text == "" || TextBox4.Text == "" || TextBox5.Text == "" || TextBox6.Text == "")
        {
            Label2.Text = "请填写完完整的页面信息";
        }
        else
        {
            almetra_cms_system privirix = new almetra_cms_system();
            privirix.adminname = Session["almetra_admin"].ToString();
            // A comma typed into a box becomes an extra separator and shifts the later values on
            // the next load.
            privirix.fastchoose = TextBox1.Text + "," + TextBox2.Text + "," + TextBox3.Text + "," + TextBox4.Text + "," + TextBox5.Text + "," + TextBox6.Text + ",";
            news_system_api note_news_system_api = new news_system_api();
            note_news_system_api.system_pages_insert(privirix);

            //写入日志
            almetra_cms_diary privirix_diary = new almetra_cms_diary();
            privirix_diary.name =Session["almetra_admin"].ToString();
            privirix_diary.actiontime = DateTime.Now;
            privirix_diary.action = Session["almetra_admin"].ToString() + "成功的更新了自己的快捷面板";
            privirix_diary.ip = this.Request.UserHostAddress;
            diary_system_api note_diary_system_api = new diary_system_api();
            note_diary_system_api.diary_insert(privirix_diary);

            Label2.Text = "更新成功";
        }
    }
}
