/// <summary>
/// Implements IRequiresSessionState so session state is available to this page.
/// </summary>
public class mynews_ok : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Link1 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlLink Link1;
    
    /// <summary>
    /// form1 control.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// Left empty: the page only shows a confirmation, so nothing runs on load.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
    }
}
