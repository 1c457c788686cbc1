public partial class Users_mynews
{
    protected global::System.Web.UI.WebControls.DropDownList DropDownList1;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList2;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList3;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList4;
    protected global::System.Web.UI.WebControls.DropDownList DropDownList5;
    protected global::FredCK.FCKeditorV2.FCKeditor FCKeditor1;
    protected global::System.Web.UI.WebControls.Label Label1;
    protected global::System.Web.UI.WebControls.TextBox TextBox1;
    protected global::System.Web.UI.WebControls.TextBox TextBox2;
    protected global::System.Web.UI.WebControls.TextBox TextBox3;
    protected global::System.Web.UI.WebControls.TextBox TextBox4;
    protected global::System.Web.UI.WebControls.TextBox TextBox9;
}
