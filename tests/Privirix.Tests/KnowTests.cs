/*
 * Drives the question-and-answer section end to end. The back office creates top and sub
 * categories, whose folder names become directories under question in SiteDir. Members spend
 * points on a reward to ask, and each question gets a static page at
 * question/{big}/{small}/{id}.aspx. Other members answer, and closing the question credits the
 * answerer. The back office searches, fines, deletes and regenerates those pages. Points reads a
 * member's balance from the ask page, so tests can follow how each action moves it.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace Privirix.Tests;

[Collection("site")]
public class KnowTests
{
    readonly SiteFixture site;
    public KnowTests(SiteFixture site) => this.site = site;

    static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..6];

    /// <summary>
    /// Parses the number after the red points label on askmore.aspx, which may be negative.
    /// int.Parse throws when the label is missing, and that fails the test.
    /// </summary>
    static int Points(Browser member) =>
        int.Parse(Regex.Match(member.Get("zhidao/askmore.aspx?like=x").Html, "积分:<span style=\"color:red\">(-?\\d+)").Groups[1].Value);

    /// <summary>Adds a top category and a sub category through the back office; gives their folder names and numbers.</summary>
    (string big, string small, string bid, string cid) NewCategory(Browser admin, string small = null)
    {
        string big = Unique("kb");
        small ??= Unique("ks");
        var page = admin.Post(admin.Get("admin/know_class_manage.aspx"), "Button1", ("TextBox1", big), ("TextBox3", big + "名"));
        page = admin.Post(page, "Button2", ("DropDownList1", big), ("TextBox2", small), ("TextBox4", small + "名"));
        string bid = Regex.Match(page.Html, $"type=bigclassname&amp;bh=(\\d+)&amp;bigclassname={big}\"").Groups[1].Value;
        string cid = Regex.Match(page.Html, $"type=smallclassname&amp;bh=(\\d+)&amp;bigclassname={big}&amp;smallclassname={small}\"").Groups[1].Value;
        return (big, small, bid, cid);
    }

    /// <summary>The member asks a question in the category through askmore.aspx; gives its number from the friendly list URL.</summary>
    string Ask(Browser member, (string big, string small, string bid, string cid) c, string title, string reward, string content = null)
    {
        var page = member.Get("zhidao/askmore.aspx?like=" + title);
        // The postback on DropDownList2 selects the top category, so the page can offer its sub
        // categories for DropDownList3 in the next post.
        page = member.PostBack(page, "DropDownList2", "", ("DropDownList2", c.big));
        page = member.Post(page, "Button1", ("TextBox1", title), ("TextBox2", content ?? "内容 " + title), ("DropDownList1", reward), ("DropDownList3", c.small));
        Assert.EndsWith("/zhidao/askok.aspx", page.Url.AbsolutePath);
        // The question number is read from its link on the category's list page,
        // kb{bid}c{cid}p0.aspx.
        var list = member.Get($"kb{c.bid}c{c.cid}p0.aspx");
        return Regex.Match(list.Html, $"/question/{c.big}/{c.small}/(\\d+)\\.aspx\">{title}<").Groups[1].Value;
    }

    [Fact]
    public void Question_summary_tag_shows_the_content_as_written()
    {
        var admin = site.AdminBrowser();
        // The content holds <, & and >, so the summary has to escape them.
        Ask(site.Member(Unique("kz")), NewCategory(admin), Unique("摘要"), "20", "1 < 2 & 3 > 2");
        string file = Unique("zy") + ".aspx";
        admin.Post(admin.Get("admin/admin_self_add.aspx"), "Button1", ("TextBox1", file), ("TextBox2", file),
            ("TextArea1", "<%@ Page Language=\"C#\" %>{$(1,0,30,zhaiyao_zhidao,black)$}"), ("DropDownList1", "0"));
        // Each character must be escaped exactly once. Double escaping would show as &amp;lt; and
        // fail this check.
        Assert.Contains(">1 &lt; 2 &amp; 3 &gt; 2<", File.ReadAllText(Path.Combine(site.SiteDir, file)));
    }

    [Fact]
    public void Member_asks_another_answers_and_the_asker_closes_crediting_the_answerer_once()
    {
        var c = NewCategory(site.AdminBrowser());
        string asker = Unique("ka"), answerer = Unique("kr"), title = Unique("问题");
        var a = site.Member(asker);
        string id = Ask(a, c, title, "20");
        // A new member starts with 100 points, and asking with a reward of 20 leaves 80.
        Assert.Equal(80, Points(a));
        Assert.True(File.Exists(Path.Combine(site.SiteDir, "question", c.big, c.small, id + ".aspx")));
        Assert.Contains(title, a.Get("zhidao/askmore.aspx?like=" + title).Text("Label1"));

        var r = site.Member(answerer);
        var question = r.Get($"question/{c.big}/{c.small}/{id}.aspx");
        Assert.Contains("<h2>" + title + "</h2>", question.Html);
        // A null button posts the answer form on the static question page, with the name in Text1
        // and the text in TextArea1.
        question = r.Post(question, null, ("Text1", answerer), ("TextArea1", "我的回答 1/2 it's"));
        Assert.EndsWith($"/question/{c.big}/{c.small}/{id}.aspx", question.Url.AbsolutePath);
        Assert.Contains("我的回答 1/2 it's", System.Net.WebUtility.HtmlDecode(question.Html));

        // The close link is taken from the page and HTML-decoded, so its &amp; separators become
        // &.
        string over = System.Net.WebUtility.HtmlDecode(Regex.Match(question.Html, "href=\"/(zhidao/over\\.aspx[^\"]*)\"").Groups[1].Value);
        Assert.Equal($"zhidao/over.aspx?id={id}&username={answerer}&money=20", over);
        Assert.EndsWith($"/{id}.aspx", r.Get(over).Url.AbsolutePath);
        // The answerer opening the close link is redirected but earns nothing: still 100.
        Assert.Equal(100, Points(r));
        Assert.EndsWith($"/{id}.aspx", a.Get(over).Url.AbsolutePath);
        // The asker opening it credits the reward of 20, giving 120. A second visit by the asker
        // leaves 120, so the credit is paid once.
        Assert.Equal(120, Points(r));
        a.Get(over);
        Assert.Equal(120, Points(r));
    }

    [Fact]
    public void Asking_without_enough_points_or_login_or_title_is_refused_and_an_empty_answer_is_not_stored()
    {
        // askmore.aspx with no like parameter redirects to ask.aspx.
        Assert.EndsWith("/zhidao/ask.aspx", site.NewBrowser().Get("zhidao/askmore.aspx").Url.AbsolutePath);
        var stranger = site.NewBrowser();
        var page = stranger.Get("zhidao/askmore.aspx?like=abc");
        Assert.Contains("您未", page.Html);
        Assert.Equal("您没有那么多的积分!", stranger.Post(page, "Button1", ("TextBox1", "t"), ("TextBox2", "c")).Text("Label3"));

        var m = site.Member(Unique("kp"));
        page = m.Get("zhidao/askmore.aspx?like=abc");
        // A reward of 200 is refused because the member has only 100 points.
        Assert.Equal("您没有那么多的积分!", m.Post(page, "Button1", ("TextBox1", "t"), ("TextBox2", "c"), ("DropDownList1", "200")).Text("Label3"));
        Assert.Equal("添加知道出错,可能你的知道[标题]或[内容]未填写", m.Post(page, "Button1", ("TextBox1", ""), ("TextBox2", "c")).Text("Label3"));
        // Neither refused question cost anything, so the balance is still 100.
        Assert.Equal(100, Points(m));

        var c = NewCategory(site.AdminBrowser());
        string id = Ask(m, c, Unique("空答"), "5");
        // two questions sent from one form page each pay from the points left
        page = m.PostBack(m.Get("zhidao/askmore.aspx?like=x"), "DropDownList2", "", ("DropDownList2", c.big));
        m.Post(page, "Button1", ("TextBox1", Unique("再问")), ("TextBox2", "c"), ("DropDownList1", "5"), ("DropDownList3", c.small));
        m.Post(page, "Button1", ("TextBox1", Unique("再问")), ("TextBox2", "c"), ("DropDownList1", "5"), ("DropDownList3", c.small));
        // 100 minus 5 for the first question is 95. The two posts from one page take it to 90 and
        // then 85.
        Assert.Equal(85, Points(m));
        var question = m.Get($"question/{c.big}/{c.small}/{id}.aspx");
        // An empty answer redirects back to the question and stores nothing, so the name in Text1
        // never appears.
        question = m.Post(question, null, ("Text1", "someone"), ("TextArea1", ""));
        Assert.EndsWith($"/{id}.aspx", question.Url.AbsolutePath);
        Assert.DoesNotContain("someone", question.Html);
    }

    [Fact]
    public void Admin_lists_searches_fines_deletes_answers_and_questions_and_regenerates_pages()
    {
        var admin = site.AdminBrowser();
        var c = NewCategory(admin);
        string asker = Unique("kf"), title = Unique("标题");
        var m = site.Member(asker);
        // Asking with a reward of 10 leaves the member 90 points.
        string id = Ask(m, c, title, "10");
        m.Post(m.Get($"question/{c.big}/{c.small}/{id}.aspx"), null, ("Text1", "helper"), ("TextArea1", "删我"));

        var manage = admin.Get("admin/know_manage.aspx");
        Assert.Contains(title, manage.Html);
        // Button3 searches titles and refuses empty text. Button4 searches content, and Button5
        // finds a question by number on search_know.aspx.
        Assert.Equal("搜索框文本不能为空", admin.Post(manage, "Button3", ("TextBox6", "")).Text("Label1"));
        Assert.Contains(title, admin.Post(manage, "Button3", ("TextBox6", title)).Html);
        Assert.Contains(title, admin.Post(manage, "Button4", ("TextBox6", "内容 " + title)).Html);
        var byNumber = admin.Post(manage, "Button5", ("TextBox6", id));
        Assert.EndsWith("/admin/search_know.aspx", byNumber.Url.AbsolutePath);
        Assert.Contains(title, byNumber.Html);
        Assert.DoesNotContain(title, admin.Get("admin/search_know.aspx?like=nothing-like-this").Html);

        var guest = site.NewBrowser();
        // Without a back office login, the fine and answer-review pages redirect to the passport
        // page.
        Assert.EndsWith("/admin/get_your_passport.aspx", guest.Get($"admin/del_money.aspx?username={asker}&bh={id}").Url.AbsolutePath);
        Assert.EndsWith("/admin/get_your_passport.aspx", guest.Get("admin/know_news_check.aspx?bh=" + id).Url.AbsolutePath);
        Assert.EndsWith("/admin/know_manage.aspx", admin.Get($"admin/del_money.aspx?username={asker}&bh={id}").Url.AbsolutePath);
        // The fine takes the balance from 90 to 60.
        Assert.Equal(60, Points(m));

        var answers = admin.Get("admin/know_news_check.aspx?bh=" + id);
        Assert.Contains("删我", answers.Html);
        // The answer's number is read from its delete link on the review page.
        string reply = Regex.Match(answers.Html, "know_reply_del\\.aspx\\?bh=(\\d+)").Groups[1].Value;
        Assert.EndsWith("/admin/know_answer_manage.aspx", admin.Get("admin/know_reply_del.aspx?bh=" + reply).Url.AbsolutePath);
        Assert.DoesNotContain("删我", admin.Get("admin/know_news_check.aspx?bh=" + id).Html);

        string file = Path.Combine(site.SiteDir, "question", c.big, c.small, id + ".aspx");
        File.Delete(file);
        // Regenerating the templates writes the deleted static page again, with the question title
        // in its h2.
        Assert.EndsWith("/admin/know_manage.aspx", admin.Get("admin/know_template_fresh.aspx").Url.AbsolutePath);
        Assert.Contains("<h2>" + title + "</h2>", File.ReadAllText(file));

        // Deleting the question removes it from the list and also deletes its static page.
        var after = admin.Get($"admin/know_news_del.aspx?bh={id}&bc={c.big}&sc={c.small}");
        Assert.EndsWith("/admin/know_manage.aspx", after.Url.AbsolutePath);
        Assert.DoesNotContain(title, after.Html);
        Assert.False(File.Exists(file));

        foreach (var url in new[] { "admin/know_manage.aspx", "admin/know_answer_manage.aspx" })
            Assert.EndsWith("/admin/get_your_passport.aspx", site.NewBrowser().Get(url).Url.AbsolutePath);
    }

    [Fact]
    public void Admin_adds_renames_and_deletes_categories_with_their_folders()
    {
        var admin = site.AdminBrowser();
        var c = NewCategory(admin);
        string bigDir = Path.Combine(site.SiteDir, "question", c.big);
        // Creating a sub category also creates its folder under its top category's folder.
        Assert.True(Directory.Exists(Path.Combine(bigDir, c.small)));

        var page = admin.Get("admin/know_class_manage.aspx");
        // A top category whose folder already exists is refused.
        Assert.Equal("已存在此分类的文件夹或分类!", admin.Post(page, "Button1", ("TextBox1", c.big)).Text("Label1"));
        Assert.Equal("新闻分类名称不许为空!", admin.Post(page, "Button2", ("TextBox2", "")).Text("Label1"));

        admin.Post(admin.Get("admin/know_class_modi.aspx?type=b&bh=" + c.bid), "Button1", ("TextBox2", c.big + "改"));
        page = admin.Post(admin.Get("admin/know_class_modi.aspx?type=s&bh=" + c.cid), "Button1", ("TextBox2", c.small + "改"));
        Assert.Contains(c.big + "改", page.Html);
        Assert.Contains(c.small + "改", page.Html);

        // A second top category reuses the same sub folder name, to show that deleting the first
        // sub category touches only its own folder.
        var c2 = NewCategory(admin, c.small);
        string title = Unique("问题");
        Ask(site.Member(Unique("ka")), c2, title, "20");
        page = admin.Get($"admin/know_class_manage.aspx?type=smallclassname&bh={c.cid}&bigclassname={c.big}&smallclassname={c.small}");
        // The first sub category's folder is gone. A question filed under the same sub name in the
        // second top category is still listed.
        Assert.False(Directory.Exists(Path.Combine(bigDir, c.small)));
        Assert.Contains(title, site.NewBrowser().Get($"kb{c2.bid}c{c2.cid}p0.aspx").Html);
        Assert.DoesNotContain(c.small + "改", page.Html);
        page = admin.Get($"admin/know_class_manage.aspx?type=bigclassname&bh={c.bid}&bigclassname={c.big}");
        // Deleting the top category removes its whole folder.
        Assert.False(Directory.Exists(bigDir));
        Assert.DoesNotContain(c.big + "改", page.Html);
    }
}
