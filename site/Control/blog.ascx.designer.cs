public partial class Control_blog
{
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.TextBox TextBox2;
    protected System.Web.UI.WebControls.DropDownList DropDownList1;
    protected System.Web.UI.WebControls.TextBox TextBox4;
    protected System.Web.UI.WebControls.TextBox TextBox5;
    protected System.Web.UI.WebControls.TextBox TextBox6;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
}
