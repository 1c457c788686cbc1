/*
 * Lists and adds administrator accounts. Page_Load checks two session keys before anything else
 * runs, then shows the add form only when the query string carries add=addadmin. Button1 checks
 * the name and password, inserts the account through the BLL, writes a log entry with the
 * operator, time and IP, and reloads the page. Button7 hides the form again, and each bound grid
 * row changes its own id when clicked.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Privirix.SystemCmsModel;//导入Model
using Privirix.SystemCmsBLL;//导入BLL
public partial class admin_admin_manage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (this.Session["almetra_admin"] == null)//判断是否登陆了  
        {
            // The one-argument Redirect ends the request, so the role check and the form setup
            // below never run for a visitor who is not logged in.
            Response.Redirect("get_your_passport.aspx");
            Label1.Text = "";

        }
        if (this.Session["quanxian"] == null || this.Session["quanxian"].ToString() == "管理员")
        {
            Response.Redirect("information.aspx?in=wrong&returnurl=admin_manage.aspx");
        }
        if (!IsPostBack)
        {
            //如果这个页面是用链接转过来的,那么表示我是要添加管理员
            if (Request.QueryString["add"] == "addadmin")
            {
                add_admin.Visible = true;
            }
            else
            {
                add_admin.Visible = false;
            }
        }
    }
    //////////////////////////////////添加管理员写入数据库//////////////////////////// 
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (this.TextBox1.Text == "")
        {
            Label1.Text = "管理员用户名不能为空";
            return;
        }
        if (this.TextBox2.Text == "")
        {
            Label1.Text = "管理员密码不能为空";
            return;
        }
        //safe,防止注入 
        if (this.TextBox1.Text.Contains("or") || this.TextBox1.Text.Contains("and"))
        {
            Label1.Text = "为了安全管理员用户名不能包含or和and";
            return;
        } 
        almetra_cms_admin admin_admin = new almetra_cms_admin();
        admin_admin.name = this.TextBox1.Text;
        admin_admin.password = this.TextBox2.Text;
        // Text returns the selected item's value.
        admin_admin.quanxian = this.DropDownList1.Text;//获取下拉框的值,PS:没有选择的话值为""
        admin_system_api admin_user = new admin_system_api();//调用实现类
        admin_user.insert_admin(admin_admin);


        //写入操作日志  
        almetra_cms_diary privirix_diary = new almetra_cms_diary();
        // This is safe to read because Page_Load runs before the click handler on every postback
        // and has already redirected any request without this session key.
        privirix_diary.name = Session["almetra_admin"].ToString();
        privirix_diary.actiontime = System.DateTime.Now;//操作时间,这里指当前时间
        privirix_diary.action = Session["almetra_admin"].ToString()+ "尝试添加管理员,并操作成功";//产生了什么操作
        privirix_diary.ip = Page.Request.UserHostAddress;
        diary_system_api diary = new diary_system_api();
        diary.diary_insert(privirix_diary);

        // Reloading without the query string hides the add form again.
        Response.Redirect("admin_manage.aspx");
    }

    protected void Button7_Click(object sender, EventArgs e)
    {
        add_admin.Visible = false;
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {

            // Every data row starts with the same id, and a click replaces it with "out" in the
            // browser.
            e.Row.Attributes.Add("id", "ren");
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
    }  
}
