/*
 * Copies articles from another site into the news system. On the first request from a session
 * holding an admin login, Page_Load loads a scrape setup chosen by the "bh" query value and
 * fetches its list page. It then pulls article links one at a time, fetches each article and cuts
 * out the title, author, time and body between the configured start and end markers. All four
 * fields pass through NoServerCode before storage, and the body can also be written out as an
 * .aspx file. cjapi is shared state: get_page fills pagestr and get_title fills title, so each
 * read must come right after the call that set it.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCms;
using System.IO;
using System.Text.RegularExpressions;

public class admin_caiji_go : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected Label Label1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (Session["almetra_admin"] == null)
            {
                Response.Redirect("get_your_passport.aspx");
                }
            Privirix.SystemCms.caiji_system_api cjapi = new Privirix.SystemCms.caiji_system_api();
            // Fills the cj_* settings used by every later step.
            cjapi.caiji_get(Request.QueryString["bh"]);
            try
            {
                string listUrl;
                int caijicount=0;
                int i;
                listUrl = cjapi.cj_url;
                cjapi.get_page(listUrl, cjapi.cj_code);
                // Cuts pagestr down to the list region, which listHtml then keeps as a private
                // copy.
                cjapi.get_title(cjapi.cj_class_page_start, cjapi.cj_class_page_end, cjapi.pagestr);
                string listHtml = cjapi.pagestr;
                string contentUrl = "";
                // Runs cj_num times whether or not that many links exist.
                for (i = 0; i < Convert.ToInt32(cjapi.cj_num); i++)
                {
                    cjapi.get_title(cjapi.cj_class_url_start , cjapi.cj_class_url_end, listHtml);
                    if (cjapi.cj_url_title == "")
                    {
                        contentUrl = cjapi.title;
                    }
                    else
                    {
                        contentUrl = cjapi.cj_url_title + cjapi.title;
                    }
                    // Removes the link just used, with its markers, so the next get_title finds
                    // the next link; every identical occurrence goes too.
                    listHtml = listHtml.Replace(cjapi.cj_class_url_start + cjapi.title + cjapi.cj_class_url_end, "");
                    cjapi.get_page(contentUrl, cjapi.cj_code);
                    cjapi.get_title(cjapi.cj_title_start, cjapi.cj_title_end, cjapi.pagestr);
                    
                    string 标题 = cjapi.title;
                    cjapi.get_title(cjapi.cj_author_start, cjapi.cj_author_end, cjapi.pagestr);
                    string 作者 = cjapi.title;
                    cjapi.get_title(cjapi.cj_time_start, cjapi.cj_time_end, cjapi.pagestr);
                    string 发布时间 = cjapi.title;
                    cjapi.get_title(cjapi.cj_body_start, cjapi.cj_body_end, cjapi.pagestr);
                    string 内容 = cjapi.title;
                    //外站内容写入.aspx文件,先使其中的服务器端标记失效
                    标题 = NoServerCode(标题);
                    作者 = NoServerCode(作者);
                    发布时间 = NoServerCode(发布时间);
                    内容 = NoServerCode(内容);
                    
                    // Items whose title or body came back as "false" are skipped and not counted;
                    // NoServerCode leaves that word unchanged.
                    if (标题 != "false" && 内容 != "false")
                    {
                        Privirix.SystemCms.news_system_api myapi = new Privirix.SystemCms.news_system_api();
                        myapi.insert_news(标题,发布时间, cjapi.cj_bigclassname ,"",内容, 0, cjapi.cj_come, "", "", "", "","",cjapi.cj_smallclassname,"",0,0,"type","users");
                        // The id from the insert becomes the file name of the generated page.
                        string newid =myapi.newid;
                        myapi.get_news_template(标题, 发布时间, cjapi.cj_bigclassname, "", 内容, 0, 作者, "", "", "", "", "", cjapi.cj_smallclassname, "", 0, 0, newid);
                        string template = myapi.template;

                        /*这一步创建HTML文件*/
                        if (System.Configuration.ConfigurationManager.AppSettings["active"].ToString() == "1")
                        {
                            // With no small class, or cj_type "0", the file goes straight into the
                            // big class folder; otherwise into a subfolder named after the small
                            // class.
                            if (cjapi.cj_smallclassname == "" || cjapi.cj_type == "0")
                            {
                                System.IO.StreamWriter oHTML = System.IO.File.CreateText(Server.MapPath("../articls/" + cjapi.cj_bigclassname + "/" + newid + ".aspx"));
                                oHTML.Write(template);
                                oHTML.Close();
                            }
                            else
                            {
                                System.IO.StreamWriter oHTML = System.IO.File.CreateText(Server.MapPath("../articls/" + cjapi.cj_bigclassname + "/" + cjapi.cj_smallclassname + "/" + newid + ".aspx"));
                                oHTML.Write(template);
                                oHTML.Close();
                            }
                        }
                        caijicount = caijicount + 1;
                    }
                }
                Label1.Text="采集成功,已采集"+caijicount+"条信息";
            }
            catch (Exception err)
            {
                // One failure ends the whole run, but items inserted before it stay.
                Label1.Text = "采集出错" + err.ToString();
            }
        }
    }

    //使服务器端代码标记(<% %>、runat=、#include)失效,外来代码不在本站执行
    private static string NoServerCode(string text)
    {
        // "<%= x %>" becomes "&lt;%= x %&gt;".
        text = text.Replace("<%", "&lt;%").Replace("%>", "%&gt;");
        // The \b keeps a match from starting inside a longer word; "runat = x" becomes "data-runat
        // = x", keeping the original spacing.
        text = Regex.Replace(text, @"\brunat(\s*=)", "data-runat$1", RegexOptions.IgnoreCase);
        // Matches any letter case, and the replacement is always lower case.
        text = Regex.Replace(text, "#include", "&#35;include", RegexOptions.IgnoreCase);
        return text;
    }
}
