/*
 * Loads one news article selected by the "bh" query value through news_system_api, fills its
 * template from the loaded fields, and writes the resulting HTML straight to the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Profile;
using Privirix.SystemCms;


public partial class articls_news : System.Web.UI.Page
{

    //根据外部传入的参数调用相应方法执行
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {

            news_system_api news = new news_system_api();

            news.get_news(Request.QueryString["bh"]);
            // get_news must run first, because this call reads the fields it filled in.
            news.get_news_template(news.title, news.time, news.bigclassname, news.smallclassname, news.content, news.hits, news.author, news.url, news.xiangguan, news.tag, news.infor, news.color, news.smallclass, news.zhaiyao, news.ding, news.digger,Request.QueryString["bh"]);

            Response.Write(news.template);
        }
        catch (Exception)
        {
            // Any exception from loading or rendering shows this fixed notice with a home page
            // link instead.
            Response.Write("<div align=\"center\"><div style=\"margin:5px;width:500px;padding:5px 5px 5px 5px;font-size:12px;background:#f0f0f0;border:1px solid #ccc;\">此新闻被移除或页面不存在,返回<a href=\"/default.aspx\">主页</a></div></div>");
        }
    }
}
