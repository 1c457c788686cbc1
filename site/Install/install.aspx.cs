/*
 * Runs a one-page install wizard that checks the configured database, then creates the tables of
 * four modules and seeds the first administrator. Every request first copies eight appSettings
 * values into text boxes and tries to open a connection, writing "true" or "false" into Label2.
 * The Finish handler reads that label later in the same request, so Page_Load must run before it,
 * which the page lifecycle guarantees. Finish validates the admin name and password and refuses if
 * installed() finds the last table. It then calls cms_install, blog_install, know_install and
 * bar_install in that order and sends a notice mail. If a step throws, the uninstall button
 * appears and issues drops for all four modules, but only while installed() is still false.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Privirix.SystemBase;
using Privirix.SystemCmsBLL;
using System.Net;
using System.Net.Mail;

/// <summary>
/// Code-behind for the installer page; apart from the controls below it keeps no fields, so all
/// state between requests lives in those controls.
/// </summary>
public class install_install : System.Web.UI.Page
{
    /// <summary>
    /// Label2 carries the connection probe result as text; Wizard1_FinishButtonClick compares it
    /// with the exact string "true", so any other value blocks installation.
    /// </summary>
    protected Label Label2;
    /// <summary>
    /// Label5 is made visible only when the connection probe fails.
    /// </summary>
    protected Label Label5;
    /// <summary>
    /// TextBox3 through TextBox10 are refilled from appSettings on every request, after posted
    /// values are loaded. Anything typed into them is overwritten before a handler runs, and
    /// nothing here writes them back to configuration.
    /// </summary>
    protected TextBox TextBox3;
    protected TextBox TextBox4;
    protected TextBox TextBox5;
    protected TextBox TextBox6;
    protected TextBox TextBox7;
    protected TextBox TextBox8;
    protected TextBox TextBox9;
    protected TextBox TextBox10;
    /// <summary>
    /// Label3 and Label4 show a short and a long form of the probe status.
    /// </summary>
    protected Label Label3;
    protected Label Label4;
    /// <summary>
    /// TextBox1 supplies the administrator name, which is also used as the mail name and the
    /// adminname system value. TextBox2 supplies the plain password, which is hashed before it is
    /// stored.
    /// </summary>
    protected TextBox TextBox1;
    protected TextBox TextBox2;
    /// <summary>
    /// Button4 is made visible only after an install step throws; its click handler issues the
    /// uninstall drops.
    /// </summary>
    protected Button Button4;
    /// <summary>
    /// Label1 is the message line; it is cleared at the start of every request, so each message
    /// lasts for one response only.
    /// </summary>
    protected Label Label1;
    protected Wizard Wizard1;
    protected Button Button2;
    protected Button Button5;
    protected Button Button3;
    /// <summary>
    /// succesenow is hidden on every load and shown only after all four install steps return
    /// without an exception.
    /// </summary>
    protected HtmlGenericControl succesenow;
    protected HtmlForm form1;

    /// <summary>
    /// ASP.NET runs Load before postback event handlers, so Label2 always holds a probe made in the
    /// same request when Finish or Button4 is handled.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        Label1.Text = "";
        succesenow.Visible = false;
        // Each of these eight keys must exist in appSettings: a missing key yields null, and
        // ToString then throws here, before the try block, so the page errors instead of showing
        // the probe failure text.
        TextBox3.Text=System.Configuration.ConfigurationManager.AppSettings["database"].ToString();
        TextBox4.Text=System.Configuration.ConfigurationManager.AppSettings["uid"].ToString();
        TextBox5.Text = System.Configuration.ConfigurationManager.AppSettings["pwd"].ToString();
        TextBox6.Text=System.Configuration.ConfigurationManager.AppSettings["CmsDal"].ToString();
        TextBox7.Text = System.Configuration.ConfigurationManager.AppSettings["BlogDal"].ToString();
        TextBox8.Text = System.Configuration.ConfigurationManager.AppSettings["KnowDal"].ToString();
        TextBox9.Text=System.Configuration.ConfigurationManager.AppSettings["SQLServer"].ToString();
        TextBox10.Text = System.Configuration.ConfigurationManager.AppSettings["type"].ToString();
        try
        {
            // Opening and at once closing the connection is only a reachability test; an exception
            // of any type lands in the catch and marks the setup as not ready.
            SqlConnection conn = db.CreateConnection();
            conn.Open();
            conn.Close();
            // Only this exact text lets the Finish handler proceed.
            Label2.Text = "true";
            Label3.Text = "准备成功";
            Label4.Text = "准备成功,系统已经可以为您创建安装";
        }
        catch(Exception ex)
        {
            Label2.Text = "false";
            Label3.Text = "准备失败";
            Label4.Text = "准备失败,请查看系统配置或数据源";
            // The full exception text, stack trace included, is appended so the cause of the
            // connection failure can be read on the page.
            Label1.Text = "无法连接数据库,请检查字符串是否配置正确:"+ex.ToString();
            Label5.Visible = true;
        }
    }
    /// <summary>
    /// Checks run in a fixed order, and each failure puts a message in Label1 and stops before any
    /// database change: the probe flag first, then System_user.user on both inputs, then an empty
    /// name, then an empty password, then installed().
    /// </summary>
    protected void Wizard1_FinishButtonClick(object sender, WizardNavigationEventArgs e)
    {
        System_user use_u = new System_user();
        if (Label2.Text == "true")
        {
            // If user() returns true for either the name or the password, only the rejection
            // message is shown; the emptiness checks below are never reached in that case.
            if (use_u.user(TextBox1.Text) == true || use_u.user(TextBox2.Text) == true)
            {
                Label1.Text = "包含特殊字符,为了防止注入请不要包含@!#$%^&+()以及and和or!";
            }
            else
            {
                // Name and password are checked separately so the message names the missing field;
                // a value of only spaces is not empty and passes.
                if (TextBox1.Text == "")
                {
                    Label1.Text = "管理员用户名不能为空";
                    return;
                }
                if (TextBox2.Text == "")
                {
                    Label1.Text = "管理员密码不能为空";
                    return;
                }
                // installed() is checked after the input checks, so a second Finish after a
                // complete install stops here rather than failing on tables that already exist.
                if (installed())
                {
                    Label1.Text = "系统已经安装,不能重复安装";
                    return;
                }
                try
                {
                    // bar_install runs last, and its final table is the one installed() probes, so
                    // the system counts as installed only when all four steps got through. If a
                    // step throws partway, the tables already created remain and the catch below
                    // offers the uninstall button.
                    cms_install();
                    blog_install();
                    know_install();
                    bar_install();
                    // Disabling the wizard after success prevents another Finish from this page
                    // view.
                    Wizard1.Enabled = false;
                    succesenow.Visible = true;
                    SendMail(TextBox1.Text,"Privirix Teamsuit!1.1.0", "", "http://" + Request.ServerVariables["SERVER_NAME"], TextBox1.Text);
                }
                catch (Exception ex)
                {
                    // The whole exception text is shown. Button4 becomes visible so the partly
                    // created tables can be dropped, which installed() still allows because the
                    // table it probes is created only at the very end.
                    Label1.Text = ex.ToString();
                    Button4.Visible = true;
                }
            }
        }
        else
        {
            // Reached when the probe in Page_Load of this same request failed, or when Label2
            // otherwise does not read "true".
            Label1.Text = "配置有误,请打开Web.config配置";
        }
    }
    /// <summary>
    /// Creates 23 content-module tables, then inserts the administrator, three template rows and
    /// the single system row. Every table except almetra_cms_system gets an identity primary key
    /// bh, which counts from 1 on a new table. No foreign keys are declared, so creation order puts
    /// no constraint on the statements.
    /// </summary>
    protected void cms_install()
    {
        //创建管理员表
        string create_almetra_cms_admin = "create table almetra_cms_admin (bh int primary key not null identity,name varchar(50),password varchar(100),aleave varchar(50),quanxian varchar(50),safepass varchar(50),set_page varchar(5000))";
        //创建大类表
        string create_almetra_cms_bigclass = "create table almetra_cms_bigclass (bh int primary key not null identity,bigclassname varchar(50),admin varchar(50),admin_name varchar(50),admin_pic varchar(50),admin_infor varchar(200),admin_website varchar(100),chinesename varchar(50),css nvarchar(100))";
        //创建下载类别表
        string create_almetra_cms_download_class = "create table almetra_cms_download_class (bh int primary key not null identity,classname varchar(100),chinesename varchar(50))";
        //创建下载分类信息表
        string create_almetra_cms_download_small_class = "create table almetra_cms_download_small_class (bh int primary key not null identity,smallclassname varchar(50),bigclassname int,smallchinesename varchar(50))";
        //创建下载表
        string create_almetra_cms_downloads = "create table almetra_cms_downloads (bh int primary key not null identity,name varchar(50),pic varchar(200),infor text,banquan varchar(50),kaifa varchar(50),time datetime,leixing varchar(50),dengji varchar(50),admin varchar(50),place varchar(100),bigclassname int,tag varchar(50),xiangguan varchar(50),hits int,zhaiyao varchar(1000),smallclassname int)";
        //创建规则表
        string create_almetra_cms_example = "create table almetra_cms_example (bh int primary key not null identity,example text,name varchar(50),place varchar(200))";
        //创建专题表
        string create_almetra_cms_zhuanti = "create table almetra_cms_zhuanti (bh int primary key not null identity,example text,name varchar(50),place varchar(200))";
        //创建交换友链表
        string create_almetra_cms_friends = "create table almetra_cms_friends (bh int primary key not null identity,lianjie_name varchar(50),lianjie_infor varchar(300),lianjie_url varchar(100),lianjie_pic varchar(100))";
        //创建留言表
        string create_almetra_cms_gbook = "create table almetra_cms_gbook (bh int primary key not null identity,name varchar(50),title varchar(50),pic varchar(100),content varchar(1000),id int,time datetime,user_title varchar(50),good int,bad int)";
        //创建公告表
        string create_almetra_cms_gonggao = "create table almetra_cms_gonggao (bh int primary key not null identity,title varchar(50),content varchar(500),pic varchar(200),url varchar(200),time datetime)";
        //创建新闻表
        string create_almetra_cms_news = "create table almetra_cms_news (bh int primary key not null identity,title varchar(50),time datetime,bigclassname int,smallclassname varchar(50),content text,hits int,author varchar(50),url varchar(100),xiangguan varchar(50),tag varchar(50),infor varchar(50),color varchar(50),usertete varchar(50),smallclass int,ding int,dig int,zhaiyao varchar(1000))";
        //创建商品大类表
        string create_almetra_cms_shop_class = "create table almetra_cms_shop_class (bh int primary key not null identity,classname varchar(50))";
        //创建出售商品表
        string create_almetra_cms_shops = "create table almetra_cms_shops (bh int primary key not null identity,shop_name varchar(50),shop_infor varchar(50),shop_pic varchar(200),shop_money int,shop_place varchar(200),sell_time datetime,sell_end_time datetime,seller_name varchar(50),seller_qq varchar(50),seller_phone varchar(50),seller_email varchar(50),seller_first_money int,easy_infor varchar(50),tag varchar(50),xiangguan varchar(50),hot varchar(50),hits int,bigclassname varchar(50))";
        //创建新闻标签表
        string create_almetra_cms_tag = "create table almetra_cms_tag (bh int primary key not null identity,tag varchar(50))";
        //创建个人信息表
        string create_almetra_cms_usertete = "create table almetra_cms_usertete (bh int primary key not null identity,name varchar(50),password varchar(50),admin varchar(50),money int,qq varchar(50),email varchar(50),age int,last_login_time datetime,sex varchar(10),pic varchar(100),username varchar(50))";
        //创建引用表
        string create_almetra_cms_trackbacks = "create table almetra_cms_trackbacks (bh int primary key not null identity,url varchar(200),username varchar(30),title varchar(50))";
        //创建小类表
        string create_almetra_cms_smallclass = "create table almetra_cms_smallclass (bh int primary key not null identity,smallclassname varchar(50),bigclassname int,smallchinesename varchar(50),css nvarchar(100))";
        //创建投票主题表
        string create_almetra_cms_vote = "create table almetra_cms_vote (bh int primary key not null identity,votename varchar(100),type int)";
        //创建投票内容表
        string create_almetra_cms_votecontent = "create table almetra_cms_votecontent (bh int primary key not null identity,id int,votecontent varchar(1000),votenum int)";
        //创建采集表
        string create_almetra_cms_caiji = "create table almetra_cms_caiji (bh int primary key not null identity,cj_name varchar(50),cj_bigclassname varchar(50),cj_smallclassname varchar(50),cj_type int,cj_come varchar(500),cj_url varchar(500),cj_code varchar(50),cj_title_start varchar(500),cj_title_end varchar(500),cj_author_start varchar(500),cj_author_end varchar(500),cj_time_start varchar(500),cj_time_end varchar(500),cj_body_start varchar(500),cj_body_end varchar(500),cj_num int,cj_class_page_start varchar(500),cj_class_page_end varchar(500),cj_class_url_start varchar(500),cj_class_url_end varchar(500),cj_url_title varchar(500))";
        //创建系统参数表
        string create_almetra_cms_system = "create table almetra_cms_system (fastchoose nvarchar(1000),myassignment nvarchar(1000),adminname nvarchar(50))";
        //创建管理员日志表
        string create_almetra_cms_diary = "create table almetra_cms_diary (bh int primary key not null identity,name nvarchar(50),action nvarchar(1000),actiontime datetime,ip nvarchar(100))";
        //创建模板表
        string create_almetra_cms_template = "create table almetra_cms_template (bh int primary key not null identity,name nvarchar(50),[table] nvarchar(500),htmlcontent text,tag nvarchar(500),htmlcontent_top nvarchar(1000),htmlcontent_buttom nvarchar(1000),htmltimes int)";
        // Statements run one after another through ExecNonQuery. An exception from any of them
        // skips every statement after it, including the inserts below and the later install
        // methods, while tables already created stay in place.
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_admin);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_bigclass);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_download_class);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_download_small_class);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_downloads);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_example);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_zhuanti);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_friends);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_gbook);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_gonggao);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_news);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_shop_class);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_shops);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_tag);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_usertete);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_trackbacks);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_smallclass);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_vote);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_votecontent);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_caiji);
        // almetra_cms_system has no key column; it receives exactly one row, inserted at the end
        // of this method.
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_system);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_diary);
        // The template table's column named table is written in brackets because table is a
        // reserved word in T-SQL, and queries against that column need the same quoting.
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_cms_template);
        //插入管理员
        string insert_almetra_cms_admin="insert into almetra_cms_admin (name,password,quanxian) values (@name,@password,'超级管理员')";
        // The password is stored as the digest returned by HashPasswordForStoringInConfigFile: 32
        // uppercase hex characters, well inside varchar(100). Name and password go in as
        // parameters, while quanxian gets a fixed literal. Any comparison against this row must
        // hash the entered password the same way, including the letter case.
        Privirix.SystemBase.SQLHelper.ExecNonQuery(insert_almetra_cms_admin, new SqlParameter("@name", TextBox1.Text), new SqlParameter("@password", FormsAuthentication.HashPasswordForStoringInConfigFile(TextBox2.Text,"MD5")));
        //插入规则
        string insert_almetra_cms_example = "insert into almetra_cms_example (example) values ('欢迎使用privirix NT 正式版,我们希望您能先编写好模板,然后再导入此文本框内,刷新新闻.')";
        // The loop runs for i = 0, 1 and 2, inserting the same welcome text three times. On a new
        // table these rows get bh 1, 2 and 3, with name and place left null.
        for(int i=0;i<3;i++)
        {
            Privirix.SystemBase.SQLHelper.ExecNonQuery(insert_almetra_cms_example);
        }
        //插入系统参数表
        string insert_almetra_cms_system = "insert into almetra_cms_system (fastchoose,myassignment,adminname) values('新闻管理,news_manage.aspx,下载管理,downloads_manage.aspx,评论管理,guestbook_manage.aspx,','我的计划任务',@adminname)";
        // fastchoose gets three label-and-page pairs separated by commas and ending in a comma, so
        // splitting on commas gives seven parts, the last one empty. adminname comes from TextBox1
        // as a parameter.
        Privirix.SystemBase.SQLHelper.ExecNonQuery(insert_almetra_cms_system, new SqlParameter("@adminname", TextBox1.Text));
    }
    /// <summary>
    /// Issues a drop for each of the 23 tables that cms_install creates, in the same order. The if
    /// exists clause lets this run after a partial install in which only some tables were made.
    /// </summary>
    protected void cms_uninstall()
    {
        string drop_almetra_cms_admin = "drop table if exists almetra_cms_admin";
        string drop_almetra_cms_bigclass = "drop table if exists almetra_cms_bigclass";
        string drop_almetra_cms_download_class = "drop table if exists almetra_cms_download_class ";
        string drop_almetra_cms_download_small_class = "drop table if exists almetra_cms_download_small_class ";
        string drop_almetra_cms_downloads = "drop table if exists almetra_cms_downloads ";
        string drop_almetra_cms_example = "drop table if exists almetra_cms_example";
        string drop_almetra_cms_zhuanti = "drop table if exists almetra_cms_zhuanti";
        string drop_almetra_cms_friends = "drop table if exists almetra_cms_friends ";
        string drop_almetra_cms_gbook = "drop table if exists almetra_cms_gbook ";
        string drop_almetra_cms_gonggao = "drop table if exists almetra_cms_gonggao ";
        string drop_almetra_cms_news = "drop table if exists almetra_cms_news ";
        string drop_almetra_cms_shop_class = "drop table if exists almetra_cms_shop_class ";
        string drop_almetra_cms_shops = "drop table if exists almetra_cms_shops ";
        string drop_almetra_cms_tag = "drop table if exists almetra_cms_tag ";
        string drop_almetra_cms_usertete = "drop table if exists almetra_cms_usertete ";
        string drop_almetra_cms_trackbacks = "drop table if exists almetra_cms_trackbacks ";
        string drop_almetra_cms_smallclass = "drop table if exists almetra_cms_smallclass ";
        string drop_almetra_cms_vote = "drop table if exists almetra_cms_vote ";
        string drop_almetra_cms_votecontent = "drop table if exists almetra_cms_votecontent ";
        string drop_almetra_cms_caiji = "drop table if exists almetra_cms_caiji ";
        string drop_almetra_cms_system = "drop table if exists almetra_cms_system ";
        string drop_almetra_cms_diary = "drop table if exists almetra_cms_diary";
        string drop_almetra_cms_template = "drop table if exists almetra_cms_template";
        // As in the install methods, an exception from one drop stops the remaining drops here and
        // in every uninstall method called after this one.
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_admin);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_bigclass);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_download_class);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_download_small_class);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_downloads);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_example);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_zhuanti);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_friends);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_gbook);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_gonggao);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_news);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_shop_class);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_shops);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_tag);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_usertete);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_trackbacks);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_smallclass);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_vote);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_votecontent);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_caiji);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_system);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_diary);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_cms_template);
    }
    /// <summary>
    /// Creates the seven blog tables and inserts no rows; almetra_blog_information is the only one
    /// without an identity key column.
    /// </summary>
    protected void blog_install()
    {
        //博客分类表
        string create_almetra_blog_bigclassname = "create table almetra_blog_bigclassname (bh int primary key not null identity,bigclassname varchar(50),chinesename varchar(50),username varchar(50))";
        //博客小纸条
        string create_almetra_blog_gbook = "create table almetra_blog_gbook (bh int primary key not null identity,id int,content varchar(500),username varchar(50),time datetime,pic varchar(500),email varchar(200),url varchar(100),belong varchar(50))";
        //博客留言表
        string create_almetra_blog_guestbook = "create table almetra_blog_guestbook (bh int primary key not null identity,username varchar(50),content varchar(500),url varchar(500),email varchar(500),belong varchar(50),pic varchar(500))";
        //博客信息表
        string create_almetra_blog_information = "create table almetra_blog_information (title varchar(50),username varchar(50),css varchar(50),infor varchar(500),number int,left_cut int,gonggao varchar(500),opentime datetime,friend varchar(500),sideshow int,gbook_number int,guestbook_number int,hits int,top_logo_show int,mail int)";
        //博客新闻表
        string create_almetra_blog_news = "create table almetra_blog_news (bh int primary key not null identity,title varchar(50),time datetime,content text,author varchar(50),bigclassname int,type int,ordertype int,hits int,good int,people int,tag varchar(100),weather int,level int)";
        //博客模板
        string create_almetra_blog_template = "create table almetra_blog_template(bh int primary key not null identity,template_name varchar(100),template_css varchar(100),template_image varchar(100))";
        //博客喃喃自语
        string create_almetra_blog_mini = "create table almetra_blog_mini(bh int primary key not null identity,content varchar(200),time datetime,username varchar(50))";
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_blog_bigclassname);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_blog_gbook);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_blog_guestbook);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_blog_information);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_blog_news);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_blog_template);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_blog_mini);
    }
    /// <summary>
    /// Drops the seven blog tables in the order they were created, skipping any that do not exist.
    /// </summary>
    protected void blog_uninstall()
    {
        string drop_almetra_blog_bigclassname = "drop table if exists almetra_blog_bigclassname";
        string drop_almetra_blog_gbook = "drop table if exists almetra_blog_gbook";
        string drop_almetra_blog_guestbook = "drop table if exists almetra_blog_guestbook";
        string drop_almetra_blog_information = "drop table if exists almetra_blog_information";
        string drop_almetra_blog_news = "drop table if exists almetra_blog_news";
        string drop_almetra_blog_template = "drop table if exists almetra_blog_template";
        string drop_almetra_blog_mini = "drop table if exists almetra_blog_mini";
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_blog_bigclassname);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_blog_gbook);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_blog_guestbook);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_blog_information);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_blog_news);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_blog_template);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_blog_mini);
    }
    /// <summary>
    /// Creates seven bar tables with no seed rows; this is the last install step, so its tables
    /// exist only when every earlier step succeeded.
    /// </summary>
    protected void bar_install()
    {
        //贴吧分类表
        string create_almetra_bar_bigclass = "create table almetra_bar_bigclass (bh int primary key not null identity,barclassname nvarchar(50))";
        //贴吧信息表
        string create_almetra_bar_information = "create table almetra_bar_information (bh int primary key not null identity,barname nvarchar(100),bartime datetime,barpic nvarchar(500),barinfor text,baruser nvarchar(500),barbigclassname nvarchar(100),barsmallclassname nvarchar(100))";
        //贴吧回复表
        string create_almetra_bar_reply = "create table almetra_bar_reply (bh int primary key not null identity,title nvarchar(50),time datetime,content text,id int,author nvarchar(50))";
        //贴吧小分类表
        string create_almetra_bar_smallclass = "create table almetra_bar_smallclass (bh int primary key not null identity,barname nvarchar(50),barbiclassid int)";
        //贴吧主题表
        string create_almetra_bar_topic = "create table almetra_bar_topic (bh int primary key not null identity,title nvarchar(50),time datetime,author nvarchar(50),content text,type int,hits int,barid int)";
        //贴吧朋友
        string create_almetra_bar_friends = "create table almetra_bar_friends (bh int primary key not null identity,friendname int,username varchar(50))";
        //贴吧自己的吧
        string create_almetra_bar_mybar = "create table almetra_bar_mybar (bh int primary key not null identity,barname int,username varchar(50))";
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_bar_bigclass);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_bar_information);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_bar_reply);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_bar_smallclass);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_bar_topic);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_bar_friends);
        // This create must remain the final install statement: once it runs, installed() returns
        // true, so anything that failed after it could no longer be undone through Button4.
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_bar_mybar);
    }
    /// <summary>
    /// Drops the same seven bar tables, friends and mybar first; with no foreign keys declared, the
    /// order does not affect whether a drop succeeds.
    /// </summary>
    protected void bar_uninstall()
    {
        string drop_almetra_bar_bigclass = "drop table if exists almetra_bar_bigclass ";
        string drop_almetra_bar_information = "drop table if exists almetra_bar_information ";
        string drop_almetra_bar_reply = "drop table if exists almetra_bar_reply ";
        string drop_almetra_bar_smallclass = "drop table if exists almetra_bar_smallclass ";
        string drop_almetra_bar_topic = "drop table if exists almetra_bar_topic";
        string drop_almetra_bar_friends = "drop table if exists almetra_bar_friends ";
        string drop_almetra_bar_mybar = "drop table if exists almetra_bar_mybar ";
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_bar_friends);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_bar_mybar);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_bar_bigclass);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_bar_information);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_bar_reply);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_bar_smallclass);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_bar_topic);
    }
    /// <summary>
    /// Creates the four question-and-answer tables with no seed rows. In
    /// almetra_ask_smallclassname, bigclassname is varchar, whereas the CMS small-class table
    /// stores an int in that column.
    /// </summary>
    protected void know_install()
    {
        //问答分类表
        string create_almetra_ask_bigclassname = "create table almetra_ask_bigclassname (bh int primary key not null identity,bigclassname varchar(50),chinesename varchar(50))";
        //问答内容表
        string create_almetra_ask_news = "create table almetra_ask_news (bh int primary key not null identity,title varchar(100),money int,bigclassname varchar(50),smallclassname varchar(50),type int,content text,username varchar(50),time datetime)";
        //问答回复表
        string create_almetra_ask_reply = "create table almetra_ask_reply (bh int primary key not null identity,name varchar(50),content text,time datetime,id int,pic varchar(100))";
        //问答小分类表
        string create_almetra_ask_smallclassname = "create table almetra_ask_smallclassname(bh int primary key not null identity,smallclassname varchar(50),bigclassname varchar(50),smallchinesename varchar(50))";
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_ask_bigclassname);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_ask_news);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_ask_reply);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(create_almetra_ask_smallclassname);
    }
    /// <summary>
    /// Drops the four question-and-answer tables, skipping any that do not exist.
    /// </summary>
    protected void know_uninstall()
    {
        string drop_almetra_ask_bigclassname = "drop table if exists almetra_ask_bigclassname";
        string drop_almetra_ask_news = "drop table if exists almetra_ask_news";
        string drop_almetra_ask_reply = "drop table if exists almetra_ask_reply";
        string drop_almetra_ask_smallclassname = "drop table if exists almetra_ask_smallclassname";
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_ask_bigclassname);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_ask_news);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_ask_reply);
        Privirix.SystemBase.SQLHelper.ExecNonQuery(drop_almetra_ask_smallclassname);
    }
    /// <summary>
    /// Has no body, so Next only performs the Wizard's own step change; every check runs in
    /// Wizard1_FinishButtonClick.
    /// </summary>
    protected void Wizard1_NextButtonClick(object sender, WizardNavigationEventArgs e)
    {

    }
    /// <summary>
    /// Redirects to a page in the sibling admin folder; no install state is checked first.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        Response.Redirect("../admin/get_your_passport.aspx");
    }
    /// <summary>
    /// Sends the browser to the site's root default page.
    /// </summary>
    protected void Button3_Click(object sender, EventArgs e)
    {
        Response.Redirect("../default.aspx");
    }
    /// <summary>
    /// Proceeds only while installed() is false, the state a failed install leaves; after a full
    /// install the drops are refused. Calls run cms, blog, bar, know without a try block, so a
    /// failing drop surfaces as an unhandled page error and the success text is never set.
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {
        if (installed())
        {
            Label1.Text = "系统已经安装,不能卸载";
            return;
        }
        cms_uninstall();
        blog_uninstall();
        bar_uninstall();
        know_uninstall();
        // Reached only when every drop call returned without throwing.
        Label1.Text = "卸载成功";
    }
    /// <summary>
    /// 贴吧表最后创建,它存在说明安装已经完成
    /// </summary>
    protected bool installed()
    {
        // The count query's result is thrown away; only whether the call throws matters. A missing
        // table raises SqlException and gives false, and so does a lost connection, so an
        // unreachable database also reads as not installed. Exceptions of other types are not
        // caught and reach the caller.
        try
        {
            Privirix.SystemBase.SQLHelper.DataAdapter("select count(*) from almetra_bar_mybar");
            return true;
        }
        catch (SqlException)
        {
            return false;
        }
    }
    /// <summary>
    /// Redirects to start.aspx in this same folder.
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {
        Response.Redirect("start.aspx");
    }
    /// <summary>
    /// 发送邮件
    /// </summary>
    private bool SendMail(String recipient, String content, String uurl, string url,string name)
    {
        // Returns true only when Send completes. An exception while setting up the client or
        // message goes to the outer catch, and a send failure goes to the inner one; both return
        // false, so callers never receive an exception from here.
        try
        {
            // A new SmtpClient is built on each call. The host comes from the smtp appSetting, and
            // a null or empty value makes the Host setter throw, which ends in the outer catch.
            SmtpClient smtpClient = new SmtpClient();
            smtpClient.Host = ConfigurationManager.AppSettings["smtp"];//获取或设置用于 SMTP 事务的主机的名称或 IP 地址.
            smtpClient.UseDefaultCredentials = false;	// 获取或设置一个值，该值控制 System.Net.CredentialCache.DefaultCredentials 是否随请求一起发送.
            smtpClient.Credentials = new NetworkCredential("sender@mail.example", "YOUR_SMTP_PASSWORD");//获取或设置用于向 SMTP 服务器验证发件人身份的凭据.
            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;	//指定如何发送此消息，获取或设置 System.Net.Mail.SmtpDeliveryMethod
            MailMessage mailMessage = new MailMessage("sender@mail.example", "receiver@mail.example");//可以指定发送方的邮箱地址
            mailMessage.Subject = "安装信息";
            // With name "admin" and content "v1", the body starts with "admin", then the fixed
            // text, then "v1". A line break and a horizontal rule follow, then a small span whose
            // link text and href are both url.
            mailMessage.Body = name+"安装了:" + content;
            mailMessage.Body += "<br/><hr/>";
            mailMessage.Body += "<span style=\"font-size:12px\">" + "你可以双击以下URL转向:" + "" + "<a href=\"" + url + "\">" + url + "</a>" + "</span><br>";
            // UTF-8 body encoding keeps the non-ASCII fixed text in the body intact.
            mailMessage.BodyEncoding = System.Text.Encoding.UTF8;
            // The body is sent as HTML, so the br, hr, span and anchor tags built above render
            // instead of showing as text.
            mailMessage.IsBodyHtml = true;
            try
            {
                // Send failures are caught separately from setup failures, but both paths return
                // false, so the caller cannot tell them apart.
                smtpClient.Send(mailMessage);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
        catch
        {
            return false;
        }

    }
}
