/*
 * Gives page-building code one entry point for blog pages. It builds the default and article
 * views, adds fragments such as guestbook, hits, tag and class output to a StringBuilder, and
 * offers small string, date and count helpers plus article and guestbook lists. Most members call
 * CreatBlog_SystemBlogUI, and the three list methods call CreatBlog_Blog. Each call asks the
 * factory again and forwards its arguments unchanged. The class has no fields, so a page built
 * across several fragment methods is carried only by the StringBuilder passed in and returned.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static Privirix.SystemDalFactory.SystemBlogDal;
using Privirix.SystemBlogModel;

namespace Privirix.SystemBlogBll
{
    public class System_blog_PageUI
    {
        public void Blog_Default_Build(string bh, string blogpage, string bigclassname, string action, string tag, string search_text)
        {
            CreatBlog_SystemBlogUI().Blog_Default_Build(bh, blogpage, bigclassname, action, tag, search_text);
        }

        public void Blog_Articls_Build(string bh, string cookies_username, string cookies_userurl, string session_content, string cookies_usernamehz)
        {
            CreatBlog_SystemBlogUI().Blog_Articls_Build(bh, cookies_username, cookies_userurl, session_content, cookies_usernamehz);
        }

        public StringBuilder get_gbook(int bh, StringBuilder tem)
        {
            // tem is set to whatever builder the data layer returns, and that is what comes back.
            // Callers should go on with the return value rather than their own reference, because
            // the code does not require the two to be the same object.
            tem = CreatBlog_SystemBlogUI().get_gbook(bh, tem);
            return tem;
        }

        public StringBuilder get_mark(StringBuilder tem, int bh)
        {
            tem = CreatBlog_SystemBlogUI().get_mark(tem, bh);
            return tem;
        }

        public StringBuilder get_hits(string username, StringBuilder tem)
        {
            tem = CreatBlog_SystemBlogUI().get_hits(username, tem);
            return tem;
        }

        /// <summary>
        /// The argument order tells the two get_hits overloads apart. A call with (string,
        /// StringBuilder) reaches the two-argument form, and one starting with an int reaches this
        /// one.
        /// </summary>
        public StringBuilder get_hits(int bh, StringBuilder tem, string username, string cookies_username)
        {
            tem = CreatBlog_SystemBlogUI().get_hits(bh, tem, username, cookies_username);
            return tem;
        }

        public StringBuilder get_tag(StringBuilder tem, int bh, int userid)
        {
            tem = CreatBlog_SystemBlogUI().get_tag(tem, bh, userid);
            return tem;
        }

        public string opFormat(object input)
        {
            return CreatBlog_SystemBlogUI().opFormat(input);
        }

        /// <summary>
        /// The date is passed through as given. This layer does no date arithmetic.
        /// </summary>
        public StringBuilder get_cat(DateTime time,StringBuilder tem)
        {          
            tem = CreatBlog_SystemBlogUI().get_cat(time,tem);
            return tem;
        }

        public StringBuilder get_class(StringBuilder tem,string username)
        {
            tem = CreatBlog_SystemBlogUI().get_class(tem,username);
            return tem;
        }

        public int get_day(DateTime time)
        {
            return CreatBlog_SystemBlogUI().get_day(time);
        }

        /// <summary>
        /// month is forwarded without a range check, so any int, even 0 or 13, reaches the data
        /// layer's get_month_long.
        /// </summary>
        public int get_month_long(int month)
        {
            return CreatBlog_SystemBlogUI().get_month_long(month);
        }

        /// <summary>
        /// Both Left and get_part hand all their arguments to the data layer. No length or index is
        /// checked here.
        /// </summary>
        public string Left(string str, int L)
        {
            return CreatBlog_SystemBlogUI().Left(str, L);
        }

        public string get_part(string input, int left, int bh)
        {
            return CreatBlog_SystemBlogUI().get_part(input, left, bh);
        }

        public int countstr(string old, string str)
        {
            return CreatBlog_SystemBlogUI().countstr(old, str);
        }

        /// <summary>
        /// Both table and author or belong are plain strings passed straight through, and the count
        /// comes back as a string, not a number.
        /// </summary>
        public string get_count(string table, string belong)
        {
          return  CreatBlog_SystemBlogUI().get_count(table, belong);
        }

        public string get_diar_count(string table, string author)
        {
            return CreatBlog_SystemBlogUI().get_diar_count(table, author);
        }

        //
        //blog article and guestbook lists
        //

        public List<almetra_blog_news> list_blog_news(List<almetra_blog_news> list)
        {
            // These list methods use CreatBlog_Blog rather than CreatBlog_SystemBlogUI, which is
            // the same factory blog_system_api uses for its lists.
            return CreatBlog_Blog().list_blog_news(list);
        }

        public List<almetra_blog_news> list_blog_news(List<almetra_blog_news> list,int classid)
        {
            return CreatBlog_Blog().list_blog_news(list,classid);
        }

        public List<almetra_blog_gbook> list_blog_guestbook(List<almetra_blog_gbook> list)
        {
            return CreatBlog_Blog().list_blog_guestbook(list);
        }
    }
}
