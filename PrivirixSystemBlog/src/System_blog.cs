/*
 * Reads, checks, creates and updates a user's row in almetra_blog_information, keyed by username.
 * Each operation comes in two forms. One opens its own SqlConnection from db and keeps loaded
 * values as strings in this instance's public fields. The other goes through SQLHelper and reads
 * or writes an almetra_blog_information object. Text parameters pass through DbText, so a null
 * becomes an empty string. Update paths HTML-escape the title with Format and read paths unescape
 * it, while the insert paths store the title through DbText alone.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Privirix.SystemBase;
using Privirix.ISystemBase;
using System.Text.RegularExpressions;
using Privirix.SystemBlogModel;

namespace Privirix.SystemBlog
{
    /// <summary>
    /// Each call to a string-keyed reader overwrites the public fields, so an instance reused for
    /// several users holds only the values from the last successful load.
    /// </summary>
    public class System_blog : ISystemBlog_SystemBlog
    {

        /// <summary>
        /// css through top_logo_show, except time, are set by get_blog_information(string) from the
        /// column of the same name via ToString(). Numeric and date columns therefore arrive as
        /// text, e.g. a number column holding 10 becomes "10".
        /// </summary>
        public string css;
        public string title;
        public string infor;
        public string gonggao;
        public string friend;
        public string opentime;
        public string time;
        public string number;
        public string sideshow;
        public string gbook_number;
        public string left_cut;
        public string top_logo_show;
        /// <summary>
        /// Set only by get_blog_information(string, string), from the bh column of the first joined
        /// row, and left unchanged when that lookup finds nothing.
        /// </summary>
        public string blog_id;

        public System_blog()
        { }

        /// <summary>
        /// 取得博客信息
        /// </summary>
        /// <param name="username">用户名</param>
        public void get_blog_information(string username)
        {
            // The connection is opened before the try, so a failure to open escapes without
            // reaching the finally. Once it is open, the finally closes it even when a read below
            // throws.
            SqlConnection conn = db.CreateConnection();
            conn.Open();

            try
            {
                string strsql = "select * from almetra_blog_information where username=@username";
                SqlCommand cmd = new SqlCommand(strsql, conn);
                SqlDataAdapter myda = new SqlDataAdapter(strsql, conn);
                myda.SelectCommand.Parameters.AddWithValue("@username", DbText(username));
                DataSet ds = new DataSet();
                // The result table is named aa and every read below takes Rows[0]. When no blog
                // matches the username, the first Rows[0] throws IndexOutOfRangeException before
                // any field is assigned, so all fields keep their earlier values.
                myda.Fill(ds, "aa");

                //风格变量
                css = ds.Tables["aa"].Rows[0]["css"].ToString();

                //标题变量
                title = ds.Tables["aa"].Rows[0]["title"].ToString();
                // Every replacement made by Format is turned back here (&amp; last), so a title read
                // and saved again is stored the same, e.g. a saved "A&amp;B" reads back as "A&B".
                title = title.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&qapos;", "'").Replace("&quot;", "\"").Replace("&amp;", "&");//显示’特殊字符

                //签名变量
                infor = ds.Tables["aa"].Rows[0]["infor"].ToString();

                //公告变量
                gonggao = ds.Tables["aa"].Rows[0]["gonggao"].ToString();

                //友情链接变量
                friend = ds.Tables["aa"].Rows[0]["friend"].ToString();

                //创建时间变量
                opentime = ds.Tables["aa"].Rows[0]["opentime"].ToString();

                //显示日志数量
                number = ds.Tables["aa"].Rows[0]["number"].ToString();

                //显示侧栏内容
                sideshow = ds.Tables["aa"].Rows[0]["sideshow"].ToString();

                //显示留言数量
                gbook_number = ds.Tables["aa"].Rows[0]["gbook_number"].ToString();

                //日志截断
                left_cut = ds.Tables["aa"].Rows[0]["left_cut"].ToString();

                //是否显示用户Logo
                top_logo_show = ds.Tables["aa"].Rows[0]["top_logo_show"].ToString();
            }
            finally
            {
                conn.Close();
            }
        }
        /// <summary>
        /// 取得博客信息
        /// </summary>
        /// <param name="blog_info">博客信息</param>
        public void get_blog_information(almetra_blog_information blog_info)
        {
            string strsql = "select * from almetra_blog_information where username=@username";
            // SQLHelper fills a table named sqlTable, and a missing row makes Rows[0] throw before
            // blog_info is touched. Unlike the string overload, the reads below cast columns to
            // DateTime and int and also load mail. A NULL column arrives as DBNull, so its cast
            // throws InvalidCastException.
            DataSet ds = SQLHelper.DataAdapter(strsql, SQLHelper.SDACmd.Text, "sqlTable", new SqlParameter[] { new SqlParameter("@username", DbText(blog_info.username)) });

            //风格变量
            blog_info.css = ds.Tables["sqlTable"].Rows[0]["css"].ToString();

            //标题变量
            blog_info.title = ds.Tables["sqlTable"].Rows[0]["title"].ToString();
            // This reverses every replacement made by Format ("&amp;" last), so the update paths,
            // which escape the title again, store the same text.
            blog_info.title = blog_info.title.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&qapos;", "'").Replace("&quot;", "\"").Replace("&amp;", "&");//显示’特殊字符

            //签名变量
            blog_info.infor = ds.Tables["sqlTable"].Rows[0]["infor"].ToString();

            //公告变量
            blog_info.gonggao = ds.Tables["sqlTable"].Rows[0]["gonggao"].ToString();

            //友情链接变量
            blog_info.friend = ds.Tables["sqlTable"].Rows[0]["friend"].ToString();

            //创建时间变量
            blog_info.opentime = (DateTime)ds.Tables["sqlTable"].Rows[0]["opentime"];

            //显示日志数量
            blog_info.number = (int)ds.Tables["sqlTable"].Rows[0]["number"];

            //显示侧栏内容
            blog_info.sideshow = (int)ds.Tables["sqlTable"].Rows[0]["sideshow"];

            //显示留言数量
            blog_info.gbook_number = (int)ds.Tables["sqlTable"].Rows[0]["gbook_number"];

            //日志截断
            blog_info.left_cut = (int)ds.Tables["sqlTable"].Rows[0]["left_cut"];

            //是否显示用户Logo
            blog_info.top_logo_show = (int)ds.Tables["sqlTable"].Rows[0]["top_logo_show"];

            //是否接收留言邮件提醒
            blog_info.mail = (int)ds.Tables["sqlTable"].Rows[0]["mail"];
        }
        /// <summary>
        /// 取得博客信息
        /// </summary>
        /// <param name="username">用户名</param>
        public bool get_blog_information(string username,string type)
        {
            SqlConnection conn = db.CreateConnection();
            conn.Open();

            // The join with almetra_cms_usertete means a blog only counts when a matching user row
            // also exists under the same name.
            string strsql = "select * from almetra_blog_information,almetra_cms_usertete where almetra_blog_information.username=@username and almetra_blog_information.username=almetra_cms_usertete.name";
            SqlCommand cmd = new SqlCommand(strsql, conn);
            SqlDataAdapter myda = new SqlDataAdapter(strsql, conn);
            myda.SelectCommand.Parameters.AddWithValue("@username", DbText(username));
            DataSet ds = new DataSet();
            myda.Fill(ds, "aa");
            // Fill returns how many rows it added to aa. More than zero means the joined query
            // matched, row 0 supplies blog_id and the method returns true. Otherwise it returns
            // false with blog_id untouched.
            if (myda.Fill(ds, "aa") > 0)
            {
                blog_id = ds.Tables["aa"].Rows[0]["bh"].ToString();

                conn.Close();
                return true;
            }
            else
            {
                conn.Close();
                return false;
            }
        }
        /// <summary>
        /// 判断用户是否拥有博客
        /// </summary>
        /// <param name="blog_info">博客信息</param>
        public bool BoolBlogInfo(almetra_blog_information blog_info)
        {
            string strsql = "select * from almetra_blog_information,almetra_cms_usertete where almetra_blog_information.username=@username and almetra_blog_information.username=almetra_cms_usertete.name";
            // The using block disposes the reader on both return paths. One readable row is enough
            // for true, and no column is ever read.
            using (SqlDataReader dr = SQLHelper.ExecReader(strsql, new SqlParameter[] { new SqlParameter("@username", DbText(blog_info.username)) }))
            {
                if (dr.Read())
                {
                    return true;
                }
                else
                {
                    return false;

                }
            }
        }
        /// <summary>
        /// 创建一个新的博客
        /// </summary>
        /// <param name="title">博客标题</param>
        /// <param name="username">用户名</param>
        public void new_blog(string title, string username, string css, string infor, string gonggao, string opentime)
        {
            SqlConnection conn = db.CreateConnection();
            conn.Open();
            // New blogs get fixed defaults: number 10, left_cut 1500, sideshow 20, gbook_number
            // 30, guestbook_number 10, hits 0, top_logo_show 0, mail 0, and an empty friend list.
            string sql1 = "insert into almetra_blog_information (title,username,css,infor,number,left_cut,gonggao,opentime,friend,sideshow,gbook_number,guestbook_number,hits,top_logo_show,mail) values (@title,@username,@css,@infor,'10','1500',@gonggao,@opentime,'','20','30','10','0','0','0')";
            SqlCommand cmd1 = new SqlCommand(sql1, conn);
            // Every value here goes through DbText only, so the title is stored unescaped, unlike
            // the update paths that pass it through Format. opentime is sent as text, and SQL
            // Server converts it to the column type.
            cmd1.Parameters.AddWithValue("@title", DbText(title));
            cmd1.Parameters.AddWithValue("@username", DbText(username));
            cmd1.Parameters.AddWithValue("@css", DbText(css));
            cmd1.Parameters.AddWithValue("@infor", DbText(infor));
            cmd1.Parameters.AddWithValue("@gonggao", DbText(gonggao));
            cmd1.Parameters.AddWithValue("@opentime", DbText(opentime));
            cmd1.ExecuteNonQuery();
            conn.Close();
        }

        /// <summary>
        /// 创建一个新的博客
        /// </summary>
        /// <param name="blog_info">博客信息</param>
        public void new_blog(almetra_blog_information blog_info)
        {
            string sql1 = "insert into almetra_blog_information (title,username,css,infor,number,left_cut,gonggao,opentime,friend,sideshow,gbook_number,guestbook_number,hits,top_logo_show,mail) values (@title,@username,@css,@infor,'10','1500',@gonggao,@opentime,'','20','30','10','0','0','0')";
            // Same insert and defaults as the string overload, but opentime is passed as the
            // model's own value rather than as text.
            SQLHelper.ExecNonQuery(sql1, new SqlParameter[]
            {
                new SqlParameter("@title", DbText(blog_info.title)),
                new SqlParameter("@username", DbText(blog_info.username)),
                new SqlParameter("@css", DbText(blog_info.css)),
                new SqlParameter("@infor", DbText(blog_info.infor)),
                new SqlParameter("@gonggao", DbText(blog_info.gonggao)),
                new SqlParameter("@opentime", blog_info.opentime)
            });
        }

        /// <summary>
        /// 更新博客信息
        /// </summary>
        /// <param name="title">博客标题</param>
        /// <param name="username">用户名</param>
        public void update_blog_information(string css, string title, string infor, string gonggao, string friend, string opentime, string time, string number, string sideshow, string gbook_number, string left_cut, string top_logo_show, string username)
        {
            SqlConnection conn = db.CreateConnection();
            conn.Open();
            // Only the listed columns change, so opentime, mail, hits and guestbook_number keep
            // their stored values. A username with no row updates nothing and raises no error.
            string sql1 = "update almetra_blog_information set title=@title,css=@css,infor=@infor,number=@number,left_cut=@left_cut,friend=@friend,sideshow=@sideshow,gbook_number=@gbook_number, gonggao=@gonggao,top_logo_show=@top_logo_show where username=@username";
            SqlCommand cmd1 = new SqlCommand(sql1, conn);
            cmd1.Parameters.AddWithValue("@title", Format(title));
            cmd1.Parameters.AddWithValue("@css", DbText(css));
            cmd1.Parameters.AddWithValue("@infor", DbText(infor));
            // Convert.ToInt16 maps a null string to 0 and throws FormatException for non-numeric
            // text such as "ten". It throws OverflowException outside -32768..32767, e.g. a
            // left_cut of "40000".
            cmd1.Parameters.AddWithValue("@number", Convert.ToInt16(number));
            cmd1.Parameters.AddWithValue("@left_cut", Convert.ToInt16(left_cut));
            cmd1.Parameters.AddWithValue("@friend", DbText(friend));
            cmd1.Parameters.AddWithValue("@sideshow", Convert.ToInt16(sideshow));
            cmd1.Parameters.AddWithValue("@gbook_number", Convert.ToInt16(gbook_number));
            cmd1.Parameters.AddWithValue("@gonggao", DbText(gonggao));
            // top_logo_show is sent as text through DbText instead of being converted to a number
            // like the other display settings.
            cmd1.Parameters.AddWithValue("@top_logo_show", DbText(top_logo_show));
            cmd1.Parameters.AddWithValue("@username", DbText(username));
            cmd1.ExecuteNonQuery();
            conn.Close();
        }

        /// <summary>
        /// 更新博客信息
        /// </summary>
        /// <param name="blog_info">博客信息</param>
        public void update_blog_information(almetra_blog_information blog_info)
        {
            // Same columns as the string overload, plus mail.
            string sql1 = 
                "update almetra_blog_information set " +
                "title=@title" +
                ",css=@css" + 
                ",infor=@infor" + 
                ",number=@number" + 
                ",left_cut=@left_cut" + 
                ",friend=@friend" + 
                ",sideshow=@sideshow" + 
                ",gbook_number=@gbook_number" + 
                ", gonggao=@gonggao" + 
                ",top_logo_show=@top_logo_show" + 
                ",mail=@mail" + 
                " where username=@username";
            // Numeric model values go through Convert.ToInt16, so a value above 32767 throws
            // OverflowException while the parameter array is built, before any command runs.
            // top_logo_show and mail are passed unconverted.
            SQLHelper.ExecNonQuery(sql1, new SqlParameter[]
            {
                new SqlParameter("@title", Format(blog_info.title)),
                new SqlParameter("@css", DbText(blog_info.css)),
                new SqlParameter("@infor", DbText(blog_info.infor)),
                new SqlParameter("@number", Convert.ToInt16(blog_info.number)),
                new SqlParameter("@left_cut", Convert.ToInt16(blog_info.left_cut)),
                new SqlParameter("@friend", DbText(blog_info.friend)),
                new SqlParameter("@sideshow", Convert.ToInt16(blog_info.sideshow)),
                new SqlParameter("@gbook_number", Convert.ToInt16(blog_info.gbook_number)),
                new SqlParameter("@gonggao", DbText(blog_info.gonggao)),
                new SqlParameter("@top_logo_show", blog_info.top_logo_show),
                new SqlParameter("@mail", blog_info.mail),
                new SqlParameter("@username", DbText(blog_info.username))
            });
        }

        /// <summary>
        /// Escapes &amp;, double quote, apostrophe, &lt; and &gt; and returns the result, and
        /// input.ToString() throws NullReferenceException for null. The ampersand has to be
        /// replaced first: if it came last, "&lt;" would become "&amp;lt;" and then "&amp;amp;lt;".
        /// For example, Tom's &lt;b&gt; becomes Tom&amp;qapos;s &amp;lt;b&amp;gt;.
        /// </summary>
        public string Format(Object input)
        {
            //1.Convert object data to string
            string s = input.ToString();

            //2.Convert illegal input
            s = s.Replace("&", "&amp;");
            s = s.Replace("\"", "&quot;");
            // The apostrophe becomes &qapos;, the exact token the readers turn back into ', so
            // both sides must change together to keep titles round-tripping.
            s = s.Replace("'", "&qapos;");
            s = s.Replace("<", "&lt;");
            s = s.Replace(">", "&gt;");

            return s;
        } 

        /// <summary>
        /// Turns null into an empty string so every text parameter carries a value. ADO.NET treats
        /// a parameter whose value is null as not supplied and the command fails.
        /// </summary>
        private static object DbText(string value)
        {
            return value ?? string.Empty;
        }
        
    }
}
