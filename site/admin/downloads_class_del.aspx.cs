/// <summary>
/// Deletes a download category for a logged-in admin: it removes the category's folder under the
/// downloads directory when the query-string name is one plain folder name, then passes the number
/// and name to the download API and returns to the category management page.
/// </summary>
public class admin_downloads_class_del : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected void Page_Load(object sender, System.EventArgs e) {
        // Redirect ends the response here, so nothing below runs without an admin session.
        if (Session["almetra_admin"] == null) {
            Response.Redirect("get_your_passport.aspx");
        }
        string className = Request.QueryString["filename"];
        string classNumber = Request.QueryString["bh"];
        // Rejecting separators, "." and ".." keeps the mapped path one level inside downloads, so
        // a name like "..\x" fails.
        bool isSafeFolderName = !string.IsNullOrEmpty(className)
            && className.IndexOfAny(new char[] { '/', '\\' }) < 0
            && className != "." && className != "..";
        if (isSafeFolderName && System.IO.Directory.Exists(Server.MapPath("../downloads/" + className))) {
            System.IO.Directory.Delete(Server.MapPath("../downloads/" + className), true);
        }
        Privirix.SystemCmsModel.almetra_cms_download_class downloadClass = new Privirix.SystemCmsModel.almetra_cms_download_class();
        // A missing "bh" converts to 0, while non-numeric text throws a FormatException.
        downloadClass.bh = System.Convert.ToInt32(classNumber);
        downloadClass.classname = className;
        Privirix.SystemCmsBLL.download_system_api downloadApi = new Privirix.SystemCmsBLL.download_system_api();
        downloadApi.download_class_del(downloadClass);
        Response.Redirect("dclass_manage.aspx");
    }
    public admin_downloads_class_del() {
    }
}
