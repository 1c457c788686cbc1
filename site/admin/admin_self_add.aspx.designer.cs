public partial class admin_self_add
{
    protected System.Web.UI.HtmlControls.HtmlLink Link1;
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.TextBox TextBox2;
    protected System.Web.UI.WebControls.DropDownList DropDownList1;
    protected System.Web.UI.HtmlControls.HtmlTextArea TextArea1;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
