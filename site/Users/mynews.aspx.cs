/*
 * Lets a logged-in user submit a news article from a web form. Page_Load sends visitors without
 * all three of the username, bh and money cookies to the login page, and otherwise prefills the
 * author and time fields. Button1_Click checks the title, builds an almetra_cms_news record,
 * stores it through news_system_api and fetches its template. When the "active" app setting is
 * "1", it writes that template to a static .aspx file, then redirects to the confirmation page.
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
using System.Text.RegularExpressions;
using Privirix.SystemCmsModel;
using Privirix.SystemCmsBLL;

public partial class Users_mynews : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if ((Request.Cookies["username"] == null)||(Request.Cookies["bh"]==null)||(Request.Cookies["money"]==null))
       {
          Response.Redirect("../login.aspx");
       }
        else
       {

             this.Label1.Text = "";

             // The author field is the URL-decoded username cookie value.
             this.TextBox4.Text = Server.UrlDecode(Request.Cookies["username"].Value);
           
             // This text is parsed back by Convert.ToDateTime in Button1_Click, so both directions
             // use the current culture's format.
             this.TextBox3.Text = System.DateTime.Now.ToString();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // An empty title, or one longer than 50 characters, only sets a message in Label1, and
        // nothing is stored.
        if (TextBox1.Text == "")
        {
            this.Label1.Text = "添加新闻出错,可能你的新闻标题未填写";
        }
        else if (TextBox1.Text.Length > 50)
        {
            Label1.Text = "博客文章标题长度过长,请缩短后再填写";
        }
        else
        {
            string strContent = FCKeditor1.Value;
            string input1 = FCKeditor1.Value;

            // Single quotes in the body become the token "sqlquotemark" before Format runs, so
            // Format finds no quotes left in the content.
            strContent = Regex.Replace(strContent, "'", "sqlquotemark");
           
            
            TextBox9.Text.Replace(",", "");
            almetra_cms_news news = new almetra_cms_news();
            news.title = Format(TextBox1.Text);
            news.bigclassname = Convert.ToInt32(DropDownList1.Text);
            // An empty subcategory is stored as 0.
            news.smallclass = DropDownList3.Text == "" ? 0 : Convert.ToInt32(DropDownList3.Text);
            news.url = TextBox2.Text;
            news.author = TextBox4.Text;

            news.time = Convert.ToDateTime(TextBox3.Text);
            news.content = Format(strContent);
            news.color = DropDownList2.Text;
            news.ding = Convert.ToInt32(DropDownList5.Text);

            news.zhaiyao = TextBox9.Text;
            news.tag = "";
            news.xiangguan = "";
            news.smallclassname = "";
            news.usertete = "users";


            news_system_api newsapi = new news_system_api();
            // The subcategory insert is used only when DropDownList3 is non-empty and
            // DropDownList4 is not "0".
            if(DropDownList3.Text=="" || DropDownList4.Text=="0")
            {
               newsapi.insert_news_without_smallclass_returnid(news);
            }
            else
            {
               newsapi.insert_news_with_smallclass_returnid(news);
            }
            

            // The id is read from news.bh after the insert and names the generated file.
            string newsId=news.bh.ToString();
            almetra_cms_example sn = new almetra_cms_example();
            newsapi.get_news_template(news, sn);
            String newsexample = sn.example;

            if (System.Configuration.ConfigurationManager.AppSettings["active"].ToString() == "1")
            {
                StreamWriter sw;
                if (DropDownList3.Text == "" || DropDownList4.Text == "0")
                {
                    // For example, category 3 and id 17 give ../articls/3/17.aspx, and subcategory
                    // 5 gives ../articls/3/5/17.aspx. File.CreateText overwrites any existing
                    // file.
                    sw = System.IO.File.CreateText(Server.MapPath("../articls/" + DropDownList1.Text + "/" + newsId + ".aspx"));
                }
                else
                {
                    sw = System.IO.File.CreateText(Server.MapPath("../articls/" + DropDownList1.Text + "/" + DropDownList3.Text + "/" + newsId + ".aspx"));
                }
                sw.Write(newsexample);
                sw.Close();
            }
            Response.Redirect("mynews_ok.aspx");
        }

    
    
    
    }

    /// <summary>
    /// Calls ToString on the input and replaces each single quote with "&amp;qapos;".
    /// </summary>
    public string Format(object input)
    {
        string str = input.ToString();
        str = str.Replace("'", "&qapos;");
        return str;
    } 
}
