/*
 * Looks up the css value of a big or small news class by its bh or its name and writes it back
 * onto the passed model, and renders paged HTML article lists for one big class or one small
 * class. Both list methods follow the same path: query the class's articles newest-first by bh,
 * work out a page count from the row count, emit markup for the requested 40-row slice, then emit
 * numbered page links. Neither list method returns its HTML. Each leaves it in a public
 * StringBuilder field, so a caller reads news_class_index_tem or news_class_sindex_tem only after
 * calling the matching method.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.UI.WebControls;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

using Privirix.SystemBase;

namespace Privirix.SystemCms
{
    public class System_pageUI : ISystemBase.ISystemCms_PageUI
    {
        /// <summary>
        /// Holds the HTML built by news_class_index. It is null until that method has run and is
        /// replaced on each call.
        /// </summary>
        public StringBuilder news_class_index_tem;
        /// <summary>
        /// Holds the HTML built by news_class_sindex, with the same lifetime as
        /// news_class_index_tem.
        /// </summary>
        public StringBuilder news_class_sindex_tem;

        public System_pageUI()
        {

        }

        public void news_class_css_by_classnamebh(Privirix.SystemCmsModel.almetra_cms_bigclass bigclass)
        {
            string sql = "select css from almetra_cms_bigclass where bh=@bh";
            // A null bh is sent as an empty string.
            DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.EX_Execute, "sqlTable", new SqlParameter[] { new SqlParameter("@bh", (object)bigclass.bh ?? "") });
            // When no class matches, css becomes an empty string instead of throwing.
            bigclass.css = ds.Tables["sqlTable"].Rows.Count > 0 ? ds.Tables["sqlTable"].Rows[0]["css"].ToString() : "";
        }

        public void news_class_css_by_classname(Privirix.SystemCmsModel.almetra_cms_bigclass bigclass)
        {
            string sql = "select css from almetra_cms_bigclass where bigclassname=@bigclassname";
            DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.EX_Execute, "sqlTable", new SqlParameter[] { new SqlParameter("@bigclassname", bigclass.bigclassname ?? "") });
            // There is no row-count check here, so an unknown name makes Rows[0] throw
            // IndexOutOfRangeException and css keeps its old value.
            bigclass.css = ds.Tables["sqlTable"].Rows[0]["css"].ToString();
        }

        public void news_smallclass_css_by_classnamebh(Privirix.SystemCmsModel.almetra_cms_smallclass smallclass)
        {
            string sql = "select css from almetra_cms_smallclass where bh=@bh";
            DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.EX_Execute, "sqlTable", new SqlParameter[] { new SqlParameter("@bh", (object)smallclass.bh ?? "") });
            // As with the big class lookup, no match yields an empty css.
            smallclass.css = ds.Tables["sqlTable"].Rows.Count > 0 ? ds.Tables["sqlTable"].Rows[0]["css"].ToString() : "";
        }

        public void news_smallclass_css_by_classname(Privirix.SystemCmsModel.almetra_cms_smallclass smallclass)
        {
            string sql = "select css from almetra_cms_smallclass where smallclassname=@smallclassname";
            DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.EX_Execute, "sqlTable", new SqlParameter[] { new SqlParameter("@smallclassname", smallclass.smallclassname ?? "") });
            // As in news_class_css_by_classname, a name with no matching row throws on Rows[0].
            smallclass.css = ds.Tables["sqlTable"].Rows[0]["css"].ToString();
        }


        /// <summary>
        /// bhn is the big class key. requestpage is the zero-based page index as text, and null
        /// means page 0.
        /// </summary>
        public void news_class_index(string bhn, string requestpage)
        {
            string t_active_value = "";
            // Unless the "active" setting is exactly "1", article file names get the "ns" prefix,
            // so bh 12 links to ns12.aspx. A missing key also counts, since null differs from "1".
            if (System.Configuration.ConfigurationManager.AppSettings["active"] != "1")
            {
                t_active_value = "ns";
            }
            int pagesize = 40;
            int pagecount = 1;
            int page = 0;
            // pagesizes fixes the slice width used by the row loop, and page is zero-based.
            int pagesizes = 40;
            StringBuilder sb = new StringBuilder();
            SqlConnection myConn = Privirix.SystemBase.db.CreateConnection();
            myConn.Open();
            // The class key is aliased id so that the "bh" column read below is the article's own
            // key.
            string strsql = "select almetra_cms_news.title,almetra_cms_news.smallclass,almetra_cms_news.bh as bh,almetra_cms_news.time,almetra_cms_news.hits,almetra_cms_news.bigclassname,almetra_cms_bigclass.bh as id from almetra_cms_news,almetra_cms_bigclass where almetra_cms_news.bigclassname=almetra_cms_bigclass.bh and almetra_cms_bigclass.bh=@bhn  order by almetra_cms_news.bh DESC";
            SqlDataAdapter myComm = new SqlDataAdapter(strsql, myConn);
            myComm.SelectCommand.Parameters.AddWithValue("@bhn", bhn ?? "");
            DataSet myDataSet = new DataSet();
            myComm.Fill(myDataSet, "bb");
            if (requestpage != null)
            {
                // Convert.ToInt16 throws FormatException on non-numeric text and OverflowException
                // above 32767.
                page = Convert.ToInt16(requestpage);
            }
            // Fill returns N, the number of rows the query yields. If N is under 40 there is one
            // page. Otherwise the count is N/40 + 1 by integer division, so N=85 gives 3 pages.
            if (pagesize > myComm.Fill(myDataSet, "bb"))
            {
                pagecount = 1;
                pagesize = myComm.Fill(myDataSet, "bb");
            }
            else if (pagesize == myComm.Fill(myDataSet, "bb"))
            {
                pagecount = myComm.Fill(myDataSet, "bb") / pagesize + 1;
                pagesize = myComm.Fill(myDataSet, "bb");
            }
            else
            {
                pagecount = myComm.Fill(myDataSet, "bb") / pagesize + 1;
            }
            sb = sb.Append("");
            if (myComm.Fill(myDataSet, "bb") > 0)
            {
                // The rows shown are indexes 40*page up to 40*page+39, capped at N, so page 2 of
                // 85 rows shows indexes 80 to 84. A page past the end shows nothing.
                for (int i = pagesizes * page; i < myComm.Fill(myDataSet, "bb") && i < (pagesizes * page + pagesizes); i++)
                {
                    // A smallclass of "" or "0" means none, so the URL drops that segment:
                    // /articls/{big}/{small}/{prefix}{bh}.aspx becomes
                    // /articls/{big}/{prefix}{bh}.aspx.
                    if (myDataSet.Tables["bb"].Rows[i]["smallclass"].ToString() != "" && myDataSet.Tables["bb"].Rows[i]["smallclass"].ToString() != "0")
                    {
                        sb = sb.Append("<div style=\"margin:5px 5px 5px 5px;\"><a href=\"/articls/" + myDataSet.Tables["bb"].Rows[i]["bigclassname"] + "/" + myDataSet.Tables["bb"].Rows[i]["smallclass"] + "/" + t_active_value + "" + myDataSet.Tables["bb"].Rows[i]["bh"] + ".aspx\"><span style=\"color:#003399;font-size:14px;\"><strong>");
                    }
                    else
                    {
                        sb = sb.Append("<div style=\"margin:5px 5px 5px 5px;\"><a href=\"/articls/" + myDataSet.Tables["bb"].Rows[i]["bigclassname"] + "/" + t_active_value + "" + myDataSet.Tables["bb"].Rows[i]["bh"] + ".aspx\"><span style=\"color:#003399;font-size:14px;\"><strong>");
                    }
                    // The title is appended as stored, inside the link's bold span.
                    sb = sb.Append(myDataSet.Tables["bb"].Rows[i]["title"].ToString());
                    // This second line shows the publish time and hit count in grey, under the
                    // Chinese labels for "publish time" and "read count".
                    sb = sb.Append("</strong></span></a></div><div style=\"margin:5px 5px 5px 5px;\"><span style=\"color:gray\">发布时间:[" + myDataSet.Tables["bb"].Rows[i]["time"].ToString() + "]</span> <span style=\"color:gray\">阅读次数:[" + myDataSet.Tables["bb"].Rows[i]["hits"].ToString() + "]</span></div>");
                }
            }
            else
            {
                // This message shows when the class has no articles, and reads "no related
                // category content for now".
                sb.Append("<div style=\"margin:5px 5px 5px 5px;\">暂时没有相关分类内容 ; )</div>");
            }

            sb.Append("<table><tr>");
            // Links start at j=1, so page index 0 gets no link. Each link is labelled j+1 for
            // one-based display: with 3 pages it emits c{bhn}p1.aspx labelled 2 and c{bhn}p2.aspx
            // labelled 3.
            for (int j = 1; j < pagecount; j++)
            {
                sb.Append("<td><a href=\"c" + bhn + "p" + j + ".aspx\">" + (j + 1) + "</a></td>");
            }
            sb.Append("</tr></table>");
            myConn.Close();
            news_class_index_tem = sb;
        }

        /// <summary>
        /// This is the small-class version of news_class_index. It joins articles on
        /// news.smallclass instead of bigclassname and uses the "sm" link prefix. The zhaiyao
        /// column it selects is not rendered.
        /// </summary>
        public void news_class_sindex(string bhn, string requestpage)
        {
            string t_active_value = "";
            if (System.Configuration.ConfigurationManager.AppSettings["active"] != "1")
            {
                t_active_value = "ns";
            }
            int pagesize = 40;
            int pagecount = 1;
            int page = 0;
            int pagesizes = 40;
            StringBuilder sb = new StringBuilder();
            SqlConnection myConn = Privirix.SystemBase.db.CreateConnection();
            myConn.Open();
            string strsql = "select almetra_cms_news.title,almetra_cms_news.zhaiyao,almetra_cms_news.smallclass,almetra_cms_news.bh as bh,almetra_cms_news.time,almetra_cms_news.hits,almetra_cms_news.bigclassname,almetra_cms_smallclass.bh from almetra_cms_news,almetra_cms_smallclass where almetra_cms_news.smallclass=almetra_cms_smallclass.bh and almetra_cms_smallclass.bh=@bhn  order by almetra_cms_news.bh DESC";
            SqlDataAdapter myComm = new SqlDataAdapter(strsql, myConn);
            myComm.SelectCommand.Parameters.AddWithValue("@bhn", bhn ?? "");
            DataSet myDataSet = new DataSet();
            myComm.Fill(myDataSet, "bb");
            if (requestpage != null)
            {
                // Same parsing rules as news_class_index: null is page 0, and bad text throws.
                page = Convert.ToInt16(requestpage);
            }
            //分页代码
            if (pagesize > myComm.Fill(myDataSet, "bb"))
            {
                pagecount = 1;
                pagesize = myComm.Fill(myDataSet, "bb");
            }
            else if (pagesize == myComm.Fill(myDataSet, "bb"))
            {
                pagecount = myComm.Fill(myDataSet, "bb") / pagesize + 1;
                pagesize = myComm.Fill(myDataSet, "bb");
            }
            else
            {
                pagecount = myComm.Fill(myDataSet, "bb") / pagesize + 1;
            }
            sb = sb.Append("");
            if (myComm.Fill(myDataSet, "bb") > 0)
            {
                // Shows the same 40-row slice as news_class_index.
                for (int i = pagesizes * page; i < myComm.Fill(myDataSet, "bb") && i < (pagesizes * page + pagesizes); i++)
                {
                    // Only an empty smallclass drops the segment; unlike news_class_index, a value
                    // of "0" is kept in the URL.
                    if (myDataSet.Tables["bb"].Rows[i]["smallclass"].ToString() != "")
                    {
                        sb = sb.Append("<div style=\"margin:5px 5px 5px 5px;\"><a href=\"/articls/" + myDataSet.Tables["bb"].Rows[i]["bigclassname"] + "/" + myDataSet.Tables["bb"].Rows[i]["smallclass"] + "/" + t_active_value + "" + myDataSet.Tables["bb"].Rows[i]["bh"] + ".aspx\"><span style=\"color:#003399;font-size:14px;\"><strong>");
                    }
                    else
                    {
                        sb = sb.Append("<div style=\"margin:5px 5px 5px 5px;\"><a href=\"/articls/" + myDataSet.Tables["bb"].Rows[i]["bigclassname"] + "/" + t_active_value + "" + myDataSet.Tables["bb"].Rows[i]["bh"] + ".aspx\"><span style=\"color:#003399;font-size:14px;\"><strong>");
                    }
                    sb = sb.Append(myDataSet.Tables["bb"].Rows[i]["title"].ToString());
                    sb = sb.Append("</strong></span></a></div><div style=\"margin:5px 5px 5px 5px;\"><span style=\"color:gray\">发布时间:[" + myDataSet.Tables["bb"].Rows[i]["time"].ToString() + "]</span> <span style=\"color:gray\">阅读次数:[" + myDataSet.Tables["bb"].Rows[i]["hits"].ToString() + "]</span></div>");
                }
            }
            else
            {
                sb.Append("<div style=\"margin:5px 5px 5px 5px;\">暂时没有相关分类内容 ; )</div>");
            }
            //显示当前多页分页页码
            sb.Append("<table><tr>");
            for (int j = 1; j < pagecount; j++)
            {
                // Page links use the "sm" prefix here, against "c" in news_class_index.
                sb.Append("<td><a href=\"sm" + bhn + "p" + j + ".aspx\">" + (j + 1) + "</a></td>");
            }
            sb.Append("</tr></table>");
            myConn.Close();
            news_class_sindex_tem = sb;
        }
    }
}
