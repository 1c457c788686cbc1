/*
 * Drives the forum (group) pages of the running site end to end, through Browser objects taken
 * from SiteFixture, as members and as the back office. Each test builds its own state in a fixed
 * order. NewBigClass adds a top category first, because the group form needs one. NewGroup then
 * uploads a picture before it submits the group. The number of each new row is scraped from the
 * returned HTML with regular expressions and pasted into later URLs. Names get a random suffix
 * from Unique, so tests that share the one site do not clash.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Privirix.Tests;

/// <summary>
/// Joins the xUnit collection named "site", so these tests run one after another, not in parallel,
/// with the other classes in that collection.
/// </summary>
[Collection("site")]
public class ForumTests
{
    readonly SiteFixture site;
    public ForumTests(SiteFixture site) => this.site = site;

    /// <summary>
    /// Appends the first six hex digits of a new GUID in "N" form, for example "小组" plus "3f9a0c",
    /// which gives about 16.7 million possible suffixes.
    /// </summary>
    static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..6];

    /// <summary>
    /// Finds the link whose text is exactly name and returns the digits captured by group 1 of
    /// pattern. With pattern "vb(\\d+)p0\\.aspx" and name "小组ab12cd", it matches
    /// vb7p0.aspx"&gt;小组ab12cd&lt; and gives "7". It gives "" when nothing matches.
    /// </summary>
    static string Bh(Page page, string pattern, string name) =>
        Regex.Match(page.Html, pattern + "\">" + Regex.Escape(name) + "<").Groups[1].Value;

    /// <summary>Adds a top category through the back office (the group form needs one); gives its number.</summary>
    string NewBigClass(Browser admin, string name)
    {
        // Button1 on the category page adds a top category named by TextBox1, and the reply page
        // lists it in the table.
        var page = admin.Post(admin.Get("admin/bar_class_manage.aspx"), "Button1", ("TextBox1", name));
        // name is put into the pattern without escaping, so it must hold no regex metacharacters.
        // Returns "" when no row matches.
        return Regex.Match(page.Html, $"<td>(\\d+)</td><td>{name}</td>").Groups[1].Value;
    }

    /// <summary>The member uploads a picture and creates a group on post/creatbar.aspx; gives its number from post/group.aspx.</summary>
    string NewGroup(Browser member, string name)
    {
        // Uploads a small file named pic.gif through Button3, with no other form fields.
        var page = member.Upload(member.Get("post/creatbar.aspx"), "Button3", Array.Empty<(string, string)>(), ("myfile", "pic.gif", new byte[] { 71, 73, 70 }));
        Assert.Equal("文件上传成功", page.Text("Label3"));
        // TextBox8 gets the site-relative path of the saved picture, so appending it to SiteDir
        // must point at a real file.
        Assert.True(File.Exists(site.SiteDir + page.Value("TextBox8")));
        // Posted from the page the upload returned, so the picture path in TextBox8 goes along.
        // Without it the group is refused as incomplete.
        page = member.Post(page, "Button1", ("TextBox1", name), ("TextBox3", "介绍" + name));
        Assert.EndsWith("/post/group.aspx", page.Url.AbsolutePath);
        // A created group redirects to group.aspx, which lists it as a vb{number}p0.aspx link.
        return Bh(page, "vb(\\d+)p0\\.aspx", name);
    }

    [Fact]
    public void Member_creates_a_group_once_per_name_and_joins_it_as_a_favourite()
    {
        NewBigClass(site.AdminBrowser(), Unique("大类"));
        // An anonymous visitor asking for the create page is sent to the login page.
        Assert.EndsWith("/login.aspx", site.NewBrowser().Get("post/creatbar.aspx").Url.AbsolutePath);
        var m = site.Member(Unique("fg"));
        string name = Unique("小组");
        string bh = NewGroup(m, name);
        Assert.NotEqual("", bh);

        var page = m.Get("post/creatbar.aspx");
        // This is refused even though a picture path is supplied, which shows that the group name
        // alone must be unique.
        Assert.Equal("已存在此名称的小组,请换一个名称", m.Post(page, "Button1", ("TextBox1", name), ("TextBox3", "x"), ("TextBox8", "/style/barpic/x.gif")).Text("Label3"));
        // A new name with no picture path is refused.
        Assert.Equal("小组信息不完整,请重新填写", m.Post(page, "Button1", ("TextBox1", Unique("g")), ("TextBox3", "x")).Text("Label3"));
        // Pressing upload with no file chosen is refused.
        Assert.Equal("上传图片文件不能为空或已上传文件", m.Post(page, "Button3").Text("Label3"));

        // An anonymous join request is only redirected to the board. The later checks show that
        // membership needs a logged-in member.
        Assert.EndsWith($"/post/vb{bh}p0.aspx", site.NewBrowser().Get("post/join.aspx?bh=" + bh).Url.AbsolutePath);
        // Creating a group does not add it to the creator's own list; only joining does.
        Assert.DoesNotContain(name, m.Get("post/mybar.aspx").Html);
        page = m.Get("post/join.aspx?bh=" + bh);
        Assert.EndsWith($"/post/vb{bh}p0.aspx", page.Url.AbsolutePath);
        Assert.Equal(name, page.Text("Label1"));
        Assert.Contains($"vb{bh}p0.aspx\">{name}<", m.Get("post/mybar.aspx").Html);
    }

    [Fact]
    public void Member_posts_replies_to_edits_and_deletes_a_topic()
    {
        NewBigClass(site.AdminBrowser(), Unique("大类"));
        var m = site.Member(Unique("ft"));
        string bh = NewGroup(m, Unique("小组"));
        string title = Unique("话题");

        var board = m.Post(m.Get($"post/vb{bh}p0.aspx"), "Button1", ("TextBox1", title), ("FCKeditor1", "<p>正文</p>"));
        Assert.EndsWith($"/post/vb{bh}p0.aspx", board.Url.AbsolutePath);
        // The new topic's number comes from its reply{number}.aspx link on the board.
        string topic = Bh(board, "reply(\\d+)\\.aspx", title);

        var page = m.Get($"post/reply{topic}.aspx");
        Assert.Equal(title, page.Text("Label1"));
        Assert.Contains("<p>正文</p>", page.Html);
        // Label4 goes from 1 to 2 after one reply.
        Assert.Equal("1", page.Text("Label4"));
        page = m.Post(page, "Button1", ("TextBox1", "我的回复"));
        Assert.EndsWith($"/post/reply{topic}.aspx", page.Url.AbsolutePath);
        Assert.Contains("我的回复", page.Html);
        Assert.Equal("2", page.Text("Label4"));

        page = m.Get("post/topicedite.aspx?topicbh=" + topic);
        Assert.Equal(title, page.Value("TextBox1"));
        // Button2 saves the edit and redirects to mybar.aspx. The board then lists the same topic
        // number under the new title.
        page = m.Post(page, "Button2", ("TextBox1", title + "改"));
        Assert.EndsWith("/post/mybar.aspx", page.Url.AbsolutePath);
        Assert.Equal(topic, Bh(m.Get($"post/vb{bh}p0.aspx"), "reply(\\d+)\\.aspx", title + "改"));
        var other = site.Member(Unique("fo"));
        // A member who does not own the topic is turned away from the edit page.
        Assert.EndsWith("/post/mybar.aspx", other.Get("post/topicedite.aspx?topicbh=" + topic).Url.AbsolutePath);
        // A delete request from that other member leaves the topic in place.
        Assert.Contains(title + "改", other.Get($"post/delete.aspx?bh={topic}&ret={bh}").Html);

        page = m.Get($"post/delete.aspx?bh={topic}&ret={bh}");
        Assert.EndsWith($"/post/vb{bh}p0.aspx", page.Url.AbsolutePath);
        // The renamed title contains the original title, so this check also rules out the renamed
        // topic.
        Assert.DoesNotContain(title, page.Html);
    }

    [Fact]
    public void Admin_edits_and_deletes_a_group_and_pins_edits_and_deletes_its_topics()
    {
        var admin = site.AdminBrowser();
        NewBigClass(admin, Unique("大类"));
        var m = site.Member(Unique("fa"));
        string name = Unique("小组"), first = Unique("先"), second = Unique("后");
        string bh = NewGroup(m, name);
        m.Post(m.Get($"post/vb{bh}p0.aspx"), "Button1", ("TextBox1", first), ("FCKeditor1", "a"));
        var board = m.Post(m.Get($"post/vb{bh}p0.aspx"), "Button1", ("TextBox1", second), ("FCKeditor1", "b"));
        // The board lists newer topics first, so second is above first.
        Assert.True(board.Html.IndexOf(second) < board.Html.IndexOf(first));
        string topic = Bh(board, "reply(\\d+)\\.aspx", first);

        // act=top pins the older topic, which then appears before the newer one both in the back
        // office and on the member's board.
        var page = admin.Get($"admin/bar_topic_manage.aspx?act=top&bh={topic}&barid={bh}");
        Assert.True(page.Html.IndexOf(first) < page.Html.IndexOf(second));
        board = m.Get($"post/vb{bh}p0.aspx");
        Assert.True(board.Html.IndexOf(first) < board.Html.IndexOf(second));

        page = admin.Get($"admin/bar_topic_manage.aspx?act=modi&bh={topic}&barid={bh}");
        Assert.Equal(first, page.Value("TextBox1"));
        // The edited body shows on the member-facing reply page.
        page = admin.Post(page, "Button1", ("TextBox1", first + "改"), ("FCKeditor1", "新正文"));
        Assert.Contains("新正文", m.Get($"post/reply{topic}.aspx").Html);
        page = admin.Get($"admin/bar_topic_manage.aspx?act=del&bh={topic}&barid={bh}");
        // Here first also matches the renamed title first+"改", so the whole topic must be gone.
        Assert.DoesNotContain(first, page.Html);
        Assert.Contains(second, page.Html);

        page = admin.Get($"admin/bar_manage.aspx?act=modi&bh={bh}");
        Assert.Equal(name, page.Value("TextBox1"));
        // Buttonsave stores the new name in TextBox1 and the introduction in TextBox2. The board
        // shows them in Label1 and Label2.
        admin.Post(page, "Buttonsave", ("TextBox1", name + "改"), ("TextBox2", "新介绍"));
        Assert.Equal(name + "改", m.Get($"post/vb{bh}p0.aspx").Text("Label1"));
        Assert.Equal("新介绍", m.Get($"post/vb{bh}p0.aspx").Text("Label2"));
        // a form left open after logging out changes nothing
        var gone = site.AdminBrowser();
        page = gone.Get($"admin/bar_manage.aspx?act=modi&bh={bh}");
        gone.Get("admin/admin.aspx?action=logout");
        // Posting the stale form is redirected to the passport page, and the name keeps its
        // earlier edit.
        Assert.EndsWith("/admin/get_your_passport.aspx", gone.Post(page, "Buttonsave", ("TextBox1", name + "旧")).Url.AbsolutePath);
        Assert.Equal(name + "改", m.Get($"post/vb{bh}p0.aspx").Text("Label1"));
        // act=del removes the group from the back office list and from group.aspx. Its board then
        // shows a not-found message in Label1.
        page = admin.Get($"admin/bar_manage.aspx?act=del&bh={bh}");
        Assert.DoesNotContain(name, page.Html);
        Assert.DoesNotContain(name, m.Get("post/group.aspx").Html);
        Assert.Equal("没有这个小组", m.Get($"post/vb{bh}p0.aspx").Text("Label1"));

        // An anonymous visitor is sent to the back office login page.
        Assert.EndsWith("/admin/get_your_passport.aspx", site.NewBrowser().Get("admin/bar_manage.aspx").Url.AbsolutePath);
    }

    [Fact]
    public void Admin_adds_renames_and_deletes_forum_categories()
    {
        var admin = site.AdminBrowser();
        string big = Unique("大类"), small = Unique("小类");
        string bid = NewBigClass(admin, big);
        // Button2 adds a sub category under the top category chosen in DropDownList1. Its row
        // shows its number, its name and its parent's number.
        var page = admin.Post(admin.Get("admin/bar_class_manage.aspx"), "Button2", ("DropDownList1", bid), ("TextBox2", small));
        Assert.EndsWith("/admin/bar_class_manage.aspx", page.Url.AbsolutePath);
        string sid = Regex.Match(page.Html, $"<td>(\\d+)</td><td>{small}</td><td>{bid}</td>").Groups[1].Value;
        Assert.NotEqual("", sid);
        // Button1 with an empty name is refused, with a message in Label2.
        Assert.Equal("没有填写内容", admin.Post(page, "Button1", ("TextBox1", "")).Text("Label2"));

        page = admin.Get("admin/bar_bclass_modi.aspx?bh=" + bid);
        Assert.Equal(big, page.Value("TextBox1"));
        Assert.Equal("操作成功", admin.Post(page, "Button1", ("TextBox1", big + "改")).Text("Label2"));
        page = admin.Get("admin/bar_sclass_modi.aspx?bh=" + sid);
        // The sub category edit form preselects its parent's number in DropDownList1.
        Assert.Equal(bid, page.Value("DropDownList1"));
        admin.Post(page, "Button1", ("TextBox1", small + "改"));
        page = admin.Get("admin/bar_class_manage.aspx");
        Assert.Contains($"<td>{big}改</td>", page.Html);
        Assert.Contains($"<td>{small}改</td>", page.Html);

        // The delete page called with no bh reports an error instead of deleting.
        Assert.Equal("非法溢出操作", admin.Get("admin/bar_sclass_del.aspx").Text("Label2"));
        Assert.Equal("操作成功", admin.Get("admin/bar_sclass_del.aspx?bh=" + sid).Text("Label2"));
        Assert.Equal("操作成功", admin.Get("admin/bar_bclass_del.aspx?bh=" + bid).Text("Label2"));
        page = admin.Get("admin/bar_class_manage.aspx");
        Assert.DoesNotContain(big, page.Html);
        Assert.DoesNotContain(small, page.Html);
    }
}
