/*
 * Edits one small-class record. On the first load it reads the record whose number comes from the
 * "bh" query value and fills the name box, the parent-class dropdown and TextBox2 with the
 * record's number. On a button click it rebuilds the record from those controls and saves it with
 * update_bar_smallclass. Both paths end by redirecting to system_check.aspx, which links back to
 * bar_class_manage.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemBarModel;
using Privirix.SystemBarBll;
public partial class Admin_bar_sclass_modi : System.Web.UI.Page
{
    /// <summary>
    /// Only a non-null "almetra_admin" session value lets the page run; a fresh visit loads the
    /// record, a postback leaves the fields as edited.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
            return;
        }
        if (!IsPostBack)
        {
            // An empty or missing "bh" goes to the error notice before any lookup runs.
            if (string.IsNullOrEmpty(Request.QueryString["bh"]))
            {
                Response.Redirect("system_check.aspx?infor=error&ee=" + Server.HtmlEncode("非法溢出操作") + "&returl=bar_class_manage.aspx");
                return;
            }
            almetra_bar_smallclass smallClass = new almetra_bar_smallclass();
            bar_system_api sApi = new bar_system_api();
            // bar_smallclass_get fills the object passed to it, so the key must be set first.
            smallClass.bh = Convert.ToInt32(Request.QueryString["bh"]);
            sApi.bar_smallclass_get(smallClass);
            TextBox1.Text = smallClass.barname;
            // Setting Text selects the dropdown item whose value equals the parent class id.
            DropDownList1.Text =  smallClass.barbiclassid.ToString();
            TextBox2.Text =  smallClass.bh.ToString();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        almetra_bar_smallclass smallClass = new almetra_bar_smallclass();
        bar_system_api sApi = new bar_system_api();
        // The key is read back from TextBox2, so the update targets the number shown there at
        // postback.
        smallClass.bh = Convert.ToInt32(TextBox2.Text);
        smallClass.barname = TextBox1.Text;
        smallClass.barbiclassid = Convert.ToInt32(DropDownList1.Text);
        sApi.update_bar_smallclass(smallClass, true);
        Response.Redirect("system_check.aspx?infor=ok&ee=" + Server.HtmlEncode("操作成功") + "&returl=bar_class_manage.aspx");
    }
}
