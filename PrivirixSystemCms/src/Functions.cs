/*
 * Turns template tags embedded in page HTML into HTML tables built from database rows, and stores
 * the custom data templates kept in almetra_cms_template. gettag finds the first {$(...)$} tag in
 * a page and splits its comma list. It passes the pieces to news_list, which uses the fourth piece
 * to pick a query and a row layout, opens a connection for that one query, and builds the table by
 * string concatenation. Left shortens the displayed text. Any failure inside news_list turns into
 * a fixed fallback message instead of an exception. The template_* methods insert, read, update
 * and delete template rows through SQLHelper, and insert and update share one parameter builder so
 * both bind the same seven columns.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using Privirix.SystemCms;
using Privirix.SystemBase;

namespace Privirix.SystemCms
{
    /// <summary>
    /// Holds no fields, so every call depends only on its arguments, the app settings and the
    /// database. One instance can serve any number of calls in any order.
    /// </summary>
    public class functions : ISystemBase.ISystemCms_functions//系统功能类
    {
        /// <summary>
        /// Replaces only the first tag in PageStr and returns everything else unchanged. Example:
        /// "ab{$(x)$}cd" gives Start_i 2, end_i 6 and Keys "x", and the result is "ab" +
        /// news_list(["x"]) + "cd". Any later tags stay in the output for another call to handle.
        /// </summary>
        public string gettag(string PageStr)//解析结果函数
        {

            string Keys;
            string listHtml = "";
            int Start_i = 0;
            // IndexOf returns -1 when the page holds no opening marker. The if is then skipped and
            // the page comes back exactly as passed in.
            Start_i = PageStr.IndexOf("{$(");
            if (Start_i > -1)
            {

                // The search starts at Start_i, so a ")$}" that appears before the opening marker
                // is not matched. If no closing marker follows, end_i is -1, the length on the
                // next line is negative, and Substring throws ArgumentOutOfRangeException, which
                // this method does not catch.
                int end_i = PageStr.IndexOf(")$}", Start_i);
                // Start_i+3 skips the three-character "{$(" marker, and the length stops just
                // before ")$}". For "ab{$(5,3)$}" that is Substring(5, 9-2-3=4), giving "5,3".
                Keys = PageStr.Substring(Start_i+3, end_i-Start_i-3);
                string[] tag;
                // The split does not trim, so a space after a comma stays in the next piece. "5,
                // news" gives " news", which matches no type in news_list. A piece can never
                // contain a comma itself.
                tag = Keys.Split(',');
                listHtml = news_list(tag);
                // Text before the marker, the generated HTML, and text after the three-character
                // closing marker are joined. The tag and both markers disappear from the result.
                PageStr = PageStr.Substring(0, Start_i) + listHtml + PageStr.Substring(end_i + 3);
            }
            return PageStr;
        }
    

        #region 这是替换的一些函数，传入要替换的值，放回替换后的值的
        //获取字符的首位位数
        public string Left(string str, int L)
        {
            // Works by counting characters, not bytes. When str is not longer than L, the same
            // string comes back. A null str throws NullReferenceException, and a negative L makes
            // Substring throw.
            string result = str;
            if (str.Length > L)
            {
                // The ellipsis is added after cutting, so the result is L+3 characters long.
                // Left("abcdef", 4) gives "abcd...", while Left("abc", 4) gives "abc".
                result = str.Substring(0, L) + "...";
            }
            return result;
        }

        //替换新闻数据库
        public string news_list(string[] p)
        {
            // p is the comma-split tag content. p[0] is the maximum row count, p[1] the filter
            // key, p[2] the title length passed to Left, p[3] the layout type, and p[4] the
            // fallback text colour. Missing elements throw IndexOutOfRangeException, which lands
            // in the catch below.
            string news;
            int rowCount;
            string newend, digend, smallend;

            // Covers the settings read, every branch and every parse of p. Any exception becomes
            // the fixed fallback string, so a caller never sees an error from a malformed tag or
            // an empty query.
            try
            {
                // Every branch appends rows to this opening tag and then closes the table. If p[3]
                // matches no branch, only this unclosed opening tag is returned.
                news = "<table style=\"width:auto\">";
                newend = "";
                digend = "";
                smallend = "";
                





                // AppSettings returns null for a missing key, so calling ToString here throws
                // NullReferenceException and the whole call returns the fallback message. Any
                // value other than "1" turns on the filename prefixes below.
                if (ConfigurationManager.AppSettings["active"].ToString() != "1")
                {
                    // These prefixes go in front of the record number or key in the generated
                    // paths. With active not "1", news 42 in big class 3 and small class 7 becomes
                    // "/articls/3/7/ns42.aspx"; with active "1" it is "/articls/3/7/42.aspx".
                    newend = "ns";
                    digend = "ds";
                    smallend = "ss";
                }
                // The branches are separate if statements, but each compares p[3] with a different
                // literal, so at most one of them runs per call.
                if (p[3] == "news")
                {


                    #region 调用大分类中的新闻
                    // Each branch creates and opens its own connection. Open sits outside the
                    // inner try, so if it throws there is nothing to close and the exception goes
                    // straight to the outer catch.
                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // p[0] is parsed to a short and printed back, so only the parsed number
                    // reaches the SQL text. Non-numeric text throws FormatException and values
                    // above 32767 throw OverflowException, and both are caught. The join supplies
                    // the big class bh as id for the "more" link, and rows come newest first by
                    // bh.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_cms_news.bigclassname,almetra_cms_news.smallclass,almetra_cms_news.title,almetra_cms_news.bh,almetra_cms_news.color,almetra_cms_news.url,"
                          + "almetra_cms_bigclass.bh as id"

                    + " from almetra_cms_news,almetra_cms_bigclass where almetra_cms_news.bigclassname=almetra_cms_bigclass.bh and  almetra_cms_news.bigclassname=@key order by almetra_cms_news.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    // The key is bound as a parameter, not spliced into the SQL. AddWithValue
                    // infers the parameter type from the string value.
                    cmd.SelectCommand.Parameters.AddWithValue("@key", p[1]);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    // rowCount takes the number of rows reported by this second Fill. It is then
                    // capped at p[0], and the loop reads that many rows from the start of table
                    // aa.
                    rowCount = cmd.Fill(ds, "aa");
                    // The cap keeps the loop at p[0] rows or fewer even when Fill reports more.
                    // With p[0]=5 and a report of 8, rowCount becomes 5.
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        string color, shows;
                        // A missing colour reads as "" because DBNull.ToString() is empty. So
                        // null, empty, "无" and "black" all fall back to the tag's p[4] colour; any
                        // other stored value is used as is.
                        if (ds.Tables["aa"].Rows[i]["color"].ToString() == "" || ds.Tables["aa"].Rows[i]["color"].ToString() == "无" || ds.Tables["aa"].Rows[i]["color"].ToString() == "black")
                        {
                            color = p[4];
                        }
                        else
                        {
                            color = ds.Tables["aa"].Rows[i]["color"].ToString();
                        }
                        // A non-empty url column sends the link to that stored address and skips
                        // the generated article path entirely.
                        if (ds.Tables["aa"].Rows[i]["url"].ToString() != "")//如果存在地址
                        {
                            shows = ds.Tables["aa"].Rows[i]["url"].ToString();
                        }
                        else if (ds.Tables["aa"].Rows[i]["smallclass"].ToString() != "" && ds.Tables["aa"].Rows[i]["smallclass"].ToString() != "0")
                        {
                            // Used when the article has a real small class, meaning neither empty
                            // nor "0". Big class 3, small class 7 and bh 42 give "/articls/3/7/" +
                            // newend + "42.aspx".
                            shows = "/articls/" + ds.Tables["aa"].Rows[i]["bigclassname"].ToString() + "/" + ds.Tables["aa"].Rows[i]["smallclass"].ToString() + "/" + newend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        else
                        {
                            // Without a small class, the path holds only one class segment, filled
                            // from the tag's key p[1]. In this branch the query filtered on that
                            // key, so it equals the row's big class.
                            shows = "/articls/" + p[1] + "/" + newend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        // The href and colour are attribute-encoded and the title is HTML-encoded.
                        // "&qapos;" is turned back into an apostrophe before Left counts
                        // characters, so the token counts as one character. The title is cut to
                        // p[2] characters.
                        news = news + "<tr><td height=\"10px\"><a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\"><span style=\"color:" + HttpUtility.HtmlAttributeEncode(color) + "\">" + HttpUtility.HtmlEncode(Left(ds.Tables["aa"].Rows[i]["title"].ToString().Replace("&qapos;", "'"), Convert.ToInt16(p[2]))) + "</span></a></td></tr>";
                    }
                    // Reads id from row 0. An empty result throws IndexOutOfRangeException here,
                    // so a category with no articles returns the fallback message. The href is
                    // relative, so id 3 gives "c3p0.aspx" under the current page's folder.
                    news = news + "<tr><td align=\"right\"><a href=\"c" + ds.Tables["aa"].Rows[0]["id"].ToString() + "p0.aspx\"><span style=\"font-size:10px;color:gray\">more..</span></a></td></tr>";
                    news = news + "</table>";
                    }
                    finally
                    {
                        // The finally runs before the outer catch, so the connection is closed
                        // whether the rows built cleanly or an exception is on its way to the
                        // fallback.
                        cnn.Close();
                    }
                    #endregion
                }
                // Same layout and link rules as the news branch, but the key selects articles by
                // small class instead of big class.
                if (p[3] == "news_small")
                {


                    #region 调用小分类中的新闻
                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // The filter is on smallclass while the join still supplies the big class bh
                    // as id, so the "more" link points at the parent big class listing.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_cms_news.bigclassname,almetra_cms_news.smallclass,almetra_cms_news.title,almetra_cms_news.bh,almetra_cms_news.color,almetra_cms_news.url,"
                          + "almetra_cms_bigclass.bh as id"

                    + " from almetra_cms_news,almetra_cms_bigclass where almetra_cms_news.bigclassname=almetra_cms_bigclass.bh and  almetra_cms_news.smallclass=@key order by almetra_cms_news.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    cmd.SelectCommand.Parameters.AddWithValue("@key", p[1]);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        string color, shows;
                        if (ds.Tables["aa"].Rows[i]["color"].ToString() == "" || ds.Tables["aa"].Rows[i]["color"].ToString() == "无" || ds.Tables["aa"].Rows[i]["color"].ToString() == "black")
                        {
                            color = p[4];
                        }
                        else
                        {
                            color = ds.Tables["aa"].Rows[i]["color"].ToString();
                        }
                        if (ds.Tables["aa"].Rows[i]["url"].ToString() != "")//如果存在地址
                        {
                            shows = ds.Tables["aa"].Rows[i]["url"].ToString();
                        }
                        else if (ds.Tables["aa"].Rows[i]["smallclass"].ToString() != "" && ds.Tables["aa"].Rows[i]["smallclass"].ToString() != "0")
                        {
                            shows = "/articls/" + ds.Tables["aa"].Rows[i]["bigclassname"].ToString() + "/" + ds.Tables["aa"].Rows[i]["smallclass"].ToString() + "/" + newend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        else
                        {
                            // The query requires smallclass to equal p[1], so this branch is
                            // reached only when p[1] itself is empty or "0". That same value fills
                            // the path segment.
                            shows = "/articls/" + p[1] + "/" + newend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        news = news + "<tr><td height=\"10px\"><a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\"><span style=\"color:" + HttpUtility.HtmlAttributeEncode(color) + "\">" + HttpUtility.HtmlEncode(Left(ds.Tables["aa"].Rows[i]["title"].ToString().Replace("&qapos;", "'"), Convert.ToInt16(p[2]))) + "</span></a></td></tr>";
                    }
                    // As in the news branch, an empty result fails on row 0 and the caller gets
                    // the fallback message instead of an empty table.
                    news = news + "<tr><td align=\"right\"><a href=\"c" + ds.Tables["aa"].Rows[0]["id"].ToString() + "p0.aspx\"><span style=\"font-size:10px;color:gray\">more..</span></a></td></tr>";
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                    #endregion
                }
                // Lists the big class articles ranked by the dig column instead of by age. Row
                // layout and links match the news branch.
                if (p[3] == "digger")
                {
                    #region 调用大分类中的点击
                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // dig is selected only so the ordering column is in the result; it is not
                    // shown in the HTML. Rows with equal dig values come back in whatever order
                    // SQL Server returns.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_cms_news.bigclassname,almetra_cms_news.dig,almetra_cms_news.smallclass,almetra_cms_news.title,almetra_cms_news.bh,almetra_cms_news.color,almetra_cms_news.url,"
                          + "almetra_cms_bigclass.bh as id"

                    + " from almetra_cms_news,almetra_cms_bigclass where almetra_cms_news.bigclassname=almetra_cms_bigclass.bh and  almetra_cms_news.bigclassname=@key order by almetra_cms_news.dig desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    cmd.SelectCommand.Parameters.AddWithValue("@key", p[1]);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        string color, shows;
                        if (ds.Tables["aa"].Rows[i]["color"].ToString() == "" || ds.Tables["aa"].Rows[i]["color"].ToString() == "无" || ds.Tables["aa"].Rows[i]["color"].ToString() == "black")
                        {
                            color = p[4];
                        }
                        else
                        {
                            color = ds.Tables["aa"].Rows[i]["color"].ToString();
                        }
                        if (ds.Tables["aa"].Rows[i]["url"].ToString() != "")//如果存在地址
                        {
                            shows = ds.Tables["aa"].Rows[i]["url"].ToString();
                        }
                        else if (ds.Tables["aa"].Rows[i]["smallclass"].ToString() != "" && ds.Tables["aa"].Rows[i]["smallclass"].ToString() != "0")
                        {
                            shows = "/articls/" + ds.Tables["aa"].Rows[i]["bigclassname"].ToString() + "/" + ds.Tables["aa"].Rows[i]["smallclass"].ToString() + "/" + newend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        else
                        {
                            shows = "/articls/" + p[1] + "/" + newend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        news = news + "<tr><td height=\"10px\"><a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\"><span style=\"color:" + HttpUtility.HtmlAttributeEncode(color) + "\">" + HttpUtility.HtmlEncode(Left(ds.Tables["aa"].Rows[i]["title"].ToString().Replace("&qapos;", "'"), Convert.ToInt16(p[2]))) + "</span></a></td></tr>";
                    }
                    news = news + "<tr><td align=\"right\"><a href=\"c" + ds.Tables["aa"].Rows[0]["id"].ToString() + "p0.aspx\"><span style=\"font-size:10px;color:gray\">more..</span></a></td></tr>";
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                    #endregion
                }
                // Lists the newest entries of almetra_ask_news with a status icon, the money
                // value, a title link and a 50-character content preview. The p[1] key and p[4]
                // colour are not used.
                if (p[3] == "zhaiyao_zhidao")
                {
                    #region 调用大分类中的知道
                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // No key filter and no join; select * brings back every column, including
                    // type, money and content, which the row builder reads by name.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " * from almetra_ask_news order by bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    string shows, icon;
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        // Only the string "1" counts as the first status; any other value,
                        // including an empty or null type, gets the time icon.
                        if (ds.Tables["aa"].Rows[i]["type"].ToString() == "1")
                        {
                            icon = "/images/icn_ok.gif";
                        }
                        else
                        {
                            icon = "/images/icn_time.gif";
                        }
                        // Question paths have no active-setting prefix. Big class 2, small class 5
                        // and bh 9 give "/question/2/5/9.aspx".
                        shows = "/question/" + ds.Tables["aa"].Rows[i]["bigclassname"].ToString() + "/" + ds.Tables["aa"].Rows[i]["smallclassname"].ToString() + "/" + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        news = news + "<tr><td><span style=\"color:Red;font-size:10px\"><img src=\"" + icon + "\" /><img src=\"/userimages/reply.gif\" /> " + ds.Tables["aa"].Rows[i]["money"].ToString() + "</span> <a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\"><span style=\"color:#003399\">" + HttpUtility.HtmlEncode(Left(ds.Tables["aa"].Rows[i]["title"].ToString().Replace("&qapos;", "'"), Convert.ToInt16(p[2]))) + "</span></a> </td></tr>";
                        // The content preview is fixed at 50 characters plus "..." and does not
                        // depend on p[2].
                        news = news + "<tr><td><span style=\"color:Gray;font-size:12px;\">" + HttpUtility.HtmlEncode(Left(ds.Tables["aa"].Rows[i]["content"].ToString(), 50)) + "</span></td></tr>";
                    }
                    // This branch has no "more" link that reads row 0, so zero rows produce an
                    // empty table instead of the fallback message.
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                    #endregion

                }
                // Lists big class articles with a bold title row followed by a summary row, and
                // ends with the "more" link.
                if (p[3] == "zhaiyao")
                {
                    #region 调用大分类中的摘要
                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_cms_news.bigclassname,almetra_cms_news.zhaiyao,almetra_cms_news.smallclass,almetra_cms_news.title,almetra_cms_news.bh,almetra_cms_news.color,almetra_cms_news.url,"
                          + "almetra_cms_bigclass.bh as id"

                    + " from almetra_cms_news,almetra_cms_bigclass where almetra_cms_news.bigclassname=almetra_cms_bigclass.bh and  almetra_cms_news.bigclassname=@key order by almetra_cms_news.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    cmd.SelectCommand.Parameters.AddWithValue("@key", p[1]);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        string color, shows;
                        if (ds.Tables["aa"].Rows[i]["color"].ToString() == "" || ds.Tables["aa"].Rows[i]["color"].ToString() == "无" || ds.Tables["aa"].Rows[i]["color"].ToString() == "black")
                        {
                            color = p[4];
                        }
                        else
                        {
                            color = ds.Tables["aa"].Rows[i]["color"].ToString();
                        }
                        if (ds.Tables["aa"].Rows[i]["url"].ToString() != "")//如果存在地址
                        {
                            shows = ds.Tables["aa"].Rows[i]["url"].ToString();
                        }
                        else if (ds.Tables["aa"].Rows[i]["smallclass"].ToString() != "" && ds.Tables["aa"].Rows[i]["smallclass"].ToString() != "0")
                        {
                            shows = "/articls/" + ds.Tables["aa"].Rows[i]["bigclassname"].ToString() + "/" + ds.Tables["aa"].Rows[i]["smallclass"].ToString() + "/" + newend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        else
                        {
                            shows = "/articls/" + p[1] + "/" + newend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        // The taller 40px cell and the fixed icon set this layout apart; colour,
                        // href and title follow the same rules as the news branch.
                        news = news + "<tr><td height=\"40px\"> <img src=\"/images/icn_ok.gif\"> <a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\"><span style=\"color:" + HttpUtility.HtmlAttributeEncode(color) + "\"><strong>" + HttpUtility.HtmlEncode(Left(ds.Tables["aa"].Rows[i]["title"].ToString().Replace("&qapos;", "'"), Convert.ToInt16(p[2]))) + "</strong></span></a></td></tr>";
                        // The summary is cut to 200 characters regardless of p[2]. No "&qapos;"
                        // replacement is applied to it.
                        news = news + "<tr><td><img src=\"/images/newsitem_icon.gif\"> <span style=\"color:Gray;font-size:12px;\">" + Left(ds.Tables["aa"].Rows[i]["zhaiyao"].ToString(), 200) + "</span></td></tr>";

                    }
                    news = news + "<tr><td align=\"right\"><a href=\"c" + ds.Tables["aa"].Rows[0]["id"].ToString() + "p0.aspx\"><span style=\"font-size:10px;color:gray\">more..</span></a></td></tr>";
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                    #endregion
                }
                // Uses the same rows and layout as the news branch, but pinned articles sort
                // first.
                if (p[3] == "ding_news")
                {

                    #region 调用大分类中的顶新闻
                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // Ordering by ding desc, then bh desc, puts higher ding values first and the
                    // newest first among equals. Articles with ding 2, 0 and 1 come out as 2, 1,
                    // 0.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_cms_news.bigclassname,almetra_cms_news.smallclass,almetra_cms_news.title,almetra_cms_news.bh,almetra_cms_news.color,almetra_cms_news.url,"
                          + "almetra_cms_bigclass.bh as id"

                    + " from almetra_cms_news,almetra_cms_bigclass where almetra_cms_news.bigclassname=almetra_cms_bigclass.bh and  almetra_cms_news.bigclassname=@key order by almetra_cms_news.ding desc,almetra_cms_news.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    cmd.SelectCommand.Parameters.AddWithValue("@key", p[1]);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        string color, shows;
                        if (ds.Tables["aa"].Rows[i]["color"].ToString() == "" || ds.Tables["aa"].Rows[i]["color"].ToString() == "无" || ds.Tables["aa"].Rows[i]["color"].ToString() == "black")
                        {
                            color = p[4];
                        }
                        else
                        {
                            color = ds.Tables["aa"].Rows[i]["color"].ToString();
                        }
                        if (ds.Tables["aa"].Rows[i]["url"].ToString() != "")//如果存在地址
                        {
                            shows = ds.Tables["aa"].Rows[i]["url"].ToString();
                        }
                        else if (ds.Tables["aa"].Rows[i]["smallclass"].ToString() != "" && ds.Tables["aa"].Rows[i]["smallclass"].ToString() != "0")
                        {
                            shows = "/articls/" + ds.Tables["aa"].Rows[i]["bigclassname"].ToString() + "/" + ds.Tables["aa"].Rows[i]["smallclass"].ToString() + "/" + newend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        else
                        {
                            shows = "/articls/" + p[1] + "/" + newend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        news = news + "<tr><td height=\"10px\"><a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\"><span style=\"color:" + HttpUtility.HtmlAttributeEncode(color) + "\">" + HttpUtility.HtmlEncode(Left(ds.Tables["aa"].Rows[i]["title"].ToString().Replace("&qapos;", "'"), Convert.ToInt16(p[2]))) + "</span></a></td></tr>";
                    }
                    news = news + "<tr><td align=\"right\"><a href=\"c" + ds.Tables["aa"].Rows[0]["id"].ToString() + "p0.aspx\"><span style=\"font-size:10px;color:gray\">more..</span></a></td></tr>";
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                    #endregion
                }
                // Lists pinned-first big class articles with a "[顶]" title prefix, a bold title
                // and a 500-character summary under a dashed divider.
                if (p[3] == "ding_zhaiyao")
                {

                    #region 调用大分类中的顶摘要
                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_cms_news.bigclassname,almetra_cms_news.ding,almetra_cms_news.zhaiyao,almetra_cms_news.smallclass,almetra_cms_news.title,almetra_cms_news.bh,almetra_cms_news.color,almetra_cms_news.url,"
                          + "almetra_cms_bigclass.bh as id"

                    + " from almetra_cms_news,almetra_cms_bigclass where almetra_cms_news.bigclassname=almetra_cms_bigclass.bh and  almetra_cms_news.bigclassname=@key order by almetra_cms_news.ding desc,almetra_cms_news.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    cmd.SelectCommand.Parameters.AddWithValue("@key", p[1]);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        string color, shows, title;
                        if (ds.Tables["aa"].Rows[i]["color"].ToString() == "" || ds.Tables["aa"].Rows[i]["color"].ToString() == "无" || ds.Tables["aa"].Rows[i]["color"].ToString() == "black")
                        {
                            color = p[4];
                        }
                        else
                        {
                            color = ds.Tables["aa"].Rows[i]["color"].ToString();
                        }
                        if (ds.Tables["aa"].Rows[i]["url"].ToString() != "")//如果存在地址
                        {
                            shows = ds.Tables["aa"].Rows[i]["url"].ToString();
                        }
                        else if (ds.Tables["aa"].Rows[i]["smallclass"].ToString() != "" && ds.Tables["aa"].Rows[i]["smallclass"].ToString() != "0")
                        {
                            shows = "/articls/" + ds.Tables["aa"].Rows[i]["bigclassname"].ToString() + "/" + ds.Tables["aa"].Rows[i]["smallclass"].ToString() + "/" + newend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        else
                        {
                            shows = "/articls/" + p[1] + "/" + newend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        // Only ding values "1" and "2" get the prefix. A "0", a null read as "",
                        // or any other value shows the plain title.
                        if (ds.Tables["aa"].Rows[i]["ding"].ToString() == "1" || ds.Tables["aa"].Rows[i]["ding"].ToString() == "2")
                        {
                            // The prefix is added after Left, so it does not count toward p[2].
                            // With p[2]=10, a 15-character pinned title becomes "[顶]" plus 10
                            // characters plus "...", 16 characters in all.
                            title = "[顶]" + Left(ds.Tables["aa"].Rows[i]["title"].ToString(), Convert.ToInt16(p[2]));
                        }
                        else
                        {
                            title = Left(ds.Tables["aa"].Rows[i]["title"].ToString(), Convert.ToInt16(p[2]));
                        }
                        // Here the "&qapos;" replacement runs after truncation and after the
                        // prefix, the reverse order of the news branch, so the length limit counts
                        // the raw token.
                        news = news + "<tr><td style=\"height:10px;*height:40px;\"><a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\"><span style=\"color:" + HttpUtility.HtmlAttributeEncode(color) + "\"><strong>" + HttpUtility.HtmlEncode(title.Replace("&qapos;", "'")) + "</strong></span></a></td></tr>";
                        // The summary is limited to 500 characters and has "&qapos;" restored
                        // before truncation.
                        news = news + "<tr><td style=\"border-bottom:1px dashed #ccc;\"><span style=\"color:Gray;font-size:12px;\">" + Left(ds.Tables["aa"].Rows[i]["zhaiyao"].ToString().Replace("&qapos;", "'"), 500) + "</span></td></tr>";

                    }
                    news = news + "<tr><td align=\"right\"><a href=\"c" + ds.Tables["aa"].Rows[0]["id"].ToString() + "p0.aspx\"><span style=\"font-size:10px;color:gray\">more..</span></a></td></tr>";
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                    #endregion
                }
                // Same query and ordering as ding_zhaiyao, but each row is laid out as three
                // cells: a large picture, a title with a tag-stripped summary, and a small
                // picture.
                if (p[3] == "ding_zhaiyao_pic")
                {
                    #region 调用大分类中的顶摘要
                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_cms_news.bigclassname,almetra_cms_news.ding,almetra_cms_news.zhaiyao,almetra_cms_news.smallclass,almetra_cms_news.title,almetra_cms_news.bh,almetra_cms_news.color,almetra_cms_news.url,"
                          + "almetra_cms_bigclass.bh as id"

                    + " from almetra_cms_news,almetra_cms_bigclass where almetra_cms_news.bigclassname=almetra_cms_bigclass.bh and  almetra_cms_news.bigclassname=@key order by almetra_cms_news.ding desc,almetra_cms_news.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    cmd.SelectCommand.Parameters.AddWithValue("@key", p[1]);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        // No colour is computed here, so p[4] and the stored colour are not used;
                        // the title colour is fixed by the inline style.
                        string shows, title;
                        if (ds.Tables["aa"].Rows[i]["url"].ToString() != "")//如果存在地址
                        {
                            shows = ds.Tables["aa"].Rows[i]["url"].ToString();
                        }
                        else if (ds.Tables["aa"].Rows[i]["smallclass"].ToString() != "" && ds.Tables["aa"].Rows[i]["smallclass"].ToString() != "0")
                        {
                            shows = "/articls/" + ds.Tables["aa"].Rows[i]["bigclassname"].ToString() + "/" + ds.Tables["aa"].Rows[i]["smallclass"].ToString() + "/" + newend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        else
                        {
                            shows = "/articls/" + p[1] + "/" + newend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        if (ds.Tables["aa"].Rows[i]["ding"].ToString() == "1" || ds.Tables["aa"].Rows[i]["ding"].ToString() == "2")
                        {
                            title = "[顶]" + Left(ds.Tables["aa"].Rows[i]["title"].ToString(), Convert.ToInt16(p[2]));
                        }
                        else
                        {
                            title = Left(ds.Tables["aa"].Rows[i]["title"].ToString(), Convert.ToInt16(p[2]));
                        }
                        // The large image is chosen by small class: small class 7 loads
                        // "/style/newspic/b_7.jpg". The small image below uses the "s_" prefix in
                        // the same way.
                        news = news + "<tr><td style=\"width: 69px\"><img src=\"/style/newspic/b_" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["smallclass"].ToString()) + ".jpg\" width=\"70\" height=\"70\"/></td>";
                        // The regex removes every "<...>" tag before cutting to 100 characters.
                        // "<p>Hi <b>you</b></p>" becomes "Hi you". The title gets no "&qapos;"
                        // replacement in this branch.
                        news = news + "<td style=\"width: 571px; padding:5px 5px 5px 5px;\" valign=\"top\"> <a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\"><span style=\"color:#007ab7; font-weight:bolder;\">" + HttpUtility.HtmlEncode(title) + "</span></a><br/><span style=\"color:Gray; font-size:12px;\">" + Left(Regex.Replace(ds.Tables["aa"].Rows[i]["zhaiyao"].ToString(), "<[^>]+>", ""), 100) + "</span></td>";
                        news = news + "<td valign=\"bottom\"><img src=\"/style/newspic/s_" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["smallclass"].ToString()) + ".jpg\" width=\"24\" height=\"24\"/></td></tr>";

                    }
                    news = news + "<tr><td align=\"right\"><a href=\"c" + ds.Tables["aa"].Rows[0]["id"].ToString() + "p0.aspx\"><span style=\"font-size:10px;color:gray\">more..</span></a></td></tr>";
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                    #endregion
                }
                // Same as ding_zhaiyao, but it filters on small class and uses the shorter
                // 200-character summary with a leading icon.
                if (p[3] == "ding_zhaiyao_small")
                {

                    #region 调用小分类中的顶摘要
                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // Ordering is identical to the big class version: pinned first, then newest
                    // first.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_cms_news.bigclassname,almetra_cms_news.ding,almetra_cms_news.zhaiyao,almetra_cms_news.smallclass,almetra_cms_news.title,almetra_cms_news.bh,almetra_cms_news.color,almetra_cms_news.url,"
                          + "almetra_cms_bigclass.bh as id"

                    + " from almetra_cms_news,almetra_cms_bigclass where almetra_cms_news.bigclassname=almetra_cms_bigclass.bh and  almetra_cms_news.smallclass=@key order by almetra_cms_news.ding desc,almetra_cms_news.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    cmd.SelectCommand.Parameters.AddWithValue("@key", p[1]);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        string color, shows, title;
                        if (ds.Tables["aa"].Rows[i]["color"].ToString() == "" || ds.Tables["aa"].Rows[i]["color"].ToString() == "无" || ds.Tables["aa"].Rows[i]["color"].ToString() == "black")
                        {
                            color = p[4];
                        }
                        else
                        {
                            color = ds.Tables["aa"].Rows[i]["color"].ToString();
                        }
                        if (ds.Tables["aa"].Rows[i]["url"].ToString() != "")//如果存在地址
                        {
                            shows = ds.Tables["aa"].Rows[i]["url"].ToString();
                        }
                        else if (ds.Tables["aa"].Rows[i]["smallclass"].ToString() != "" && ds.Tables["aa"].Rows[i]["smallclass"].ToString() != "0")
                        {
                            shows = "/articls/" + ds.Tables["aa"].Rows[i]["bigclassname"].ToString() + "/" + ds.Tables["aa"].Rows[i]["smallclass"].ToString() + "/" + newend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        else
                        {
                            shows = "/articls/" + p[1] + "/" + newend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        if (ds.Tables["aa"].Rows[i]["ding"].ToString() == "1" || ds.Tables["aa"].Rows[i]["ding"].ToString() == "2")
                        {
                            title = "[顶]" + Left(ds.Tables["aa"].Rows[i]["title"].ToString(), Convert.ToInt16(p[2]));
                        }
                        else
                        {
                            title = Left(ds.Tables["aa"].Rows[i]["title"].ToString(), Convert.ToInt16(p[2]));
                        }
                        news = news + "<tr><td height=\"40px\"> <img src=\"/images/icn_ok.gif\"> <a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\"><span style=\"color:" + HttpUtility.HtmlAttributeEncode(color) + "\"><strong>" + HttpUtility.HtmlEncode(title) + "</strong></span></a></td></tr>";
                        // The summary is cut to 200 characters and, unlike ding_zhaiyao, gets no
                        // "&qapos;" replacement.
                        news = news + "<tr><td><span style=\"color:Gray;font-size:12px;\">" + Left(ds.Tables["aa"].Rows[i]["zhaiyao"].ToString(), 200) + "</span></td></tr>";

                    }
                    news = news + "<tr><td align=\"right\"><a href=\"c" + ds.Tables["aa"].Rows[0]["id"].ToString() + "p0.aspx\"><span style=\"font-size:10px;color:gray\">more..</span></a></td></tr>";
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                    #endregion
                }

                // Lists a small class's newest articles. It joins almetra_cms_smallclass so the
                // "more" link can use the small class's own bh.
                if (p[3] == "second")
                {
                    #region 调用小分类中的新闻
                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // The join matches news.smallclass against smallclassname, so the key in p[1]
                    // must be a value stored in that column. Articles without a matching small
                    // class row are left out.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_cms_news.bigclassname,almetra_cms_news.smallclass,almetra_cms_news.title,almetra_cms_news.bh,almetra_cms_news.color,almetra_cms_news.url,"
                          + "almetra_cms_smallclass.bh as id"

                    + " from almetra_cms_news,almetra_cms_smallclass where almetra_cms_news.smallclass=almetra_cms_smallclass.smallclassname and  almetra_cms_news.smallclass=@key order by almetra_cms_news.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    cmd.SelectCommand.Parameters.AddWithValue("@key", p[1]);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        string color, shows;
                        if (ds.Tables["aa"].Rows[i]["color"].ToString() == "" || ds.Tables["aa"].Rows[i]["color"].ToString() == "无" || ds.Tables["aa"].Rows[i]["color"].ToString() == "black")
                        {
                            color = p[4];
                        }
                        else
                        {
                            color = ds.Tables["aa"].Rows[i]["color"].ToString();
                        }
                        // There is no check for an empty or "0" small class here; every non-url
                        // link uses the two-class path, with the row's smallclass, which equals
                        // p[1], in the middle.
                        if (ds.Tables["aa"].Rows[i]["url"].ToString() != "")//如果存在地址
                        {
                            shows = ds.Tables["aa"].Rows[i]["url"].ToString();
                        }
                        else
                        {
                            shows = "/articls/" + ds.Tables["aa"].Rows[i]["bigclassname"].ToString() + "/" + ds.Tables["aa"].Rows[i]["smallclass"].ToString() + "/" + newend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        // The title is neither "&qapos;"-restored nor given a row height;
                        // otherwise encoding and truncation match the news branch.
                        news = news + "<tr><td><a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\"><span style=\"color:" + HttpUtility.HtmlAttributeEncode(color) + "\">" + HttpUtility.HtmlEncode(Left(ds.Tables["aa"].Rows[i]["title"].ToString(), Convert.ToInt16(p[2]))) + "</span></a></td></tr>";
                    }
                    // Here id is the small class's bh, not the big class's, so the same
                    // "c{id}p0.aspx" pattern points to a small class listing.
                    news = news + "<tr><td align=\"right\"><a href=\"c" + ds.Tables["aa"].Rows[0]["id"].ToString() + "p0.aspx\"><span style=\"font-size:10px;color:gray\">more..</span></a></td></tr>";
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                    #endregion
                }
                // Lists shop names for one big class, newest first, as plain links with no colour
                // and no "more" link.
                if (p[3] == "shops")
                {
                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " shop_name,bh from almetra_cms_shops where bigclassname=@key order by bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    cmd.SelectCommand.Parameters.AddWithValue("@key", p[1]);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        string shows;
                        // The smallend prefix comes before the key, not before the record number.
                        // Key 4 and bh 9 with active not "1" give "/shops/ss4/9.aspx"; with active
                        // "1" it is "/shops/4/9.aspx".
                        shows = "/shops/" + smallend + "" + p[1] + "/" + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        news = news + "<tr><td><a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(Left(ds.Tables["aa"].Rows[i]["shop_name"].ToString(), Convert.ToInt16(p[2]))) + "</a></td></tr>";
                    }
                    // No row 0 is read after the loop, so a big class with no shops returns an
                    // empty table.
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }
                // Lists download names for one big class, newest first, in the same plain layout
                // as shops.
                if (p[3] == "downloads")
                {
                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " name,bh from almetra_cms_downloads where bigclassname=@key order by bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    cmd.SelectCommand.Parameters.AddWithValue("@key", p[1]);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        string shows;
                        // The digend prefix is also placed before the key. Key 4 and bh 9 give
                        // "/downloads/ds4/9.aspx" when active is not "1".
                        shows = "/downloads/" + digend + "" + p[1] + "/" + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        news = news + "<tr><td><a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(Left(ds.Tables["aa"].Rows[i]["name"].ToString(), Convert.ToInt16(p[2]))) + "</a></td></tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }
                // Lists the newest articles across all classes. p[1] is not used, and there is no
                // "more" link, so zero rows give an empty table.
                if (p[3] == "mynew")//调用最新新闻
                {
                    #region 调用最新新闻
                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // No join is needed because the links use only columns of the news table
                    // itself; select * supplies color, url, smallclass and bigclassname.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " * from almetra_cms_news  order by bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        string color, shows;
                        if (ds.Tables["aa"].Rows[i]["color"].ToString() == "" || ds.Tables["aa"].Rows[i]["color"].ToString() == "无" || ds.Tables["aa"].Rows[i]["color"].ToString() == "black")
                        {
                            color = p[4];
                        }
                        else
                        {
                            color = ds.Tables["aa"].Rows[i]["color"].ToString();
                        }
                        if (ds.Tables["aa"].Rows[i]["url"].ToString() != "")//如果存在地址
                        {
                            shows = ds.Tables["aa"].Rows[i]["url"].ToString();
                        }
                        else if (ds.Tables["aa"].Rows[i]["smallclass"].ToString() != "" && ds.Tables["aa"].Rows[i]["smallclass"].ToString() != "0")
                        {
                            shows = "/articls/" + ds.Tables["aa"].Rows[i]["bigclassname"].ToString() + "/" + ds.Tables["aa"].Rows[i]["smallclass"].ToString() + "/" + newend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        else
                        {
                            // Unlike the filtered branches, this fallback uses the row's own
                            // bigclassname, because there is no tag key to stand in for it.
                            shows = "/articls/" + ds.Tables["aa"].Rows[i]["bigclassname"].ToString() + "/" + newend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        news = news + "<tr><td><a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\"><span style=\"color:" + HttpUtility.HtmlAttributeEncode(color) + "\">" + HttpUtility.HtmlEncode(Left(ds.Tables["aa"].Rows[i]["title"].ToString().Replace("&qapos;", "'"), Convert.ToInt16(p[2]))) + "</span></a></td></tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                    #endregion
                }
                // Lists the newest downloads across all classes with a fixed colour and
                // class-based paths.
                if (p[3] == "mydown")//调用最新下载
                {
                    #region 调用最新下载
                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " * from almetra_cms_downloads  order by bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    string color;
                    // Downloads have no colour column, so every row uses p[4], read once before
                    // the loop.
                    color = p[4];
                    for (int i = 0; i < rowCount; i++)
                    {
                        string shows;
                        // Downloads use the column smallclassname, not smallclass. An empty or "0"
                        // value leaves the small class segment out of the path.
                        if (ds.Tables["aa"].Rows[i]["smallclassname"].ToString() != "" && ds.Tables["aa"].Rows[i]["smallclassname"].ToString() != "0")
                        {
                            // Big class 2, small class 5 and bh 9 with active not "1" give
                            // "/downloads/2/5/ds9.aspx"; without a small class it is
                            // "/downloads/2/ds9.aspx".
                            shows = "/downloads/" + ds.Tables["aa"].Rows[i]["bigclassname"].ToString() + "/" + ds.Tables["aa"].Rows[i]["smallclassname"].ToString() + "/" + digend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        else
                        {
                            shows = "/downloads/" + ds.Tables["aa"].Rows[i]["bigclassname"].ToString() + "/" + digend + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        }
                        news = news + "<tr><td><a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\"><span style=\"color:" + HttpUtility.HtmlAttributeEncode(color) + "\">" + HttpUtility.HtmlEncode(Left(ds.Tables["aa"].Rows[i]["name"].ToString(), Convert.ToInt16(p[2]))) + "</span></a></td></tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                    #endregion
                }

                // Lists the newest blog posts from all classes, each with the author's avatar, a
                // title link and a bracketed author link.
                if (p[3] == "shangblog")
                {//用户数据库                    

                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // The where clause acts as an inner join, so posts whose author has no row in
                    // almetra_cms_usertete are not listed. id is the author's user bh and feeds
                    // the "/blog/?uid=" link.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_blog_news.title,almetra_blog_news.bh,almetra_blog_news.title,almetra_blog_news.author "
                        + ",almetra_cms_usertete.pic, almetra_cms_usertete.bh as id from almetra_blog_news,almetra_cms_usertete "
                        +"where almetra_blog_news.author=almetra_cms_usertete.name order by almetra_blog_news.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        string shows;
                        // Blog post paths have no active-setting prefix: post 15 links to
                        // "/blog/15.aspx".
                        shows = "/blog/"  + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        // The avatar path and the author name are encoded; the uid is the numeric
                        // user bh taken straight from the row.
                        news = news + "<tr>"
                            + "<td><img src=\"" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["pic"].ToString()) + "\" height=\"24px\" width=\"24px\" /> &nbsp; " 
                            + "<a href=\""+HttpUtility.HtmlAttributeEncode(shows)+"\" target=\"_blank\"><span style=\"color:#003399\">" + HttpUtility.HtmlEncode(Left(ds.Tables["aa"].Rows[i]["title"].ToString().Replace("&qapos;", "'"), Convert.ToInt16(p[2]))) 
                            + "</span></a> <a href=\"/blog/?uid="+ds.Tables["aa"].Rows[i]["id"].ToString() +"\"><span style=\"color:Gray; font-size:10px;\">["+HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["author"].ToString())+"]</span></a></td>"
                            + "</tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }

                // Lists the newest blog posts across all classes as picture rows with a class
                // image, a title, a 50-character tag-stripped preview and the author avatar.
                if (p[3] == "shangblog_pic")
                {//用户数据库                    

                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // The same author join as shangblog; content and bigclassname are added to the
                    // select for the preview and the class image.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_blog_news.bigclassname,almetra_blog_news.content,almetra_blog_news.title,almetra_blog_news.bh,almetra_blog_news.title,almetra_blog_news.author "
                        + ",almetra_cms_usertete.pic, almetra_cms_usertete.bh as id from almetra_blog_news,almetra_cms_usertete "
                        + "where almetra_blog_news.author=almetra_cms_usertete.name order by almetra_blog_news.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        string shows;
                        shows = "/blog/" + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        // The class image is chosen by the post's big class: class 3 loads
                        // "/style/blogpic/b_3.jpg". The mouse handlers swap the row's class to
                        // "hello" while hovered.
                        news = news + "<tr  onmouseover=\"this.className='hello'\" onmouseout=\"this.className=''\"><td style=\"width: 69px\"><div style=\"border:1px solid #ccc;background-color:white;padding:5px 5px 5px 5px;\"><img src=\"/style/blogpic/b_" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["bigclassname"].ToString()) + ".jpg\" width=\"58\" height=\"60\"/></div></td>";
                        // Tags are stripped before truncation, so the 50-character limit counts
                        // only visible text. The title is not cut at all, and p[2] is ignored
                        // here.
                        news = news + "<td style=\"width: 571px; padding:5px 5px 5px 5px;\" valign=\"top\"> <a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\"> <span style=\"color:#007ab7; font-weight:bolder;\">" + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["title"].ToString().Replace("&qapos;", "'")) + "</span> </a> <br/><span style=\"color:#666666; font-size:12px;\"><br/>" + Left(Regex.Replace(ds.Tables["aa"].Rows[i]["content"].ToString(), "<[^>]+>", ""), 50) + "</span></td>";
                        news = news + "<td valign=\"bottom\"><img src=\"" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["pic"].ToString()) + "\" width=\"24\" height=\"24\"/></td></tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }
                
                
                // Same picture layout as shangblog_pic, limited to posts whose type is 1, with a
                // 100-character preview.
                if (p[3] == "shangblog_pic_1")
                {//用户数据库                    

                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // The only difference from the shangblog_pic query is the type=1 condition;
                    // the ordering is still newest first by bh.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_blog_news.bigclassname,almetra_blog_news.content,almetra_blog_news.title,almetra_blog_news.bh,almetra_blog_news.title,almetra_blog_news.author "
                        + ",almetra_cms_usertete.pic, almetra_cms_usertete.bh as id from almetra_blog_news,almetra_cms_usertete "
                        + "where almetra_blog_news.author=almetra_cms_usertete.name and almetra_blog_news.type=1 order by almetra_blog_news.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        string shows;
                        shows = "/blog/" + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        news = news + "<tr onmouseover=\"this.className='hello'\" onmouseout=\"this.className=''\"><td style=\"width: 69px\"><div style=\"border:1px solid #ccc;background-color:white;padding:5px 5px 5px 5px;\"><img src=\"/style/blogpic/b_" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["bigclassname"].ToString()) + ".jpg\" width=\"58\" height=\"60\"/></div></td>";
                        news = news + "<td style=\"width: 571px; padding:5px 5px 5px 5px;\" valign=\"top\"> <a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\"> <span style=\"color:#007ab7; font-weight:bolder;\">" + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["title"].ToString().Replace("&qapos;", "'")) + "</span> </a> <br/><span style=\"color:Gray; font-size:12px;\">" + Left(Regex.Replace(ds.Tables["aa"].Rows[i]["content"].ToString(), "<[^>]+>", ""), 100) + "</span></td>";
                        news = news + "<td valign=\"bottom\"><img src=\"" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["pic"].ToString()) + "\" width=\"24\" height=\"24\"/></td></tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }
                // Same picture layout as shangblog_pic_1, but filtered to one blog big class
                // through the tag key instead of by type.
                if (p[3] == "shangblog_pic_bigclass")
                {//用户数据库                    

                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // Both the author join and the @key filter must match, so a class whose posts
                    // all have unknown authors lists nothing.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_blog_news.bigclassname,almetra_blog_news.content,almetra_blog_news.title,almetra_blog_news.bh,almetra_blog_news.title,almetra_blog_news.author "
                        + ",almetra_cms_usertete.pic, almetra_cms_usertete.bh as id from almetra_blog_news,almetra_cms_usertete "
                        + "where almetra_blog_news.author=almetra_cms_usertete.name and almetra_blog_news.bigclassname=@key"
                        +" order by almetra_blog_news.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    cmd.SelectCommand.Parameters.AddWithValue("@key", p[1]);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        string shows;
                        shows = "/blog/" + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        news = news + "<tr onmouseover=\"this.className='hello'\" onmouseout=\"this.className=''\"><td style=\"width: 69px\"><div style=\"border:1px solid #ccc;background-color:white;padding:5px 5px 5px 5px;\"><img src=\"/style/blogpic/b_" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["bigclassname"].ToString()) + ".jpg\" width=\"58\" height=\"60\"/></div></td>";
                        news = news + "<td style=\"width: 571px; padding:5px 5px 5px 5px;border-bottom:1px solid ##e6f3f9;\" valign=\"top\"> <a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\"> <span style=\"color:#007ab7; font-weight:bolder;\">" + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["title"].ToString().Replace("&qapos;", "'")) + "</span> </a> <br/><span style=\"color:Gray; font-size:12px;\">" + Left(Regex.Replace(ds.Tables["aa"].Rows[i]["content"].ToString(), "<[^>]+>", ""), 100) + "</span></td>";
                        news = news + "<td valign=\"bottom\"><img src=\"" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["pic"].ToString()) + "\" width=\"24\" height=\"24\"/></td></tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }

                // Combines both filters: posts in the keyed big class that also have type 1, shown
                // with a plain 60x60 class image and no bordered frame.
                if (p[3] == "shangblog_pic_bigclass_1")
                {//用户数据库      
                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // The conditions type=1 and bigclassname=@key are both required; rows come
                    // newest first by bh.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_blog_news.bigclassname,almetra_blog_news.content,almetra_blog_news.title,almetra_blog_news.bh,almetra_blog_news.title,almetra_blog_news.author "
                        + ",almetra_cms_usertete.pic, almetra_cms_usertete.bh as id from almetra_blog_news,almetra_cms_usertete "
                        + "where almetra_blog_news.author=almetra_cms_usertete.name and almetra_blog_news.bigclassname=@key"
                        + " and almetra_blog_news.type=1 order by almetra_blog_news.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    cmd.SelectCommand.Parameters.AddWithValue("@key", p[1]);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        string shows;
                        shows = "/blog/" + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        news = news + "<tr onmouseover=\"this.className='hello'\" onmouseout=\"this.className=''\"><td style=\"width: 69px\"><img src=\"/style/blogpic/b_" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["bigclassname"].ToString()) + ".jpg\" width=\"60\" height=\"60\"/></td>";
                        news = news + "<td style=\"width: 571px; padding:5px 5px 5px 5px;\" valign=\"top\"> <a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\"> <span style=\"color:#007ab7; font-weight:bolder;\">" + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["title"].ToString().Replace("&qapos;", "'")) + "</span> </a> <br/><span style=\"color:Gray; font-size:12px;\">" + Left(Regex.Replace(ds.Tables["aa"].Rows[i]["content"].ToString(), "<[^>]+>", ""), 100) + "</span></td>";
                        news = news + "<td valign=\"bottom\"><img src=\"" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["pic"].ToString()) + "\" width=\"24\" height=\"24\"/></td></tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }
                
                
                // Same compact layout as shangblog (avatar, title, author), but restricted to the
                // blog big class given by p[1].
                if (p[3] == "blog")//用户数据库
                {

                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // The author join excludes posts without a matching user, and @key selects the
                    // big class.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_blog_news.title,almetra_blog_news.bh,almetra_blog_news.title,almetra_blog_news.author "
                        + ",almetra_cms_usertete.pic, almetra_cms_usertete.bh as id from almetra_blog_news,almetra_cms_usertete "
                        + "where almetra_blog_news.author=almetra_cms_usertete.name and almetra_blog_news.bigclassname=@key order by almetra_blog_news.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    cmd.SelectCommand.Parameters.AddWithValue("@key", p[1]);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }

                    for (int i = 0; i < rowCount; i++)
                    {
                        string shows;
                        shows = "/blog/" + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        news = news + "<tr><td><img src=\"" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["pic"].ToString()) + "\" height=\"24px\" width=\"24px\" /> &nbsp; "
                            + "<a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\"><span style=\"color:#003399\">" + HttpUtility.HtmlEncode(Left(ds.Tables["aa"].Rows[i]["title"].ToString().Replace("&qapos;", "'"), Convert.ToInt16(p[2])))
                            + "</span></a> <a href=\"/blog/?uid=" + ds.Tables["aa"].Rows[i]["id"].ToString() + "\"><span style=\"color:Gray; font-size:10px;\">[" + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["author"].ToString()) + "]</span></a></td>"
                            + "</tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }
                // Shows the newest users as a single row of avatar links, one cell per user.
                if (p[3] == "resign")
                {
                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // Users come newest first by bh; the avatar path and name are the only fields
                    // displayed.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + "pic,name,bh from almetra_cms_usertete order by bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    // All cells go inside one table row, so the users appear side by side, not
                    // stacked.
                    news = news + "<tr>";
                    // This branch skips rowCount and bounds the loop directly by both p[0] and the
                    // number of rows actually loaded. Three users with p[0]=5 give three cells.
                    for (int i = 0; i < Convert.ToInt16(p[0]) && i < ds.Tables["aa"].Rows.Count; i++)
                    {
                        // The name only shows up inside the alt text, after the "最新注册:" label; the
                        // link goes to the user's information page by bh.
                        news = news + "<td><a href=\"/information.aspx?id=" + ds.Tables["aa"].Rows[i]["bh"].ToString() + "\" target=\"_blank\"><img src=\"" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["pic"].ToString()) + "\" height=\"24px\" width=\"24px\" alt=\"最新注册:" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["name"].ToString()) + "\" border=\"0\" /></a></td>";
                    }
                    news = news + "</tr></table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }

                // Shows the newest blog posts as an activity feed: a title bar, then the author
                // avatar beside the author link and a tag-stripped 100-character preview.
                if (p[3] == "index")//调用首页动态
                {

                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // userbh is an alias for the user's bh so that it does not collide with the
                    // post's own bh in the same result row.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_blog_news.title,almetra_blog_news.author,almetra_cms_usertete.pic,almetra_cms_usertete.bh as userbh,almetra_blog_news.bh, almetra_blog_news.content from almetra_blog_news,almetra_cms_usertete where almetra_blog_news.author=almetra_cms_usertete.name order by almetra_blog_news.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        news = news + "                      <tr>";
                        news = news + "  <td style=\"background-color: whitesmoke;padding: 5px 5px 5px 5px;font-size:14px\" colspan=\"2\">";
                        // The title is not truncated here; p[2] has no effect in this branch.
                        news = news + "      <a href=\"/blog/" + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx\">" + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["title"].ToString().Replace("&qapos;", "'")) + "</a></td>";
                        news = news + "</tr>";
                        news = news + "                               <tr>";
                        news = news + "               <td style=\"width: 61px\" valign=\"top\">";
                        news = news + "                   <div style=\"border: 1px solid #ccc; padding: 5px 5px 5px 5px\">";
                        news = news + "                       <img height=\"48\" src='" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["pic"].ToString()) + "' width=\"48\" /></div>";
                        news = news + "               </td>";
                        news = news + "               <td valign=\"top\" style=\"height:80px\"><div style=\"overflow:hidden;word-break:break-all; width:600px\">";
                        // The author link uses the user's bh, not the name, to reach
                        // "/information.aspx".
                        news = news + "                   <a href='/information.aspx?id=" + ds.Tables["aa"].Rows[i]["userbh"].ToString() + "'>";
                        news = news + "                   " + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["author"].ToString()) + "</a>发布了:<br />";
                        // The preview is stripped of tags and cut to 100 characters, so markup
                        // inside a post never reaches this feed.
                        news = news + "                   <br />" + Left(Regex.Replace(ds.Tables["aa"].Rows[i]["content"].ToString(), "<[^>]+>", ""), 100) + "";
                        news = news + "                   </div></td>";
                        news = news + "            </tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }

                // Same feed layout as index, but built from bar topics, and each entry names the
                // bar it was posted in.
                if (p[3] == "index_bar")//调用贴吧首页动态
                {

                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // The three-way join needs a matching user and a matching bar for each topic;
                    // topics missing either are not listed. barid is aliased from the bar's bh for
                    // the bar link.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_bar_topic.title,almetra_bar_topic.author,almetra_cms_usertete.pic,almetra_cms_usertete.bh as userbh,almetra_bar_topic.bh, almetra_bar_topic.content,almetra_bar_information.barname,almetra_bar_information.bh as barid from almetra_bar_topic,almetra_cms_usertete,almetra_bar_information where almetra_bar_topic.author=almetra_cms_usertete.name and almetra_bar_topic.barid = almetra_bar_information.bh order by almetra_bar_topic.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        news = news + "                      <tr>";
                        news = news + "  <td style=\"background-color: whitesmoke;padding: 5px 5px 5px 5px;font-size:14px\" colspan=\"2\">";
                        // Topic links use "/post/reply{bh}.aspx", so topic 12 links to
                        // "/post/reply12.aspx".
                        news = news + "      <a href=\"/post/reply" + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx\">" + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["title"].ToString().Replace("&qapos;", "'")) + "</a></td>";
                        news = news + "</tr>";
                        news = news + "                               <tr>";
                        news = news + "               <td style=\"width: 61px\" valign=\"top\">";
                        news = news + "                   <div style=\"border: 1px solid #ccc; padding: 5px 5px 5px 5px\">";
                        news = news + "                       <img height=\"48\" src='" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["pic"].ToString()) + "' width=\"48\" /></div>";
                        news = news + "               </td>";
                        news = news + "               <td valign=\"top\" style=\"height:80px\"><div style=\"overflow:hidden;word-break:break-all; width:600px\">";
                        news = news + "                   <a href='/information.aspx?id=" + ds.Tables["aa"].Rows[i]["userbh"].ToString() + "'>";
                        // The bar link follows "/post/vb{barid}p0.aspx", the same pattern the
                        // morebar and newbar branches use for bars.
                        news = news + "                   " + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["author"].ToString()) + "</a> 在 <a href=\"/post/vb" + ds.Tables["aa"].Rows[i]["barid"].ToString() + "p0.aspx\">" + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["barname"].ToString()) + "</a> 发布了:<br />";
                        news = news + "                   <br />" + Left(Regex.Replace(ds.Tables["aa"].Rows[i]["content"].ToString(), "<[^>]+>", ""), 100) + "";
                        news = news + "                   </div></td>";
                        news = news + "            </tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }
                // Same feed as index_bar, limited to one bar chosen by p[1] and ordered by topic
                // time instead of bh.
                if (p[3] == "barid")//调用指定贴吧动态
                {

                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // Ordering by time means the newest posting time comes first, even when that
                    // topic's bh is lower than another's.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_bar_topic.title,almetra_bar_topic.author,almetra_cms_usertete.pic,almetra_cms_usertete.bh as userbh,almetra_bar_topic.bh, almetra_bar_topic.content,almetra_bar_information.barname,almetra_bar_information.bh as barid from almetra_bar_topic,almetra_cms_usertete,almetra_bar_information where almetra_bar_topic.author=almetra_cms_usertete.name and almetra_bar_topic.barid = almetra_bar_information.bh and barid=@key"
                    +" order by almetra_bar_topic.time desc";
                    
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    cmd.SelectCommand.Parameters.AddWithValue("@key", p[1]);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        news = news + "                      <tr>";
                        news = news + "  <td style=\"background-color: whitesmoke;padding: 5px 5px 5px 5px;font-size:14px\" colspan=\"2\">";
                        news = news + "      <a href=\"/post/reply" + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx\">" + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["title"].ToString().Replace("&qapos;", "'")) + "</a></td>";
                        news = news + "</tr>";
                        news = news + "                               <tr>";
                        news = news + "               <td style=\"width: 61px\" valign=\"top\">";
                        news = news + "                   <div style=\"border: 1px solid #ccc; padding: 5px 5px 5px 5px\">";
                        news = news + "                       <img height=\"48\" src='" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["pic"].ToString()) + "' width=\"48\" /></div>";
                        news = news + "               </td>";
                        news = news + "               <td valign=\"top\" style=\"height:80px\"><div style=\"overflow:hidden;word-break:break-all; width:600px\">";
                        news = news + "                   <a href='/information.aspx?id=" + ds.Tables["aa"].Rows[i]["userbh"].ToString() + "'>";
                        news = news + "                   " + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["author"].ToString()) + "</a> 在 <a href=\"/post/vb" + ds.Tables["aa"].Rows[i]["barid"].ToString() + "p0.aspx\">" + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["barname"].ToString()) + "</a> 发布了:<br />";
                        news = news + "                   <br />" + Left(Regex.Replace(ds.Tables["aa"].Rows[i]["content"].ToString(), "<[^>]+>", ""), 100) + "";
                        news = news + "                   </div></td>";
                        news = news + "            </tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }
                // Lists the newest bars as feed entries: bar name, bar picture, creator link and a
                // 100-character tag-stripped description.
                if (p[3] == "morebar")//查询贴吧吧名
                {

                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // almetra_bar_information.* supplies barname, barpic, baruser and barinfor;
                    // the join to users by baruser adds the creator's bh as userbh.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_bar_information.*,almetra_cms_usertete.bh as userbh from almetra_bar_information,almetra_cms_usertete where almetra_cms_usertete.name=almetra_bar_information.baruser order by almetra_bar_information.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        news = news + "                      <tr>";
                        news = news + "  <td style=\"background-color: whitesmoke;padding: 5px 5px 5px 5px;font-size:14px\" colspan=\"2\">";
                        news = news + "      <a href=\"/post/vb" + ds.Tables["aa"].Rows[i]["bh"].ToString() + "p0.aspx\">" + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["barname"].ToString().Replace("&qapos;", "'")) + "</a></td>";
                        news = news + "</tr>";
                        news = news + "                               <tr>";
                        news = news + "               <td style=\"width: 61px\" valign=\"top\">";
                        news = news + "                   <div style=\"border: 1px solid #ccc; padding: 5px 5px 5px 5px\">";
                        // The picture comes from the bar's own barpic column, not from a user
                        // avatar.
                        news = news + "                       <img height=\"48\" src='" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["barpic"].ToString()) + "' width=\"48\" /></div>";
                        news = news + "               </td>";
                        news = news + "               <td valign=\"top\" style=\"height:80px\"><div style=\"overflow:hidden;word-break:break-all; width:600px\">";
                        news = news + "                   <a href='/information.aspx?id=" + ds.Tables["aa"].Rows[i]["userbh"].ToString() + "'>";
                        news = news + "                   " + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["baruser"].ToString()) + "</a> 创建了 <a href=\"/post/vb" + ds.Tables["aa"].Rows[i]["bh"].ToString() + "p0.aspx\">" + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["barname"].ToString()) + "</a> <br />";
                        // The bar description is stripped of tags and cut to 100 characters, like
                        // the post previews in the index branches.
                        news = news + "                   <br />" + Left(Regex.Replace(ds.Tables["aa"].Rows[i]["barinfor"].ToString(), "<[^>]+>", ""), 100) + "";
                        news = news + "                   </div></td>";
                        news = news + "            </tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }


                // Ranks users by the money column, with an avatar link, the money value and the
                // name in each row.
                if (p[3] == "money")
                {//调用用户金币
                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // Ordering is money desc, so the richest users come first; ties come back in
                    // whatever order SQL Server returns.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + "pic,name,money,bh from almetra_cms_usertete order by money desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    // Bounded by both p[0] and the rows loaded, without a rowCount variable, so a
                    // short result simply yields fewer rows.
                    for (int i = 0; i < Convert.ToInt16(p[0]) && i < ds.Tables["aa"].Rows.Count; i++)
                    {
                        news = news + "<tr><td><a href=\"/information.aspx?id=" + ds.Tables["aa"].Rows[i]["bh"].ToString() + "\" target=\"_blank\"><img src=\"" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["pic"].ToString()) + "\" height=\"24px\" width=\"24px\" alt=\"注册名称:" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["name"].ToString()) + "\" border=\"0\" /></a></td>";
                        // The money value appears twice, in this alt text and in the red span of
                        // the next cell.
                        news = news + "<td><img src=\"/userimages/reply.gif\" alt=\"Money:" + ds.Tables["aa"].Rows[i]["money"].ToString() + "\" /></td>";
                        news = news + "<td style=\"font-size:12px\">" + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["name"].ToString()) + "<span style=\"color:red\">" + ds.Tables["aa"].Rows[i]["money"].ToString() + "</span></td>";
                        news = news + "<td><img src=\"/blog/images/link.png\" /> </td></tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }
                // Same row layout as money, but the query has no ORDER BY, so which users are
                // chosen and their order is left to SQL Server.
                if (p[3] == "writer")
                {//调用作者
                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + "pic,name,money,bh from almetra_cms_usertete";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    for (int i = 0; i < Convert.ToInt16(p[0]) && i < ds.Tables["aa"].Rows.Count; i++)
                    {
                        news = news + "<tr><td><a href=\"/information.aspx?id=" + ds.Tables["aa"].Rows[i]["bh"].ToString() + "\" target=\"_blank\"><img src=\"" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["pic"].ToString()) + "\" height=\"24px\" width=\"24px\" alt=\"注册名称:" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["name"].ToString()) + "\" border=\"0\" /></a></td>";
                        news = news + "<td><img src=\"/userimages/reply.gif\" alt=\"Money:" + ds.Tables["aa"].Rows[i]["money"].ToString() + "\" /></td>";
                        news = news + "<td style=\"font-size:12px\">" + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["name"].ToString()) + "<span style=\"color:red\">" + ds.Tables["aa"].Rows[i]["money"].ToString() + "</span></td>";
                        news = news + "<td><img src=\"/blog/images/link.png\" /> </td></tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }
                // Lists the newest bar favourites as "user 收藏了 bar" lines with links to the user
                // and to the bar.
                if (p[3] == "favourates")//调用贴吧收藏排行
                {

                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // In almetra_bar_mybar, barname holds the bar's bh, as the join condition
                    // shows, so the bar's display name is pulled in under the alias bar.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_bar_mybar.*,almetra_bar_information.barname as bar ,almetra_cms_usertete.bh as userbh from almetra_bar_mybar,almetra_bar_information,almetra_cms_usertete where almetra_bar_mybar.barname=almetra_bar_information.bh and almetra_bar_mybar.username = almetra_cms_usertete.name order by almetra_bar_mybar.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        // The bar link reuses the mybar barname value as the bar number; only the
                        // displayed bar name is cut to p[2] characters.
                        news = news + "<tr><td height=\"10px\"><a href=\"/information.aspx?id=" + ds.Tables["aa"].Rows[i]["userbh"].ToString() + "\"> " + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["username"].ToString()) + "</a> 收藏了 <a href=\"/post/vb" + ds.Tables["aa"].Rows[i]["barname"].ToString() + "p0.aspx\" >" + HttpUtility.HtmlEncode(Left(ds.Tables["aa"].Rows[i]["bar"].ToString(), Convert.ToInt16(p[2]))) + "</a></td></tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }
                // Lists the newest bars as "creator 创建了 bar" lines, with the bar name cut to p[2]
                // characters.
                if (p[3] == "newbar")//调用最新创建的贴吧
                {

                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // Only bars whose baruser matches a user name are listed, because the join
                    // needs that user's bh for the link.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_bar_information.bh,almetra_bar_information.barname,almetra_bar_information.baruser,almetra_cms_usertete.bh as userbh from almetra_bar_information,almetra_cms_usertete where almetra_bar_information.baruser=almetra_cms_usertete.name order by almetra_bar_information.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        news = news + "<tr><td height=\"10px\"><a href=\"/information.aspx?id=" + ds.Tables["aa"].Rows[i]["userbh"].ToString() + "\"> " + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["baruser"].ToString()) + " </a> 创建了 <a href=\"/post/vb" + ds.Tables["aa"].Rows[i]["bh"].ToString() + "p0.aspx\" >" + HttpUtility.HtmlEncode(Left(ds.Tables["aa"].Rows[i]["barname"].ToString(), Convert.ToInt16(p[2]))) + "</a></td></tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }




                // Ranks users by the hits count of their blog, in the same avatar, money and name
                // layout as the money branch.
                if (p[3] == "bloghot")//用户数据库
                {

                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // The hits value is used only for ordering; the row shows money, not hits.
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + "almetra_cms_usertete.pic,almetra_cms_usertete.name,almetra_cms_usertete.money,almetra_cms_usertete.bh,almetra_blog_information.username,almetra_blog_information.hits from almetra_cms_usertete,almetra_blog_information where almetra_blog_information.username=almetra_cms_usertete.name order by almetra_blog_information.hits desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    // As in money and writer, the loop stops at p[0] or at the last loaded row,
                    // whichever comes first.
                    for (int i = 0; i < Convert.ToInt16(p[0]) && i < ds.Tables["aa"].Rows.Count; i++)
                    {
                        news = news + "<tr><td><a href=\"/information.aspx?id=" + ds.Tables["aa"].Rows[i]["bh"].ToString() + "\" target=\"_blank\"><img src=\"" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["pic"].ToString()) + "\" height=\"24px\" width=\"24px\" alt=\"注册名称:" + HttpUtility.HtmlAttributeEncode(ds.Tables["aa"].Rows[i]["name"].ToString()) + "\" border=\"0\" /></a></td>";
                        news = news + "<td><img src=\"/userimages/reply.gif\" alt=\"Money:" + ds.Tables["aa"].Rows[i]["money"].ToString() + "\" /></td>";
                        news = news + "<td style=\"font-size:12px\">" + HttpUtility.HtmlEncode(ds.Tables["aa"].Rows[i]["name"].ToString()) + "<span style=\"color:red\">" + ds.Tables["aa"].Rows[i]["money"].ToString() + "</span></td>";
                        news = news + "<td><img src=\"/blog/images/link.png\" /> </td></tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }
                // Lists the newest blog guestbook messages, each linking to the post it belongs
                // to, with no truncation.
                if (p[3] == "blog_hot_guestbook")//用户数据库
                {

                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // The guestbook's id column is matched to the post's bh, so every message
                    // links to "/blog/{post bh}.aspx".
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " almetra_blog_gbook.content,almetra_blog_news.bh from almetra_blog_news,almetra_blog_gbook where almetra_blog_gbook.id=almetra_blog_news.bh order by almetra_blog_gbook.bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    for (int i = 0; i < Convert.ToInt16(p[0]) && i < ds.Tables["aa"].Rows.Count; i++)
                    {
                        // Tags are stripped, "&quot;" is replaced by "/" and "&qapos;" by an
                        // apostrophe. The whole message is shown, since neither Left nor p[2] is
                        // applied.
                        news = news + "<tr><td style=\"width:200px\"><div style=\"border-bottom:1px dashed #ccc;\"><a href=\"/blog/" + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx\" target=\"_blank\"><span style=\"color:gray\">" + Regex.Replace(ds.Tables["aa"].Rows[i]["content"].ToString(), "<[^>]+>", "").Replace("&quot;", "/").Replace("&qapos;", "'") + "</span></a></div></td></tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }

                // The digit strings "1" and "0" select questions by their type value; these are
                // the only two types this branch accepts.
                if (p[3] == "1" || p[3] == "0")
                {
                    SqlConnection cnn;
                    cnn = SystemBase.db.CreateConnection();
                    cnn.Open();
                    try
                    {
                    string mySQL;
                    // p[3] is spliced directly into the SQL, and the if above limits it to the
                    // literal "1" or "0".
                    mySQL = "select top " + Convert.ToInt16(p[0]).ToString() + " bh,title,bigclassname,smallclassname,money from almetra_ask_news where type=" + p[3] + " order by bh desc";
                    SqlDataAdapter cmd;
                    cmd = new SqlDataAdapter(mySQL, cnn);
                    DataSet ds;
                    ds = new DataSet();
                    cmd.Fill(ds, "aa");
                    rowCount = cmd.Fill(ds, "aa");
                    if (rowCount > Convert.ToInt16(p[0]))
                    {
                        rowCount = Convert.ToInt16(p[0]);
                    }
                    for (int i = 0; i < rowCount; i++)
                    {
                        string shows;
                        // Same question path as zhaiyao_zhidao, for example
                        // "/question/2/5/9.aspx", with no active-setting prefix.
                        shows = "/question/" + ds.Tables["aa"].Rows[i]["bigclassname"].ToString() + "/" + ds.Tables["aa"].Rows[i]["smallclassname"].ToString() + "/" + ds.Tables["aa"].Rows[i]["bh"].ToString() + ".aspx";
                        // The title is cut to p[2] characters with no "&qapos;" replacement, and
                        // the money value is shown before the link.
                        news = news + "<tr><td><span style=\"color:Red;font-size:10px\"><img src=\"/userimages/reply.gif\"> " + ds.Tables["aa"].Rows[i]["money"].ToString() + "</span> <a href=\"" + HttpUtility.HtmlAttributeEncode(shows) + "\" target=\"_blank\"><span style=\"color:#003399\">" + HttpUtility.HtmlEncode(Left(ds.Tables["aa"].Rows[i]["title"].ToString(), Convert.ToInt16(p[2]))) + "</span></a> </td></tr>";
                    }
                    news = news + "</table>";
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }
                // By this point the matching branch, if any, has closed the table and its
                // connection.
                return news;
            }
            catch (Exception)
            {
                // Any exception, whether from config, parsing p, SQL or indexing rows, becomes
                // this fixed message. The caller cannot tell a bad tag from an empty category.
                return "暂时没有相关内容!";
            }
        }
        #endregion

        /// <summary>
        /// 增加自定义数据模板
        /// </summary>
        public void template_insert(Privirix.SystemCmsModel.almetra_cms_template template)
        {
            // The table column is a reserved word in SQL Server, so it is bracketed. bh is not
            // listed, so its value is left to the database.
            string sql = "insert into almetra_cms_template (name,[table],htmlcontent,tag,htmlcontent_top,htmlcontent_buttom,htmltimes) values (@name,@table,@htmlcontent,@tag,@htmlcontent_top,@htmlcontent_buttom,@htmltimes)";
            // template_params builds a fresh set of parameters for this call, so no parameter
            // object is shared between commands.
            SQLHelper.ExecNonQuery(sql, template_params(template));
        }

        /// <summary>
        /// 读取自定义数据模板
        /// </summary>
        public void template_get(Privirix.SystemCmsModel.almetra_cms_template template)
        {
            // Fetches by bh only; the model object passed in supplies the key and receives the
            // fields.
            DataSet ds = SQLHelper.DataAdapter("select * from almetra_cms_template where bh=@bh", SQLHelper.SDACmd.select, "aa", new SqlParameter("@bh", template.bh));
            // If no row has that bh, Rows[0] throws IndexOutOfRangeException, and the method has
            // no catch for it.
            DataRow row = ds.Tables["aa"].Rows[0];
            // Fills the caller's object in place instead of returning a new one. A DBNull text
            // column reads as an empty string.
            template.name = row["name"].ToString();
            template.table = row["table"].ToString();
            template.htmlcontent = row["htmlcontent"].ToString();
            template.tag = row["tag"].ToString();
            template.htmlcontent_top = row["htmlcontent_top"].ToString();
            template.htmlcontent_buttom = row["htmlcontent_buttom"].ToString();
            // htmltimes is the only non-text field; Convert.ToInt32 throws if the stored value is
            // DBNull.
            template.htmltimes = Convert.ToInt32(row["htmltimes"]);
        }

        /// <summary>
        /// 修改自定义数据模板
        /// </summary>
        public void template_update(Privirix.SystemCmsModel.almetra_cms_template template)
        {
            // Updates all seven editable columns at once, so any field left null on the model is
            // written as an empty string.
            string sql = "update almetra_cms_template set name=@name,[table]=@table,htmlcontent=@htmlcontent,tag=@tag,htmlcontent_top=@htmlcontent_top,htmlcontent_buttom=@htmlcontent_buttom,htmltimes=@htmltimes where bh=@bh";
            // The array order is fixed by template_params: name, table, htmlcontent, tag, top,
            // buttom, then htmltimes as index 6.
            SqlParameter[] parms = template_params(template);
            // Spreads the seven shared parameters and adds @bh last, because the update needs a
            // key that the insert does not.
            SQLHelper.ExecNonQuery(sql, parms[0], parms[1], parms[2], parms[3], parms[4], parms[5], parms[6], new SqlParameter("@bh", template.bh));
        }

        /// <summary>
        /// 删除自定义数据模板
        /// </summary>
        public void template_del(Privirix.SystemCmsModel.almetra_cms_template template)
        {
            // Deletes by bh alone. A bh that matches no row deletes nothing.
            SQLHelper.ExecNonQuery("delete from almetra_cms_template where bh=@bh", new SqlParameter("@bh", template.bh));
        }

        /// <summary>
        /// Shared by insert and update so both bind exactly the same column set. Because it creates
        /// new SqlParameter objects on every call, each command gets parameters that belong to no
        /// other collection.
        /// </summary>
        private static SqlParameter[] template_params(Privirix.SystemCmsModel.almetra_cms_template template)
        {
            // The ?? "" replacements make every text parameter carry a value, since a parameter
            // whose Value is null is treated by SqlClient as not supplied. A null name, for
            // example, is stored as "".
            return new SqlParameter[] {
                new SqlParameter("@name", template.name ?? ""),
                new SqlParameter("@table", template.table ?? ""),
                new SqlParameter("@htmlcontent", template.htmlcontent ?? ""),
                new SqlParameter("@tag", template.tag ?? ""),
                new SqlParameter("@htmlcontent_top", template.htmlcontent_top ?? ""),
                new SqlParameter("@htmlcontent_buttom", template.htmlcontent_buttom ?? ""),
                new SqlParameter("@htmltimes", template.htmltimes) };
        }
    }
}
