/*
 * Reads and writes rows of the almetra_cms_gonggao table: insert, update by bh, delete by bh and
 * fetch by bh. Each operation comes in two forms: one takes loose strings and opens its own
 * SqlConnection from db.CreateConnection, the other takes an almetra_cms_gonggao model and hands a
 * parameter array to SQLHelper. The string form of gonggao_get stores the fetched row in this
 * instance's public fields, while the model form writes it back into the passed model, converting
 * time to DateTime and bh to int. All statements bind values as named parameters instead of
 * building them into the SQL text.
 */
using System;
using System.Data;
using System.Web;

using System.Data.SqlClient;

namespace Privirix.SystemCms
{
    public class gonggao_system_api : ISystemBase.ISystemCms_Gonggao
    {
        /// <summary>
        /// These public fields are filled only by gonggao_get(string); insert, update and delete
        /// take their values from arguments and never read them.
        /// </summary>
        public string title;
        public string time;
        public string content;
        public string pic;
        public string url;
        /// <summary>
        /// Key column matched by the where clauses of delete, update and get.
        /// </summary>
        public string bh;

        public gonggao_system_api()
        {


        }
        /**
         * 新增
         * 
         * @param title,time,content,pic,url
         * @return void
         */
        public void gonggao_insert(string title, string time, string content, string pic, string url)
        {
            // 连接数据库
            SqlConnection con = Privirix.SystemBase.db.CreateConnection();
            con.Open();

            string sqlstr = "insert into almetra_cms_gonggao (title,time,content,pic,url) values (@title,@time,@content,@pic,@url)";
            SqlCommand comm = new SqlCommand(sqlstr, con);
            // A null argument becomes an empty string, so the column receives "" rather than
            // DBNull; AddWithValue infers the parameter type from the .NET string.
            comm.Parameters.AddWithValue("@title", title ?? "");
            comm.Parameters.AddWithValue("@time", time ?? "");
            comm.Parameters.AddWithValue("@content", content ?? "");
            comm.Parameters.AddWithValue("@pic", pic ?? "");
            comm.Parameters.AddWithValue("@url", url ?? "");
            comm.ExecuteNonQuery();

            con.Close();

        }
        /**
         * 新增
         * 
         * @param cms_gonggao公告类
         * @return void
         */
        public void gonggao_insert(Privirix.SystemCmsModel.almetra_cms_gonggao cms_gonggao)
        {
            string sqlstr = "insert into almetra_cms_gonggao (title,time,content,pic,url) values (@title,@time,@content,@pic,@url)";
            Privirix.SystemBase.SQLHelper.ExecNonQuery(sqlstr, new SqlParameter[] {
                new SqlParameter("@title", cms_gonggao.title ?? ""),
                new SqlParameter("@time", cms_gonggao.time),
                new SqlParameter("@content", cms_gonggao.content ?? ""),
                new SqlParameter("@pic", cms_gonggao.pic ?? ""),
                new SqlParameter("@url", cms_gonggao.url ?? "")
            });
        }
        /**
         * 删除
         * 
         * @param bh
         * @return void
         */
        public void gonggao_del(string bh)
        {
            // 连接数据库
            SqlConnection con = Privirix.SystemBase.db.CreateConnection();
            con.Open();

            string sqlstr = "delete from almetra_cms_gonggao where bh=@bh";
            SqlCommand comm = new SqlCommand(sqlstr, con);
            // A null bh is bound as "" before the delete runs.
            comm.Parameters.AddWithValue("@bh", bh ?? "");
            comm.ExecuteNonQuery();

            con.Close();
        }
        /**
         * 删除
         * 
         * @param cms_gonggao公告类
         * @return void
         */
        public void gonggao_del(Privirix.SystemCmsModel.almetra_cms_gonggao cms_gonggao)
        {
            string sqlstr = "delete from almetra_cms_gonggao where bh=@bh";
            // Deletes whatever row has the model's bh, e.g. 5 removes the row with bh 5; when
            // nothing matches, no row changes and the affected-row count is ignored.
            Privirix.SystemBase.SQLHelper.ExecNonQuery(sqlstr, new SqlParameter[] { new SqlParameter("@bh", cms_gonggao.bh) });
        }
        /**
         * 修改
         * 
         * @param title,time,content,pic,url,bh
         * @return void
         */
        public void gonggao_update(string title, string time, string content, string pic, string url, string bh)
        {
            // 连接数据库
            SqlConnection con = Privirix.SystemBase.db.CreateConnection();
            con.Open();

            // All five columns are overwritten, so the caller must pass every value, not only the
            // changed ones; any null is stored as "".
            string sqlstr = "update almetra_cms_gonggao set title=@title,time=@time,content=@content,pic=@pic,url=@url where bh=@bh";
            SqlCommand comm = new SqlCommand(sqlstr, con);
            comm.Parameters.AddWithValue("@title", title ?? "");
            comm.Parameters.AddWithValue("@time", time ?? "");
            comm.Parameters.AddWithValue("@content", content ?? "");
            comm.Parameters.AddWithValue("@pic", pic ?? "");
            comm.Parameters.AddWithValue("@url", url ?? "");
            comm.Parameters.AddWithValue("@bh", bh ?? "");
            comm.ExecuteNonQuery();

            con.Close();
        }
        /**
         * 修改
         * 
         * @param cms_gonggao公告类
         * @return void
         */
        public void gonggao_update(Privirix.SystemCmsModel.almetra_cms_gonggao cms_gonggao)
        {
            string sqlstr = "update almetra_cms_gonggao set title=@title,time=@time,content=@content,pic=@pic,url=@url where bh=@bh";
            Privirix.SystemBase.SQLHelper.ExecNonQuery(sqlstr, new SqlParameter[] {
                new SqlParameter("@title", cms_gonggao.title ?? ""),
                new SqlParameter("@time", cms_gonggao.time),
                new SqlParameter("@content", cms_gonggao.content ?? ""),
                new SqlParameter("@pic", cms_gonggao.pic ?? ""),
                new SqlParameter("@url", cms_gonggao.url ?? ""),
                new SqlParameter("@bh", cms_gonggao.bh)
            });
        }
        /**
         * 根据编号查询
         * 
         * @param bh
         * @return void
         */
        public void gonggao_get(string bh)
        {
            // 连接数据库
            SqlConnection con = Privirix.SystemBase.db.CreateConnection();
            con.Open();
            // The finally block closes the connection even when reading Rows[0] below throws.
            try
            {

                string sqlstr = "select * from almetra_cms_gonggao where bh=@bh";
                SqlDataAdapter dataadapter = new SqlDataAdapter(sqlstr, con);
                dataadapter.SelectCommand.Parameters.AddWithValue("@bh", bh ?? "");
                DataSet dataset = new DataSet();
                // "aa" names the DataTable so it can be read back by that name below.
                dataadapter.Fill(dataset, "aa");

                // Rows[0] assumes bh matched a row; with zero rows an IndexOutOfRangeException is
                // thrown, and with several only the first is used. ToString turns DBNull into "".
                this.title = dataset.Tables["aa"].Rows[0]["title"].ToString();
                this.time = dataset.Tables["aa"].Rows[0]["time"].ToString();
                this.content = dataset.Tables["aa"].Rows[0]["content"].ToString();
                this.pic = dataset.Tables["aa"].Rows[0]["pic"].ToString();
                this.url = dataset.Tables["aa"].Rows[0]["url"].ToString();
                this.bh = dataset.Tables["aa"].Rows[0]["bh"].ToString();
            

            }
            finally
            {
                con.Close();
            }
        }
        /**
         * 根据编号查询
         * 
         * @param cms_gonggao公告类
         * @return void
         */
        public void gonggao_get(Privirix.SystemCmsModel.almetra_cms_gonggao cms_gonggao)
        {
            string sqlstr = "select * from almetra_cms_gonggao where bh=@bh";
            // "sqlTable" is the name under which the result table is read back below.
            DataSet dataset = Privirix.SystemBase.SQLHelper.DataAdapter(sqlstr, SystemBase.SQLHelper.SDACmd.NULL, "sqlTable", new SqlParameter[] { new SqlParameter("@bh", cms_gonggao.bh) });

            cms_gonggao.title = dataset.Tables["sqlTable"].Rows[0]["title"].ToString();
            // time goes through ToString and then Convert.ToDateTime, so an empty or DBNull value
            // gives "" and Convert.ToDateTime throws a FormatException.
            cms_gonggao.time = Convert.ToDateTime(dataset.Tables["sqlTable"].Rows[0]["time"].ToString());
            cms_gonggao.content = dataset.Tables["sqlTable"].Rows[0]["content"].ToString();
            cms_gonggao.pic = dataset.Tables["sqlTable"].Rows[0]["pic"].ToString();
            cms_gonggao.url = dataset.Tables["sqlTable"].Rows[0]["url"].ToString();
            // bh is parsed back to int from the same first row; no matching row makes Rows[0]
            // throw.
            cms_gonggao.bh = Convert.ToInt32(dataset.Tables["sqlTable"].Rows[0]["bh"].ToString());
        }
    }
}
