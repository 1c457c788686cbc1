/*
 * Drives the administrator back office through SiteFixture's browsers: adding, editing and
 * deleting administrators, permission groups, the action diary, quick links, database backup and
 * restore, and the file editor. Each test adds its own administrator under a random name made by
 * Unique, logs it in from a separate browser, and checks both what the main administrator sees and
 * what the new one is refused. AddAdmin relies on RowBh to find the new row's number in the
 * administrator list, and several tests feed that number back into edit, delete and permission
 * URLs.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Privirix.Tests;

/// <summary>
/// xUnit runs the classes of one collection one after another, so these tests do not overlap while
/// they change the same site.
/// </summary>
[Collection("site")]
public class BackOfficeTests
{
    readonly SiteFixture site;
    public BackOfficeTests(SiteFixture site) => this.site = site;

    /// <summary>
    /// Guid format "N" yields 32 hex digits and the first six are kept, e.g. "bo_new" + "3fa85f"
    /// gives "bo_new3fa85f"; hex digits never form "or" or "and", which the add form refuses in
    /// names.
    /// </summary>
    static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..6];

    /// <summary>The bh of the link (given up to "bh=") in the table row with a cell of this text.</summary>
    internal static string RowBh(Page page, string text, string link) =>
        Regex.Match(page.Html, ">" + Regex.Escape(text) + "<(?:(?!</tr>).)*" + Regex.Escape(link) + "bh=(\\d+)", RegexOptions.Singleline).Groups[1].Value;

    /// <summary>
    /// Returns the page the login post lands on: /admin/admin.aspx on success, the login page again
    /// on failure.
    /// </summary>
    Page Login(Browser b, string name, string password)
    {
        var page = b.Get("admin/get_your_passport.aspx");
        return b.Post(page, "Button1", ("TextBox1", name), ("TextBox2", password));
    }

    string AddAdmin(Browser admin, string name, string password, string role = "管理员")
    {
        var page = admin.Get("admin/admin_manage.aspx?add=addadmin");
        page = admin.Post(page, "Button1", ("TextBox1", name), ("TextBox2", password), ("DropDownList1", role));
        Assert.EndsWith("/admin/admin_manage.aspx", page.Url.AbsolutePath);
        // RowBh yields an empty string when no row holds this name, which callers treat as the add
        // having failed.
        return RowBh(page, name, "admin_modi.aspx?");
    }

    [Fact]
    public void Added_administrator_logs_in_and_the_rules_of_the_form_hold()
    {
        var b = site.AdminBrowser();
        string name = Unique("bo_new");
        Assert.NotEqual("", AddAdmin(b, name, "pw1"));
        var other = site.NewBrowser();
        Assert.EndsWith("/admin/admin.aspx", Login(other, name, "pw1").Url.AbsolutePath);
        // an ordinary administrator may not manage administrators
        Assert.Contains("information.aspx?in=wrong", other.Get("admin/admin_manage.aspx").Url.PathAndQuery);
        Assert.Contains("information.aspx?in=wrong", other.Get("admin/admin_quanxian_manage.aspx?bh=1").Url.PathAndQuery);
        Assert.Contains("information.aspx?in=wrong", other.Get("admin/admin_modi.aspx?bh=1").Url.PathAndQuery);

        // Each post below starts from the same empty form, so one refusal does not carry into the
        // next check.
        var page = b.Get("admin/admin_manage.aspx?add=addadmin");
        Assert.Equal("管理员用户名不能为空", b.Post(page, "Button1", ("TextBox1", ""), ("TextBox2", "x")).Text("Label1"));
        Assert.Equal("管理员密码不能为空", b.Post(page, "Button1", ("TextBox1", "bo_x"), ("TextBox2", "")).Text("Label1"));
        // bo_editor is refused because it contains the letters "or".
        Assert.Equal("为了安全管理员用户名不能包含or和and", b.Post(page, "Button1", ("TextBox1", "bo_editor"), ("TextBox2", "x")).Text("Label1"));
        Assert.EndsWith("/admin/get_your_passport.aspx", site.NewBrowser().Get("admin/admin_manage.aspx").Url.AbsolutePath);
    }

    [Fact]
    public void Edited_administrator_logs_in_with_the_new_password_only()
    {
        var b = site.AdminBrowser();
        string name = Unique("bo_ed"), renamed = Unique("bo_re");
        string bh = AddAdmin(b, name, "old1");
        var page = b.Get("admin/admin_modi.aspx?bh=" + bh);
        Assert.Equal(name, page.Value("TextBox4"));
        Assert.Equal("新的管理员密码不能为空", b.Post(page, "Button1", ("TextBox5", "")).Text("Label1"));
        page = b.Post(page, "Button1", ("TextBox4", renamed), ("TextBox5", "new1"), ("DropDownList2", "超级管理员"));
        // The new name and the new role must sit in adjacent cells of the list row.
        Assert.Contains(renamed + "</td><td>超级管理员", page.Html);
        // The old password must stop working once the new one is saved.
        Assert.EndsWith("/admin/get_your_passport.aspx", Login(site.NewBrowser(), renamed, "old1").Url.AbsolutePath);
        Assert.EndsWith("/admin/admin.aspx", Login(site.NewBrowser(), renamed, "new1").Url.AbsolutePath);
    }

    [Fact]
    public void Deleted_administrator_cannot_log_in_and_the_first_is_kept()
    {
        var b = site.AdminBrowser();
        string name = Unique("bo_del");
        string bh = AddAdmin(b, name, "pw1");
        var page = b.Get($"admin/admin_del.aspx?bh={bh}&name={name}");
        Assert.DoesNotContain(name, page.Html);
        Assert.EndsWith("/admin/get_your_passport.aspx", Login(site.NewBrowser(), name, "pw1").Url.AbsolutePath);
        // Record 1 is the first administrator, whose deletion is refused; the login after it
        // proves that account still works.
        Assert.Contains("information.aspx?in=wrong", b.Get("admin/admin_del.aspx?bh=1").Url.PathAndQuery);
        Assert.EndsWith("/admin/admin.aspx", Login(site.NewBrowser(), SiteFixture.Admin, SiteFixture.AdminPassword).Url.AbsolutePath);
    }

    [Fact]
    public void Permission_group_set_for_an_administrator_closes_those_pages()
    {
        var b = site.AdminBrowser();
        string name = Unique("bo_perm");
        string bh = AddAdmin(b, name, "pw1");
        var page = b.Get("admin/admin_quanxian_manage.aspx?bh=" + bh);
        Assert.Equal(name, page.Text("Label1"));
        // DropDownList10 is read back as "1" below, and for this administrator it closes
        // file_editor.aspx while vote_manage.aspx stays open.
        page = b.Post(page, "Button1", ("DropDownList10", "1"));
        Assert.EndsWith("/admin/admin_manage.aspx", page.Url.AbsolutePath);
        Assert.Equal("1", b.Get("admin/admin_quanxian_manage.aspx?bh=" + bh).Value("DropDownList10"));

        var other = site.NewBrowser();
        Login(other, name, "pw1");
        // The refusal URL carries the refused page as returnurl.
        Assert.Contains("information.aspx?in=wrong&returnurl=file_editor.aspx", other.Get("admin/file_editor.aspx").Url.PathAndQuery);
        Assert.EndsWith("/admin/vote_manage.aspx", other.Get("admin/vote_manage.aspx").Url.AbsolutePath);

        page = b.Get("admin/admin_quanxian_manage.aspx?bh=1");
        // Record 1 cannot be given a permission group; the refusal shows in Label3 instead of a
        // redirect.
        Assert.Equal("无法修改或删除安装/总管理员", b.Post(page, "Button1", ("DropDownList10", "1")).Text("Label3"));
        // Without a bh the page sends the browser back to the administrator list.
        Assert.EndsWith("/admin/admin_manage.aspx", b.Get("admin/admin_quanxian_manage.aspx").Url.AbsolutePath);
    }

    [Fact]
    public void Diary_lists_the_actions_deletes_one_and_empties()
    {
        var b = site.AdminBrowser();
        string name = Unique("bo_dia");
        AddAdmin(b, name, "pw1");
        // This failed login is what creates the first diary line checked below.
        Login(site.NewBrowser(), name, "wrong");
        var page = b.Get("admin/diary_manage.aspx");
        Assert.Contains(name + "尝试登陆,无法登陆", page.Html);
        Assert.Contains(SiteFixture.Admin + "尝试添加管理员,并操作成功", page.Html);
        // Links in the page's HTML carry & as &amp;, so the delete link is matched in that form.
        string bh = RowBh(page, name + "尝试登陆,无法登陆", "type=del&amp;");
        page = b.Get("admin/diary_manage.aspx?type=del&bh=" + bh, page);
        Assert.DoesNotContain(name + "尝试登陆,无法登陆", page.Html);
        Assert.Contains(SiteFixture.Admin + "尝试添加管理员,并操作成功", page.Html);

        var other = site.NewBrowser();
        Login(other, name, "pw1");
        Assert.Contains("information.aspx?in=wrong", other.Get("admin/diary_manage.aspx").Url.PathAndQuery);

        // After type=delall no row keeps a delete link at all.
        page = b.Get("admin/diary_manage.aspx?type=delall", page);
        Assert.DoesNotContain("type=del&amp;bh=", page.Html);
    }

    [Fact]
    public void Quick_links_saved_appear_in_the_frame_head()
    {
        var b = site.AdminBrowser();
        var page = b.Get("admin/system_manage.aspx");
        Assert.Equal(SiteFixture.Admin, page.Text("Label1"));
        Assert.Equal("请填写完完整的页面信息", b.Post(page, "Button1", ("TextBox6", "")).Text("Label2"));
        // Three caption and page pairs fill TextBox1 to TextBox6; the head frame renders each pair
        // as a link aimed at the main frame.
        page = b.Post(page, "Button1", ("TextBox1", "友链"), ("TextBox2", "friends_manage.aspx"), ("TextBox3", "公告"), ("TextBox4", "gonggao_manage.aspx"), ("TextBox5", "日志"), ("TextBox6", "diary_manage.aspx"));
        Assert.Equal("更新成功", page.Text("Label2"));
        Assert.Equal("gonggao_manage.aspx", b.Get("admin/system_manage.aspx").Value("TextBox4"));
        var head = b.Get("admin/head.aspx");
        Assert.Contains("<a href=\"friends_manage.aspx\" target=\"main\">友链</a>", head.Html);
        Assert.Contains("<a href=\"diary_manage.aspx\" target=\"main\">日志</a>", head.Html);
        Assert.EndsWith("/admin/get_your_passport.aspx", site.NewBrowser().Get("admin/system_manage.aspx").Url.AbsolutePath);
    }

    [Fact]
    public void Backup_writes_a_file_and_restore_undoes_a_later_change()
    {
        var b = site.AdminBrowser();
        var page = b.Get("admin/sql_manage.aspx");
        Assert.Equal("备份路径不能为空", b.Post(page, "Button1", ("TextBox3", "")).Text("Label1"));
        // TextBox3 names a folder under admin, where the backup writes sqlsave.dat.
        page = b.Post(page, "Button1", ("TextBox3", "bo_backup"));
        Assert.Equal("备份成功", page.Text("Label1"));
        Assert.True(File.Exists(Path.Combine(site.SiteDir, "admin", "bo_backup", "sqlsave.dat")));

        string name = Unique("bo_after");
        AddAdmin(b, name, "pw1");
        page = b.Get("admin/sql_manage.aspx");
        // The administrator added after the backup disappears on restore, so both the list and
        // that login must show it gone.
        Assert.Equal("还原成功", b.Post(page, "Button2", ("TextBox5", "bo_backup/sqlsave.dat")).Text("Label2"));
        Assert.DoesNotContain(name, b.Get("admin/admin_manage.aspx").Html);
        Assert.EndsWith("/admin/get_your_passport.aspx", Login(site.NewBrowser(), name, "pw1").Url.AbsolutePath);
        // A path to a backup that was never written is expected to fail with this message.
        Assert.Equal("还原失败,数据库已存在或正在使用", b.Post(page, "Button2", ("TextBox5", "bo_none/sqlsave.dat")).Text("Label2"));
    }

    [Fact]
    public void File_editor_saves_a_served_file_and_makes_and_deletes_folders()
    {
        // The file is written straight into the site folder so that the editor's list picks it up
        // on load.
        File.WriteAllText(Path.Combine(site.SiteDir, "bo_note.html"), "old text");
        var b = site.AdminBrowser();
        var page = b.Get("admin/file_editor.aspx");
        Assert.Contains("<option value=\"bo_note.html\">", page.Html);
        // Button1 loads the selected file into TextBox1; Button3 then saves TextBox1 over it.
        page = b.Post(page, "Button1", ("ListBox1", "bo_note.html"));
        Assert.Equal("old text", page.Value("TextBox1"));
        page = b.Post(page, "Button3", ("TextBox1", "new text"));
        // The editor lives under admin, so the saved path it reports climbs one folder, as
        // "../bo_note.html".
        Assert.Equal("../bo_note.html", page.Text("Label6"));
        // Saving must not add a second entry for the same file to the list.
        Assert.Single(Regex.Matches(page.Html, "<option value=\"bo_note.html\">"));
        Assert.Equal("new text", site.NewBrowser().Get("bo_note.html").Html);

        // A folder is made in two posts, Button6 and then Button8 with its name in TextBox2.
        page = b.Post(b.Post(page, "Button6"), "Button8", ("TextBox2", "bo_dir"));
        Assert.True(Directory.Exists(Path.Combine(site.SiteDir, "bo_dir")));
        Assert.Contains("<option value=\"bo_dir\">", page.Html);
        // The dot in "a.b" is one of the characters the message forbids.
        Assert.Equal("文件夹名称不能为空并不能有特殊符号如 .@#$%", b.Post(b.Post(page, "Button6"), "Button8", ("TextBox2", "a.b")).Text("Label7"));
        // The admin folder is refused and, as checked at the end, stays on disk while bo_dir is
        // removed.
        Assert.Equal("无法删除系统文件夹", b.Post(page, "Button9", ("ListBox1", "admin")).Text("Label2"));
        Assert.Equal("文件夹删除成功", b.Post(page, "Button9", ("ListBox1", "bo_dir")).Text("Label2"));
        Assert.False(Directory.Exists(Path.Combine(site.SiteDir, "bo_dir")));
        Assert.True(Directory.Exists(Path.Combine(site.SiteDir, "admin")));
    }
}
