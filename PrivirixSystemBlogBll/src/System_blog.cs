/*
 * Forwards calls for a blog's settings (reading, checking, creating and updating a blog's
 * information, plus formatting a value) to the object that CreatBlog_SystemBlog returns. The using
 * static directive brings that factory in from SystemDalFactory.SystemBlogDal. Each method calls
 * the factory again and passes its arguments on unchanged. The class has no fields, so no state is
 * shared between calls and this layer needs no particular call order. The bool answers come back
 * exactly as the data layer gives them.
 */
using static Privirix.SystemDalFactory.SystemBlogDal;
using Privirix.SystemBlogModel;

namespace Privirix.SystemBlogBll
{
    public class System_blog
    {
        public void get_blog_information(string username)
        {
            CreatBlog_SystemBlog().get_blog_information(username);
        }

        public void get_blog_information(almetra_blog_information blog_info)
        {
            CreatBlog_SystemBlog().get_blog_information(blog_info);
        }

        /// <summary>
        /// This overload adds the type argument and returns a bool, unlike the single-string form.
        /// A call with two strings reaches the data layer's bool-returning version.
        /// </summary>
        public bool get_blog_information(string username, string type)
        {
            return CreatBlog_SystemBlog().get_blog_information(username,type);
        }

        public bool BoolBlogInfo(almetra_blog_information blog_info)
        {
            return CreatBlog_SystemBlog().BoolBlogInfo(blog_info);
        }

        /// <summary>
        /// All six values are strings passed by position, so the order title, username, css, infor,
        /// gonggao, opentime must match the data layer's.
        /// </summary>
        public void new_blog(string title, string username, string css, string infor, string gonggao, string opentime)
        {
            CreatBlog_SystemBlog().new_blog(title, username, css, infor, gonggao, opentime);
        }

        public void new_blog(almetra_blog_information blog_info)
        {
            CreatBlog_SystemBlog().new_blog(blog_info);
        }

        /// <summary>
        /// Thirteen positional strings of the same type; swapping two compiles without error, so
        /// the almetra_blog_information overload below is the one that cannot mix fields up.
        /// </summary>
        public void update_blog_information(string css, string title, string infor, string gonggao, string friend, string opentime, string time, string number, string sideshow, string gbook_number, string left_cut, string top_logo_show, string username)
        {
            CreatBlog_SystemBlog().update_blog_information(css, title, infor, gonggao, friend, opentime, time, number, sideshow, gbook_number, left_cut, top_logo_show, username);
        }

        public void update_blog_information(almetra_blog_information blog_info)
        {
            CreatBlog_SystemBlog().update_blog_information(blog_info);
        }

        /// <summary>
        /// Format and its result come from the data layer.
        /// </summary>
        public string Format(object input)
        {
            return CreatBlog_SystemBlog().Format(input);
        }
    }
}
