/*
 * Handles a comment posted on an article. It reads the name and message from the form and escapes
 * and filters them with Format. It then looks up the article by the bh query value, stores the
 * comment and redirects to the article's "pinglun" anchor. The article URL comes from the
 * article's class fields and the "active" and "html" app settings. When the username cookie passes
 * check_login, the user record is updated and a money cookie is written before the redirect. An
 * exception during the lookup, insert or update writes an error text instead.
 */
using System;
using System.Web;
using Privirix.SystemCms;

public class admin_guestbook : System.Web.UI.Page
{
    protected void Page_Load(object sender, System.EventArgs e)
    {
        string UserImage;

        string my_name =
            Format(Request["Text1"]);
        string my_message =
             Format(Request["TextArea1"]);
        string my_bh =
            Request.QueryString["bh"];
        string url = "#";
        // The avatar falls back to "/userimages/1.gif" unless both the username and userimage
        // cookies exist. The cookie value is HTML-encoded because it is passed to the insert along
        // with the comment.
        if (Request.Cookies["username"] == null)
        {
            UserImage = "/userimages/1.gif";
        }
        else
        {
            if (Request.Cookies["userimage"] == null)
            {
                UserImage = "/userimages/1.gif";
            }
            else
            {
                UserImage = Server.HtmlEncode(Request.Cookies["userimage"].Value);
            }
        }
        // Only an empty string matches here. At this point url is still "#", so the redirect
        // target is "##pinglun" on the current page.
        if (Request.QueryString["bh"] == "" ||
            Request["Text1"] == "" ||
            Request["TextArea1"] == "")
        {
            Response.Redirect(url +
                "#pinglun");
        }
        else
        {
            try
            {
                news_system_api my_news = new news_system_api();
                my_news.get_news(my_bh);

                // Example with bigclassname "news" and bh "12": with no small class and active "1"
                // the URL is "/articls/news/12.aspx", otherwise "/articls/news/ns12.aspx". A small
                // class "tech" adds "/tech" before the file name.
                if (my_news.smallclass == "" || my_news.smallclass == null || my_news.smallclass == "0")
                {
                    if (System.Configuration.ConfigurationManager.AppSettings[("active")].ToString() == "1")
                    {
                        url = ("/articls/" +
                            (my_news.bigclassname +
                                ("/" +
                                    (my_news.bh + ".aspx"))));
                    }
                    else
                    {
                        url = ("/articls/" +
                            (my_news.bigclassname +
                                ("/ns" +
                                    (my_news.bh + ".aspx"))));
                    }
                }
                else
                {
                    if (System.Configuration.ConfigurationManager.AppSettings[("active")].ToString() == "1")
                    {
                        url = ("/articls/" +
                            (my_news.bigclassname +
                                ("/" +
                                    (my_news.smallclass +
                                        ("/" +
                                            (my_news.bh + ".aspx"))))));
                    }
                    else
                    {
                        url = ("/articls/" +
                            (my_news.bigclassname +
                                ("/" +
                                    (my_news.smallclass +
                                        ("/ns" +
                                            (my_news.bh + ".aspx"))))));
                    }
                }
                // An html setting of ".html" replaces whichever URL was built above with
                // "/articls/ns" + bh + ".html", for example "/articls/ns12.html".
                if (System.Configuration.ConfigurationManager.AppSettings[("html")].ToString() == ".html")
                {
                    url = ("/articls/ns" +
                        (my_news.bh + ".html"));
                }

                // my_bh is passed as the raw query value, while the name and message have already
                // been through Format.
                my_news.news_guestbook_insert(my_name,
                    my_message,
                    my_bh,
                    UserImage);
                //更新用户表

                if (Request.Cookies["username"] != null
                    && new Privirix.SystemCmsBLL.System_user().check_login(HttpUtility.UrlDecode(Request.Cookies["username"].Value), Request.Cookies["userpw"] == null ? null : Request.Cookies["userpw"].Value, Request.Cookies["bh"] == null ? null : Request.Cookies["bh"].Value))
                {
                    // Runs only when check_login accepts the cookie values. resign_get is called
                    // after the update and before my_user.money is copied into a cookie that
                    // expires ten days from now.
                    System_user my_user = new System_user();
                    my_user.resign_money_update(HttpUtility.UrlDecode(Request.Cookies["username"].Value),
                        1,
                        "type");
                    //获取
                    my_user.resign_get("1",
                        HttpUtility.UrlDecode(Request.Cookies["username"].Value));
                    //创建cookie对象
                    HttpCookie cookie_money = new HttpCookie("money");
                    //设置Cookie的值
                    cookie_money.Value = my_user.money.ToString();
                    //设置cookie过期时间
                    cookie_money.Expires = DateTime.Now.AddDays(10);
                    //将cookie添加到页面的cookie集合中
                    Response.AppendCookie(cookie_money);
                }

                Response.Redirect(url + "#pinglun");
            }
            catch (Exception)
            {
                // Reached when get_news, the insert or the user update throws. This text is
                // written in place of a redirect.
                Response.Write("评论出错");
            }
        }

    }

    /// <summary>
    /// The ampersand is replaced first so the entities added by later replacements are not encoded
    /// again.
    /// </summary>
    public string Format(Object input)
    {
        string output = input.ToString();

        output = output.Replace("&", "&amp;");
        output = output.Replace("\"", "&quot;");
        output = output.Replace("'", "&#39;");
        output = output.Replace("<", "&lt;");
        output = output.Replace(">", "&gt;");
        output = output.Replace("共产党", "xx");
        output = output.Replace("和谐", "xx");
        output = output.Replace("颜射", "xx");
        output = output.Replace("性交", "xx");
        output = output.Replace("做爱", "xx");
        output = output.Replace("党", "xx");
        output = output.Replace("party", "xx");
        output = output.Replace("http://", "");

        // Newlines become "<br>" only after "<" and ">" are escaped, so they stay live markup.
        // Example: "a<b\r\n" becomes "a&lt;b<br>".
        output = output.Replace("\n", "<br>");
        output = output.Replace("\r", "");
        output = output.Replace("\"", "\\\"");

        return output;
    }
    public admin_guestbook()
    {
    }

}
