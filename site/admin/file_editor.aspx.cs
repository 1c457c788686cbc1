/*
 * Lets a signed-in administrator browse the site's folders from the application root down. It
 * opens text-like files into a text box, saves or deletes them, and creates or deletes folders.
 * The current folder is kept as a virtual path in Label4, starting at "../", and the last chosen
 * item name is kept in Label5. Each handler builds a path from these labels and resolves it with
 * Server.MapPath. ListFolder only appends to ListBox1, so callers clear the list before refilling
 * it. ifcan decides by suffix which files may be read, saved or deleted.
 */
using System;
using System.IO;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCmsBLL;

public partial class Admin_file_editor : System.Web.UI.Page
{
    #region 权限判定
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect ends the request by default, so the checks below run only when the
        // admin session key is present.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }

        quanxian_system_api quanxian = new quanxian_system_api();
        // A true result from check_page sends the user to the information page, so true here means
        // this page is refused for the session's page set.
        if (quanxian.check_page("file_editor.aspx", Session["pageset"].ToString()))
        {
            Response.Redirect("information.aspx?in=wrong&returnurl=file_editor.aspx");
        }
        // 只在首次打开时列出根目录;回发时列表和计数由视图状态保留,各按钮自行重新列出
        if (!IsPostBack)
        {
            // Only the first request lists the root; on postbacks the list and the counts come
            // back from view state.
            ListFolder(Server.MapPath("../"));
        }
        // Once the current folder is below the root, the back button is shown on every request.
        if (Label4.Text != "../")
        {
            Button2.Visible = true;
        }

        // Both panels start hidden on each request; handlers run after Page_Load and can show them
        // again for that response.
        Div1.Visible = false;
        Div2.Visible = false;
    }
    #endregion

    #region 方法区
    //循环读出所有文件夹和文件
    private void ListFolder(string path)
    {
        // Folders are added before files, so folders come first in the list. An empty folder gives
        // counts of "0" and "0"; a missing folder throws from GetDirectories.
        DirectoryInfo dir = new DirectoryInfo(path);
        int dic = 0; int fil = 0;
        foreach (var dicinfo in dir.GetDirectories())
        {
            ListBox1.Items.Add(dicinfo.Name);
            dic = dic + 1;
        }

        foreach (var fileinfo in dir.GetFiles())
        {
            ListBox1.Items.Add(fileinfo.Name);
            fil = fil + 1;
        }

        Label1.Text = dic + "";
        Label2.Text = fil + "";

    }

    //判定页面后缀
    protected bool ifcan(string filename)
    {
        try
        {
            // The suffix keeps the dot and starts at the last one, so "page.aspx.cs" gives ".cs".
            // With no dot, LastIndexOf returns -1, Substring throws, and the catch returns false.
            int i = filename.LastIndexOf(".");
            string suffix = filename.Substring(i);

            // Matching is exact and case-sensitive, so "a.TXT" is refused.
            if (suffix== ".txt" || suffix == ".html" || suffix == ".htm" || suffix == ".asp" || suffix== ".aspx" || suffix== ".php" || suffix== ".jsp" || suffix== ".cs" || suffix== ".config"
                || suffix == ".ascx" || suffix == ".css" || suffix == ".shtm" || suffix == ".shtml" || suffix == ".hta" || suffix == ".htc" || suffix == ".ascx"
                || suffix == ".as" || suffix == ".asc" || suffix == ".asr" || suffix == ".xml" || suffix == ".xsl" || suffix == ".ascx" || suffix == ".jsf" || suffix == ".jst"
                || suffix == ".java" || suffix == ".c" || suffix == ".cpp" || suffix == ".wml"|| suffix == ".js")
                return true;
            else
                return false;
        }
        catch
        {
            return false;
        }
    }
    #endregion

    #region 事件区

    /// <summary>
    /// 选择相应选项
    /// </summary>
    protected void ListBox1_SelectedIndexChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// 确认进入按钮
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        try
        {
            string type = ListBox1.SelectedValue;
            // Label5 keeps the chosen name so that a later Save or Delete postback knows which
            // file to use.
            Label5.Text = type;
            if (type != "" || type != null)
            {
                // A name containing a dot is handled as a file and one without as a folder, so a
                // dotted folder name takes the file branch.
                if (type.Contains("."))  //判定有没文件后缀名
                {
                    if (ifcan(Label5.Text))   //允许编辑管理的文件后缀名
                    {
                        //获取选择相应的文件名
                        string MyFileName = Label4.Text + "/" + Label5.Text;
                        ListBox1.Items.Clear();
                        // The list is rebuilt for the current folder so it stays filled after the
                        // file is opened.
                        ListFolder(Server.MapPath(Label4.Text));  //获取相关文件夹下的子文件夹
                        // The whole file is read into TextBox1, which Save later writes back.
                        StreamReader yourstream = System.IO.File.OpenText(Server.MapPath(MyFileName));
                        TextBox1.Text = yourstream.ReadToEnd();
                        yourstream.Close();
                        // Save, Delete and Done appear only after a read succeeds, so they always
                        // refer to the file named in Label5.
                        Button3.Visible = true;
                        Button4.Visible = true;
                        Button5.Visible = true;
                    }
                    else
                    {
                        ListBox1.Items.Clear();
                        ListFolder(Server.MapPath(Label4.Text));
                        TextBox1.Text = "不能对未指定的文件后缀名文件进行读取,你可以尝试修改txt,html,htm,aspx,aspx.cs,java,cpp,jst脚本文件等文件";
                    }


                }
                else //没后缀名为文件夹
                {
                    ListBox1.Items.Clear();
                    Button3.Visible = false;
                    Button4.Visible = false;
                    Button5.Visible = false;
                    string MyFileName;  //储存文件目录名
                    // The root "../" already ends in a slash, so the separator is added only below
                    // it. For example, "../" + "blog" gives "../blog", then "../blog" + "/" +
                    // "img" gives "../blog/img".
                    if (Label4.Text != "../")
                    {
                        MyFileName = Label4.Text + "/" + type;
                        Label4.Text = Label4.Text + "/" + type;
                    }
                    else
                    {
                        MyFileName = Label4.Text + type;
                        Label4.Text = Label4.Text + type;
                    }

                    Button2.Visible = true;
                    ListFolder(Server.MapPath(MyFileName));  //获取相关文件夹下的子文件夹
                    TextBox1.Text = "";
                }
                Label3.Text = type;
            }
        }
        catch (Exception ex)
        {
            // Any error, such as a missing folder or an unreadable file, is shown in the text box
            // instead of the page failing.
            TextBox1.Text = ex.ToString();
        }
    }

    /// <summary>
    /// 后退
    /// </summary>
    protected void Button2_Click(object sender, EventArgs e)
    {
        // The last segment is dropped. "../blog/img" becomes "../blog", and "../blog" yields "..",
        // which has no slash, so the path resets to "../".
        int i = Label4.Text.LastIndexOf("/");
        string parentPath = Label4.Text.Substring(0, i);
        if (parentPath.Contains("/"))
        {
            Label4.Text = Label4.Text.Substring(0, i);
        }
        else
        {
            Label4.Text = "../";
        }
        ListBox1.Items.Clear();
        TextBox1.Text = "";
        ListFolder(Server.MapPath(Label4.Text));  //获取相关文件夹下的子文件夹
        // Going up leaves no file open, so the file buttons are hidden.
        Button3.Visible = false;
        Button4.Visible = false;
        Button5.Visible = false;
    }

    /// <summary>
    /// 保存
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        // The suffix is checked again here because Label5 holds whatever name was selected last.
        if (ifcan(Label5.Text))   //允许编辑管理的文件后缀名
        {
            string MyFileName;
            if (Label4.Text != "../")
            {
                MyFileName = Label4.Text + "/" + Label5.Text;
            }
            else
            {
                MyFileName = Label4.Text + Label5.Text;
            }

            // CreateText creates the file or overwrites an existing one with the text box content.
            StreamWriter yourstream = System.IO.File.CreateText(Server.MapPath(MyFileName));
            yourstream.Write(TextBox1.Text);
            yourstream.Close();
            // Div1 is the confirmation panel, and Label6 shows the path that was acted on.
            Div1.Visible = true;
            Label6.Text = MyFileName;
        }
        else
        {
            ListBox1.Items.Clear();
            ListFolder(Server.MapPath(Label4.Text));
            TextBox1.Text = "不能对未指定的文件后缀名文件进行读取,你可以尝试修改txt,html,htm,aspx,aspx.cs,java,cpp,jst脚本文件等文件";
        }

    }

    /// <summary>
    /// 删除
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {
        if (ifcan(Label5.Text))   //允许编辑管理的文件后缀名
        {
            string MyFileName;
            if (Label4.Text != "../")
            {
                MyFileName = Label4.Text + "/" + Label5.Text;
            }
            else
            {
                MyFileName = Label4.Text + Label5.Text;
            }
            // After deleting, the text box and file buttons are cleared because no file is open
            // any more.
            System.IO.File.Delete(Server.MapPath(MyFileName));
            Div1.Visible = true;
            Label6.Text = MyFileName;
            TextBox1.Text = "";
            Button3.Visible = false;
            Button4.Visible = false;
            Button5.Visible = false;
        }
        else
        {
            ListBox1.Items.Clear();
            ListFolder(Server.MapPath(Label4.Text));
            TextBox1.Text = "不能对未指定的文件后缀名文件进行读取,你可以尝试修改txt,html,htm,aspx,aspx.cs,java,cpp,jst脚本文件等文件";
        }

    }
    /// <summary>
    /// 编辑完毕
    /// </summary>
    protected void Buttonx_Click(object sender, EventArgs e)
    {
        if (ifcan(Label5.Text))   //允许编辑管理的文件后缀名
        {
            // Done refreshes the current folder's list and closes both panels, leaving the text
            // box as it is.
            ListBox1.Items.Clear();
            ListFolder(Server.MapPath(Label4.Text));
            Div1.Visible = false;
            Div2.Visible = false;
        }
        else
        {
            ListBox1.Items.Clear();
            ListFolder(Server.MapPath(Label4.Text));
            TextBox1.Text = "不能对未指定的文件后缀名文件进行读取,你可以尝试修改txt,html,htm,aspx,aspx.cs,java,cpp,jst脚本文件等文件";
        }


    }

    /// <summary>
    /// 确认创建文件夹
    /// </summary>
    protected void Button8_Click(object sender, EventArgs e)
    {
        // Refusing a dot keeps the new folder on Button1's folder branch, and refusing slashes and
        // colons keeps it one level inside the current folder.
        if (!String.IsNullOrEmpty(TextBox2.Text) && !TextBox2.Text.Contains(".") && !TextBox2.Text.Contains("#")
            && !TextBox2.Text.Contains("@") && !TextBox2.Text.Contains("%") && !TextBox2.Text.Contains("&")
            && !TextBox2.Text.Contains("/") && !TextBox2.Text.Contains("\\") && !TextBox2.Text.Contains(":")
            && !TextBox2.Text.Contains("<") && !TextBox2.Text.Contains(">") && !TextBox2.Text.Contains("|"))
        {
            string MyFileName;
            if (Label4.Text != "../")
            {
                MyFileName = Label4.Text + "/" + TextBox2.Text;
            }
            else
            {
                MyFileName = Label4.Text + TextBox2.Text;
            }
            try
            {
                // Any exception from creating the folder is reported in Label7, and the list is
                // still refreshed.
                Directory.CreateDirectory(Server.MapPath(MyFileName));
                ListBox1.Items.Clear();
                ListFolder(Server.MapPath(Label4.Text));
                Div2.Visible = false;
            }
            catch
            {
                Label7.Text = "有相同的文件或创建错误";
                ListBox1.Items.Clear();
                ListFolder(Server.MapPath(Label4.Text));
                Div2.Visible = false;
            }
        }
        else
        {
            // Label7 shows the reason, and the create panel stays hidden because Page_Load has
            // already hidden it.
            Label7.Text = "文件夹名称不能为空并不能有特殊符号如 .@#$%";
        }
    }


    /// <summary>
    /// 新建
    /// </summary>
    protected void Button6_Click(object sender, EventArgs e)
    {
        // Div2 is the create-folder panel; it stays visible only for this response.
        Div2.Visible = true;
    }

    /// <summary>
    /// 删除文件夹
    /// </summary>
    protected void Button9_Click(object sender, EventArgs e)
    {
        // Each refusal redirects to the result page, which returns to this page afterwards.
        if (ListBox1.SelectedValue == "" || ListBox1.SelectedValue == null)
        {
            Response.Redirect("system_check.aspx?infor=error&ee=" + Server.HtmlEncode("请选择文件夹名称") + "&returl=file_editor.aspx");
            return;
        }

        // A dot in the name is taken to mean a file, so only dot-free names go on to be deleted as
        // folders.
        if (ListBox1.SelectedValue.Contains("."))
        {
            Response.Redirect("system_check.aspx?infor=error&ee=" + Server.HtmlEncode("无法删除文件") + "&returl=file_editor.aspx");
            return;
        }

        // These names are compared with the selected item alone, whatever the current folder is.
        if (ListBox1.SelectedValue == "admin" || ListBox1.SelectedValue == "articls"
            || ListBox1.SelectedValue == "blog")
        {
            Response.Redirect("system_check.aspx?infor=error&ee=" + Server.HtmlEncode("无法删除系统文件夹") + "&returl=file_editor.aspx");
            return;
        }

        string MyFileName;
        if (Label4.Text != "../")
        {
            MyFileName = Label4.Text + "/" + ListBox1.SelectedValue;
        }
        else
        {
            MyFileName = Label4.Text + ListBox1.SelectedValue;
        }

        if (MyFileName == "../")
        {
            Response.Redirect("system_check.aspx?infor=error&ee=" + Server.HtmlEncode("操作异常,无法删除根目录文件") + "&returl=file_editor.aspx");
        }

        // Deletion is recursive, so all files and subfolders inside are removed as well.
        Directory.Delete(Server.MapPath(MyFileName), true);  //删除目录文件及其下子文件

        // The redirect reloads this page from the root, because the list and labels start fresh on
        // a non-postback request.
        Response.Redirect("system_check.aspx?infor=ok&ee=" + Server.HtmlEncode("文件夹删除成功") + "&returl=file_editor.aspx");
    }

    #endregion
    
}
