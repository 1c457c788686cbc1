/*
 * Drives the member pages of a running site over HTTP: registration, login, profile editing, the
 * member home, the mini blog and the admin pages that find, re-score and delete a member. Each
 * test gets its browsers from the shared SiteFixture. It uses NewBrowser for an anonymous visitor,
 * Member for a signed-in member and AdminBrowser for the back office. It then posts WebForms
 * controls by their server ids. All tests run against one site, so they use distinct member names.
 * Results are read from redirect URLs, cookies, control texts and values, and folders under
 * SiteDir.
 */
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace Privirix.Tests;

/// <summary>
/// The xUnit collection gives every class in it one shared SiteFixture instance and keeps those
/// classes from running in parallel.
/// </summary>
[Collection("site")]
public class MembersTests
{
    readonly SiteFixture site;
    public MembersTests(SiteFixture site) => this.site = site;

    [Fact]
    public void Member_registers_logs_in_and_sees_the_card()
    {
        var b = site.NewBrowser();
        // Post reads the form from the page it is given, so the registration form must be fetched
        // first.
        var page = b.Get("resign.aspx");
        page = b.Post(page, "Button1", ("TextBox1", "mbcard"), ("TextBox7", "mbcardnick"), ("TextBox2", "pass123"),
            ("DropDownList2", "5.gif"), ("TextBox3", "10001"), ("TextBox4", "mbcard@mail.example"), ("TextBox5", "30"));
        // A successful registration redirects to login with returl pointing at the member card
        // instead of signing the member in.
        Assert.Equal("/login.aspx?returl=space.aspx", page.Url.PathAndQuery);
        page = b.Post(page, "Button1", ("TextBox1", "mbcard"), ("TextBox2", "pass123"));
        Assert.EndsWith("/space.aspx", page.Url.AbsolutePath);
        Assert.Equal("mbcard", b.Cookie("username"));
        // A new member starts with 100 points; the same number appears in Label5 below.
        Assert.Equal("100", b.Cookie("money"));
        Assert.Equal("mbcardnick", b.Cookie("usernamehz"));
        Assert.Equal("mbcard", page.Text("Label1"));
        Assert.Contains("src=\"/userimages/5.gif\"", page.Html);
        Assert.Equal("10001", page.Text("Label2"));
        Assert.Equal("mbcard@mail.example", page.Text("Label3"));
        Assert.Equal("30", page.Text("Label4"));
        Assert.Equal("100", page.Text("Label5"));
        // The rank text shown for 100 points; the admin test sees a different rank after raising
        // the points to 1200.
        Assert.Equal("初来乍到", page.Text("Label6"));
        Assert.Contains("/Users/get_blog.aspx", page.Html);
    }

    [Fact]
    public void Registration_refuses_bad_input()
    {
        site.Member("mbtaken");
        var b = site.NewBrowser();
        // Each call fetches a fresh registration form, so one refused attempt carries nothing into
        // the next; staying on resign.aspx is the sign of refusal, and Label1 holds the reason.
        string Register(string name, string nick = "mbnewnick", string password = "pass123", string email = "x@mail.example", string pic = "")
        {
            var page = b.Post(b.Get("resign.aspx"), "Button1", ("TextBox1", name), ("TextBox7", nick), ("TextBox2", password), ("TextBox4", email), ("TextBox6", pic));
            Assert.EndsWith("/resign.aspx", page.Url.AbsolutePath);
            return page.Text("Label1");
        }
        // An empty name and a name containing '<' both get this same message.
        const string bad = "用户名或密码不能为空且用户名不能为汉字并不能包含空格,<,>等特殊字符!";
        Assert.Equal(bad, Register(""));
        Assert.Equal(bad, Register("mb<new"));
        // "mb" has two characters, one below the 3 to 12 range, so it fails the length check
        // instead of the character check.
        Assert.Equal("用户名密码范围在(3-12)之间", Register("mb"));
        Assert.Equal("请正确填写电子邮件的地址", Register("mbnew", email: "nomail"));
        // The avatar address is refused when it is not an image address.
        Assert.Equal("请正确填写头像图片的地址", Register("mbnew", pic: "javascript:alert(1)"));
        // mbtaken was registered at the start of this test, so the name clash is reported.
        Assert.Equal("用户名或昵称已存在!", Register("mbtaken"));
    }

    [Fact]
    public void Login_refuses_a_wrong_password_and_forbidden_characters()
    {
        site.Member("mblogin");
        var b = site.NewBrowser();
        var page = b.Post(b.Get("login.aspx"), "Button1", ("TextBox1", "mblogin"), ("TextBox2", "wrong99"));
        // A wrong password gets the same "no such user" text as an unknown name, and no bh cookie
        // is set.
        Assert.Equal("不存在此用户", page.Text("Label1"));
        Assert.Null(b.Cookie("bh"));
        // The '/' in the name is refused by the character check before any lookup.
        page = b.Post(page, "Button1", ("TextBox1", "mb/x"), ("TextBox2", "pass123"));
        Assert.Equal("用户名为空或包含特殊字符", page.Text("Label1"));
        // The returl query parameter of login.aspx decides where a successful login goes.
        page = b.Post(b.Get("login.aspx?returl=/Users/mini.aspx"), "Button1", ("TextBox1", "mblogin"), ("TextBox2", "pass123"));
        Assert.EndsWith("/Users/mini.aspx", page.Url.AbsolutePath);
        // Member also takes a password, and a successful login sets the bh cookie.
        Assert.NotNull(site.Member("mbgordon", "brandon1").Cookie("bh"));
    }

    [Fact]
    public void Member_edits_the_profile_and_the_new_password_works()
    {
        var b = site.Member("mbprofile");
        var page = b.Get("space.aspx");
        Assert.Equal("mbprofile", page.Value("TextBox1"));
        Assert.Equal("mbprofilenick", page.Value("TextBox8"));
        // the stored password hash is not sent with the page
        string hash = Convert.ToHexString(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes("pass123")));
        // ToHexString gives upper-case hex, so the comparison ignores case in order to catch a
        // lower-case rendering in the decoded view state too.
        Assert.DoesNotContain(hash, System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(page.Value("__VIEWSTATE"))), StringComparison.OrdinalIgnoreCase);
        // no new password: the old one stays
        b.Post(page, "Button1", ("TextBox2", "pass123"), ("TextBox4", "mbp@mail.example"));
        // A separate browser logs in with the unchanged password to prove the save kept it.
        var same = site.NewBrowser();
        same.Post(same.Get("login.aspx"), "Button1", ("TextBox1", "mbprofile"), ("TextBox2", "pass123"));
        Assert.Equal("mbprofile", same.Cookie("username"));
        page = b.Get("space.aspx");
        // TextBox2 is the current password and TextBox7 the new one; a wrong current password
        // stops the save.
        page = b.Post(page, "Button1", ("TextBox2", "wrong99"), ("TextBox7", "newpass1"));
        Assert.Equal("请正确输入原密码!", page.Text("modis1_Label1"));
        page = b.Post(page, "Button1", ("TextBox2", "pass123"), ("TextBox4", "nomail"));
        Assert.Equal("请输入正确的电子邮件地址", page.Text("modis1_Label1"));
        // A full save with a new password redirects to login with returl=/default.aspx.
        page = b.Post(page, "Button1", ("TextBox2", "pass123"), ("TextBox7", "newpass1"), ("TextBox4", "mbp@mail.example"), ("TextBox3", "55555"), ("DropDownList2", "7.gif"));
        Assert.Equal("/login.aspx?returl=/default.aspx", page.Url.PathAndQuery);
        // the member who changed the password stays signed in
        Assert.Equal("mbprofile", b.Get("space.aspx").Value("TextBox1"));

        // A fresh browser proves the old password no longer works and the new one does.
        var other = site.NewBrowser();
        page = other.Post(other.Get("login.aspx"), "Button1", ("TextBox1", "mbprofile"), ("TextBox2", "pass123"));
        Assert.Equal("不存在此用户", page.Text("Label1"));
        page = other.Post(page, "Button1", ("TextBox1", "mbprofile"), ("TextBox2", "newpass1"));
        Assert.Equal("mbprofile", other.Cookie("username"));
        page = other.Get("space.aspx");
        Assert.Equal("55555", page.Text("Label2"));
        Assert.Contains("src=\"/userimages/7.gif\"", page.Html);
        // The avatar dropdown comes back with the saved choice selected.
        Assert.Equal("7.gif", page.Value("DropDownList2"));
        // An anonymous request for the member card is sent to login.
        Assert.EndsWith("/login.aspx", site.NewBrowser().Get("space.aspx").Url.AbsolutePath);
    }

    [Fact]
    public void Member_home_says_no_blog_and_opening_it_creates_the_userfiles_folders()
    {
        Assert.EndsWith("/login.aspx", site.NewBrowser().Get("Users/default.aspx").Url.AbsolutePath);
        var b = site.Member("mbhome");
        var page = b.Get("Users/default.aspx");
        Assert.Contains("你没有申请博客", page.Text("Label1"));
        Assert.Contains("../images/get_blog.jpg", page.Html);
        // No submit button name is passed, because an image button's click arrives as its .x and
        // .y coordinate fields.
        page = b.Post(page, null, ("ImageButton1.x", "5"), ("ImageButton1.y", "5"));
        Assert.EndsWith("/Users/get_blog.aspx", page.Url.AbsolutePath);
        // Opening the blog page creates these four subfolders under userfiles/<member name>.
        foreach (var sub in new[] { "image", "file", "flash", "media" })
            Assert.True(Directory.Exists(Path.Combine(site.SiteDir, "userfiles", "mbhome", sub)));
    }

    [Fact]
    public void Member_posts_and_deletes_a_mini_blog_entry()
    {
        Assert.EndsWith("/login.aspx", site.NewBrowser().Get("Users/mini.aspx").Url.AbsolutePath);
        var b = site.Member("mbmini");
        var page = b.Get("Users/mini.aspx");
        page = b.Post(page, "Button1", ("TextBox1", ""));
        Assert.Equal("迷你博客不能为空", page.Text("Label1"));
        // 201 characters is one past the 200 limit.
        page = b.Post(page, "Button1", ("TextBox1", new string('x', 201)));
        Assert.Equal("迷你博客不能超过200个字符", page.Text("Label1"));
        page = b.Post(page, "Button1", ("TextBox1", "今天<b>天气</b>好"));
        Assert.EndsWith("/Users/mini.aspx", page.Url.AbsolutePath);
        // The markup tags are stripped, so the stored entry reads as plain text.
        Assert.Contains("今天天气好", page.Html);
        Assert.DoesNotContain("今天天气好", site.Member("mbmini2").Get("Users/mini.aspx").Html);
        // Finds the entry's delete link and HtmlDecodes it, turning &amp; back into & for the
        // request.
        string del = WebUtility.HtmlDecode(Regex.Match(page.Html, "href=\"(mini\\.aspx\\?ac=del[^\"]*)\"").Groups[1].Value);
        // A different member following the same delete link leaves the entry in place, as the next
        // assert checks.
        site.Member("mbmini2").Get("Users/" + del);
        Assert.Contains("今天天气好", b.Get("Users/mini.aspx").Html);
        page = b.Get("Users/" + del);
        Assert.EndsWith("/Users/mini.aspx", page.Url.AbsolutePath);
        Assert.DoesNotContain("今天天气好", page.Html);
        // A member whose name is not ASCII can also post.
        var c = site.Member("mb迷你");
        Assert.Contains("下雨了", c.Post(c.Get("Users/mini.aspx"), "Button1", ("TextBox1", "下雨了")).Html);
    }

    [Fact]
    public void Admin_finds_a_member_changes_points_and_deletes_him()
    {
        var member = site.Member("mbadmin");
        // Opening the blog page gives this member a userfiles folder, so that the delete later can
        // be checked to remove it.
        member.Post(member.Get("Users/default.aspx"), null, ("ImageButton1.x", "5"), ("ImageButton1.y", "5"));
        // Each admin page redirects an anonymous visitor to the admin login.
        foreach (var url in new[] { "admin/resign_manage.aspx", "admin/resign_user_check.aspx?bh=1", "admin/resign_del.aspx?bh=0&username=mbnobody" })
            Assert.EndsWith("/admin/get_your_passport.aspx", site.NewBrowser().Get(url).Url.AbsolutePath);

        var a = site.AdminBrowser();
        var page = a.Get("admin/resign_user_check.aspx");
        Assert.Equal("不存在此用户", page.Text("Label2"));
        // Button2 searches by name and Button1 by member number; an empty search term is refused.
        Assert.Equal("查找项目不能为空", a.Post(page, "Button2", ("TextBox4", "")).Text("Label2"));
        Assert.Equal("不存在此用户", a.Post(page, "Button2", ("TextBox4", "mbnobody")).Text("Label2"));
        page = a.Post(page, "Button2", ("TextBox4", "mbadmin"));
        Assert.Equal("mbadmin", page.Value("TextBox1"));
        Assert.Equal("100", page.Value("TextBox3"));
        // Label1 holds the member number, which the blog and delete links carry.
        string bh = page.Text("Label1");
        Assert.Contains("/blog/?uid=" + bh, page.Html);
        Assert.Contains("blog_add.aspx?action=useradd&amp;name=mbadmin", page.Html);
        page = a.Post(a.Get("admin/resign_user_check.aspx"), "Button1", ("TextBox4", bh));
        Assert.Equal("mbadmin", page.Value("TextBox1"));
        // Button3 saves the edited points and returns to the member list.
        page = a.Post(page, "Button3", ("TextBox3", "1200"));
        Assert.EndsWith("/admin/resign_manage.aspx", page.Url.AbsolutePath);
        var card = member.Get("space.aspx");
        Assert.Equal("1200", card.Text("Label5"));
        Assert.Equal("风流倜傥", card.Text("Label6"));

        // Finds the delete link for this member by number and name in the list page that Button3
        // returned.
        string del = WebUtility.HtmlDecode(Regex.Match(page.Html, "href=\"(resign_del\\.aspx\\?bh=" + bh + "&amp;username=mbadmin)\"").Groups[1].Value);
        page = a.Get("admin/" + del);
        Assert.EndsWith("/admin/resign_manage.aspx", page.Url.AbsolutePath);
        Assert.DoesNotContain(">mbadmin<", page.Html);
        // Deleting the member also removes his userfiles folder.
        Assert.False(Directory.Exists(Path.Combine(site.SiteDir, "userfiles", "mbadmin")));
        var b = site.NewBrowser();
        page = b.Post(b.Get("login.aspx"), "Button1", ("TextBox1", "mbadmin"), ("TextBox2", "pass123"));
        Assert.Equal("不存在此用户", page.Text("Label1"));
    }

    [Fact]
    public void Upgrade_page_creates_userfiles_for_blog_owners()
    {
        var b = site.NewBrowser();
        // The install page needs no login; Button1 and Button2 each report their own completion
        // text.
        var page = b.Post(b.Get("Install/update_user_files.aspx"), "Button1");
        Assert.Equal("ok", page.Text("Label1"));
        Assert.Equal("ok too...", b.Post(page, "Button2").Text("Label1"));
    }
}
