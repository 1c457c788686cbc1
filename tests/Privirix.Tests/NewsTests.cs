/*
 * Exercises the news back office and the public news pages of the same shared site. It covers
 * categories and sub-categories, adding, editing, deleting and searching news, and the static
 * article pages under articls. It also covers comments and votes, members' news waiting for
 * approval, short addresses with paging and the install page that fills in news addresses. Helpers
 * build state through the admin pages themselves. AddClasses creates a category and a sub-category
 * and reads their ids back from the grid with Row. AddNews posts news_add.aspx after the category
 * postback and finds the new id by title. Uid suffixes names so grid lookups by text hit only the
 * current test's rows.
 */
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Privirix.Tests;

[Collection("site")]
public class NewsTests
{
    /// <summary>
    /// The page text for news that is missing or deleted, checked after a delete and for an unknown
    /// short address.
    /// </summary>
    const string Removed = "此新闻被移除或页面不存在";
    readonly SiteFixture site;
    public NewsTests(SiteFixture site) => this.site = site;

    /// <summary>
    /// The "N" format gives 32 lower-case hex digits with no dashes, and the first eight are kept
    /// as a name suffix.
    /// </summary>
    static string Uid() => Guid.NewGuid().ToString("N")[..8];

    /// <summary>The number in the first cell of the grid row whose next cell is this text.</summary>
    static string Row(Page page, string text)
    {
        // The two cells must be adjacent with no whitespace between them: "<td>42</td><td>Top
        // x</td>" yields "42". A null result lets tests assert that a row is gone.
        var m = Regex.Match(page.Html, "<td>(\\d+)</td><td>" + Regex.Escape(text) + "</td>");
        return m.Success ? m.Groups[1].Value : null;
    }

    /// <summary>
    /// Static news pages live under SiteDir/articls; the path argument is relative to that folder.
    /// </summary>
    string Articles(string path) => Path.Combine(site.SiteDir, "articls", path);

    /// <summary>Adds a news category and one sub-category through class_manage.aspx: (category id, sub id).</summary>
    static (string big, string sub) AddClasses(Browser b, string name)
    {
        // Button1 adds the category from TextBox1 and TextBox5; its id is then read from the grid
        // row showing the name.
        var page = b.Post(b.Get("admin/class_manage.aspx"), "Button1", ("TextBox1", name), ("TextBox5", "分类" + name));
        string big = Row(page, name);
        // Button4 adds a sub-category under the category chosen in DropDownList1.
        page = b.Post(page, "Button4", ("DropDownList1", big), ("TextBox4", "s" + name), ("TextBox6", "小类" + name));
        return (big, Row(page, "s" + name));
    }

    /// <summary>Sets the news page template (template_manage.aspx) to show the title and the content.</summary>
    static void UseTemplate(Browser b) =>
        b.Post(b.Get("admin/template_manage.aspx"), "Button1", ("TextArea1", "<h1>E_title</h1><div>E_content</div>"));

    /// <summary>news_add.aspx with the category chosen (and its sub-categories loaded).</summary>
    static Page AddForm(Browser b, string big) => b.PostBack(b.Get("admin/news_add.aspx"), "DropDownList1", "", ("DropDownList1", big));

    /// <summary>
    /// With sub null, the sub-category fields are left out and the news goes straight into the
    /// category. The id is found by title in that category's list, so titles must be unique within
    /// a category.
    /// </summary>
    static string AddNews(Browser b, string big, string sub, string title, string content = "正文")
    {
        var fields = new List<(string, string)> { ("TextBox1", title), ("DropDownList1", big), ("TextBox9", "摘要" + title), ("FCKeditor1", content) };
        if (sub != null) fields.AddRange(new[] { ("DropDownList3", sub), ("DropDownList4", "1") });
        // AddForm posts back the category choice first, so the sub-category dropdown is filled
        // before the save.
        var page = b.Post(AddForm(b, big), "Button1", fields.ToArray());
        Assert.EndsWith("/admin/news_manage.aspx", page.Url.AbsolutePath);
        return Row(b.Get("admin/news_manage.aspx?bigclassname=" + big), title);
    }

    [Fact]
    public void News_is_added_into_a_category_and_a_sub_category_and_read_back()
    {
        var b = site.AdminBrowser();
        UseTemplate(b);
        string u = Uid();
        var (big, sub) = AddClasses(b, "a" + u);
        string one = AddNews(b, big, null, "Top " + u, "<p>it's top body " + u + "</p>");
        string two = AddNews(b, big, sub, "Sub " + u);

        // UseTemplate replaced E_title and E_content, so the stored page holds the title and the
        // raw content markup; news without a sub-category sits directly in the category folder.
        Assert.Contains("<h1>Top " + u + "</h1><div><p>it's top body " + u + "</p></div>", b.Get($"articls/{big}/{one}.aspx").Html);
        Assert.Contains("<h1>Sub " + u + "</h1>", b.Get($"articls/{big}/{sub}/{two}.aspx").Html);
        // c{id}p0.aspx is the short address of the category's first list page.
        Assert.Contains($"href=\"/articls/{big}/{one}.aspx\"", b.Get($"c{big}p0.aspx").Html);
        var shown = b.Get("articls/news.aspx?bh=" + one);
        Assert.Contains("<h1>Top " + u + "</h1><div><p>it's top body " + u + "</p></div>", shown.Html);

        var edit = b.Get("admin/news_modi.aspx?bh=" + one);
        Assert.Equal("Top " + u, edit.Value("TextBox1"));
        Assert.Equal("<p>it's top body " + u + "</p>", edit.Value("FCKeditor1"));
        Assert.Equal(big, edit.Value("DropDownList1"));
        // TextBox3 holds the author, which is the admin who added the news.
        Assert.Equal(SiteFixture.Admin, edit.Value("TextBox3"));
        // For news in a sub-category, Label1 names the original sub-category.
        Assert.Equal("原分类小类a" + u, b.Get("admin/news_modi.aspx?bh=" + two).Text("Label1"));
        // the summary of the last news is offered again
        Assert.Equal("摘要Sub " + u, b.Get("admin/news_add.aspx").Value("TextBox9"));
        // hit statistics of the category
        var stats = b.Get("admin/news_manage.aspx?bcn=" + big + "&type=count");
        // No article page has been counted yet, so the hit count is 0.
        Assert.Equal("0", stats.Text("Label3"));
    }

    [Fact]
    public void News_add_refuses_bad_input_and_uploads_only_pictures()
    {
        var b = site.AdminBrowser();
        var page = b.Get("admin/news_add.aspx");
        // The author box is prefilled with the signed-in admin's name.
        Assert.Equal(SiteFixture.Admin, page.Value("TextBox4"));
        Assert.Contains("新闻标题未填写", b.Post(page, "Button1", ("TextBox1", "")).Text("Label1"));
        // 51 characters is over the title limit.
        Assert.Contains("标题长度过长", b.Post(page, "Button1", ("TextBox1", new string('x', 51))).Text("Label1"));
        // Button3 without a file part is refused with the "empty upload" message.
        Assert.Equal("上传图片文件不能为空", b.Post(page, "Button3").Text("Label1"));
        // Upload sends a multipart post; a .txt file is refused.
        var none = b.Upload(page, "Button3", Array.Empty<(string, string)>(), ("myfile", "a.txt", Encoding.ASCII.GetBytes("x")));
        Assert.Equal("上传文件出错,并不是图片文件", none.Text("Label1"));
        // A .gif with GIF89a bytes is accepted, and TextBox8 receives its site-relative path.
        var done = b.Upload(page, "Button3", Array.Empty<(string, string)>(), ("myfile", "a.gif", Encoding.ASCII.GetBytes("GIF89a")));
        Assert.Equal("文件上传成功", done.Text("Label1"));
        Assert.StartsWith("/upload/news/", done.Value("TextBox8"));
        // The paths are joined by plain concatenation, because Path.Combine would drop SiteDir
        // when the second part starts with '/'.
        Assert.True(File.Exists(site.SiteDir + done.Value("TextBox8")));
        // A second upload gets a different path and leaves the first file's bytes untouched.
        var again = b.Upload(page, "Button3", Array.Empty<(string, string)>(), ("myfile", "b.gif", Encoding.ASCII.GetBytes("GIF89b")));
        Assert.NotEqual(done.Value("TextBox8"), again.Value("TextBox8"));
        Assert.Equal("GIF89a", File.ReadAllText(site.SiteDir + done.Value("TextBox8")));
    }

    [Fact]
    public void Edit_changes_the_news_and_moves_its_static_page()
    {
        var b = site.AdminBrowser();
        UseTemplate(b);
        string u = Uid();
        var (big, sub) = AddClasses(b, "e" + u);
        string bh = AddNews(b, big, null, "Old " + u);
        // Saving with a sub-category moves the news one folder deeper.
        var page = b.Post(b.Get("admin/news_modi.aspx?bh=" + bh), "Button1", ("TextBox1", "New " + u), ("DropDownList3", sub), ("DropDownList4", "1"), ("FCKeditor1", "it's changed " + u));
        Assert.EndsWith("/admin/news_manage.aspx", page.Url.AbsolutePath);

        // The old static page is deleted, not left behind next to the new one.
        Assert.False(File.Exists(Articles($"{big}/{bh}.aspx")));
        Assert.Contains("<h1>New " + u + "</h1><div>it's changed " + u + "</div>", b.Get($"articls/{big}/{sub}/{bh}.aspx").Html);
        var edit = b.Get("admin/news_modi.aspx?bh=" + bh);
        Assert.Equal("New " + u, edit.Value("TextBox1"));
        Assert.Equal("it's changed " + u, edit.Value("FCKeditor1"));
        // TextBox2 holds the news's static address after the move.
        Assert.Equal($"/articls/{big}/{sub}/{bh}.aspx", edit.Value("TextBox2"));
        // the editor's &quot; reads back as a double quote
        b.Post(edit, "Button1", ("FCKeditor1", "<p>&quot;" + u + "&quot;</p>"));
        Assert.Equal("<p>\"" + u + "\"</p>", b.Get("admin/news_modi.aspx?bh=" + bh).Value("FCKeditor1"));
    }

    [Fact]
    public void Delete_removes_the_news_and_its_static_page()
    {
        var b = site.AdminBrowser();
        string u = Uid();
        var (big, sub) = AddClasses(b, "d" + u);
        string one = AddNews(b, big, null, "Gone " + u), two = AddNews(b, big, sub, "Gone2 " + u);
        var list = b.Get("admin/news_manage.aspx?bigclassname=" + big);
        // Follows every delete link in the category list, HtmlDecoding &amp; in each one.
        foreach (Match m in Regex.Matches(list.Html, "href=\"(news_del.aspx[^\"]*)\""))
            b.Get("admin/" + System.Net.WebUtility.HtmlDecode(m.Groups[1].Value));

        Assert.False(File.Exists(Articles($"{big}/{one}.aspx")));
        Assert.False(File.Exists(Articles($"{big}/{sub}/{two}.aspx")));
        Assert.Null(Row(b.Get("admin/news_manage.aspx?bigclassname=" + big), "Gone " + u));
        // Deleted news served through news.aspx shows the "removed" text.
        Assert.Contains(Removed, b.Get("articls/news.aspx?bh=" + one).Html);

        var own = site.NewBrowser();
        // Creates a second admin account through admin_manage.aspx and signs it in through
        // get_your_passport.aspx.
        b.Post(b.Get("admin/admin_manage.aspx?add=addadmin"), "Button1", ("TextBox1", "nd" + u), ("TextBox2", "pw1"), ("DropDownList1", "管理员"));
        own.Post(own.Get("admin/get_your_passport.aspx"), "Button1", ("TextBox1", "nd" + u), ("TextBox2", "pw1"));
        string mine = AddNews(own, big, null, "Mine " + u);
        // That admin deletes his own news by requesting the address directly, and the row then
        // disappears.
        own.Get($"admin/news_del.aspx?bh={mine}&bigclassname={big}");
        Assert.Null(Row(b.Get("admin/news_manage.aspx?bigclassname=" + big), "Mine " + u));
    }

    [Fact]
    public void Search_finds_news_by_title_content_and_number()
    {
        var b = site.AdminBrowser();
        string u = Uid();
        var (big, _) = AddClasses(b, "s" + u);
        string bh = AddNews(b, big, null, "Find " + u, "inside" + u);
        var manage = b.Get("admin/news_manage.aspx");
        // Button1 searches titles and Button2 searches content; both render the grid on the same
        // page.
        Assert.Equal(bh, Row(b.Post(manage, "Button1", ("TextBox1", "Find " + u)), "Find " + u));
        Assert.Equal(bh, Row(b.Post(manage, "Button2", ("TextBox1", "inside" + u)), "Find " + u));
        // Button3 searches by number and redirects to search.aspx.
        var byNumber = b.Post(manage, "Button3", ("TextBox1", bh));
        Assert.EndsWith("/admin/search.aspx", byNumber.Url.AbsolutePath);
        Assert.Equal(bh, Row(byNumber, "Find " + u));
        // search.aspx also takes the term in the like parameter; an unmatched term lists nothing.
        Assert.Null(Row(b.Get("admin/search.aspx?like=nothing" + u), "Find " + u));
        Assert.Equal("搜索框文本不能为空", b.Post(manage, "Button1", ("TextBox1", "")).Text("Label1"));
    }

    [Fact]
    public void Categories_are_added_renamed_and_deleted_with_their_folders()
    {
        var b = site.AdminBrowser();
        string u = Uid();
        var page = b.Post(b.Get("admin/class_manage.aspx"), "Button1", ("TextBox1", "c" + u), ("TextBox5", "分类c" + u));
        string big = Row(page, "c" + u);
        // Adding a category creates a folder named by its id under articls; a sub-category gets a
        // folder inside it.
        Assert.True(Directory.Exists(Articles(big)));
        Assert.Equal("新闻分类名称不许为空!", b.Post(page, "Button1", ("TextBox1", "")).Text("Label1"));
        page = b.Post(page, "Button4", ("DropDownList1", big), ("TextBox4", "sc" + u), ("TextBox6", "小类c" + u));
        string sub = Row(page, "sc" + u);
        Assert.True(Directory.Exists(Articles($"{big}/{sub}")));

        var modi = b.Get("admin/news_class_modi.aspx?bh=" + big);
        Assert.Equal("分类c" + u, modi.Value("TextBox1"));
        // The rename form refuses an empty new name in TextBox2.
        Assert.Equal("新的分类名称(文件夹名)不能为空", b.Post(modi, "Button1", ("TextBox2", "")).Text("Label1"));
        // TextBox4 carries the category's stylesheet name, which is saved with the rename.
        b.Post(modi, "Button1", ("TextBox2", "改名" + u), ("TextBox4", "blue.css"));
        modi = b.Get("admin/news_class_modi.aspx?bh=" + big);
        Assert.Equal("改名" + u, modi.Value("TextBox1"));
        Assert.Equal("blue.css", modi.Value("TextBox4"));

        string bh = AddNews(b, big, sub, "InSub " + u);
        // Deleting a sub-category returns to class_manage.aspx and removes its folder and its
        // news.
        page = b.Get($"admin/news_second_classdel.aspx?bigclassname={big}&smallclassname={sub}&bh={sub}");
        Assert.EndsWith("/admin/class_manage.aspx", page.Url.AbsolutePath);
        Assert.Null(Row(page, "sc" + u));
        Assert.False(Directory.Exists(Articles($"{big}/{sub}")));
        Assert.Null(Row(b.Get("admin/news_manage.aspx?bigclassname=" + big), "InSub " + u));

        // Deleting the category removes its row and its folder.
        page = b.Get($"admin/news_class_del.aspx?bh={big}&filename={big}");
        Assert.Null(Row(page, "c" + u));
        Assert.False(Directory.Exists(Articles(big)));
    }

    [Fact]
    public void A_category_and_a_sub_category_regenerate_their_static_pages()
    {
        var b = site.AdminBrowser();
        UseTemplate(b);
        string u = Uid();
        var (big, sub) = AddClasses(b, "r" + u);
        string one = AddNews(b, big, null, "Fresh " + u, "it's"), two = AddNews(b, big, sub, "Fresh2 " + u, "it's");
        string top = Articles($"{big}/{one}.aspx"), low = Articles($"{big}/{sub}/{two}.aspx");
        // One page is made stale and the other deleted, so that only a regeneration can restore
        // their content.
        File.WriteAllText(top, "stale");
        File.Delete(low);

        // Regenerating a category rewrites its pages and redirects to template_manage.aspx.
        Assert.EndsWith("/admin/template_manage.aspx", b.Get("admin/class_fresh.aspx?bigclassname=" + big).Url.AbsolutePath);
        Assert.Contains("<h1>Fresh " + u + "</h1><div>it's</div>", File.ReadAllText(top));
        // Sub-category regeneration stays on its page and reports success in Label1.
        var page = b.Get($"admin/news_second_class_fresh.aspx?bigclassname={big}&smallclassname={sub}");
        Assert.Equal("操作已成功", page.Text("Label1"));
        Assert.Contains("<h1>Fresh2 " + u + "</h1><div>it's</div>", File.ReadAllText(low));
    }

    /// <summary>The number of the comment with this text in the grid of news_check.aspx.</summary>
    static string Comment(Page check, string text)
    {
        // Matches the comment text cell, the two number cells after it, then lazily up to the next
        // delete link's id; Singleline lets '.' cross line breaks. The result takes the form
        // "17:1/1", meaning id 17 with counts 1 and 1.
        var m = Regex.Match(check.Html, "<td>" + Regex.Escape(text) + "</td><td>(\\d+)</td><td>(\\d+)</td>.*?action=del&amp;bh=(\\d+)", RegexOptions.Singleline);
        return m.Success ? $"{m.Groups[3].Value}:{m.Groups[1].Value}/{m.Groups[2].Value}" : null;
    }

    [Fact]
    public void A_comment_shows_under_the_article_counts_one_vote_and_is_deleted()
    {
        var b = site.AdminBrowser();
        string u = Uid();
        var (big, _) = AddClasses(b, "g" + u);
        string bh = AddNews(b, big, null, "Talk " + u);
        // the form of the article's static page posts the comment
        var visitor = site.NewBrowser();
        // Instead of fetching the article, a Page is built whose only form posts to guestbook.aspx
        // for this news; its Url is the article, and the reply redirects back there.
        var article = new Page { Url = new Uri(site.BaseUrl, $"articls/{big}/{bh}.aspx"), Html = $"<form action=\"/admin/guestbook.aspx?bh={bh}\">" };
        var back = visitor.Post(article, null, ("Text1", "Guest" + u), ("TextArea1", "Well said " + u));
        Assert.Equal($"/articls/{big}/{bh}.aspx", back.Url.AbsolutePath);
        visitor.Post(article, null, ("Text1", "Guest" + u), ("TextArea1", "Second " + u));
        visitor.Post(article, null, ("Text1", "Guest" + u), ("TextArea1", "On 1/2 \"it's\" " + u));
        // The page shows quotes and the apostrophe encoded, so the HTML is decoded before the
        // search.
        Assert.Contains("On 1/2 \"it's\" " + u, System.Net.WebUtility.HtmlDecode(b.Get("admin/guestbook_manage.aspx").Html));
        // a member whose name is not ASCII gets the point for the comment
        var member = site.Member("评" + u);
        // The money cookie is read before and after the comment to see the single point added.
        int money = int.Parse(member.Cookie("money"));
        Assert.Equal($"/articls/{big}/{bh}.aspx", member.Post(article, null, ("Text1", "评" + u), ("TextArea1", "Member " + u)).Url.AbsolutePath);
        Assert.Equal(money + 1, int.Parse(member.Cookie("money")));

        var check = b.Get("admin/news_check.aspx?bh=" + bh);
        Assert.Contains("Talk " + u, check.Html);
        string gb = Comment(check, "Well said " + u).Split(':')[0], second = Comment(check, "Second " + u).Split(':')[0];
        // A fresh comment has both counts at 0.
        Assert.Equal(gb + ":0/0", Comment(check, "Well said " + u));
        var manage = b.Get("admin/guestbook_manage.aspx");
        Assert.Contains($"<td>Guest{u}</td><td>Well said {u}</td><td><a href=\"../articls/news.aspx?bh={bh}\">", manage.Html);
        Assert.Contains($"href=\"guestbook_del.aspx?bh={gb}\"", manage.Html);

        // Voting redirects back to the article. After these three requests from two browsers, the
        // row reads 1/1.
        back = visitor.Get($"js/gbook_mark.aspx?id={bh}&mark=0&bh={gb}&type=1");
        Assert.Equal($"/articls/{big}/{bh}.aspx", back.Url.AbsolutePath);
        visitor.Get($"js/gbook_mark.aspx?id={bh}&mark=1&bh={gb}&type=1");
        site.NewBrowser().Get($"js/gbook_mark.aspx?id={bh}&mark=0&bh={gb}&type=0");
        Assert.Equal(gb + ":1/1", Comment(b.Get("admin/news_check.aspx?bh=" + bh), "Well said " + u));

        // guestbook_del.aspx deletes by comment id and returns to the guestbook list;
        // news_check.aspx deletes with action=del.
        Assert.EndsWith("/admin/guestbook_manage.aspx", b.Get("admin/guestbook_del.aspx?bh=" + gb).Url.AbsolutePath);
        Assert.DoesNotContain("Well said " + u, b.Get("admin/guestbook_manage.aspx").Html);
        Assert.EndsWith("/admin/news_check.aspx", b.Get("admin/news_check.aspx?action=del&bh=" + second).Url.AbsolutePath);
        check = b.Get("admin/news_check.aspx?bh=" + bh);
        Assert.Null(Comment(check, "Well said " + u));
        Assert.Null(Comment(check, "Second " + u));
    }

    [Fact]
    public void A_members_news_waits_for_approval()
    {
        var b = site.AdminBrowser();
        string u = Uid();
        // A category without a sub-category is enough for a member's news.
        string big = Row(b.Post(b.Get("admin/class_manage.aspx"), "Button1", ("TextBox1", "m" + u), ("TextBox5", "分类m" + u)), "m" + u);
        Assert.Equal("/login.aspx", site.NewBrowser().Get("Users/mynews.aspx").Url.AbsolutePath);

        var member = site.Member("nm" + u);
        // The member's form is posted back with the category chosen, and TextBox4 is prefilled
        // with the member's name.
        var form = member.PostBack(member.Get("Users/mynews.aspx"), "DropDownList1", "", ("DropDownList1", big));
        Assert.Equal("nm" + u, form.Value("TextBox4"));
        Assert.Contains("新闻标题未填写", member.Post(form, "Button1", ("TextBox1", "")).Text("Label1"));
        var done = member.Post(form, "Button1", ("TextBox1", "Mine " + u), ("FCKeditor1", "from a member"));
        Assert.EndsWith("/Users/mynews_ok.aspx", done.Url.AbsolutePath);

        var check = b.Get("admin/check_user_news.aspx");
        string bh = Row(check, "Mine " + u);
        Assert.NotNull(bh);
        // The static page is written at once, but the news stays out of the category list until it
        // is approved.
        Assert.True(File.Exists(Articles($"{big}/{bh}.aspx")));
        var list = b.Get("admin/news_manage.aspx?bigclassname=" + big);
        // While news waits, the category list links to the approval page.
        Assert.Contains("check_user_news.aspx", list.Html);
        Assert.Null(Row(list, "Mine " + u));

        // Button1 on the approval page clears the news from the pending grid, after which it is
        // listed in its category.
        Assert.Null(Row(b.Post(check, "Button1"), "Mine " + u));
        list = b.Get("admin/news_manage.aspx?bigclassname=" + big);
        Assert.Equal(bh, Row(list, "Mine " + u));
        Assert.DoesNotContain("check_user_news.aspx", list.Html);
    }

    [Fact]
    public void Short_addresses_reach_category_pages_with_paging_and_the_news_page()
    {
        var b = site.AdminBrowser();
        string u = Uid();
        var (big, sub) = AddClasses(b, "p" + u);
        var form = AddForm(b, big);
        // Adds 41 news to the sub-category, titled P01 to P41 with two-digit numbers.
        for (int i = 1; i <= 41; i++)
            b.Post(form, "Button1", ("TextBox1", $"P{i:00} {u}"), ("DropDownList1", big), ("DropDownList3", sub), ("DropDownList4", "1"), ("FCKeditor1", "x"));
        // P41 is the newest and is the one the list pages link to first.
        string first = Row(b.Get("admin/news_manage.aspx?bigclassname=" + big ), $"P41 {u}");

        // Covers both the category address and the sub-category address under articls; next is the
        // link each page 0 must carry to page 1.
        foreach (var (address, next) in new[] { ($"c{big}p", $"c{big}p1.aspx"), ($"articls/sm{sub}p", $"sm{sub}p1.aspx") })
        {
            var page = b.Get(address + "0.aspx");
            Assert.Contains($"P41 {u}", page.Html);
            // Page 0 shows P41 down to P02, which is 40 items, so page 1 holds only P01.
            Assert.Contains($"P02 {u}", page.Html);
            Assert.DoesNotContain($"P01 {u}", page.Html);
            Assert.Contains($"href=\"/articls/{big}/{sub}/{first}.aspx\"", page.Html);
            Assert.Contains($"href=\"{next}\"", page.Html);
            page = b.Get(address + "1.aspx");
            Assert.Contains($"P01 {u}", page.Html);
            Assert.DoesNotContain($"P02 {u}", page.Html);
        }
        // An unknown category id gives the empty-category text, and an extra from parameter does
        // not change that.
        Assert.Contains("暂时没有相关分类内容", b.Get("c999999p0.aspx").Html);
        Assert.Contains("暂时没有相关分类内容", b.Get("c999999p0.aspx?from=a/b").Html);
        // Short addresses with a non-numeric id, and these other malformed addresses, answer 404.
        foreach (var miss in new[] { "cxp0.aspx", "nsx.aspx", "post/replyx.aspx", "default-.aspx" })
            Assert.Equal(404, b.Get(miss).Status);
        // ns{id}.aspx under the category folder returns the same HTML as news.aspx, even for an
        // anonymous visitor.
        var news = site.NewBrowser().Get($"articls/{big}/ns{first}.aspx");
        Assert.Equal(200, news.Status);
        Assert.Equal(b.Get("articls/news.aspx?bh=" + first).Html, news.Html);
        Assert.Contains(Removed, b.Get("ns999999.aspx").Html);
    }

    [Fact]
    public void Missing_news_addresses_are_filled_in()
    {
        var b = site.AdminBrowser();
        string u = Uid();
        var (big, sub) = AddClasses(b, "u" + u);
        string one = AddNews(b, big, null, "Url " + u), two = AddNews(b, big, sub, "Url2 " + u);
        // News added through news_add.aspx starts with an empty static address.
        Assert.Equal("", b.Get("admin/news_modi.aspx?bh=" + one).Value("TextBox2"));
        var v = site.NewBrowser();
        // The install page fills the address in as ns{id}.aspx inside the category, or inside the
        // sub-category when there is one.
        Assert.Equal("ok", v.Post(v.Get("Install/update_news_url.aspx"), "Button1").Text("Label1"));
        Assert.Equal($"/articls/{big}/ns{one}.aspx", b.Get("admin/news_modi.aspx?bh=" + one).Value("TextBox2"));
        Assert.Equal($"/articls/{big}/{sub}/ns{two}.aspx", b.Get("admin/news_modi.aspx?bh=" + two).Value("TextBox2"));
    }

    [Fact]
    public void Back_office_news_pages_need_the_admin_login()
    {
        var b = site.NewBrowser();
        // Each back-office page requested anonymously, with bh=1 added, redirects to the admin
        // login.
        foreach (var p in new[] { "news_manage", "news_add", "news_modi", "news_del", "search", "class_manage", "news_class_modi",
                     "news_class_del", "news_second_classdel", "class_fresh", "news_second_class_fresh", "guestbook_del", "guestbook_manage", "check_user_news", "news_check" })
            Assert.EndsWith("/admin/get_your_passport.aspx", b.Get("admin/" + p + ".aspx?bh=1").Url.AbsolutePath);
    }
}
