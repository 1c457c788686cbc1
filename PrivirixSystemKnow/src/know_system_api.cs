/*
 * Charges a user's question currency: each method reads the user's current balance by name,
 * subtracts the charge in memory, and writes the new value back on the same open connection. The
 * three-argument overload then sets the numbered question's type to -1, which marks it as a bounty
 * question.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Privirix.SystemBase;

namespace Privirix.SystemKnow
{
	/// <summary>
	/// Holds no state; every call opens and closes its own connection.
	/// </summary>
	public class know_system_api : Privirix.ISystemBase.ISystemKnow_SystemKnow
	{
        public know_system_api()
		{  
		}

        /// <summary>
        /// 为某用户提问扣除问币
        /// </summary>
        /// <param name="username">用户名</param>
        /// <param name="money">提问支付的问币 </param>
        public void del_user_money(string username,int money)
        {
            SqlConnection for_Con = Privirix.SystemBase.db.CreateConnection();
            for_Con.Open();
            string for_strSql = "select * from almetra_cms_usertete where name=@name";
            SqlDataAdapter for_dataAdapter = new SqlDataAdapter(for_strSql, for_Con);
            // A null name is sent as an empty string so the parameter always carries a value.
            for_dataAdapter.SelectCommand.Parameters.AddWithValue("@name", username ?? string.Empty);
            DataSet for_ds = new DataSet();
            // The whole user row is loaded into table "aa"; if no user has this name, Rows[0]
            // below throws and no update runs.
            for_dataAdapter.Fill(for_ds, "aa");

			//取得该用户目前的问币
            int for_money = Convert.ToInt32(for_ds.Tables["aa"].Rows[0]["money"].ToString());
            // The stored balance minus the charge, e.g. balance 30 and charge 10 gives 20; no
            // lower bound is checked, so balance 5 and charge 10 writes -5.
            for_money = for_money - money;

            //更新至数据库
            for_strSql = "update almetra_cms_usertete set money=@money where name=@name";
            SqlCommand for_SqlCommand = new SqlCommand(for_strSql, for_Con);
            for_SqlCommand.Parameters.AddWithValue("@money", for_money.ToString());
            for_SqlCommand.Parameters.AddWithValue("@name", username ?? string.Empty);
            // Every row with this name receives the same new balance.
            for_SqlCommand.ExecuteNonQuery();
            for_Con.Close();
        }


        /// <summary>
        /// 为某用户提问扣除问币，并将对应编号的问题标记为悬赏问题
        /// </summary>
        /// <param name="username">用户名</param>
        /// <param name="money">提问支付的问币 </param>
        /// <param name="bh">问题指定编号</param>
        public void del_user_money(string username, int money,string bh)
        {
            SqlConnection for_Con = Privirix.SystemBase.db.CreateConnection();
            for_Con.Open();
            string for_strSql = "select * from almetra_cms_usertete where name=@name";
            SqlDataAdapter for_dataAdapter = new SqlDataAdapter(for_strSql, for_Con);
            for_dataAdapter.SelectCommand.Parameters.AddWithValue("@name", username ?? string.Empty);
            DataSet for_ds = new DataSet();
            for_dataAdapter.Fill(for_ds, "aa");

            //取得该用户目前的问币
            int for_money = Convert.ToInt32(for_ds.Tables["aa"].Rows[0]["money"].ToString());
            for_money = for_money - money;

            //更新至数据库
            for_strSql = "update almetra_cms_usertete set money=@money where name=@name";
            SqlCommand for_SqlCommand = new SqlCommand(for_strSql, for_Con);
            for_SqlCommand.Parameters.AddWithValue("@money", for_money.ToString());
            for_SqlCommand.Parameters.AddWithValue("@name", username ?? string.Empty);
            for_SqlCommand.ExecuteNonQuery();

            //将问题类型设为悬赏
            for_strSql = "update almetra_ask_news set type=-1 where bh=@bh";
            for_SqlCommand = new SqlCommand(for_strSql, for_Con);
            for_SqlCommand.Parameters.AddWithValue("@bh", bh ?? string.Empty);
            // If no question has this number the update changes nothing, but the charge above has
            // already been written.
            for_SqlCommand.ExecuteNonQuery();

            for_Con.Close();
        }

	}
}
