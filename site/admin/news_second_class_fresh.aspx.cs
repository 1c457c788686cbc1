/*
 * Rebuilds static article pages for one small class of news. After checking for an admin session
 * and that static generation is switched on, it loads the page template and the news rows whose
 * smallclass matches the query string. For each row it fills the template's E_ placeholders with
 * the row's fields and the class CSS looked up through System_pageUI, then writes the result to an
 * .aspx file under the articls folder. It finishes by redirecting to the class management page, or
 * to the template page with a message when generation is off.
 */
using System;
using System.Text.RegularExpressions;

public partial class admin_news_second_class_fresh : System.Web.UI.Page {
    protected void Page_Load(object sender, EventArgs e) {
        // Response.Redirect with only a URL ends the response, so without this session key nothing
        // below runs.
        if (Session["almetra_admin"] == null) {
            Response.Redirect("get_your_passport.aspx");
        }

        // The "active" setting must be present; only the value "1" turns on file generation.
        if (System.Configuration.ConfigurationManager.AppSettings["active"].ToString() == "1") {
            System.Data.SqlClient.SqlConnection conn = Privirix.SystemBase.db.CreateConnection();
            conn.Open();
            string sql = "select * from almetra_cms_example";
            System.Data.SqlClient.SqlDataAdapter sda = new System.Data.SqlClient.SqlDataAdapter(sql, conn);
            System.Data.DataSet ds = new System.Data.DataSet();
            sda.Fill(ds, "bb");
            System.Data.SqlClient.SqlConnection conn2 = Privirix.SystemBase.db.CreateConnection();
            conn2.Open();
            string sql2 = "select * from almetra_cms_news where smallclass=@smallclass";
            System.Data.SqlClient.SqlDataAdapter sda2 = new System.Data.SqlClient.SqlDataAdapter(sql2, conn2);
            // A missing smallclassname parameter matches rows whose smallclass is the empty
            // string.
            sda2.SelectCommand.Parameters.AddWithValue("@smallclass", Request.QueryString["smallclassname"] ?? "");
            System.Data.DataSet ds2 = new System.Data.DataSet();
            sda2.Fill(ds2, "cc");
            // The trailing separator stops a sibling folder such as "articls2" from passing the
            // prefix check further down.
            string articleRoot = System.IO.Path.GetFullPath(Server.MapPath("../articls/"));
            if (!articleRoot.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString())) {
                articleRoot += System.IO.Path.DirectorySeparatorChar;
            }
            for (int i = 0; i < sda2.Fill(ds2, "cc"); i++) {
                string content = ds2.Tables["cc"].Rows[i]["content"].ToString();
                // Turns the sqlquotemark token stored in content back into apostrophes.
                content = Regex.Replace(content, "sqlquotemark", "'");
                // Only the first template row is used; an empty template table throws here.
                string page = ds.Tables["bb"].Rows[0]["example"].ToString();
                page = Regex.Replace(page, "E_title", ds2.Tables["cc"].Rows[i]["title"].ToString());
                page = Regex.Replace(page, "E_now", ds2.Tables["cc"].Rows[i]["time"].ToString());
                page = Regex.Replace(page, "E_fenlei", ds2.Tables["cc"].Rows[i]["bigclassname"].ToString());
                page = Regex.Replace(page, "E_sfenlei", ds2.Tables["cc"].Rows[i]["smallclass"].ToString());
                page = Regex.Replace(page, "E_content", content);
                page = Regex.Replace(page, "E_num", ds2.Tables["cc"].Rows[i]["bh"].ToString());
                page = Regex.Replace(page, "E_author", ds2.Tables["cc"].Rows[i]["author"].ToString());
                page = Regex.Replace(page, "E_zhaiyao", ds2.Tables["cc"].Rows[i]["zhaiyao"].ToString());
                Privirix.SystemCmsModel.almetra_cms_smallclass news_smallclass_css_by_classname = new Privirix.SystemCmsModel.almetra_cms_smallclass();
                // smallclass and bigclassname must hold integers, or Convert.ToInt32 throws.
                news_smallclass_css_by_classname.bh = Convert.ToInt32(ds2.Tables["cc"].Rows[i]["smallclass"]);
                Privirix.SystemCms.System_pageUI pageui = new Privirix.SystemCms.System_pageUI();
                // The lookup sets css on the object passed in, which the next line reads.
                pageui.news_smallclass_css_by_classnamebh(news_smallclass_css_by_classname);
                page = Regex.Replace(page, "E_scss", news_smallclass_css_by_classname.css);
                Privirix.SystemCmsModel.almetra_cms_bigclass css_news_class_by_classnamebh = new Privirix.SystemCmsModel.almetra_cms_bigclass();
                css_news_class_by_classnamebh.bh = Convert.ToInt32(ds2.Tables["cc"].Rows[i]["bigclassname"]);
                pageui.news_class_css_by_classnamebh(css_news_class_by_classnamebh);
                page = Regex.Replace(page, "E_css", css_news_class_by_classnamebh.css);
                // With bigclassname 3, smallclass 7 and bh 42 this resolves to
                // articls/3/7/42.aspx.
                string articlePath = System.IO.Path.GetFullPath(Server.MapPath("../articls/" + ds2.Tables["cc"].Rows[i]["bigclassname"].ToString() + "/" + ds2.Tables["cc"].Rows[i]["smallclass"].ToString() + "/" + ds2.Tables["cc"].Rows[i]["bh"].ToString() + ".aspx"));
                // Any path that resolves outside articleRoot is skipped instead of written.
                if (!articlePath.StartsWith(articleRoot, StringComparison.OrdinalIgnoreCase)) {
                    continue;
                }
                // CreateText overwrites an existing page, and the class folders must already
                // exist.
                System.IO.StreamWriter sw = System.IO.File.CreateText(articlePath);
                sw.Write(page);
                sw.Close();
            }
            conn.Close();
            conn2.Close();
            Response.Redirect("class_manage.aspx?type=ok&bigclassname=" + Request.QueryString["bigclassname"]);
        }
        else {
            Response.Redirect("template_manage.aspx?action=操作已成功,但无法生成纯静态,请在Web.config里调整");
        }
    }
}
