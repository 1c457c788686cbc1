/*
 * Records a guestbook mark sent by query string, then redirects the visitor to the article page,
 * anchored at that entry. Cookies limit marking, the article loaded by get_news builds the return
 * path, and any exception ends in the text "error".
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Security.AntiXss;
using System.Web.SessionState;
using Privirix.SystemCms;

public partial class js_gbook_mark : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            string bid = Request.QueryString["id"];
            // A missing or non-numeric mark throws here, so the catch answers "error" before
            // anything is recorded.
            int mark = Convert.ToInt32(Request.QueryString["mark"].ToString());
            string bh = Request.QueryString["bh"];
            string type = Request.QueryString["type"];
           
            news_system_api news=new news_system_api();
            // Marks only when both cookies are absent: the per-entry cookie allows one mark per
            // entry per day, and ifgbook blocks any mark for five minutes.
            if (Request.Cookies["gbook" + bh] == null && Request.Cookies["ifgbook"] == null)
            {
                
                news.news_guestbook_mark(mark, bh, type);
                HttpCookie cookie = new HttpCookie("gbook" + bh, bh);
                cookie.Expires = System.DateTime.Now.AddDays(1);//过期时间为1day
                Response.AppendCookie(cookie);
                
                HttpCookie cookie2 = new HttpCookie("ifgbook", bh);
                cookie2.Expires = System.DateTime.Now.AddMinutes(5);//过期时间为5 minute
                Response.AppendCookie(cookie2);
            }
            news.get_news(bid);

            //跳转到评论
            string gotoaddress="#";
            // A null, empty or "0" smallclass means no subclass, so that path segment is left out.
            if (news.smallclass == "" || news.smallclass == null || news.smallclass == "0")
            {
                // With active "1" the page is bh plus ".aspx"; otherwise it gets an "ns" prefix,
                // e.g. bh 12 gives "ns12.aspx".
                if (ConfigurationManager.AppSettings["active"].ToString() == "1")
                {
                    gotoaddress = "/articls/" + news.bigclassname + "/" + news.bh + ".aspx";
                }
                else
                {
                    gotoaddress = "/articls/" + news.bigclassname + "/ns" + news.bh + ".aspx";
                }
            }
            else
            {
                if (ConfigurationManager.AppSettings["active"].ToString() == "1")
                {
                    gotoaddress = "/articls/" + news.bigclassname + "/" + news.smallclass + "/" + news.bh + ".aspx";
                }
                else
                {
                    gotoaddress = "/articls/" + news.bigclassname + "/" + news.smallclass + "/ns" + news.bh + ".aspx";
                }
            }
            // is=hot targets the entry's "hot" anchor instead of the plain one.
            if (Request.QueryString["is"] == "hot")
            {
                Response.Redirect(gotoaddress + "#hot" + bh);
            }
            Response.Redirect(gotoaddress + "#" + bh);

        }
        catch
        {
            Response.Write("error");
        }
    }

}
