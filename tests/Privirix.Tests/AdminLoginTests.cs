/*
 * Checks the administrator login of the site served by SiteFixture: a logged-in browser reaches
 * the back office until it logs out, bad input keeps the login page with an error label, and the
 * sidebar task note stays stored after a save.
 */
using Xunit;

namespace Privirix.Tests;

[Collection("site")]
public class AdminLoginTests
{
    readonly SiteFixture site;
    public AdminLoginTests(SiteFixture site) => this.site = site;

    [Fact]
    public void Admin_logs_in_sees_the_back_office_and_logs_out()
    {
        var b = site.AdminBrowser();
        var center = b.Get("admin/admin_center.aspx");
        Assert.Equal(SiteFixture.Admin, center.Text("Label1"));
        Assert.Equal("超级管理员", center.Text("Label7"));
        Assert.StartsWith(".NET CLR", center.Text("Label5"));
        // A fresh browser has no session, so the same page must redirect to the login page.
        Assert.EndsWith("/admin/get_your_passport.aspx", site.NewBrowser().Get("admin/admin_center.aspx").Url.AbsolutePath);
        var frame = b.Get("admin/admin.aspx?action=logout");
        Assert.EndsWith("/admin/get_your_passport.aspx", frame.Url.AbsolutePath);
        // The sidebar is fetched as well, to show that logout ended the session and not only the
        // frame page.
        Assert.EndsWith("/admin/get_your_passport.aspx", b.Get("admin/admin_siderbar.aspx").Url.AbsolutePath);
    }

    [Fact]
    public void Wrong_password_is_refused()
    {
        var b = site.NewBrowser();
        var page = b.Get("admin/get_your_passport.aspx");
        page = b.Post(page, "Button1", ("TextBox1", SiteFixture.Admin), ("TextBox2", "wrong"));
        Assert.EndsWith("/admin/get_your_passport.aspx", page.Url.AbsolutePath);
        Assert.Contains("您的用户名或密码必须填写", page.Text("Label1"));
        page = b.Post(page, "Button1", ("TextBox1", "x' or '1'='1"), ("TextBox2", "x"));
        Assert.Contains("非法字符@#", page.Text("Label1"));
    }

    [Fact]
    public void Task_note_is_saved_and_shown_again()
    {
        var b = site.AdminBrowser();
        var page = b.Get("admin/admin_siderbar.aspx");
        Assert.Equal("我的计划任务", page.Value("TextBox1"));
        page = b.Post(page, "Button1", ("TextBox1", "备份数据库"));
        Assert.Equal("成功更新", page.Text("Label1"));
        // A new GET reads the note back from storage rather than from the posted form.
        Assert.Equal("备份数据库", b.Get("admin/admin_siderbar.aspx").Value("TextBox1"));
    }
}
