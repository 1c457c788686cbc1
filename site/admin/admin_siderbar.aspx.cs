/*
 * Lets a signed-in administrator view and edit their own assignment text. On first load it reads
 * the assignment for the session's admin name into the text box. The button saves the edited text,
 * then records a diary entry with the name, time and client address. Both paths take the admin
 * name from the session key almetra_admin.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCmsModel;
using Privirix.SystemCmsBLL;
public class admin_admin_siderbar : System.Web.UI.Page
{
    protected Calendar Calendar1;
    protected TextBox TextBox1;
    protected Button Button1;
    protected Label Label1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Filling the box only on the first request keeps a postback from overwriting the text the
        // user typed before Button1_Click reads it.
        if (!IsPostBack)
        {
           
            if (Session["almetra_admin"] == null)
            {
                Response.Redirect("get_your_passport.aspx");
            }
            try
            {
                almetra_cms_system model = new almetra_cms_system();
                model.adminname = Session["almetra_admin"].ToString();
                news_system_api newsapi = new news_system_api();
                // The assignment is read from the same model object once system_head returns.
                newsapi.system_head(model);
                TextBox1.Text = model.myassignment;
            }
            catch (Exception)
            { TextBox1.Text = "无法获取您的任务.."; }

        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        try
        {
            almetra_cms_system model2 = new almetra_cms_system();
            model2.adminname = Session["almetra_admin"].ToString();      
            model2.myassignment = TextBox1.Text;
            news_system_api newsapi2 = new news_system_api();
            newsapi2.system_assignment_insert(model2);
            // The diary entry is written only if the assignment insert did not throw; an exception
            // in either step shows the failure label instead.
            almetra_cms_diary model = new almetra_cms_diary();
            model.name = Session["almetra_admin"].ToString();
            model.actiontime = DateTime.Now;
            model.action = Session["almetra_admin"].ToString() + "成功更新了自己的任务日志";
            model.ip = Page.Request.UserHostAddress;
            diary_system_api api = new diary_system_api();
            api.diary_insert(model);
            Label1.Text = "成功更新";
        }
        catch
        {  
        Label1.Text = "无法更新";
        }
    }
}
