/*
 * Declares the news contract over the almetra_cms_* model types: entries, big and small classes,
 * guestbook items and system settings. Entry inserts are split into with_smallclass and
 * without_smallclass variants, and each has a _returnid twin with the same void signature. Most
 * other operations pair a loose-value overload with a model overload, and several also accept a
 * single strsql string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemCms_News
    {
        /// <summary>
        /// Seventeen values; hits, ding and digger are int and the rest are strings, and both
        /// smallclassname and smallclass appear.
        /// </summary>
        void insert_news(string title, string time, string bigclassname, string smallclassname, string content, int hits, string author, string url, string xiangguan, string tag, string infor, string color, string smallclass, string zhaiyao, int ding, int digger, string type);
        void insert_news_without_smallclass(almetra_cms_news cms_news);
        void insert_news_with_smallclass(almetra_cms_news cms_news);
        /// <summary>
        /// The _returnid inserts are void like the plain ones, so any new id reaches the caller
        /// only through side effects, for example on the passed almetra_cms_news.
        /// </summary>
        void insert_news_without_smallclass_returnid(almetra_cms_news cms_news);
        void insert_news_with_smallclass_returnid(almetra_cms_news cms_news);
        bool usernews();
        /// <summary>
        /// Takes the same seventeen values as the first insert_news plus usertete, so the two
        /// overloads differ only by this trailing string.
        /// </summary>
        void insert_news(string title, string time, string bigclassname, string smallclassname, string content, int hits, string author, string url, string xiangguan, string tag, string infor, string color, string smallclass, string zhaiyao, int ding, int digger, string type, string usertete);
        void update_news(string strsql);
        void update_news_without_smallclass(almetra_cms_news cms_news);
        void update_news_with_smallclass(almetra_cms_news cms_news);
        void del_news(string bh);
        void del_news(almetra_cms_news cms_news);
        void get_news(string bh);
        void get_news(almetra_cms_news cms_news);
        /// <summary>
        /// get_news has three forms: a bh string, a model object, or strsql with type.
        /// </summary>
        void get_news(string strsql, string type);
        /// <summary>
        /// Takes the same list as insert_news, except that the trailing string is newid instead of
        /// type.
        /// </summary>
        void get_news_template(string title, string time, string bigclassname, string smallclassname, string content, int hits, string author, string url, string xiangguan, string tag, string infor, string color, string smallclass, string zhaiyao, int ding, int digger, string newid);
        void get_news_template(almetra_cms_news cms_news, almetra_cms_example template);
        void news_class_insert(string bigclassname, string chinesename);
        void news_class_insert(almetra_cms_bigclass cms_bigclass);
        void get_news_class(string bh);
        void get_news_class(almetra_cms_bigclass cms_bigclass);
        void get_news_class(string strsql, string type);
        void news_class_update(string strsql);
        void news_class_update(almetra_cms_bigclass cms_bigclass);
        /// <summary>
        /// This delete is named new_class_del, unlike its news_class_* siblings, and takes bh
        /// before filename.
        /// </summary>
        void new_class_del(string bh, string filename);
        void new_class_del(almetra_cms_bigclass cms_bigclass);
        void news_second_class_insert(string smallclassname, string bigclassname, string smallchinesename);
        void news_second_class_insert(almetra_cms_smallclass cms_smallclass);
        void news_second_class_insert_retid(almetra_cms_smallclass cms_smallclass);
        void news_second_class_get(string bh);
        void news_second_class_get(almetra_cms_smallclass cms_smallclass);
        /// <summary>
        /// This third model lookup is a separately named method because a second overload taking
        /// only almetra_cms_smallclass could not coexist with news_second_class_get.
        /// </summary>
        void news_second_class_get_by_bigclassname(almetra_cms_smallclass cms_smallclass);
        void news_second_class_del(string bh, string smallclassname);
        void news_second_class_del(almetra_cms_smallclass cms_smallclass);
        void news_second_class_update(string strsql);
        void news_second_class_update(almetra_cms_smallclass cms_smallclass);
        void news_guestbook_del(string bh);
        void news_guestbook_del(almetra_cms_gbook cms_gbook);
        void news_guestbook_insert(string name, string content, string id, string pic);
        void news_guestbook_insert(almetra_cms_gbook cms_gbook);
        void news_guestbook_get(int id);
        void news_guestbook_get(almetra_cms_gbook cms_gbook);
        /// <summary>
        /// mark is an int while bh and type are strings.
        /// </summary>
        void news_guestbook_mark(int mark, string bh, string type);
        void user_news_passall();
        void user_news_passall(almetra_cms_news news);
        void news_check_del(almetra_cms_gbook gbook);
        /// <summary>
        /// system_head, system_assignment_insert and system_pages_insert all take
        /// almetra_cms_system, the type that update_admin on ISystemCms_Admin also takes.
        /// </summary>
        void system_head(almetra_cms_system system);
        void system_assignment_insert(almetra_cms_system system);
        void system_pages_insert(almetra_cms_system system);
        /// <summary>
        /// Both hit methods take an almetra_cms_news and return void.
        /// </summary>
        void get_class_all_hits(almetra_cms_news news);
        void get_class_hits(almetra_cms_news news);
    }
}
