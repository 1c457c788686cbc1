/*
 * Stores, finds and changes member accounts in the almetra_cms_usertete table, and removes a
 * member's rows from the trackback, comment and news tables. Most operations come in two forms.
 * The string overloads open a connection from db.CreateConnection and copy a found row into this
 * object's public string fields. The almetra_cms_usertete overloads go through SQLHelper and write
 * results back into the passed model, converting bh and money to int. Registration, login and
 * resign_update_withpassword hash passwords with FormsAuthentication's MD5 helper, so a stored
 * value only matches a login that hashes the same way.
 */
using System;
using System.Linq;
using Privirix.SystemBase;
using System.Data;
using System.Data.SqlClient;
using System.Web.Security;
using Privirix.SystemCmsModel;

namespace Privirix.SystemCms
{
    public class System_user : Privirix.ISystemBase.ISystemCms_User
    
    {
        /// <summary>
        /// The public fields hold the account last loaded by check_user, login or resign_get as
        /// plain text copies of database columns; bh and money stay strings here, while the model
        /// overloads convert them to int.
        /// </summary>
        public String name;
        public String password;
        public String admin;
        /// <summary>
        /// Balance as text; resign_money_update converts the money column with Convert.ToInt32, so
        /// the column is expected to hold integer text.
        /// </summary>
        public String money;
        public String qq;
        public String email;
        public String age;
        public String last_login_time;
        public String sex;
        public String pic;
        public String username;
        /// <summary>
        /// Account number from the bh column, the key used by resign_get, resign_money_update and
        /// resign_del.
        /// </summary>
        public String bh;
        /// <summary>
        /// Filled from the pic column by check_user and login, while resign_get fills pic instead,
        /// so which field holds the image depends on which call loaded the object.
        /// </summary>
        public String userimage;
        /// <summary>
        /// 为用户注册
        /// </summary>
        /// <param name="message">参数为本地变量，主要用于插入注册用户</param>
        /// <returns>无返回值</returns>
        public void user_resign(String name, String password, String admin, String money, String qq, String email, String age, String last_login_time, String sex, String pic, String username)
            //注册函数
        {
            SqlConnection sqlconn = db.CreateConnection();
            sqlconn.Open();
            // The SQL text itself supplies admin as an empty string and money as '100', so each
            // new account starts with a balance of 100.
            String cms_usertete = "insert into almetra_cms_usertete (name,password,admin,money,qq,email,age,last_login_time,sex,pic,username) values (@name,@password,'','100',@qq,@email,@age,@last_login_time,@sex,@pic,@username)";
            SqlCommand com = new SqlCommand(cms_usertete, sqlconn);
            com.Parameters.Add(sql_param("@name", name));
            // The password is stored as its MD5 hex hash; login hashes the entered password the
            // same way and compares the two strings.
            com.Parameters.Add(sql_param("@password", FormsAuthentication.HashPasswordForStoringInConfigFile(password, "MD5")));
            com.Parameters.Add(sql_param("@qq", qq));
            com.Parameters.Add(sql_param("@email", email));
            com.Parameters.Add(sql_param("@age", age));
            // last_login_time is the server's current time formatted by DateTime.ToString in the
            // current culture, not a value from the caller.
            com.Parameters.Add(sql_param("@last_login_time", DateTime.Now.ToString()));
            com.Parameters.Add(sql_param("@sex", sex));
            com.Parameters.Add(sql_param("@pic", pic));
            com.Parameters.Add(sql_param("@username", username));
            com.ExecuteNonQuery();
            sqlconn.Close();
        }
        /// <summary>
        /// 为用户注册
        /// </summary>
        public void user_resign(almetra_cms_usertete cms_user)
        {
            // Writes the same row as the string overload with values read from cms_user; the same
            // SQL literals set admin and money, so cms_user.bh and cms_user.money are not sent.
            String cms_usertete = "insert into almetra_cms_usertete (name,password,admin,money,qq,email,age,last_login_time,sex,pic,username) values (@name,@password,'','100',@qq,@email,@age,@last_login_time,@sex,@pic,@username)";
            SQLHelper.ExecNonQuery(cms_usertete,
                sql_param("@name", cms_user.name),
                sql_param("@password", FormsAuthentication.HashPasswordForStoringInConfigFile(cms_user.password, "MD5")),
                sql_param("@qq", cms_user.qq),
                sql_param("@email", cms_user.email),
                sql_param("@age", cms_user.age),
                sql_param("@last_login_time", DateTime.Now.ToString()),
                sql_param("@sex", cms_user.sex),
                sql_param("@pic", cms_user.pic),
                sql_param("@username", cms_user.username));
        }

        /// <summary>
        /// 检查用户名是否已存在
        /// </summary>
        /// <param name="message">name为要查验的用户名</param>
        /// <returns>用户名已存在返回true，否则返回false</returns>
        public bool check_user(String name)
        //注册时检查用户名是否已存在
        {
            SqlConnection sqlconn = db.CreateConnection();
            sqlconn.Open();
            String cms_usertete = "select * from almetra_cms_usertete where name=@name";
            SqlDataAdapter sda = new SqlDataAdapter(cms_usertete, sqlconn);
            sda.SelectCommand.Parameters.Add(sql_param("@name", name));
            DataSet ds = new DataSet();
            // Fill returns the number of rows added to table "aa", so any account with this name
            // gives rows > 0; the connection was opened by hand and is closed before the result is
            // read.
            int rows = sda.Fill(ds, "aa");
            sqlconn.Close();
            if (rows > 0)
            {
                // On a hit this object is loaded with the name and with bh, pic (into userimage)
                // and money from the first matching row, so a caller can use them right after the
                // check.
                this.name = name;
                bh = ds.Tables["aa"].Rows[0]["bh"].ToString();
                userimage = ds.Tables["aa"].Rows[0]["pic"].ToString();
                money = ds.Tables["aa"].Rows[0]["money"].ToString();
                return true;
            }
            else
            {
                // No matching row leaves the fields exactly as they were before the call.
                return false;
            }
        }
        /// <summary>
        /// 检查用户名是否唯一
        /// </summary>
        public bool check_user(almetra_cms_usertete cms_user)
        {
            String cms_usertete = "select * from almetra_cms_usertete where name=@name";
            // The query runs twice: once into a DataSet whose "sqlTable" supplies the values, and
            // once as a reader whose Read decides whether the name exists.
            DataSet ds = SQLHelper.DataAdapter(cms_usertete, SQLHelper.SDACmd.ExecuteReader, "sqlTable", sql_param("@name", cms_user.name));
            using (SqlDataReader reader = SQLHelper.ExecReader(cms_usertete, sql_param("@name", cms_user.name)))
            {
                if (reader.Read())
                {

                    // bh and money are parsed with Convert.ToInt32, so money that is not integer
                    // text throws FormatException instead of returning; cms_user.username is
                    // replaced with the stored value.
                    cms_user.bh = Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["bh"].ToString());
                    cms_user.pic = ds.Tables["sqlTable"].Rows[0]["pic"].ToString();
                    cms_user.money = Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["money"].ToString());
                    cms_user.username = ds.Tables["sqlTable"].Rows[0]["username"].ToString();
                    return true;
                }
                else
                {
                    // A false result leaves every member of cms_user unchanged.
                    return false;
                }
            }
        }
        /// <summary>
        /// 验证用户昵称是否已存在
        /// </summary>
        public bool check_user_by_username(almetra_cms_usertete cms_user)
        {
            // The OR makes the pair count as taken when either column matches: name "tom" unused
            // but username "Tom Lee" already present still returns true.
            String cms_usertete = "select * from almetra_cms_usertete where name=@name or username=@username";
            DataSet ds = SQLHelper.DataAdapter(cms_usertete, SQLHelper.SDACmd.ExecuteReader, "sqlTable", sql_param("@name", cms_user.name), sql_param("@username", cms_user.username));
            using (SqlDataReader reader = SQLHelper.ExecReader(cms_usertete, sql_param("@name", cms_user.name), sql_param("@username", cms_user.username)))
            {
                if (reader.Read())
                {
                    // Values come from the first returned row, which may be the account matched by
                    // username rather than by name, and overwrite bh, pic, money and username in
                    // cms_user.
                    cms_user.bh = Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["bh"].ToString());
                    cms_user.pic = ds.Tables["sqlTable"].Rows[0]["pic"].ToString();
                    cms_user.money = Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["money"].ToString());
                    cms_user.username = ds.Tables["sqlTable"].Rows[0]["username"].ToString();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 检查用户名和姓名是否唯一
        /// </summary>
        /// <param name="message">name,username分别为要查验的用户名和姓名两个字符串</param>
        /// <returns>检查成功返回true，否则返回false</returns>
        public bool check_user(String name, String username)
        //注册时检查用户名和姓名是否唯一
        {
            SqlConnection sqlconn = db.CreateConnection();
            sqlconn.Open();
            String cms_usertete = "select * from almetra_cms_usertete where name=@name or username=@username";
            SqlDataAdapter sda = new SqlDataAdapter(cms_usertete, sqlconn);
            sda.SelectCommand.Parameters.Add(sql_param("@name", name));
            sda.SelectCommand.Parameters.Add(sql_param("@username", username));
            DataSet ds = new DataSet();
            int rows = sda.Fill(ds, "aa");
            sqlconn.Close();
            if (rows > 0)
            {
                // this.name is set from the argument while bh, userimage and money come from the
                // first returned row, which can belong to an account that matched only the
                // username.
                this.name = name;
                bh = ds.Tables["aa"].Rows[0]["bh"].ToString();
                userimage = ds.Tables["aa"].Rows[0]["pic"].ToString();
                money = ds.Tables["aa"].Rows[0]["money"].ToString();
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 用户登陆
        /// </summary>
        /// <param name="message">name,password为账户的用户名和密码</param>
        /// <returns>登陆成功返回true，否则返回false</returns>
        public bool login(String name, String password)
        //用户登陆函数
        {
            SqlConnection sqlconn = db.CreateConnection();
            sqlconn.Open();
            // Matches on both the name and the MD5 hash of the entered password, so an unknown
            // name and a wrong password both give no row and the same false result.
            String cms_usertete = "select * from almetra_cms_usertete where name=@name and password=@password";
            SqlDataAdapter sda = new SqlDataAdapter(cms_usertete, sqlconn);
            sda.SelectCommand.Parameters.Add(sql_param("@name", name));
            sda.SelectCommand.Parameters.Add(sql_param("@password", FormsAuthentication.HashPasswordForStoringInConfigFile(password,"MD5")));
            DataSet ds = new DataSet();
            sda.Fill(ds, "aa");
            int rows = sda.Fill(ds, "aa");
            sqlconn.Close();
            // The result depends only on the row count; on success bh, userimage and money are
            // loaded from the first row, as in check_user.
            if (rows > 0)
            {
                this.name = name;

                bh = ds.Tables["aa"].Rows[0]["bh"].ToString();
                userimage = ds.Tables["aa"].Rows[0]["pic"].ToString();
                money = ds.Tables["aa"].Rows[0]["money"].ToString();

                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 用户登陆
        /// </summary>
        public bool login(almetra_cms_usertete cms_user)
        {
            String cms_usertete = "select * from almetra_cms_usertete where name=@name and password=@password";
            // The hash is computed once and sent to both queries, so the DataSet and the reader
            // search with identical values.
            String hashed = FormsAuthentication.HashPasswordForStoringInConfigFile(cms_user.password, "MD5");
            DataSet ds = SQLHelper.DataAdapter(cms_usertete, SQLHelper.SDACmd.ExecuteReader, "sqlTable", sql_param("@name", cms_user.name), sql_param("@password", hashed));
            using (SqlDataReader reader = SQLHelper.ExecReader(cms_usertete, sql_param("@name", cms_user.name), sql_param("@password", hashed)))
            {
                if (reader.Read())
                {
                    // On success bh, pic, money and username of cms_user are replaced with stored
                    // values, while cms_user.password keeps the plain text passed in.
                    cms_user.bh = Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["bh"].ToString());
                    cms_user.pic = ds.Tables["sqlTable"].Rows[0]["pic"].ToString();
                    cms_user.money = Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["money"].ToString());
                    cms_user.username = ds.Tables["sqlTable"].Rows[0]["username"].ToString();
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// 验证cookies中的用户名、编号与密码散列(登陆时存入)
        /// </summary>
        /// <returns>三者与同一用户相符返回true，否则返回false</returns>
        public bool check_login(String name, String password, String bh)
        {
            // count(*) always returns exactly one row, so Rows[0][0] exists even with no match and
            // the method returns false instead of throwing. The password argument is compared as
            // given, so callers pass the stored hash, not the plain password.
            String cms_usertete = "select count(*) from almetra_cms_usertete where name=@name and password=@password and bh=@bh";
            DataSet ds = SQLHelper.DataAdapter(cms_usertete, SQLHelper.SDACmd.ExecuteReader, "sqlTable", sql_param("@name", name), sql_param("@password", password), sql_param("@bh", bh));
            return Convert.ToInt32(ds.Tables["sqlTable"].Rows[0][0]) > 0;
        }
        /// <summary>
        /// 后台删除用户(通过编号和用户名)
        /// </summary>
        /// <param name="message">bh,username为要删除用户的编号和名字</param>
        /// <returns>无返回值</returns>
        public void resign_del(String bh, String username)
        {
            SqlConnection sqlconn = db.CreateConnection();
            sqlconn.Open();
            // The account row is removed by bh, then the member's trackbacks, comments and news
            // posts by username on the same open connection; bh alone does not reach those tables,
            // so username must be the value they hold.
            String cms_usertete = "delete from almetra_cms_usertete where bh=@bh";
            SqlCommand com = new SqlCommand(cms_usertete, sqlconn);
            com.Parameters.Add(sql_param("@bh", bh));
            com.ExecuteNonQuery();//删除用户信息

            String cms_trackbacks = "delete from almetra_cms_trackbacks where username=@username";
            com = new SqlCommand(cms_trackbacks, sqlconn);
            com.Parameters.Add(sql_param("@username", username));
            com.ExecuteNonQuery();//删除用户评论引用

            String blog_information = "delete from almetra_blog_information where username=@username";
            com = new SqlCommand(blog_information, sqlconn);
            com.Parameters.Add(sql_param("@username", username));
            com.ExecuteNonQuery();//删除用户评论

            String blog_news = "delete from almetra_blog_news where author=@author";
            com = new SqlCommand(blog_news, sqlconn);
            com.Parameters.Add(sql_param("@author", username));
            com.ExecuteNonQuery();//删除用户投稿
            sqlconn.Close();
        }
        /// <summary>
        /// 后台删除用户(通过用户名)
        /// </summary>
        public void resign_del(almetra_cms_usertete cms_user)
        {
            // The account row is found by cms_user.bh while comments and news posts are matched on
            // cms_user.name, so both members must be set; each statement runs as its own SQLHelper
            // call.
            String cms_usertete = "delete from almetra_cms_usertete where bh=@bh";
            String blog_information = "delete from almetra_blog_information where username=@username";
            String blog_news = "delete from almetra_blog_news where author=@author";
            SQLHelper.ExecNonQuery(cms_usertete, sql_param("@bh", cms_user.bh));
            SQLHelper.ExecNonQuery(blog_information, sql_param("@username", cms_user.name));
            SQLHelper.ExecNonQuery(blog_news, sql_param("@author", cms_user.name));
        }
        /// <summary>
        /// 用户在线提款修改会员资金
        /// </summary>
        /// <param name="message">bh,money为要修改的用户编号和要修改的用户金额</param>
        /// <returns>无返回值</returns>
        public void resign_money_update(String bh, int money)
        {
            SqlConnection sqlconn = db.CreateConnection();
            sqlconn.Open();
            try
            {
                // The value read here is not kept; the select exists only for the check on the
                // next line, which must pass before any update runs.
                String select_money = "select money from almetra_cms_usertete where bh=@bh";
                SqlDataAdapter sda = new SqlDataAdapter(select_money, sqlconn);
                sda.SelectCommand.Parameters.Add(sql_param("@bh", bh));
                DataSet ds = new DataSet();
                sda.Fill(ds, "aa");
                Convert.ToInt32(ds.Tables["aa"].Rows[0]["money"].ToString());//用户不存在或余额不是数字时抛出异常
                // The new balance is computed in SQL from the stored one rather than replacing it:
                // with 100 stored, money -30 leaves 70 and money 50 leaves 150.
                String update_money = "update almetra_cms_usertete set money=money+@money where bh=@bh";
                SqlCommand com = new SqlCommand(update_money, sqlconn);
                com.Parameters.Add(sql_param("@money", money));
                com.Parameters.Add(sql_param("@bh", bh));
                com.ExecuteNonQuery();
            }
            finally
            {
                // finally closes the connection also when the existence check throws, so a missing
                // account does not leave it open.
                sqlconn.Close();
            }
        }

        /// <summary>
        /// 提款存入金额
        /// </summary>
        public void resign_money_update(almetra_cms_usertete cms_user)
        {
            // Unlike the int overload this sets an absolute balance: cms_user.money 250 stores 250
            // whatever was there; an unknown bh matches no row and changes nothing.
            String cms_usertete = "update almetra_cms_usertete set money=@money where bh=@bh";
            SQLHelper.ExecNonQuery(cms_usertete, sql_param("@money", cms_user.money), sql_param("@bh", cms_user.bh));
        }

        /// <summary>
        /// 用户在线提款修改会员资金
        /// </summary>
        /// <param name="message">bh,money为要修改的用户编号和要修改的用户金额</param>
        /// <returns>无返回值</returns>
        public void resign_money_update(String bh, String money)
        {
            SqlConnection sqlconn = db.CreateConnection();
            sqlconn.Open();
            // The given text overwrites the balance rather than adding to it, and an unknown bh
            // updates no row without raising an error.
            String cms_usertete = "update almetra_cms_usertete set money=@money where bh=@bh";
            SqlCommand com = new SqlCommand(cms_usertete, sqlconn);
            com.Parameters.Add(sql_param("@money", money));
            com.Parameters.Add(sql_param("@bh", bh));
            com.ExecuteNonQuery();
            sqlconn.Close();
        }
        /// <summary>
        /// 游戏充值
        /// </summary>
        /// <param name="message">username,money是需要修改的用户名和要修改的账户金额,type未使用 </param>
        /// <returns>无返回值</returns>
        public void resign_money_update(String username, int money, String type)
        {
            // Same check-then-add sequence as the bh overload, but the account is chosen by its
            // name column, which receives the username argument.
            SqlConnection sqlconn = db.CreateConnection();
            sqlconn.Open();
            try
            {
                String select_money = "select money from almetra_cms_usertete where name=@name";
                SqlDataAdapter sda = new SqlDataAdapter(select_money, sqlconn);
                sda.SelectCommand.Parameters.Add(sql_param("@name", username));
                DataSet ds = new DataSet();
                sda.Fill(ds, "aa");
                Convert.ToInt32(ds.Tables["aa"].Rows[0]["money"].ToString());//用户不存在或余额不是数字时抛出异常
                // Adds to the stored balance: a recharge of 20 on a balance of 100 leaves 120.
                String update_money = "update almetra_cms_usertete set money=money+@money where name=@name";
                SqlCommand com = new SqlCommand(update_money, sqlconn);
                com.Parameters.Add(sql_param("@money", money));
                com.Parameters.Add(sql_param("@name", username));
                com.ExecuteNonQuery();
            }
            finally
            {
                sqlconn.Close();
            }
        }
        /// <summary>
        /// 会员资料修改——获取用户资料
        /// </summary>
        /// <param name="message">bh是要修改的账户编号</param>
        /// <returns>无返回值</returns>
        public void resign_get(String bh)
        {
            SqlConnection sqlconn = db.CreateConnection();
            sqlconn.Open();
            try
            {
                // An unknown bh leaves table "aa" empty and Rows[0] throws; finally still closes
                // the connection. All fields are overwritten, and password receives the stored
                // hash, not a plain password.
                String cms_usertete = "select * from almetra_cms_usertete where bh=@bh";
                SqlDataAdapter sda = new SqlDataAdapter(cms_usertete, sqlconn);
                sda.SelectCommand.Parameters.Add(sql_param("@bh", bh));
                DataSet ds = new DataSet();
                sda.Fill(ds, "aa");
                name = ds.Tables["aa"].Rows[0]["name"].ToString();
                money = ds.Tables["aa"].Rows[0]["money"].ToString();
                this.bh = ds.Tables["aa"].Rows[0]["bh"].ToString();
                pic = ds.Tables["aa"].Rows[0]["pic"].ToString();
                password = ds.Tables["aa"].Rows[0]["password"].ToString();
                sex = ds.Tables["aa"].Rows[0]["sex"].ToString();
                qq = ds.Tables["aa"].Rows[0]["qq"].ToString();
                email = ds.Tables["aa"].Rows[0]["email"].ToString();
                age = ds.Tables["aa"].Rows[0]["age"].ToString();
                username = ds.Tables["aa"].Rows[0]["username"].ToString();
            }
            finally
            {
                sqlconn.Close();
            }
        }
        /// <summary>
        /// 会员资料修改——获取用户资料
        /// </summary>
        public void resign_getbybh(almetra_cms_usertete cms_user)
        {
            // cms_user.bh selects the row and each listed member of cms_user is then overwritten,
            // bh included; no match throws on Rows[0], and non-integer money throws
            // FormatException after name is already changed.
            String cms_usertete = "select * from almetra_cms_usertete where bh=@bh";
            DataSet ds = SQLHelper.DataAdapter(cms_usertete, SQLHelper.SDACmd.ExecuteReader, "sqlTable", sql_param("@bh", cms_user.bh));
            cms_user.name = ds.Tables["sqlTable"].Rows[0]["name"].ToString();
            cms_user.money = Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["money"].ToString());
            cms_user.bh = Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["bh"].ToString());
            cms_user.pic = ds.Tables["sqlTable"].Rows[0]["pic"].ToString();
            cms_user.password = ds.Tables["sqlTable"].Rows[0]["password"].ToString();
            cms_user.sex = ds.Tables["sqlTable"].Rows[0]["sex"].ToString();
            cms_user.qq = ds.Tables["sqlTable"].Rows[0]["qq"].ToString();
            cms_user.email = ds.Tables["sqlTable"].Rows[0]["email"].ToString();
            cms_user.age = ds.Tables["sqlTable"].Rows[0]["age"].ToString();
            cms_user.username = ds.Tables["sqlTable"].Rows[0]["username"].ToString();
        }
        /// <summary>
        /// 会员资料修改——获取用户资料
        /// </summary>
        public void resign_getbyname(almetra_cms_usertete cms_user)
        {
            // Same copy as resign_getbybh but keyed by cms_user.name; when several rows share the
            // name, the first returned row wins.
            String cms_usertete = "select * from almetra_cms_usertete where name=@name";
            DataSet ds = SQLHelper.DataAdapter(cms_usertete, SQLHelper.SDACmd.ExecuteReader, "sqlTable", sql_param("@name", cms_user.name));
            cms_user.name = ds.Tables["sqlTable"].Rows[0]["name"].ToString();
            cms_user.money = Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["money"].ToString());
            cms_user.bh = Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["bh"].ToString());
            cms_user.pic = ds.Tables["sqlTable"].Rows[0]["pic"].ToString();
            cms_user.password = ds.Tables["sqlTable"].Rows[0]["password"].ToString();
            cms_user.sex = ds.Tables["sqlTable"].Rows[0]["sex"].ToString();
            cms_user.qq = ds.Tables["sqlTable"].Rows[0]["qq"].ToString();
            cms_user.email = ds.Tables["sqlTable"].Rows[0]["email"].ToString();
            cms_user.age = ds.Tables["sqlTable"].Rows[0]["age"].ToString();
            cms_user.username = ds.Tables["sqlTable"].Rows[0]["username"].ToString();
        }
        /// <summary>
        /// 获取用户资料
        /// </summary>
        /// <param name="message">bh是要修改的账户编号，username是要求修改的用户名</param>
        /// <returns>无返回值</returns>
        public void resign_get(String bh, String username)
        {
            SqlConnection sqlconn = db.CreateConnection();
            sqlconn.Open();
            try
            {
                // The row is found by the name column using the username argument; bh plays no
                // part in the query.
                String cms_usertete = "select * from almetra_cms_usertete where name=@name";
                SqlDataAdapter sda = new SqlDataAdapter(cms_usertete, sqlconn);
                sda.SelectCommand.Parameters.Add(sql_param("@name", username));
                DataSet ds = new DataSet();
                sda.Fill(ds, "aa");
                // Every field, this.username and this.bh included, is replaced from that row.
                name = ds.Tables["aa"].Rows[0]["name"].ToString();
                money = ds.Tables["aa"].Rows[0]["money"].ToString();
                this.bh = ds.Tables["aa"].Rows[0]["bh"].ToString();
                pic = ds.Tables["aa"].Rows[0]["pic"].ToString();
                password = ds.Tables["aa"].Rows[0]["password"].ToString();
                sex = ds.Tables["aa"].Rows[0]["sex"].ToString();
                qq = ds.Tables["aa"].Rows[0]["qq"].ToString();
                email = ds.Tables["aa"].Rows[0]["email"].ToString();
                age = ds.Tables["aa"].Rows[0]["age"].ToString();
                this.username = ds.Tables["aa"].Rows[0]["username"].ToString();
            }
            finally
            {
                sqlconn.Close();
            }
        }
        /// <summary>
        /// 会员资料修改
        /// </summary>
        /// <param name="message">password,qq,email,age,last_login_time,sex,pic,ifpic,name,username都是要修改的参数</param>
        /// <returns>无返回值</returns>
        public void resign_update(String password, String qq, String email, String age, String last_login_time, String sex, String pic,String ifpic, String name,String username)
        //会员资料修改
        {
            SqlConnection sqlconn = db.CreateConnection();
            sqlconn.Open();
            // The stored picture path defaults to pic under /userimages/, and a non-empty ifpic
            // replaces it unchanged: pic "a.jpg" with ifpic "" stores "/userimages/a.jpg", while
            // ifpic "/userimages/b.png" stores that path. A null ifpic also differs from "" and
            // ends up stored as an empty string by sql_param.
            String picTo = "/userimages/" + pic;
            if (ifpic != "")
            {
                picTo = ifpic;
            }
            // name selects the row and is not itself changed; username is a separate column
            // overwritten here together with the password, which is written exactly as passed.
            String cms_usertete = "update almetra_cms_usertete set password=@password,sex=@sex,pic=@pic,qq=@qq,email=@email,age=@age,last_login_time=@last_login_time,username=@username where name=@name";
            SqlCommand com = new SqlCommand(cms_usertete, sqlconn);
            com.Parameters.Add(sql_param("@password", password));
            com.Parameters.Add(sql_param("@sex", sex));
            com.Parameters.Add(sql_param("@pic", picTo));
            com.Parameters.Add(sql_param("@qq", qq));
            com.Parameters.Add(sql_param("@email", email));
            com.Parameters.Add(sql_param("@age", age));
            com.Parameters.Add(sql_param("@last_login_time", last_login_time));
            com.Parameters.Add(sql_param("@username", username));
            com.Parameters.Add(sql_param("@name", name));
            com.ExecuteNonQuery();
            sqlconn.Close();
        }//username是用户的姓名

        /// <summary>
        /// 会员资料修改
        /// </summary>
        public void resign_update(almetra_cms_usertete cms_user)
        {
            // Changes profile fields only; password, username and money keep their values, and pic
            // is stored exactly as given, with no /userimages/ prefix added.
            String cms_usertete = "update almetra_cms_usertete set sex=@sex,pic=@pic,qq=@qq,email=@email,age=@age,last_login_time=@last_login_time where name=@name";
            SQLHelper.ExecNonQuery(cms_usertete,
                sql_param("@sex", cms_user.sex),
                sql_param("@pic", cms_user.pic),
                sql_param("@qq", cms_user.qq),
                sql_param("@email", cms_user.email),
                sql_param("@age", cms_user.age),
                sql_param("@last_login_time", cms_user.last_login_time),
                sql_param("@name", cms_user.name));
        }
        /// <summary>
        /// 会员资料修改（不包括密码）
        /// </summary>
        /// <param name="message">cms_user中的money为要修改的参数</param>
        /// <returns>无返回值</returns>
        public void resign_update_withoutpassword(almetra_cms_usertete cms_user)
        {
            // bh and name must both match the same row; a mismatched pair changes nothing and
            // raises no error.
            String cms_usertete = "update almetra_cms_usertete set money=@money where bh=@bh and name=@name";
            SQLHelper.ExecNonQuery(cms_usertete, sql_param("@money", cms_user.money), sql_param("@bh", cms_user.bh), sql_param("@name", cms_user.name));
        }

        /// <summary>
        /// 会员资料修改
        /// </summary>
        /// <param name="message">cms_user中的password,money为要修改的参数</param>
        /// <returns>无返回值</returns>
        public void resign_update_withpassword(almetra_cms_usertete cms_user)
        {
            String cms_usertete = "update almetra_cms_usertete set password=@password, money=@money where bh=@bh and name=@name";
            // The password is hashed here, so cms_user.password must hold plain text; passing the
            // stored hash read by resign_getbybh would store a hash of that hash and login would
            // stop matching.
            SQLHelper.ExecNonQuery(cms_usertete, sql_param("@password", FormsAuthentication.HashPasswordForStoringInConfigFile(cms_user.password, "MD5")), sql_param("@money", cms_user.money), sql_param("@bh", cms_user.bh), sql_param("@name", cms_user.name));
        }
        /// <summary>
        /// 检查字符中是否有能威胁到系统安全性的字符
        /// </summary>
        /// <param name="message">user 为需要进行检查的字符</param>
        /// <returns>含有危险字符返回true，否则返回false</returns>
        public bool user(String user)
        //检查数据库的安全性
        {
            // A null string counts as harmless and returns false.
            if (user == null)
            {
                return false;
            }
            // True when any listed character appears or when "or" or "and" stands as a whole word:
            // "tom and jerry" returns true, "android" returns false because \b needs a boundary
            // after "and", and "Tom OR" returns false since the match is case-sensitive.
            if (user.Contains("<") || user.Contains(">") || user.Contains("!") || user.Contains("@") || user.Contains("#") || user.Contains("$") || user.Contains("%") || user.Contains("^") || user.Contains("&") || user.Contains("*") || user.Contains("(") || user.Contains("/") || user.Contains(@"\") || user.Contains("+") || System.Text.RegularExpressions.Regex.IsMatch(user, @"\b(or|and)\b"))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 创建SQL参数，空值按空字符串处理
        /// </summary>
        private static SqlParameter sql_param(String name, object value)
        {
            // Convert.ToString turns a null object into an empty string, so no parameter is null
            // or DBNull, and an int such as 100 becomes "100"; each parameter reaches SQL Server
            // as text.
            return new SqlParameter(name, Convert.ToString(value));
        }
    }
}
