/*
 * Records a reader's mark on a blog post once per session and then redirects to that post's page.
 * Page_Load looks up the post by its bh query value, passes the post's good and people values with
 * the new mark to blog_mark, and sets a session flag. PostUrl builds the redirect target and falls
 * back to default.aspx when the target could leave the site.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// cydavel_mark 的类。
    /// </summary>
    public class cydavel_mark : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {
        
        /// <summary>
        /// form1 控件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected void Page_Load(object sender, System.EventArgs e) {
            // The session flag is not tied to bh, so after one mark this session cannot mark any
            // post.
            if (Request.QueryString["action"] == "add" && Session["mark"] == null) {
                if (string.IsNullOrEmpty(Request.QueryString["bh"])) {
                    // Redirect ends the response here by default, so the lookup below never runs
                    // without bh.
                    Response.Redirect("default.aspx");
                }
                Privirix.SystemBlog.blog_system_api api = new Privirix.SystemBlog.blog_system_api();
                api.get_blog(Request.QueryString["bh"]);
                string good = api.good;
                string people = api.people;
                // A missing mark converts to 0, and non-numeric text throws FormatException.
                api.blog_mark(System.Convert.ToInt32(good), System.Convert.ToInt32(Request.QueryString["mark"]), System.Convert.ToInt32(people), Request.QueryString["bh"]);
                Session["mark"] = 1;
                Response.Redirect(PostUrl(Request.QueryString["bh"]));
                return;
            }
            // With no bh, PostUrl receives null and the target becomes ".aspx".
            Response.Redirect(PostUrl(Request.QueryString["bh"]));
        }
        
        /// <summary>
        /// Example: "12" gives "12.aspx", while "\\host" normalizes to "//host.aspx" and gives
        /// default.aspx.
        /// </summary>
        private static string PostUrl(string bh) {
            string url = bh + ".aspx";
            System.Text.StringBuilder check = new System.Text.StringBuilder();
            foreach (char c in url) {
                // Spaces and control characters are dropped and backslashes become slashes, so "
                // //x" is caught too.
                if (!char.IsControl(c) && !char.IsWhiteSpace(c)) {
                    check.Append(c == '\\' ? '/' : c);
                }
            }
            string s = check.ToString();
            if (s.StartsWith("//") || s.Contains(":")) {
                return "default.aspx";
            }
            // The unmodified url is returned, not the normalized copy.
            return url;
        }
    }
}
