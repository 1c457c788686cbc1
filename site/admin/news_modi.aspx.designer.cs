public partial class admin_news_modi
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
    protected global::System.Web.UI.WebControls.TextBox TextBox5;
    protected global::System.Web.UI.WebControls.TextBox TextBox6;
    protected global::System.Web.UI.WebControls.TextBox TextBox7;
    protected global::System.Web.UI.WebControls.TextBox TextBox8;
    protected global::System.Web.UI.WebControls.TextBox TextBox9;
    protected global::System.Web.UI.WebControls.TextBox TextBox10;
    protected global::System.Web.UI.WebControls.TextBox TextBox11;
    protected global::System.Web.UI.WebControls.TextBox TextBox12;
    protected global::System.Web.UI.WebControls.TextBox TextBox13;
}
