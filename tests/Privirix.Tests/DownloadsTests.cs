/*
 * Exercises the download admin: categories and sub-categories with their folders, downloads with
 * uploaded files, the pages and lists visitors read, regeneration, the points a member pays and
 * the login checks. AddCategory reads category ids from the list table. AddDownload posts back the
 * category, uploads the file so its URL lands in TextBox8, and saves only after that, because the
 * saved page fields carry the URL forward. Dir builds paths under site.SiteDir/downloads, where
 * folders are named by category id, so tests can check generated files directly. Tests that assert
 * on rendered names call UseTemplate first.
 */
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace Privirix.Tests;

[Collection("site")]
public class DownloadsTests
{
    readonly SiteFixture site;
    public DownloadsTests(SiteFixture site) => this.site = site;

    /// <summary>Sets the download page template (template_manage.aspx) to show the download's name and text.</summary>
    static void UseTemplate(Browser b) => b.Post(b.Get("admin/template_manage.aspx"), "Button2", ("Textarea2", "<b>E_name</b>E_infor"));

    /// <summary>
    /// For example, Dir("7", "9") gives SiteDir/downloads/7/9.
    /// </summary>
    string Dir(params string[] parts) => Path.Combine(new[] { site.SiteDir, "downloads" }.Concat(parts).ToArray());

    /// <summary>Adds a top category (and a sub-category under it when sub is given); returns their ids.</summary>
    static (string cat, string sub) AddCategory(Browser b, string name, string sub = null)
    {
        var page = b.Get("admin/dclass_manage.aspx");
        // TextBox2 is the category's name in the table and TextBox7 its display name. The new id
        // is read from the row that starts with the id and the name.
        page = b.Post(page, "Button2", ("TextBox2", name), ("TextBox7", name + "名"));
        string cat = Regex.Match(page.Html, $"<td>(\\d+)</td><td>{name}</td>").Groups[1].Value;
        Assert.NotEqual("", cat);
        if (sub == null) return (cat, null);
        // The sub-category's row shows its parent's display name (name + "名") before its own name,
        // and the match relies on that layout.
        page = b.Post(page, "Button5", ("DropDownList2", cat), ("TextBox8", sub), ("TextBox9", sub + "名"));
        return (cat, Regex.Match(page.Html, $"<td>(\\d+)</td><td>{name}名</td><td>{sub}</td>").Groups[1].Value);
    }

    /// <summary>Adds a download through downloads_add.aspx, with an uploaded file; returns its id and the file URL.</summary>
    static (string bh, string file) AddDownload(Browser b, string name, string cat, string sub = null)
    {
        var page = b.Get("admin/downloads_add.aspx");
        // DropDownList1 posts back on change, so the later posts start from a page built for that
        // category.
        page = b.PostBack(page, "DropDownList1", "", ("DropDownList1", cat));
        // The upload must report success. TextBox8 then holds the file URL, and the save below
        // reads it from the page fields.
        page = b.Upload(page, "Button2", new[] { ("TextBox1", name) }, ("myfile", name + ".zip", Encoding.UTF8.GetBytes("zip of " + name)));
        Assert.Equal("文件上传成功", page.Text("Label1"));
        string file = page.Value("TextBox8");
        // DropDownList3 is "1" only when a sub-category is chosen, and DropDownList2 is added only
        // then. The apostrophe in the body checks that quoting survives.
        var fields = new List<(string, string)> { ("TextBox1", name), ("DropDownList3", sub == null ? "0" : "1"), ("TextBox4", "Dev Co"), ("FCKeditor1", "<p>it's</p>") };
        if (sub != null) fields.Add(("DropDownList2", sub));
        page = b.Post(page, "Button1", fields.ToArray());
        Assert.EndsWith("/admin/downloads_manage.aspx", page.Url.AbsolutePath);
        return (Regex.Match(page.Html, $"<td>(\\d+)</td><td>{name}</td>").Groups[1].Value, file);
    }

    [Fact]
    public void Categories_and_sub_categories_are_added_renamed_and_deleted_with_their_folders()
    {
        var b = site.AdminBrowser();
        var (cat, sub) = AddCategory(b, "dlcatA", "dlsubA");
        // Each level gets a folder named by its id.
        Assert.True(Directory.Exists(Dir(cat, sub)));

        var page = b.Get("admin/downloads_class_modi.aspx?bh=" + cat);
        Assert.Equal("dlcatA名", page.Value("TextBox1"));
        page = b.Post(page, "Button1", ("TextBox2", "改名A"));
        // The row lists id, name and new display name, so only the display name changed.
        Assert.Matches($"<td>{cat}</td><td>dlcatA</td><td>改名A</td>", page.Html);

        page = b.Get("admin/download_small_classmodi.aspx?bh=" + sub);
        Assert.Equal("dlsubA名", page.Value("TextBox1"));
        Assert.Equal(cat, page.Value("DropDownList1"));
        page = b.Post(page, "Button1", ("TextBox2", "子改名A"));
        Assert.Matches($"<td>{sub}</td><td>改名A</td><td>dlsubA</td><td>子改名A</td>", page.Html);

        // Deleting the sub-category removes its folder.
        b.Get($"admin/download_small_class_del.aspx?bigclassname={cat}&smallclassname={sub}&bh={sub}");
        Assert.False(Directory.Exists(Dir(cat, sub)));
        Assert.DoesNotContain("子改名A", b.Get("admin/dclass_manage.aspx").Html);
        // A second sub-category checks that deleting the top category also removes its
        // sub-categories' rows and the whole folder.
        b.Post(b.Get("admin/dclass_manage.aspx"), "Button5", ("DropDownList2", cat), ("TextBox8", "dlsubA2"), ("TextBox9", "dlsubA2名"));
        page = b.Get($"admin/downloads_class_del.aspx?bh={cat}&filename={cat}");
        Assert.EndsWith("/admin/dclass_manage.aspx", page.Url.AbsolutePath);
        Assert.False(Directory.Exists(Dir(cat)));
        Assert.DoesNotContain("改名A", page.Html);
        Assert.DoesNotContain("dlsubA2", page.Html);
    }

    [Fact]
    public void Category_forms_refuse_empty_names_and_an_existing_folder()
    {
        var b = site.AdminBrowser();
        var (cat, _) = AddCategory(b, "dlcatB");
        var page = b.Get("admin/dclass_manage.aspx");
        Assert.Equal("下载分类名称不许为空!", b.Post(page, "Button2", ("TextBox2", ""), ("TextBox7", "x")).Text("Label1"));
        Assert.Equal("下载分类名称不许为空!", b.Post(page, "Button5", ("DropDownList2", cat), ("TextBox8", "s"), ("TextBox9", "")).Text("Label1"));
        // Category folders are named by id, so a new category named after an existing id is
        // refused as an existing folder.
        Assert.Equal("已存在此分类的文件夹或分类!", b.Post(page, "Button2", ("TextBox2", cat), ("TextBox7", "x")).Text("Label1"));
        page = b.Get("admin/downloads_class_modi.aspx?bh=" + cat);
        Assert.Equal("新的分类名称(文件夹名)不能为空", b.Post(page, "Button1", ("TextBox2", "")).Text("Label1"));
    }

    [Fact]
    public void Download_is_added_with_its_file_and_shown_on_its_pages()
    {
        var b = site.AdminBrowser();
        UseTemplate(b);
        var (cat, sub) = AddCategory(b, "dlcatC", "dlsubC");
        var (bh, file) = AddDownload(b, "ToolC", cat, sub);
        // The upload lands under /upload/downloads/ and is served back as the exact bytes sent.
        Assert.StartsWith("/upload/downloads/", file);
        Assert.Equal("zip of ToolC", site.NewBrowser().Get(file.TrimStart('/')).Html);

        var visitor = site.NewBrowser();
        string page = visitor.Get($"downloads/{cat}/{sub}/{bh}.aspx").Html;
        Assert.Contains("<b>ToolC</b><p>it's</p>", page);
        // The same page is reachable by several addresses. EndsWith lets these responses carry
        // extra content before the generated page.
        Assert.EndsWith(page, visitor.Get("downloads/downloads.aspx?bh=" + bh).Html);
        Assert.EndsWith(page, visitor.Get($"ds{bh}.aspx").Html);
        Assert.EndsWith(page, visitor.Get($"news/ds{bh}.aspx").Html);
        // The list pages by category and by sub-category link to /ds{bh}.aspx, and a category id
        // with no downloads lists none.
        foreach (var list in new[] { $"dsbg{cat}p1.aspx", $"dssm{sub}p1.aspx", $"downloads/dsbg{cat}p1.aspx" })
            Assert.Contains($"<a href=\"/ds{bh}.aspx\">ToolC</a>", visitor.Get(list).Html);
        Assert.DoesNotContain("ToolC", visitor.Get("dsbg99999p1.aspx").Html);
    }

    [Fact]
    public void Download_is_edited_moved_to_a_sub_category_and_deleted()
    {
        var b = site.AdminBrowser();
        var (cat, sub) = AddCategory(b, "dlcatD", "dlsubD");
        var (bh, file) = AddDownload(b, "ToolD", cat);
        // Without a sub-category the page lies directly in the category folder.
        Assert.True(File.Exists(Dir(cat, bh + ".aspx")));

        var page = b.Get("admin/downloads_modi.aspx?bh=" + bh);
        Assert.Equal("此下载不包含二级分类", page.Text("Label1"));
        Assert.Equal(("ToolD", "Dev Co", file), (page.Value("TextBox1"), page.Value("TextBox4"), page.Value("TextBox8")));
        // Moving to the sub-category must delete the old page and write a new one in the
        // sub-category folder.
        page = b.Post(page, "Button1", ("TextBox1", "ToolD2"), ("DropDownList3", "1"), ("DropDownList2", sub), ("FCKeditor1", "<p>say &quot;hi&quot;</p>"));
        Assert.EndsWith("/admin/downloads_manage.aspx", page.Url.AbsolutePath);
        Assert.Contains($"<td>{bh}</td><td>ToolD2</td>", page.Html);
        Assert.False(File.Exists(Dir(cat, bh + ".aspx")));
        Assert.True(File.Exists(Dir(cat, sub, bh + ".aspx")));
        Assert.Contains("ToolD2", site.NewBrowser().Get($"dssm{sub}p1.aspx").Html);
        var modi = b.Get("admin/downloads_modi.aspx?bh=" + bh);
        Assert.Contains("原分类:" + sub, modi.Text("Label1"));
        // Browser HTML-decodes field values, so the stored body reads back with plain quotes.
        Assert.Equal("<p>say \"hi\"</p>", modi.Value("FCKeditor1"));

        // The delete link carries more query than bh. Its href is HTML-encoded, so it is decoded
        // before use.
        string del = System.Net.WebUtility.HtmlDecode(Regex.Match(page.Html, $"href=\"(downloads_del.aspx\\?bh={bh}&[^\"]*)\"").Groups[1].Value);
        page = b.Get("admin/" + del);
        Assert.DoesNotContain("ToolD2", page.Html);
        Assert.False(File.Exists(Dir(cat, sub, bh + ".aspx")));
        // With the row gone, the visitor page shows a data error instead of the download.
        Assert.Contains("There is no row at position 0.", site.NewBrowser().Get($"ds{bh}.aspx").Html);
    }

    [Fact]
    public void Sub_category_pages_are_regenerated()
    {
        var b = site.AdminBrowser();
        UseTemplate(b);
        var (cat, sub) = AddCategory(b, "dlcatE", "dlsubE");
        var (bh1, _) = AddDownload(b, "ToolE1", cat, sub);
        var (bh2, _) = AddDownload(b, "ToolE2", cat, sub);
        File.Delete(Dir(cat, sub, bh1 + ".aspx"));
        File.Delete(Dir(cat, sub, bh2 + ".aspx"));
        // Regenerating the sub-category must recreate both deleted pages from the current
        // template.
        b.Get($"admin/download_small_class_fresh.aspx?bigclassname={cat}&smallclassname={sub}");
        Assert.Contains("<b>ToolE1</b><p>it's</p>", File.ReadAllText(Dir(cat, sub, bh1 + ".aspx")));
        Assert.Contains("<b>ToolE2</b>", File.ReadAllText(Dir(cat, sub, bh2 + ".aspx")));
    }

    [Fact]
    public void Member_pays_five_points_per_download_and_is_refused_without_enough()
    {
        var admin = site.AdminBrowser();
        var (cat, _) = AddCategory(admin, "dlcatF");
        var (bh, _) = AddDownload(admin, "ToolF", cat);

        // A visitor without a login is sent to login with returl pointing at the download's page.
        var page = site.NewBrowser().Get("js/download_check.aspx?bh=" + bh);
        Assert.EndsWith("/login.aspx", page.Url.AbsolutePath);
        Assert.Equal($"?returl=/downloads/{cat}/{bh}.aspx", page.Url.Query);

        var member = site.Member("dlmemberF");
        Assert.Equal("100", member.Cookie("money"));
        int served = 0;
        // Each download served costs 5 points of the 100 in the money cookie. The loop ends at the
        // first response that is not the file.
        while ((page = member.Get("js/download_check.aspx?bh=" + bh)).Html == "zip of ToolF")
        {
            served++;
            Assert.Equal((100 - 5 * served).ToString(), member.Cookie("money"));
        }
        // After 19 downloads 5 points remain, and the 20th is still refused, so a balance of
        // exactly 5 is not enough.
        Assert.Equal(19, served);
        Assert.EndsWith("/login.aspx", page.Url.AbsolutePath);
    }

    [Fact]
    public void Admin_pages_need_a_login_and_the_add_form_checks_its_input()
    {
        var anon = site.NewBrowser();
        foreach (var p in new[] { "dclass_manage", "downloads_class_modi", "download_small_classmodi", "downloads_class_del", "download_small_class_del",
                     "download_small_class_fresh", "downloads_add", "downloads_modi", "downloads_del", "downloads_manage" })
            Assert.EndsWith("/admin/get_your_passport.aspx", anon.Get($"admin/{p}.aspx?bh=1").Url.AbsolutePath);

        var b = site.AdminBrowser();
        var page = b.Get("admin/downloads_add.aspx");
        Assert.Equal("上传文件不能为空", b.Post(page, "Button2").Text("Label1"));
        // An .exe upload is refused and leaves TextBox8 empty.
        page = b.Upload(page, "Button2", new (string, string)[0], ("myfile", "bad.exe", new byte[] { 1 }));
        Assert.Equal("上传文件出错,请查看是否有上传相关后缀名文件的权限", page.Text("Label1"));
        Assert.Equal("", page.Value("TextBox8"));
        string f1 = b.Upload(page, "Button2", new (string, string)[0], ("myfile", "one.zip", new byte[] { 1 })).Value("TextBox8");
        string f2 = b.Upload(page, "Button2", new (string, string)[0], ("myfile", "two.zip", new byte[] { 2 })).Value("TextBox8");
        Assert.NotEqual(f1, f2);
        // f1 starts with "/", so appending it to SiteDir reaches the stored file. Two uploads get
        // distinct URLs.
        Assert.Equal(new byte[] { 1 }, File.ReadAllBytes(site.SiteDir + f1));
        // Saving with an empty name still redirects to the manage list.
        page = b.Post(page, "Button1", ("TextBox1", ""));
        Assert.EndsWith("/admin/downloads_manage.aspx", page.Url.AbsolutePath);
    }
}
