/// <summary>
/// Deletes an administrator record named by the query string after checking session values, then
/// returns to admin_manage.aspx; Page_Load fills an almetra_cms_admin from bh and name and passes
/// it to admin_system_api.del_admin.
/// </summary>
public class admin_admin_del : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected void Page_Load(object sender, System.EventArgs e) {
        if (Session["almetra_admin"] == null) {
            Response.Redirect("get_your_passport.aspx");
        }
        // Sessions whose quanxian is missing, or equals the listed role value, go to the
        // information page instead.
        if (Session["quanxian"] == null || Session["quanxian"].ToString() == "管理员") {
            Response.Redirect("information.aspx?in=wrong&returnurl=admin_manage.aspx");
        }
        string bh = Request.QueryString["bh"];
        // A bh of 1 is refused; a missing bh converts to 0 and passes, while non-numeric text
        // throws.
        if (System.Convert.ToInt32(bh) == 1) {
            Response.Redirect("information.aspx?in=wrong&returnurl=admin_manage.aspx");
            return;
        }
        Privirix.SystemCmsModel.almetra_cms_admin admin = new Privirix.SystemCmsModel.almetra_cms_admin();
        admin.bh = System.Convert.ToInt32(bh);
        admin.name = Request.QueryString["name"];
        Privirix.SystemCmsBLL.admin_system_api adminApi = new Privirix.SystemCmsBLL.admin_system_api();
        adminApi.del_admin(admin);
        Response.Redirect("admin_manage.aspx");
    }
    public admin_admin_del() {
    }
}
