/*
 * Manages a two-level question category tree for administrators, keeping each category both as a
 * folder under ../question/ and as a database row. Page_Load handles delete links passed in the
 * query string. The two button handlers add a top-level category or a sub-category under the one
 * chosen in the drop-down. Each of these operations first checks the mapped path with
 * IsInsideFolder, then changes the file system, then writes the database, and on success redirects
 * back to this page so the lists reload.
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

public class admin_know_class_manage : System.Web.UI.Page
{
    protected TextBox TextBox1;
    protected TextBox TextBox3;
    protected Button Button1;
    protected Label Label1;
    protected DropDownList DropDownList1;
    protected TextBox TextBox2;
    protected TextBox TextBox4;
    protected Button Button2;
    protected SqlDataSource SqlDataSource1;
    protected GridView GridView1;
    protected GridView GridView2;
    protected SqlDataSource SqlDataSource2;
    protected SqlDataSource SqlDataSource3;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Requests without the admin session value are sent to the login page; Redirect ends the
        // response by default, so nothing below runs for them.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }

        #region 删除大目录

        if (Request.QueryString["type"] == "bigclassname")
        {
            string bh = Request.QueryString["bh"];
            string bigclassname = Request.QueryString["bigclassname"];
            string physicalfilePath = Server.MapPath("../question/" + bigclassname);
            // A missing directory sends the user straight back, so no database rows are removed
            // for a category whose folder is already gone.
            if (IsInsideFolder("../question/", physicalfilePath) && System.IO.Directory.Exists(physicalfilePath))
            {
                try
                {
                    // The folder is deleted recursively before any SQL runs, so if the deletion
                    // throws, all three tables stay unchanged and the catch writes its message.
                    System.IO.Directory.Delete(physicalfilePath, true);
                    string sql = "delete from almetra_ask_bigclassname where bh=@bh";
                    // A missing bh or bigclassname query value becomes an empty-string parameter,
                    // which cannot be bound as a null value.
                    SQLHelper.ExecNonQuery(sql, new SqlParameter[] { new SqlParameter("@bh", (object)bh ?? string.Empty) });

                    string sql1 = "delete from almetra_ask_news where bigclassname=@bigclassname";
                    // Questions and sub-categories are removed by the parent's name, not by its
                    // bh, so the name in the link must match the stored rows.
                    SQLHelper.ExecNonQuery(sql1, new SqlParameter[] { new SqlParameter("@bigclassname", (object)bigclassname ?? string.Empty) });

                    string sql2 = "delete from almetra_ask_smallclassname where bigclassname=@bigclassname";
                    SQLHelper.ExecNonQuery(sql2, new SqlParameter[] { new SqlParameter("@bigclassname", (object)bigclassname ?? string.Empty) });

                    Response.Redirect("know_class_manage.aspx");
                }
                catch
                {
                    Response.Write("删除大目录必须删除子目录");
                }

            }
            else
            {
                Response.Redirect("know_class_manage.aspx");
            }
        }
        #endregion

        #region 删除小目录

        if (Request.QueryString["type"] == "smallclassname")
        {
            string bh = Request.QueryString["bh"];
            string bigclassname = Request.QueryString["bigclassname"];
            string smallclassname = Request.QueryString["smallclassname"];
            string physicalfilePath = Server.MapPath("../question/" + bigclassname + "/" + smallclassname);
            // The parent is checked first, then the child is checked against the parent folder. An
            // empty or "." sub-category name resolves to the parent folder itself, fails the
            // second check, and deletes nothing.
            if (IsInsideFolder("../question/", Server.MapPath("../question/" + bigclassname))
                && IsInsideFolder("../question/" + bigclassname + "/", physicalfilePath)
                && System.IO.Directory.Exists(physicalfilePath))
            {

                // Unlike the top-level delete, this path has no try/catch, so a failed folder
                // deletion surfaces as an unhandled error before any row is removed.
                System.IO.Directory.Delete(physicalfilePath, true);
                // Questions are matched by parent and sub-category name, so a same-named
                // sub-category under another parent keeps its questions.
                string sql1 = "delete from almetra_ask_news where bigclassname=@bigclassname and smallclassname=@smallclassname";
                SQLHelper.ExecNonQuery(sql1, new SqlParameter[] { new SqlParameter("@bigclassname", (object)bigclassname ?? string.Empty), new SqlParameter("@smallclassname", (object)smallclassname ?? string.Empty) });

                string sql = "delete from almetra_ask_smallclassname where bh=@bh";
                // The sub-category row itself is deleted by its bh, after the questions that were
                // matched by name.
                SQLHelper.ExecNonQuery(sql, new SqlParameter[] { new SqlParameter("@bh", (object)bh ?? string.Empty) });

                Response.Redirect("know_class_manage.aspx");

            }
            else
            {
                Response.Redirect("know_class_manage.aspx");
            }
        }
        #endregion


    }
    protected void Button1_Click(object sender, EventArgs e)
    {

        // Only an empty name is rejected; whitespace and other characters are left for
        // IsInsideFolder and the file system to judge.
        if (TextBox1.Text != "")
        {
            // The same message covers both a name that escapes the question folder and a folder
            // that already exists, so a duplicate is refused before any row is inserted.
            if (IsInsideFolder("../question/", Server.MapPath("../question/" + TextBox1.Text + ""))
                && !System.IO.Directory.Exists(Server.MapPath("../question/" + TextBox1.Text + "")))
            {
                System.IO.Directory.CreateDirectory(Server.MapPath("../question/" + TextBox1.Text + ""));

                string sql = "insert into almetra_ask_bigclassname (bigclassname,chinesename) values (@bigclassname,@chinesename) ";
                SQLHelper.ExecNonQuery(sql, new SqlParameter[]
                {
                    new SqlParameter("@bigclassname", TextBox1.Text),
                    new SqlParameter("@chinesename", TextBox3.Text)
                });
                Response.Redirect("know_class_manage.aspx");

            }
            else
            {
                Label1.Text = "已存在此分类的文件夹或分类!";
            }
        }
        else
        {
            Label1.Text = "新闻分类名称不许为空!";
        }

    }

    /// <summary>
    /// Tells whether a physical path lies strictly below the mapped folder. Both paths are
    /// normalised with GetFullPath, so ".." segments are resolved before the prefix test.
    /// </summary>
    private bool IsInsideFolder(string folderVirtualPath, string physicalPath)
    {
        char[] separators = new char[] { System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar };
        // The base always ends in exactly one separator, so a sibling such as "question2" does not
        // match "question", and the folder itself does not count as inside.
        string basePath = System.IO.Path.GetFullPath(Server.MapPath(folderVirtualPath)).TrimEnd(separators) + System.IO.Path.DirectorySeparatorChar;
        string fullPath = System.IO.Path.GetFullPath(physicalPath).TrimEnd(separators);
        // For example, with a base of C:\site\question\, the name "..\admin" resolves to
        // C:\site\admin and fails, while "news" gives C:\site\question\news and passes. The
        // comparison ignores case, which matches Windows paths.
        return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
    }

    protected void Button2_Click(object sender, EventArgs e)
    {

        if (TextBox2.Text != "")
        {
            // The parent comes from the drop-down's text, so the new folder and the row's
            // bigclassname use the same value that the delete links later match on.
            if (IsInsideFolder("../question/", Server.MapPath("../question/" + DropDownList1.Text))
                && IsInsideFolder("../question/" + DropDownList1.Text + "/", Server.MapPath("../question/" + DropDownList1.Text + "/" + TextBox2.Text))
                && !System.IO.Directory.Exists(Server.MapPath("../question/" + DropDownList1.Text + "/" + TextBox2.Text)))
            {
                System.IO.Directory.CreateDirectory(Server.MapPath("../question/" + DropDownList1.Text + "/" + TextBox2.Text));

                // The row stores the parent by name, which the sub-category delete and the
                // top-level delete use to find it.
                string sql = "insert into almetra_ask_smallclassname (smallclassname,smallchinesename,bigclassname) values (@smallclassname,@smallchinesename,@bigclassname) ";
                SQLHelper.ExecNonQuery(sql, new SqlParameter[]
                {
                    new SqlParameter("@smallclassname", TextBox2.Text),
                    new SqlParameter("@smallchinesename", TextBox4.Text),
                    new SqlParameter("@bigclassname", DropDownList1.Text)
                });
                Response.Redirect("know_class_manage.aspx");

            }
            else
            {
                Label1.Text = "已存在此分类的文件夹或分类!";
            }
        }
        else
        {
            Label1.Text = "新闻分类名称不许为空!";
        }

    }
}
