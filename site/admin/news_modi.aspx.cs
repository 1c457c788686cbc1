/*
 * Handles the admin page for editing one news item. On the first request, Page_Load checks the
 * login and page permission, loads the item by the "bh" query value and fills the editor, text
 * boxes and drop-downs. Opening it also records the original big and small class in TextBox12 and
 * TextBox13. Button1_Click saves the edited item, picking the with or without small class update,
 * and may rewrite the static article file under "articls". It then logs the change and returns to
 * the list. Format and opFormat map quote and entity text on the way in and out, and ArticlePath
 * keeps written files inside the articls folder.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using System.IO;
using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;


    public partial class admin_news_modi : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // With no admin name in the session the user is sent to the login page;
            // Response.Redirect(string) ends the response, so nothing below runs.
            if (Session["almetra_admin"] == null)
            {
                Response.Redirect("get_your_passport.aspx");
            }

            quanxian_system_api quanxian = new quanxian_system_api();
            // A true result from check_page for this page and the session's page set sends the
            // user to the error page with a link back to the news list.
            if (quanxian.check_page("news_modi.aspx", Session["pageset"].ToString()))
            {
                Response.Redirect("information.aspx?in=wrong&returnurl=news_manage.aspx");
            }

            if (!IsPostBack)
            {
                almetra_cms_news modi_editnews = new almetra_cms_news();
                // A missing "bh" query value converts to 0 rather than throwing, so get_news is
                // asked for item 0.
                modi_editnews.bh = Convert.ToInt32(Request.QueryString["bh"]);

                news_system_api nsapi_modi_getnews = new news_system_api();
                nsapi_modi_getnews.get_news(modi_editnews);

                // Stored content and title hold entity text such as "&qapos;", so opFormat turns
                // them back into plain characters before they are shown for editing.
                string showcontent = opFormat(modi_editnews.content);
                FCKeditor1.Value = showcontent;
                TextBox10.Text = modi_editnews.bh.ToString();

                TextBox1.Text = opFormat(modi_editnews.title);
                TextBox2.Text = modi_editnews.url;
                TextBox3.Text = modi_editnews.author;
                TextBox4.Text = modi_editnews.time.ToString();
                TextBox5.Text = modi_editnews.tag;
                TextBox6.Text = modi_editnews.xiangguan;
                TextBox7.Text = modi_editnews.infor;


                TextBox8.Text = modi_editnews.smallclassname.ToString();
                TextBox11.Text = modi_editnews.bigclassname.ToString();
                DropDownList1.Text = modi_editnews.bigclassname.ToString();
                DropDownList2.Text = modi_editnews.color;

                TextBox9.Text = modi_editnews.zhaiyao;

                // TextBox12 and TextBox13 keep the class pair the item had when opened;
                // Button1_Click uses them to find and delete the old generated file even if the
                // user picks new classes.
                TextBox12.Text = modi_editnews.bigclassname.ToString();
                TextBox13.Text = modi_editnews.smallclass.ToString();

                almetra_cms_smallclass smallinform = new almetra_cms_smallclass();
                smallinform.bh = modi_editnews.smallclass;

                // news_second_class_get fills smallinform by its bh, so the label can show the
                // current small class name next to the new choice.
                nsapi_modi_getnews.news_second_class_get(smallinform);
                Label1.Text = "原分类" + smallinform.smallchinesename;

                // A user whose role is "管理员" may only edit items they wrote; for anyone else's
                // item they are redirected to the error page.
                if ((Session["quanxian"].ToString() == "管理员") && (Session["almetra_admin"].ToString() != modi_editnews.author))
                {
                    Response.Redirect("information.aspx?in=wrong&returnurl=news_manage.aspx");
                }

                // Any ding value other than 1 is shown as "0" in the drop-down.
                if (modi_editnews.ding.ToString() == "1")
                {
                    DropDownList5.Text = "1";
                }
                else
                {
                    DropDownList5.Text = "0";
                }
                TextBox9.Text = modi_editnews.zhaiyao;

            }
        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            //编辑修改新闻操作
            try
            {
                // Every apostrophe in the editor text is first replaced by the literal token
                // "sqlquotemark", so Format finds no apostrophes left in the content; the title
                // still goes through Format alone.
                string showcontent = Format(System.Text.RegularExpressions.Regex.Replace(FCKeditor1.Value, "'", "sqlquotemark"));

                almetra_cms_news modi_updatenews = new almetra_cms_news();
                modi_updatenews.title = Format(TextBox1.Text);
                modi_updatenews.bigclassname = Convert.ToInt32(DropDownList1.Text);

                modi_updatenews.color = DropDownList2.Text;
                modi_updatenews.url = TextBox2.Text;
                modi_updatenews.author = TextBox3.Text;
                // Text that is not a valid date throws here, and the catch below writes the
                // exception to the page instead of saving.
                modi_updatenews.time = Convert.ToDateTime(TextBox4.Text);

                modi_updatenews.content = showcontent;
                modi_updatenews.zhaiyao = TextBox9.Text;
                modi_updatenews.bh = Convert.ToInt32(TextBox10.Text);
                modi_updatenews.ding = Convert.ToInt32(DropDownList5.Text);

                modi_updatenews.usertete = "";

                news_system_api nsapi_modi_updatenews = new news_system_api();

                // The author check is repeated on save against the stored record rather than the
                // posted TextBox3, so editing the author box does not widen what this role can
                // change.
                if (Session["quanxian"].ToString() == "管理员")
                {
                    //普通管理员只能修改自己发布的
                    almetra_cms_news modi_oldnews = new almetra_cms_news();
                    modi_oldnews.bh = modi_updatenews.bh;
                    nsapi_modi_updatenews.get_news(modi_oldnews);
                    if (Session["almetra_admin"].ToString() != modi_oldnews.author)
                    {
                        Response.Redirect("information.aspx?in=wrong&returnurl=news_manage.aspx");
                    }
                }


                //执行大小分类的操作
                if (DropDownList3.Text == "" || DropDownList4.Text == "0")
                {
                    //当前新闻没有子分类
                    if (string.IsNullOrEmpty(TextBox2.Text))
                    {
                        // With no URL typed in, one is built from the class and number; for big
                        // class 3 and bh 42 it becomes "/articls/3/42.aspx".
                        modi_updatenews.url = "/articls/" + modi_updatenews.bigclassname + "/" + modi_updatenews.bh + ".aspx";
                    }
                    nsapi_modi_updatenews.update_news_without_smallclass(modi_updatenews);
                }
                else
                {
                    modi_updatenews.smallclass = Convert.ToInt32(DropDownList3.Text);

                    if (string.IsNullOrEmpty(TextBox2.Text))
                    {
                        // With a small class the path gains a level; big class 3, small class 7
                        // and bh 42 give "/articls/3/7/42.aspx".
                        modi_updatenews.url = "/articls/" + modi_updatenews.bigclassname + "/" + modi_updatenews.smallclass + "/" + modi_updatenews.bh + ".aspx";
                    }

                    nsapi_modi_updatenews.update_news_with_smallclass(modi_updatenews);
                }


                //执行模板生成操作

                almetra_cms_example newstemplate = new almetra_cms_example();

                // get_news_template fills newstemplate for the saved item, and its example text is
                // written unchanged as the page body.
                nsapi_modi_updatenews.get_news_template(modi_updatenews, newstemplate);

                string example = newstemplate.example;

                // Static files are only rebuilt when the "active" app setting is "1"; otherwise
                // only the database changes.
                if (System.Configuration.ConfigurationManager.AppSettings["active"].ToString() == "1")
                {
                    //执行模板生成操作
                    //单独的生成的模块

                    if (File.Exists(ArticlePath(TextBox12.Text + "/" + TextBox13.Text + "/" + TextBox10.Text + ".aspx")))
                    {
                        System.IO.File.Delete(ArticlePath(TextBox12.Text + "/" + TextBox13.Text + "/" + TextBox10.Text + ".aspx"));
                    }

                    if (File.Exists(ArticlePath(TextBox12.Text + "/" + TextBox10.Text + ".aspx")))
                    {
                        System.IO.File.Delete(ArticlePath(TextBox12.Text + "/" + TextBox10.Text + ".aspx"));
                    }

                    if (DropDownList1.Text == TextBox12.Text)
                    {
                        if (DropDownList3.Text == "" || DropDownList4.Text == "0")
                        {
                            // The new file goes under the class chosen now, with the small class
                            // folder only when one is selected; CreateText overwrites any existing
                            // file.
                            StreamWriter tempfile = System.IO.File.CreateText(ArticlePath(DropDownList1.Text + "/" + TextBox10.Text + ".aspx"));
                            tempfile.Write(example);
                            tempfile.Close();
                        }
                        else
                        {
                            StreamWriter tempfile = System.IO.File.CreateText(ArticlePath(DropDownList1.Text + "/" + DropDownList3.Text + "/" + TextBox10.Text + ".aspx"));
                            tempfile.Write(example);
                            tempfile.Close();
                        }
                    }
                    else
                    {
                        if (DropDownList3.Text == "" || DropDownList4.Text == "0")
                        {
                            StreamWriter tempfile = System.IO.File.CreateText(ArticlePath(DropDownList1.Text + "/" + TextBox10.Text + ".aspx"));
                            tempfile.Write(example);
                            tempfile.Close();
                        }
                        else
                        {
                            StreamWriter tempfile = System.IO.File.CreateText(ArticlePath(DropDownList1.Text + "/" + DropDownList3.Text + "/" + TextBox10.Text + ".aspx"));
                            tempfile.Write(example);
                            tempfile.Close();
                        }
                    }

                }

                // A diary entry records the admin name, the current time, an action message and
                // the client address.
                almetra_cms_diary shangdiary = new almetra_cms_diary();
                shangdiary.name = Session["almetra_admin"].ToString();
                shangdiary.actiontime = System.DateTime.Now;
                shangdiary.action = Session["almetra_admin"].ToString() + "成功修改了新闻";
                shangdiary.ip = this.Page.Request.UserHostAddress;

                diary_system_api diapi_news = new diary_system_api();
                diapi_news.diary_insert(shangdiary);
                // The list page opens filtered to the big class the item was saved under.
                Response.Redirect("news_manage.aspx?bigclassname=" + DropDownList1.Text + "");

            }
            catch (Exception e2) { Response.Write(e2.ToString()); }

        }



        //将文章相对路径映射到 articls 目录下的物理路径
        private string ArticlePath(string relative)
        {
            // The base folder is resolved and given a trailing separator so that the prefix test
            // cannot match a sibling folder such as "articls2".
            string baseDir = Path.GetFullPath(Server.MapPath("../articls/"));
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves ".." segments before the check, so a relative path like
            // "../web.config" lands outside the base and throws, which the click handler's catch
            // reports.
            string fullPath = Path.GetFullPath(Server.MapPath("../articls/" + relative));
            if (!fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Invalid article path.");
            }
            return fullPath;
        }

        //单引号格式化
        public string Format(Object input)
        {
            string output = input.ToString();
            // Apostrophes become "&qapos;", which opFormat turns back into "'" when the text is
            // shown again.
            output = output.Replace("'", "&qapos;");
            return output;
        }

        //进行对数据库信息的转化成正常的信息
        public string opFormat(Object input)
        {
            string output = input.ToString();
            // "&amp;" is decoded first, so "&amp;lt;" becomes "&lt;" and then "<" on the later
            // replace.
            output = output.Replace("&amp;", "&");
            output = output.Replace("&quot;", "\"");
            output = output.Replace("&qapos;", "'");
            output = output.Replace("&lt;", "<");
            output = output.Replace("&gt;", ">");


            return output;
        }
    }
