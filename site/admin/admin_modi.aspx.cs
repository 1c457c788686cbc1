/*
 * Lets a logged-in user edit an administrator account's name, password and role. On first load it
 * reads the record numbered by the query string "bh" and fills the form. On submit it builds admin
 * and system objects from the form, calls update_admin, writes a diary log entry, and returns to
 * the admin list. TextBox1 and TextBox3 carry the old name and the record number between the two
 * requests.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;

public partial class admin_admin_modi : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // With no login in the session, the user is sent to the login page before anything else
        // runs.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        else if (Session["quanxian"] == null || Session["quanxian"].ToString() == "管理员")
        {
            Response.Redirect("information.aspx?in=wrong&returnurl=admin_manage.aspx");
        }
        else if (!IsPostBack)
        {
            almetra_cms_admin innershang_cms_admin = new almetra_cms_admin();
            admin_system_api api = new admin_system_api();
            // Convert.ToInt32 gives 0 when "bh" is missing and throws when it is not numeric.
            innershang_cms_admin.bh = Convert.ToInt32(Request.QueryString["bh"]);
            api.get_admin(innershang_cms_admin);
            TextBox1.Text = innershang_cms_admin.name;
            TextBox4.Text = innershang_cms_admin.name;
            TextBox2.Text = innershang_cms_admin.password;
            // TextBox3 keeps the record number across the postback so Button1_Click can rebuild
            // the record.
            TextBox3.Text = innershang_cms_admin.bh.ToString(); 
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {

        if (TextBox4.Text == "")
        {
            Label1.Text = "新的管理员用户名不能为空";

        }
        else if (TextBox5.Text == "")
        {
            Label1.Text = "新的管理员密码不能为空";
        }
        else
        {
            almetra_cms_admin innershang_cms_admin = new almetra_cms_admin();
            almetra_cms_system innershang_cms_system = new almetra_cms_system();
            // The old name goes into the system object and the new name into the admin object, and
            // update_admin receives both.
            innershang_cms_system.adminname = TextBox1.Text;
            innershang_cms_admin.name = TextBox4.Text;
            innershang_cms_admin.password = TextBox5.Text;
            innershang_cms_admin.bh = Convert.ToInt32(TextBox3.Text);
            innershang_cms_admin.quanxian = DropDownList2.Text;
            admin_system_api api = new admin_system_api();
            api.update_admin(innershang_cms_admin, innershang_cms_system);
            //输入日志记录
            almetra_cms_diary innershang_cms_diary = new almetra_cms_diary();
            // Page_Load also runs on postback and redirects when this session value is null, so
            // ToString is reached only with a value.
            innershang_cms_diary.name = Session["almetra_admin"].ToString();
            innershang_cms_diary.actiontime = DateTime.Now;
            innershang_cms_diary.action = Session["almetra_admin"].ToString() + "尝试修改管理员" + TextBox4.Text + "成为" + DropDownList2.Text + ",并成功操作";
            innershang_cms_diary.ip = this.Page.Request.UserHostAddress;
            diary_system_api apis = new diary_system_api();
            apis.diary_insert(innershang_cms_diary);
            //返回管理员面板
            Response.Redirect("admin_manage.aspx");
            
        }
    }
}
