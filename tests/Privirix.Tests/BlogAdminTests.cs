/*
 * Covers a member's blog back office and the site administrator's blog pages, using owners made by
 * BlogTests.Owner and posts written by BlogTests.Write. Owners write, edit and delete posts, run
 * their own categories, settings, skins and comments, and are kept out of other owners' posts; the
 * administrator opens blogs, searches and edits any post, and manages system categories, skins and
 * comments. Most tests check each change twice, in the back office reply and on the public blog
 * pages fetched by a fresh browser.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Privirix.Tests;

[Collection("site")]
public class BlogAdminTests
{
    readonly SiteFixture site;
    public BlogAdminTests(SiteFixture site) => this.site = site;

    /// <summary>
    /// Reads the "money" cookie from the browser site.Member gives for this name and returns it as
    /// text, e.g. "100".
    /// </summary>
    string Points(string member) => site.Member(member).Cookie("money");

    [Fact]
    public void Owner_logs_in_and_out_and_a_wrong_password_is_refused()
    {
        var owner = BlogTests.Owner(site, "balogin");
        // The blog password cookie must not hold the plain password pass123.
        Assert.NotEqual("pass123", owner.Cookie("almetra_blog_pw"));
        // The closing quote keeps uid=12 from matching a link to uid=123.
        Assert.Contains("../?uid=" + owner.Cookie("bh") + "\"", owner.Get("blog/admin/list.aspx").Text("Label1"));
        Assert.Equal("balogin", owner.Get("blog/admin/admin_center.aspx").Text("Label1"));
        var page = owner.Get("blog/admin/admin.aspx?action=logout");
        // After logout the back office pages fall back to default.aspx, which links to the login
        // page.
        Assert.EndsWith("/blog/admin/default.aspx", page.Url.AbsolutePath);
        Assert.Contains("get_your_passport.aspx", page.Html);
        Assert.EndsWith("/blog/admin/default.aspx", owner.Get("blog/admin/news_manage.aspx").Url.AbsolutePath);
        Assert.EndsWith("/blog/admin/default.aspx", owner.Get("blog/admin/list.aspx").Url.AbsolutePath);

        var b = site.NewBrowser();
        page = b.Get("blog/admin/get_your_passport.aspx");
        Assert.Equal("输入错误,错误记录已被系统保存.", b.Post(page, "Button1", ("TextBox1", "balogin"), ("TextBox2", "wrong")).Text("Label1"));
        // A member without a blog gets its own message, and neither refusal sets the blog admin
        // cookie.
        Assert.Equal("你没有博客,错误记录已被保存", b.Post(page, "Button1", ("TextBox1", "banoblog"), ("TextBox2", "pass123")).Text("Label1"));
        Assert.Null(b.Cookie("almetra_blog_admin"));
    }

    [Fact]
    public void Owner_writes_edits_and_deletes_a_post_for_ten_points()
    {
        var owner = BlogTests.Owner(site, "baposts");
        // A post earns ten points and deleting it takes them back: 100 before, 110 after writing,
        // 100 after deleting.
        Assert.Equal("100", Points("baposts"));
        string bh = BlogTests.Write(owner, "Draft", "draft body");
        Assert.Equal("110", Points("baposts"));
        Assert.Contains("Draft", site.NewBrowser().Get("blog/?uid=" + owner.Cookie("bh")).Html);
        var page = owner.Get("blog/admin/articles_add.aspx");
        Assert.Equal("添加新闻出错,可能你的新闻标题未填写", owner.Post(page, "Button1", ("TextBox1", "")).Text("Label1"));
        // A 51-character title is refused as too long.
        Assert.Equal("博客文章标题长度过长,请缩短后再填写", owner.Post(page, "Button1", ("TextBox1", new string('t', 51))).Text("Label1"));

        page = owner.Get("blog/admin/articles_modi.aspx?join=out&bh=" + bh);
        Assert.Equal("Draft", page.Value("TextBox1"));
        page = owner.Post(page, "Button1", ("TextBox1", "Final"), ("FCKeditor1", "final body"));
        // A saved edit lands on the public post page, /blog/{bh}.aspx.
        Assert.EndsWith("/blog/" + bh + ".aspx", page.Url.AbsolutePath);
        Assert.Contains("final body", page.Html);

        Assert.Equal("删除文章成功", owner.Get("blog/admin/articles_del.aspx?bh=" + bh).Text("Label1"));
        Assert.Equal("100", Points("baposts"));
        Assert.Contains("该文章被删除或不存在", site.NewBrowser().Get("blog/" + bh + ".aspx").Html);

        string other = BlogTests.Write(BlogTests.Owner(site, "baposts2"), "Not yours", "x");
        // For another owner's post, editing sends the browser to default.aspx and deleting is
        // refused; neither changes the points or the post.
        Assert.EndsWith("/blog/admin/default.aspx", owner.Get("blog/admin/articles_modi.aspx?bh=" + other).Url.AbsolutePath);
        Assert.Equal("无法删除他人文章", owner.Get("blog/admin/articles_del.aspx?bh=" + other).Text("Label1"));
        Assert.Equal("100", Points("baposts"));
        Assert.Contains("Not yours", site.NewBrowser().Get("blog/" + other + ".aspx").Html);
    }

    [Fact]
    public void Owner_adds_renames_and_deletes_a_category_with_its_posts()
    {
        var owner = BlogTests.Owner(site, "baclass");
        var page = owner.Post(owner.Get("blog/admin/news_manage.aspx"), "Button1", ("TextBox1", "游记"), ("TextBox2", "batrip"));
        // The category's number is taken from its list link, matched by the name text right after
        // it.
        string cls = Regex.Match(page.Html, "bigclassname=(\\d+)\">游记<").Groups[1].Value;
        Assert.Equal("已存在该分类,或英文名称中输入了中文", owner.Post(page, "Button1", ("TextBox1", "游记"), ("TextBox2", "batrip")).Text("Label1"));
        string bh = BlogTests.Write(owner, "On the road", "road", "", cls);
        // The picture is named after the folder in TextBox2, so "batrip" becomes
        // /style/blogpic/b_batrip.jpg; a .png name is refused even with the same one-byte body.
        page = owner.Upload(page, "Buttonx", new[] { ("TextBox2", "batrip") }, ("myfile", "trip.png", new byte[] { 1 }));
        Assert.Equal("上传文件出错,并不是jpg文件", page.Text("Label1"));
        page = owner.Upload(page, "Buttonx", new[] { ("TextBox2", "batrip") }, ("myfile", "trip.jpg", new byte[] { 1 }));
        Assert.Equal("/style/blogpic/b_batrip.jpg", page.Value("TextBox8"));
        Assert.True(File.Exists(Path.Combine(site.SiteDir, "style/blogpic/b_batrip.jpg")));

        page = owner.Get("blog/admin/news_class_modi.aspx?bh=" + cls + "&type=baclass");
        Assert.Equal("游记", page.Value("TextBox1"));
        // On the rename page TextBox1 shows the current name and TextBox2 takes the new one, which
        // may not be empty.
        Assert.Equal("新的分类名称(文件夹名)不能为空", owner.Post(page, "Button1").Text("Label1"));
        owner.Post(page, "Button1", ("TextBox2", "行记"));
        // The blog home shows the new name with its post count, here one post.
        Assert.Contains("行记(1)", site.NewBrowser().Get("blog/?uid=" + owner.Cookie("bh")).Html);

        page = owner.Get("blog/admin/news_manage.aspx?show=1&bh=" + cls + "&filename=batrip&type=baclass");
        Assert.Equal("batrip", page.Text("Label3"));
        // Button5 deletes the category shown with show=1 together with its posts, so the post
        // written into it is gone too.
        page = owner.Post(page, "Button5");
        Assert.EndsWith("/blog/admin/news_manage.aspx", page.Url.AbsolutePath);
        Assert.DoesNotContain("行记", page.Html);
        Assert.Contains("该文章被删除或不存在", site.NewBrowser().Get("blog/" + bh + ".aspx").Html);

        // type=system marks a site category, which an owner may neither change nor delete.
        page = owner.Get("blog/admin/news_class_modi.aspx?bh=" + cls + "&type=system");
        Assert.Equal("你无法修改或删除系统分类", page.Text("Label1"));
    }

    [Fact]
    public void Owner_changes_settings_and_skin_and_the_blog_shows_them()
    {
        var owner = BlogTests.Owner(site, "baset");
        var setup = site.NewBrowser();
        // Adds a skin through the install page: name, stylesheet path and preview picture.
        setup.Post(setup.Get("Install/start.aspx"), "Button2", ("TextBox3", "绿色"), ("TextBox4", "green/style.css"), ("TextBox5", "none.gif"));
        var page = owner.Get("blog/admin/system_manage.aspx");
        Assert.Equal("baset的博客", page.Value("TextBox1"));
        page = owner.Post(page, "Button2");
        // Choosing the skin in DropDownList1 shows its picture from the stylesheet's folder:
        // "green/style.css" plus "none.gif" gives ../css/green/none.gif.
        page = owner.PostBack(page, "DropDownList1", "", ("DropDownList1", "green/style.css"));
        Assert.Contains("src=\"../css/green/none.gif\"", page.Html);
        page = owner.Post(page, "Button3");
        // TextBox4 is the field BlogTests sets to "2" for posts per page; a non-number such as "x"
        // is refused.
        Assert.Equal("无法修改,请检查语句中是否包含错误符号',&,$,@等.", owner.Post(page, "Button1", ("TextBox4", "x")).Text("Label1"));
        page = owner.Post(page, "Button1", ("TextBox1", "Green days"), ("TextBox3", "all green"));
        Assert.Equal("修改成功!", page.Text("Label1"));

        var home = site.NewBrowser().Get("blog/?uid=" + owner.Cookie("bh"));
        // The home title joins TextBox1 and TextBox3 with " | ".
        Assert.Contains("<title>Green days | all green", home.Html);
        Assert.Contains("href=\"css/green/style.css\"", home.Html);

        // Saving a title with & and quotes, then saving the form again unchanged, must give back
        // the same text, so it is not encoded twice on the round trip.
        owner.Post(owner.Get("blog/admin/system_manage.aspx"), "Button1", ("TextBox1", "Tom & \"Jerry\""));
        owner.Post(owner.Get("blog/admin/system_manage.aspx"), "Button1");
        Assert.Equal("Tom & \"Jerry\"", owner.Get("blog/admin/system_manage.aspx").Value("TextBox1"));
    }

    [Fact]
    public void Owner_lists_and_deletes_comments()
    {
        var owner = BlogTests.Owner(site, "bagbook");
        string bh = BlogTests.Write(owner, "Talk", "talk to me");
        var v = site.NewBrowser();
        // A comment is posted without a button: Text1 holds the name and TextArea1 the text; the
        // slash and apostrophe test how both are stored and shown.
        v.Post(v.Get("blog/" + bh + ".aspx"), null, ("Text1", "Guest/2"), ("TextArea1", "Hello bagbook, it's 1/2"));
        var page = owner.Get("blog/admin/guestbook_manage.aspx");
        Assert.Contains("Hello bagbook, it's 1/2", page.Html);
        // A name typed by a visitor is marked as not registered.
        Assert.Contains("Guest/2(*未注册用户)", page.Html);
        Assert.Contains("Hello bagbook, it's 1/2", site.AdminBrowser().Get("admin/blog_guestbook_manage.aspx").Html);
        // Follows the first delete link on the list, the only comment this owner has.
        page = owner.Get("blog/admin/" + Regex.Match(page.Html, "guestbook_del\\.aspx\\?bh=\\d+").Value);
        Assert.EndsWith("/blog/admin/guestbook_manage.aspx", page.Url.AbsolutePath);
        Assert.DoesNotContain("Hello bagbook", page.Html);
        Assert.DoesNotContain("Hello bagbook", v.Get("blog/" + bh + ".aspx").Html);
    }

    [Fact]
    public void Admin_opens_a_blog_for_a_member()
    {
        string uid = site.Member("baopen").Cookie("bh");
        var a = site.AdminBrowser();
        // The name in the query fills TextBox2 of the form.
        var page = a.Get("admin/blog_add.aspx?action=useradd&name=baopen");
        Assert.Equal("baopen", page.Value("TextBox2"));
        Assert.Equal("所填内容不能为空!", a.Post(page, "Button1", ("TextBox1", "Opened"), ("TextBox4", "")).Text("Label1"));
        Assert.Equal("申请错误,出现特殊字符", a.Post(page, "Button1", ("TextBox1", "a'b"), ("TextBox4", "i"), ("TextBox5", "n")).Text("Label1"));
        Assert.Equal("博客添加成功", a.Post(page, "Button1", ("TextBox1", "Opened by admin"), ("TextBox4", "i"), ("TextBox5", "n")).Text("Label2"));
        Assert.Contains("Opened by admin", site.NewBrowser().Get("blog/?uid=" + uid).Html);
        // A second blog for the same member is refused.
        Assert.Equal("该博客已存在!", a.Post(page, "Button1", ("TextBox1", "Again"), ("TextBox4", "i"), ("TextBox5", "n")).Text("Label1"));
    }

    [Fact]
    public void Admin_lists_searches_edits_and_deletes_any_post()
    {
        // Each admin blog page, without a login, redirects to the admin login page.
        foreach (var url in new[] { "admin/blog_manage.aspx", "admin/articles_modi.aspx?bh=1", "admin/admin_news_del.aspx?bh=1", "admin/search_blog.aspx?like=a", "admin/blog_guestbook_manage.aspx", "admin/blog_add.aspx", "admin/blog_template_manage.aspx?add=template" })
            Assert.EndsWith("/admin/get_your_passport.aspx", site.NewBrowser().Get(url).Url.AbsolutePath);
        string bh = BlogTests.Write(BlogTests.Owner(site, "baany"), "Admin target", "needle inside");
        var a = site.AdminBrowser();
        // The trailing quote stops a longer number that starts with bh from matching.
        string del = "admin_news_del.aspx?bh=" + bh + "\"";
        Assert.Contains(del, a.Get("admin/blog_manage.aspx?bigclassname=all").Html);
        var page = a.Get("admin/blog_manage.aspx");
        // Button3 searches titles, Button4 bodies and Button5 post numbers; the title text is not
        // found by the body search.
        Assert.Equal("搜索框文本不能为空", a.Post(page, "Button3", ("TextBox6", "")).Text("Label1"));
        Assert.Contains(del, a.Post(page, "Button3", ("TextBox6", "Admin target")).Html);
        Assert.Contains(del, a.Post(page, "Button4", ("TextBox6", "needle")).Html);
        Assert.Contains(del, a.Post(page, "Button5", ("TextBox6", bh)).Html);
        Assert.DoesNotContain(del, a.Post(page, "Button4", ("TextBox6", "Admin target")).Html);

        page = a.Get("admin/articles_modi.aspx?bh=" + bh);
        // TextBox3 shows the author's name.
        Assert.Equal("baany", page.Value("TextBox3"));
        page = a.Post(page, "Button1", ("TextBox1", "Edited by admin"));
        Assert.EndsWith("/admin/blog_manage.aspx", page.Url.AbsolutePath);
        Assert.Contains("Edited by admin", site.NewBrowser().Get("blog/" + bh + ".aspx").Html);
        Assert.EndsWith("/admin/blog_manage.aspx", a.Get("admin/admin_news_del.aspx?bh=" + bh).Url.AbsolutePath);
        Assert.Contains("该文章被删除或不存在", site.NewBrowser().Get("blog/" + bh + ".aspx").Html);
    }

    [Fact]
    public void Admin_adds_renames_and_deletes_a_system_category_with_its_posts()
    {
        var a = site.AdminBrowser();
        var page = a.Get("admin/blog_manage.aspx?add=class");
        // A category without a name in TextBox1 is refused.
        Assert.Equal("添加分类出错,可能你的分类标题未填写", a.Post(page, "Button1", ("TextBox2", "basys")).Text("Label1"));
        page = a.Post(page, "Button1", ("TextBox1", "公共"), ("TextBox2", "basys"));
        string cls = Regex.Match(page.Html, "bigclassname=(\\d+)\">公共<").Groups[1].Value;
        // The upload is posted from a fresh add form, and the picture is named after TextBox2.
        page = a.Upload(a.Get("admin/blog_manage.aspx?add=class"), "Button2", new[] { ("TextBox2", "basys") }, ("myfile", "pub.jpg", new byte[] { 1 }));
        Assert.Equal("/style/blogpic/b_basys.jpg", page.Value("TextBox8"));
        Assert.Equal("已存在该分类,或英文名称中输入了中文", a.Post(a.Get("admin/blog_manage.aspx?add=class"), "Button1", ("TextBox1", "公共"), ("TextBox2", "basys")).Text("Label1"));
        var owner = BlogTests.Owner(site, "basysown");
        string bh = BlogTests.Write(owner, "In public", "shared", "", cls);

        page = a.Get("admin/blog_class_modi.aspx?bh=" + cls);
        Assert.Equal("公共", page.Value("TextBox1"));
        Assert.Equal("新的分类名称(文件夹名)不能为空", a.Post(page, "Button1").Text("Label1"));
        page = a.Post(page, "Button1", ("TextBox2", "公众"));
        Assert.Contains("bigclassname=" + cls + "\">公众<", page.Html);
        Assert.Contains("公众", site.NewBrowser().Get("blog/?uid=" + owner.Cookie("bh")).Html);

        // Deleting a system category takes its posts with it, as the removed post shows.
        page = a.Get("admin/blog_class_del.aspx?bh=" + cls + "&filename=basys");
        Assert.DoesNotContain("公众", page.Html);
        Assert.Contains("该文章被删除或不存在", site.NewBrowser().Get("blog/" + bh + ".aspx").Html);
    }

    [Fact]
    public void Admin_adds_edits_and_deletes_a_skin()
    {
        var a = site.AdminBrowser();
        var page = a.Get("admin/blog_template_manage.aspx?add=template");
        // Without the stylesheet path in TextBox4 the skin is refused.
        Assert.Equal("模板添加出错,可能有一信息未填写", a.Post(page, "Button2", ("TextBox3", "Sky"), ("TextBox5", "sky.gif")).Text("Label1"));
        page = a.Post(page, "Button2", ("TextBox3", "Sky"), ("TextBox4", "sky/style.css"), ("TextBox5", "sky.gif"));
        // Takes the number from the last edit link on the skin list, expected to be the skin just
        // added.
        string t = Regex.Matches(page.Html, "blog_template_modi\\.aspx\\?bh=(\\d+)").Last().Groups[1].Value;
        page = a.Get("admin/blog_template_modi.aspx?bh=" + t);
        Assert.Equal("sky/style.css", page.Value("TextBox4"));
        Assert.Equal("新的分类名称(文件夹名)不能为空", a.Post(page, "Button1").Text("Label1"));
        page = a.Post(page, "Button1", ("TextBox2", "Sky blue"));
        Assert.Contains("Sky blue", page.Html);
        // Members pick skins by name on get_blog.aspx, so the new name shows there.
        Assert.Contains(">Sky blue<", site.Member("baskin").Get("Users/get_blog.aspx").Html);
        page = a.Get("admin/blog_template_del.aspx?bh=" + t);
        Assert.EndsWith("/admin/blog_template_manage.aspx", page.Url.AbsolutePath);
        Assert.DoesNotContain("Sky blue", page.Html);
    }

    [Fact]
    public void Admin_deletes_a_blog_comment()
    {
        string bh = BlogTests.Write(BlogTests.Owner(site, "bacomm"), "Chat", "chat");
        var v = site.NewBrowser();
        v.Post(v.Get("blog/" + bh + ".aspx"), null, ("Text1", "Talker"), ("TextArea1", "Remove me please"));
        var a = site.AdminBrowser();
        var page = a.Get("admin/blog_guestbook_manage.aspx");
        Assert.Contains("Remove me please", page.Html);
        // Follows the first delete link on the admin comment list, expected to be the comment just
        // posted.
        page = a.Get("admin/" + Regex.Match(page.Html, "blog_guestbook_del\\.aspx\\?bh=\\d+").Value);
        Assert.EndsWith("/admin/blog_guestbook_manage.aspx", page.Url.AbsolutePath);
        Assert.DoesNotContain("Remove me please", page.Html);
        Assert.DoesNotContain("Remove me please", v.Get("blog/" + bh + ".aspx").Html);
    }
}
