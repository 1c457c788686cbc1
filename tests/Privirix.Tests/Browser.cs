using System.Net;
using System.Text.RegularExpressions;

namespace Privirix.Tests;

/// <summary>A page as the browser got it, with the fields its form would post.</summary>
public sealed class Page
{
    public Uri Url { get; init; }
    public int Status { get; init; }
    public string Html { get; init; }
    public List<KeyValuePair<string, string>> Fields { get; } = new();
    public List<string> Names { get; } = new();

    /// <summary>The form field whose name is the control ID or ends in $ID.</summary>
    public string Name(string id) =>
        Names.FirstOrDefault(n => n == id) ?? Names.FirstOrDefault(n => n.EndsWith("$" + id)) ?? id;

    public string Value(string id) => Fields.LastOrDefault(f => f.Key == Name(id)).Value;

    /// <summary>The text of the element with this id (a Label renders as a span).</summary>
    public string Text(string id)
    {
        var m = Regex.Match(Html, "<(\\w+)[^>]*\\bid=\"([^\"]*_)?" + Regex.Escape(id) + "\"[^>]*>(.*?)</\\1>", RegexOptions.Singleline);
        return m.Success ? WebUtility.HtmlDecode(m.Groups[3].Value) : null;
    }
}

/// <summary>
/// Gets pages and posts their forms back as a browser does: every field of the form with its value,
/// __VIEWSTATE and __EVENTVALIDATION among them, the button pressed, and the cookies.
/// </summary>
public sealed class Browser
{
    readonly HttpClient http;
    readonly CookieContainer cookies = new();
    readonly Uri root;

    public Browser(Uri root)
    {
        this.root = root;
        http = new HttpClient(new HttpClientHandler { CookieContainer = cookies }) { BaseAddress = root, Timeout = TimeSpan.FromMinutes(3) };
    }

    /// <summary>The value of a cookie the site set, or null.</summary>
    public string Cookie(string name) => cookies.GetCookies(root)[name]?.Value;

    public Page Get(string url) => Read(http.GetAsync(url).Result);

    /// <summary>Follows a link on a page: the browser sends that page's address as the Referer.</summary>
    public Page Get(string url, Page from) =>
        Read(http.SendAsync(new HttpRequestMessage(HttpMethod.Get, url) { Headers = { Referrer = from.Url } }).Result);

    /// <summary>Posts the page's form with the button pressed (null: none) and the fields set by control ID.</summary>
    public Page Post(Page page, string button, params (string id, string value)[] fields) =>
        Submit(page, button, fields, Array.Empty<(string, string, byte[])>());

    /// <summary>Posts as __doPostBack(target, argument) does (LinkButton, GridView commands, AutoPostBack).</summary>
    public Page PostBack(Page page, string target, string argument = "", params (string id, string value)[] fields) =>
        Submit(page, null, fields.Concat(new[] { ("__EVENTTARGET", page.Name(target)), ("__EVENTARGUMENT", argument) }).ToArray(), Array.Empty<(string, string, byte[])>());

    /// <summary>Posts the form as multipart, with files for the file inputs (by control ID).</summary>
    public Page Upload(Page page, string button, (string id, string value)[] fields, params (string id, string fileName, byte[] data)[] files) =>
        Submit(page, button, fields, files);

    Page Submit(Page page, string button, (string id, string value)[] fields, (string id, string fileName, byte[] data)[] files)
    {
        var values = page.Fields.ToList();
        foreach (var (id, value) in fields)
        {
            string name = page.Name(id);
            values.RemoveAll(f => f.Key == name);
            values.Add(new(name, value));
        }
        if (button != null) values.Add(new(page.Name(button), "x"));
        string action = Regex.Match(page.Html, "<form[^>]*action=\"([^\"]*)\"").Groups[1].Value;
        var target = new Uri(page.Url, WebUtility.HtmlDecode(action));
        HttpContent content;
        if (files.Length == 0)
        {
            content = new FormUrlEncodedContent(values);
        }
        else
        {
            var multi = new MultipartFormDataContent();
            foreach (var f in values) multi.Add(new StringContent(f.Value ?? ""), f.Key);
            foreach (var (id, fileName, data) in files) multi.Add(new ByteArrayContent(data), page.Name(id), fileName);
            content = multi;
        }
        return Read(http.PostAsync(target, content).Result);
    }

    static Page Read(HttpResponseMessage response)
    {
        var page = new Page
        {
            Url = response.RequestMessage.RequestUri,
            Status = (int)response.StatusCode,
            Html = response.Content.ReadAsStringAsync().Result,
        };
        foreach (Match m in Regex.Matches(page.Html, "<(input|select|textarea)\\b([^>]*)>", RegexOptions.IgnoreCase))
        {
            string attrs = m.Groups[2].Value;
            string name = Attr(attrs, "name");
            if (name == null) continue;
            page.Names.Add(name);
            string tag = m.Groups[1].Value.ToLowerInvariant();
            string type = (Attr(attrs, "type") ?? "text").ToLowerInvariant();
            if (tag == "input")
            {
                if (type is "submit" or "button" or "image" or "file" or "reset") continue;
                if (type is "checkbox" or "radio" && !Regex.IsMatch(attrs, "\\bchecked\\b")) continue;
                page.Fields.Add(new(name, Attr(attrs, "value") ?? (type == "checkbox" ? "on" : "")));
            }
            else if (tag == "textarea")
            {
                int end = page.Html.IndexOf("</textarea>", m.Index + m.Length, StringComparison.OrdinalIgnoreCase);
                page.Fields.Add(new(name, WebUtility.HtmlDecode(page.Html.Substring(m.Index + m.Length, end - m.Index - m.Length)).TrimStart('\r', '\n')));
            }
            else
            {
                int end = page.Html.IndexOf("</select>", m.Index, StringComparison.OrdinalIgnoreCase);
                var options = Regex.Matches(page.Html.Substring(m.Index, end - m.Index), "<option\\b([^>]*)>([^<]*)", RegexOptions.IgnoreCase);
                var chosen = options.FirstOrDefault(o => Regex.IsMatch(o.Groups[1].Value, "\\bselected\\b")) ?? options.FirstOrDefault();
                if (chosen != null) page.Fields.Add(new(name, Attr(chosen.Groups[1].Value, "value") ?? WebUtility.HtmlDecode(chosen.Groups[2].Value)));
            }
        }
        return page;
    }

    static string Attr(string attrs, string name)
    {
        var m = Regex.Match(attrs, "\\b" + name + "=\"([^\"]*)\"", RegexOptions.IgnoreCase);
        return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
    }
}
