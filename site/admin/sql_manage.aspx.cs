/*
 * Backs up and restores a SQL Server database from an admin page by running parameterized BACKUP
 * and RESTORE statements through SQLHelper.ExecNonQuery. Page_Load requires the admin session
 * entry and fills the database and user textboxes from appSettings. The backup handler writes to a
 * mapped folder and logs each attempt to the diary, while the restore handler reads the file named
 * in TextBox5.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.IO;
using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;

public partial class admin_sql_manage : System.Web.UI.Page {

    protected void Page_Load(object sender, EventArgs e) {

        // Without the session key, the request is sent to the login page.
        if (Session["almetra_admin"] == null) {
            Response.Redirect("get_your_passport.aspx");
        }

        // This runs on every load, including postbacks, so the click handlers read the configured
        // database name.
        TextBox1.Text = ConfigurationManager.AppSettings["database"].ToString();
        TextBox2.Text = ConfigurationManager.AppSettings["uid"].ToString();
        TextBox4.Text = ConfigurationManager.AppSettings["database"].ToString();
    }

    protected void Button1_Click(object sender, EventArgs e) {

        if (TextBox3.Text == "") {
            Label1.Text = "备份路径不能为空";
            return;
        }

        try {


            // TextBox3 holds a virtual path, and the folder it maps to is created if missing so
            // the backup can be written.
            if (!Directory.Exists(Server.MapPath(TextBox3.Text))) {
                Directory.CreateDirectory(Server.MapPath(TextBox3.Text));
            }

            string sql_sql;
            sql_sql = "backup database @database to disk=@disk";


            // Every backup goes to the same file name, so "~/bak" becomes the mapped bak folder
            // plus "/sqlsave.dat".
            Privirix.SystemBase.SQLHelper.ExecNonQuery(sql_sql, new SqlParameter[] {
                new SqlParameter("@database", TextBox1.Text),
                new SqlParameter("@disk", Server.MapPath(TextBox3.Text) + "/sqlsave.dat")
            });

            Label1.Text = "备份成功";

            // A success entry with the admin name, time and client IP is logged only after the
            // backup call returns.
            almetra_cms_diary diary_shi = new almetra_cms_diary();
            diary_shi.name = Session["almetra_admin"].ToString();
            diary_shi.actiontime = System.DateTime.Now;
            diary_shi.action = Session["almetra_admin"].ToString() + "尝试备份数据库,并成功备份";
            diary_shi.ip = this.Page.Request.UserHostAddress;
            diary_system_api diary = new diary_system_api();
            diary.diary_insert(diary_shi);

        } catch (Exception ex) {

            almetra_cms_diary diary_shi = new almetra_cms_diary();
            diary_shi.name = Session["almetra_admin"].ToString();
            diary_shi.actiontime = System.DateTime.Now;
            diary_shi.action = Session["almetra_admin"].ToString() + "尝试备份数据库,并成功失败";
            diary_shi.ip = this.Page.Request.UserHostAddress;
            diary_system_api diary = new diary_system_api();
            diary.diary_insert(diary_shi);

            Label1.Text = "备份失败" + ex.ToString();
        }
    }



    protected void Button2_Click(object sender, EventArgs e) {

        try {
            string sql_sql;
            sql_sql = "restore database @database from disk=@disk";


            // Unlike the backup, TextBox5 maps to the backup file itself, not to a folder.
            Privirix.SystemBase.SQLHelper.ExecNonQuery(sql_sql, new SqlParameter[] {
                new SqlParameter("@database", TextBox4.Text),
                new SqlParameter("@disk", Server.MapPath(TextBox5.Text))
            });

            Label2.Text = "还原成功";

        } catch (Exception) {

            // Every exception shows this one message, whatever the real cause.
            Label2.Text = "还原失败,数据库已存在或正在使用";
        }
    }
}
