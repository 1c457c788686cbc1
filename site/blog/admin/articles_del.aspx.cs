/// <summary>
/// Deletes one blog article for a logged-in admin: three cookies must exist, be non-empty and pass
/// check_login, then the article named by the bh query value is loaded and deleted only if its
/// author matches the admin cookie, after resign_money_update receives -10.
/// </summary>
public class cydavel_admin_articles_del : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected void Page_Load(object sender, System.EventArgs e)
    {
        if ((((Request.Cookies["almetra_blog_admin"] == null)
                    || (Request.Cookies["almetra_blog_pw"] == null))
                    || (Request.Cookies["almetra_blog_bh"] == null)))
        {
            Response.Redirect("default.aspx");
        }
        // Response.Redirect ends the response, so reaching here means all three cookies exist and
        // reading their Value is safe from null.
        if ((((string.IsNullOrEmpty(Request.Cookies["almetra_blog_admin"].Value) || string.IsNullOrEmpty(Request.Cookies["almetra_blog_pw"].Value))
                    || string.IsNullOrEmpty(Request.Cookies["almetra_blog_bh"].Value))
                    || !new Privirix.SystemCmsBLL.System_user().check_login(Request.Cookies["almetra_blog_admin"].Value, Request.Cookies["almetra_blog_pw"].Value, Request.Cookies["almetra_blog_bh"].Value)))
        {
            Response.Redirect("default.aspx");
        }
        string bh = Request.QueryString["bh"];
        Privirix.SystemCmsBLL.System_user br = new Privirix.SystemCmsBLL.System_user();
        Privirix.SystemCmsModel.almetra_cms_usertete cs = new Privirix.SystemCmsModel.almetra_cms_usertete();
        Privirix.SystemBlogModel.almetra_blog_news bn = new Privirix.SystemBlogModel.almetra_blog_news();
        // Convert.ToInt32 gives 0 when bh is missing and throws on non-numeric text.
        bn.bh = System.Convert.ToInt32(bh);
        Privirix.SystemBlogBll.blog_system_api api = new Privirix.SystemBlogBll.blog_system_api();
        api.get_blog(bn);
        // This redirect ends the response, so the success redirect below runs only after deletion.
        if ((bn.author != Request.Cookies["almetra_blog_admin"].Value))
        {
            Response.Redirect("news_manage.aspx?if=无法删除他人文章");
        }
        else
        {
            cs.name = Request.Cookies["almetra_blog_admin"].Value;
            cs.money = -10;
            br.resign_money_update(cs.name, cs.money, "blog");
            api.del_blog(bn);
        }
        Response.Redirect("news_manage.aspx?if=删除文章成功");
    }
}
