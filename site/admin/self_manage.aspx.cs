/*
 * Backs an admin page for editing a site home-page template and publishing pages from it. On first
 * load the template file is read into TextArea1. Button1 saves the text area back to that file,
 * LinkButton1 saves it to a backup file, and LinkButton2 loads the backup into the text area.
 * Button2 runs the text through repeated functions.gettag passes, writes the result to the site's
 * default.aspx and logs the action, while Button3 does the same for each stored example row. Every
 * handler that writes a file resolves its path with Server.MapPath relative to this page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
//引入的命名空间
using Privirix.SystemCms;
using Privirix.SystemCmsModel;
using Privirix.SystemBase;
using System.IO;
public partial class admin_selfhtml_manage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without an admin name in session the user is sent to the login page, and
        // Response.Redirect ends the request so the code below does not run for them.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        // A session role equal to this value is redirected to the information page with in=wrong
        // and a return link back here.
        if (Session["quanxian"].ToString() == "管理员")
        {
            Response.Redirect("information.aspx?in=wrong&returnurl=self_manage.aspx");
        }
        // The template is read only on the first request, so postbacks keep the text the user has
        // edited.
        if (!IsPostBack)
        {
            try
            {
                StreamReader sr = File.OpenText(Server.MapPath("template/template.aspx"));
                TextArea1.Value = sr.ReadToEnd();
                sr.Close();
            }
            catch
            {
                // A missing or unreadable template file leaves an error message in the editor
                // instead of the template.
                TextArea1.Value = "模板读取错误,请检查文件夹 template下的 template.aspx 文件!";
            }
        }
    }
    #region 生成首页
    protected void Button2_Click(object sender, EventArgs e)
    {
        functions fun = new functions();
        string news = fun.gettag(TextArea1.Value);
        // The dropdown value adds passes on top of the first, each fed the previous result; for a
        // value of 3 the text goes through gettag four times in all.
        for (int i = 0; i < Convert.ToInt16(DropDownList1.Text); i++)
        {
            news = fun.gettag(news);
        }
        // File.CreateText replaces any existing home page.
        StreamWriter schange = File.CreateText(Server.MapPath("../default.aspx"));
        schange.Write(news);
        schange.Close();
        //写入日记
        almetra_cms_diary diary = new almetra_cms_diary();
        // The log entry records the admin name, the time and the client address.
        diary.name = Session["almetra_admin"].ToString();
        diary.actiontime = DateTime.Now;
        diary.action = Session["almetra_admin"].ToString() + "与" + DateTime.Now.ToString() + "成功生成了首页";
        diary.ip = this.Page.Request.UserHostAddress;
        diary_system_api diary_api = new diary_system_api();
        diary_api.diary_insert(diary);
        Response.Redirect("self_manage.aspx");
    }
    #endregion
    #region 保存首页更改
    protected void Button1_Click(object sender, EventArgs e)
    {
        StreamWriter schange = File.CreateText(Server.MapPath("template/template.aspx"));
        schange.Write(TextArea1.Value);
        schange.Close();
        Response.Redirect("self_manage.aspx");
    }
    #endregion
    #region 生成示例系统
    protected void Button3_Click(object sender, EventArgs e)
    {
        // Each selected row holds template text in its example column and a target path in its
        // place column.
        string strsql = "select * from almetra_cms_example where bh>3 ";//转生成的文章
        SqlParameter[] myparameter = { };   //sql查询参数
        DataSet myds = SQLHelper.DataAdapter(strsql, SQLHelper.SDACmd.select, "aa", myparameter);
        for (int i = 0; i < myds.Tables["aa"].Rows.Count; i++)
        {
            functions myfunction = new functions();
            string newstemplate = myfunction.gettag(myds.Tables["aa"].Rows[i]["example"].ToString());
            // Each row's text gets 51 gettag passes: one before this loop and 50 inside it.
            for (int j = 0; j < 50; j++)
            {
                newstemplate = myfunction.gettag(newstemplate);
            }
            // The place value is resolved against the folder above admin, and any existing file at
            // that path is replaced.
            StreamWriter schange = File.CreateText(Server.MapPath("../" + myds.Tables["aa"].Rows[i]["place"].ToString()));
            schange.Write(newstemplate);
            schange.Close();
        }
    }
    #endregion
    #region 备份模板
    protected void LinkButton1_Click(object sender, EventArgs e)
    {
       // Only one backup is kept, since each save overwrites the previous one.
       StreamWriter schange = File.CreateText(Server.MapPath("template/template_backup.aspx"));
        schange.Write(TextArea1.Value);
        schange.Close();
        Response.Redirect("self_manage.aspx");
    }
    #endregion
    #region 获取备份
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        try
        {
            StreamReader sr = File.OpenText(Server.MapPath("template/template_backup.aspx"));
            TextArea1.Value = sr.ReadToEnd();
            sr.Close();
        }
        catch
        {
            TextArea1.Value = "无法获取备份信息";
            // Disabling save and publish keeps the error message from being written over the
            // template or the home page.
            Button1.Enabled = false;
            Button2.Enabled = false;
        }
    }
    #endregion
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Each data row starts with id ren, and a click changes that row's id to out in the
            // browser.
            e.Row.Attributes.Add("id", "ren");
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
    }
}
