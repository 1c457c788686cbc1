/*
 * Lets a logged-in admin rename one bar big class: the first load fills two text boxes from the
 * record whose bh is in the query string, and the button saves the edited name under the bh held
 * in TextBox2. Both paths redirect to system_check.aspx, which returns to bar_class_manage.aspx.
 */
using System;

public class Admin_bar_bclass_modi : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.WebControls.TextBox TextBox1;
    protected System.Web.UI.WebControls.TextBox TextBox2;
    protected System.Web.UI.WebControls.Button Button1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        // Response.Redirect with one argument ends the response, so nothing below runs without the
        // admin session key.
        if (Session["almetra_admin"] == null)
        {
            this.Response.Redirect("get_your_passport.aspx");
        }
        // Only the first request fills the boxes; on postback they keep the user's edits for
        // Button1_Click.
        if (!this.IsPostBack)
        {
            if (string.IsNullOrEmpty(this.Request.QueryString["bh"]))
            {
                this.Response.Redirect("system_check.aspx?infor=error&ee=" + this.Server.HtmlEncode("非法溢出操作") + "&returl=bar_class_manage.aspx");
                return;
            }
            Privirix.SystemBarModel.almetra_bar_bigclass almetra_bar_bigclass = new Privirix.SystemBarModel.almetra_bar_bigclass();
            Privirix.SystemBarBll.bar_system_api api = new Privirix.SystemBarBll.bar_system_api();
            // A non-numeric bh makes ToInt32 throw.
            almetra_bar_bigclass.bh = System.Convert.ToInt32(this.Request.QueryString["bh"]);
            api.bar_bigclass_get(almetra_bar_bigclass);
            this.TextBox1.Text = almetra_bar_bigclass.barclassname;
            this.TextBox2.Text = almetra_bar_bigclass.bh.ToString();
        }

    }

    protected void Button1_Click(object sender, System.EventArgs e)
    {
        Privirix.SystemBarModel.almetra_bar_bigclass almetra_bar_bigclass = new Privirix.SystemBarModel.almetra_bar_bigclass();
        Privirix.SystemBarBll.bar_system_api api = new Privirix.SystemBarBll.bar_system_api();
        almetra_bar_bigclass.barclassname = this.TextBox1.Text;
        // bh is read back from TextBox2, not the query string, so the update targets whatever
        // number that box holds.
        almetra_bar_bigclass.bh = System.Convert.ToInt32(this.TextBox2.Text);
        api.update_bar_bigclass(almetra_bar_bigclass);
        this.Response.Redirect("system_check.aspx?infor=ok&ee=" + this.Server.HtmlEncode("操作成功") + "&returl=bar_class_manage.aspx");
    }

    public Admin_bar_bclass_modi()
    {
    }
}
