/// <summary>
/// Announcement admin page. Every request needs a signed-in session and page permission; the page
/// adds announcements, uploads pictures and lists existing rows.
/// </summary>
public class admin_gonggao_manage : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// Link1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlLink Link1;
    
    /// <summary>
    /// Label1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label1;
    
    /// <summary>
    /// GridView1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.GridView GridView1;
    
    /// <summary>
    /// SqlDataSource1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
    
    /// <summary>
    /// TextBox1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    
    /// <summary>
    /// TextBox2 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox TextBox2;
    
    /// <summary>
    /// TextBox4 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox TextBox4;
    
    /// <summary>
    /// myfile 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlInputFile myfile;
    
    /// <summary>
    /// Button2 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button Button2;
    
    /// <summary>
    /// TextBox5 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox TextBox5;
    
    /// <summary>
    /// TextBox3 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.TextBox TextBox3;
    
    /// <summary>
    /// Button1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button Button1;
    
    /// <summary>
    /// form1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    protected void Page_Load(object sender, global::System.EventArgs e)
    {
        // Response.Redirect ends the request by default, so the code below never runs for a
        // visitor without a session.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        global::Privirix.SystemCmsBLL.quanxian_system_api permissionApi = new global::Privirix.SystemCmsBLL.quanxian_system_api();
        // A true result from check_page sends the user to the information page with
        // gonggao_manage.aspx as the return address.
        if (permissionApi.check_page("gonggao_manage.aspx", Session["pageset"].ToString()))
        {
            Response.Redirect("information.aspx?in=wrong&returnurl=gonggao_manage.aspx");
        }
        // This runs on postbacks too, so Button1_Click reads the time of the current request, not
        // whatever was in the box before.
        TextBox2.Text = global::System.DateTime.Now.ToString();
    }

    protected void Button1_Click(object sender, global::System.EventArgs e)
    {
        global::Privirix.SystemCmsModel.almetra_cms_gonggao announcement = new global::Privirix.SystemCmsModel.almetra_cms_gonggao();
        announcement.title = TextBox1.Text;
        // Convert.ToDateTime parses using the server's current culture, the same culture that
        // formatted the value in Page_Load.
        announcement.time = global::System.Convert.ToDateTime(TextBox2.Text);
        // Filled by Button2_Click after a successful upload, or typed in by hand.
        announcement.pic = TextBox4.Text;
        announcement.url = TextBox5.Text;
        announcement.content = TextBox3.Text;
        global::Privirix.SystemCmsBLL.gonggao_system_api announcementApi = new global::Privirix.SystemCmsBLL.gonggao_system_api();
        announcementApi.gonggao_insert(announcement);
        // Redirecting back to the page gives a fresh GET, so a browser refresh does not post the
        // insert again.
        Response.Redirect("gonggao_manage.aspx");
    }

    protected void Button2_Click(object sender, global::System.EventArgs e)
    {
        // An empty value means no file was chosen.
        if (myfile.Value != "")
        {
            string fileName = myfile.PostedFile.FileName;
            // The last dot is used, so "a.b.png" gives ".png".
            int dotIndex = fileName.LastIndexOf(".");
            if (dotIndex < 0)
            {
                Label1.Text = "上传文件出错,并不是图片文件";
                return;
            }
            string extension = fileName.Substring(dotIndex);
            // The comparison is case-sensitive, so ".JPG" or ".Png" is rejected.
            if (extension != ".gif" && extension != ".jpg" && extension != ".jpeg" && extension != ".bmp" && extension != ".png")
            {
                Label1.Text = "上传文件出错,并不是图片文件";
                return;
            }
            string newFileName;
            // The date and time down to the millisecond, then the extension, so uploads do not
            // overwrite an earlier file.
            string[] nameParts = new string[2];
            nameParts[0] = global::System.DateTime.Now.ToString("yyyyMMddHHmmssfff");
            nameParts[1] = extension;
            newFileName = string.Concat(nameParts);
            // The path is rooted at the application's site root, and the folder must already
            // exist.
            myfile.PostedFile.SaveAs(Server.MapPath("/upload/photos/" + newFileName));
            Label1.Text = "文件上传成功";
            // The stored path is what Button1_Click saves as the announcement picture.
            TextBox4.Text = "/upload/photos/" + newFileName;
            return;
        }
        Label1.Text = "上传图片文件不能为空";
    }

    protected void GridView1_RowDataBound(object sender, global::System.Web.UI.WebControls.GridViewRowEventArgs e)
    {
        if (e.Row.RowType == global::System.Web.UI.WebControls.DataControlRowType.DataRow)
        {
            // Every data row gets the same id. A click only changes that id in the browser, which
            // presumably lets a style mark clicked rows.
            e.Row.Attributes.Add("id", "ren");
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
    }

    public admin_gonggao_manage()
    {
    }
}
