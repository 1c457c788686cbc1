/*
 * Provides xUnit tests with a running, installed copy of the site. It copies site/ into a new temp
 * folder, picks three free loopback ports, points the copy's web.config at the database port, and
 * runs start.sh with those ports in its environment. The constructor polls the installer page
 * until it answers, then runs the install wizard, so tests sharing the "site" collection share one
 * installed site. Browser helpers give an anonymous, admin or member session. Dispose kills the
 * server process tree.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace Privirix.Tests;

/// <summary>
/// A copy of the built site/ in a temp folder, started by start.sh on free loopback ports with its own
/// database stand-in, and installed once through the installer page as a user would.
/// </summary>
public sealed class SiteFixture : IDisposable
{
    public const string Admin = "admin";
    public const string AdminPassword = "secret1";

    public string Root { get; }
    public string SiteDir { get; }
    public Uri BaseUrl { get; }
    readonly Process server;

    public SiteFixture()
    {
        Root = FindRoot();
        // A GUID-named folder per fixture keeps separate runs from sharing files.
        string work = Path.Combine(Path.GetTempPath(), "privirix-test-" + Guid.NewGuid().ToString("N"));
        SiteDir = Path.Combine(work, "site");
        CopyDir(Path.Combine(Root, "site"), SiteDir);
        int port = FreePort(), fcgi = FreePort(), db = FreePort();
        string config = Path.Combine(SiteDir, "web.config");
        // The copied connection string is pointed at the same port passed to start.sh as DB_PORT.
        File.WriteAllText(config, File.ReadAllText(config).Replace("127.0.0.1,14330", "127.0.0.1," + db));
        BaseUrl = new Uri($"http://127.0.0.1:{port}/");
        var start = new ProcessStartInfo("bash", Path.Combine(Root, "start.sh"))
        {
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        };
        start.Environment["SITE"] = SiteDir;
        start.Environment["RUN"] = Path.Combine(work, "run");
        start.Environment["PORT"] = port.ToString();
        start.Environment["FCGI_PORT"] = fcgi.ToString();
        start.Environment["DB_PORT"] = db.ToString();
        start.Environment["NOBUILD"] = "1";
        server = Process.Start(start);
        // Empty handlers with BeginOutputReadLine/BeginErrorReadLine keep draining the redirected
        // streams so the child does not stall on a full pipe.
        server.OutputDataReceived += (s, e) => { };
        server.ErrorDataReceived += (s, e) => { };
        server.BeginOutputReadLine();
        server.BeginErrorReadLine();
        try
        {
            WaitForSite();
            Install();
        }
        catch
        {
            // The caller never gets this object when the constructor throws, so the started server
            // is stopped here before rethrowing.
            Dispose();
            throw;
        }
    }

    public Browser NewBrowser() => new Browser(BaseUrl);

    /// <summary>A browser logged in to the CMS back office as the super admin.</summary>
    public Browser AdminBrowser()
    {
        var b = NewBrowser();
        var page = b.Get("admin/get_your_passport.aspx");
        // Uses the credentials Install entered; landing on admin.aspx counts as a successful
        // login.
        page = b.Post(page, "Button1", ("TextBox1", Admin), ("TextBox2", AdminPassword));
        Assert.EndsWith("/admin/admin.aspx", page.Url.AbsolutePath);
        return b;
    }

    /// <summary>A browser logged in as a member, who registers first if new.</summary>
    public Browser Member(string name, string password = "pass123")
    {
        var b = NewBrowser();
        var page = b.Get("resign.aspx");
        // The registration result is ignored, so a name that already exists just falls through to
        // login, which must then set the bh cookie.
        b.Post(page, "Button1", ("TextBox1", name), ("TextBox7", name + "nick"), ("TextBox2", password), ("TextBox4", name + "@mail.example"));
        page = b.Get("login.aspx");
        page = b.Post(page, "Button1", ("TextBox1", name), ("TextBox2", password));
        Assert.NotNull(b.Cookie("bh"));
        return b;
    }

    void Install()
    {
        var b = NewBrowser();
        var page = b.Get("Install/install.aspx");
        page = b.Post(page, "StartNextButton");
        page = b.Post(page, "FinishButton", ("TextBox1", Admin), ("TextBox2", AdminPassword));
        Assert.Contains("安装成功", page.Html);
    }

    void WaitForSite()
    {
        var b = NewBrowser();
        // Retries every 500 ms for up to 180 seconds; an AggregateException from the request is
        // treated as not up yet.
        var until = DateTime.Now.AddSeconds(180);
        while (true)
        {
            try
            {
                if (b.Get("Install/install.aspx").Status == 200) return;
            }
            catch (AggregateException) { }
            // Also gives up as soon as the server process has exited.
            if (DateTime.Now > until || server.HasExited) throw new Exception("the site did not start");
            Thread.Sleep(500);
        }
    }

    static string FindRoot()
    {
        var dir = new DirectoryInfo(AppContext.BaseDirectory);
        while (!File.Exists(Path.Combine(dir.FullName, "Privirix.sln"))) dir = dir.Parent;
        return dir.FullName;
    }

    static void CopyDir(string from, string to)
    {
        // Paths map by replacing the source prefix, e.g. Root/site/admin becomes work/site/admin.
        foreach (var d in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
            Directory.CreateDirectory(d.Replace(from, to));
        // Creates the target even when site/ has no subfolders.
        Directory.CreateDirectory(to);
        foreach (var f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            File.Copy(f, f.Replace(from, to));
    }

    static int FreePort()
    {
        // Port 0 lets the OS pick a free port, which is read back and released.
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    public void Dispose()
    {
        // Kill(true) also ends processes started by start.sh, not just bash.
        if (!server.HasExited) server.Kill(true);
        server.WaitForExit(10000);
    }
}

/// <summary>
/// xUnit builds one SiteFixture for all test classes marked [Collection("site")].
/// </summary>
[CollectionDefinition("site")]
public sealed class SiteCollection : ICollectionFixture<SiteFixture> { }
