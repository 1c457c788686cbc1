/*
 * Deletes the almetra_ask_reply rows whose bh matches the query string, for a session holding
 * almetra_admin, then redirects to the answer management page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Privirix.SystemBase;

public partial class admin_know_reply_del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect with one argument ends the response, so without this session key the
        // delete below never runs.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        string bh = Request.QueryString["bh"];
        SqlConnection conn = db.CreateConnection();
        conn.Open();
        string sql = "delete from almetra_ask_reply where bh=@bh";
        SqlCommand myCommand = new SqlCommand(sql, conn);
        // A missing bh is bound as an empty string, so only rows with an empty bh match.
        myCommand.Parameters.AddWithValue("@bh", (object)bh ?? string.Empty);
        myCommand.ExecuteNonQuery();
        conn.Close();
        Response.Redirect("know_answer_manage.aspx");
    }
}
