/*
 * When the button is clicked, reads every news row and fills in a URL for each row whose url
 * column is empty, built from the row's bigclassname, smallclass and bh values. Each URL is
 * written back with a parameterized update keyed on bh. The label reports "ok" when the whole loop
 * finishes and "wrong" if any exception is thrown.
 */
namespace ASP {
    using System;



    public class Install_update_news_url : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
        protected global::System.Web.UI.WebControls.Label Label1;
        
        protected global::System.Web.UI.WebControls.Button Button1;
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected void Page_Load(object sender, EventArgs e) {
        }
        
        protected void Button1_Click(object sender, EventArgs e) {
            try {
                string sql = "select * from almetra_cms_news";
                System.Data.SqlClient.SqlDataReader dr = Privirix.SystemBase.SQLHelper.ExecReader(sql, new System.Data.SqlClient.SqlParameter[0]);
                while (dr.Read()) {
                    // A database null in url also converts to an empty string here, so such rows
                    // are filled too. Rows that already have a url are skipped, so a rerun only
                    // touches rows still empty.
                    if (string.IsNullOrEmpty(dr["url"].ToString())) {
                        string sql1;
                        // For example, bigclassname "x", smallclass "3" and bh 12 give
                        // "/articls/x/3/ns12.aspx".
                        if ((dr["smallclass"].ToString() != "0")) {
                            string url1 = (((((("/articls/" + dr["bigclassname"]) 
                                        + "/") 
                                        + dr["smallclass"]) 
                                        + "/ns") 
                                        + dr["bh"].ToString()) 
                                        + ".aspx");
                            // The update matches on bh, so every row sharing that bh receives the
                            // same url.
                            sql1 = "update almetra_cms_news set url=@url where bh=@bh";
                            Privirix.SystemBase.SQLHelper.ExecNonQuery(sql1, new System.Data.SqlClient.SqlParameter[] {
                                        new System.Data.SqlClient.SqlParameter("@url", url1),
                                        new System.Data.SqlClient.SqlParameter("@bh", dr["bh"].ToString())});
                        }
                        else {
                            string sql2;
                            // A smallclass of "0" leaves out its path segment, so the same example
                            // gives "/articls/x/ns12.aspx".
                            string url2 = (("/articls/" + dr["bigclassname"]) 
                                        + (("/ns" 
                                        + dr["bh"].ToString()) 
                                        + ".aspx"));
                            sql2 = "update almetra_cms_news set url=@url where bh=@bh";
                            Privirix.SystemBase.SQLHelper.ExecNonQuery(sql2, new System.Data.SqlClient.SqlParameter[] {
                                        new System.Data.SqlClient.SqlParameter("@url", url2),
                                        new System.Data.SqlClient.SqlParameter("@bh", dr["bh"].ToString())});
                        }
                    }
                }
                this.Label1.Text = "ok";
            }
            catch {
                // Any exception ends the loop early, and updates already written stay in place.
                this.Label1.Text = "wrong";
            }
        }
    }
}
