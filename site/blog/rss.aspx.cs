/*
 * Builds an RSS 2.0 document as one string and writes it as the response body. Page_Load calls
 * GetRSS, which lists guestbook entries when the type query value is "gbook" and blog posts
 * otherwise, optionally narrowed by a bid value. Each item's title is escaped by Format and its
 * body is wrapped by CData so it can sit inside a CDATA section.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemBlogBll;
using Privirix.SystemBlogModel;
using System.Collections.Generic;
using System.Text;
public class RssFeed : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.ContentType = "text/xml";
        Response.Write(GetRSS());
    }
    public string GetRSS()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
        sb.Append("<rss version=\"2.0\">");
        sb.Append("<channel>");
        sb.Append("<title>Almetra Blog | 免费开源的Asp.net博客</title>");
        // The channel link is built from SERVER_NAME, so it follows whatever host name the request
        // arrived on.
        sb.Append("<link>http://" + Request.ServerVariables["SERVER_NAME"] + "</link> ");
        sb.Append("<description>Almetra Blog | 免费开源的博客</description> ");
        sb.Append("<copyright>Copyright 2008</copyright> ");
        blog_system_api api = new blog_system_api();
       
        // The comparison is exact and case-sensitive, so any other value, or no type parameter at
        // all, produces the post feed.
        if (Request.QueryString["type"] == "gbook")
        {
            //留言本
            List<almetra_blog_gbook> gbook = new List<almetra_blog_gbook>();
            api.list_blog_guestbook(gbook);
            foreach (almetra_blog_gbook o in gbook)
            {
                sb.Append("<item>");
                // The slash and apostrophe markers are read back first; every other "&" is
                // stripped before Format runs, so the title never carries an escaped ampersand.
                sb.Append("<title>" + Format(o.username.Replace("&quot;", "/").Replace("&qapos;", "'").Replace("&", "")) + "</title>");
                // The item link is a fixed prefix, then the id, then the "html" app setting; for
                // example, id 12 with a setting of ".html" ends in "/blog/12.html".
                sb.Append("<link>http://www.blog.example/blog/" + o.id + "" + System.Configuration.ConfigurationManager.AppSettings["html"].ToString() + "</link>");
                // 留言写入时"/"存为&quot;,"'"存为&qapos;,这里还原
                sb.Append("<description><![CDATA[" + CData(o.content.Replace("&nbsp;", "").Replace("&quot;", "/").Replace("&qapos;", "'")) + "]]></description>");
                sb.Append("<PubDate>" + o.time + "</PubDate>");
                sb.Append("</item>");
            }
        }
        else
        {
            //文章
            List<almetra_blog_news> news = new List<almetra_blog_news>();
            // An empty or absent bid lists all posts. Otherwise Convert.ToInt32 parses it and
            // throws FormatException on non-numeric text.
            if (Request.QueryString["bid"] == "" || Request.QueryString["bid"] == null)
            {
                api.list_blog_news(news);
            }
            else
            {
                api.list_blog_news(news, Convert.ToInt32(Request.QueryString["bid"]));
            }
            foreach (almetra_blog_news o in news)
            {
                sb.Append("<item>");
                sb.Append("<title>" + Format(o.title.Replace("&", "")) + "</title>");
                sb.Append("<link>http://www.blog.example/blog/" + o.bh + "" + System.Configuration.ConfigurationManager.AppSettings["html"].ToString() + "</link>");
                sb.Append("<description><![CDATA[" + CData(o.content.Replace("&nbsp;", "")) + "]]></description>");
                sb.Append("<PubDate>" + o.time + "</PubDate>");
                sb.Append("</item>");
            }
        }
        sb.Append("</channel>");
        sb.Append("</rss>");
        return sb.ToString();
    }
    public string Format(object input)
    {
        string tmp = input.ToString();

        // These characters need to be changed
        tmp = tmp.Replace("&", "&amp;");
        tmp = tmp.Replace("\"", "&quot;");
        tmp = tmp.Replace("'", "&apos;");
        tmp = tmp.Replace("<", "&lt;");
        tmp = tmp.Replace(">", "&gt;");

        return tmp;

    }
    private static string CData(string s)
    {
        // A literal "]]>" would close the section early. Splitting it ends one section after "]]"
        // and opens another holding ">", so the parsed text is unchanged.
        return s.Replace("]]>", "]]]]><![CDATA[>");
    }
    public static string Left(string str, int L)
    {
        string retStr = str;
        // Strings of length L or less are returned as is. Longer ones are cut to L characters plus
        // "...", so "abcdef" with L = 3 gives "abc...".
        if (str.Length > L)
        {
            retStr = str.Substring(0, L) + "...";
        }
        return retStr;
    }
}
