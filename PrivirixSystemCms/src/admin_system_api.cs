/*
 * Manages administrator accounts in almetra_cms_admin. The string overloads open their own
 * connection, and get_admin copies the row into this object's public fields. The almetra_cms_admin
 * overloads use SQLHelper and also keep one almetra_cms_system row per admin, keyed by name:
 * insert_admin creates it, update_admin renames it and del_admin removes it. Inserts and updates
 * hash the password with FormsAuthentication's MD5 helper, so callers pass plain text.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Web.Security;
using Privirix.SystemCmsModel;
using Privirix.SystemBase;


namespace Privirix.SystemCms
{
    public class admin_system_api:ISystemBase.ISystemCms_Admin
    {
        /// <summary>
        /// Filled by get_admin(String), with password holding the stored hash;
        /// insert_admin(almetra_cms_admin) also overwrites password with the hash it computes.
        /// </summary>
        public string name;
        public string password;
        public string bh;
        /// <summary>
        /// 向数据库中插入新的管理员.
        /// </summary>
        /// <param name="message">name,password,quanxian为三个String类型的参数，分别代表管理员的用户名、密码以及权限</param>
        public void insert_admin(String name,String password,String quanxian)
        {
            SqlConnection sqlconn = db.CreateConnection();
            sqlconn.Open();
            //将用户输入的密码进行哈希运算，运算后的结果为128bit的十六进制数字
            password = FormsAuthentication.HashPasswordForStoringInConfigFile(password,"MD5");
            String strsql = "insert into almetra_cms_admin (name,password,quanxian) values (@name,@password,@quanxian)";
            SqlCommand com = new SqlCommand(strsql, sqlconn);
            com.Parameters.Add(sql_param("@name", name));
            com.Parameters.Add(sql_param("@password", password));
            com.Parameters.Add(sql_param("@quanxian", quanxian));
            com.ExecuteNonQuery();
            sqlconn.Close();
        }

        /// <summary>
        /// 插入新的管理员
        /// </summary>
        public int insert_admin(almetra_cms_admin admin)
        {
            // The hash goes into this object's password field, not into admin, so admin.password
            // still holds the plain text after the call.
            password = FormsAuthentication.HashPasswordForStoringInConfigFile(admin.password, "MD5");
            String strsql = "insert into almetra_cms_admin (name,password,quanxian) values (@name,@password,@quanxian)";
            // Each new admin gets a settings row with fixed default fastchoose and myassignment
            // text, linked to the account only through adminname = admin.name.
            String systemsql = "insert into almetra_cms_system (fastchoose,myassignment,adminname) values('新闻管理,news_manage.aspx,下载管理,downloads_manage.aspx,评论管理,guestbook_manage.aspx,','我的计划任务',@adminname)";
            int rows = SQLHelper.ExecNonQuery(strsql, sql_param("@name", admin.name), sql_param("@password", password), sql_param("@quanxian", admin.quanxian));
            SQLHelper.ExecNonQuery(systemsql, sql_param("@adminname", admin.name));
            // Only the admin insert's row count is returned; the settings insert's count is not.
            return rows;
        }


        /// <summary>
        /// 修改管理员信息.
        /// </summary>
        /// <param name="message">name,password,bh,quanxian为四个String类型的参数，分别代表修改的管理员的用户名、密码、编号和权限</param>
        public void update_admin(String name,String password,String bh,String quanxian)
        {
            SqlConnection sqlconn = db.CreateConnection();
            sqlconn.Open();
            String strsql = "update almetra_cms_admin set name=@name,password=@password,quanxian=@quanxian where bh=@bh";
            SqlCommand com = new SqlCommand(strsql, sqlconn);
            com.Parameters.Add(sql_param("@name", name));
            // The password is hashed on every update, so the caller must pass the plain password
            // even when it is unchanged; passing the stored hash would replace it with a hash of
            // that hash.
            com.Parameters.Add(sql_param("@password", FormsAuthentication.HashPasswordForStoringInConfigFile(password,"MD5")));
            com.Parameters.Add(sql_param("@quanxian", quanxian));
            com.Parameters.Add(sql_param("@bh", bh));
            com.ExecuteNonQuery();
            sqlconn.Close();
        }

        /// <summary>
        /// 更新管理员
        /// </summary>
        public void update_admin(almetra_cms_admin admin,almetra_cms_system system)
        {
            String strsql = "update almetra_cms_admin set name=@name,password=@password,quanxian=@quanxian where bh=@bh";
            String systemsql = "update almetra_cms_system set adminname=@adminname where adminname=@oldadminname";
            SQLHelper.ExecNonQuery(strsql, sql_param("@name", admin.name), sql_param("@password", FormsAuthentication.HashPasswordForStoringInConfigFile(admin.password, "MD5")), sql_param("@quanxian", admin.quanxian), sql_param("@bh", admin.bh));
            // The settings row is renamed from system.adminname to admin.name, so system.adminname
            // must hold the name before the change; otherwise the admin row changes while the
            // settings row keeps the old name.
            SQLHelper.ExecNonQuery(systemsql, sql_param("@adminname", admin.name), sql_param("@oldadminname", system.adminname));
        }
        /// <summary>
        /// 向数据库中删除指定编号的管理员
        /// </summary>
        /// <param name="message">bh为指定被删除管理员的编号</param>
        public void del_admin(String bh)
        {
            SqlConnection sqlconn = db.CreateConnection();
            sqlconn.Open();
            // Only the admin row is deleted; its almetra_cms_system row stays, unlike in the model
            // overload.
            String strsql = "delete from almetra_cms_admin where bh=@bh";
            SqlCommand com = new SqlCommand(strsql, sqlconn);
            com.Parameters.Add(sql_param("@bh", bh));
            com.ExecuteNonQuery();
            sqlconn.Close();
        }

        /// <summary>
        /// 删除管理员
        /// </summary>
        public void del_admin(almetra_cms_admin admin)
        {
            String strsql = "delete from almetra_cms_admin where almetra_cms_admin.bh=@bh";
            String systemsql = "delete from almetra_cms_system where almetra_cms_system.adminname=@adminname";
            // admin.bh selects the account and admin.name the settings row, so both must describe
            // the same admin.
            SQLHelper.ExecNonQuery(strsql, sql_param("@bh", admin.bh));
            SQLHelper.ExecNonQuery(systemsql, sql_param("@adminname", admin.name));
        }
        /// <summary>
        /// 获取管理员.
        /// </summary>
        /// <param name="message">bh为个String类型的参数，代表管理员的编号</param>
        /// <returns>返回值无</returns>
        public void get_admin(String bh)
        {
            SqlConnection sqlconn = db.CreateConnection();
            sqlconn.Open();
            try
            {
                // An unknown bh leaves "aa" empty and Rows[0] throws; finally still closes the
                // connection.
                String strsql = "select * from almetra_cms_admin where bh=@bh";
                SqlCommand com = new SqlCommand(strsql, sqlconn);
                SqlDataAdapter sda = new SqlDataAdapter(strsql, sqlconn);
                sda.SelectCommand.Parameters.Add(sql_param("@bh", bh));
                DataSet ds = new DataSet();
                sda.Fill(ds, "aa");
                name = ds.Tables["aa"].Rows[0]["name"].ToString();
                password = ds.Tables["aa"].Rows[0]["password"].ToString();
                this.bh = ds.Tables["aa"].Rows[0]["bh"].ToString();
            }
            finally
            {
                sqlconn.Close();
            }
        }

        /// <summary>
        /// 获取管理员
        /// </summary>
        public void get_admin(almetra_cms_admin admin)
        {
            String strsql = "select * from almetra_cms_admin where bh=@bh";
            DataSet ds = SQLHelper.DataAdapter(strsql, SQLHelper.SDACmd.ExecuteReader, "aa", sql_param("@bh", admin.bh));
            admin.name = ds.Tables["aa"].Rows[0]["name"].ToString();
            admin.password = ds.Tables["aa"].Rows[0]["password"].ToString();
            // Convert.ToInt32 reads the bh object directly rather than going through text as name
            // and password do.
            admin.bh = Convert.ToInt32(ds.Tables["aa"].Rows[0]["bh"]);
        }

        /// <summary>
        /// 创建SQL参数，空值按空字符串处理
        /// </summary>
        private static SqlParameter sql_param(String name, object value)
        {
            // null becomes an empty string, and each value is sent as text.
            return new SqlParameter(name, Convert.ToString(value));
        }
    }

}
