/*
 * Declares the blog-information contract: lookup, creation and update of blog settings, each
 * offered as a loose-string overload and as an almetra_blog_information overload, plus a Format
 * helper taking object. get_blog_information has three forms, and only the (username, type) form
 * returns bool.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemBlog_SystemBlog
    {
        void get_blog_information(string username);
        void get_blog_information(almetra_blog_information blog_info);
        bool get_blog_information(string username, string type);
        bool BoolBlogInfo(almetra_blog_information blog_info);
        void new_blog(string title, string username, string css, string infor, string gonggao, string opentime);
        void new_blog(almetra_blog_information blog_info);
        /// <summary>
        /// Thirteen string parameters with username last; the next overload takes one
        /// almetra_blog_information instead.
        /// </summary>
        void update_blog_information(string css, string title, string infor, string gonggao, string friend, string opentime, string time, string number, string sideshow, string gbook_number, string left_cut, string top_logo_show, string username);
        void update_blog_information(almetra_blog_information blog_info);
        /// <summary>
        /// ISystemCms_Login declares Format(object) with the same signature.
        /// </summary>
        string Format(object input);
    }
}
