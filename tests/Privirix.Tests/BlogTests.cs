/*
 * Checks the public blog: applying for one, its home page listing, single post pages with
 * comments, ratings and RSS feeds. Owner and Write are helpers the blog admin tests use too: Owner
 * applies for a blog for a member, logs into its back office and adds a first category, and Write
 * posts through that back office and returns the new post's number. Assertions read the rendered
 * HTML directly, with Titles pulling post titles from a page in the order shown.
 */
using System.Net;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Privirix.Tests;

[Collection("site")]
public class BlogTests
{
    readonly SiteFixture site;
    public BlogTests(SiteFixture site) => this.site = site;

    /// <summary>A member who applied for a blog (a skin is added first if there is none), logged in to its back office, with a category of his own.</summary>
    internal static Browser Owner(SiteFixture site, string name)
    {
        var b = site.Member(name);
        var page = b.Get("Users/get_blog.aspx");
        // A null skin list value is taken to mean no skin exists yet, so one is added through the
        // install page and the form is fetched again.
        if (page.Value("DropDownList1") == null)
        {
            var setup = site.NewBrowser();
            setup.Post(setup.Get("Install/start.aspx"), "Button2", ("TextBox3", "默认"), ("TextBox4", "default/style.css"), ("TextBox5", "none.gif"));
            page = b.Get("Users/get_blog.aspx");
        }
        page = b.Post(page, "Button1", ("TextBox1", name + "的博客"), ("TextBox4", name + " intro"), ("TextBox5", name + " notice"));
        Assert.Contains("申请成功", page.Text("Label1"));
        // pass123 is the member password these tests log in with.
        page = b.Post(b.Get("blog/admin/get_your_passport.aspx"), "Button1", ("TextBox1", name), ("TextBox2", "pass123"));
        Assert.EndsWith("/blog/admin/admin.aspx", page.Url.AbsolutePath);
        // Button2 then Button5 add a category, with TextBox4 as its name and TextBox5 as its
        // folder; the option check confirms it can be chosen for posts.
        page = b.Post(b.Post(b.Get("blog/admin/articles_add.aspx"), "Button2"), "Button5", ("TextBox4", name + "随笔"), ("TextBox5", name + "c"));
        Assert.Contains(">" + name + "随笔</option>", page.Html);
        return b;
    }

    /// <summary>The owner writes a post through his back office (in his first category unless told); returns its number.</summary>
    internal static string Write(Browser owner, string title, string body, string tag = "", string category = null)
    {
        var page = owner.Get("blog/admin/articles_add.aspx");
        // Without a category the form's current DropDownList1 value is posted, which is the first
        // category.
        page = owner.Post(page, "Button1", ("TextBox1", title), ("FCKeditor1", body), ("TextBox6", tag), ("DropDownList1", category ?? page.Value("DropDownList1")));
        Assert.Contains("添加博文成功", page.Text("Label1"));
        // Takes the number from the first delete link on the full list, so the new post must be
        // listed first; an empty string means none was found.
        return Regex.Match(owner.Get("blog/admin/news_manage.aspx?bigclassname=all").Html, @"articles_del\.aspx\?bh=(\d+)").Groups[1].Value;
    }

    /// <summary>
    /// Captures the text after each title class, skipping an optional &lt;strong&gt;, up to the
    /// next tag: class="content_title_font"&gt;&lt;strong&gt;Gamma&lt;/strong&gt; gives "Gamma".
    /// </summary>
    static string[] Titles(Page page) =>
        Regex.Matches(page.Html, "class=\"content_title_font\">(?:<strong>)?([^<]*)").Select(m => m.Groups[1].Value).ToArray();

    [Fact]
    public void Member_opens_a_blog_whose_home_lists_posts_by_category_tag_search_and_page()
    {
        var owner = Owner(site, "blhome");
        string uid = owner.Cookie("bh");
        // Two posts per page: with three posts the home shows Gamma and Beta, newest first, and
        // page=1 holds Alpha.
        owner.Post(owner.Get("blog/admin/system_manage.aspx"), "Button1", ("TextBox4", "2"));
        Write(owner, "Alpha", "first body", "red");
        Write(owner, "Beta", "second body", "blue");
        Write(owner, "Gamma", "third body", "red");

        var v = site.NewBrowser();
        var home = v.Get("blog/?uid=" + uid);
        Assert.Contains("blhome的博客", home.Html);
        Assert.Equal(new[] { "Gamma", "Beta" }, Titles(home));
        Assert.Contains("blhome随笔(3)", home.Html);
        // page=1 is asked for without uid, through the same browser that just opened this blog.
        Assert.Equal(new[] { "Alpha" }, Titles(v.Get("blog/?page=1")));
        Assert.Equal(new[] { "Beta" }, Titles(v.Get("blog/?uid=" + uid + "&action=tag&tag=blue")));
        // The search box matches the title prefix "Alp".
        Assert.Equal(new[] { "Alpha" }, Titles(v.Post(home, null, ("Text1", "Alp"))));
        string cls = Regex.Match(home.Html, @"default\.aspx\?bigclassname=(\d+)").Groups[1].Value;
        Assert.Equal(new[] { "Gamma", "Beta" }, Titles(v.Get("blog/default.aspx?bigclassname=" + cls)));
        Assert.Contains("blhome的博客", site.NewBrowser().Get("default-blhome.aspx").Html);
        var login = site.NewBrowser();
        // The login link's & is written &amp; in HTML, so it is decoded before use.
        var page = login.Get("blog/" + WebUtility.HtmlDecode(Regex.Match(home.Html, "href=\"(login\\.aspx[^\"]*)\"").Groups[1].Value));
        Assert.EndsWith("/blog/default.aspx", login.Post(page, "Button1", ("TextBox1", "blhome"), ("TextBox2", "pass123")).Url.AbsolutePath);
        Assert.Contains("他还没有博客", site.NewBrowser().Get("blog/?uid=999999").Html);
        site.Member("blnoblog");
        var a = site.AdminBrowser();
        // Builds a page through the admin self-add form; the generated file, read from disk, lists
        // blhome once and leaves out blnoblog, a member without a blog.
        a.Post(a.Get("admin/admin_self_add.aspx"), "Button1", ("TextBox1", "blhot.aspx"), ("TextBox2", "blhot.aspx"),
            ("TextArea1", "<%@ Page Language=\"C#\" %>{$(1000,0,30,bloghot,black)$}"), ("DropDownList1", "0"));
        string hot = File.ReadAllText(Path.Combine(site.SiteDir, "blhot.aspx"));
        Assert.Single(Regex.Matches(hot, "注册名称:blhome\""));
        Assert.DoesNotContain("注册名称:blnoblog\"", hot);
    }

    [Fact]
    public void Applying_for_a_blog_needs_a_login_a_clean_title_and_no_blog_yet()
    {
        Assert.EndsWith("/login.aspx", site.NewBrowser().Get("Users/get_blog.aspx").Url.AbsolutePath);
        var owner = Owner(site, "blapply");
        var page = owner.Get("Users/get_blog.aspx");
        Assert.Equal("该博客已存在!", owner.Post(page, "Button1", ("TextBox1", "again"), ("TextBox4", "i"), ("TextBox5", "n")).Text("Label1"));
        var b = site.Member("blapply2");
        page = b.Get("Users/get_blog.aspx");
        Assert.Equal("申请错误,出现特殊字符", b.Post(page, "Button1", ("TextBox1", "a<b"), ("TextBox4", "i"), ("TextBox5", "n")).Text("Label1"));
        Assert.Equal("所填内容不能为空!", b.Post(page, "Button1", ("TextBox1", "title"), ("TextBox4", ""), ("TextBox5", "n")).Text("Label1"));
    }

    [Fact]
    public void Post_page_shows_the_post_and_the_comments_posted_there()
    {
        var owner = Owner(site, "blpost");
        owner.Post(owner.Get("blog/admin/system_manage.aspx"), "Button1", ("DropDownList2", "1"));
        string bh = Write(owner, "Holiday", "we went to the sea");

        var v = site.NewBrowser();
        var post = v.Get("blog/" + bh + ".aspx");
        Assert.Contains("Holiday", post.Html);
        Assert.Contains("we went to the sea", post.Html);
        // The post is also served under s{bh}.aspx.
        Assert.Contains("Holiday", v.Get("blog/s" + bh + ".aspx").Html);
        post = v.Post(post, null, ("Text1", "Visitor"), ("TextArea1", "Nice sea 1/2, isn't it"));
        Assert.EndsWith("/blog/" + bh + ".aspx", post.Url.AbsolutePath);
        // The apostrophe comes back as &#39; in both the comment and the sidebar, while the slash
        // is kept.
        Assert.Contains("<div class=\"gbook_content\">Nice sea 1/2, isn&#39;t it</div>", post.Html);
        Assert.Contains("<span class=\"sidebar_title\">Nice sea 1/2, isn&#39;t it</span>", post.Html);
        var a = site.AdminBrowser();
        a.Post(a.Get("admin/admin_self_add.aspx"), "Button1", ("TextBox1", "blgbook.aspx"), ("TextBox2", "blgbook.aspx"),
            ("TextArea1", "<%@ Page Language=\"C#\" %>{$(1000,0,30,blog_hot_guestbook,black)$}"), ("DropDownList1", "0"));
        // The generated page holds the comment text unencoded.
        Assert.Contains("Nice sea 1/2, isn't it", File.ReadAllText(Path.Combine(site.SiteDir, "blgbook.aspx")));
        Assert.Contains("Visitor(*未注册用户)", WebUtility.HtmlDecode(post.Html));
        string own = owner.Post(owner.Get("blog/" + bh + ".aspx"), null, ("TextArea1", "Thanks")).Html;
        // A logged-in owner's comment shows his name as a link and without the not-registered
        // mark.
        Assert.Contains(">blpost</a>", own);
        Assert.DoesNotContain("blpost(*未注册用户)", WebUtility.HtmlDecode(own));

        // An empty comment leads to information.aspx with a failure message.
        var refused = v.Post(post, null, ("TextArea1", ""));
        Assert.EndsWith("/blog/information.aspx", refused.Url.AbsolutePath);
        Assert.Contains("你操作失败", refused.Html);
        // An unknown belong value must not show exception text.
        Assert.DoesNotContain("Exception", v.Get("blog/information.aspx?in=wrong&belong=nosuch" + bh).Html);
        // A 501-character comment is refused as too long.
        var tooLong = v.Post(post, null, ("TextArea1", new string('x', 501)));
        Assert.Contains("诊断模式:字符串过长", tooLong.Html);
        Assert.Contains("该文章被删除或不存在", v.Get("blog/999999.aspx").Html);
    }

    [Fact]
    public void Rating_counts_once_per_session()
    {
        var owner = Owner(site, "blmark");
        string bh = Write(owner, "Rated", "rate me");
        var v = site.NewBrowser();
        // A first rating of 5 gives a total of 5 from one rater; a second from the same session is
        // ignored, and -1 from a new session makes a total of 4 from 2.
        var post = v.Get("blog/mark.aspx?bh=" + bh + "&action=add&mark=5");
        Assert.EndsWith("/blog/" + bh + ".aspx", post.Url.AbsolutePath);
        Assert.Contains("评分总分\" border=\"0\"/>:5<", post.Html);
        Assert.Contains("评分人数\" border=\"0\"/>:1<", post.Html);
        post = v.Get("blog/mark.aspx?bh=" + bh + "&action=add&mark=3");
        Assert.Contains("评分总分\" border=\"0\"/>:5<", post.Html);
        post = site.NewBrowser().Get("blog/mark.aspx?bh=" + bh + "&action=add&mark=-1");
        Assert.Contains("评分总分\" border=\"0\"/>:4<", post.Html);
        Assert.Contains("评分人数\" border=\"0\"/>:2<", post.Html);
        // The blog home shows the same totals.
        Assert.Contains("分数: 4 评分: 2", site.NewBrowser().Get("blog/?uid=" + owner.Cookie("bh")).Html);
    }

    [Fact]
    public void Rss_feeds_of_posts_of_a_category_and_of_comments_are_valid_xml()
    {
        var owner = Owner(site, "blrss");
        // The title holds & and the body holds HTML tags, so the feeds must escape both to parse.
        string bh = Write(owner, "Feed & Co", "feed <b>body</b>");
        var v = site.NewBrowser();
        v.Post(v.Get("blog/" + bh + ".aspx"), null, ("Text1", "Reader/1"), ("TextArea1", "Good feed"));
        // The category id comes from the category feed link on the post page.
        string cls = Regex.Match(v.Get("blog/" + bh + ".aspx").Html, @"rss\.aspx\?bid=(\d+)").Groups[1].Value;

        string[] Items(string url) => XDocument.Parse(v.Get(url).Html).Descendants("item").Select(i => i.Element("title").Value + "|" + i.Element("description").Value).ToArray();
        // The item title is expected with the & removed, leaving two spaces, while the body keeps
        // its tags as text.
        Assert.Contains("Feed  Co|feed <b>body</b>", Items("blog/rss.aspx"));
        Assert.Equal(new[] { "Feed  Co|feed <b>body</b>" }, Items("blog/rss.aspx?bid=" + cls));
        // The comment feed gives the visitor's name with the not-registered mark and the comment
        // text.
        Assert.Contains("Reader/1(*未注册用户)|Good feed", Items("blog/rss.aspx?type=gbook"));
    }
}
