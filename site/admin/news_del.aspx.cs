/*
 * Deletes the news item numbered by query value "bh". The request first passes a login check and a
 * page-permission check, and a "管理员" session may only delete items whose author matches its own
 * user name. The record is then deleted through the business layer, its generated article page
 * under ../articls/ is removed, and a diary entry logs the action before returning to
 * news_manage.aspx.
 */
using System; 
using System.Web; 
using System.Web.Security;
using System.Web.UI; 
using System.Web.UI.HtmlControls; 
using System.Web.UI.WebControls; 
using System.Web.UI.WebControls.WebParts; 
using Privirix.SystemCmsBLL; 
using Privirix.SystemCmsModel; 
using System.IO; 

public partial class admin_news_del : System.Web.UI.Page 
{ 
    protected void Page_Load(object sender, EventArgs e) 
    { 
        if (Session["almetra_admin"] == null) 
        { 
            Response.Redirect("get_your_passport.aspx"); 
        }

        quanxian_system_api quanxian = new quanxian_system_api();
        // A true result from check_page means this page is not allowed for the session's page set.
        if (quanxian.check_page("news_del.aspx", Session["pageset"].ToString()))
        {
            Response.Redirect("information.aspx?in=wrong&returnurl=news_manage.aspx");
        }

        string bh = Request.QueryString["bh"];
        string bigclassname = Request.QueryString["bigclassname"];
        //1.实例化实体类，与数据库完成映射
        almetra_cms_news model = new almetra_cms_news();
        //初始化model类的数据
        model.bh = Convert.ToInt32(bh);

        //2.实例化操作模型类
        news_system_api almetraBLL = new news_system_api();


        if (Session["quanxian"].ToString() == "管理员")
        {
            //普通管理员只能删除自己发布的      
            almetraBLL.get_news(model);
            if (Session["almetra_admin"].ToString() != model.author)
            {
                Response.Redirect("information.aspx?in=wrong&returnurl=news_manage.aspx");
                return;
            }
        }

        //调用Biz层的方法，进行表的更新操作
        almetraBLL.del_news(model);


        // Articles filed under a small class sit one folder deeper, for example
        // ../articls/A/B/12.aspx rather than ../articls/A/12.aspx.
        if (!string.IsNullOrEmpty(Request.QueryString["smallclassname"]))
        {
            string filePath = Path.GetFullPath(Server.MapPath("../articls/" + bigclassname + "/" + Request.QueryString["smallclassname"] + "/" + bh + ".aspx"));
            if (IsInArticleFolder(filePath) && File.Exists(filePath) == true)
            {
                File.Delete(filePath);//删除原有的文件
            }
        }
        else
        {
            string filePath = Path.GetFullPath(Server.MapPath("../articls/" + bigclassname + "/" + bh + ".aspx"));
            if (IsInArticleFolder(filePath) && File.Exists(filePath) == true)
            {
                File.Delete(filePath);//删除原有的文件
            }
        }

        almetra_cms_diary diarymodel = new almetra_cms_diary();
        diarymodel.name = Session["almetra_admin"].ToString();
        diarymodel.actiontime = System.DateTime.Now;
        diarymodel.action = Session["almetra_admin"].ToString() + "成功删除了新闻";
        diarymodel.ip = this.Page.Request.UserHostAddress;
        diary_system_api diary = new diary_system_api();
        diary.diary_insert(diarymodel);

        Response.Redirect("news_manage.aspx?bigclassname=" + bigclassname + "");
    }

    private bool IsInArticleFolder(string fullPath)
    {
        // The appended trailing separator stops a sibling folder such as "articls2" from passing
        // the prefix test, and the comparison ignores case.
        string root = Path.GetFullPath(Server.MapPath("../articls/")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
    }
}
