using System;
using System.Data.SqlClient;
using System.Security.Cryptography;
using Privirix;
using Privirix.ISystemBase;
using Privirix.SystemDalFactory;
namespace Privirix.SystemCmsBLL
{
    /// <summary>
    /// 友情链接
    /// </summary>
    public class friend_system_api
    {
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="lianjie_name"></param>
        /// <param name="lianjie_infor"></param>
        /// <param name="lianjie_url"></param>
        /// <param name="lianjie_pic"></param>
        public void friend_insert(string lianjie_name, string lianjie_infor,string lianjie_url,string lianjie_pic)
        {
            // Every class in this file keeps no state of its own: each call fetches the data layer
            // object from SystemCmsDal and hands the arguments over unchanged.
            SystemCmsDal.CreatCms_Friend().friend_insert(lianjie_name, lianjie_infor, lianjie_url, lianjie_pic);
        }
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="friend"></param>
        public void friend_insert(Privirix.SystemCmsModel.almetra_cms_friends friend)
        {
            SystemCmsDal.CreatCms_Friend().friend_insert(friend);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="bh"></param>
        public void friend_get(string bh)
        {
            SystemCmsDal.CreatCms_Friend().friend_get(bh);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="friend"></param>
        public void friend_get(Privirix.SystemCmsModel.almetra_cms_friends friend)
        {
            SystemCmsDal.CreatCms_Friend().friend_get(friend);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="bh"></param>
        public void friend_del(string bh)
        {
            SystemCmsDal.CreatCms_Friend().friend_del(bh);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="friend"></param>
        public void friend_del(Privirix.SystemCmsModel.almetra_cms_friends friend)
        {
            SystemCmsDal.CreatCms_Friend().friend_del(friend);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="lianjie_name"></param>
        /// <param name="lianjie_infor"></param>
        /// <param name="lianjie_url"></param>
        /// <param name="lianjie_pic"></param>
        /// <param name="bh"></param>
        public void friend_update(string lianjie_name, string lianjie_infor, string lianjie_url, string lianjie_pic, string bh)
        {
            SystemCmsDal.CreatCms_Friend().friend_update(lianjie_name, lianjie_infor, lianjie_url, lianjie_pic, bh);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="friend"></param>
        public void friend_update(Privirix.SystemCmsModel.almetra_cms_friends friend)
        {
            SystemCmsDal.CreatCms_Friend().friend_update(friend);
        }
    }
    /// <summary>
    /// 采集
    /// </summary>
    public class caiji_system_api
    {
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="cj_name"></param>
        /// <param name="cj_bigclassname"></param>
        /// <param name="cj_smallclassname"></param>
        /// <param name="cj_type"></param>
        /// <param name="cj_come"></param>
        /// <param name="cj_url"></param>
        /// <param name="cj_code"></param>
        /// <param name="cj_title_start"></param>
        /// <param name="cj_title_end"></param>
        /// <param name="cj_author_start"></param>
        /// <param name="cj_author_end"></param>
        /// <param name="cj_time_start"></param>
        /// <param name="cj_time_end"></param>
        /// <param name="cj_body_start"></param>
        /// <param name="cj_body_end"></param>
        /// <param name="cj_num"></param>
        /// <param name="cj_class_page_start"></param>
        /// <param name="cj_class_page_end"></param>
        /// <param name="cj_class_url_start"></param>
        /// <param name="cj_class_url_end"></param>
        /// <param name="cj_url_title"></param>
        public void caiji_add(string cj_name, string cj_bigclassname, string cj_smallclassname, string cj_type, string cj_come, string cj_url,string cj_code, string cj_title_start, string cj_title_end, string cj_author_start, string cj_author_end, string cj_time_start, string cj_time_end, string cj_body_start, string cj_body_end, string cj_num, string cj_class_page_start, string cj_class_page_end, string cj_class_url_start, string cj_class_url_end, string cj_url_title)
        {
            // Arguments are forwarded in the same order as declared; the data layer overload binds
            // them by position, so reordering parameters here would shift every value into the
            // wrong field.
            SystemCmsDal.CreatCms_Caiji().caiji_add(cj_name, cj_bigclassname, cj_smallclassname, cj_type, cj_come, cj_url, cj_code, cj_title_start, cj_title_end, cj_author_start, cj_author_end, cj_time_start, cj_time_end, cj_body_start, cj_body_end, cj_num, cj_class_page_start, cj_class_page_end, cj_class_url_start, cj_class_url_end, cj_url_title);
        }
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="caiji"></param>
        public void caiji_add(Privirix.SystemCmsModel.almetra_cms_caiji caiji)
        {
            SystemCmsDal.CreatCms_Caiji().caiji_add(caiji);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="bh"></param>
        public void caiji_get(string bh)
        {
            SystemCmsDal.CreatCms_Caiji().caiji_get(bh);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="caiji"></param>
        public void caiji_get(Privirix.SystemCmsModel.almetra_cms_caiji caiji)
        {
            SystemCmsDal.CreatCms_Caiji().caiji_get(caiji);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="strsql"></param>
        public void caiji_update(string strsql)
        {
            // The text is handed to the data layer exactly as given, with no checking or rewriting
            // at this layer.
            SystemCmsDal.CreatCms_Caiji().caiji_update(strsql);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="cj_name"></param>
        /// <param name="cj_bigclassname"></param>
        /// <param name="cj_smallclassname"></param>
        /// <param name="cj_type"></param>
        /// <param name="cj_come"></param>
        /// <param name="cj_url"></param>
        /// <param name="cj_code"></param>
        /// <param name="cj_title_start"></param>
        /// <param name="cj_title_end"></param>
        /// <param name="cj_author_start"></param>
        /// <param name="cj_author_end"></param>
        /// <param name="cj_time_start"></param>
        /// <param name="cj_time_end"></param>
        /// <param name="cj_body_start"></param>
        /// <param name="cj_body_end"></param>
        /// <param name="cj_num"></param>
        /// <param name="cj_class_page_start"></param>
        /// <param name="cj_class_page_end"></param>
        /// <param name="cj_class_url_start"></param>
        /// <param name="cj_class_url_end"></param>
        /// <param name="cj_url_title"></param>
        /// <param name="cj_bh"></param>
        public void caiji_update(string cj_name, string cj_bigclassname, string cj_smallclassname, string cj_type, string cj_come, string cj_url,string cj_code, string cj_title_start, string cj_title_end, string cj_author_start, string cj_author_end, string cj_time_start, string cj_time_end, string cj_body_start, string cj_body_end, string cj_num, string cj_class_page_start, string cj_class_page_end, string cj_class_url_start, string cj_class_url_end, string cj_url_title, string cj_bh)
        {
            // cj_bh comes last and is the record being changed; the other values follow the same
            // positional order as caiji_add.
            SystemCmsDal.CreatCms_Caiji().caiji_update(cj_name, cj_bigclassname, cj_smallclassname, cj_type, cj_come, cj_url,cj_code, cj_title_start, cj_title_end, cj_author_start, cj_author_end, cj_time_start, cj_time_end, cj_body_start, cj_body_end, cj_num, cj_class_page_start, cj_class_page_end, cj_class_url_start, cj_class_url_end, cj_url_title, cj_bh);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="cms_caiji"></param>
        public void caiji_update(Privirix.SystemCmsModel.almetra_cms_caiji cms_caiji)
        {
            SystemCmsDal.CreatCms_Caiji().caiji_update(cms_caiji);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="bh"></param>
        public void caiji_del(string bh)
        {
            SystemCmsDal.CreatCms_Caiji().caiji_del(bh);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="cms_caiji"></param>
        public void caiji_del(Privirix.SystemCmsModel.almetra_cms_caiji cms_caiji)
        {
            SystemCmsDal.CreatCms_Caiji().caiji_del(cms_caiji);
        }
        /// <summary>
        /// 生成采集分页数组
        /// </summary>
        /// <param name="url"></param>
        /// <param name="type"></param>
        public void get_page(string url, string type)
        {
            // Nothing is returned here, so whatever paging list the data layer builds is not
            // passed back through this method.
            SystemCmsDal.CreatCms_Caiji().get_page(url, type);
        }
        /// <summary>
        /// 获取标题
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <param name="pagestr"></param>
        public void get_title(string start,string end,string pagestr)
        { 
            SystemCmsDal.CreatCms_Caiji().get_title(start,end,pagestr);
        }
    }
    /// <summary>
    /// 登陆
    /// </summary>
    public class login_system_api
    { 
        /// <summary>
        /// 登陆连结
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        public  void get_information(string username,string password)
        {
            // Nothing is returned, so any result of this lookup stays inside the data layer
            // object; callers that need it must read it from there.
            SystemCmsDal.CreatCms_Login().get_information(username, password);
        }
        /// <summary>
        /// 登陆方法
        /// </summary>
        /// <returns></returns>
        public bool login()
        {
           // Login state is not kept here: the check is resolved entirely in the data layer, and
           // this class holds no fields, so the no-argument overload relies on whatever the data
           // layer kept from an earlier call such as get_information.
           return SystemCmsDal.CreatCms_Login().login();
        }
        /// <summary>
        /// 登陆方法
        /// </summary>
        /// <param name="cms_admin"></param>
        /// <returns></returns>
        public bool login(Privirix.SystemCmsModel.almetra_cms_admin cms_admin)
        {
            // Passes the model through unchanged; no field of cms_admin is checked or filled in at
            // this layer before the data layer sees it.
            return SystemCmsDal.CreatCms_Login().login(cms_admin);
        }
        /// <summary>
        /// 登陆方法
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool login(string username,string password)
        { 
            // Neither username nor password is trimmed, validated or transformed here, so empty or
            // null values reach the data layer as given.
            return SystemCmsDal.CreatCms_Login().login(username, password);
        }
        /// <summary>
        /// 获取登陆信息
        /// </summary>
        /// <param name="username"></param>
        /// <param name="password"></param>
        public void login_information(string username, string password)
        {
            SystemCmsDal.CreatCms_Login().login_information(username,password);
        }
        /// <summary>
        /// 获取登陆信息
        /// </summary>
        /// <param name="cms_admin"></param>
        public void login_information(Privirix.SystemCmsModel.almetra_cms_admin cms_admin)
        {
            SystemCmsDal.CreatCms_Login().login_information(cms_admin);
        }
        /// <summary>
        /// 格式化数据
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public string Format(object input)
        { 
        // Formatting rules live wholly in the data layer; this wrapper adds nothing and returns
        // its string as is.
        return SystemCmsDal.CreatCms_Login().Format(input);
        }
    }
    /// <summary>
    /// 公告
    /// </summary>
    public class gonggao_system_api
    {
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="title"></param>
        /// <param name="time"></param>
        /// <param name="content"></param>
        /// <param name="pic"></param>
        /// <param name="url"></param>
        public void gonggao_insert(string title, string time, string content, string pic, string url)
        {
            SystemCmsDal.CreatCms_Gonggao().gonggao_insert(title, time, content, pic, url);
        }
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="cms_gonggao"></param>
        public void gonggao_insert(Privirix.SystemCmsModel.almetra_cms_gonggao cms_gonggao)
        {
            SystemCmsDal.CreatCms_Gonggao().gonggao_insert(cms_gonggao);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="bh"></param>
        public void gonggao_del(string bh)
        {
            SystemCmsDal.CreatCms_Gonggao().gonggao_del(bh);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="cms_gonggao"></param>
        public void gonggao_del(Privirix.SystemCmsModel.almetra_cms_gonggao cms_gonggao)
        {
            SystemCmsDal.CreatCms_Gonggao().gonggao_del(cms_gonggao);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="title"></param>
        /// <param name="time"></param>
        /// <param name="content"></param>
        /// <param name="pic"></param>
        /// <param name="url"></param>
        /// <param name="bh"></param>
        public void gonggao_update(string title, string time, string content, string pic, string url, string bh)
        {
            SystemCmsDal.CreatCms_Gonggao().gonggao_update(title, time, content, pic, url, bh);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="cms_gonggao"></param>
        public void gonggao_update(Privirix.SystemCmsModel.almetra_cms_gonggao cms_gonggao)
        {
            SystemCmsDal.CreatCms_Gonggao().gonggao_update(cms_gonggao);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="bh"></param>
        public void gonggao_get(string bh)
        {
            SystemCmsDal.CreatCms_Gonggao().gonggao_get(bh);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="cms_gonggao"></param>
        public void gonggao_get(Privirix.SystemCmsModel.almetra_cms_gonggao cms_gonggao)
        {
            SystemCmsDal.CreatCms_Gonggao().gonggao_get(cms_gonggao);
        }
    }
    /// <summary>
    /// 文章中心
    /// </summary>
    public class news_system_api
    {
        /// <summary>
        /// 增加文章
        /// </summary>
        /// <param name="title"></param>
        /// <param name="time"></param>
        /// <param name="bigclassname"></param>
        /// <param name="smallclassname"></param>
        /// <param name="content"></param>
        /// <param name="hits"></param>
        /// <param name="author"></param>
        /// <param name="url"></param>
        /// <param name="xiangguan"></param>
        /// <param name="tag"></param>
        /// <param name="infor"></param>
        /// <param name="color"></param>
        /// <param name="smallclass"></param>
        /// <param name="zhaiyao"></param>
        /// <param name="ding"></param>
        /// <param name="digger"></param>
        /// <param name="type"></param>
        public void insert_news(string title, string time, string bigclassname, string smallclassname, string content, int hits, string author, string url, string xiangguan, string tag, string infor, string color, string smallclass, string zhaiyao, int ding, int digger, string type)
        {
            // hits, ding and digger are the only integers; the rest, including time, are strings
            // and are passed on without parsing.
            SystemCmsDal.CreatCms_News().insert_news(title, time, bigclassname, smallclassname, content, hits, author, url, xiangguan, tag, infor, color, smallclass, zhaiyao, ding, digger,type);
        }
        /// <summary>
        /// 增加文章
        /// </summary>
        /// <param name="cms_news"></param>
        public void insert_news_without_smallclass(Privirix.SystemCmsModel.almetra_cms_news cms_news)
        {
            // The with_smallclass and without_smallclass overloads only differ by which data layer
            // method they reach; the caller must pick the one matching whether the article has a
            // second-level category.
            SystemCmsDal.CreatCms_News().insert_news_without_smallclass(cms_news);
        }
        /// <summary>
        /// 增加文章
        /// </summary>
        /// <param name="cms_news"></param>
        public void insert_news_with_smallclass(Privirix.SystemCmsModel.almetra_cms_news cms_news)
        {
            SystemCmsDal.CreatCms_News().insert_news_with_smallclass(cms_news);
        }
        /// <summary>
        /// 增加文章并返回ID
        /// </summary>
        /// <param name="cms_news"></param>
        public void insert_news_without_smallclass_returnid(Privirix.SystemCmsModel.almetra_cms_news cms_news)
        {
            // Despite the name, this wrapper returns void, so any new ID is only available through
            // the data layer or the model it was given.
            SystemCmsDal.CreatCms_News().insert_news_without_smallclass_returnid(cms_news);
        }
        /// <summary>
        /// 增加文章并返回ID
        /// </summary>
        /// <param name="cms_news"></param>
        public void insert_news_with_smallclass_returnid(Privirix.SystemCmsModel.almetra_cms_news cms_news)
        {
            SystemCmsDal.CreatCms_News().insert_news_with_smallclass_returnid(cms_news);
        }
        /// <summary>
        /// 增加文章
        /// </summary>
        /// <param name="title"></param>
        /// <param name="time"></param>
        /// <param name="bigclassname"></param>
        /// <param name="smallclassname"></param>
        /// <param name="content"></param>
        /// <param name="hits"></param>
        /// <param name="author"></param>
        /// <param name="url"></param>
        /// <param name="xiangguan"></param>
        /// <param name="tag"></param>
        /// <param name="infor"></param>
        /// <param name="color"></param>
        /// <param name="smallclass"></param>
        /// <param name="zhaiyao"></param>
        /// <param name="ding"></param>
        /// <param name="digger"></param>
        /// <param name="type"></param>
        /// <param name="usertete"></param>
        public void insert_news(string title, string time, string bigclassname, string smallclassname, string content, int hits, string author, string url, string xiangguan, string tag, string infor, string color, string smallclass, string zhaiyao, int ding, int digger, string type,string usertete)
        {
            SystemCmsDal.CreatCms_News().insert_news(title, time, bigclassname, smallclassname, content, hits, author, url, xiangguan, tag, infor, color, smallclass, zhaiyao, ding, digger, type,usertete);
        }
        /// <summary>
        ///  修改文章
        /// </summary>
        /// <param name="strsql"></param>
        public void update_news(string strsql)
        {
            // The text reaches the data layer unchanged; no checking happens at this layer.
            SystemCmsDal.CreatCms_News().update_news(strsql);
        }
        /// <summary>
        /// 是否为文章验证
        /// </summary>
        /// <returns></returns>
        public bool usernews()
        { 
       // The result comes straight from the data layer and takes no input here, so it depends on
       // state held there.
       return SystemCmsDal.CreatCms_News().usernews();
        }
        /// <summary>
        /// 修改文章
        /// </summary>
        /// <param name="cms_news"></param>
        public void update_news_without_smallclass(Privirix.SystemCmsModel.almetra_cms_news cms_news)
        {
            SystemCmsDal.CreatCms_News().update_news_without_smallclass(cms_news);
        }
        /// <summary>
        /// 修改文章
        /// </summary>
        /// <param name="cms_news"></param>
        public void update_news_with_smallclass(Privirix.SystemCmsModel.almetra_cms_news cms_news)
        {
            SystemCmsDal.CreatCms_News().update_news_with_smallclass(cms_news);
        }
        /// <summary>
        /// 删除文章
        /// </summary>
        /// <param name="bh"></param>
        public void del_news(string bh)
        {
            SystemCmsDal.CreatCms_News().del_news(bh);
        }
        /// <summary>
        ///删除文章
        /// </summary>
        /// <param name="cms_news"></param>
        public void del_news(Privirix.SystemCmsModel.almetra_cms_news cms_news)
        {
            SystemCmsDal.CreatCms_News().del_news(cms_news);
        }
        /// <summary>
        ///查詢文章
        /// </summary>
        /// <param name="bh"></param>
        public void get_news(string bh)
        {
            SystemCmsDal.CreatCms_News().get_news(bh);
        }
        /// <summary>
        ///查詢文章
        /// </summary>
        /// <param name="cms_news"></param>
        public void get_news(Privirix.SystemCmsModel.almetra_cms_news cms_news)
        {
            SystemCmsDal.CreatCms_News().get_news(cms_news);
        }
        /// <summary>
        /// 查詢文章
        /// </summary>
        /// <param name="strsql"></param>
        /// <param name="type"></param>
        public void get_news(string strsql,string type)
        {
            SystemCmsDal.CreatCms_News().get_news(strsql,type);
        }
        /// <summary>
        /// 使用文章模板
        /// </summary>
        /// <param name="title"></param>
        /// <param name="time"></param>
        /// <param name="bigclassname"></param>
        /// <param name="smallclassname"></param>
        /// <param name="content"></param>
        /// <param name="hits"></param>
        /// <param name="author"></param>
        /// <param name="url"></param>
        /// <param name="xiangguan"></param>
        /// <param name="tag"></param>
        /// <param name="infor"></param>
        /// <param name="color"></param>
        /// <param name="smallclass"></param>
        /// <param name="zhaiyao"></param>
        /// <param name="ding"></param>
        /// <param name="digger"></param>
        /// <param name="newid"></param>
        public void get_news_template(string title, string time, string bigclassname, string smallclassname, string content, int hits, string author, string url, string xiangguan, string tag, string infor, string color, string smallclass, string zhaiyao, int ding, int digger, string newid)
        {
            SystemCmsDal.CreatCms_News().get_news_template(title, time, bigclassname, smallclassname, content, hits, author, url, xiangguan, tag, infor, color, smallclass, zhaiyao, ding, digger, newid);
        }
        /// <summary>
        /// 使用文章模板
        /// </summary>
        /// <param name="cms_news"></param>
        /// <param name="template"></param>
        public void get_news_template(Privirix.SystemCmsModel.almetra_cms_news cms_news, Privirix.SystemCmsModel.almetra_cms_example template)
        {
            SystemCmsDal.CreatCms_News().get_news_template(cms_news, template);
        }
        /// <summary>
        /// 文章一级分类增加
        /// </summary>
        /// <param name="bigclassname"></param>
        /// <param name="chinesename"></param>
        public void news_class_insert(string bigclassname, string chinesename)
        {
            SystemCmsDal.CreatCms_News().news_class_insert(bigclassname, chinesename);
        }
        /// <summary>
        /// 文章一级分类增加
        /// </summary>
        /// <param name="cms_bigclass"></param>
        public void news_class_insert(Privirix.SystemCmsModel.almetra_cms_bigclass cms_bigclass)
        {
            SystemCmsDal.CreatCms_News().news_class_insert(cms_bigclass);
        }
        /// <summary>
        /// 查询文章一级分类
        /// </summary>
        /// <param name="bh"></param>
        public void get_news_class(string bh)
        {
            SystemCmsDal.CreatCms_News().get_news_class(bh);
        }
        /// <summary>
        /// 查询文章一级分类
        /// </summary>
        /// <param name="cms_bigclass"></param>
        public void get_news_class(Privirix.SystemCmsModel.almetra_cms_bigclass cms_bigclass)
        {
            SystemCmsDal.CreatCms_News().get_news_class(cms_bigclass);
        }
        /// <summary>
        /// 查询文章一级分类
        /// </summary>
        /// <param name="strsql"></param>
        /// <param name="type"></param>
        public void get_news_class(string strsql,string type)
        {
            SystemCmsDal.CreatCms_News().get_news_class(strsql,type);
        }
        /// <summary>
        /// 修改文章一级分类
        /// </summary>
        /// <param name="strsql"></param>
        public void news_class_update(string strsql)
        {
            SystemCmsDal.CreatCms_News().news_class_update(strsql);
        }
        /// <summary>
        /// 更新文章一级分类
        /// </summary>
        /// <param name="cms_bigclass"></param>
        public void news_class_update(Privirix.SystemCmsModel.almetra_cms_bigclass cms_bigclass)
        {
            SystemCmsDal.CreatCms_News().news_class_update(cms_bigclass);
        }
        /// <summary>
        /// 删除文章一级分类
        /// </summary>
        /// <param name="bh"></param>
        /// <param name="filename"></param>
        public void new_class_del(string bh, string filename)
        {
            // Both the record number and a file name are passed, so removing a first-level
            // category can involve a file as well as a row; the data layer decides what is done
            // with each.
            SystemCmsDal.CreatCms_News().new_class_del(bh, filename);
        }
        /// <summary>
        /// 删除文章一级分类
        /// </summary>
        /// <param name="cms_bigclass"></param>
        public void new_class_del(Privirix.SystemCmsModel.almetra_cms_bigclass cms_bigclass)
        {
            SystemCmsDal.CreatCms_News().new_class_del(cms_bigclass);
        }
        /// <summary>
        /// 文章二级分类增加
        /// </summary>
        /// <param name="smallclassname"></param>
        /// <param name="bigclassname"></param>
        /// <param name="smallchinesename"></param>
        public void news_second_class_insert(string smallclassname, string bigclassname, string smallchinesename)
        {
            SystemCmsDal.CreatCms_News().news_second_class_insert(smallclassname, bigclassname, smallchinesename);
        }
        /// <summary>
        /// 文章二级分类增加
        /// </summary>
        /// <param name="cms_smallclass"></param>
        public void news_second_class_insert(Privirix.SystemCmsModel.almetra_cms_smallclass cms_smallclass)
        {
            SystemCmsDal.CreatCms_News().news_second_class_insert(cms_smallclass);
        }
        /// <summary>
        /// 查询文章二级分类
        /// </summary>
        /// <param name="bh"></param>
        public void news_second_class_get(string bh)
        {
            SystemCmsDal.CreatCms_News().news_second_class_get(bh);
        }
        /// <summary>
        /// 查询文章二级分类
        /// </summary>
        /// <param name="cms_smallclass"></param>
        public void news_second_class_get(Privirix.SystemCmsModel.almetra_cms_smallclass cms_smallclass)
        {
            SystemCmsDal.CreatCms_News().news_second_class_get(cms_smallclass);
        }
        /// <summary>
        /// 按照一级分类查询文章二级分类
        /// </summary>
        /// <param name="cms_smallclass"></param>
        public void news_second_class_get_by_bigclassname(Privirix.SystemCmsModel.almetra_cms_smallclass cms_smallclass)
        {
            SystemCmsDal.CreatCms_News().news_second_class_get_by_bigclassname(cms_smallclass);
        }
        /// <summary>
        /// 删除文章二级分类
        /// </summary>
        /// <param name="bh"></param>
        /// <param name="smallclassname"></param>
        public void news_second_class_del(string bh, string smallclassname)
        {
            // Second-level category removal takes both bh and the category name; both are
            // forwarded as given.
            SystemCmsDal.CreatCms_News().news_second_class_del(bh, smallclassname);
        }
        /// <summary>
        /// 删除文章二级分类
        /// </summary>
        /// <param name="cms_smallclass"></param>
        public void news_second_class_del(Privirix.SystemCmsModel.almetra_cms_smallclass cms_smallclass)
        {
            SystemCmsDal.CreatCms_News().news_second_class_del(cms_smallclass);
        }
        /// <summary>
        /// 修改文章二级分类
        /// </summary>
        /// <param name="strsql"></param>
        public void news_second_class_update(string strsql)
        {
            SystemCmsDal.CreatCms_News().news_second_class_update(strsql);
        }
        /// <summary>
        /// 修改文章二级分类
        /// </summary>
        /// <param name="cms_smallclass"></param>
        public void news_second_class_update(Privirix.SystemCmsModel.almetra_cms_smallclass cms_smallclass)
        {
            SystemCmsDal.CreatCms_News().news_second_class_update(cms_smallclass);
        }
        /// <summary>
        /// 删除评论
        /// </summary>
        /// <param name="bh"></param>
        public void news_guestbook_del(string bh)
        {
           SystemCmsDal.CreatCms_News().news_guestbook_del(bh);
        }
        /// <summary>
        /// 删除评论
        /// </summary>
        /// <param name="cms_gbook"></param>
        public void news_guestbook_del(Privirix.SystemCmsModel.almetra_cms_gbook cms_gbook)
        {
            SystemCmsDal.CreatCms_News().news_guestbook_del(cms_gbook);
        }
        /// <summary>
        /// 增加评论
        /// </summary>
        /// <param name="name"></param>
        /// <param name="content"></param>
        /// <param name="id"></param>
        /// <param name="pic"></param>
        public void news_guestbook_insert(string name, string content, string id,string pic)
        { 
          SystemCmsDal.CreatCms_News().news_guestbook_insert(name, content,id, pic);
        }
        /// <summary>
        /// 增加评论
        /// </summary>
        /// <param name="cms_gbook"></param>
        public void news_guestbook_insert(Privirix.SystemCmsModel.almetra_cms_gbook cms_gbook)
        {
            SystemCmsDal.CreatCms_News().news_guestbook_insert(cms_gbook);
        }
        /// <summary>
        /// 查询评论
        /// </summary>
        /// <param name="id"></param>
        public void news_guestbook_get(int id)
        {
            SystemCmsDal.CreatCms_News().news_guestbook_get(id);
        }
        /// <summary>
        /// 查询评论
        /// </summary>
        /// <param name="cms_gbook"></param>
        public void news_guestbook_get(Privirix.SystemCmsModel.almetra_cms_gbook cms_gbook)
        {
            SystemCmsDal.CreatCms_News().news_guestbook_get(cms_gbook);
        }
        /// <summary>
        /// 评论通过
        /// </summary>
        /// <param name="mark"></param>
        /// <param name="bh"></param>
        /// <param name="type"></param>
        public void news_guestbook_mark(int mark, string bh, string type)
        {
            // mark is an integer and type a string; their meaning is set by the data layer, not
            // checked here.
            SystemCmsDal.CreatCms_News().news_guestbook_mark(mark, bh, type);
        }
        /// <summary>
        /// 全部文章通过
        /// </summary>
        public void user_news_passall()
        {
            SystemCmsDal.CreatCms_News().user_news_passall();
        }
        /// <summary>
        /// 全部文章通过
        /// </summary>
        /// <param name="news"></param>
        public void user_news_passall(Privirix.SystemCmsModel.almetra_cms_news news)
        {
            SystemCmsDal.CreatCms_News().user_news_passall(news);
        }
        /// <summary>
        /// 删除评论
        /// </summary>
        /// <param name="gbook"></param>
        public void news_check_del(Privirix.SystemCmsModel.almetra_cms_gbook gbook)
        {
            SystemCmsDal.CreatCms_News().news_check_del(gbook);
        }
        /// <summary>
        /// 修改系统设置
        /// </summary>
        /// <param name="system"></param>
        public void system_head(Privirix.SystemCmsModel.almetra_cms_system system)
        {
            SystemCmsDal.CreatCms_News().system_head(system);
        }
        /// <summary>
        /// 增加自定义字段
        /// </summary>
        /// <param name="system"></param>
        public void system_assignment_insert(Privirix.SystemCmsModel.almetra_cms_system system)
        {
            SystemCmsDal.CreatCms_News().system_assignment_insert(system);
        }
        /// <summary>
        /// 一级栏目栏目简介页封面自定义
        /// </summary>
        /// <param name="system"></param>
        public void system_pages_insert(Privirix.SystemCmsModel.almetra_cms_system system)
        {
            SystemCmsDal.CreatCms_News().system_pages_insert(system);
        }
        /// <summary>
        /// 获取整个栏目阅读总量
        /// </summary>
        /// <param name="news"></param>
        public void get_class_all_hits(Privirix.SystemCmsModel.almetra_cms_news news)
        {
            SystemCmsDal.CreatCms_News().get_class_all_hits(news);
        }
        /// <summary>
        /// 获取当前栏目阅读总量
        /// </summary>
        /// <param name="news"></param>
        public void get_class_hits(Privirix.SystemCmsModel.almetra_cms_news news)
        {
            SystemCmsDal.CreatCms_News().get_class_hits(news);
        }
        /// <summary>
        /// Same as news_second_class_insert but through the data layer method that also deals with
        /// the new record's ID; this wrapper still returns void.
        /// </summary>
        public void news_second_class_insert_retid(Privirix.SystemCmsModel.almetra_cms_smallclass cms_smallclass)
        {
            SystemCmsDal.CreatCms_News().news_second_class_insert_retid(cms_smallclass);
        }
    }
    /// <summary>
    /// 前台页面控制
    /// </summary>
    public class System_pageUI
    {
        /// <summary>
        /// 生成首页文章列表地址
        /// </summary>
        /// <param name="bhn"></param>
        /// <param name="requestpage"></param>
        public void news_class_index(string bhn, string requestpage)
        {
            SystemCmsDal.CreatCms_PageUI().news_class_index(bhn,requestpage);
        }
        /// <summary>
        /// 生成首页文章列表地址
        /// </summary>
        /// <param name="news"></param>
        public void news_class_css_by_classnamebh(Privirix.SystemCmsModel.almetra_cms_bigclass news)
        {
            SystemCmsDal.CreatCms_PageUI().news_class_css_by_classnamebh(news);
        }
        /// <summary>
        /// 生成首页文章列表地址
        /// </summary>
        /// <param name="news"></param>
        public void news_class_css_by_classname(Privirix.SystemCmsModel.almetra_cms_bigclass news)
        {
            SystemCmsDal.CreatCms_PageUI().news_class_css_by_classname(news);
        }
        /// <summary>
        /// 生成首页文章列表地址
        /// </summary>
        /// <param name="news"></param>
        public void news_smallclass_css_by_classname(Privirix.SystemCmsModel.almetra_cms_smallclass news)
        {
            SystemCmsDal.CreatCms_PageUI().news_smallclass_css_by_classname(news);
        }
        /// <summary>
        /// 生成首页文章列表地址
        /// </summary>
        /// <param name="news"></param>
        public void news_smallclass_css_by_classnamebh(Privirix.SystemCmsModel.almetra_cms_smallclass news)
        {
            SystemCmsDal.CreatCms_PageUI().news_smallclass_css_by_classnamebh(news);
        }
        /// <summary>
        /// 生成首页文章地址
        /// </summary>
        /// <param name="bhn"></param>
        /// <param name="requestpage"></param>
        public void news_class_sindex(string bhn, string requestpage)
        {
            SystemCmsDal.CreatCms_PageUI().news_class_sindex(bhn, requestpage);
        }
    }
    /// <summary>
    /// 后台基础管理
    /// </summary>
    public class System_basic
    {
        /// <summary>
        /// 阅读数增加
        /// </summary>
        /// <param name="bh"></param>
        public void news_hits_add(string bh)
        {
          // The one-argument form leaves the amount to the data layer; the two-argument form
          // passes hit as a string with no parsing here.
          SystemCmsDal.CreatCms_Base().news_hits_add(bh);
        }
        /// <summary>
        /// 阅读数增加
        /// </summary>
        /// <param name="bh"></param>
        /// <param name="hit"></param>
        public void news_hits_add(string bh,string hit)
        {
            SystemCmsDal.CreatCms_Base().news_hits_add(bh, hit);
        }
        /// <summary>
        /// 下载阅读数增加
        /// </summary>
        /// <param name="bh"></param>
        public void downloads_hits_add(string bh)
        {
            SystemCmsDal.CreatCms_Base().downloads_hits_add(bh);
        }
        /// <summary>
        /// 下载阅读数增加
        /// </summary>
        /// <param name="bh"></param>
        /// <param name="hit"></param>
        public void downloads_hits_add(string bh, string hit)
        {
            SystemCmsDal.CreatCms_Base().downloads_hits_add(bh, hit);
        }
    }
    /// <summary>
    /// 下载中心api
    /// </summary>
    public class download_system_api
    {
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="name"></param>
        /// <param name="pic"></param>
        /// <param name="infor"></param>
        /// <param name="banquan"></param>
        /// <param name="kaifa"></param>
        /// <param name="time"></param>
        /// <param name="leixing"></param>
        /// <param name="admin"></param>
        /// <param name="place"></param>
        /// <param name="bigclassname"></param>
        /// <param name="tag"></param>
        /// <param name="xiangguan"></param>
        /// <param name="hits"></param>
        /// <param name="smallclassname"></param>
        /// <param name="zhaiyao"></param>
        public void download_insert(string name, string pic, string infor, string banquan, string kaifa, DateTime time, string leixing, string admin, string place, string bigclassname, string tag, string xiangguan, string hits, string smallclassname, string zhaiyao)
        {
            // time is a DateTime here while hits stays a string; both go to the data layer as
            // given.
            SystemCmsDal.CreatCms_Download().download_insert(name, pic, infor, banquan, kaifa, time, leixing, admin, place, bigclassname, tag, xiangguan, hits, smallclassname, zhaiyao);
        }
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="cms_download"></param>
        public void download_insert_with_smallclass(Privirix.SystemCmsModel.almetra_cms_downloads cms_download)
        {
            SystemCmsDal.CreatCms_Download().download_insert_with_smallclass(cms_download);
        }
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="cms_download"></param>
        public void download_insert_without_smallclass(Privirix.SystemCmsModel.almetra_cms_downloads cms_download)
        {
            SystemCmsDal.CreatCms_Download().download_insert_without_smallclass(cms_download);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="strsql"></param>
        public void update_download(string strsql)
        {
           SystemCmsDal.CreatCms_Download().update_download(strsql);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="cms_download"></param>
        public void update_download(Privirix.SystemCmsModel.almetra_cms_downloads cms_download)
        {
            SystemCmsDal.CreatCms_Download().update_download(cms_download);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="bh"></param>
        public void del_download(string bh)
        {
            SystemCmsDal.CreatCms_Download().del_download(bh);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="cms_download"></param>
        public void del_download(Privirix.SystemCmsModel.almetra_cms_downloads cms_download)
        {
            SystemCmsDal.CreatCms_Download().del_download(cms_download);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="bh"></param>
        public void get_download(string bh)
        {
            SystemCmsDal.CreatCms_Download().get_download(bh);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="strsql"></param>
        /// <param name="type"></param>
        public void get_download(string strsql, string type)
        {
            SystemCmsDal.CreatCms_Download().get_download(strsql,type);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="cms_download"></param>
        public void get_download(Privirix.SystemCmsModel.almetra_cms_downloads cms_download)
        {
            SystemCmsDal.CreatCms_Download().get_download(cms_download);
        }
        /// <summary>
        /// 使用模板
        /// </summary>
        /// <param name="name"></param>
        /// <param name="pic"></param>
        /// <param name="infor"></param>
        /// <param name="banquan"></param>
        /// <param name="kaifa"></param>
        /// <param name="time"></param>
        /// <param name="leixing"></param>
        /// <param name="admin"></param>
        /// <param name="place"></param>
        /// <param name="bigclassname"></param>
        /// <param name="tag"></param>
        /// <param name="xiangguan"></param>
        /// <param name="hits"></param>
        /// <param name="smallclassname"></param>
        /// <param name="zhaiyao"></param>
        /// <param name="newid"></param>
        public void get_download_template(string name, string pic, string infor, string banquan, string kaifa, DateTime time, string leixing, string admin, string place, string bigclassname, string tag, string xiangguan, string hits, string smallclassname, string zhaiyao,string newid)
        {
            SystemCmsDal.CreatCms_Download().get_download_template(name, pic, infor, banquan, kaifa, time, leixing, admin, place, bigclassname, tag, xiangguan, hits, smallclassname, zhaiyao, newid);
        }
        /// <summary>
        /// 使用模板
        /// </summary>
        /// <param name="cms_download"></param>
        /// <param name="template"></param>
        public void get_download_template(Privirix.SystemCmsModel.almetra_cms_downloads cms_download, Privirix.SystemCmsModel.almetra_cms_example template)
        {
            SystemCmsDal.CreatCms_Download().get_download_template(cms_download, template);
        }
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="classname"></param>
        /// <param name="chinesename"></param>
        public void download_class_insert(string classname, string chinesename)
        {
            SystemCmsDal.CreatCms_Download().download_class_insert(classname, chinesename);
        }
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="cms_download_class"></param>
        public void download_class_insert(Privirix.SystemCmsModel.almetra_cms_download_class cms_download_class)
        {
            SystemCmsDal.CreatCms_Download().download_class_insert(cms_download_class);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="bh"></param>
        public void download_class_get(string bh)
        {
            SystemCmsDal.CreatCms_Download().download_class_get(bh);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="cms_download_class"></param>
        public void download_class_get(Privirix.SystemCmsModel.almetra_cms_download_class cms_download_class)
        {
            SystemCmsDal.CreatCms_Download().download_class_get(cms_download_class);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="bh"></param>
        /// <param name="filename"></param>
        public void download_class_del(string bh, string filename)
        {
            SystemCmsDal.CreatCms_Download().download_class_del(bh,filename);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="cms_download_class"></param>
        public void download_class_del(Privirix.SystemCmsModel.almetra_cms_download_class cms_download_class)
        {
            SystemCmsDal.CreatCms_Download().download_class_del(cms_download_class);
        }
        /// <summary>
        /// 更改
        /// </summary>
        /// <param name="strsql"></param>
        public void download_class_update(string strsql)
        {
            SystemCmsDal.CreatCms_Download().download_class_update(strsql);
        }
        /// <summary>
        /// 更改
        /// </summary>
        /// <param name="cms_download_class"></param>
        public void download_class_update(Privirix.SystemCmsModel.almetra_cms_download_class cms_download_class)
        {
            SystemCmsDal.CreatCms_Download().download_class_update(cms_download_class);
        }
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="smallclassname"></param>
        /// <param name="bigclassname"></param>
        /// <param name="smallchinesename"></param>
        public void download_second_class_insert(string smallclassname, string bigclassname, string smallchinesename)
        {
            SystemCmsDal.CreatCms_Download().download_second_class_insert(smallclassname, bigclassname, smallchinesename);
        }
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="cms_sdownload_class"></param>
        public void download_second_class_insert(Privirix.SystemCmsModel.almetra_cms_download_small_class cms_sdownload_class)
        {
            SystemCmsDal.CreatCms_Download().download_second_class_insert(cms_sdownload_class);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="bh"></param>
        public void download_second_class_get(string bh)
        {
            SystemCmsDal.CreatCms_Download().download_second_class_get(bh);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="cms_sdownload_class"></param>
        public void download_second_class_get(Privirix.SystemCmsModel.almetra_cms_download_small_class cms_sdownload_class)
        {
            SystemCmsDal.CreatCms_Download().download_second_class_get(cms_sdownload_class);
        }
        /// <summary>
        /// 更改
        /// </summary>
        /// <param name="strsql"></param>
        public void download_second_class_update(string strsql)
        {
            SystemCmsDal.CreatCms_Download().download_second_class_update(strsql);
        }
        /// <summary>
        /// 更改
        /// </summary>
        /// <param name="cms_sdownload_class"></param>
        public void download_second_class_update(Privirix.SystemCmsModel.almetra_cms_download_small_class cms_sdownload_class)
        {
            SystemCmsDal.CreatCms_Download().download_second_class_update(cms_sdownload_class);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="bh"></param>
        /// <param name="smallclassname"></param>
        public void download_second_class_del(string bh, string smallclassname)
        {
            SystemCmsDal.CreatCms_Download().download_second_class_del(bh, smallclassname);
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="cms_sdownload_class"></param>
        public void download_second_class_del(Privirix.SystemCmsModel.almetra_cms_download_small_class cms_sdownload_class)
        {
            SystemCmsDal.CreatCms_Download().download_second_class_del(cms_sdownload_class);
        }
        /// <summary>
        /// Same as download_second_class_insert but through the data layer method that also deals
        /// with the new record's ID; this wrapper still returns void.
        /// </summary>
        public void download_second_class_insert_retid(Privirix.SystemCmsModel.almetra_cms_download_small_class cms_sdownload_class)
        {
            SystemCmsDal.CreatCms_Download().download_second_class_insert_retid(cms_sdownload_class);
        }
    }
    /// <summary>
    /// 权限管理
    /// </summary>
    public class quanxian_system_api
    {
        /// <summary>
        /// 文章权限查询
        /// </summary>
        /// <param name="type"></param>
        public void get_news_page(string type)
        {
            SystemCmsDal.CreatCms_Quanxian().get_news_page(type);
        }
        /// <summary>
        /// 下载权限查询
        /// </summary>
        /// <param name="type"></param>
        public void get_download_page(string type)
        {
            SystemCmsDal.CreatCms_Quanxian().get_download_page(type);
        }
        /// <summary>
        /// 商城权限查询
        /// </summary>
        /// <param name="type"></param>
        public void get_shop_page(string type)
        {
            SystemCmsDal.CreatCms_Quanxian().get_shop_page(type);
        }
        /// <summary>
        /// 知道权限查询
        /// </summary>
        /// <param name="type"></param>
        public void get_zhidao_page(string type)
        {
            SystemCmsDal.CreatCms_Quanxian().get_zhidao_page(type);
        }
        /// <summary>
        /// 博客权限查询
        /// </summary>
        /// <param name="type"></param>
        public void get_blog_page(string type)
        {
            SystemCmsDal.CreatCms_Quanxian().get_blog_page(type);
        }
        /// <summary>
        /// 分类权限查询
        /// </summary>
        /// <param name="type"></param>
        public void get_fenlei_page(string type)
        {
            SystemCmsDal.CreatCms_Quanxian().get_fenlei_page(type);
        }
        /// <summary>
        /// 评论权限查询
        /// </summary>
        /// <param name="type"></param>
        public void get_pinglun_page(string type)
        {
            SystemCmsDal.CreatCms_Quanxian().get_pinglun_page(type);
        }
        /// <summary>
        /// 公告权限查询
        /// </summary>
        /// <param name="type"></param>
        public void get_gonggao_page(string type)
        {
            SystemCmsDal.CreatCms_Quanxian().get_gonggao_page(type);
        }
        /// <summary>
        /// 投票权限查询
        /// </summary>
        /// <param name="type"></param>
        public void get_vote_page(string type)
        {
            SystemCmsDal.CreatCms_Quanxian().get_vote_page(type);
        }
        /// <summary>
        /// 文件管理权限查询
        /// </summary>
        /// <param name="type"></param>
        public void get_file_page(string type)
        {
            SystemCmsDal.CreatCms_Quanxian().get_file_page(type);
        }
        /// <summary>
        /// 综合权限查询
        /// </summary>
        public void get_together()
        {
            SystemCmsDal.CreatCms_Quanxian().get_together();
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="bh"></param>
        public void update(string bh)
        {
            SystemCmsDal.CreatCms_Quanxian().update(bh);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="cms_admin"></param>
        public void update(Privirix.SystemCmsModel.almetra_cms_admin cms_admin)
        {
            SystemCmsDal.CreatCms_Quanxian().update(cms_admin);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="bh"></param>
        public void get(string bh)
        {
            SystemCmsDal.CreatCms_Quanxian().get(bh);
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="cms_admin"></param>
        public void get(Privirix.SystemCmsModel.almetra_cms_admin cms_admin)
        {
            SystemCmsDal.CreatCms_Quanxian().get(cms_admin);
        }
        /// <summary>
        /// 核实权限
        /// </summary>
        /// <param name="thispage"></param>
        /// <param name="all"></param>
        /// <returns></returns>
        public bool check_page(string thispage, string all)
        { 
      // Access decisions are made only in the data layer; this method returns its answer with no
      // extra rule applied.
      return SystemCmsDal.CreatCms_Quanxian().check_page(thispage, all);
        }
        /// <summary>
        /// 核实权限
        /// </summary>
        /// <param name="thispage"></param>
        /// <param name="cms_admin"></param>
        /// <returns></returns>
        public bool check_page(string thispage, Privirix.SystemCmsModel.almetra_cms_admin cms_admin)
        { 
       return SystemCmsDal.CreatCms_Quanxian().check_page(thispage, cms_admin);
        }
    }
    /// <summary>
    /// 后台管理员Api
    /// </summary>
    public class admin_system_api
    {
        /// <summary>
        /// 增加管理员
        /// </summary>
        /// <param name="admin"></param>
        public int insert_admin(Privirix.SystemCmsModel.almetra_cms_admin admin)
        {
            return SystemCmsDal.CreateCms_Admin().insert_admin(admin);
        }
        /// <summary>
        /// 增加管理员
        /// </summary>
        /// <param name="name"></param>
        /// <param name="password"></param>
        /// <param name="quanxian"></param>
        public void insert_admin(string name, string password, string quanxian)
        {
            // The password is passed on exactly as given; no hashing or checking happens at this
            // layer.
            SystemCmsDal.CreateCms_Admin().insert_admin(name, password, quanxian);
        }
        /// <summary>
        /// 修改管理员
        /// </summary>
        /// <param name="name"></param>
        /// <param name="password"></param>
        /// <param name="bh"></param>
        /// <param name="quanxian"></param>
        public void update_admin(string name, string password, string bh, string quanxian)
        {
            // bh selects the administrator to change; name, password and quanxian are forwarded
            // unchanged.
            SystemCmsDal.CreateCms_Admin().update_admin(name,password,bh,quanxian);
        }
        /// <summary>
        /// 修改管理员
        /// </summary>
        /// <param name="admin"></param>
        /// <param name="system"></param>
        public void update_admin(Privirix.SystemCmsModel.almetra_cms_admin admin,Privirix.SystemCmsModel.almetra_cms_system system)
        {
            SystemCmsDal.CreateCms_Admin().update_admin(admin,system);
        }
        /// <summary>
        /// 删除管理员
        /// </summary>
        /// <param name="bh"></param>
        public void del_admin(string bh)
        {
            SystemCmsDal.CreateCms_Admin().del_admin(bh);
        }
        /// <summary>
        /// 删除管理员
        /// </summary>
        /// <param name="admin"></param>
        public void del_admin(Privirix.SystemCmsModel.almetra_cms_admin admin)
        {
            SystemCmsDal.CreateCms_Admin().del_admin(admin);
        }
        /// <summary>
        /// 查询管理员
        /// </summary>
        /// <param name="bh"></param>
        public void get_admin(string bh)
        {
            SystemCmsDal.CreateCms_Admin().get_admin(bh);
        }
        /// <summary>
        /// 查询管理员
        /// </summary>
        /// <param name="admin"></param>
        public void get_admin(Privirix.SystemCmsModel.almetra_cms_admin admin)
        {
            SystemCmsDal.CreateCms_Admin().get_admin(admin);
        }
    }
    /// <summary>
    /// 系统常用功能模块
    /// </summary>
    public class functions
    {
        /// <summary>
        /// 解析模块里的标签
        /// </summary>
        /// <param name="PageStr"></param>
        /// <returns></returns>
        public string gettag(string PageStr)
        {
            return SystemCmsDal.CreatCms_Function().gettag(PageStr);
        }
        /// <summary>
        /// 截字
        /// </summary>
        /// <param name="str"></param>
        /// <param name="L"></param>
        /// <returns></returns>
        public string Left(string str,int L)
        {
            // Truncation rules, including what happens when L is zero, negative or longer than
            // str, belong to the data layer.
            return SystemCmsDal.CreatCms_Function().Left(str,L);
        }
        /// <summary>
        /// 生成文章列表
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public string news_list(string[] p)
        {
            // The array is passed on as is; its expected length and element meaning are set by the
            // data layer.
            return SystemCmsDal.CreatCms_Function().news_list(p);
        }
        public void template_insert(Privirix.SystemCmsModel.almetra_cms_template template)
        {
            SystemCmsDal.CreatCms_Function().template_insert(template);
        }
        public void template_get(Privirix.SystemCmsModel.almetra_cms_template template)
        {
            SystemCmsDal.CreatCms_Function().template_get(template);
        }
        public void template_update(Privirix.SystemCmsModel.almetra_cms_template template)
        {
            SystemCmsDal.CreatCms_Function().template_update(template);
        }
        public void template_del(Privirix.SystemCmsModel.almetra_cms_template template)
        {
            SystemCmsDal.CreatCms_Function().template_del(template);
        }
    }
    /// <summary>
    /// SQL server
    /// </summary>
    public class sql_server_api
    {
        /// <summary>
        /// 备份数据库
        /// </summary>
        /// <param name="database"></param>
        /// <param name="fileurl"></param>
        public void backup_sql(string database, string fileurl)
        {
           // Both the database name and target file path go to the data layer unchanged; nothing
           // here checks that the path exists or is writable.
           SystemCmsDal.CreatCms_SQL().backup_sql(database,fileurl);
        }
    }
}
