/*
 * Declares the blog contract over the Privirix.SystemBlogModel types: entries, categories,
 * guestbook items, marks, templates and mini entries. Most operations come in pairs, one taking
 * loose string or int values and one taking the matching model object, so an implementer must keep
 * both overloads in step. Some members take a single string strsql instead of separate fields. The
 * list_blog_news and list_blog_guestbook overloads take a list and return a list of the same
 * element type, and get_count returns an int.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemBlog_Blog
    {
        /// <summary>
        /// All eleven values travel as strings, including hits, good and people; the next overload
        /// takes one almetra_blog_news instead.
        /// </summary>
        void blog_insert(string title, string time, string bigclassname, string content, string hits, string type, string ordertype, string author, string good, string people, string tag);
        void blog_insert(almetra_blog_news blog_news);
        void update_blog(string strsql);
        void update_blog(almetra_blog_news blog_news);
        void del_blog(string bh);
        void del_blog(almetra_blog_news blog_news);
        void get_blog(string bh);
        void get_blog(almetra_blog_news blog_news);
        /// <summary>
        /// There are three get_blog overloads, told apart only by their arguments: a bh string, a
        /// model object, or a strsql and type pair.
        /// </summary>
        void get_blog(string strsql, string type);
        void blog_class_insert(almetra_blog_bigclassname blog_bigclassname);
        void blog_class_insert(string bigclassname, string chinesename, string username);
        void blog_class_update(string chinesename, string bh);
        void blog_class_update(almetra_blog_bigclassname blog_bigclassname);
        void blog_class_get(string bh);
        void blog_class_get(almetra_blog_bigclassname blog_bigclassname);
        void update_blog_class(string strsql);
        void update_blog_class(almetra_blog_bigclassname blog_bigclassname);
        void blog_class_del(string filename, string bh);
        void blog_class_del(almetra_blog_bigclassname blog_bigclassname);
        bool jungel_blog_class_exit(string bigclassname, string more);
        bool jungel_blog_class_exit(almetra_blog_bigclassname blog_bigclassname);
        void blog_guestbook_del(string bh);
        void blog_guestbook_del(almetra_blog_gbook blog_gbook);
        void blog_pinglun_insert(string id, string content, string username, string time, string pic, string email, string url, string belong);
        void blog_pinglun_insert(almetra_blog_gbook blog_gbook);
        /// <summary>
        /// Here good, mark and people are int while bh stays a string, unlike the all-string values
        /// of blog_insert.
        /// </summary>
        void blog_mark(int good, int mark, int people, string bh);
        void blog_mark(almetra_blog_news blog_news);
        void blog_template_insert(almetra_blog_template blog_template);
        void blog_template_get(almetra_blog_template blog_template);
        void blog_template_modi(almetra_blog_template blog_template);
        void blog_template_del(almetra_blog_template blog_template);
        /// <summary>
        /// Takes a single strsql string and returns an int count.
        /// </summary>
        int get_count(string strsql);
        /// <summary>
        /// Each list_blog_news overload takes a list and returns a list of the same element type;
        /// the overloads differ only by the parameters after the list.
        /// </summary>
        List<almetra_blog_news> list_blog_news(List<almetra_blog_news> list);
        List<almetra_blog_news> list_blog_news(List<almetra_blog_news> list, int classid);
        List<almetra_blog_news> list_blog_news(List<almetra_blog_news> list, int classid, string username);
        /// <summary>
        /// This overload and the next differ only in ifis, which is a bool here and a string there,
        /// so the type of that middle argument alone picks between the search_text form and the tag
        /// form.
        /// </summary>
        List<almetra_blog_news> list_blog_news(List<almetra_blog_news> list, string search_text, bool ifis, string username);
        List<almetra_blog_news> list_blog_news(List<almetra_blog_news> list, string tag, string ifis, string username);
        List<almetra_blog_gbook> list_blog_guestbook(List<almetra_blog_gbook> list);
        /// <summary>
        /// This is the (list, string) form; passing an int in the second position reaches the
        /// classid overload above instead.
        /// </summary>
        List<almetra_blog_news> list_blog_news(List<almetra_blog_news> list, string username);
        List<almetra_blog_gbook> list_blog_guestbook(List<almetra_blog_gbook> list, string username);
        /// <summary>
        /// An int second argument picks this id form, while a string picks the username form above.
        /// </summary>
        List<almetra_blog_gbook> list_blog_guestbook(List<almetra_blog_gbook> list, int id);
        /// <summary>
        /// mini_insert and mini_delete have only model-object forms.
        /// </summary>
        void mini_insert(almetra_blog_mini blog_mini);
        void mini_delete(almetra_blog_mini blog_mini);
    }
}
