/*
 * Handles blog content (articles, classes, guestbook entries, pinglun entries, templates, lists,
 * counts and mini entries) by forwarding each call to the object that CreatBlog_Blog returns. Most
 * operations come in two forms, one taking loose values and one taking a model object, and each
 * goes to the matching data-layer overload. The class has no fields and calls the factory in every
 * method, so nothing is kept between calls. No argument is checked or changed here, so validation
 * and results belong to the data layer.
 */
using System.Collections.Generic;
using static Privirix.SystemDalFactory.SystemBlogDal;
using Privirix.SystemBlogModel;

namespace Privirix.SystemBlogBll
{
    public class blog_system_api
    {

        /// <summary>
        /// All eleven values are strings, so the compiler cannot catch two of them given in the
        /// wrong order. The almetra_blog_news overload passes a single object instead.
        /// </summary>
        public void blog_insert(string title, string time, string bigclassname, string content, string hits, string type, string ordertype, string author, string good, string people, string tag)
        {
            CreatBlog_Blog().blog_insert(title, time, bigclassname, content, hits, type, ordertype, author, good, people, tag);
        }

        public void blog_insert(almetra_blog_news blog_news)
        {
            CreatBlog_Blog().blog_insert(blog_news);
        }

        /// <summary>
        /// strsql reaches the data layer exactly as received. This layer neither builds nor
        /// inspects it, so what it contains is up to the caller.
        /// </summary>
        public void update_blog(string strsql)
        {
            CreatBlog_Blog().update_blog(strsql);
        }

        public void update_blog(almetra_blog_news blog_news)
        {
            CreatBlog_Blog().update_blog(blog_news);
        }

        /// <summary>
        /// Here bh is a string, while get_gbook and get_mark in System_blog_PageUI take it as an
        /// int. No conversion happens in this layer.
        /// </summary>
        public void del_blog(string bh)
        {
            CreatBlog_Blog().del_blog(bh);
        }

        public void del_blog(almetra_blog_news blog_news)
        {
            CreatBlog_Blog().del_blog(blog_news);
        }

        /// <summary>
        /// Returns nothing, so whatever the data layer reads is not handed back from this overload;
        /// use the overload taking a almetra_blog_news to receive values through that object.
        /// </summary>
        public void get_blog(string bh)
        {
            CreatBlog_Blog().get_blog(bh);
        }

        public void get_blog(almetra_blog_news blog_news)
        {
            CreatBlog_Blog().get_blog(blog_news);
        }

        /// <summary>
        /// The argument count picks the get_blog overload: get_blog("5") reaches the one-string
        /// form, and get_blog("5", "x") comes here.
        /// </summary>
        public void get_blog(string strsql, string type)
        {
            CreatBlog_Blog().get_blog(strsql, type);
        }

        public void blog_class_insert(almetra_blog_bigclassname blog_bigclassname)
        {
            CreatBlog_Blog().blog_class_insert(blog_bigclassname);
        }

        public void blog_class_insert(string bigclassname, string chinesename, string username)
        {
            CreatBlog_Blog().blog_class_insert(bigclassname, chinesename, username);
        }

        public void blog_class_update(string chinesename, string bh)
        {
            CreatBlog_Blog().blog_class_update(chinesename, bh);
        }

        public void blog_class_update(almetra_blog_bigclassname blog_bigclassname)
        {
            CreatBlog_Blog().blog_class_update(blog_bigclassname);
        }

        /// <summary>
        /// Like get_blog(string), this returns nothing, so the caller gets no result from it.
        /// </summary>
        public void blog_class_get(string bh)
        {
            CreatBlog_Blog().blog_class_get(bh);
        }

        public void blog_class_get(almetra_blog_bigclassname blog_bigclassname)
        {
            CreatBlog_Blog().blog_class_get(blog_bigclassname);
        }

        public void update_blog_class(string strsql)
        {
            CreatBlog_Blog().update_blog_class(strsql);
        }

        public void update_blog_class(almetra_blog_bigclassname blog_bigclassname)
        {
            CreatBlog_Blog().update_blog_class(blog_bigclassname);
        }

        /// <summary>
        /// filename and bh are forwarded in that order. Swapping them still compiles, since both
        /// are strings.
        /// </summary>
        public void blog_class_del(string filename, string bh)
        {
            CreatBlog_Blog().blog_class_del(filename, bh);
        }

        public void blog_class_del(almetra_blog_bigclassname blog_bigclassname)
        {
            CreatBlog_Blog().blog_class_del(blog_bigclassname);
        }

        /// <summary>
        /// Returns the data layer's answer directly.
        /// </summary>
        public bool jungel_blog_class_exit(string bigclassname, string more)
        {
            return CreatBlog_Blog().jungel_blog_class_exit(bigclassname, more);
        }

        public bool jungel_blog_class_exit(almetra_blog_bigclassname blog_bigclassname)
        {
            return CreatBlog_Blog().jungel_blog_class_exit(blog_bigclassname);
        }

        public void blog_guestbook_del(string bh)
        {
            CreatBlog_Blog().blog_guestbook_del(bh);
        }

        public void blog_guestbook_del(almetra_blog_gbook blog_gbook)
        {
            CreatBlog_Blog().blog_guestbook_del(blog_gbook);
        }

        /// <summary>
        /// All eight values, id included, are strings given by position. The almetra_blog_gbook
        /// overload takes one object instead.
        /// </summary>
        public void blog_pinglun_insert(string id, string content, string username, string time, string pic, string email, string url, string belong)
        {
            CreatBlog_Blog().blog_pinglun_insert(id, content, username, time, pic, email, url, belong);
        }

        public void blog_pinglun_insert(almetra_blog_gbook blog_gbook)
        {
            CreatBlog_Blog().blog_pinglun_insert(blog_gbook);
        }

        /// <summary>
        /// good, mark and people arrive as ints and bh as a string. blog_mark(1, 5, 1, "12")
        /// forwards exactly those four values.
        /// </summary>
        public void blog_mark(int good, int mark, int people, string bh)
        {
            CreatBlog_Blog().blog_mark(good, mark, people, bh);
        }

        public void blog_mark(almetra_blog_news blog_news)
        {
            CreatBlog_Blog().blog_mark(blog_news);
        }

        //
        //blog templates
        //

        public void blog_template_insert(almetra_blog_template blog_template)
        {
            CreatBlog_Blog().blog_template_insert(blog_template);
        }

        public void blog_template_get(almetra_blog_template blog_template)
        {
            CreatBlog_Blog().blog_template_get(blog_template);
        }

        public void blog_template_modi(almetra_blog_template blog_template)
        {
            CreatBlog_Blog().blog_template_modi(blog_template);
        }

        public void blog_template_del(almetra_blog_template blog_template)
        {
            CreatBlog_Blog().blog_template_del(blog_template);
        }

        //
        //blog lists
        //

        public List<almetra_blog_news> list_blog_news(List<almetra_blog_news> list)
        {
          // Each list method hands the caller's list to the data layer and returns whatever list
          // comes back. Callers should use the return value, because the code does not require it
          // to be the instance they passed.
          return  CreatBlog_Blog().list_blog_news(list);
        }

        public List<almetra_blog_news> list_blog_news(List<almetra_blog_news> list, int classid)
        {
            return CreatBlog_Blog().list_blog_news(list, classid);
        }

        /// <summary>
        /// The second argument's type picks the overload: list_blog_news(list, 3) reaches the
        /// classid form, and list_blog_news(list, "3") comes here.
        /// </summary>
        public List<almetra_blog_news> list_blog_news(List<almetra_blog_news> list,string all)
        {
            return CreatBlog_Blog().list_blog_news(list, all);
        }

        public List<almetra_blog_gbook> list_blog_guestbook(List<almetra_blog_gbook> list)
        {
            return CreatBlog_Blog().list_blog_guestbook(list);
        }

        public List<almetra_blog_gbook> list_blog_guestbook(List<almetra_blog_gbook> list, string username)
        {
            return CreatBlog_Blog().list_blog_guestbook(list, username);
        }

        /// <summary>
        /// With no access modifier this method is private, so only code inside blog_system_api can
        /// call it. Outside callers have only the list-only and username overloads.
        /// </summary>
        List<almetra_blog_gbook> list_blog_guestbook(List<almetra_blog_gbook> list, int id)
        {
            return CreatBlog_Blog().list_blog_guestbook(list, id);
        }

        public int get_count(string strsql)
        {
            // This returns an int from one strsql argument. The two-argument get_count in
            // System_blog_PageUI returns a string.
            return CreatBlog_Blog().get_count(strsql);
        }

        public List<almetra_blog_news> list_blog_news(List<almetra_blog_news> list, int classid, string username)
        {
            return CreatBlog_Blog().list_blog_news(list, classid, username);
        }

        public List<almetra_blog_news> list_blog_news(List<almetra_blog_news> list, string search_text, bool ifis, string username)
        {
            // The third argument's type chooses between this overload and the next:
            // list_blog_news(list, "x", true, user) comes here, and list_blog_news(list, "x", "1",
            // user) goes to the tag form.
            return CreatBlog_Blog().list_blog_news(list, search_text, ifis, username);
        }

        public List<almetra_blog_news> list_blog_news(List<almetra_blog_news> list, string tag, string ifis, string username)
        {
            return CreatBlog_Blog().list_blog_news(list, tag, ifis, username);
        }

        public void mini_insert(almetra_blog_mini blog_mini)
        {
            // mini_insert and mini_delete take only the almetra_blog_mini object, and neither
            // returns a result.
            CreatBlog_Blog().mini_insert(blog_mini);
        }

        public void mini_delete(almetra_blog_mini blog_mini)
        {
            CreatBlog_Blog().mini_delete(blog_mini);
        }
    }
}
