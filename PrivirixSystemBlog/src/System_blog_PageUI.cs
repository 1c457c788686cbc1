/*
 * Builds two complete XHTML pages as strings for one blog owner: a paged post listing (which can
 * be narrowed by category, search text or tag) and a single-article page with its comments and a
 * comment form. Each build method loads the owner's settings and posts through System_blog and
 * blog_system_api, appends the header, main column and sidebar to one StringBuilder, and stores
 * the finished builder in default_template or articls_template. The get_* helpers each take that
 * same builder, append their section and return it, so the order of calls is the order of the
 * markup. Some helpers also write to the database: the get_hits overloads add one to a visit
 * counter each time a page is built. opFormat turns stored entity text back into markup, while
 * opFormatsmiles encodes comment text and then swaps emoticon codes for images.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Net;
//model
using Privirix.SystemBlogModel;//model
using Privirix.SystemCmsModel;//model
using Privirix.SystemCmsBLL;
using Privirix.SystemBase;
using Privirix.ISystemBase;
using System.Text.RegularExpressions;
namespace Privirix.SystemBlog
{
    /// <summary>
    /// 此处为各个模块快的通用页面界面,唯一的注意点是调用的SQL语句和html代码有所区别
    /// </summary>
    public class System_blog_PageUI : ISystemBlog_PageUI
    {
        /// <summary>
        /// Holds the most recent listing page. It stays null until Blog_Default_Build has run, and
        /// each call replaces it with a new builder rather than appending.
        /// </summary>
        public System.Text.StringBuilder default_template;
        /// <summary>
        /// Holds the most recent article page. It is assigned only as the last step of
        /// Blog_Articls_Build, so a build that throws leaves the previous value in place.
        /// </summary>
        public System.Text.StringBuilder articls_template;

        /// <summary>
        /// Passes every argument except server_name on to the six-argument overload.
        /// </summary>
        public void Blog_Default_Build(string bh, string blogpage, string bigclassname, string action, string tag, string search_text, string server_name)
        {
            Blog_Default_Build(bh, blogpage, bigclassname, action, tag, search_text);
        }

        /// <summary>
        /// Whose blog is shown comes from SQLHelper.username, not from any parameter. blogpage is a
        /// zero-based page index. bigclassname, action plus search_text, and action plus tag each
        /// replace the default post list with a filtered one.
        /// </summary>
        public void Blog_Default_Build(string bh,string blogpage,string bigclassname,string action,string tag,string search_text)
        {

          // A new SQLHelper is created here only to read its username field, which picks the blog
          // for every query below.
          SQLHelper helper=new SQLHelper();
           string username=helper.username;
                           //初始化设置
            almetra_blog_information sbi = new almetra_blog_information();

            blog_system_api bsa = new blog_system_api();
            System_blog sb = new System_blog();


            List<almetra_blog_gbook> gblist = new List<almetra_blog_gbook>();
            // Guestbook entries for this user, used only by the sidebar's latest-comments block.
            gblist = bsa.list_blog_guestbook(gblist, username);


            List<almetra_blog_news> bloglist = new List<almetra_blog_news>();
            // Starts with every post by this user. It is replaced further down when a category,
            // search or tag filter applies.
            bloglist = bsa.list_blog_news(bloglist, username);

            sbi.username = username;
            sb.get_blog_information(sbi);
            //主页基础信息
            string css = sbi.css;
            string title = sbi.title;
            // opFormat turns stored entities such as &lt; back into characters, so the title and
            // description can carry markup into the page.
            title = opFormat(title);
            string infor = opFormat(sbi.infor);
            string gonggao = sbi.gonggao;
            string friend = opFormat(sbi.friend);
            string opentime = sbi.opentime.ToString();
            DateTime opentimetoday = Convert.ToDateTime(opentime);
            int number = sbi.number;
            int sideshow = sbi.sideshow;
            int gbook_number = sbi.gbook_number;
            // Keeps the configured page size. number is clamped to the post count below for the
            // page-count calculation, but the paging loop needs the original size to work out each
            // page's first index.
            int newnumber = number;

            int top_logo_show = sbi.top_logo_show;

            //关于page计算的整数
            int pagecon = 1;
            int page = 0;
            // Maximum excerpt length handed to get_part for posts that are not headlines.
            int left = sbi.left_cut;

            //关于分页方式切换
            if (!string.IsNullOrEmpty(blogpage))
            {
                // Throws FormatException if blogpage is not an integer. An empty or null value
                // keeps page 0, the first page.
                page = Convert.ToInt32(blogpage);
            }


            //将要被调用的东西
            StringBuilder builder = new StringBuilder();

            builder.Append("<!DOCTYPE html PUBLIC \" -//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\"><html xmlns=\"http://www.w3.org/1999/xhtml\" >");
            // The base href makes every relative link and image path below resolve under /blog/.
            builder.Append("<head runat=\"server\"><base href=\"/blog/\" />");
            builder.Append("<title>" + title + " | " + infor + " Almetra-blog| ASP.NET BLOG系统</title>");
            builder.Append("<meta name=\"keywords\" content=\"Almetra Blog\" /><meta name=\"description\" content=\"" + infor + "\" /><meta name=\"robots\" content=\"index,follow\" />");
            builder.Append("<link href=\"css/" + css + "\" rel=\"stylesheet\" type=\"text/css\" />");
            // The whole page is one form, so the sidebar's Text1 box and submit button post to
            // default.aspx?action=search.
            builder.Append("</head><body><form id=\"form1\"  action=\"default.aspx?action=search\" method=\"post\">");


            builder.Append("<div class=\"main_body\"><div class=\"main_title\">");
            builder.Append("<div class=\"main_logo\">");

            // Convert.ToBoolean on an int is true for any nonzero value, so any setting other than
            // 0 shows the logo.
            if (Convert.ToBoolean(top_logo_show) == true)
            {
                builder.Append("<img src=\"images/logo.gif\" border=\"0\">");

            }
           builder.Append("</div>");
            builder.Append("<div class=\"blog_main_title\">" + title + "</div><div class=\"blog_main_infor\">" + infor + "</div><div class=\"blog_main_admin\"> <a href=\"resign.aspx\"><span class=\"blog_main_admin_font\">注册</span></a>  <a href=\"login.aspx?returl=default.aspx\"><span class=\"blog_main_admin_font\">登录</span></a>  <a href=\"admin\"><span class=\"blog_main_admin_font\">新文章</span></a> <a href=\"rss.aspx\"><span class=\"blog_main_admin_font\">订阅</span></a> <a href=\"default.aspx\"><span class=\"blog_main_admin_font\">首页</span></a> <a href=\"guestbook.aspx\"><span class=\"blog_main_admin_font\">留言本</span></a> <a href=\"admin/default.aspx\"><span class=\"blog_main_admin_font\">管理</span></a> </div></div>");
            builder.Append("<div class=\"main\">");
            builder.Append("<div class=\"main_content\" id=\"a\">"); //2-1
        

            //内容循环代码比较长
            //分类blog
            //种类
            if (!string.IsNullOrEmpty(bigclassname))
            {
                // Category filter. bigclassname must parse as an integer or Convert.ToInt32
                // throws.
                bloglist.Clear();
                bloglist = bsa.list_blog_news(bloglist, Convert.ToInt32(bigclassname), username);
            }

            // The filters are applied in order: category, then search, then tag. When more than
            // one applies, the last one replaces the list from the earlier ones.
            if (action == "search")
            {
                bloglist.Clear();
                bloglist = bsa.list_blog_news(bloglist, search_text, true,username);

            }
            //TAG查询
            if (action == "tag")
            {
                bloglist.Clear();
                // The string literal "tag" selects the tag overload of list_blog_news, as distinct
                // from the search overload that takes a bool.
                bloglist = bsa.list_blog_news(bloglist, tag, "tag", username);
            }



            int i;
            //分页值
            int count = bloglist.Count;

            //SQL查询数量
            string countsql = "select count(*) as count from almetra_blog_gbook where belong='" + sql_quote(username) + "'";
            bsa.get_count(countsql);

            string countsqlnews = "select count(*) as count from almetra_blog_news where author='" + sql_quote(username) + "'";
            bsa.get_count(countsqlnews);

            // Works out pagecon, the number of pages. If there are fewer or as many posts as the
            // page size, there is one page and number is cut down to count. Otherwise the result
            // is rounded up: count 23 with size 10 gives 23/10+1 = 3, and count 20 with size 10
            // gives 2. A page size of 0 with at least one post reaches count % number and throws
            // DivideByZeroException.
            if (number > count)
            {
                pagecon = 1;
                number = count;
            }
            else if (number == count)
            {
                pagecon = 1;
                number = count;
            }

            else if (count % number > 0)
            {
                if (number == 1)
                {
                    pagecon = count / number;
                }
                else
                {
                    pagecon = (count / number) + 1;
                }
            }
            else
            {
                pagecon = count / number;
            }

            // Keeps the number of sidebar "latest" links within the number of posts in the current
            // list.
            if (sideshow >= count)
            {
                sideshow = count;
            }

            if (gbook_number >= count)
            {
                gbook_number = count;
            }


            if (count > 0)
            {
                // Shows posts newnumber*page up to, but not including, newnumber*page+newnumber,
                // and stops early at count. For example, page 2 with a size of 10 shows indexes 20
                // to 29. A page past the end shows nothing, because the start index is already at
                // or beyond count.
                for (i = newnumber * page; i < count && i < newnumber * page + newnumber; i++)
                {
                    //头条文章设置
                    builder.Append("<div class=\"content_all\">");



                    //头条文章
                    if (bloglist[i].ordertype == 1)
                    {
                        // Headline posts (ordertype 1) get highlighted date classes and a bold
                        // title, and they have no excerpt block. Every link goes to s{bh}.aspx.
                        builder.Append("<div class=\"content_title_all\"><div class=\"content_title\"><div class=\"year-highlight\">" + bloglist[i].time.Year + "-" + bloglist[i].time.Month + "<div class=\"day-highlight\">" + bloglist[i].time.Day + "</div></div><a href=\"s" + bloglist[i].bh.ToString() + ".aspx\"><span class=\"content_title_font\"><strong>");
                        builder.Append(opFormat(bloglist[i].title));
                        builder.Append("</strong></span></a></div>");
                        builder.Append("<div class=\"content_time\">");
                        builder.Append("<img src=\"images/weather/" + bloglist[i].weather.ToString() + ".png\" alt=\"博主天气\"/> <img src=\"images/level/level" + bloglist[i].level.ToString() + ".gif\" alt=\"博客LEVEL" + bloglist[i].level.ToString() + "\"/> 作者: " + bloglist[i].author + " 发布时间: " + bloglist[i].time.ToString() + "");
                        builder.Append("</div></div>");
                        builder.Append("<div class=\"content_admin\">");

                        // Looks up the category's display name once for each post shown, which
                        // costs one query per post.
                        almetra_blog_bigclassname bigclass = new almetra_blog_bigclassname();
                        bigclass.bh = bloglist[i].bigclassname;
                        bsa.blog_class_get(bigclass);

                        // The headline's category link carries username as well as bigclassname.
                        // The non-headline link below carries only bigclassname.
                        builder.Append("<a href=\"?username=" + username + "&bigclassname=" + bloglist[i].bigclassname + "\"><span class=\"content_admin_font\">" + bigclass.chinesename + "</span></a> | 阅读: <a href=\"" + bloglist[i].bh.ToString() + ".aspx\"><span class=\"content_admin_font\">" + bloglist[i].hits.ToString() + "</span></a> <a href=\"s" + bloglist[i].bh.ToString() + ".aspx\"><span class=\"content_admin_font\">固定连接</span></a> 分数: " + bloglist[i].good.ToString() + " 评分: " + bloglist[i].people.ToString() + "");

                        //评分趋势
                        if (bloglist[i].good > 0)
                        {
                            // A score above zero shows the up arrow. Zero or a negative score
                            // shows the down arrow.
                            builder.Append(" <img src=\"images/rateup.gif\" alt=\"评分趋势:好评如潮\"> ");
                        }
                        else
                        {
                            builder.Append(" <img src=\"images/ratedown.gif\" alt=\"评分趋势:恶评如潮\"> ");
                        }
                        builder.Append("</div>");


                        builder.Append("</div>");
                        //非头条文章
                    }
                    else
                    {
                        // Post that is not a headline: plain date classes, a title that is not
                        // bold, and an excerpt block.
                        builder.Append("<div class=\"content_title_all\"><div class=\"content_title\"><div class=\"year\">" + bloglist[i].time.Year + "-" + bloglist[i].time.Month + "<div class=\"day\">" + bloglist[i].time.Day + "</div></div><a href=\"s" + bloglist[i].bh.ToString() + ".aspx\"><span class=\"content_title_font\">");
                        builder.Append(opFormat(bloglist[i].title));
                        builder.Append("</span></a></div>");
                        builder.Append("<div class=\"content_time\">");
                        builder.Append("<img src=\"images/weather/" + bloglist[i].weather.ToString() + ".png\" alt=\"博主天气\"/> <img src=\"images/level/level" + bloglist[i].level.ToString() + ".gif\" alt=\"博客LEVEL" + bloglist[i].level.ToString() + "\"/> 作者: " + bloglist[i].author + " 发布时间: " + bloglist[i].time.ToString() + "");
                        builder.Append("</div></div>");
                        builder.Append("<div class=\"content_infor\">");
                        // get_part shortens long content at a line break or at left characters,
                        // removes most tags and adds a read-all link. Content that is already
                        // short enough is passed through as it is.
                        builder.Append(get_part(bloglist[i].content, left,bloglist[i].bh));
                        builder.Append("</div>");
                        builder.Append("<div class=\"content_admin\">");

                        almetra_blog_bigclassname bigclass = new almetra_blog_bigclassname();
                        bigclass.bh = bloglist[i].bigclassname;
                        bsa.blog_class_get(bigclass);

                        builder.Append("<a href=\"?bigclassname=" + bloglist[i].bigclassname + "\"><span class=\"content_admin_font\">" + bigclass.chinesename + "</span></a> | 阅读: <a href=\"" + bloglist[i].bh.ToString() + ".aspx\"><span class=\"content_admin_font\">" + bloglist[i].hits.ToString() + "</span></a> <a href=\"s" + bloglist[i].bh.ToString() + ".aspx\"><span class=\"content_admin_font\">固定连接</span></a> 分数: " + bloglist[i].good.ToString() + " 评分: " + bloglist[i].people.ToString() + "");

                        //评分趋势
                        if (bloglist[i].good > 0)
                        {
                            builder.Append(" <img src=\"images/rateup.gif\" alt=\"评分趋势:好评如潮\"> ");
                        }
                        else
                        {
                            builder.Append(" <img src=\"images/ratedown.gif\" alt=\"评分趋势:恶评如潮\"> ");
                        }

                        builder.Append("</div>");

                        builder.Append("</div>");
                    }



                }

            }
            else
            {

                // Shown when the active filter, or the user's whole post list, has no entries.
                builder.Append("<div class=\"content_all\">暂时没有相关内容</div>");

            }

            int pre;
            int next;

            //首页特殊
            if (page == 0)
            {
                // Works out the previous and next page indexes. The first page points "previous"
                // at itself, and the last page points "next" at itself. For example, with pagecon
                // 3 and page 2, pre is 1 and next is 2. A single page takes the first branch.
                pre = page;
                next = page + 1;
            }
            //尾页特殊
            else if (page == pagecon - 1)
            {
                pre = page - 1;
                next = page;
            }
            //中页
            else
            {
                pre = page - 1;
                next = page + 1;
            }

            // The link format is chosen by checking bigclassname != null first and tag != null
            // second. This is a null test, not the empty test used for filtering, so an empty
            // bigclassname still produces category-style links.
            builder.Append("<div class=\"page\">");
            //视图中的页码
            if (bigclassname != null)
            {
                // With only one page, no opening table and no previous or next links are written.
                // The numbered loop starting at 1 also does not run, so only the shared closing
                // tags follow.
                if (pagecon != 1)
                {
                    // The "1" link always goes to plain default.aspx, whatever filter is active.
                    // The loop then links indexes 1 to pagecon-1 and labels each one i+1.
                    builder.Append("<table><tr><td class=\"page_count\"><a href=\"?bigclassname=" + bigclassname + "&page=" + pre + "\">上一页</a></td><td class=\"page_count\"><a href=\"default.aspx\">1</a></td>");
                }
                for (i = 1; i < pagecon; i++)
                {
                    builder.Append("<td class=\"page_count\"> <a href=\"?bigclassname=" + bigclassname + "&page=" + i + "\">" + (i + 1) + "</a> </td>");
                }
                if (pagecon != 1)
                {
                    builder.Append("<td class=\"page_count\"><a href=\"?bigclassname=" + bigclassname + "&page=" + next + "\">下一页</a></td>");
                }
            }
            else if (tag != null)
            {
                //SQL查找和（除外）返回不同的数量
                if (pagecon != 1)
                {
                    // Here the tag is HTML-encoded before it goes into the href. The category and
                    // plain paging links use their values as given.
                    builder.Append("<table><tr><td class=\"page_count\"><a href=\"?action=tag&tag=" + WebUtility.HtmlEncode(tag) + "&page=" + pre + "\">上一页</a></td><td class=\"page_count\"><a href=\"default.aspx\">1</a></td>");
                }
                for (i = 1; i < pagecon; i++)
                {
                    builder.Append("<td class=\"page_count\"> <a href=\"?action=tag&tag=" + WebUtility.HtmlEncode(tag) + "&page=" + i + "\">" + (i + 1) + "</a></td>");
                }
                if (pagecon != 1)
                {
                    builder.Append("<td class=\"page_count\"><a href=\"?action=tag&tag=" + WebUtility.HtmlEncode(tag) + "&page=" + next + "\">下一页</a></td>");
                }
            }
            else
            {


                if (pagecon != 1)
                {
                    builder.Append("<table><tr><td class=\"page_count\"><a href=\"?page=" + pre + "\">上一页</a></td><td class=\"page_count\"><a href=\"default.aspx\">1</a></td>");
                }
                for (i = 1; i < pagecon; i++)
                {
                    builder.Append("<td class=\"page_count\"> <a href=\"?page=" + i + "\">" + (i + 1) + "</a> </td>");
                }
                if (pagecon != 1)
                {
                    builder.Append("<td class=\"page_count\"><a href=\"?page=" + next + "\">下一页</a></td>");
                }
            }
            builder.Append("</tr></table></div><div class=\"clearfloat\"></div>");
            builder.Append("</div>");  //2-1

            builder.Append("<div class=\"main_sidebar\" id=\"b\">"); //2-2


            //2-2
            //公告信息
            builder.Append("<div class=\"banner_title\">网站公告</div>");
            builder.Append("<div class=\"gonggao\">");
            // The notice is inserted exactly as stored, without opFormat. The article page runs
            // its notice through opFormat.
            builder.Append(gonggao);
            builder.Append("</div>");


            //日历
            builder.Append("<div class=\"banner_title\">日历</div>");
            builder.Append("<div class=\"date\">");

            // The calendar always shows the server's current month, whatever posts are listed.
            get_cat(DateTime.Now, builder);

            builder.Append("</div>");

            //最新文章列表
            builder.Append("<div class=\"banner_title\">最新文章 &nbsp;<a href=\"rss.aspx\"><img src=\"images/xml.gif\" border=\"0\"/></a></div>");
            // Reads from bloglist after filtering, so under a category, search or tag this block
            // lists the filtered posts, not the newest posts overall.
            for (i = 0; i < sideshow && i < bloglist.Count; i++)
            {
                builder.Append("<div><a href=\"s" + bloglist[i].bh.ToString() + ".aspx\"><span class=\"sidebar_title\">" + bloglist[i].title + "(" + bloglist[i].hits.ToString() + ")</span></a></div>");
            }



            builder.Append("<div class=\"banner_title\">我的分类</div>");
            builder.Append("<div class=\"myclass\">");
            get_class(builder, username);
            builder.Append("</div>");

            //搜索
            builder.Append("<div class=\"search\">");
            builder.Append("<input id=\"Text1\" style=\"font-size: 12px\" type=\"text\" name=\"Text1\"/> <input id=\"Button1\" type=\"submit\" value=\"search\" class=\"search_botton\" />");
            builder.Append("</div>");
            builder.Append("<div class=\"banner_title\">最新评论 &nbsp;<a href=\"rss.aspx?type=gbook\"><img src=\"images/xml.gif\" border=\"0\"/></a></div>");


            // The bound is sbi.gbook_number from the settings, together with the guestbook list's
            // own length.
            for (i = 0; i < sbi.gbook_number && i < gblist.Count; i++)
            {
                // The comment text has its tags stripped by the regex, is decoded by opFormat and
                // is then HTML-encoded, so stored entities end up shown as literal characters. The
                // #bh fragment matches the anchor that get_gbook writes for each comment on the
                // post page s{id}.aspx.
                builder.Append("<div><a href=\"s" + gblist[i].id.ToString() + ".aspx#" + gblist[i].bh.ToString() + "\"><span class=\"sidebar_title_font\">" + WebUtility.HtmlEncode(opFormat(gblist[i].username)) + ":</span><span class=\"sidebar_title\">" + WebUtility.HtmlEncode(opFormat(Regex.Replace(gblist[i].content, "<[^>]+>", ""))) + "</span></a></div>");
            }


            builder.Append("<div class=\"banner_title\">到访统计</div>");
            // Writes the visit statistics and also adds one to the blog's stored hit count, so
            // every listing render counts as a visit.
            get_hits(username, builder);

            builder.Append("<div class=\"banner_title\">常用链接</div>");
            // The links block is decoded with opFormat and inserted as raw markup.
            builder.Append(friend);

            builder.Append("</div>");  //2-2
            builder.Append("<div class=\"clearfloat\"></div></div></div>");//1-2  //end
            builder.Append("<div class=\"copyright\">copyright @ privirix Teamsuit! almetra-blog System 1.0 SP1 <br/>This Version is published By <a href=\"http://www.blog-author.example/blog/?uid=115\">Li Ming</a></div></form></body></html>");

            // The caller reads the finished page from default_template once this method returns.
            default_template = builder;

        }



        /// <summary>
        /// Passes every argument except server_name on to the five-argument overload.
        /// </summary>
        public void Blog_Articls_Build(string bh, string cookies_username, string cookies_userurl, string session_content, string cookies_usernamehz, string server_name)
        {
            Blog_Articls_Build(bh, cookies_username, cookies_userurl, session_content, cookies_usernamehz);
        }

        /// <summary>
        /// bh is the post number and must parse as an integer. The cookie values fill in the
        /// comment form. A non-empty session_content is put back into the comment box with a notice
        /// about length.
        /// </summary>
        public void Blog_Articls_Build(string bh,string cookies_username,string cookies_userurl,string session_content,string cookies_usernamehz)
        {
            try
            {
                          //初始化设置
            almetra_blog_news sbn = new almetra_blog_news();
            // The post is loaded first because its author decides whose blog settings, categories
            // and statistics make up the rest of the page.
            sbn.bh = Convert.ToInt32(bh);
            blog_system_api bsa = new blog_system_api();
            bsa.get_blog(sbn);

            string username = sbn.author;


            almetra_cms_usertete sct = new almetra_cms_usertete();
            System_user su = new System_user();
            sct.name = username;
            // Looks up the author's user number. It is used in the logo link, the tag links and
            // the form action.
            su.resign_getbyname(sct);
            string userid = sct.bh.ToString();

            List<almetra_blog_gbook> gblist = new List<almetra_blog_gbook>();
            gblist = bsa.list_blog_guestbook(gblist, username);


            almetra_blog_information sbi = new almetra_blog_information();
            System_blog sb = new System_blog();

            sbi.username = username;
            sb.get_blog_information(sbi);
            //主页基础信息
            string css = sbi.css;
            string title = sbi.title;
            title = opFormat(title);
            string infor = opFormat(sbi.infor);
            // On this page the notice is decoded with opFormat and the links block is inserted as
            // stored, which is the opposite of the listing page.
            string gonggao = opFormat(sbi.gonggao);
            string friend = sbi.friend;
            string opentime = sbi.opentime.ToString();
            DateTime opentimetoday = Convert.ToDateTime(opentime);
            int number = sbi.number;
            int sideshow = sbi.sideshow;
            int gbook_number = sbi.gbook_number;
            int newnumber = number;
            int top_logo_show = sbi.top_logo_show;

            //将要被调用的东西
            StringBuilder builder = new StringBuilder();

            builder.Append("<!DOCTYPE html PUBLIC \" -//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\"><html xmlns=\"http://www.w3.org/1999/xhtml\" >");
            builder.Append("<head runat=\"server\">");
            builder.Append("<title>" + sbn.title + "-" + title + " Almetra-blog| ASP.NET BLOG系统</title>");
            builder.Append("<meta name=\"keywords\" content=\"Almetra Blog\" /><meta name=\"description\" content=\"" + infor + "\" /><meta name=\"robots\" content=\"index,follow\" />");
            // doZoom sets the font size on the element with id "zoom", which is the body tag
            // below. The 大/中/小 links call it with 16, 14 and 12 pixels.
            builder.Append("<script language=\"javascript\" type=\"text/javascript\">function doZoom(size){document.getElementById('zoom').style.fontSize=size+'px'}</script>");
            builder.Append("<link href=\"css/" + css + "\" rel=\"stylesheet\" type=\"text/css\" />");

            // Comments are posted to artgbook.aspx, carrying the post number and the author's user
            // id in the query string.
            builder.Append("</head><body id=\"zoom\"><form id=\"form1\"  action=\"artgbook.aspx?bh=" + bh + "&userid=" + userid + "\" method=\"post\">");


            builder.Append("<div class=\"main_body\"><div class=\"main_title\">");
            builder.Append("<div class=\"main_logo\">");

            if (Convert.ToBoolean(top_logo_show) == true)
            {
                // Unlike the listing page, the logo here links back to the author's blog through
                // ?uid.
                builder.Append("<a href=\"/blog/?uid=" + userid + "\"><img src=\"images/logo.gif\" border=\"0\"></a>");

            }

            builder.Append("</div>");

            builder.Append("<div class=\"blog_main_title\">" + title + "</div><div class=\"blog_main_infor\">" + infor + "</div><div class=\"blog_main_admin\"> <a href=\"resign.aspx\"><span class=\"blog_main_admin_font\">注册</span></a>  <a href=\"login.aspx?returl=default.aspx\"><span class=\"blog_main_admin_font\">登录</span></a>  <a href=\"admin\"><span class=\"blog_main_admin_font\">新文章</span></a> <a href=\"rss.aspx\"><span class=\"blog_main_admin_font\">订阅</span></a> <a href=\"default.aspx\"><span class=\"blog_main_admin_font\">首页</span></a> <a href=\"guestbook.aspx\"><span class=\"blog_main_admin_font\">留言本</span></a> <a href=\"admin/default.aspx\"><span class=\"blog_main_admin_font\">管理</span></a> </div></div>");
            builder.Append("<div class=\"main\">");
            builder.Append("<div class=\"main_content\" id=\"a\">"); //2-1

            builder.Append("<div class=\"articles_content_all\">");

            builder.Append("<div class=\"articles_content_title\">");
            builder.Append(opFormat(sbn.title));
            builder.Append(" <a href=\"rss.aspx?bid=" + sbn.bigclassname.ToString() + "\"><img src=\"images/xml.gif\" border=\"0\"/></a> </div>");
            builder.Append("<div class=\"articles_content_time\">");
            builder.Append("<img src=\"images/weather/" + sbn.weather.ToString() + ".png\" alt=\"博主天气\"/> <img src=\"images/level/level" + sbn.level.ToString() + ".gif\" alt=\"博客LEVEL" + sbn.level.ToString() + "\"/> 作者: " + sbn.author + " 发布时间: " + sbn.time.ToString() + "");

            builder.Append(" <a href=\"javascript:doZoom(\'16\')\">大</a> <a href=\"javascript:doZoom(\'14\')\">中</a> <a href=\"javascript:doZoom(\'12\')\">小</a></div>");

            builder.Append("<div class=\"articles_content_infor\">");
            // The article body is decoded with opFormat and inserted as markup.
            builder.Append(opFormat(sbn.content));
            builder.Append("</div>");
            builder.Append("<div class=\"articles_content_admin\">");

            builder.Append("trackbacks:<a href=\"#\"><span class=\"articles_content_admin\">" + bh + ".aspx</span></a> <br />");

            builder.Append("</div>");

            builder.Append("<script type=\"text/javascript\" src=\"/js/blog_this_js.aspx\"></script><a name=\"ok\"></a>");

            // These three calls run in page order: the tag links, then the read count with its
            // edit link (which also increments the post's hit count), then every existing comment
            // on the post.
            get_tag(builder, Convert.ToInt32(bh),Convert.ToInt32(userid));
            get_hits(Convert.ToInt32(bh), builder, username, cookies_username);
            get_gbook(Convert.ToInt32(bh), builder);

            builder.Append("<div class=\"articles_content_gbook\"><a name=\"content\"></a>");

            //键入留言本
            almetra_cms_usertete sct_user = new almetra_cms_usertete();
            sct_user.name = cookies_username;
            System_user su_user = new System_user();

            string cookies_username_exist;
            string cookies_userurl_exist;

            // The name box is read-only only when the cookie name belongs to a registered user and
            // cookies_usernamehz is non-empty. Both branches fill in the same encoded cookie name.
            if (su_user.check_user_by_username(sct_user) && !string.IsNullOrEmpty(cookies_usernamehz))
            {
                cookies_username_exist = cookies_username;
                builder.Append("用户名:<input id=\"Text1\" style=\"font-size: 12px\" type=\"text\" name=\"Text1\" value=\"" + WebUtility.HtmlEncode(cookies_username_exist) + "\" readonly=\"true\"/><br />");
            }
            else
            {
                cookies_username_exist = cookies_username;
                builder.Append("用户名:<input id=\"Text1\" style=\"font-size: 12px\" type=\"text\" name=\"Text1\" value=\"" + WebUtility.HtmlEncode(cookies_username_exist) + "\"/><br />");
            }



            // Only the empty string is tested here. Whatever ends up in the homepage field is
            // HTML-encoded before it goes into the value attribute.
            if (cookies_userurl != "")
            {
                cookies_userurl_exist = cookies_userurl;
            }
            else
            {
                cookies_userurl_exist = "";
            }

            builder.Append("主页名:<input id=\"Text3\" style=\"font-size: 12px\" type=\"text\" name=\"Text3\" value=\"" + WebUtility.HtmlEncode(cookies_userurl_exist) + "\" /><br />");
            builder.Append("E-mail:<input id=\"Text2\" style=\"font-size: 12px\" type=\"text\" name=\"Text2\"/><br />");
            // The reply-to field is fixed to the post's author and is read-only.
            builder.Append("回复给:<input id=\"Text4\" style=\"font-size: 12px\" type=\"text\" name=\"Text4\" value=\"" + WebUtility.HtmlEncode(username) + "\" readonly=\"true\"/><br />");

            // A non-empty session_content puts that text back into the textarea with every "<br
            // />" removed and the rest HTML-encoded, and a red notice about length and http text
            // is shown. A null value passes this test, and Regex.Replace then throws
            // ArgumentNullException.
            if (session_content != "")
            {
                builder.Append("内容: <span style=\"color:Red\">诊断模式:字符串过长,请缩减评论字符数,并不要包含http:等字符</span> <br /><textarea id=\"TextArea1\" style=\"width: 348px; height: 214px\" name=\"TextArea1\">" + WebUtility.HtmlEncode(Regex.Replace(session_content, "<br />", "")) + "</textarea><br /><br />");
            }
            else
            {
                builder.Append("内容: <span style=\"color:Red\">/*评论字数不能超过500个字符</span> <br /><textarea id=\"TextArea1\" style=\"width: 348px; height: 214px\" name=\"TextArea1\"></textarea><br /><br />");
            }


            builder.Append("/*发言不用注册,但为了保护您的发言权,建议<a href=\"/resign.aspx\"><span style=\"color:#39669f\">注册帐号!</span></a><br/>");
            builder.Append("<input id=\"Button1\" type=\"submit\" value=\"发布评论\"  />");
            builder.Append("</div>");

            builder.Append("</div>");



            builder.Append("</div>");  //2-1

            builder.Append("<div class=\"main_sidebar\" id=\"b\">"); //2-2
            //2-2

            //评分页面
            builder.Append("<div class=\"banner_title\">我来评分</div>");
            builder.Append("<div class=\"mark\">");
            // Writes the post's score totals and the row of +5 to -5 vote links.
            get_mark(builder, Convert.ToInt32(bh));

            builder.Append("</div>");



            //公告信息
            builder.Append("<div class=\"banner_title\">网站公告</div>");
            builder.Append("<div class=\"gonggao\">");
            builder.Append(gonggao);
            builder.Append("</div>");


            //日历
            builder.Append("<div class=\"banner_title\">日历</div>");
            builder.Append("<div class=\"date\">");

            // Same current-month calendar as on the listing page.
            get_cat(DateTime.Now, builder);

            builder.Append("</div>");

            builder.Append("<div class=\"banner_title\">我的分类</div>");
            builder.Append("<div class=\"myclass\">");
            get_class(builder, username);
            builder.Append("</div>");


            builder.Append("<div class=\"banner_title\">当前查看</div>");
            // The post title is inserted here as stored, without opFormat or encoding.
            builder.Append("<div><a href=\"s" + sbn.bh.ToString() + ".aspx\"><span class=\"sidebar_title\">" + sbn.title + "(" + sbn.hits + ")</span></a></div>");

            //最新评论
            builder.Append("<div class=\"banner_title\">最新评论 <a href=\"rss.aspx\"><img src=\"images/xml.gif\" border=\"0\"/></a></div>");


            // This block uses the unclamped gbook_number from the settings, limited by how many
            // guestbook entries exist.
            for (int i = 0; i < gbook_number && i < gblist.Count; i++)
            {
                builder.Append("<div><a href=\"s" + gblist[i].id.ToString() + ".aspx#" + gblist[i].bh.ToString() + "\"><span class=\"sidebar_title_font\">" + WebUtility.HtmlEncode(opFormat(gblist[i].username)) + ":</span><span class=\"sidebar_title\">" + WebUtility.HtmlEncode(opFormat(Regex.Replace(gblist[i].content, "<[^>]+>", ""))) + "</span></a></div>");

            }



            builder.Append("<div class=\"banner_title\">到访统计</div>");
            // Viewing an article adds one to the blog's visit count as well as to the post's read
            // count incremented above.
            get_hits(username, builder);

            builder.Append("<div class=\"banner_title\">常用链接</div>");
            builder.Append(friend);

            builder.Append("</div>");  //2-2
            builder.Append("<div class=\"clearfloat\"></div></div></div>");//1-2  //end
            builder.Append("<div class=\"copyright\">copyright @ privirix Teamsuit! almetra-blog System 1.0 SP1 <br/>This Version is published By <a href=\"http://www.blog-author.example/blog/?uid=115\">Li Ming</a></div></form></body></html>");

            articls_template = builder;
            }
            catch (Exception)
            {
                //建立失败(如文章不存在)时交给调用页显示它的提示,异常内容不写进页面
                throw;
            }
        }

        //留言板方法
        public StringBuilder get_gbook(int bh, StringBuilder tem)
        {
            // Gets every comment attached to post bh and appends one title block and one content
            // block for each, in the order the list holds them.
            blog_system_api bsa = new blog_system_api();
            List<almetra_blog_gbook> gblist = new List<almetra_blog_gbook>();
            bsa.list_blog_guestbook(gblist, bh);


            foreach (almetra_blog_gbook gb in gblist)
            {
                tem.Append("<div class=\"gbook_title\"><a name=\"" + gb.bh.ToString() + "\"></a>");
                // The avatar path is HTML-encoded. If the image fails to load, the onerror handler
                // switches it to userimages/1.gif.
                tem.Append("<img src=\"" + WebUtility.HtmlEncode(gb.pic)); tem.Append("\" height=\"24px\" width=\"24px\" onerror=\"javascript:this.src='userimages/1.gif'\"/> ");
                System_blog sb = new System_blog();
                almetra_blog_information sbi = new almetra_blog_information();
                sbi.username = gb.username;

                // Commenters who have a blog information record get a linked name and icon set.
                // Anyone else gets just their encoded name. This makes one lookup per comment.
                if (sb.BoolBlogInfo(sbi))
                {
                    //主页地址只许http/https或不带协议的地址
                    string gb_url = opFormat(gb.url);
                    if (!Regex.IsMatch(gb_url, @"^(https?://|[^:/?#]*([/?#]|$))", RegexOptions.IgnoreCase))
                    {
                        gb_url = "#";
                    }
                    tem.Append("<a href=\"" + WebUtility.HtmlEncode(gb_url) + "\" target=\"_blank\">"); tem.Append(WebUtility.HtmlEncode(opFormat(gb.username))); tem.Append("</a> <a href=\"" + WebUtility.HtmlEncode(gb_url) + "\"> <img src=\"images/link.png\" alt=\"他的网址\" border=\"0\"></a> <img src=\"images/brick.png\" alt=\"加为好友\"> <img src=\"images/email.png\" alt=\"发送短信\">");
                }
                else
                {
                    tem.Append(WebUtility.HtmlEncode(opFormat(gb.username)));
                }

                tem.Append("</div>");
                tem.Append("<div class=\"gbook_content\">");
                // opFormatsmiles encodes the comment and then turns emoticon codes and <br>
                // variants into real tags.
                tem.Append(opFormatsmiles(gb.content));

                tem.Append("</div>");




            }

            return tem;
        }

        public StringBuilder get_mark(StringBuilder tem, int bh)
        {
            // bh is an int, so only digits can reach this string. The query expects exactly one
            // row. With no row, Rows[0] throws.
            string sql_mark = "select good,people from almetra_blog_news where bh='" + bh + "'";
            DataSet ds_mark = SQLHelper.DataAdapter(sql_mark, SQLHelper.SDACmd.select, "sqlTable");
            //评分方式
            float mark_average = 100;
            // Both values are converted to int and then stored as float, so the division below is
            // not an integer division. For example, good 12 and people 5 give an average of 2.4.
            float mark = Convert.ToInt32(ds_mark.Tables["sqlTable"].Rows[0]["good"].ToString());
            float people = Convert.ToInt32(ds_mark.Tables["sqlTable"].Rows[0]["people"].ToString());
            if (people == 0)
            {
                // With no raters, the average is shown as 0 instead of dividing by zero.
                mark_average = 0;
            }
            else
            {
                mark_average = mark / people;
            }

            tem.Append("<div class=\"mark_add\"><img src=\"images/mark_add.gif\" alt=\"评分总分\" border=\"0\"/>:" + ds_mark.Tables["sqlTable"].Rows[0]["good"].ToString() + "</div><div class=\"mark_p\"><img src=\"images/mark_p.gif\" alt=\"评分人数\" border=\"0\"/>:" + ds_mark.Tables["sqlTable"].Rows[0]["people"].ToString() + "</div><div class=\"mark_av\"><img src=\"images/mark_av.gif\"  alt=\"平均分\"/>:" + mark_average + "</div>");
            // Ten vote links from +5 to -5, with no 0. Each one sends bh, action=add and the mark
            // value to mark.aspx.
            tem.Append("<div class=\"clearfloat\"></div><div class=\"mark_mark\"> <a href=\"mark.aspx?bh=" + bh + "&action=add&mark=5\"><span class=\"mark_mark_add\">+5</span></a> <a href=\"mark.aspx?bh=" + bh + "&action=add&mark=4\"><span class=\"mark_mark_add\">+4</span></a> <a href=\"mark.aspx?bh=" + bh + "&action=add&mark=3\"><span class=\"mark_mark_add\">+3</span></a> <a href=\"mark.aspx?bh=" + bh + "&action=add&mark=2\"><span class=\"mark_mark_add\">+2</span></a> <a href=\"mark.aspx?bh=" + bh + "&action=add&mark=1\"><span class=\"mark_mark_add\">+1</span></a> <a href=\"mark.aspx?bh=" + bh + "&action=add&mark=-1\"><span class=\"mark_mark_p\">-1</span></a> <a href=\"mark.aspx?bh=" + bh + "&action=add&mark=-2\"><span class=\"mark_mark_p\">-2</span></a>  <a href=\"mark.aspx?bh=" + bh + "&action=add&mark=-3\"><span class=\"mark_mark_p\">-3</span></a> <a href=\"mark.aspx?bh=" + bh + "&action=add&mark=-4\"><span class=\"mark_mark_p\">-4</span></a> <a href=\"mark.aspx?bh=" + bh + "&action=add&mark=-5\"><span class=\"mark_mark_p\">-5</span></a></div>");
            return tem;
        }


        /// <summary>
        /// Appends the blog-wide counters and then writes hits+1 back for username. The page shows
        /// the count before this visit: a stored 41 is shown as 41 and saved as 42. A user with no
        /// information row makes Rows[0] throw.
        /// </summary>
        public StringBuilder get_hits(string username, StringBuilder tem)
        {

            string sql_hits = "select hits from almetra_blog_information where username=@username";

            DataSet ds_hits = SQLHelper.DataAdapter(sql_hits, SQLHelper.SDACmd.select, "sqlTable", new SqlParameter("@username", username ?? ""));

            //前台统计方式
            tem.Append("<div class=\"arrive_mark\">");
            tem.Append("<strong>日志:</strong>&nbsp;");
            // Posts are counted by author, while the two guestbook tables below are counted by
            // their belong column.
            tem.Append(get_diar_count("almetra_blog_news", username));
            tem.Append("<br/>");
            tem.Append("<strong>留言:</strong>&nbsp;");
            tem.Append(get_count("almetra_blog_guestbook", username));
            tem.Append("<br/>");
            tem.Append("<strong>评论:</strong>&nbsp;");
            tem.Append(get_count("almetra_blog_gbook", username));
            tem.Append("<br/>");
            tem.Append("<strong>到访:</strong>&nbsp;");
            tem.Append(ds_hits.Tables["sqlTable"].Rows[0]["hits"].ToString());
            tem.Append("</div>");

            //hits处理
            int new_hits = Convert.ToInt32(ds_hits.Tables["sqlTable"].Rows[0]["hits"].ToString()) + 1;

            string sql_upd = "update almetra_blog_information set hits=" + new_hits + " where username=@username";
            SQLHelper.ExecNonQuery(sql_upd, new SqlParameter("@username", username ?? ""));
            return tem;
        }


        //统计时主页的分类时使用。需要保持字符串一致
        public string get_count(string table, string belong)
        {

            // Only the belong value is a parameter. The table name is put straight into the SQL,
            // so callers pass fixed table names from the code.
            string sql = "select count(*) as count from " + table + " where belong =@belong";



            DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.select, "sqlTable", new SqlParameter("@belong", belong ?? ""));


            //cms后台统计方式

            return ds.Tables["sqlTable"].Rows[0]["count"].ToString();
        }


        public string get_diar_count(string table, string author)
        {

            // Same as get_count but filters on the author column. The table name is again put into
            // the SQL text directly.
            string sql = "select count(*) as count from " + table + " where author =@author";



            DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.select, "sqlTable", new SqlParameter("@author", author ?? ""));


            //cms后台统计方式

            return ds.Tables["sqlTable"].Rows[0]["count"].ToString();
        }


        /// <summary>
        /// Shows the post's read count as stored before this view and then saves count+1. The edit
        /// link appears only when the cookie name is non-null and exactly equal to the post's
        /// author.
        /// </summary>
        public StringBuilder get_hits(int bh, StringBuilder tem, string username, string cookies_username)
        {
            string sql_hits = "select hits from almetra_blog_news where bh='" + bh + "'";

            DataSet ds_hits = SQLHelper.DataAdapter(sql_hits, SQLHelper.SDACmd.select, "sqlTable");
            tem.Append("<br /><div class=\"hits_mark\">阅读次数:");
            tem.Append(ds_hits.Tables["sqlTable"].Rows[0]["hits"].ToString());


            //编辑
            if (cookies_username != null && cookies_username == username)
            {
                tem.Append(" <a href=\"admin/articles_modi.aspx?join=out&bh=" + bh + "\">修改文章</a>");
            }

            // Every post page also loads wangzhai.js right after the count block.
            tem.Append("</div> <br /> <script language=\"JavaScript\" src=\"wangzhai.js\"></script>");
            //hits处理
            int new_hits = Convert.ToInt32(ds_hits.Tables["sqlTable"].Rows[0]["hits"].ToString()) + 1;

            string sql_upd = "update almetra_blog_news set hits=" + new_hits + " where bh='" + bh + "'";
            SQLHelper.ExecNonQuery(sql_upd);
            return tem;
        }

        public StringBuilder get_tag(StringBuilder tem, int bh,int userid)
        {
            // Reads the post's comma-separated tag string. A post number with no row makes Rows[0]
            // throw.
            string sql_tag = "select tag from almetra_blog_news where bh='" + bh + "'";
            DataSet ds = SQLHelper.DataAdapter(sql_tag, SQLHelper.SDACmd.select, "sqlTable");
            string tag = ds.Tables["sqlTable"].Rows[0]["tag"].ToString();

            tem.Append("<img src=\"images/tag.gif\" /> Tags:");



            //循环遍历通过，
            if (tag != "")
            {

                // Each piece between commas becomes one link to the owner's tag listing. For
                // example, "a,b" gives two links, while "a,,b" also gives an empty link for the
                // blank middle piece. An empty tag string writes only the "Tags:" label.
                string[] tag_split = tag.Split(',');
                //共同代码
                for (int i = 0; i < tag_split.Length; i++)
                {
                    tem.Append("<a href=\"/blog/?uid="+userid+"&action=tag&tag=" + tag_split[i] + "\"><span class=\"tag_font\"> " + tag_split[i] + " </span></a>");
                }

            }
            return tem;
        }


       
        /// <summary>
        /// Reverses a fixed set of entity replacements in the order shown, so input must be
        /// non-null. Because &amp;amp; is replaced first, "&amp;amp;lt;" becomes "&amp;lt;" and
        /// then "&lt;". Note that &amp;quot; is replaced with a slash, not a double quote.
        /// </summary>
        public string opFormat(object input)
        {

            string tem = input.ToString();
            tem = tem.Replace("&amp;", "&");
            tem = tem.Replace("&quot;", "/");
            tem = tem.Replace("&qapos;", "'");
            tem = tem.Replace("&lt;", "<");
            tem = tem.Replace("&gt;", ">");

            return tem;
        }





        //格式化
        public string opFormatsmiles(object input)
        {

            // Starts with the same decoding as opFormat and then HTML-encodes the whole result.
            // For example, stored "&lt;b&gt;" becomes "<b>" and then "&lt;b&gt;", so it shows as
            // text rather than as a tag.
            string tem = input.ToString();
            tem = tem.Replace("&amp;", "&");
            tem = tem.Replace("&quot;", "/");
            tem = tem.Replace("&qapos;", "'");

            tem = tem.Replace("&lt;", "<");
            tem = tem.Replace("&gt;", ">");

            tem = WebUtility.HtmlEncode(tem);
            // Only line breaks are turned back into real tags: any encoded <br>, <br/> or <br />
            // form, in any case, becomes "<br />".
            tem = Regex.Replace(tem, @"&lt;br\s*/?&gt;", "<br />", RegexOptions.IgnoreCase);

            // The emoticon codes are matched against the encoded text, which is why codes
            // containing < or > appear below as ":&lt;" and ":&gt;". Replacements run in order, so
            // a code that begins with an earlier code is caught by the earlier one first.
            tem = tem.Replace(":)", "<img src=\"/blog/smiles/0.gif\" ale=\"我得意的笑\"/>");
            tem = tem.Replace(":s", "<img src=\"/blog/smiles/1.gif\" ale=\"委屈的很\"/>");
            tem = tem.Replace(":&gt;", "<img src=\"/blog/smiles/2.gif\" ale=\"色色的笑\"/>");
            tem = tem.Replace(":-)", "<img src=\"/blog/smiles/3.gif\" ale=\"啊哦..呜呜..\"/>");
            tem = tem.Replace(":-&gt;", "<img src=\"/blog/smiles/4.gif\" ale=\"嘿嘿..\"/>");
            tem = tem.Replace(":&lt;", "<img src=\"/blog/smiles/5.gif\" ale=\"我哭哭了..\"/>");
            // The lookbehind skips a ";)" whose semicolon ends an entity. For example, the encoder
            // turns "x')" into "x&#39;)", and that ";)" is left alone rather than turned into a
            // wink image.
            tem = Regex.Replace(tem, @"(?<!&(?:#\d+|[a-zA-Z]+));\)", "<img src=\"/blog/smiles/6.gif\" ale=\"媚眼..\"/>");
            tem = tem.Replace(":o", "<img src=\"/blog/smiles/7.gif\" ale=\"有点小小的惊讶\"/>");
            tem = tem.Replace(":zz", "<img src=\"/blog/smiles/8.gif\" ale=\"睡觉觉咯..\"/>");
            tem = tem.Replace(":(", "<img src=\"/blog/smiles/9.gif\" ale=\"大哭特哭..\"/>");
            tem = tem.Replace(":..", "<img src=\"/blog/smiles/10.gif\" ale=\"..\"/>");
            tem = tem.Replace(":xx", "<img src=\"/blog/smiles/11.gif\" ale=\"我恼火的很\"/>");
            tem = tem.Replace(":p", "<img src=\"/blog/smiles/12.gif\" ale=\"笑笑\"/>");
            tem = tem.Replace(":o)", "<img src=\"/blog/smiles/13.gif\" ale=\"大笑\"/>");
            tem = tem.Replace(":ma", "<img src=\"/blog/smiles/14.gif\" ale=\"惊讶\"/>");
            tem = tem.Replace(":[]", "<img src=\"/blog/smiles/15.gif\" ale=\"不爽\"/>");
            tem = tem.Replace(":niu", "<img src=\"/blog/smiles/16.gif\" ale=\"niubilishi\"/>");
            tem = tem.Replace("://)", "<img src=\"/blog/smiles/17.gif\" ale=\"羞羞\"/>");
            tem = tem.Replace(":#", "<img src=\"/blog/smiles/18.gif\" ale=\"疯狂\"/>");
            tem = tem.Replace(":$", "<img src=\"/blog/smiles/19.gif\" ale=\"我一肚子苦水啊\"/>");
            tem = tem.Replace(":*", "<img src=\"/blog/smiles/20.gif\" ale=\"偷笑\"/>");
            tem = tem.Replace(":}", "<img src=\"/blog/smiles/21.gif\" ale=\"我很可爱哦\"/>");

            return tem;
        }


        /// <summary>
        /// Draws a 7-column, 6-row month table, with Sunday as the first column, for the month and
        /// year of time.
        /// </summary>
        public StringBuilder get_cat(DateTime time, StringBuilder tem)
        {


            //获取时间信息
            int today = time.Day;//当天日期
            int month = time.Month;//当前月份
            int year = time.Year;//当前年份
            //存储循环日历
            int[] days = new int[50];
            int i, j;//循环变量
            int first;//每月1号对应的星期数
            int long_month;//该月天数
            int next_day = 1;

            //输出表头
            tem.Append("<table width=\"100%\"  border=\"0\" class=\"date_style\" ><tr><td colspan=\"7\" class=\"date_head_time\"> <- " + year + "年" + month + "月" + "-> </td>");

            //设置日历表头
            tem.Append("<tr><td class=\"date_head\">Su</td><td class=\"date_head\">Mo</td><td class=\"date_head\">Tu</td><td class=\"date_head\">We</td><td class=\"date_head\">Th</td><td class=\"date_head\">Fr</td><td class=\"date_head\">Sa</td></tr>");

            //确定每月一号所对应的星期数,周一返回1，周二返回2，……周六返回6，周日返回7；
            first = get_day(Convert.ToDateTime(year + "-" + month + "-1"));

            //根据月份确定当月的最大天数；
            long_month = get_month_long(month);

            //设置日历格式
            for (i = 0; i < 50; i++)
            {
                // Cells before first and after first+long_month-1 are set to 0, which means blank.
                // The cells between get 1, 2, 3 and so on. For example, first=3 and a 30-day month
                // fill cells 3 to 32.
                if (i < first)
                {
                    days[i] = 0;	//空白格
                }
                else if (i > long_month + first - 1)
                {
                    days[i] = 0;						//空白格
                }
                else
                {
                    days[i] += next_day;	//循环赋值1～当月最大天数
                    next_day++;
                }
            }

            // Only the first 42 of the 50 cells are drawn. The latest possible last day, cell
            // 7+31-1=37, still falls inside them.
            for (i = 0; i < 6; i++)
            {
                tem.Append("<tr>");
                for (j = i * 7; j < i * 7 + 7; j++)
                {
                    if (days[j] != 0)
                    {
                        // The highlight compares each cell with DateTime.Now.Day, not with the day
                        // of the time argument.
                        if (days[j].ToString() == DateTime.Now.Day.ToString())
                        {
                            tem.Append("<td class=\"date_alter\">" + days[j] + "</td>");
                        }
                        else
                        {
                            tem.Append("<td class=\"date_none_alter\">" + days[j] + "</td>");
                        }

                    }
                    else
                    {
                        tem.Append("<td></td>");
                    }

                }
                tem.Append("</tr>");
            }
            tem.Append("</table>");
            return tem;
        }



        public StringBuilder get_class(StringBuilder tem, string username)
        {
            // Lists the user's categories through a data reader and runs one extra count query per
            // category while the reader is open. Each category gets a link to
            // default.aspx?bigclassname={bh} and an RSS link.
            string sql = "select * from almetra_blog_bigclassname where username=@username";
            using (SqlDataReader dr = SQLHelper.ExecReader(sql, new SqlParameter("@username", username ?? "")))
            while (dr.Read())
            {
                // The category number comes from the reader, and the username is quoted with
                // sql_quote before both go into the SQL text.
                string sql_count = "select count(*) as count  from almetra_blog_news where bigclassname='" + dr["bh"] + "' and author='" + sql_quote(username) + "'";
                blog_system_api bsa = new blog_system_api();
                tem.Append("<a href=\"default.aspx?bigclassname=" + dr["bh"] + "\"><span class=\"sidebar_a\">");
                tem.Append(dr["chinesename"]);
                tem.Append("(" + bsa.get_count(sql_count) + ")</span></a> &nbsp; <a href=\"rss.aspx?bid=" + dr["bh"] + "\"><img src=\"images/xml.gif\" border=\"0\"/></a><br />");
            }
            return tem;
        }


        /// <summary>
        /// Works out the weekday of the date passed in, returning 1 for Monday up to 7 for Sunday.
        /// </summary>
        public int get_day(DateTime time)
        {
            //获取时间信息
            int today = time.Day;//当天日期
            int month = time.Month;//当前月份
            int year = time.Year;//当前年份

            int first = 0;//月日期对应的星期数

            //计算某月第一天的星期数
            if (month == 1 || month == 2)
            {
                // January and February are counted as months 13 and 14 of the previous year, which
                // is what the weekday formula below expects.
                month += 12;
                year--;
            }
            // Integer arithmetic evaluated left to right, so 3*(month+1)/5 is (3*(month+1))/5. For
            // example, month 3 gives 12/5 = 2. A remainder of 0 means Monday, and the switch maps
            // 0 to 6 onto 1 to 7.
            switch (((today + 2 * month + 3 * (month + 1) / 5 + year + year / 4 - year / 100 + year / 400) % 7))
            {
                case 0: first = 1; break;
                case 1: first = 2; break;
                case 2: first = 3; break;
                case 3: first = 4; break;
                case 4: first = 5; break;
                case 5: first = 6; break;
                case 6: first = 7; break;
            }
            return first;
        }//获取每月第一天对应的星期数


        public int get_month_long(int month)//获取每月天数
        {
            // A month outside 1 to 12 falls through the switch and returns 0.
            int long_month = 0;
            switch (month)
            {
                case 1: long_month = 31; break;
                case 2: long_month = 28; break;
                case 3: long_month = 31; break;
                case 4: long_month = 30; break;
                case 5: long_month = 31; break;
                case 6: long_month = 30; break;
                case 7: long_month = 31; break;
                case 8: long_month = 31; break;
                case 9: long_month = 30; break;
                case 10: long_month = 31; break;
                case 11: long_month = 30; break;
                case 12: long_month = 31; break;
            }

            return long_month;
        }

        /// <summary>
        /// Cuts str to L characters and appends "..." only when it is longer than L. For example,
        /// Left("abcdef", 3) gives "abc...". A null str throws.
        /// </summary>
        public string Left(string str, int L)
        {
            string backstr = str;
            if (str.Length > L)
                backstr = str.Substring(0, L) + "...";
            return backstr;
        }

        public string get_part(string input, int left, int bh)
        {
            //需要先设置每个暂停的符号
            //<br><br/> <br />位置要是同一个词素
            //由于所有的换行符都被记住了，只要最后一次出现在left开始的地方，就截取到前面位置即可
            string tem = input;
            int pos;

            // Input of left characters or fewer is returned unchanged, with all its markup.
            if (input.Length > left)
            {

                try
                {
                    // Every line-break form is turned into the "(isbr)" placeholder first so that
                    // the tag-stripping step below does not remove it. "</p>" counts as two
                    // breaks.
                    tem = tem.Replace("<br/>", "(isbr)");
                    tem = tem.Replace("<br />", "(isbr)");
                    tem = tem.Replace("<br>", "(isbr)");
                    tem = tem.Replace("</br>", "(isbr)");
                    tem = tem.Replace("</p>", "(isbr)(isbr)");
                    pos = tem.LastIndexOf("(isbr)");

                    // The cut position is measured in the text after placeholders were added. If
                    // the last placeholder starts before left, the cut is made there, dropping the
                    // placeholder and everything after it. Otherwise the cut is at left. For
                    // example, with left 100 and the last break at 60, 60 characters are kept.
                    if (pos > 0 && pos < left)
                    {
                        tem = Left(tem, pos);
                    }
                    else
                    {
                        tem = Left(tem, left);
                    }

                    //去除非img标签
                    tem = System.Text.RegularExpressions.Regex.Replace(tem, @"<(?!img)[\s\S]*?>", "");
                    //去除结尾不完整标签


                    pos = tem.LastIndexOf("<");
                    // Anything from the last remaining "<" onward is treated as a tag cut in half
                    // and removed. A "<" at index 0 is not removed by this test.
                    if (pos > 0)
                    {
                        tem = tem.Substring(0, pos);
                    }
                    tem = tem.Replace("(isbr)", "<br/>");
                    tem = tem + "... <a href=\"/blog/" + bh + ".aspx\">[阅读全部]</a>";
                }
                catch (Exception)
                {
                    // If any step above throws, the excerpt is reduced to just the read-all link.
                    tem = "... <a href=\"/blog/" + bh + ".aspx\">[阅读全部]</a>";
                }

            }
            return tem;
        }

        /// <summary>
        /// Counts the occurrences of old inside str, overlaps included. The prefix makes every real
        /// match index greater than 0, so the k &gt; 0 loop can tell a match from "not found". For
        /// example, old "ab" in "abab" matches at 9 and 11 after the 9-character prefix, giving 2.
        /// An empty old finds index 0 at once and returns 0.
        /// </summary>
        public int countstr(string old, string str)
        {

            str = "{&count&}" + str;

            string s = old;
            int i = 0, k;
            k = str.IndexOf(s);
            while (k > 0)
            {
                i++;
                k = str.IndexOf(s, k + 1);
            }

            return i;
        }

        //SQL字符串转义
        private string sql_quote(string value)
        {
            // Doubles each single quote so the value can go inside a quoted SQL literal, so O'Neil
            // becomes O''Neil. Null becomes the empty string.
            return value == null ? "" : value.Replace("'", "''");
        }


    }



}
