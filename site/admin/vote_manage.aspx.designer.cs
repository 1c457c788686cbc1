public partial class admin_vote_manage
{
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.DropDownList DropDownList1;
    protected System.Web.UI.WebControls.TextBox TextBox2;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.Button Button2;
    protected System.Web.UI.WebControls.Button Button7;
    protected System.Web.UI.HtmlControls.HtmlGenericControl add;
    protected System.Web.UI.WebControls.Label Label1;
    protected System.Web.UI.WebControls.GridView GridView1;
    protected System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
    protected System.Web.UI.WebControls.Label Label2;
    protected System.Web.UI.WebControls.Label Label3;
    protected System.Web.UI.WebControls.Label Label4;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
