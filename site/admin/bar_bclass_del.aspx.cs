/*
 * Deletes one big-class record picked by the "bh" query string once an admin session exists, then
 * redirects to system_check.aspx with infor=ok or infor=error and a return link to
 * bar_class_manage.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Privirix.SystemBarBll;
using Privirix.SystemBarModel;

public partial class Admin_bar_bclass_del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
            return;
        }


        // A missing or empty bh ends here with infor=error, so the conversion below never gets
        // null.
        if (string.IsNullOrEmpty(Request.QueryString["bh"]))
        {
            Response.Redirect("system_check.aspx?infor=error&ee=" + Server.HtmlEncode("非法溢出操作") + "&returl=bar_class_manage.aspx");
            return;
        }



        almetra_bar_bigclass almetra_bar_Bigclass_Model = new almetra_bar_bigclass();
        bar_system_api api = new bar_system_api();
        {
            // Convert.ToInt32 throws on a value like "abc" or one beyond Int32 range, so no delete
            // happens then.
            almetra_bar_Bigclass_Model.bh = Convert.ToInt32(Request.QueryString["bh"]);
            api.del_bar_bigclass(almetra_bar_Bigclass_Model);
            // Reached only if del_bar_bigclass returns without throwing.
            Response.Redirect("system_check.aspx?infor=ok&ee=" + Server.HtmlEncode("操作成功") + "&returl=bar_class_manage.aspx");
        }
    }
}
