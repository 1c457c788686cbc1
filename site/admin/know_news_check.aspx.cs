/*
 * Page that, for a signed-in admin, shows the "bh" query value in a text box and, when action=del,
 * deletes the almetra_ask_reply row with that id.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemBase;
using System.Web.SessionState;


public partial class admin_know_news_check : System.Web.UI.Page, IRequiresSessionState
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // No admin session sends the visitor to the passport page.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        TextBox1.Text = Request.QueryString["bh"];
       
        if (Request.QueryString["action"] == "del")
        {
            string ID = Request.QueryString["bh"];

            string sql;
            sql = "delete from almetra_ask_reply where id=@id";
            // A missing "bh" becomes DBNull.
            SQLHelper.ExecNonQuery(sql, new SqlParameter[] { new SqlParameter("@id", (object)ID ?? DBNull.Value) });
            // Redirecting without "action" stops a reload from deleting again.
            Response.Redirect("know_news_check.aspx?bh="+ID);
        }
        
    }
}
