/*
 * Checks the installer wizard and the start page through fresh anonymous browsers. The fixture's
 * site is already installed, so a valid admin name is still refused as a second install, while
 * invalid input is caught by the input checks first.
 */
using Xunit;

namespace Privirix.Tests;

[Collection("site")]
public class InstallTests
{
    readonly SiteFixture site;
    public InstallTests(SiteFixture site) => this.site = site;

    /// <summary>
    /// Every attempt restarts the wizard with a fresh GET. Label2 must read "true" before
    /// StartNextButton moves on to the admin name and password step.
    /// </summary>
    Page AdminStep(Browser b)
    {
        var page = b.Get("Install/install.aspx");
        Assert.Equal("true", page.Text("Label2"));
        return b.Post(page, "StartNextButton");
    }

    [Fact]
    public void Installer_refuses_empty_or_forbidden_admin_name_and_password_and_a_second_install()
    {
        var b = site.NewBrowser();
        var page = b.Post(AdminStep(b), "FinishButton", ("TextBox1", ""), ("TextBox2", "pw"));
        Assert.Contains("管理员用户名不能为空", page.Html);
        page = b.Post(AdminStep(b), "FinishButton", ("TextBox1", "boss"), ("TextBox2", ""));
        Assert.Contains("管理员密码不能为空", page.Html);
        page = b.Post(AdminStep(b), "FinishButton", ("TextBox1", "bo@ss"), ("TextBox2", "pw"));
        Assert.Contains("包含特殊字符", page.Html);
        // A valid name and password reach the already-installed check, and the resulting page
        // offers no Button4.
        page = b.Post(AdminStep(b), "FinishButton", ("TextBox1", "boss"), ("TextBox2", "pw"));
        Assert.Contains("系统已经安装", page.Html);
        Assert.DoesNotContain("Button4", page.Html);
    }

    [Fact]
    public void Start_page_adds_a_blog_skin_and_refuses_an_empty_one()
    {
        var b = site.NewBrowser();
        var page = b.Get("Install/start.aspx");
        // A skin with an empty TextBox5 is refused. Posting again from the error page with all
        // three fields set succeeds.
        page = b.Post(page, "Button2", ("TextBox3", "默认"), ("TextBox4", "default"), ("TextBox5", ""));
        Assert.Contains("模板添加出错", page.Html);
        page = b.Post(page, "Button2", ("TextBox3", "默认"), ("TextBox4", "default"), ("TextBox5", "default.gif"));
        Assert.Contains("添加成功", page.Html);
    }
}
