/*
 * Creates an upload folder tree under userfiles for each username in the blog information table
 * when Button1 is clicked, and reports "ok" or "error" in Label1.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using Privirix.SystemBase;

public class Install_update_user_files : System.Web.UI.Page
{
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.Button Button2;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        try
        {
            String strSQL = "select username from almetra_blog_information";
            SqlDataReader dr = SQLHelper.ExecReader(strSQL);
            // Each row yields one user folder with image, file, flash and media subfolders;
            // Directory.CreateDirectory does not fail on folders that already exist, so the page
            // can be rerun.
            while (dr.Read())
            {
                Directory.CreateDirectory(Server.MapPath("../userfiles/" + dr["username"].ToString()));
                Directory.CreateDirectory(Server.MapPath("../userfiles/" + dr["username"].ToString() + "/image/"));
                Directory.CreateDirectory(Server.MapPath("../userfiles/" + dr["username"].ToString() + "/file/"));
                Directory.CreateDirectory(Server.MapPath("../userfiles/" + dr["username"].ToString() + "/flash/"));
                Directory.CreateDirectory(Server.MapPath("../userfiles/" + dr["username"].ToString() + "/media/"));
            }
            Label1.Text = "ok";
        }
        catch
        {
            // Any failure, such as a database or path error midway, lands here; folders already
            // made for earlier rows stay in place.
            Label1.Text = "error";
        }
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Button2 touches neither the database nor the disk.
        Label1.Text = "ok too...";
    }
}
