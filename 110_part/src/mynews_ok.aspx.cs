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
    /// Profile property.
    /// </summary>
    protected new global::System.Web.Profile.DefaultProfile Profile {
        get {
            // Casts the context's profile to DefaultProfile; if the configured profile object is
            // another type, this throws InvalidCastException.
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// ApplicationInstance property.
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// Left empty: the page only shows a confirmation, so nothing runs on load.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e) {
    }
}
