<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<script runat="server">
    // The blog owner deletes one of his categories (linked from news_manage.aspx), with its posts and their comments.
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.Cookies["almetra_blog_admin"] == null || Request.Cookies["almetra_blog_pw"] == null || Request.Cookies["almetra_blog_bh"] == null)
        {
            Response.Redirect("default.aspx");
        }
        if (!new Privirix.SystemCmsBLL.System_user().check_login(Request.Cookies["almetra_blog_admin"].Value, Request.Cookies["almetra_blog_pw"].Value, Request.Cookies["almetra_blog_bh"].Value))
        {
            Response.Redirect("default.aspx");
        }
        if (Request.QueryString["type"] == "'system'")
        {
            Response.Redirect("news_manage.aspx?type=wrong");
        }
        Privirix.SystemBlogModel.almetra_blog_bigclassname m = new Privirix.SystemBlogModel.almetra_blog_bigclassname();
        m.bh = Convert.ToInt32(Request.QueryString["bh"]);
        new Privirix.SystemBlogBll.blog_system_api().blog_class_del(m);
        Response.Redirect("news_manage.aspx");
    }
</script>
