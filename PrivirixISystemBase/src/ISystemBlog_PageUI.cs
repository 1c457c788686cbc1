/*
 * Declares the blog page-building contract: two void Build methods that take request values as
 * plain strings, and helpers that mostly take a StringBuilder and return one, plus string, count
 * and date helpers. Because the helpers take a StringBuilder in and return one, a caller can chain
 * them on one buffer. The interface fixes no call order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemBlog_PageUI
    {
        void Blog_Default_Build(string bh, string blogpage, string bigclassname, string action, string tag, string search_text);
        void Blog_Articls_Build(string bh, string cookies_username, string cookies_userurl, string session_content, string cookies_usernamehz);
        /// <summary>
        /// Argument order differs between these sibling helpers: get_gbook takes (int,
        /// StringBuilder), while get_mark on the next line takes (StringBuilder, int).
        /// </summary>
        StringBuilder get_gbook(int bh, StringBuilder tem);
        StringBuilder get_mark(StringBuilder tem, int bh);
        StringBuilder get_hits(string username, StringBuilder tem);
        string get_count(string table, string belong);
        string get_diar_count(string table, string author);
        /// <summary>
        /// This is the four-argument get_hits overload; the two-argument one above starts with
        /// username, this one with an int bh.
        /// </summary>
        StringBuilder get_hits(int bh, StringBuilder tem, string username, string cookies_username);
        StringBuilder get_tag(StringBuilder tem, int bh, int userid);
        string opFormat(object input);
        string opFormatsmiles(object input);
        StringBuilder get_cat(DateTime time, StringBuilder tem);
        StringBuilder get_class(StringBuilder tem, string username);
        int get_day(DateTime time);
        int get_month_long(int month);
        /// <summary>
        /// ISystemCms_functions declares Left with the same signature, so a class implementing both
        /// interfaces can satisfy both with one public method.
        /// </summary>
        string Left(string str, int L);
        string get_part(string input, int left, int bh);
        int countstr(string old, string str);
    }
}
