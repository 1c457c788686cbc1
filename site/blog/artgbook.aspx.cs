/*
 * Handles a posted blog guestbook comment. It escapes and filters each form field with Format,
 * rejects empty or over-long content, and tags the commenter's name as unregistered unless the
 * login cookies match a registered account. It then stores the comment and may email the blog
 * owner through SendMail, before redirecting back to the post. Any exception in that path instead
 * writes an inline error page styled with the blog owner's stylesheet.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Net;
using System.Net.Mail;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogBll;
using Privirix.SystemBlogModel;
using Privirix.SystemCmsBLL;

public partial class cydavel_artgbook : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Used only in the redirect for rejected input, as the bhx parameter.
        var userid = Request.QueryString["userid"];
      
        // Falls back to the default picture unless both the username and userimage cookies are
        // present.
        string p_imageurl = null;
        if (Request.Cookies["username"] == null)
        {
            p_imageurl = "/userimages/1.gif";
        }
        else
        {
            if (Request.Cookies["userimage"] == null)
            {
                p_imageurl = "/userimages/1.gif";
            }
            else
            {
                p_imageurl = Request.Cookies["userimage"].Value;
            }
        }
        // An absent bh query value is null rather than empty, so it passes this check and reaches
        // the try block.
        if (Request.QueryString["bh"] == ""|| Request["Text1"] == "" || Request["TextArea1"] == ""||Request["TextArea1"].Contains("??????"))
        {
          
            Response.Redirect("information.aspx?in=wrong&bhx=" + userid + "&belong=" + Request["Text4"]);
            return;
        }

        try
        {
            string p_username = Format(Request["Text1"]);
            string p_useremail = Format(Request["Text2"]);
            string p_userurl = Format(Request["Text3"]);
            string p_belong = Format(Request["Text4"]);
            string p_usercontent = Format(Request["TextArea1"]);
            if (p_usercontent.Length > 500 || p_usercontent.Length == 0 || p_usercontent.Contains("http:"))
            {
                // Keeps the rejected text in Session so it is still available after the redirect
                // back to the post. Accepted content clears it below.
                Session["content"] = p_usercontent;
                Response.Redirect(EscapeSegment(Request.QueryString["bh"]) + ".aspx#content");
            }
            else
            {
                Session["content"] = null;
            }
            blog_system_api get_blog_bll = new blog_system_api();
            almetra_blog_gbook blog_arg = new almetra_blog_gbook();
            // A bh value that is not numeric throws here and sends the request to the error page
            // in the catch block.
            blog_arg.id = Convert.ToInt32(Request.QueryString["bh"]);
            blog_arg.content = p_usercontent;
            blog_arg.username = p_username;
            blog_arg.time = DateTime.Now;
            blog_arg.pic = p_imageurl;
            blog_arg.url = p_userurl;
            blog_arg.belong = p_belong;
            almetra_cms_usertete user = new almetra_cms_usertete();
            user.name = p_username;
            System_user sys_user_bll = new System_user();
            // Decides whether the posted name belongs to a registered account. The name is only
            // one of the conditions checked below.
            bool tf_username = sys_user_bll.check_user_by_username(user);
            //只有以该注册用户登录(用户名、编号与密码相符)时才不加未注册标记
            if (!tf_username || (Request.Cookies["usernamehz"] == null) || Request.Cookies["username"] == null
                || HttpUtility.UrlDecode(Request.Cookies["username"].Value) != p_username
                || !sys_user_bll.check_login(HttpUtility.UrlDecode(Request.Cookies["username"].Value), Request.Cookies["userpw"] == null ? null : Request.Cookies["userpw"].Value, Request.Cookies["bh"] == null ? null : Request.Cookies["bh"].Value))
            {
                // The marker is appended to the stored name. The cookie written below removes it
                // again, so the remembered name stays plain.
                p_username = p_username + "(*未注册用户)";
                blog_arg.username = p_username;
                HttpCookie cookies_username = new HttpCookie("username");
                cookies_username.Value = Server.UrlEncode(p_username.Replace("(*未注册用户)", ""));
                cookies_username.Expires = DateTime.Now.AddDays(10);
                HttpCookie cookies_userEmail = new HttpCookie("useremail");
                cookies_userEmail.Value = Server.UrlEncode(p_useremail);
                cookies_userEmail.Expires = DateTime.Now.AddDays(10);
                HttpCookie cookies_userurl = new HttpCookie("userurl");
                // Stores the raw Text3 value, not the Format result held in p_userurl.
                cookies_userurl.Value = Server.UrlEncode(Request["Text3"]);
                cookies_userurl.Expires = DateTime.Now.AddDays(10);
                Response.AppendCookie(cookies_username);
                Response.AppendCookie(cookies_userEmail);
                Response.AppendCookie(cookies_userurl);
            }
            get_blog_bll.blog_pinglun_insert(blog_arg);
            // The boolean result of SendMail is discarded, so a failed notification does not stop
            // the redirect.
            this.SendMail(p_belong, p_usercontent, p_userurl, "http://" + Request.ServerVariables["SERVER_NAME"] + "/blog/" + Request.QueryString["bh"] + ".aspx", p_username);
            if (ConfigurationManager.AppSettings["html"].ToString() == ".html")
            {
                Response.Redirect(EscapeSegment(Request.QueryString["bh"]) + ".html#ok");
            }
            Response.Redirect(EscapeSegment(Request.QueryString["bh"]) + ".aspx#ok");
            Response.Redirect("information.aspx?in=ok");


        }
        catch (Exception)
        {


            // Text4 names the blog owner. It is used here only to look up that owner's stylesheet
            // for the error page.
            string daizhu = Format(Request["Text4"]);
            string p_usercontent = Format(Request["TextArea1"]);
           
            System_blog blog = new System_blog();
            almetra_blog_information blog_information = new almetra_blog_information();


            blog_information.username = daizhu;
            blog.get_blog_information(blog_information);
            string css_selected = blog_information.css;
            int number = Convert.ToInt16(blog_information.number);
            int left_cut = Convert.ToInt16(blog_information.left_cut);
            string blogbh = Request.QueryString["bh"];

            // The css name and the escaped bh are attribute-encoded before being placed into the
            // href values.
            Response.Write("<!DOCTYPE html PUBLIC \" -//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\"><html xmlns=\"http://www.w3.org/1999/xhtml\" ><head runat=\"server\"><title>错误信息</title><link href=\"css/" + HttpUtility.HtmlAttributeEncode(css_selected) + "\" rel=\"stylesheet\" type=\"text/css\" /></head><body><div class=\"error\"> 字符串过长,操作失败 <a href=\"" + HttpUtility.HtmlAttributeEncode(EscapeSegment(blogbh)) + ".aspx#content\"><<返回刚才页面</a></div>");





        }
    }



    /// <summary>
    /// Percent-encodes bh as a single path segment, so "12/3" becomes "12%2F3". A null input
    /// returns null, which leaves only the ".aspx" suffix in the URL.
    /// </summary>
    private static string EscapeSegment(string value)
    {
        return value == null ? null : Uri.EscapeDataString(value);
    }

    /// <summary>
    /// ToString on a null input throws, which lands in the caller's catch block. "&amp;" is
    /// replaced first so that the entities added afterwards are not escaped a second time. For
    /// example, "a&lt;b" becomes "a&amp;lt;b". Newlines are converted last, so the angle brackets
    /// of "&lt;br /&gt;" are kept.
    /// </summary>
    public string Format(object input)
    {
        string str = input.ToString();
        str = str.Replace("&", "&amp;");
        str = str.Replace("/", "&quot;");
        str = str.Replace("'", "&qapos;");
        str = str.Replace("<", "&lt;");
        str = str.Replace(">", "&gt;");
        str = str.Replace("共产党", "xx");
        str = str.Replace("和谐", "xx");
        str = str.Replace("颜射", "xx");
        str = str.Replace("性交", "xx");
        str = str.Replace("做爱", "xx");
        str = str.Replace("党", "xx");
        str = str.Replace("party", "xx");
        str = str.Replace("http://", "");
        str = str.Replace("\n", "<br />");
        return str;

    }


    /// <summary>
    /// Looks up the owner named by recipient, then swaps recipient for the email address read from
    /// the lookup object. The function returns true only when Send succeeds, and every other path
    /// returns false.
    /// </summary>
    private bool SendMail(string recipient, string content, string uurl, string url, string name)
    {
        almetra_cms_usertete user_guan = new almetra_cms_usertete();
        user_guan.name =recipient;
        System_user user = new System_user();
        user.resign_getbyname(user_guan);
        almetra_blog_information blog_information = new almetra_blog_information();
        blog_information.username=user_guan.name;
        System_blog blog = new System_blog();
        blog.get_blog_information(blog_information);

        recipient = user_guan.email;
        try
        {
            // Mail is sent only when the commenter differs from the owner and the blog's mail
            // setting is non-zero. Because the name may already carry the unregistered marker, an
            // unregistered "amy" commenting on amy's blog arrives as "amy(*未注册用户)" and still
            // triggers the mail.
            if (user_guan.name != name && blog_information.mail != 0)
            {
                SmtpClient mailClient = new SmtpClient();
                // The SMTP host, sender account and password all come from appSettings, and the
                // sender account also serves as the From address.
                mailClient.Host = ConfigurationManager.AppSettings["smtp"];
                mailClient.UseDefaultCredentials = false;
                mailClient.Credentials = new NetworkCredential(ConfigurationManager.AppSettings["mail"].ToString(), ConfigurationManager.AppSettings["mpwd"].ToString());
                mailClient.DeliveryMethod = SmtpDeliveryMethod.Network;
                MailMessage message = new MailMessage(ConfigurationManager.AppSettings["mail"].ToString(), recipient);
                message.Subject = "您的博客有新回复了";
                // The name and content are placed into the HTML body as passed in. Here that is
                // the Format output, with markup characters escaped and newlines turned into <br
                // />.
                message.Body = name + "说了:" + content;
                message.Body += "<br/><hr/>";
                message.Body += "<span style=\"font-size:12px\">你可以双击以下URL转向你的博客:<a href=\"" + url + "\">"
                + url + "</a></span><br>";
                message.BodyEncoding = System.Text.Encoding.UTF8;
                message.IsBodyHtml = true;
                try
                {
                    mailClient.Send(message);
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        catch
        {
            return false;
        }
    }
}
