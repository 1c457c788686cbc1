/*
 * Drives the collector, template and self-made page admin screens through Browser, against the
 * site that SiteFixture shares with every class in the "site" collection. SamplePages serves a
 * small list page and article pages on loopback, and the collector reads them as its source.
 * Collect chains the steps a run needs: add a rule, add a news category, set the rule's markers
 * and source root, run it, and diff the category folder to learn which article files the run
 * wrote. The category field hands the id from the last Collect to the test that called it. Unique
 * suffixes keep names apart between tests that share the site.
 */
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Privirix.Tests;

/// <summary>A list page and two articles, served on a free loopback port for the collector to fetch.</summary>
public sealed class SamplePages : IDisposable
{
    /// <summary>
    /// Answers every request: list.html gets the link list, and any other path gets an article
    /// whose title, author and body embed that path.
    /// </summary>
    readonly HttpListener listener = new();
    public string Root { get; }

    public SamplePages()
    {
        // Port 0 lets the OS choose a free port. The TcpListener only learns that number and is
        // stopped, so HttpListener can register the same port.
        var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
        l.Start();
        // HttpListener prefixes must end in "/", and relative links such as a1.html resolve
        // against this root.
        Root = $"http://127.0.0.1:{((IPEndPoint)l.LocalEndpoint).Port}/";
        l.Stop();
        listener.Prefixes.Add(Root);
        listener.Start();
        // GetContext blocks until a request comes in. When Dispose closes the listener, GetContext
        // throws, and the catch ends the loop.
        Task.Run(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext c;
                try { c = listener.GetContext(); } catch { return; }
                // "/a1.html" becomes "a1.html", so that article's title is 采集标题a1.html, the text
                // the tests assert.
                string n = c.Request.Url.AbsolutePath.Trim('/');
                // The ul and the link markup line up with the list and link markers in Markers.
                // The h1, i, b and div id="c" line up with the article markers.
                string body = n == "list.html"
                    ? "<html><body><ul id=\"list\"><a href=\"a1.html\">1</a><a href=\"a2.html\">2</a></ul></body></html>"
                    : $"<html><body><h1>采集标题{n}</h1><i>作者{n}</i><b>2024-05-06</b><div id=\"c\">正文{n}</div></body></html>";
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                // The charset lets the collector decode the Chinese text as UTF-8.
                c.Response.ContentType = "text/html; charset=utf-8";
                c.Response.OutputStream.Write(bytes);
                c.Response.Close();
            }
        });
    }

    public void Dispose() => listener.Close();
}

/// <summary>
/// Tests in one xUnit collection share SiteFixture and never run in parallel. IClassFixture gives
/// the whole class a single SamplePages server.
/// </summary>
[Collection("site")]
public class CollectorTemplatesTests : IClassFixture<SamplePages>
{
    readonly SiteFixture site;
    readonly SamplePages sample;
    public CollectorTemplatesTests(SiteFixture site, SamplePages sample)
    {
        this.site = site;
        this.sample = sample;
    }

    /// <summary>
    /// Takes the first 8 hex digits of a GUID, so Unique("rule") yields something like
    /// "rule3f9a0c1b".
    /// </summary>
    static string Unique(string prefix) => prefix + Guid.NewGuid().ToString("N")[..8];

    /// <summary>Adds a rule on the rule list and returns its number.</summary>
    static string AddRule(Browser b, string name, string url)
    {
        // Posting the add form must land back on the rule list. The rule's number is read from its
        // table row; if no row matches, an empty string is returned.
        var page = b.Post(b.Get("admin/caiji_manage.aspx"), "Button1", ("TextBox1", name), ("TextBox2", url));
        Assert.EndsWith("/admin/caiji_manage.aspx", page.Url.AbsolutePath);
        return Regex.Match(page.Html, "<td>(\\d+)</td><td>" + name + "</td>").Groups[1].Value;
    }

    /// <summary>The news category of the last rule made by Collect.</summary>
    string category;

    /// <summary>
    /// Control ID and marker text pairs. TextBox15–18 cut out the link list and each link.
    /// TextBox1–8 cut the h1, i, b and div id="c" contents out of an article.
    /// </summary>
    static readonly (string, string)[] Markers =
    {
        ("TextBox15", "<ul id=\"list\">"), ("TextBox16", "</ul>"), ("TextBox17", "<a href=\""), ("TextBox18", "\">"),
        ("TextBox1", "<h1>"), ("TextBox2", "</h1>"), ("TextBox3", "<i>"), ("TextBox4", "</i>"),
        ("TextBox5", "<b>"), ("TextBox6", "</b>"), ("TextBox7", "<div id=\"c\">"), ("TextBox8", "</div>"),
    };

    /// <summary>Makes a rule for the sample list, runs it and returns the rule and the numbers of the news it wrote.</summary>
    (string bh, string[] news) Collect(Browser b, string name)
    {
        string bh = AddRule(b, name, sample.Root + "list.html");
        string cat = Unique("cat");
        // The category's id comes from its row in the class list. Collect keeps it in the field,
        // and later tests use it to build article paths.
        var page = b.Post(b.Get("admin/class_manage.aspx"), "Button1", ("TextBox1", cat), ("TextBox5", "分类" + cat));
        category = Regex.Match(page.Html, "<td>(\\d+)</td><td>" + cat + "</td>").Groups[1].Value;
        // Besides the markers, this sets the source root (TextBox20) that relative links resolve
        // against, plus the rule's other settings and its category. Saving redirects to the rule
        // list.
        page = b.Post(b.Get("admin/caiji_modi.aspx?bh=" + bh), "Button1",
            Markers.Append(("TextBox20", sample.Root)).Append(("DropDownList5", "2")).Append(("TextBox13", "示例站")).Append(("DropDownList2", category)).ToArray());
        Assert.EndsWith("/admin/caiji_manage.aspx", page.Url.AbsolutePath);
        // Files are listed before the run, so the set difference after it holds only this run's
        // pages. OrderBy(int.Parse) sorts by number, so "10" follows "9". news[0] is the lower
        // number, which the test ties to a1.html.
        string dir = Path.Combine(site.SiteDir, "articls", category);
        var before = Directory.GetFiles(dir, "*.aspx");
        // Running the rule is a plain GET of caiji_go.aspx. Label1 must report both sample
        // articles as collected.
        Assert.Equal("采集成功,已采集2条信息", b.Get("admin/caiji_go.aspx?bh=" + bh).Text("Label1"));
        return (bh, Directory.GetFiles(dir, "*.aspx").Except(before).Select(Path.GetFileNameWithoutExtension).OrderBy(int.Parse).ToArray());
    }

    [Fact]
    public void Collector_rule_is_added_its_markers_checked_run_and_deleted()
    {
        var b = site.AdminBrowser();
        // Puts the E_title and E_content placeholders in the news template, so the collected
        // articles show the title and body the assertions look for.
        b.Post(b.Get("admin/template_manage.aspx"), "Button1", ("TextArea1", "<h1>E_title</h1><div>E_content</div>"));
        string name = Unique("rule");
        var (bh, news) = Collect(b, name);
        Assert.Equal(2, news.Length);
        Assert.Contains("采集标题a1.html", b.Get("articls/" + category + "/" + news[0] + ".aspx").Html);
        Assert.Contains("正文a2.html", b.Get("articls/" + category + "/" + news[1] + ".aspx").Html);

        // The edit form reloads the stored rule: TextBox12 holds its name and DropDownList5 the
        // value Collect set.
        var page = b.Get("admin/caiji_modi.aspx?bh=" + bh);
        Assert.Equal(name, page.Value("TextBox12"));
        Assert.Equal("2", page.Value("DropDownList5"));
        // a form left open after logging out changes nothing
        var gone = site.AdminBrowser();
        var open = gone.Get("admin/caiji_modi.aspx?bh=" + bh);
        gone.Get("admin/admin.aspx?action=logout");
        // The post carries the page state from before logout. The name read back through the still
        // logged-in browser must be unchanged.
        gone.Post(open, "Button1", ("TextBox12", name + "old"));
        Assert.Equal(name, b.Get("admin/caiji_modi.aspx?bh=" + bh).Value("TextBox12"));
        // Button6 fills TextBox19 with the text between the list markers, that is both links.
        page = b.Post(page, "Button6");
        Assert.Equal("<a href=\"a1.html\">1</a><a href=\"a2.html\">2</a>", page.Value("TextBox19"));
        // Button7 takes the first link: TextBox9 gets its URL resolved against the root, and
        // TextBox19 keeps what follows the first link's end marker.
        page = b.Post(page, "Button7");
        Assert.Equal(sample.Root + "a1.html", page.Value("TextBox9"));
        Assert.Equal("1</a><a href=\"a2.html\">2</a>", page.Value("TextBox19"));
        // Each button posts from the same page, so each one starts from the URL in TextBox9 and
        // writes one extracted part into TextBox10. An end marker absent from the article yields
        // "false".
        Assert.Equal("采集标题a1.html", b.Post(page, "Button2").Value("TextBox10"));
        Assert.Equal("作者a1.html", b.Post(page, "Button3").Value("TextBox10"));
        Assert.Equal("2024-05-06", b.Post(page, "Button4").Value("TextBox10"));
        Assert.Equal("false", b.Post(page, "Button5", ("TextBox8", "</nowhere>")).Value("TextBox10"));

        // Deleting is a GET that redirects to the rule list, where the name must no longer appear.
        page = b.Get("admin/caiji/del.aspx?bh=" + bh);
        Assert.EndsWith("/admin/caiji_manage.aspx", page.Url.AbsolutePath);
        Assert.DoesNotContain(name, page.Html);
    }

    [Fact]
    public void Collector_reports_a_source_it_cannot_fetch_and_pages_need_login()
    {
        var b = site.AdminBrowser();
        // Nothing listens on loopback port 1, so the fetch fails and Label1 starts with the error
        // text.
        string bh = AddRule(b, Unique("dead"), "http://127.0.0.1:1/list.html");
        Assert.StartsWith("采集出错", b.Get("admin/caiji_go.aspx?bh=" + bh).Text("Label1"));

        var guest = site.NewBrowser();
        // Entries ending in "?" get the rule number appended as a bare query. Each admin page, the
        // delete pages included, must redirect a visitor without a login.
        foreach (var url in new[] { "caiji_manage.aspx?", "caiji_modi.aspx?bh=", "caiji_go.aspx?bh=", "caiji/del.aspx?bh=", "template_manage.aspx?", "self_manage.aspx?",
            "admin_self_add.aspx?", "self_modi.aspx?bh=", "self_del.aspx?bh=", "zhuanti_add.aspx?", "zhuanti_modi.aspx?bh=", "zhuanti_del.aspx?bh=",
            "template_self.aspx?", "template_self_add.aspx?", "template_self_modi.aspx?bh=", "template_self_del.aspx?bh=" })
            Assert.EndsWith("/admin/get_your_passport.aspx", guest.Get("admin/" + url + bh).Url.AbsolutePath);
        // The rule is still listed, so the guest's request to the delete page removed nothing.
        Assert.Contains(bh, b.Get("admin/caiji_manage.aspx").Html);
    }

    [Fact]
    public void Changed_news_template_is_shown_after_regenerating_all_pages()
    {
        var b = site.AdminBrowser();
        var news = Collect(b, Unique("tpl")).news;
        string mark = Unique("模板");
        string template = "<p>" + mark + "</p><h1>E_title</h1>";
        // Button1 on template_manage.aspx saves the news template. A fresh GET shows the stored
        // text, not text echoed back from the post.
        b.Post(b.Get("admin/template_manage.aspx"), "Button1", ("TextArea1", template));
        var page = b.Get("admin/template_manage.aspx");
        Assert.Equal(template, page.Value("TextArea1"));
        // Button5 regenerates all news pages. news[1] was written before the template changed, so
        // the mark can only appear there through regeneration.
        page = b.Post(page, "Button5");
        Assert.EndsWith("/admin/template_manage.aspx", page.Url.AbsolutePath);
        var regenerated = b.Get("articls/" + category + "/" + news[1] + ".aspx").Html;
        Assert.Contains(mark, regenerated);
        Assert.Contains("采集标题a2.html", regenerated);
    }

    [Fact]
    public void Home_page_is_generated_from_its_template_with_the_latest_news()
    {
        var b = site.AdminBrowser();
        var news = Collect(b, Unique("home")).news;
        string mark = Unique("首页");
        // The page directive comes first. Each of the two {$(...)$} tags must expand on its own,
        // which is why the newest title, a2's, is expected exactly twice.
        string template = "<%@ Page Language=\"C#\" %>\n<p>" + mark + "</p>\n{$(1,0,30,mynew,black)$}\n{$(1,0,30,mynew,black)$}\n";
        var page = b.Post(b.Get("admin/self_manage.aspx"), "Button1", ("TextArea1", template));
        Assert.Equal(template, page.Value("TextArea1"));
        // Button2 with DropDownList1 set to "1" writes the home page. A visitor then sees the
        // mark, a link to the newest article and no raw tag left.
        page = b.Post(page, "Button2", ("DropDownList1", "1"));
        Assert.EndsWith("/admin/self_manage.aspx", page.Url.AbsolutePath);
        var home = site.NewBrowser().Get("default.aspx").Html;
        Assert.Contains(mark, home);
        Assert.Equal(2, Regex.Matches(home, "采集标题a2.html").Count);
        Assert.Contains($"href=\"/articls/{category}/{news[1]}.aspx\"", home);
        Assert.DoesNotContain("{$(", home);
    }

    [Fact]
    public void Home_template_is_backed_up_and_restored()
    {
        var b = site.AdminBrowser();
        string saved = Unique("备份"), other = Unique("改动");
        // LinkButton1 posts back with the textarea's text, and the backup file must then hold
        // exactly that text.
        var page = b.PostBack(b.Get("admin/self_manage.aspx"), "LinkButton1", "", ("TextArea1", saved));
        Assert.Equal(saved, File.ReadAllText(Path.Combine(site.SiteDir, "admin", "template", "template_backup.aspx")));
        page = b.Post(page, "Button1", ("TextArea1", other));
        Assert.Equal(other, page.Value("TextArea1"));
        // LinkButton2 loads the backup into the textarea. Button1 then posts the page's own
        // fields, so the restored text is what gets saved.
        page = b.PostBack(page, "LinkButton2");
        Assert.Equal(saved, page.Value("TextArea1"));
        page = b.Post(page, "Button1");
        Assert.Equal(saved, page.Value("TextArea1"));
    }

    [Theory]
    [InlineData("admin_self_add.aspx", "self_modi.aspx", "self_del.aspx")]
    [InlineData("zhuanti_add.aspx", "zhuanti_modi.aspx", "zhuanti_del.aspx")]
    public void Self_made_page_is_added_edited_and_deleted(string add, string modi, string del)
    {
        var b = site.AdminBrowser();
        string name = Unique("页"), file = Unique("page") + ".aspx", mark = Unique("内容");
        // Both page pairs take the same form fields and both redirect to self_manage.aspx. A
        // visitor can fetch the new file straight from the site root.
        var page = b.Post(b.Get("admin/" + add), "Button1", ("TextBox1", name), ("TextBox2", file),
            ("TextArea1", "<%@ Page Language=\"C#\" %><p>" + mark + "</p>"), ("DropDownList1", "0"));
        Assert.EndsWith("/admin/self_manage.aspx", page.Url.AbsolutePath);
        Assert.Contains(mark, site.NewBrowser().Get(file).Html);
        // The number comes from the row whose modify link is followed by a delete link naming this
        // file. The & in the href is HTML-encoded as &amp;.
        string bh = Regex.Match(page.Html, modi + "\\?bh=(\\d+)\">[^<]*</a></td><td><a href=\"" + del + "\\?bh=\\d+&amp;filename=" + file).Groups[1].Value;
        Assert.NotEqual("", bh);

        page = b.Get("admin/" + modi + "?bh=" + bh);
        Assert.Equal(name, page.Value("TextBox1"));
        Assert.Equal(file, page.Value("TextBox2"));
        page = b.Post(page, "Button1", ("TextArea1", "<%@ Page Language=\"C#\" %><p>changed " + mark + "</p>"));
        Assert.EndsWith("/admin/self_manage.aspx", page.Url.AbsolutePath);
        Assert.Contains("changed " + mark, File.ReadAllText(Path.Combine(site.SiteDir, file)));

        // Deleting removes both the list row and the file on disk.
        page = b.Get("admin/" + del + "?bh=" + bh + "&filename=" + file);
        Assert.EndsWith("/admin/self_manage.aspx", page.Url.AbsolutePath);
        Assert.DoesNotContain(file, page.Html);
        Assert.False(File.Exists(Path.Combine(site.SiteDir, file)));
    }

    [Fact]
    public void Regenerating_self_made_pages_expands_all_their_tags()
    {
        var b = site.AdminBrowser();
        string file = Unique("regen") + ".aspx";
        // The file name also serves as the page name. Right after saving, the file still holds the
        // raw tags.
        b.Post(b.Get("admin/admin_self_add.aspx"), "Button1", ("TextBox1", file), ("TextBox2", file),
            ("TextArea1", "<%@ Page Language=\"C#\" %>{$(1,0,30,mynew,black)$}{$(1,0,30,mynew,black)$}"), ("DropDownList1", "0"));
        string path = Path.Combine(site.SiteDir, file);
        Assert.Contains("{$(", File.ReadAllText(path));
        // Button3 regenerates the self-made pages. Each of the two tags becomes one table, so
        // exactly two "<table" remain.
        b.Post(b.Get("admin/self_manage.aspx"), "Button3");
        Assert.DoesNotContain("{$(", File.ReadAllText(path));
        Assert.Equal(2, Regex.Matches(File.ReadAllText(path), "<table").Count);
    }

    [Fact]
    public void Custom_data_template_is_added_edited_previewed_and_deleted()
    {
        var b = site.AdminBrowser();
        var page = b.Get("admin/template_self_add.aspx");
        // Saving with only TextBox1 filled fails validation and shows the required-field message.
        page = b.Post(page, "Button1", ("TextBox1", "x"));
        Assert.Equal("必填项不能为空", page.Text("Label1"));
        // LinkButton1 builds the query text from the chosen table and the category in TextBox5,
        // without saving anything.
        page = b.PostBack(page, "LinkButton1", "", ("DropDownList1", "almetra_cms_news"), ("TextBox5", "3"));
        Assert.Equal("select top 50 * from almetra_cms_news where bigclassname='3' order by bh desc", page.Value("TextBox4"));
        string name = Unique("数据");
        page = b.Post(page, "Button1", ("TextBox1", name), ("TextBox2", "<li>it's</li>"), ("TextBox3", "{$(1,0,30,mynew,black)$}"), ("DropDownList2", "10"));
        Assert.EndsWith("/admin/template_self.aspx", page.Url.AbsolutePath);
        string bh = Regex.Match(page.Html, "<td>(\\d+)</td><td>" + name + "</td>").Groups[1].Value;

        page = b.Get("admin/template_self_modi.aspx?bh=" + bh);
        // The edit form shows the number in Label2 and must return the apostrophe and the
        // DropDownList2 choice as they were saved.
        Assert.Equal(bh, page.Text("Label2"));
        Assert.Equal("<li>it's</li>", page.Value("TextBox2"));
        Assert.Equal("10", page.Value("DropDownList2"));
        // Button2 returns a preview, a bare table rather than a full page.
        Assert.StartsWith("<table style=\"width:auto\">", b.Post(page, "Button2").Html);
        Assert.Equal("必填项不能为空", b.Post(page, "Button1", ("TextBox2", "")).Text("Label1"));
        // A browser without cookies posting the admin's form is sent to the login page, and the
        // list shows its change was not saved.
        Assert.EndsWith("/admin/get_your_passport.aspx", site.NewBrowser().Post(page, "Button1", ("TextBox1", name + "外")).Url.AbsolutePath);
        Assert.DoesNotContain(name + "外", b.Get("admin/template_self.aspx").Html);
        page = b.Post(page, "Button1", ("TextBox1", name + "改"));
        Assert.Contains("<td>" + name + "改</td>", page.Html);

        page = b.Get("admin/template_self_del.aspx?bh=" + bh);
        Assert.EndsWith("/admin/template_self.aspx", page.Url.AbsolutePath);
        Assert.DoesNotContain(name, page.Html);
    }
}
