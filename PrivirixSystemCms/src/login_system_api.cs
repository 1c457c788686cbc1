/*
 * Checks admin credentials against almetra_cms_admin and loads the matched admin's quanxian and
 * set_page values. Every lookup first passes the password through Format, which strips & / ' < >,
 * then hashes it with FormsAuthentication's MD5 helper, and compares that hex string with the
 * stored password column. The parameterless login depends on get_information having set the
 * credentials and type "1"; otherwise it returns false. The string overloads write results into
 * this instance's quanxian and page_set fields, and the model overloads write into the passed
 * almetra_cms_admin. The login variants return false when no row matches, while login_information
 * assumes a match and reads the first row directly.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.SessionState;

namespace Privirix.SystemCms
{
    public class login_system_api : ISystemBase.ISystemCms_Login
    {
        public string username;
        public string password;
        /// <summary>
        /// Gate for login(): only the value "1" lets it query, and only get_information sets that
        /// value.
        /// </summary>
        public string type;
        public string quanxian;
        /// <summary>
        /// Receives the set_page column of the matched admin row.
        /// </summary>
        public string page_set;

        public login_system_api()
        {

        }

        /**
         * 获取数据
         * 
         * @param string,string 两个参数
         * @return void
         */
        public void get_information(string username, string password)
        {
            // Only stores the credentials for a later argument-free login() call; no database work
            // happens here.
            this.username = username;
            this.password = password;
            this.type = "1";
        }

        public bool login()
        {
            // If get_information was never called, type is null and login returns false without
            // opening a connection.
            if (this.type == "1")
            {
                // 连接数据库
                SqlConnection con = Privirix.SystemBase.db.CreateConnection();
                con.Open();

                string sqlstr = "select * from almetra_cms_admin where name=@name and password=@password";
                SqlDataAdapter dataadapter = new SqlDataAdapter(sqlstr, con);
                dataadapter.SelectCommand.Parameters.AddWithValue("@name", this.username ?? "");
                // The password is filtered before hashing, so "a'b" and "ab" produce the same
                // hash; stored passwords must hold the uppercase hex string this helper returns
                // for the filtered text.
                dataadapter.SelectCommand.Parameters.AddWithValue("@password", FormsAuthentication.HashPasswordForStoringInConfigFile(Format(this.password), "MD5"));
                DataSet dataset = new DataSet();
                dataadapter.Fill(dataset, "aa");

                // A positive row count from Fill is treated as a name and password match, and the
                // first row is then read.
                if (dataadapter.Fill(dataset, "aa") > 0)
                {
                    this.quanxian = dataset.Tables["aa"].Rows[0]["quanxian"].ToString();
                    this.page_set = dataset.Tables["aa"].Rows[0]["set_page"].ToString();

                    // The connection is closed separately on each return path.
                    con.Close();
                    return true;
                }
                else
                {
                    con.Close();
                    return false;
                }

            }
            else
            {
                return false;
            }
        }

        /**
         * 登陆
         * 
         * @param cms_admin 管理员类
         * @return true or false
         */
        public bool login(Privirix.SystemCmsModel.almetra_cms_admin cms_admin)
        {
            // 连接数据库
            SqlConnection con = Privirix.SystemBase.db.CreateConnection();
            con.Open();

            string sqlstr = "select * from almetra_cms_admin where name=@name and password=@password";
            SqlDataAdapter dataadapter = new SqlDataAdapter(sqlstr, con);
            // A null name becomes "", while the password goes through Format and hashing as in the
            // other overloads.
            dataadapter.SelectCommand.Parameters.AddWithValue("@name", cms_admin.name ?? "");
            dataadapter.SelectCommand.Parameters.AddWithValue("@password", FormsAuthentication.HashPasswordForStoringInConfigFile(Format(cms_admin.password), "MD5"));
            DataSet dataset = new DataSet();
            dataadapter.Fill(dataset, "aa");

            if (dataadapter.Fill(dataset, "aa") > 0)
            {
                // Results go back into the caller's model rather than this instance's fields.
                cms_admin.quanxian = dataset.Tables["aa"].Rows[0]["quanxian"].ToString();
                cms_admin.set_page = dataset.Tables["aa"].Rows[0]["set_page"].ToString();

                con.Close();
                return true;
            }
            else
            {
                con.Close();
                return false;
            }
        }
        /**
         * 登陆
         * 
         * @param username,password 用户名，密码
         * @return true or false
         */
        public bool login(string username,string password)
        {
            // 连接数据库
            SqlConnection con = Privirix.SystemBase.db.CreateConnection();
            con.Open();

            string sqlstr = "select * from almetra_cms_admin where name=@name and password=@password";
            SqlDataAdapter dataadapter = new SqlDataAdapter(sqlstr, con);
            dataadapter.SelectCommand.Parameters.AddWithValue("@name", username ?? "");
            dataadapter.SelectCommand.Parameters.AddWithValue("@password", FormsAuthentication.HashPasswordForStoringInConfigFile(Format(password), "MD5"));
            DataSet dataset = new DataSet();
            dataadapter.Fill(dataset, "aa");

            if (dataadapter.Fill(dataset, "aa") > 0)
            {
                // Fills this instance's fields, the same ones login() fills.
                this.quanxian = dataset.Tables["aa"].Rows[0]["quanxian"].ToString();
                this.page_set = dataset.Tables["aa"].Rows[0]["set_page"].ToString();
               
                con.Close();
                return true;
            }
            else
            {
                con.Close();
                return false;
            }
        }
        /**
         * 获取该用户的权限和设置页数
         * 
         * @param username,password 用户名，密码
         * @return void
         */
        public void login_information(string username, string password)
        {
            // 连接数据库
            SqlConnection con = Privirix.SystemBase.db.CreateConnection();
            con.Open();
            // The finally block closes the connection even when Rows[0] throws below.
            try
            {

                string sqlstr = "select * from almetra_cms_admin where name=@name and password=@password";
                SqlDataAdapter dataadapter = new SqlDataAdapter(sqlstr, con);
                dataadapter.SelectCommand.Parameters.AddWithValue("@name", username ?? "");
                dataadapter.SelectCommand.Parameters.AddWithValue("@password", FormsAuthentication.HashPasswordForStoringInConfigFile(Format(password), "MD5"));
                DataSet dataset = new DataSet();
                dataadapter.Fill(dataset, "aa");

                // Rows[0] throws IndexOutOfRangeException when the credentials match no row, so
                // this only suits credentials already confirmed by a login call.
                this.quanxian = dataset.Tables["aa"].Rows[0]["quanxian"].ToString();
                this.page_set = dataset.Tables["aa"].Rows[0]["set_page"].ToString();

            }
            finally
            {
                con.Close();
            }
        }
        /**
         * 获取该用户的权限和设置页数
         * 
         * @param cms_admin 管理员类
         * @return void
         */
        public void login_information(Privirix.SystemCmsModel.almetra_cms_admin cms_admin)
        {
            string sqlstr = "select * from almetra_cms_admin where name=@name and password=@password";
            DataSet dataset = Privirix.SystemBase.SQLHelper.DataAdapter(sqlstr, SystemBase.SQLHelper.SDACmd.NULL, "sqlTable", new SqlParameter[] {
                new SqlParameter("@name", cms_admin.name ?? ""),
                new SqlParameter("@password", FormsAuthentication.HashPasswordForStoringInConfigFile(Format(cms_admin.password), "MD5"))
            });

            // Same first-row assumption as the string overload, here read through SQLHelper's
            // "sqlTable".
            cms_admin.quanxian = dataset.Tables["sqlTable"].Rows[0]["quanxian"].ToString();
            cms_admin.set_page = dataset.Tables["sqlTable"].Rows[0]["set_page"].ToString();
        }


        /**
         * 过滤输入，返回过滤后的输入
         * 
         * @param 原来的输入
         * @return 过滤后的输入
         */
        public string Format(Object input)
        {
            // input.ToString() throws a NullReferenceException on null, so every password passed
            // in must be non-null.
            String output = input.ToString();


            // Each Replace removes every occurrence, applied in turn; e.g. "a<b>&c/d" becomes
            // "abcd".
            output = output.Replace("&", "");
            output = output.Replace("/", "");
            output = output.Replace("'", "");
            output = output.Replace("<", "");
            output = output.Replace(">", "");

            return output;
        }
    }
}
