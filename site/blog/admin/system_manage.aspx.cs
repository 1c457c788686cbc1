/*
 * Edits the signed-in owner's blog settings: title, introduction, friend links, style, display
 * counts, mail choice and the notice in the rich-text editor. On first load Page_Load fetches the
 * settings for the admin cookie name with get_blog_information and fills the controls.
 * Button1_Click reads them back into a new record and saves it with update_blog_information.
 * Labels guard the style choice: Label4 holds the saved style and Label3 starts as false, Button2
 * opens the help panel and resets the list, and Button3 closes it and sets Label3 to true so the
 * list value is saved.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class cydavel_admin_system_manage : System.Web.UI.Page
{
    protected TextBox TextBox1;
    protected Label Label1;
    protected Label Label3;
    protected Label Label4;
    protected Button Button2;
    protected DropDownList DropDownList1;
    protected Image Image1;
    protected Button Button3;
    protected HtmlGenericControl help;
    protected TextBox TextBox10;
    protected Label Label2;
    protected TextBox TextBox3;
    protected TextBox TextBox4;
    protected TextBox TextBox5;
    protected TextBox TextBox11;
    protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
    protected TextBox TextBox6;
    protected TextBox TextBox7;
    protected TextBox TextBox8;
    protected TextBox TextBox9;
    protected DropDownList DropDownList2;
    protected Button Button1;
    protected SqlDataSource SqlDataSource1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Cookies["almetra_blog_admin"] == null || Request.Cookies["almetra_blog_pw"] == null||Request.Cookies["almetra_blog_bh"]==null)
        {
            Response.Redirect("default.aspx");//添加上后,未登录用户将被引导到登录界面.
        }
        // check_login receives the three cookie values; any empty value or a false result sends
        // the visitor to default.aspx.
        if (string.IsNullOrEmpty(Request.Cookies["almetra_blog_admin"].Value)||string.IsNullOrEmpty(Request.Cookies["almetra_blog_pw"].Value)||string.IsNullOrEmpty (Request.Cookies["almetra_blog_bh"].Value) || !new Privirix.SystemCmsBLL.System_user().check_login(Request.Cookies["almetra_blog_admin"].Value, Request.Cookies["almetra_blog_pw"].Value, Request.Cookies["almetra_blog_bh"].Value))
        {
            Response.Redirect("default.aspx");//添加上后,值为空的用户将被引导到登录界面.
        }
        // Controls are filled only on first load, so edits survive the postback that saves them.
        if (!IsPostBack)
        {
            help.Visible = false;
            Privirix.SystemBlogBll.System_blog api = new Privirix.SystemBlogBll.System_blog();
            Privirix.SystemBlogModel.almetra_blog_information info = new Privirix.SystemBlogModel.almetra_blog_information();

            info.username = Request.Cookies["almetra_blog_admin"].Value;
          
            api.get_blog_information(info);

            //主人公告
            this.FCKeditor1.Value = info.gonggao;
            this.TextBox1.Text = info.title;
            // Stored text carries entities such as &qapos;, and opFormat turns them back into
            // plain characters for editing.
            this.TextBox1.Text = opFormat(TextBox1.Text);
            this.DropDownList1.Text = info.css;
            this.DropDownList2.Text = info.mail.ToString(); 
            //主人信息
            this.Label2.Text = info.css;
            this.TextBox3.Text = info.infor;
            //默认导航值
            this.TextBox4.Text = info.number.ToString();
            this.TextBox5.Text = info.left_cut.ToString();
            this.TextBox6.Text = info.opentime.ToString();
            // Single quotes are kept as &qapos; in storage, and Button1_Click makes the same
            // substitution before saving.
            this.TextBox7.Text = info.friend.Replace("&qapos;", "'");
            this.TextBox8.Text = info.sideshow.ToString();
            this.TextBox9.Text = info.gbook_number.ToString();
            this.TextBox10.Text=info.top_logo_show.ToString();
            //自定义属性开关
            this.Label3.Text = "false";
            this.Label4.Text = info.css;
            this.TextBox3.Text =opFormat(TextBox3.Text);
            this.TextBox7.Text = opFormat(TextBox7.Text);
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        try
        {
            Privirix.SystemBlogBll.System_blog api = new Privirix.SystemBlogBll.System_blog();
            Privirix.SystemBlogModel.almetra_blog_information info = new Privirix.SystemBlogModel.almetra_blog_information();
            // While Label3 is false, the saved style from Label4 is written back and any choice in
            // DropDownList1 is ignored.
            if (this.Label3.Text == "false")
            {
                info.css = this.Label4.Text;
            }
            else
            {
                info.css = this.DropDownList1.Text;
            }
            //信息

            info.title = this.TextBox1.Text; ;
            info.infor = this.TextBox3.Text;

            //导航默认值设置**************************************************************************
            info.number = Convert.ToInt32(TextBox4.Text);
            info.left_cut = Convert.ToInt32(TextBox5.Text);
            info.opentime = Convert.ToDateTime(TextBox6.Text);
            info.friend = TextBox7.Text.Replace("'", "&qapos;");
            info.sideshow = Convert.ToInt32(TextBox8.Text);
            info.gbook_number = Convert.ToInt32(TextBox9.Text);
            info.top_logo_show = Convert.ToInt32(TextBox10.Text);
            info.username = Request.Cookies["almetra_blog_admin"].Value;
            //邮件
            info.mail = Convert.ToInt32(this.DropDownList2.Text);
            info.gonggao = this.FCKeditor1.Value;
            api.update_blog_information(info);
            Label1.Text = "修改成功!";
        }
        catch
        {
            Label1.Text = "无法修改,请检查语句中是否包含错误符号',&,$,@等.";
        }
    }
    /// <summary>
    /// Ampersands go first so the entities added afterwards stay single-escaped; a'b/c becomes
    /// a&amp;qapos;b&amp;quot;c.
    /// </summary>
    public string Format(object input)
    {
        string sInput = input.ToString();
        sInput = sInput.Replace("&", "&amp;");
        sInput = sInput.Replace("/", "&quot;");
        sInput = sInput.Replace("'", "&qapos;");
        sInput = sInput.Replace("<", "&lt;");
        sInput = sInput.Replace(">", "&gt;");
        return (sInput);
    }
    /// <summary>
    /// Reverses Format's replacements, with &amp;amp; handled first; &amp;lt;b&amp;gt; becomes
    /// &lt;b&gt;.
    /// </summary>
    public string opFormat(object input)
    {
        string sInput = input.ToString();
        sInput = sInput.Replace("&amp;", "&");
        sInput = sInput.Replace("&quot;", "/");
        sInput = sInput.Replace("&qapos;", "'");
        sInput = sInput.Replace("&lt;", "<");
        sInput = sInput.Replace("&gt;", ">");
        return (sInput);
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        string focus = this.DropDownList1.Text;
        // Only the part before the first slash names the style folder: blue/style.css previews
        // ../css/blue/none.gif, and a value without a slash is used whole.
        string[] split = focus.Split('/');
        focus = "../css/" + split[0] + "/none.gif";
        Image1.ImageUrl = focus;
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Resets the list to the saved style from Label2 before the help panel is shown.
        DropDownList1.Text = this.Label2.Text;
        help.Visible = true;
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        help.Visible = false;
        Label3.Text = "true";
    }
}
