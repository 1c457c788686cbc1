/*
 * Deletes one custom template record, chosen by the bh and filename query values, and that
 * record's file, then writes a log entry and returns to the management page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Privirix.SystemBase;
using Privirix.SystemCmsModel;
using Privirix.SystemCms;
using System.IO;

public partial class admin_self_del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect ends the request here, so the steps below run only when an admin
        // session exists.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        string id = Request.QueryString["bh"];
        string filename = Request.QueryString["filename"];

        string s = "delete from almetra_cms_example where bh=@bh and place=@place";
        // A missing query value becomes an empty string, and both bh and place must match for a
        // row to be removed.
        int deleted = SQLHelper.ExecNonQuery(s, new SqlParameter("@bh", (object)id ?? string.Empty), new SqlParameter("@place", (object)filename ?? string.Empty));

        //删除文件,只删除这条自定义页面记录自己的文件
        if (deleted > 0)
        {
            // Runs only when a row matched. The file path is resolved from the folder above admin.
            File.Delete(Server.MapPath("../" + filename));
        }

         //写日记
        almetra_cms_diary diary = new almetra_cms_diary();
        // The log entry is written whether or not a row was deleted.
        diary.name = Session["almetra_admin"].ToString();
        diary.actiontime = DateTime.Now;
        diary.action = Session["almetra_admin"].ToString()+"成功删除了自定义模板";
        diary.ip = this.Page.Request.UserHostAddress;
        diary_system_api diaryapi = new diary_system_api();
        diaryapi.diary_insert(diary);

        Response.Redirect("self_manage.aspx");
    }
}
