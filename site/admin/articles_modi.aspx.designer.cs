public partial class admin_articles_modi
{
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.TextBox TextBox2;
    protected System.Web.UI.WebControls.DropDownList DropDownList1;
    protected System.Web.UI.WebControls.TextBox TextBox4;
    protected System.Web.UI.WebControls.TextBox TextBox3;
    protected System.Web.UI.WebControls.DropDownList DropDownList4;
    protected System.Web.UI.WebControls.DropDownList DropDownList5;
    protected System.Web.UI.WebControls.DropDownList DropDownList2;
    protected System.Web.UI.WebControls.DropDownList DropDownList3;
    protected System.Web.UI.WebControls.Label Label1;
    protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.WebControls.TextBox TextBox5;
    protected System.Web.UI.WebControls.TextBox TextBox6;
    protected System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
