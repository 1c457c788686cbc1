/*
 * Admin page for adding a news item. On load it checks the admin session and page permission, then
 * fills in the author, the current time and a summary remembered in a cookie. On submit it builds
 * a news record from the form and inserts it through the news API, with or without a small class.
 * When the "active" setting is "1", it also writes the template HTML to a file under the articls
 * directory. It then saves the summary cookie, writes a diary entry and redirects; a separate
 * button uploads an image whose path Button1 later stores.
 */
using System;
//自己添加的命名空间
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;



using System.IO;
//自定义命名空间



using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;

using System.Text.RegularExpressions;  //添加限制输入类

public partial class admin_news_add : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

        // With no admin session entry the user is sent to the login page; Response.Redirect(url)
        // ends the response, so the Session["pageset"] read below only runs for a logged-in user.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }

        quanxian_system_api quanxian_api = new quanxian_system_api();
        // A true result from check_page sends the user to the information page with a return link
        // to news_manage.aspx; only a false result shows the form.
        if (quanxian_api.check_page("news_add.aspx", Session["pageset"].ToString()))
        {
            Response.Redirect("information.aspx?in=wrong&returnurl=news_manage.aspx");
        }
        else
        {
            // Defaults are filled only on the first request, so values typed before a postback are
            // kept.
            if (!IsPostBack)
            {
                if (Request.Cookies["zhaiyao"] != null)
                {
                    TextBox9.Text = Server.UrlDecode(Request.Cookies["zhaiyao"].Value);
                }
                Label1.Text = "";
                // Button1 parses this text back with Convert.ToDateTime, so an edited value must
                // still parse under the server culture or the catch shows the exception.
                TextBox3.Text = System.DateTime.Now.ToString();
                help.Visible = false;

                TextBox4.Text = Session["almetra_admin"].ToString();
                TextBox4.ReadOnly = true;

            }

        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // An empty title or one over 50 characters stops here with a message, and nothing is
        // inserted.
        if (TextBox1.Text == "")
        {
            Label1.Text = "添加新闻出错,可能你的新闻标题未填写";
        }
        else if (TextBox1.Text.Length > 50)
        {
            Label1.Text = "博客文章标题长度过长,请缩短后再填写";
        }
        else
        {
            try
            {
                // Single quotes in the editor content become the text sqlquotemark, so the later
                // Format call finds no quotes left in the content.
                string insert_content_string = FCKeditor1.Value;
                //过滤单引号 
                insert_content_string = Regex.Replace(insert_content_string, "'", "sqlquotemark");


                almetra_cms_news insert_almetra_cms_news = new almetra_cms_news();
                insert_almetra_cms_news.title = Format(TextBox1.Text);
                insert_almetra_cms_news.bigclassname = Convert.ToInt32(DropDownList1.Text);

                try
                {
                    // An empty small class makes Convert.ToInt32 throw, and smallclass then falls
                    // back to 0.
                    insert_almetra_cms_news.smallclass = Convert.ToInt32(DropDownList3.Text);  //添加这里注意一下，新闻小类可以为空
                }
                catch
                {
                    insert_almetra_cms_news.smallclass = 0;
                }

                insert_almetra_cms_news.url = TextBox2.Text;
                insert_almetra_cms_news.author = TextBox4.Text;
                insert_almetra_cms_news.time = Convert.ToDateTime(TextBox3.Text);
                insert_almetra_cms_news.content = Format(insert_content_string);
                insert_almetra_cms_news.color = DropDownList2.Text;

                insert_almetra_cms_news.ding = Convert.ToInt32(DropDownList5.Text);
                insert_almetra_cms_news.zhaiyao = TextBox9.Text;
                insert_almetra_cms_news.tag = TextBox5.Text;
                insert_almetra_cms_news.xiangguan = TextBox6.Text;
                insert_almetra_cms_news.smallclassname = TextBox8.Text;

                insert_almetra_cms_news.usertete = "";



                news_system_api newsapi = new news_system_api();


                // The same test is used again when the file is written, so an item stored without
                // a small class is also written directly under its big class directory.
                if ((DropDownList3.Text == "") || (DropDownList4.Text == "0"))
                {
                    newsapi.insert_news_without_smallclass_returnid(insert_almetra_cms_news);
                }
                else
                {
                    newsapi.insert_news_with_smallclass_returnid(insert_almetra_cms_news);    //带小类的话
                }
                // The id read from bh names the generated file, e.g. big class 3 and id 57 give
                // articls/3/57.aspx.
                string news_id = insert_almetra_cms_news.bh.ToString();

                //首先需要获取生成文件的格式
                almetra_cms_example cons = new almetra_cms_example();

                newsapi.get_news_template(insert_almetra_cms_news, cons);
                string html = cons.example;   //得到模板

                // The static page is written only when the "active" app setting equals "1";
                // otherwise only the database record is created.
                if (System.Configuration.ConfigurationManager.AppSettings["active"].ToString() == "1")
                {
                    if ((DropDownList3.Text == "") || (DropDownList4.Text == "0"))
                    {
                        StreamWriter sw = System.IO.File.CreateText(ArticlePath(DropDownList1.Text + "/" + news_id + ".aspx"));  //插入数据库成功则书写文件
                        sw.Write(html);
                        sw.Close();
                    }
                    else
                    {
                        StreamWriter sw = System.IO.File.CreateText(ArticlePath(DropDownList1.Text + "/" + DropDownList3.Text + "/" + news_id + ".aspx"));  //插入数据库成功则书写文件
                        sw.Write(html);
                        sw.Close();
                    }
                }
                // The summary is URL-encoded and kept for 10 days, and Page_Load decodes it to
                // prefill the next new item.
                HttpCookie Cookie1 = new HttpCookie("zhaiyao");
                Cookie1.Value = Server.UrlEncode(TextBox9.Text);
                Cookie1.Expires = System.DateTime.Now.AddDays(10);
                Response.AppendCookie(Cookie1);


                // The diary entry records the session admin name, the time, the title and the
                // client address.
                almetra_cms_diary diaryadd = new almetra_cms_diary();

                diaryadd.name = Session["almetra_admin"].ToString();
                diaryadd.actiontime = System.DateTime.Now;
                diaryadd.action = Session["almetra_admin"].ToString() + "成功的添加了名为" + insert_almetra_cms_news.title + "的新闻";
                diaryadd.ip = this.Page.Request.UserHostAddress;

                diary_system_api diary = new diary_system_api();
                diary.diary_insert(diaryadd);



                Response.Redirect("news_manage.aspx?bigclassname=" + DropDownList1.Text + "");

            }
            catch (Exception ex)
            {
                // Any failure shows the full exception text. Steps after the failing one do not
                // run, so if the file write fails after the insert, the record exists but no
                // cookie or diary entry is written.
                Label1.Text = ex.ToString();
            }
        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        help.Visible = true;
    }

    protected void Button5_Click1(object sender, EventArgs e)
    {
        help.Visible = false;
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        if (myfile.Value != "")
        {
            string file_name = myfile.PostedFile.FileName;
            //取得文件后缀
            int n = file_name.LastIndexOf(".");

            // The suffix includes the dot, e.g. "a.b.jpg" gives ".jpg"; the check below is
            // case-sensitive, so ".JPG" gets the error message.
            string lastname = n >= 0 ? file_name.Substring(n) : "";

            if (lastname == ".gif" || lastname == ".jpg" || lastname == ".jepg" || lastname == ".bmp" || lastname == ".png")
            {
                //下面是构造上传文件路径及名称

                string random_name = System.DateTime.Now.ToString("yyyyMMddHHmmssfff") + lastname;
                //以年月日时分秒毫秒为名生成文件名称

                myfile.PostedFile.SaveAs(Server.MapPath("/upload/news/" + random_name));
                Label1.Text = "文件上传成功";

                // Button1 stores this path as smallclassname, so the upload must happen before
                // submitting.
                TextBox8.Text = "/upload/news/" + random_name;

            }

            else
            {
                Label1.Text = "上传文件出错,并不是图片文件";
            }

        }
        else
        {
            Label1.Text = "上传图片文件不能为空";
        }
    }

    //生成文章文件路径,必须位于articls目录之内
    private string ArticlePath(string relative)
    {
        // The trailing separator makes the prefix check reject sibling directories such as
        // articls2.
        string baseDir = Path.GetFullPath(this.Server.MapPath("../articls/")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string full = Path.GetFullPath(this.Server.MapPath("../articls/" + relative));
        // A path that resolves outside the base directory throws, and Button1's catch shows the
        // error instead of writing the file.
        if (!full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
        {
            throw new ArgumentException("文章路径无效");
        }
        return full;
    }

    //防止注入式攻击
    public string Format(object input)
    {
        // A null input throws here.
        string myinput = input.ToString();  //过滤的代码

        // Each single quote becomes "&qapos;", e.g. "It's" becomes "It&qapos;s".
        myinput = (myinput.Replace("'", "&qapos;"));



        return (myinput);
    }
}
