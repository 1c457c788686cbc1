/*
 * Drives the back office pages for friend links, announcements and polls through SiteFixture
 * browsers. Each test adds an item, reads its number from its row, edits it and deletes it. Along
 * the way it checks empty input, login redirects and that a form posted after logout does nothing.
 * Row numbers come from BackOfficeTests.RowBh, and names carry a random suffix so tests do not
 * collide on the shared site.
 */
using Xunit;

namespace Privirix.Tests;

[Collection("site")]
public class LinksNoticesPollsTests
{
    readonly SiteFixture site;
    public LinksNoticesPollsTests(SiteFixture site) => this.site = site;

    static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..6];

    [Fact]
    public void Friend_link_is_added_edited_and_deleted()
    {
        var b = site.AdminBrowser();
        string name = Unique("fl_"), renamed = Unique("fl_re");
        var page = b.Get("admin/friends_manage.aspx?add=addfriend");
        // A link with an empty title is refused, with a message in Label1.
        Assert.Equal("新建链接失败:可能你的标题没有填写!", b.Post(page, "Button1", ("TextBox1", "")).Text("Label1"));
        // TextBox1 to TextBox4 take the title, description, URL and logo, and the reply page shows
        // them as cells in that order.
        page = b.Post(page, "Button1", ("TextBox1", name), ("TextBox2", "a friend"), ("TextBox3", "http://friend.example/"), ("TextBox4", "/logo.gif"));
        Assert.Contains(name + "</td><td>a friend</td><td>http://friend.example/</td><td>/logo.gif", page.Html);
        // Takes the row's number from BackOfficeTests.RowBh, using the edit link prefix.
        string bh = BackOfficeTests.RowBh(page, name, "friends_modi.aspx?");

        page = b.Get("admin/friends_modi.aspx?bh=" + bh);
        Assert.Equal("http://friend.example/", page.Value("TextBox3"));
        // Only the title and URL are changed; the description kept from the loaded form stays "a
        // friend".
        page = b.Post(page, "Button1", ("TextBox1", renamed), ("TextBox3", "http://other.example/"));
        Assert.Contains(renamed + "</td><td>a friend</td><td>http://other.example/", page.Html);
        Assert.DoesNotContain(name, page.Html);

        page = b.Get("admin/friends_del.aspx?bh=" + bh);
        Assert.EndsWith("/admin/friends_manage.aspx", page.Url.AbsolutePath);
        Assert.DoesNotContain(renamed, page.Html);
        // An anonymous delete request is redirected to the back office login.
        Assert.EndsWith("/admin/get_your_passport.aspx", site.NewBrowser().Get("admin/friends_del.aspx?bh=" + bh).Url.AbsolutePath);

        // a form left open after logging out adds nothing
        page = b.Get("admin/friends_manage.aspx?add=addfriend");
        b.Get("admin/admin.aspx?action=logout");
        Assert.EndsWith("/admin/get_your_passport.aspx", b.Post(page, "Button1", ("TextBox1", name)).Url.AbsolutePath);
        // A freshly logged-in browser confirms that no row with name was added.
        Assert.DoesNotContain(name, site.AdminBrowser().Get("admin/friends_manage.aspx").Html);
    }

    [Fact]
    public void Announcement_with_a_picture_is_added_edited_and_deleted()
    {
        var b = site.AdminBrowser();
        string title = Unique("gg_"), retitled = Unique("gg_re");
        var page = b.Get("admin/gonggao_manage.aspx");
        // Button2 with no file, and then with a non-image file, are both refused.
        Assert.Equal("上传图片文件不能为空", b.Post(page, "Button2").Text("Label1"));
        Assert.Equal("上传文件出错,并不是图片文件", b.Upload(page, "Button2", Array.Empty<(string, string)>(), ("myfile", "note.txt", new byte[] { 1 })).Text("Label1"));
        // A real GIF taken from the site's own admin images is used as the valid picture.
        byte[] gif = File.ReadAllBytes(Path.Combine(site.SiteDir, "admin", "images", "application_(add)_16x16.gif"));
        page = b.Upload(page, "Button2", Array.Empty<(string, string)>(), ("myfile", "pic.gif", gif));
        Assert.Equal("文件上传成功", page.Text("Label1"));
        string pic = page.Value("TextBox4");
        // A saved picture goes under /upload/photos/, and TextBox4 holds its path.
        Assert.StartsWith("/upload/photos/", pic);
        // A later non-image upload from that page does not return the earlier path in TextBox4.
        Assert.NotEqual(pic, b.Upload(page, "Button2", Array.Empty<(string, string)>(), ("myfile", "pic2.gif", new byte[] { 1 })).Value("TextBox4"));
        // The stored file must match the uploaded bytes exactly.
        Assert.Equal(gif, File.ReadAllBytes(site.SiteDir + pic));

        page = b.Post(page, "Button1", ("TextBox1", title), ("TextBox5", "http://notice.example/"), ("TextBox3", "first text"));
        Assert.Contains(title + "</td>", page.Html);
        string bh = BackOfficeTests.RowBh(page, title, "gonggao_modi.aspx?");
        page = b.Get("admin/gonggao_modi.aspx?bh=" + bh);
        // On the edit page the picture path sits in TextBox5 and the text in TextBox3.
        Assert.Equal(pic, page.Value("TextBox5"));
        Assert.Equal("first text", page.Value("TextBox3"));
        page = b.Post(page, "Button1", ("TextBox1", retitled), ("TextBox3", "second text"));
        Assert.Contains(retitled + "</td>", page.Html);
        Assert.Equal("second text", b.Get("admin/gonggao_modi.aspx?bh=" + bh).Value("TextBox3"));

        page = b.Get("admin/gonggao_del.aspx?bh=" + bh);
        Assert.EndsWith("/admin/gonggao_manage.aspx", page.Url.AbsolutePath);
        Assert.DoesNotContain(retitled, page.Html);
        Assert.EndsWith("/admin/get_your_passport.aspx", site.NewBrowser().Get("admin/gonggao_manage.aspx").Url.AbsolutePath);
    }

    [Fact]
    public void Poll_is_created_voted_once_per_visitor_edited_and_deleted()
    {
        var b = site.AdminBrowser();
        string name = Unique("poll_");
        var page = b.Get("admin/vote_manage.aspx?type=new");
        Assert.Equal("投票名称不能为空!", b.Post(page, "Button1", ("TextBox1", "")).Text("Label1"));
        // Options are separated by newlines in TextBox2, so this poll has two: Red and Blue.
        page = b.Post(page, "Button1", ("TextBox1", name), ("TextBox2", "Red\nBlue"), ("DropDownList1", "0"));
        Assert.Equal("投票发布成功!", page.Text("Label1"));
        string id = BackOfficeTests.RowBh(page, name, "type=modi&amp;");
        page = b.Get("admin/vote_manage.aspx?type=modi&bh=" + id);
        Assert.Equal("Red\nBlue", page.Value("TextBox2"));
        // Label4 holds the option count. Label3 holds the option numbers separated by '|', and the
        // first one is Red.
        Assert.Equal("2", page.Text("Label4"));
        string red = page.Text("Label3").Split('|')[0];

        var visitor = site.NewBrowser();
        string vote = $"js/vote_new.aspx?id={id}&bh={red}";
        Assert.Equal("投票成功!", visitor.Get(vote).Text("Label1"));
        // The same browser cannot vote twice, but a fresh browser can. That leaves Red with 2
        // votes in the back office list.
        Assert.Equal("您已经参与投票", visitor.Get(vote).Text("Label1"));
        Assert.Equal("投票成功!", site.NewBrowser().Get(vote).Text("Label1"));
        // A vote request with no option number is refused.
        Assert.Equal("非法操作,不好意思,您的IP已被系统记录", visitor.Get("js/vote_new.aspx?id=" + id).Text("Label1"));
        Assert.Contains($"<td>{red}</td><td>Red</td><td>2</td>", b.Get("admin/vote_manage.aspx").Html);

        page = b.Get("admin/vote_manage.aspx?type=modi&bh=" + id);
        // An edit that leaves fewer options than the poll has is refused.
        Assert.Equal("修改投票不能删除投票或增加投票选项!", b.Post(page, "Button2", ("TextBox2", "Red")).Text("Label1"));
        // Renaming an option with the same count keeps its number and its 2 votes.
        page = b.Post(page, "Button2", ("TextBox1", name + "x"), ("TextBox2", "Green\nBlue"));
        Assert.Equal("投票修改成功!", page.Text("Label1"));
        Assert.Contains($"{name}x</td><td>{red}</td><td>Green</td><td>2</td>", page.Html);

        page = b.Get("admin/vote_manage.aspx?type=del&bh=" + id);
        Assert.Equal("投票已经删除!", page.Text("Label1"));
        Assert.DoesNotContain(name, page.Html);
    }
}
