/*
 * Saves a record (example markup, name, target path) to the almetra_cms_zhuanti table and writes
 * the markup, after repeated tag processing, to a page file under the site root. Page_Load sends
 * visitors without an admin session to the passport page, and the click handler checks the path
 * before inserting and writing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCms;
using Privirix.SystemBase;
using System.Data.SqlClient;
using System.IO;
public partial class admin_zhuanti_add : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
    }
 
 
    protected void Button1_Click(object sender, EventArgs e)
    {
        // 专题页面只能写在网站目录内,且只能是.aspx/.htm/.html页面
        string baseDir = Path.GetFullPath(Server.MapPath("../")).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
        // GetFullPath resolves ".." segments, so the prefix check sees the real location; the
        // trailing separator on baseDir stops a sibling folder with the same prefix from passing.
        string targetPath = Path.GetFullPath(Server.MapPath("../" + TextBox2.Text));
        string ext = Path.GetExtension(targetPath).ToLower();
        if (!targetPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) || (ext != ".aspx" && ext != ".htm" && ext != ".html"))
        {
            throw new HttpException(400, "Invalid template file name.");
        }
        string sql = "insert into almetra_cms_zhuanti (example,name,place) values (@example,@name,@place)";
        SqlParameter[] parameters = new SqlParameter[]
        {
            new SqlParameter("@example", (object)TextArea1.Value ?? DBNull.Value),
            new SqlParameter("@name", (object)TextBox1.Text ?? DBNull.Value),
            new SqlParameter("@place", (object)TextBox2.Text ?? DBNull.Value)
        };
        // The row is inserted before the file is written, so a later exception leaves the row
        // without a page.
        SQLHelper.ExecNonQuery(sql, parameters);
        functions fun = new functions();
        string pageHtml=fun.gettag(TextArea1.Value);
        // The dropdown sets how many passes follow the first; "2" gives three gettag passes in
        // all.
        for (int i = 0; i < System.Convert.ToInt16( DropDownList1.Text); i++)
        {
            pageHtml= fun.gettag(pageHtml);
        }
        // CreateText overwrites any existing file at this path.
        StreamWriter sw = File.CreateText(targetPath);
        sw.Write(pageHtml);
        sw.Close();
        Response.Redirect("self_manage.aspx");
    }
}
