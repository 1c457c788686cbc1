public partial class admin_template_manage
{
    protected global::System.Web.UI.HtmlControls.HtmlLink Link1;
    protected global::System.Web.UI.WebControls.Button Button10;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl help;
    protected global::System.Web.UI.WebControls.Button Button4;
    protected global::System.Web.UI.WebControls.Button Button5;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea TextArea1;
    protected global::System.Web.UI.WebControls.Button Button1;
    protected global::System.Web.UI.WebControls.Button Button6;
    protected global::System.Web.UI.WebControls.Button Button7;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea Textarea2;
    protected global::System.Web.UI.WebControls.Button Button2;
    protected global::System.Web.UI.WebControls.Button Button8;
    protected global::System.Web.UI.WebControls.Button Button9;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea Textarea3;
    protected global::System.Web.UI.WebControls.Button Button3;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
