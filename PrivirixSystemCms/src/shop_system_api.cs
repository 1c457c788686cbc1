using Privirix.SystemBase;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Privirix.ISystemBase;
using Privirix.SystemCmsModel;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Privirix.SystemCms
{
    /// <summary>
    ///shop_system_api 的摘要描述
    /// </summary>
    public class shop_system_api
        : ISystemCms_Shop
    {
        /// <summary>
        /// These fields hold the result of the last get_, insert_ or template call made on this
        /// instance. A later call overwrites them, so one instance describes one shop or category
        /// at a time.
        /// </summary>
        public string newid;
        public string template;
        public string bh;
        public string shop_name;
        public string shop_infor;
        public string shop_pic;
        public string shop_money;
        public string shop_place;
        public string sell_time;
        public string sell_end_time;
        public string seller_name;
        public string seller_qq;
        public string seller_phone;
        public string seller_email;
        public string bigclassname;
        public string xiangguan;
        public string tag;
        public string class_classname;
        public string class_bh;

        //建构子的定义
        public shop_system_api()
        { }

        #region "商品相关方法"

        /// <summary>
        /// Inserts one shop from text values and stores the new key in newid. A null argument is
        /// written as an empty string rather than DBNull.
        /// </summary>
        public void insert_shop(string shop_name, string shop_infor, string shop_pic, string shop_money, string shop_place, string sell_time, string sell_end_time, string seller_name, string seller_qq, string seller_phone, string seller_email, string bigclassname, string xiangguan, string tag)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            // The trailing SELECT returns the identity of the inserted row as a one-cell result,
            // which is what lets ExecuteScalar read it.
            string strsql = "insert into almetra_cms_shops (shop_name,shop_infor,shop_pic,shop_money,shop_place,sell_time,sell_end_time,seller_name,seller_qq,seller_phone,seller_email,bigclassname,xiangguan,tag) values (@shop_name,@shop_infor,@shop_pic,@shop_money,@shop_place,@sell_time,@sell_end_time,@seller_name,@seller_qq,@seller_phone,@seller_email,@bigclassname,@xiangguan,@tag) SELECT  @@IDENTITY  as  'bh'";
            SqlCommand cmd = new SqlCommand(strsql, conn);
            cmd.Parameters.AddWithValue("@shop_name", shop_name ?? "");
            cmd.Parameters.AddWithValue("@shop_infor", shop_infor ?? "");
            cmd.Parameters.AddWithValue("@shop_pic", shop_pic ?? "");
            cmd.Parameters.AddWithValue("@shop_money", shop_money ?? "");
            cmd.Parameters.AddWithValue("@shop_place", shop_place ?? "");
            cmd.Parameters.AddWithValue("@sell_time", sell_time ?? "");
            cmd.Parameters.AddWithValue("@sell_end_time", sell_end_time ?? "");
            cmd.Parameters.AddWithValue("@seller_name", seller_name ?? "");
            cmd.Parameters.AddWithValue("@seller_qq", seller_qq ?? "");
            cmd.Parameters.AddWithValue("@seller_phone", seller_phone ?? "");
            cmd.Parameters.AddWithValue("@seller_email", seller_email ?? "");
            cmd.Parameters.AddWithValue("@bigclassname", bigclassname ?? "");
            cmd.Parameters.AddWithValue("@xiangguan", xiangguan ?? "");
            cmd.Parameters.AddWithValue("@tag", tag ?? "");
            // The identity comes back as a numeric object. ToString turns it into plain text such
            // as "42" for newid.
            newid = cmd.ExecuteScalar().ToString();
            conn.Close();
        }

        /// <summary>
        /// This is the same insert built from the model. shop_money, sell_time and sell_end_time
        /// are passed as typed values, not text, so they get no empty-string fallback.
        /// </summary>
        public void insert_shop(almetra_cms_shops shops)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            string strsql = "insert into almetra_cms_shops (shop_name,shop_infor,shop_pic,shop_money,shop_place,sell_time,sell_end_time,seller_name,seller_qq,seller_phone,seller_email,bigclassname,xiangguan,tag) values (@shop_name,@shop_infor,@shop_pic,@shop_money,@shop_place,@sell_time,@sell_end_time,@seller_name,@seller_qq,@seller_phone,@seller_email,@bigclassname,@xiangguan,@tag) SELECT  @@IDENTITY  as  'bh'";
            SqlCommand cmd = new SqlCommand(strsql, conn);
            cmd.Parameters.AddWithValue("@shop_name", shops.shop_name ?? "");
            cmd.Parameters.AddWithValue("@shop_infor", shops.shop_infor ?? "");
            cmd.Parameters.AddWithValue("@shop_pic", shops.shop_pic ?? "");
            cmd.Parameters.AddWithValue("@shop_money", shops.shop_money);
            cmd.Parameters.AddWithValue("@shop_place", shops.shop_place ?? "");
            cmd.Parameters.AddWithValue("@sell_time", shops.sell_time);
            cmd.Parameters.AddWithValue("@sell_end_time", shops.sell_end_time);
            cmd.Parameters.AddWithValue("@seller_name", shops.seller_name ?? "");
            cmd.Parameters.AddWithValue("@seller_qq", shops.seller_qq ?? "");
            cmd.Parameters.AddWithValue("@seller_phone", shops.seller_phone ?? "");
            cmd.Parameters.AddWithValue("@seller_email", shops.seller_email ?? "");
            cmd.Parameters.AddWithValue("@bigclassname", shops.bigclassname ?? "");
            cmd.Parameters.AddWithValue("@xiangguan", shops.xiangguan ?? "");
            cmd.Parameters.AddWithValue("@tag", shops.tag ?? "");
            newid = cmd.ExecuteScalar().ToString();
            conn.Close();
        }

        /// <summary>
        /// Loads the shop with the given key into the instance fields. If no row matches, Rows[0]
        /// throws, and finally still closes the connection.
        /// </summary>
        public void get_shop(string bh)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            try
            {
                string strsql = "select * from almetra_cms_shops where bh=@bh";
                SqlDataAdapter da = new SqlDataAdapter(strsql, conn);
                da.SelectCommand.Parameters.AddWithValue("@bh", bh ?? "");
                DataSet ds = new DataSet();
                da.Fill(ds, "aa");
                string newcontent = ds.Tables["aa"].Rows[0]["shop_infor"].ToString();
                // Every "dorbeno" in the stored description becomes an apostrophe. Only shop_infor
                // is treated this way; the other columns are read exactly as stored.
                newcontent = Regex.Replace(newcontent, "dorbeno", "'");

                shop_name = ds.Tables["aa"].Rows[0]["shop_name"].ToString();
                shop_infor = newcontent;
                shop_money = ds.Tables["aa"].Rows[0]["shop_money"].ToString();
                shop_pic = ds.Tables["aa"].Rows[0]["shop_pic"].ToString();
                shop_place = ds.Tables["aa"].Rows[0]["shop_place"].ToString();
                sell_time = ds.Tables["aa"].Rows[0]["sell_time"].ToString();
                sell_end_time = ds.Tables["aa"].Rows[0]["sell_end_time"].ToString();
                seller_name = ds.Tables["aa"].Rows[0]["seller_name"].ToString();
                seller_qq = ds.Tables["aa"].Rows[0]["seller_qq"].ToString();
                seller_phone = ds.Tables["aa"].Rows[0]["seller_phone"].ToString();
                seller_email = ds.Tables["aa"].Rows[0]["seller_email"].ToString();
                tag = ds.Tables["aa"].Rows[0]["tag"].ToString();
                xiangguan = ds.Tables["aa"].Rows[0]["xiangguan"].ToString();
                // this. is needed because the parameter bh hides the field of the same name.
                this.bh = ds.Tables["aa"].Rows[0]["bh"].ToString();
                bigclassname = ds.Tables["aa"].Rows[0]["bigclassname"].ToString();
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Fills the given model in place. shops.bh selects the row and is then overwritten with
        /// the key that was read.
        /// </summary>
        public void get_shop(almetra_cms_shops shops)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            try
            {
                string strsql = "select * from almetra_cms_shops where bh=@bh";
                SqlDataAdapter da = new SqlDataAdapter(strsql, conn);
                da.SelectCommand.Parameters.AddWithValue("@bh", shops.bh);
                DataSet ds = new DataSet();
                da.Fill(ds, "aa");
                string newcontent = ds.Tables["aa"].Rows[0]["shop_infor"].ToString();
                newcontent = Regex.Replace(newcontent, "dorbeno", "'");

                shops.shop_name = ds.Tables["aa"].Rows[0]["shop_name"].ToString();
                shops.shop_infor = newcontent;
                // Convert.ToInt32 and Convert.ToDateTime throw InvalidCastException on DBNull. A
                // NULL in shop_money, sell_time or sell_end_time therefore fails the whole load.
                shops.shop_money = Convert.ToInt32(ds.Tables["aa"].Rows[0]["shop_money"]);
                shops.shop_pic = ds.Tables["aa"].Rows[0]["shop_pic"].ToString();
                shops.shop_place = ds.Tables["aa"].Rows[0]["shop_place"].ToString();
                shops.sell_time = Convert.ToDateTime(ds.Tables["aa"].Rows[0]["sell_time"]);
                shops.sell_end_time = Convert.ToDateTime(ds.Tables["aa"].Rows[0]["sell_end_time"]);
                shops.seller_name = ds.Tables["aa"].Rows[0]["seller_name"].ToString();
                shops.seller_qq = ds.Tables["aa"].Rows[0]["seller_qq"].ToString();
                shops.seller_phone = ds.Tables["aa"].Rows[0]["seller_phone"].ToString();
                shops.seller_email = ds.Tables["aa"].Rows[0]["seller_email"].ToString();
                shops.tag = ds.Tables["aa"].Rows[0]["tag"].ToString();
                shops.xiangguan = ds.Tables["aa"].Rows[0]["xiangguan"].ToString();
                shops.bh = Convert.ToInt32(ds.Tables["aa"].Rows[0]["bh"]);
                shops.bigclassname = ds.Tables["aa"].Rows[0]["bigclassname"].ToString();
            }
            finally
            {
                conn.Close();
            }
        }


        /// <summary>
        /// Runs the caller's statement as given, with no parameters added. The caller supplies the
        /// complete SQL.
        /// </summary>
        public void update_shop(string strsql)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            SqlCommand cmd = new SqlCommand(strsql, conn);
            cmd.ExecuteNonQuery();
            conn.Close();
        }


        /// <summary>
        /// Deletes one shop by key. A key with no matching row affects nothing and does not throw.
        /// </summary>
        public void del_shop(string bh)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            string strsql = "delete from almetra_cms_shops where bh=@bh";
            SqlCommand cmd = new SqlCommand(strsql, conn);
            cmd.Parameters.AddWithValue("@bh", bh ?? "");
            cmd.ExecuteNonQuery();
            conn.Close();
        }

        public void del_shop(almetra_cms_shops shops)
        {
            string strsql = "delete from almetra_cms_shops where bh=@bh";
            SQLHelper.ExecNonQuery(strsql, new SqlParameter("@bh", shops.bh));
        }



        #endregion
        #region "商品模板相关方法"

        /// <summary>
        /// Builds the shop page from the third row returned by almetra_cms_example (Rows[2]). The
        /// table must return at least three rows or this throws.
        /// </summary>
        public void get_shop_template(string shop_name, string shop_infor, string shop_pic, string shop_money, string shop_place, string sell_time, string sell_end_time, string seller_name, string seller_qq, string seller_phone, string seller_email, string bigclassname, string xiangguan,  string tag, string newid)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            string strsql = "select * from almetra_cms_example";
            SqlDataAdapter da = new SqlDataAdapter(strsql, conn);
            DataSet ds = new DataSet();
            da.Fill(ds, "bb");
            template = ds.Tables["bb"].Rows[2]["example"].ToString();
            // Each value is used as a regex substitution pattern, so "$" sequences in it are
            // expanded. Text inserted by an earlier step is also searched by later steps: a
            // description containing "E_pic" also receives the picture. A null value throws
            // ArgumentNullException.
            template = Regex.Replace(template, "E_name", shop_name);
            template = Regex.Replace(template, "E_infor", shop_infor);
            template = Regex.Replace(template, "E_pic", shop_pic);
            template = Regex.Replace(template, "E_money", shop_money);
            template = Regex.Replace(template, "E_place", shop_place);
            template = Regex.Replace(template, "E_sell_time", sell_time);
            template = Regex.Replace(template, "E_sell_end_time", sell_end_time);
            template = Regex.Replace(template, "E_seller_name", seller_name);
            template = Regex.Replace(template, "E_seller_qq", seller_qq);
            template = Regex.Replace(template, "E_seller_phone", seller_phone);
            template = Regex.Replace(template, "E_seller_email", seller_email);
            template = Regex.Replace(template, "E_fenlei", bigclassname);
            // newid here is the parameter, which hides the field, so the value stored by
            // insert_shop is not used unless the caller passes it.
            template = Regex.Replace(template, "E_num", newid);
            conn.Close();
        }

        /// <summary>
        /// Reads the template row by key 3 instead of by position. The filled-in page replaces
        /// template.example on the passed object.
        /// </summary>
        public void get_shop_template(almetra_cms_shops shops, almetra_cms_example template)
        {
            string strsql = "select * from almetra_cms_example where bh=3";
            DataSet ds = SQLHelper.DataAdapter(strsql, SQLHelper.SDACmd.select, "sqlTable2");
            template.example = ds.Tables["sqlTable2"].Rows[0]["example"].ToString();
            template.example = Regex.Replace(template.example, "E_name", shops.shop_name);
            template.example = Regex.Replace(template.example, "E_infor", shops.shop_infor);
            template.example = Regex.Replace(template.example, "E_pic", shops.shop_pic);
            // ToString on the numeric and date values uses the current culture, so the dates shown
            // depend on the server's culture settings.
            template.example = Regex.Replace(template.example, "E_money", shops.shop_money.ToString());
            template.example = Regex.Replace(template.example, "E_place", shops.shop_place);
            template.example = Regex.Replace(template.example, "E_sell_time", shops.sell_time.ToString());
            template.example = Regex.Replace(template.example, "E_sell_end_time", shops.sell_end_time.ToString());
            template.example = Regex.Replace(template.example, "E_seller_name", shops.seller_name);
            template.example = Regex.Replace(template.example, "E_seller_qq", shops.seller_qq);
            template.example = Regex.Replace(template.example, "E_seller_phone", shops.seller_phone);
            template.example = Regex.Replace(template.example, "E_seller_email", shops.seller_email);
            template.example = Regex.Replace(template.example, "E_fenlei", shops.bigclassname);
            template.example = Regex.Replace(template.example, "E_num", shops.bh.ToString());
        }

        #endregion

        #region "商品分类相关方法"

        public void shop_class_insert(string classname)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            string strsql = "insert into almetra_cms_shop_class (classname) values (@classname)";
            SqlCommand cmd = new SqlCommand(strsql, conn);
            cmd.Parameters.AddWithValue("@classname", classname ?? "");
            cmd.ExecuteNonQuery();
            conn.Close();
        }

        public void shop_class_insert(almetra_cms_shop_class shops_class)
        {
            string strsql = "insert into almetra_cms_shop_class (classname) values (@classname)";
            SQLHelper.ExecNonQuery(strsql, new SqlParameter("@classname", shops_class.classname ?? ""));
        }


        public void shop_class_update(string strsql)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            SqlCommand cmd = new SqlCommand(strsql, conn);
            cmd.ExecuteNonQuery();
            conn.Close();
        }


        /// <summary>
        /// Deletes the category, then every shop whose bigclassname equals filename. Shops are
        /// matched by category name, not key, so filename must be the category's classname. The two
        /// deletes are separate statements: if the second fails, the category is already gone.
        /// </summary>
        public void shop_class_del(string bh, string filename)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            string strsql = "delete from almetra_cms_shop_class where bh=@bh";
            SqlCommand cmd = new SqlCommand(strsql, conn);
            cmd.Parameters.AddWithValue("@bh", bh ?? "");
            cmd.ExecuteNonQuery();
            string strsql2 = "delete from almetra_cms_shops where bigclassname=@bigclassname";
            SqlCommand cmd2 = new SqlCommand(strsql2, conn);
            cmd2.Parameters.AddWithValue("@bigclassname", filename ?? "");
            cmd2.ExecuteNonQuery();
            conn.Close();
        }

        /// <summary>
        /// Same two-step delete. The model must carry both bh, for the category row, and classname,
        /// for its shops.
        /// </summary>
        public void shop_class_del(almetra_cms_shop_class shop_class)
        {
            string strsql = "delete from almetra_cms_shop_class where bh=@bh";
            string strsql2 = "delete from almetra_cms_shops where bigclassname=@bigclassname";
            SQLHelper.ExecNonQuery(strsql, new SqlParameter("@bh", shop_class.bh));
            SQLHelper.ExecNonQuery(strsql2, new SqlParameter("@bigclassname", shop_class.classname ?? ""));

        }

        /// <summary>
        /// Loads one category into class_classname and class_bh. Rows[0] throws when the key is not
        /// found.
        /// </summary>
        public void shop_class_get(string bh)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            try
            {
                string strsql = "select * from almetra_cms_shop_class where bh=@bh";
                SqlDataAdapter da = new SqlDataAdapter(strsql, conn);
                da.SelectCommand.Parameters.AddWithValue("@bh", bh ?? "");
                DataSet ds = new DataSet();
                da.Fill(ds, "aa");
                class_classname = ds.Tables["aa"].Rows[0]["classname"].ToString();
                class_bh = ds.Tables["aa"].Rows[0]["bh"].ToString();
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Fills the passed model in place; bh selects the row and is then rewritten from it.
        /// </summary>
        public void shop_class_get(almetra_cms_shop_class shop_class)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            try
            {
                string strsql = "select * from almetra_cms_shop_class where bh=@bh";
                SqlDataAdapter da = new SqlDataAdapter(strsql, conn);
                da.SelectCommand.Parameters.AddWithValue("@bh", shop_class.bh);
                DataSet ds = new DataSet();
                da.Fill(ds, "aa");
                shop_class.classname = ds.Tables["aa"].Rows[0]["classname"].ToString();
                shop_class.bh = Convert.ToInt32(ds.Tables["aa"].Rows[0]["bh"]);
            }
            finally
            {
                conn.Close();
            }
        }
        #endregion
    }
}
