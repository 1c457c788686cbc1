/*
 * Reads and writes the CMS tables in SQL Server for news rows, their big and small classes,
 * guestbook entries linked to a news row through its id, and per-admin settings in
 * almetra_cms_system. Overloads that take plain strings open a connection from
 * db.CreateConnection, run a SqlCommand or SqlDataAdapter and leave any results in this instance's
 * public fields. Most overloads that take almetra_cms_* models go through SQLHelper instead and
 * write their results back into the model. Apostrophes in news content are stored as the text
 * sqlquotemark and turned back when a row is read or rendered into the almetra_cms_example
 * template. Inserts that run SELECT @@IDENTITY through ExecuteScalar return the new key via newid
 * or the model's bh, and deleting a news row or a class also deletes the rows that point at it.
 */
using System;
using Privirix.SystemBase;
using System.Data;
using System.Data.SqlClient;
using Privirix.SystemCmsModel;
using System.Text.RegularExpressions;
namespace Privirix.SystemCms
{
    /// <summary>
    /// An instance carries state between calls: the string-keyed overloads fill the public fields
    /// below, so a caller reads those fields on the same instance after the call, while the
    /// model-typed overloads write their results into the argument.
    /// </summary>
    public class news_system_api : Privirix.ISystemBase.ISystemCms_News
    {

        public string newid;
        /// <summary>
        /// Result of the string-parameter get_news_template: the example text of the first
        /// almetra_cms_example row after placeholder substitution.
        /// </summary>
        public string template;
        /// <summary>
        /// title through smallclass hold the first row read by the string-parameter get_news
        /// overloads; time keeps the column value's ToString text rather than a DateTime.
        /// </summary>
        public string title;
        public string time;
        public string bigclassname;
        public string smallclassname;
        public string content;
        public string author;
        public string url;
        public string xiangguan;
        public string tag;
        public string infor;
        public string color;
        public string smallclass;
        public string zhaiyao;
        public string type;
        public int hits;
        public int ding;
        public int digger;
        /// <summary>
        /// Set by get_news to the row's key, parsed from its text form.
        /// </summary>
        public int bh;
        /// <summary>
        /// chinesename and class_bh are filled by the string-parameter get_news_class overloads
        /// from the first matching almetra_cms_bigclass row.
        /// </summary>
        public string chinesename;
        public string class_bh;
        /// <summary>
        /// s_smallclassname takes the smallchinesename column, not smallclassname; it and s_bh are
        /// filled by news_second_class_get(string).
        /// </summary>
        public string s_smallclassname;
        public string s_bh;
        /// <summary>
        /// Set from the value returned by adapter.Fill in news_guestbook_get(int).
        /// </summary>
        public int g_count;
        /// <summary>
        /// Six parallel arrays indexed by guestbook row: slot i of each holds one field of the same
        /// row. Their length of 30 matches the select top 30 in news_guestbook_get(int).
        /// </summary>
        public string[] g_content = new string[30];
        public string[] g_name = new string[30];
        public string[] g_pic = new string[30];
        public string[] g_good = new string[30];
        public string[] g_bad = new string[30];
        public string[] g_bh = new string[30];

        /// <summary>
        /// Swaps a null argument for an empty string so every parameter built through it carries a
        /// value; non-null values pass through unchanged. Example: a null author is stored as an
        /// empty string.
        /// </summary>
        private static object sqlvalue(object value)
        {
            return value ?? "";
        }

        /// <summary>
        /// Creates a news row and stores its new identity in newid. The statement fixes hits at 0,
        /// infor at '', dig at '0' and usertete at '' for every row it adds.
        /// </summary>
        public void insert_news(string title, string time, string bigclassname, string smallclassname, string content, int hits, string author, string url, string xiangguan, string tag, string infor, string color, string smallclass, string zhaiyao, int ding, int digger, string type)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            // Each apostrophe in content becomes the literal text sqlquotemark before storage;
            // get_news and the model get_news_template turn it back. Example: it's is stored as
            // itsqlquotemarks.
            content = Regex.Replace(content, "'","sqlquotemark");
            string sql;
            // An empty or null smallclass, or type "0", picks the statement that writes '' to
            // smallclass. Example: smallclass "7" with type "0" stores ''; smallclass "7" with
            // type "1" stores "7".
            if (smallclass == "" || smallclass == null || type == "0")
            {
                // The batch runs the insert and then SELECT @@IDENTITY on the same connection, so
                // ExecuteScalar receives the identity value just generated for this row.
                sql = "insert into almetra_cms_news (title,time,bigclassname,smallclassname,content,hits,author,url,xiangguan,tag,infor,color,smallclass,zhaiyao,ding,dig,usertete) values (@title,@time,@bigclassname,@smallclassname,@content,0,@author,@url,@xiangguan,@tag,'',@color,'',@zhaiyao,@ding,'0','') SELECT  @@IDENTITY  as  'bh'";
            }
            else
            {
                sql = "insert into almetra_cms_news (title,time,bigclassname,smallclassname,content,hits,author,url,xiangguan,tag,infor,color,smallclass,zhaiyao,ding,dig,usertete) values (@title,@time,@bigclassname,@smallclassname,@content,0,@author,@url,@xiangguan,@tag,'',@color,@smallclass,@zhaiyao,@ding,'0','') SELECT  @@IDENTITY  as  'bh'";
            }
            SqlCommand cmd = new SqlCommand(sql, dbcon);
            cmd.Parameters.AddWithValue("@title", sqlvalue(title));
            // Convert.ToDateTime parses time with the current culture; an unparsable string throws
            // FormatException before any row is written, and a null string becomes
            // DateTime.MinValue.
            cmd.Parameters.AddWithValue("@time", Convert.ToDateTime(time));
            cmd.Parameters.AddWithValue("@bigclassname", sqlvalue(bigclassname));
            cmd.Parameters.AddWithValue("@smallclassname", sqlvalue(smallclassname));
            cmd.Parameters.AddWithValue("@content", sqlvalue(content));
            cmd.Parameters.AddWithValue("@author", sqlvalue(author));
            cmd.Parameters.AddWithValue("@url", sqlvalue(url));
            cmd.Parameters.AddWithValue("@xiangguan", sqlvalue(xiangguan));
            cmd.Parameters.AddWithValue("@tag", sqlvalue(tag));
            cmd.Parameters.AddWithValue("@color", sqlvalue(color));
            cmd.Parameters.AddWithValue("@smallclass", sqlvalue(smallclass));
            cmd.Parameters.AddWithValue("@zhaiyao", sqlvalue(zhaiyao));
            // Convert.ToInt16 narrows ding; a value outside -32768 to 32767 throws
            // OverflowException.
            cmd.Parameters.AddWithValue("@ding", Convert.ToInt16(ding));
            // ExecuteScalar returns the bh column of the identity result, and ToString gives its
            // text, for example "42".
            newid = cmd.ExecuteScalar().ToString();
            dbcon.Close();
        }
        /// <summary>
        /// Adds a news row with smallclass '' through SQLHelper.ExecNonQuery, taking usertete from
        /// the model; no identity is read back, so cms_news.bh keeps its previous value.
        /// </summary>
        public void insert_news_without_smallclass(almetra_cms_news cms_news)
        {
            // The marker substitution is made on the caller's object, so after the call
            // cms_news.content holds the sqlquotemark form.
            cms_news.content = Regex.Replace(cms_news.content, "'", "sqlquotemark");
            string sql = "insert into almetra_cms_news (title,time,bigclassname,smallclassname,content,hits,author,url,xiangguan,tag,infor,color,smallclass,zhaiyao,ding,dig,usertete) values (@title,@time,@bigclassname,@smallclassname,@content,0,@author,@url,@xiangguan,@tag,'',@color,'',@zhaiyao,@ding,0,@usertete) ";
            SqlParameter[] parms = {
                new SqlParameter("@title", sqlvalue(cms_news.title)),
                new SqlParameter("@time", Convert.ToDateTime(cms_news.time)),
                new SqlParameter("@bigclassname", sqlvalue(cms_news.bigclassname)),
                new SqlParameter("@smallclassname", sqlvalue(cms_news.smallclassname)),
                new SqlParameter("@content", sqlvalue(cms_news.content)),
                new SqlParameter("@author", sqlvalue(cms_news.author)),
                new SqlParameter("@url", sqlvalue(cms_news.url)),
                new SqlParameter("@xiangguan", sqlvalue(cms_news.xiangguan)),
                new SqlParameter("@tag", sqlvalue(cms_news.tag)),
                new SqlParameter("@color", sqlvalue(cms_news.color)),
                new SqlParameter("@zhaiyao", sqlvalue(cms_news.zhaiyao)),
                new SqlParameter("@ding", Convert.ToInt16(cms_news.ding)),
                new SqlParameter("@usertete", sqlvalue(cms_news.usertete))
            };
            SQLHelper.ExecNonQuery(sql, parms);
        }
        /// <summary>
        /// Same insert as insert_news_without_smallclass, except that cms_news.smallclass is
        /// written to the smallclass column.
        /// </summary>
        public void insert_news_with_smallclass(almetra_cms_news cms_news)
        {
            cms_news.content = Regex.Replace(cms_news.content, "'", "sqlquotemark");
            string sql  = "insert into almetra_cms_news (title,time,bigclassname,smallclassname,content,hits,author,url,xiangguan,tag,infor,color,smallclass,zhaiyao,ding,dig,usertete) values (@title,@time,@bigclassname,@smallclassname,@content,0,@author,@url,@xiangguan,@tag,'',@color,@smallclass,@zhaiyao,@ding,0,@usertete) ";
            SqlParameter[] parms = {
                new SqlParameter("@title", sqlvalue(cms_news.title)),
                new SqlParameter("@time", Convert.ToDateTime(cms_news.time)),
                new SqlParameter("@bigclassname", sqlvalue(cms_news.bigclassname)),
                new SqlParameter("@smallclassname", sqlvalue(cms_news.smallclassname)),
                new SqlParameter("@content", sqlvalue(cms_news.content)),
                new SqlParameter("@author", sqlvalue(cms_news.author)),
                new SqlParameter("@url", sqlvalue(cms_news.url)),
                new SqlParameter("@xiangguan", sqlvalue(cms_news.xiangguan)),
                new SqlParameter("@tag", sqlvalue(cms_news.tag)),
                new SqlParameter("@color", sqlvalue(cms_news.color)),
                new SqlParameter("@smallclass", sqlvalue(cms_news.smallclass)),
                new SqlParameter("@zhaiyao", sqlvalue(cms_news.zhaiyao)),
                new SqlParameter("@ding", Convert.ToInt16(cms_news.ding)),
                new SqlParameter("@usertete", sqlvalue(cms_news.usertete))
            };
           SQLHelper.ExecNonQuery(sql, parms);
        }
        public void insert_news_without_smallclass_returnid(almetra_cms_news cms_news)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            content = Regex.Replace(cms_news.content, "'", "sqlquotemark");
            string sql = "insert into almetra_cms_news (title,time,bigclassname,smallclassname,content,hits,author,url,xiangguan,tag,infor,color,smallclass,zhaiyao,ding,dig,usertete) values (@title,@time,@bigclassname,@smallclassname,@content,0,@author,@url,@xiangguan,@tag,'',@color,'',@zhaiyao,@ding,0,@usertete) SELECT  @@IDENTITY  as  'bh'";
            SqlCommand cmd = new SqlCommand(sql,dbcon);
            cmd.Parameters.AddWithValue("@title", sqlvalue(cms_news.title));
            cmd.Parameters.AddWithValue("@time", Convert.ToDateTime(cms_news.time));
            cmd.Parameters.AddWithValue("@bigclassname", sqlvalue(cms_news.bigclassname));
            cmd.Parameters.AddWithValue("@smallclassname", sqlvalue(cms_news.smallclassname));
            cmd.Parameters.AddWithValue("@content", sqlvalue(cms_news.content));
            cmd.Parameters.AddWithValue("@author", sqlvalue(cms_news.author));
            cmd.Parameters.AddWithValue("@url", sqlvalue(cms_news.url));
            cmd.Parameters.AddWithValue("@xiangguan", sqlvalue(cms_news.xiangguan));
            cmd.Parameters.AddWithValue("@tag", sqlvalue(cms_news.tag));
            cmd.Parameters.AddWithValue("@color", sqlvalue(cms_news.color));
            cmd.Parameters.AddWithValue("@zhaiyao", sqlvalue(cms_news.zhaiyao));
            cmd.Parameters.AddWithValue("@ding", Convert.ToInt16(cms_news.ding));
            cmd.Parameters.AddWithValue("@usertete", sqlvalue(cms_news.usertete));
            // The identity comes back as text and is parsed to int; a key beyond Int32 range would
            // make Convert throw OverflowException.
            cms_news.bh = Convert.ToInt32(cmd.ExecuteScalar().ToString());
            dbcon.Close();
        }
        /// <summary>
        /// Counterpart of insert_news_without_smallclass_returnid that also stores
        /// cms_news.smallclass and returns the key in cms_news.bh.
        /// </summary>
        public void insert_news_with_smallclass_returnid(almetra_cms_news cms_news)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            content = Regex.Replace(cms_news.content, "'", "sqlquotemark");
            string sql = "insert into almetra_cms_news (title,time,bigclassname,smallclassname,content,hits,author,url,xiangguan,tag,infor,color,smallclass,zhaiyao,ding,dig,usertete) values (@title,@time,@bigclassname,@smallclassname,@content,0,@author,@url,@xiangguan,@tag,'',@color,@smallclass,@zhaiyao,@ding,0,@usertete) SELECT  @@IDENTITY  as  'bh'";
            SqlCommand cmd = new SqlCommand(sql, dbcon);
            cmd.Parameters.AddWithValue("@title", sqlvalue(cms_news.title));
            cmd.Parameters.AddWithValue("@time", Convert.ToDateTime(cms_news.time));
            cmd.Parameters.AddWithValue("@bigclassname", sqlvalue(cms_news.bigclassname));
            cmd.Parameters.AddWithValue("@smallclassname", sqlvalue(cms_news.smallclassname));
            cmd.Parameters.AddWithValue("@content", sqlvalue(cms_news.content));
            cmd.Parameters.AddWithValue("@author", sqlvalue(cms_news.author));
            cmd.Parameters.AddWithValue("@url", sqlvalue(cms_news.url));
            cmd.Parameters.AddWithValue("@xiangguan", sqlvalue(cms_news.xiangguan));
            cmd.Parameters.AddWithValue("@tag", sqlvalue(cms_news.tag));
            cmd.Parameters.AddWithValue("@color", sqlvalue(cms_news.color));
            cmd.Parameters.AddWithValue("@smallclass", sqlvalue(cms_news.smallclass));
            cmd.Parameters.AddWithValue("@zhaiyao", sqlvalue(cms_news.zhaiyao));
            cmd.Parameters.AddWithValue("@ding", Convert.ToInt16(cms_news.ding));
            cmd.Parameters.AddWithValue("@usertete", sqlvalue(cms_news.usertete));
            cms_news.bh = Convert.ToInt32(cmd.ExecuteScalar().ToString());
            dbcon.Close();
        }
        /// <summary>
        /// Reports whether any news row carries usertete='users', the flag that user_news_passall
        /// clears.
        /// </summary>
        public Boolean usernews()
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            string sql = "select * from almetra_cms_news where usertete='users'";
            SqlDataAdapter adapter = new SqlDataAdapter(sql, dbcon);
            DataSet ds = new DataSet();
            adapter.Fill(ds, "aa");
            if (adapter.Fill(ds, "aa") > 0)
            {
                dbcon.Close();
                return true;
            }
            else
            {
                dbcon.Close();
                return false;
            }
        }
        /// <summary>
        /// Writes usertete from its last argument instead of ''; otherwise it follows the first
        /// insert_news, including the smallclass and type rule and the newid result.
        /// </summary>
        public void insert_news(string title, string time, string bigclassname, string smallclassname, string content, int hits, string author, string url, string xiangguan, string tag, string infor, string color, string smallclass, string zhaiyao, int ding, int digger, string type,string usertete)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            content = Regex.Replace(content, "'","sqlquotemark");
            string sql;
            if (smallclass == "" || smallclass == null || type == "0")
            {
                sql = "insert into almetra_cms_news (title,time,bigclassname,smallclassname,content,hits,author,url,xiangguan,tag,infor,color,smallclass,zhaiyao,ding,dig,usertete) values (@title,@time,@bigclassname,@smallclassname,@content,0,@author,@url,@xiangguan,@tag,'',@color,'',@zhaiyao,@ding,'0',@usertete) SELECT  @@IDENTITY  as  'bh'";
            }
            else
            {
                sql = "insert into almetra_cms_news (title,time,bigclassname,smallclassname,content,hits,author,url,xiangguan,tag,infor,color,smallclass,zhaiyao,ding,dig,usertete) values (@title,@time,@bigclassname,@smallclassname,@content,0,@author,@url,@xiangguan,@tag,'',@color,@smallclass,@zhaiyao,@ding,'0',@usertete) SELECT  @@IDENTITY  as  'bh'";
            }
            SqlCommand cmd = new SqlCommand(sql, dbcon);
            cmd.Parameters.AddWithValue("@title", sqlvalue(title));
            cmd.Parameters.AddWithValue("@time", sqlvalue(time));
            cmd.Parameters.AddWithValue("@bigclassname", sqlvalue(bigclassname));
            cmd.Parameters.AddWithValue("@smallclassname", sqlvalue(smallclassname));
            cmd.Parameters.AddWithValue("@content", sqlvalue(content));
            cmd.Parameters.AddWithValue("@author", sqlvalue(author));
            cmd.Parameters.AddWithValue("@url", sqlvalue(url));
            cmd.Parameters.AddWithValue("@xiangguan", sqlvalue(xiangguan));
            cmd.Parameters.AddWithValue("@tag", sqlvalue(tag));
            cmd.Parameters.AddWithValue("@color", sqlvalue(color));
            cmd.Parameters.AddWithValue("@smallclass", sqlvalue(smallclass));
            cmd.Parameters.AddWithValue("@zhaiyao", sqlvalue(zhaiyao));
            cmd.Parameters.AddWithValue("@ding", Convert.ToInt16(ding));
            cmd.Parameters.AddWithValue("@usertete", sqlvalue(usertete));
            newid = cmd.ExecuteScalar().ToString();
            dbcon.Close();
        }
        public void update_news(string strsql)
        {
        }
        /// <summary>
        /// Rewrites the editable columns of the row whose bh matches, sets smallclass to '' and
        /// resets usertete to '', so an edited row no longer counts for usernews.
        /// </summary>
        public void update_news_without_smallclass(almetra_cms_news cms_news)
        {
            string sql = "update almetra_cms_news set title=@title,bigclassname=@bigclassname,color=@color,url=@url,author=@author,time=@time,content=@content,zhaiyao=@zhaiyao,ding=@ding,smallclass='',usertete='' where bh=@bh";
            SqlParameter[] parms = {
                new SqlParameter("@title", sqlvalue(cms_news.title)),
                new SqlParameter("@bigclassname", sqlvalue(cms_news.bigclassname)),
                new SqlParameter("@color", sqlvalue(cms_news.color)),
                new SqlParameter("@url", sqlvalue(cms_news.url)),
                new SqlParameter("@author", sqlvalue(cms_news.author)),
                new SqlParameter("@time", Convert.ToDateTime(cms_news.time)),
                new SqlParameter("@content", sqlvalue(cms_news.content)),
                new SqlParameter("@zhaiyao", sqlvalue(cms_news.zhaiyao)),
                new SqlParameter("@ding", cms_news.ding),
                new SqlParameter("@bh", cms_news.bh)
            };
            SQLHelper.ExecNonQuery(sql, parms);
        }
        /// <summary>
        /// Same update, but smallclass takes cms_news.smallclass; usertete is still reset to ''.
        /// </summary>
        public void update_news_with_smallclass(almetra_cms_news cms_news)
        {
            string sql = "update almetra_cms_news set title=@title,bigclassname=@bigclassname,color=@color,url=@url,author=@author,time=@time,content=@content,zhaiyao=@zhaiyao,ding=@ding,smallclass=@smallclass,usertete='' where bh=@bh";
            SqlParameter[] parms = {
                new SqlParameter("@title", sqlvalue(cms_news.title)),
                new SqlParameter("@bigclassname", sqlvalue(cms_news.bigclassname)),
                new SqlParameter("@color", sqlvalue(cms_news.color)),
                new SqlParameter("@url", sqlvalue(cms_news.url)),
                new SqlParameter("@author", sqlvalue(cms_news.author)),
                new SqlParameter("@time", Convert.ToDateTime(cms_news.time)),
                new SqlParameter("@content", sqlvalue(cms_news.content)),
                new SqlParameter("@zhaiyao", sqlvalue(cms_news.zhaiyao)),
                new SqlParameter("@ding", cms_news.ding),
                new SqlParameter("@smallclass", sqlvalue(cms_news.smallclass)),
                new SqlParameter("@bh", cms_news.bh)
            };
            SQLHelper.ExecNonQuery(sql, parms);
        }

        /// <summary>
        /// Removes the news row first and then the gbook rows keyed by it, both on one connection;
        /// guestbook entries link to a news row through their id column.
        /// </summary>
        public void del_news(string bh)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            string sql = "delete from almetra_cms_news where bh=@bh";
            SqlCommand cmd = new SqlCommand(sql, dbcon);
            cmd.Parameters.AddWithValue("@bh", sqlvalue(bh));
            cmd.ExecuteNonQuery();
            string sql2 = "delete from almetra_cms_gbook where id=@bh";
            SqlCommand cmd2 = new SqlCommand(sql2, dbcon);
            cmd2.Parameters.AddWithValue("@bh", sqlvalue(bh));
            cmd2.ExecuteNonQuery();
            dbcon.Close();
        }
        /// <summary>
        /// Model overload of del_news, issuing the same two deletes through SQLHelper with
        /// cms_news.bh written into the SQL text inside quotes.
        /// </summary>
        public void del_news(almetra_cms_news cms_news)
        {
            string sql ="delete from almetra_cms_news where bh='"+cms_news.bh+"'";
            string sql2 ="delete from almetra_cms_gbook where id='"+cms_news.bh+"'";
            SQLHelper.ExecNonQuery(sql);
            SQLHelper.ExecNonQuery(sql2);
        }
        /// <summary>
        /// Loads one news row by bh into the instance fields. With no matching row, Rows[0] throws
        /// IndexOutOfRangeException before content, the first field read, changes, and the finally
        /// block still closes the connection.
        /// </summary>
        public void get_news(string bh)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            try
            {
                string sql = "select * from almetra_cms_news where bh=@bh";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, dbcon);
                adapter.SelectCommand.Parameters.AddWithValue("@bh", sqlvalue(bh));
                DataSet ds = new DataSet();
                adapter.Fill(ds, "aa");
                content = ds.Tables["aa"].Rows[0]["content"].ToString();
                // Restores the apostrophes that the inserts stored as sqlquotemark.
                content =Regex.Replace(content, "sqlquotemark", "'");
                // this. is needed because the parameter bh shadows the int field of the same name.
                this.bh = Convert.ToInt32(ds.Tables["aa"].Rows[0]["bh"].ToString());
                title = ds.Tables["aa"].Rows[0]["title"].ToString();
                url = ds.Tables["aa"].Rows[0]["url"].ToString();
                author = ds.Tables["aa"].Rows[0]["author"].ToString();
                time = ds.Tables["aa"].Rows[0]["time"].ToString();
                tag = ds.Tables["aa"].Rows[0]["tag"].ToString();
                xiangguan = ds.Tables["aa"].Rows[0]["xiangguan"].ToString();
                infor = ds.Tables["aa"].Rows[0]["infor"].ToString();
                smallclassname = ds.Tables["aa"].Rows[0]["smallclassname"].ToString();
                bigclassname = ds.Tables["aa"].Rows[0]["bigclassname"].ToString();
                color = ds.Tables["aa"].Rows[0]["color"].ToString();
                smallclass = ds.Tables["aa"].Rows[0]["smallclass"].ToString();
            }
            finally
            {
                dbcon.Close();
            }
        }
        /// <summary>
        /// Reads the row whose bh equals cms_news.bh into the same object, converting time,
        /// bigclassname, smallclass and ding to typed values. A NULL in bigclassname or smallclass
        /// makes Convert.ToInt32(DBNull.Value) throw InvalidCastException, and no matching row
        /// throws at Rows[0].
        /// </summary>
        public void get_news(almetra_cms_news cms_news)
        {
            string sql = "select * from almetra_cms_news where bh='" + cms_news.bh + "'";
            DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.SqlCommand, "sqlTable");
            cms_news.content = ds.Tables["sqlTable"].Rows[0]["content"].ToString();
            cms_news.content = Regex.Replace(cms_news.content, "sqlquotemark", "'");
            cms_news.bh = Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["bh"].ToString());
            cms_news.title = ds.Tables["sqlTable"].Rows[0]["title"].ToString();
            cms_news.url = ds.Tables["sqlTable"].Rows[0]["url"].ToString();
            cms_news.author = ds.Tables["sqlTable"].Rows[0]["author"].ToString();
            // time makes a round trip through its string form, and both the ToString and the parse
            // use the current culture.
            cms_news.time = Convert.ToDateTime(ds.Tables["sqlTable"].Rows[0]["time"].ToString());
            cms_news.tag = ds.Tables["sqlTable"].Rows[0]["tag"].ToString();
            cms_news.xiangguan = ds.Tables["sqlTable"].Rows[0]["xiangguan"].ToString();
            cms_news.infor = ds.Tables["sqlTable"].Rows[0]["infor"].ToString();
            cms_news.smallclassname = ds.Tables["sqlTable"].Rows[0]["smallclassname"].ToString();
            cms_news.bigclassname = Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["bigclassname"]);
            cms_news.color = ds.Tables["sqlTable"].Rows[0]["color"].ToString();
            cms_news.smallclass = Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["smallclass"]);
            cms_news.zhaiyao = ds.Tables["sqlTable"].Rows[0]["zhaiyao"].ToString();
            cms_news.ding = Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["ding"].ToString());
        }
        /// <summary>
        /// Runs the caller's full SQL text and copies its first row into the instance fields. The
        /// result must include every column read below, or the row lookup throws ArgumentException.
        /// smallclass is not refreshed here.
        /// </summary>
        public void get_news(string strsql, string type)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(strsql, dbcon);
                DataSet ds = new DataSet();
                adapter.Fill(ds, "aa");
                content = ds.Tables["aa"].Rows[0]["content"].ToString();
                content = Regex.Replace(content, "sqlquotemark", "'");
                bh = Convert.ToInt32(ds.Tables["aa"].Rows[0]["bh"].ToString());
                title = ds.Tables["aa"].Rows[0]["title"].ToString();
                url = ds.Tables["aa"].Rows[0]["url"].ToString();
                author = ds.Tables["aa"].Rows[0]["author"].ToString();
                time = ds.Tables["aa"].Rows[0]["time"].ToString();
                tag = ds.Tables["aa"].Rows[0]["tag"].ToString();
                xiangguan = ds.Tables["aa"].Rows[0]["xiangguan"].ToString();
                infor = ds.Tables["aa"].Rows[0]["infor"].ToString();
                smallclassname = ds.Tables["aa"].Rows[0]["smallclassname"].ToString();
                bigclassname = ds.Tables["aa"].Rows[0]["bigclassname"].ToString();
                color = ds.Tables["aa"].Rows[0]["color"].ToString();
            }
            finally
            {
                dbcon.Close();
            }
        }
        /// <summary>
        /// Renders the first almetra_cms_example row into template by replacing placeholder tokens
        /// with the arguments; newid fills E_num and bigclassname fills E_fenlei.
        /// </summary>
        public void get_news_template(string title, string time, string bigclassname, string smallclassname, string content, int hits, string author, string url, string xiangguan, string tag, string infor, string color, string smallclass, string zhaiyao, int ding, int digger, string newid)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            string sql = "select * from almetra_cms_example";
            SqlDataAdapter adapter = new SqlDataAdapter(sql, dbcon);
            DataSet ds = new DataSet();
            adapter.Fill(ds, "bb");
            // The first row returned is used, and the query has no ordering; an empty table throws
            // at Rows[0].
            template = ds.Tables["bb"].Rows[0]["example"].ToString();
            // Regex.Replace treats the token as a pattern and the argument as a replacement
            // string, so a $ sequence in the argument such as $0 is expanded rather than copied,
            // and a null argument throws ArgumentNullException.
            template = Regex.Replace(template, "E_title", title);
            template = Regex.Replace(template, "E_author", author);
            template = Regex.Replace(template, "E_now", time);
            template = Regex.Replace(template, "E_fenlei", bigclassname);
            // Only the zhaiyao substitution is guarded: a null zhaiyao throws
            // ArgumentNullException, which is swallowed, and E_zhaiyao stays in the text.
            try
            {
                template = Regex.Replace(template, "E_zhaiyao", zhaiyao);
            }
            catch
            {
                ;
            }
            // content is inserted as passed; this overload does no marker conversion.
            template = Regex.Replace(template, "E_content", content);
            template = Regex.Replace(template, "E_num", newid);
            dbcon.Close();
        }
        /// <summary>
        /// Uses the almetra_cms_example row with bh=1 and writes the rendered text to
        /// template.example, adding the class css under E_css and restoring apostrophes in content
        /// as it fills E_content.
        /// </summary>
        public void get_news_template(almetra_cms_news cms_news,almetra_cms_example template)
        {
            string sql = "select * from almetra_cms_example where bh=1";
            DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.SqlCommand, "sqlTable2");
            template.example = ds.Tables["sqlTable2"].Rows[0]["example"].ToString();
            template.example = Regex.Replace(template.example, "E_title",cms_news.title);
            template.example = Regex.Replace(template.example, "E_author",cms_news.author);
            // time is formatted with DateTime.ToString under the current culture.
            template.example = Regex.Replace(template.example, "E_now", cms_news.time.ToString());
            try
            {
                template.example = Regex.Replace(template.example, "E_zhaiyao", cms_news.zhaiyao);
            }
            catch
            {
                // Leaves the text as it was, so E_zhaiyao stays in place when zhaiyao is null.
                template.example = template.example;
            }
            // news_class_css_by_classnamebh receives a bigclass object whose bh is the news item's
            // bigclassname; bc.css, read next, is whatever that call leaves in it, and a null css
            // makes the following Replace throw ArgumentNullException.
            System_pageUI sp = new System_pageUI();
            almetra_cms_bigclass bc = new almetra_cms_bigclass();
            bc.bh = cms_news.bigclassname;
            sp.news_class_css_by_classnamebh(bc);
            template.example = Regex.Replace(template.example, "E_css", bc.css);
            // Markers in the stored content are turned back into apostrophes before substitution.
            template.example = Regex.Replace(template.example, "E_content", Regex.Replace(cms_news.content, "sqlquotemark", "'"));
            template.example = Regex.Replace(template.example, "E_num",cms_news.bh.ToString());
        }

        /// <summary>
        /// Adds a big class without reading back its key.
        /// </summary>
        public void news_class_insert(string bigclassname, string chinesename)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            string sql = "insert into almetra_cms_bigclass (bigclassname,chinesename) values (@bigclassname,@chinesename) ";
            SqlCommand cmd = new SqlCommand(sql, dbcon);
            cmd.Parameters.AddWithValue("@bigclassname", sqlvalue(bigclassname));
            cmd.Parameters.AddWithValue("@chinesename", sqlvalue(chinesename));
            cmd.ExecuteNonQuery();
            dbcon.Close();
        }
        public void news_class_insert(almetra_cms_bigclass cms_bigclass)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            string sql = "insert into almetra_cms_bigclass (bigclassname,chinesename) values (@bigclassname,@chinesename) SELECT  @@IDENTITY  as  'bh'";
            SqlCommand cmd = new SqlCommand(sql, dbcon);
            cmd.Parameters.AddWithValue("@bigclassname", sqlvalue(cms_bigclass.bigclassname));
            cmd.Parameters.AddWithValue("@chinesename", sqlvalue(cms_bigclass.chinesename));
            cms_bigclass.bh = Convert.ToInt32(cmd.ExecuteScalar().ToString());
            dbcon.Close();
        }

        /// <summary>
        /// Loads chinesename and class_bh from the big class with the given bh; a missing row
        /// throws at Rows[0], and the finally block closes the connection first.
        /// </summary>
        public void get_news_class(string bh)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            try
            {
                string sql = "select * from almetra_cms_bigclass where bh=@bh";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, dbcon);
                adapter.SelectCommand.Parameters.AddWithValue("@bh", sqlvalue(bh));
                DataSet ds = new DataSet();
                adapter.Fill(ds, "aa");
                chinesename = ds.Tables["aa"].Rows[0]["chinesename"].ToString();
                class_bh = ds.Tables["aa"].Rows[0]["bh"].ToString();
            }
            finally
            {
                dbcon.Close();
            }
        }
        /// <summary>
        /// Fills chinesename and css on the argument, matching the row on cms_bigclass.bh written
        /// inside quotes in the SQL text.
        /// </summary>
        public void get_news_class(almetra_cms_bigclass cms_bigclass)
        {
            string sql = "select * from almetra_cms_bigclass where bh='" + cms_bigclass.bh + "'";
           DataSet ds= SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.SqlCommand, "sqlTable");
           cms_bigclass.chinesename = ds.Tables["sqlTable"].Rows[0]["chinesename"].ToString();
           cms_bigclass.css = ds.Tables["sqlTable"].Rows[0]["css"].ToString();
        }
        /// <summary>
        /// Runs caller-supplied SQL and reads chinesename and bh from its first row.
        /// </summary>
        public void get_news_class(string strsql, string type)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            try
            {
                SqlDataAdapter adapter = new SqlDataAdapter(strsql, dbcon);
                DataSet ds = new DataSet();
                adapter.Fill(ds, "aa");
                chinesename = ds.Tables["aa"].Rows[0]["chinesename"].ToString();
                class_bh = ds.Tables["aa"].Rows[0]["bh"].ToString();
            }
            finally
            {
                dbcon.Close();
            }
        }

        /// <summary>
        /// Executes the caller's statement text as given.
        /// </summary>
        public void news_class_update(string strsql)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            SqlCommand cmd = new SqlCommand(strsql, dbcon);
            cmd.ExecuteNonQuery();
            dbcon.Close();
        }
        /// <summary>
        /// Only chinesename and css change, so bigclassname, which news rows reference, stays as it
        /// was.
        /// </summary>
        public void news_class_update(almetra_cms_bigclass cms_bigclass)
        {
            string sql = "update almetra_cms_bigclass set chinesename=@chinesename,css=@css where bh=@bh";
            SqlParameter[] parms = {
                new SqlParameter("@chinesename", sqlvalue(cms_bigclass.chinesename)),
                new SqlParameter("@css", sqlvalue(cms_bigclass.css)),
                new SqlParameter("@bh", sqlvalue(cms_bigclass.bh))
            };
            SQLHelper.ExecNonQuery(sql, parms);
        }

        /// <summary>
        /// Deletes the big class by bh and then every news row whose bigclassname equals filename.
        /// The two keys are independent, so the caller must pass the bigclassname that belongs to
        /// that bh for the news rows to match.
        /// </summary>
        public void new_class_del(string bh,string filename)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            string sql = "delete from almetra_cms_bigclass where bh=@bh";
            SqlCommand cmd = new SqlCommand(sql, dbcon);
            cmd.Parameters.AddWithValue("@bh", sqlvalue(bh));
            cmd.ExecuteNonQuery();
            string sql2 = "delete from almetra_cms_news where bigclassname=@filename";
            SqlCommand cmd2 = new SqlCommand(sql2, dbcon);
            cmd2.Parameters.AddWithValue("@filename", sqlvalue(filename));
            cmd2.ExecuteNonQuery();
            dbcon.Close();
        }
        /// <summary>
        /// Also deletes the small classes under the class. The three statements key on
        /// cms_bigclass.bh and cms_bigclass.bigclassname, so both must be set on the argument.
        /// </summary>
        public void new_class_del(almetra_cms_bigclass cms_bigclass)
        {
            string sql = "delete from almetra_cms_bigclass where bh='" + cms_bigclass.bh + "'";
            string sql2 = "delete from almetra_cms_news where bigclassname=@bigclassname";
            string sql3 = "delete from almetra_cms_smallclass where bigclassname=@bigclassname";
            SQLHelper.ExecNonQuery(sql);
            SQLHelper.ExecNonQuery(sql2, new SqlParameter("@bigclassname", sqlvalue(cms_bigclass.bigclassname)));
            SQLHelper.ExecNonQuery(sql3, new SqlParameter("@bigclassname", sqlvalue(cms_bigclass.bigclassname)));
        }

        /// <summary>
        /// Adds a small class under bigclassname; no key is read back here, while
        /// news_second_class_insert_retid does read it back.
        /// </summary>
        public void news_second_class_insert(string smallclassname, string bigclassname, string smallchinesename)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            string sql = "insert into almetra_cms_smallclass (smallclassname,bigclassname,smallchinesename) values (@smallclassname,@bigclassname,@smallchinesename) SELECT  @@IDENTITY  as  'bh'";
            SqlCommand cmd = new SqlCommand(sql, dbcon);
            cmd.Parameters.AddWithValue("@smallclassname", sqlvalue(smallclassname));
            cmd.Parameters.AddWithValue("@bigclassname", sqlvalue(bigclassname));
            cmd.Parameters.AddWithValue("@smallchinesename", sqlvalue(smallchinesename));
            cmd.ExecuteNonQuery();
            dbcon.Close();
        }
        /// <summary>
        /// Model overload that adds a small class without reading back its key.
        /// </summary>
        public void news_second_class_insert(almetra_cms_smallclass cms_smallclass)
        {
            string sql = "insert into almetra_cms_smallclass (smallclassname,bigclassname,smallchinesename) values (@smallclassname,@bigclassname,@smallchinesename)";
            SqlParameter[] parms = {
                new SqlParameter("@smallclassname", sqlvalue(cms_smallclass.smallclassname)),
                new SqlParameter("@bigclassname", sqlvalue(cms_smallclass.bigclassname)),
                new SqlParameter("@smallchinesename", sqlvalue(cms_smallclass.smallchinesename))
            };
            SQLHelper.ExecNonQuery(sql, parms);
        }
        /// <summary>
        /// Adds a small class and writes its identity into cms_smallclass.bh.
        /// </summary>
        public void news_second_class_insert_retid(almetra_cms_smallclass cms_smallclass)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            string sql = "insert into almetra_cms_smallclass (smallclassname,bigclassname,smallchinesename) values (@smallclassname,@bigclassname,@smallchinesename) SELECT  @@IDENTITY  as  'bh'";
            SqlCommand cmd = new SqlCommand(sql, dbcon);
            cmd.Parameters.AddWithValue("@smallclassname", sqlvalue(cms_smallclass.smallclassname));
            cmd.Parameters.AddWithValue("@bigclassname", sqlvalue(cms_smallclass.bigclassname));
            cmd.Parameters.AddWithValue("@smallchinesename", sqlvalue(cms_smallclass.smallchinesename));
            cms_smallclass.bh = Convert.ToInt32(cmd.ExecuteScalar().ToString());
            dbcon.Close();
        }

        /// <summary>
        /// Reads one small class into s_smallclassname and s_bh; a missing row throws after the
        /// finally block closes the connection.
        /// </summary>
        public void news_second_class_get(string bh)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            try
            {
                string sql = "select * from almetra_cms_smallclass where bh=@bh";
                SqlDataAdapter adapter = new SqlDataAdapter(sql, dbcon);
                adapter.SelectCommand.Parameters.AddWithValue("@bh", sqlvalue(bh));
                DataSet ds = new DataSet();
                adapter.Fill(ds, "aa");
                s_smallclassname = ds.Tables["aa"].Rows[0]["smallchinesename"].ToString();
                s_bh = ds.Tables["aa"].Rows[0]["bh"].ToString();
            }
            finally
            {
                dbcon.Close();
            }
        }
        /// <summary>
        /// Fills the argument from the small class whose bh matches. When no row matches, Rows[0]
        /// throws and the catch sets smallchinesename and smallclassname to "", while css keeps its
        /// previous value.
        /// </summary>
        public void news_second_class_get(almetra_cms_smallclass cms_smallclass)
        {
            string sql = "select * from almetra_cms_smallclass where bh='" + cms_smallclass.bh + "'";
            DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.SqlCommand, "sqlTable");
            try
            {
                cms_smallclass.smallchinesename = ds.Tables["sqlTable"].Rows[0]["smallchinesename"].ToString();
                cms_smallclass.smallclassname = ds.Tables["sqlTable"].Rows[0]["smallclassname"].ToString();
                cms_smallclass.css = ds.Tables["sqlTable"].Rows[0]["css"].ToString();
            }
            catch {
                cms_smallclass.smallchinesename = "";
                cms_smallclass.smallclassname = "";
            }
        }
        /// <summary>
        /// Matches on smallclassname and fills the same fields as news_second_class_get; with no
        /// match, the two names become "" and css is left unchanged.
        /// </summary>
        public void news_second_class_get_by_bigclassname(almetra_cms_smallclass cms_smallclass)
        {
            string sql = "select * from almetra_cms_smallclass where smallclassname=@smallclassname";
            DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.SqlCommand, "sqlTable", new SqlParameter("@smallclassname", sqlvalue(cms_smallclass.smallclassname)));
            try
            {
                cms_smallclass.smallchinesename = ds.Tables["sqlTable"].Rows[0]["smallchinesename"].ToString();
                cms_smallclass.smallclassname = ds.Tables["sqlTable"].Rows[0]["smallclassname"].ToString();
                cms_smallclass.css = ds.Tables["sqlTable"].Rows[0]["css"].ToString();
            }
            catch
            {
                cms_smallclass.smallchinesename = "";
                cms_smallclass.smallclassname = "";
            }
        }

        /// <summary>
        /// Deletes the small class by bh and then every news row whose smallclass column equals
        /// smallclassname; as in new_class_del, the caller supplies the two keys separately.
        /// </summary>
        public void news_second_class_del(string bh, string smallclassname)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            string sql = "delete from almetra_cms_smallclass where bh=@bh";
            SqlCommand cmd = new SqlCommand(sql, dbcon);
            cmd.Parameters.AddWithValue("@bh", sqlvalue(bh));
            cmd.ExecuteNonQuery();
            string sql2 = "delete from almetra_cms_news where smallclass=@smallclassname";
            SqlCommand cmd2 = new SqlCommand(sql2, dbcon);
            cmd2.Parameters.AddWithValue("@smallclassname", sqlvalue(smallclassname));
            cmd2.ExecuteNonQuery();
            dbcon.Close();
        }
        /// <summary>
        /// Model overload running the same two deletes, keyed on cms_smallclass.bh and
        /// cms_smallclass.smallclassname.
        /// </summary>
        public void news_second_class_del(almetra_cms_smallclass cms_smallclass)
        {
            string sql = "delete from almetra_cms_smallclass where bh='" +cms_smallclass.bh + "'";
            string sql2 = "delete from almetra_cms_news where smallclass=@smallclassname";
            SQLHelper.ExecNonQuery(sql);
            SQLHelper.ExecNonQuery(sql2, new SqlParameter("@smallclassname", sqlvalue(cms_smallclass.smallclassname)));
        }
        /// <summary>
        /// Executes the caller's statement text as given.
        /// </summary>
        public void news_second_class_update(string strsql)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            SqlCommand cmd = new SqlCommand(strsql, dbcon);
            cmd.ExecuteNonQuery();
            dbcon.Close();
        }
        /// <summary>
        /// Only smallchinesename and css change, so the smallclassname that news rows are matched
        /// on stays the same.
        /// </summary>
        public void news_second_class_update(almetra_cms_smallclass cms_smallclass)
        {
            string sql = "update almetra_cms_smallclass set smallchinesename=@smallchinesename,css=@css where bh=@bh";
            SqlParameter[] parms = {
                new SqlParameter("@smallchinesename", sqlvalue(cms_smallclass.smallchinesename)),
                new SqlParameter("@css", sqlvalue(cms_smallclass.css)),
                new SqlParameter("@bh", sqlvalue(cms_smallclass.bh))
            };
            SQLHelper.ExecNonQuery(sql, parms);
        }
        
        /// <summary>
        /// Removes one guestbook entry by its own bh, whereas del_news and news_check_del remove
        /// every entry for a news id.
        /// </summary>
        public void news_guestbook_del(string bh)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            string sql = "delete from almetra_cms_gbook where bh=@bh";
            SqlCommand cmd = new SqlCommand(sql, dbcon);
            cmd.Parameters.AddWithValue("@bh", sqlvalue(bh));
            cmd.ExecuteNonQuery();
            dbcon.Close();
        }
        public void news_guestbook_del(almetra_cms_gbook cms_gbook)
        {
            string sql = "delete from almetra_cms_gbook where bh=@bh";
            SQLHelper.ExecNonQuery(sql, new SqlParameter("@bh", sqlvalue(cms_gbook.bh)));
        }
        /// <summary>
        /// Adds a guestbook entry linked to a news row through id, with the good and bad counters
        /// starting at 0.
        /// </summary>
        public void news_guestbook_insert(string name, string content, string id, string pic)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            string sql = "insert into almetra_cms_gbook (name,content,id,pic,good,bad) values (@name,@content,@id,@pic,0,0)";
            SqlCommand cmd = new SqlCommand(sql, dbcon);
            cmd.Parameters.AddWithValue("@name", sqlvalue(name));
            cmd.Parameters.AddWithValue("@content", sqlvalue(content));
            cmd.Parameters.AddWithValue("@id", sqlvalue(id));
            cmd.Parameters.AddWithValue("@pic", sqlvalue(pic));
            cmd.ExecuteNonQuery();
            dbcon.Close();
        }
        /// <summary>
        /// Model overload; good and bad are not listed in the insert, so they take the column
        /// defaults, or NULL where none is set.
        /// </summary>
        public void news_guestbook_insert(almetra_cms_gbook cms_gbook)
        {
            string sql="insert into almetra_cms_gbook (name,content,id,pic) values (@name,@content,@id,@pic)";
            SqlParameter[] parms = {
                new SqlParameter("@name", sqlvalue(cms_gbook.name)),
                new SqlParameter("@content", sqlvalue(cms_gbook.content)),
                new SqlParameter("@id", sqlvalue(cms_gbook.id)),
                new SqlParameter("@pic", sqlvalue(cms_gbook.pic))
            };
            SQLHelper.ExecNonQuery(sql, parms);
        }

        /// <summary>
        /// Loads up to the 30 newest entries, highest bh first, for one news id into the g_ arrays
        /// and g_count. id is an int, so it enters the SQL text as digits.
        /// </summary>
        public void news_guestbook_get(int id)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            string sql = "select top 30 * from almetra_cms_gbook where id=" + id + " order by bh desc";
            SqlDataAdapter adapter = new SqlDataAdapter(sql, dbcon);
            DataSet ds = new DataSet();
            adapter.Fill(ds, "aa");
            g_count = adapter.Fill(ds, "aa");
            for (int i = 0; i < adapter.Fill(ds, "aa"); i++)
            {
                g_content[i] = ds.Tables["aa"].Rows[i]["content"].ToString();
                g_name[i] = ds.Tables["aa"].Rows[i]["name"].ToString();
                g_pic[i] = ds.Tables["aa"].Rows[i]["pic"].ToString();
                g_good[i] = ds.Tables["aa"].Rows[i]["good"].ToString();
                g_bad[i] = ds.Tables["aa"].Rows[i]["bad"].ToString();
                g_bh[i] = ds.Tables["aa"].Rows[i]["bh"].ToString();
            }
            dbcon.Close();
        }
        /// <summary>
        /// Reads the same entries but overwrites the argument on each row. Afterwards content, name
        /// and pic hold the last row read, which has the lowest bh among them; with no rows, the
        /// argument is unchanged.
        /// </summary>
        public void news_guestbook_get(almetra_cms_gbook cms_gbook)
        {
            string sql = "select top 30 * from almetra_cms_gbook where id=@id order by bh desc";
            using (SqlDataReader dr = SQLHelper.ExecReader(sql, new SqlParameter("@id", sqlvalue(cms_gbook.id))))
            {
                while (dr.Read())
                {
                    cms_gbook.content = dr["content"].ToString();
                    cms_gbook.name = dr["name"].ToString();
                    cms_gbook.pic = dr["pic"].ToString();
                }
            }
        }

        /// <summary>
        /// Stores mark + 1 into good when type is "1" and into bad for any other type, so the
        /// caller passes the current count. Example: mark 4 with type "2" sets bad to 5.
        /// </summary>
        public void news_guestbook_mark(int mark, string bh, string type)
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            string sql;
            if (type == "1")
            {
                sql = "update almetra_cms_gbook set good=@mark where bh=@bh";
            }
            else
            {
                sql = "update almetra_cms_gbook set bad=@mark where bh=@bh";
            }
            SqlCommand cmd = new SqlCommand(sql, dbcon);
            cmd.Parameters.AddWithValue("@mark", mark + 1);
            cmd.Parameters.AddWithValue("@bh", sqlvalue(bh));
            cmd.ExecuteNonQuery();
            dbcon.Close();
        }

        /// <summary>
        /// Clears usertete on every row flagged 'users', after which usernews returns false.
        /// </summary>
        public void user_news_passall()
        {
            SqlConnection dbcon = db.CreateConnection();
            dbcon.Open();
            string sql = "update almetra_cms_news set usertete='' where usertete='users'";
            SqlCommand cmd = new SqlCommand(sql, dbcon);
            cmd.ExecuteNonQuery();
            dbcon.Close();
        }
        /// <summary>
        /// Same statement, run through SQLHelper.
        /// </summary>
        public void user_news_passall(almetra_cms_news news)
        {
            string sql = "update almetra_cms_news set usertete='' where usertete='users'";
            SQLHelper.ExecNonQuery(sql);
        }

        /// <summary>
        /// Removes every guestbook entry for one news id, which are the same rows that del_news
        /// removes along with the news item.
        /// </summary>
        public void news_check_del(almetra_cms_gbook gbook)
        {
            string sql = "delete from almetra_cms_gbook where id=@id";
            SQLHelper.ExecNonQuery(sql, new SqlParameter("@id", sqlvalue(gbook.id)));
        }

        /// <summary>
        /// Reads fastchoose and myassignment for one admin name; no matching row throws at Rows[0].
        /// </summary>
        public void system_head(almetra_cms_system system)
        {
            string sql = "select * from almetra_cms_system where adminname=@adminname";
            DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.SqlCommand, "sqlTable", new SqlParameter("@adminname", sqlvalue(system.adminname)));
            system.fastchoose = ds.Tables["sqlTable"].Rows[0]["fastchoose"].ToString();
            system.myassignment = ds.Tables["sqlTable"].Rows[0]["myassignment"].ToString();
        }
        /// <summary>
        /// Changes only myassignment for the admin; an unknown adminname matches no row.
        /// </summary>
        public void system_assignment_insert(almetra_cms_system system)
        {
            string sql = "update almetra_cms_system set myassignment=@myassignment where adminname=@adminname";
            SqlParameter[] parms = {
                new SqlParameter("@myassignment", sqlvalue(system.myassignment)),
                new SqlParameter("@adminname", sqlvalue(system.adminname))
            };
            SQLHelper.ExecNonQuery(sql, parms);
        }
        /// <summary>
        /// Changes only fastchoose for the admin; an unknown adminname matches no row.
        /// </summary>
        public void system_pages_insert(almetra_cms_system system)
        {
            string sql = "update almetra_cms_system set fastchoose=@fastchoose where adminname=@adminname";
            SqlParameter[] parms = {
                new SqlParameter("@fastchoose", sqlvalue(system.fastchoose)),
                new SqlParameter("@adminname", sqlvalue(system.adminname))
            };
            SQLHelper.ExecNonQuery(sql, parms);
        }
        /// <summary>
        /// Sums hits over all news rows into news.hits. On an empty table SUM returns NULL, and
        /// Convert.ToInt32(DBNull.Value) throws InvalidCastException, a case that get_class_hits
        /// catches.
        /// </summary>
        public void get_class_all_hits(almetra_cms_news news)
        {
            string sql = "select sum(hits) as sum from almetra_cms_news";
            DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.SqlCommand, "sqlTable");
            news.hits = Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["sum"]);
        }
        /// <summary>
        /// Same sum restricted to one bigclassname, which is written into the SQL text inside
        /// quotes.
        /// </summary>
        public void get_class_hits(almetra_cms_news news)
        {
            string sql = "select sum(hits) as sum from almetra_cms_news where bigclassname='" + news.bigclassname + "'";
            DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.SqlCommand, "sqlTable");
            // A class with no news gives a NULL sum; the conversion throws and the catch reports
            // 0. Example: no rows for the class gives news.hits = 0.
            try
            {
                news.hits = Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["sum"]);
            }
            catch {
                news.hits = 0;
            }
        }
    }
}
