/*
 * Lets a logged-in user accept an answer on a question and pays the question's reward. It checks
 * the login cookies and loads the question row by its bh id. When the cookie user asked the
 * question and its type is not "1", it sets type to 1, adds the reward to the money balance of the
 * account named by the username query parameter, and redirects to the question page. A failed
 * login redirects to default.aspx. A second step, for action "none", sets type to 1 without paying
 * anything and redirects to the question page.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Data.SqlClient;
using Privirix.SystemBase;

/// <summary>
/// zhidao_over 的类定义
/// </summary>
public class zhidao_over : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// form1 控件。
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    protected void Page_Load(object sender, EventArgs e) {
        // The URL-decoded username cookie and the userpw and bh cookies go to check_login, with
        // null passed for any missing cookie.
        if (Request.Cookies["username"] != null && new Privirix.SystemCmsBLL.System_user().check_login(System.Web.HttpUtility.UrlDecode(Request.Cookies["username"].Value), Request.Cookies["userpw"] == null ? null : Request.Cookies["userpw"].Value, Request.Cookies["bh"] == null ? null : Request.Cookies["bh"].Value)) {
            try {
                string id = Request.QueryString["id"];
                string userName = Server.UrlDecode(Request.QueryString["username"]);
                
                // A missing id is sent as an empty string; if no row matches, Rows[0] throws and
                // the catch below writes the exception.
                DataSet question = SQLHelper.DataAdapter(
                    "select type,money,username,bigclassname,smallclassname from almetra_ask_news where bh=@bh",
                    SQLHelper.SDACmd.Text, "aa",
                    new SqlParameter[] { new SqlParameter("@bh", id ?? string.Empty) });
                string bigClassName = question.Tables["aa"].Rows[0]["bigclassname"].ToString();
                string smallClassName = question.Tables["aa"].Rows[0]["smallclassname"].ToString();
                // For example, bigclassname "a", smallclassname "b" and id "42" give
                // /question/a/b/42.aspx.
                string questionUrl = "/question/" + bigClassName + "/" + smallClassName + "/" + id + ".aspx";
                // 只有提问者能采纳,每个问题只结一次,悬赏分取问题自己的悬赏
                if (question.Tables["aa"].Rows[0]["username"].ToString() != System.Web.HttpUtility.UrlDecode(Request.Cookies["username"].Value)
                    || question.Tables["aa"].Rows[0]["type"].ToString() == "1") {
                    // Response.Redirect ends the response, so only the asker of a question whose
                    // type is not "1" reaches the payout.
                    Response.Redirect(questionUrl);
                }
                // The reward is parsed with Convert.ToInt32, so a non-numeric money value throws
                // into the catch.
                int reward = Convert.ToInt32(question.Tables["aa"].Rows[0]["money"].ToString());
                
                // The balance is read on its own connection, which the finally closes even when
                // the fill or parse throws.
                SqlConnection connection = db.CreateConnection();
                connection.Open();
                int balance;
                try {
                    SqlDataAdapter adapter = new SqlDataAdapter("select money from almetra_cms_usertete where name=@name", connection);
                    adapter.SelectCommand.Parameters.Add(new SqlParameter("@name", userName ?? string.Empty));
                    DataSet user = new DataSet();
                    adapter.Fill(user, "tt");
                    balance = Convert.ToInt32(user.Tables["tt"].Rows[0]["money"].ToString());
                } finally {
                    connection.Close();
                }
                
                // For example, a balance of 100 and a reward of 20 store 120.
                balance += reward;
                
                // These are two separate statements: the question is marked type 1 before the new
                // balance is written.
                SQLHelper.ExecNonQuery(
                    "update almetra_ask_news set type=1 where bh=@bh",
                    new SqlParameter[] { new SqlParameter("@bh", id ?? string.Empty) });
                SQLHelper.ExecNonQuery(
                    "update almetra_cms_usertete set money=@money where name=@name",
                    new SqlParameter[] {
                        new SqlParameter("@money", balance.ToString()),
                        new SqlParameter("@name", userName ?? string.Empty)
                    });
                Response.Redirect(questionUrl);
            } catch (Exception ex) {
                // Any exception, including a missing row, is written into the page as text.
                Response.Write(ex.ToString());
            }
        } else {
            Response.Redirect("default.aspx");
        }
        
        // This step sets type to 1 with no money changes and uses the same address scheme as
        // above.
        if (Request.QueryString["action"] == "none") {
            string id = Request.QueryString["id"];
            SqlConnection connection = db.CreateConnection();
            connection.Open();
            DataSet question;
            string questionUrl;
            try {
                question = SQLHelper.DataAdapter(
                    "select type,bigclassname,smallclassname from almetra_ask_news where bh=@bh",
                    SQLHelper.SDACmd.Text, "aa",
                    new SqlParameter[] { new SqlParameter("@bh", id ?? string.Empty) });
                string bigClassName = question.Tables["aa"].Rows[0]["bigclassname"].ToString();
                string smallClassName = question.Tables["aa"].Rows[0]["smallclassname"].ToString();
                questionUrl = "/question/" + bigClassName + "/" + smallClassName + "/" + id + ".aspx";
            } finally {
                connection.Close();
            }
            
            // The update runs only when the question's type is not already "1".
            if (question.Tables["aa"].Rows[0]["type"].ToString() != "1") {
                SQLHelper.ExecNonQuery(
                    "update almetra_ask_news set type=1 where bh=@bh",
                    new SqlParameter[] { new SqlParameter("@bh", id ?? string.Empty) });
            }
            Response.Redirect(questionUrl);
        }
    }
    
    public zhidao_over() {
    }
}

#pragma warning restore 1591
