using Privirix.SystemBase;
using System;
using System.Data;
using System.Data.SqlClient;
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
    /// Per-admin page permissions. Each get_*_page call fills one module's comma-separated list of
    /// page file names, get_together joins them into allstring, and update stores that as set_page.
    /// </summary>
    public class quanxian_system_api
        : ISystemCms_Quanxian
    {
        public string news_page;
        public string download_page;
        public string shop_page;
        public string zhidao_page;
        public string blog_page;
        public string fenlei_page;
        public string pinglun_page;
        public string gonggao_page;
        public string vote_page;
        public string file_page;
        public string allstring;
        public string bh;
        public string name;

        //建构子的定义
        public quanxian_system_api()
        { }


        /// <summary>
        /// Only the exact string "1" grants the module. Any other value, including null, clears the
        /// list.
        /// </summary>
        public void get_news_page(string type)
        {
            if (type == "1")
            {
                // Every list ends with a comma so that joined lists stay separated, e.g. pinglun +
                // vote gives "guestbook_del.aspx,guestbook_manage.aspx,vote_manage.aspx,".
                news_page = "news_manage.aspx,news_add.aspx,news_modi.aspx,news_del.aspx,news_class_del.aspx,news_class_modi.aspx,";
            }
            else
            {
                news_page = "";
            }
        }

        public void get_download_page(string type)
        {
            if (type == "1")
            {
                download_page = "downloads_manage.aspx,downloads_add.aspx,downloads_del.aspx,downloads_modi.aspx,downloads_class_del.aspx,downloads_class_modi.aspx,download_small_class_fresh.aspx,download_small_class_del.aspx,download_small_classmodi.aspx,";
            }
            else
            {
                download_page = "";
            }
        }

        public void get_shop_page(string type)
        {
            if (type == "1")
            {
                shop_page = "shops_add.aspx,shops_del.aspx,shops_modi.aspx,shops_class_del.aspx,shops_class_modi.aspx,shops_manage.aspx,";
            }
            else
            {
                shop_page = "";
            }
        }



        public void get_zhidao_page(string type)
        {
            if (type == "1")
            {
                zhidao_page = "know_answer_manage.aspx,know_class_manage.aspx,know_class_modi.aspx,know_manage.aspx,know_news_check.aspx,know_news_del.aspx,know_reply.aspx,know_reply_del.aspx,know_template_fresh.aspx,";
            }
            else
            {
                zhidao_page = "";
            }
        }

        public void get_blog_page(string type)
        {
            if (type == "1")
            {
                blog_page = "blog_guestbook_del.aspx,blog_guestbook_manage.aspx,blog_manage.aspx,blog_template_del.aspx,blog_template_modi.aspx,";
            }
            else
            {
                blog_page = "";
            }
        }

        public void get_fenlei_page(string type)
        {
            if (type == "1")
            {
                fenlei_page = "class_del.aspx,class_fresh.aspx,class_fresh_download.aspx,class_fresh_shop.aspx,class_manage.aspx,class_modi.aspx,";
            }
            else
            {
                fenlei_page = "";
            }
        }


        public void get_pinglun_page(string type)
        {
            if (type == "1")
            {
                pinglun_page = "guestbook_del.aspx,guestbook_manage.aspx,";
            }
            else
            {
                pinglun_page = "";
            }
        }


        public void get_gonggao_page(string type)
        {
            if (type == "1")
            {
                gonggao_page = "gonggao_manage.aspx,gonggao_del.aspx,gonggao_modi.aspx,";
            }
            else
            {
                gonggao_page = "";
            }
        }


        public void get_vote_page(string type)
        {
            if (type == "1")
            {
                vote_page = "vote_manage.aspx,";
            }
            else
            {
                vote_page = "";
            }
        }


        public void get_file_page(string type)
        {
            if (type == "1")
            {
                file_page = "file_editor.aspx,";
            }
            else
            {
                file_page = "";
            }
        }



        /// <summary>
        /// A field never set by its get_*_page call is null, and C# string concatenation treats
        /// null as empty, so that module adds nothing. The result ends with a comma, so splitting
        /// it gives an empty last entry.
        /// </summary>
        public void get_together()
        {
            allstring = blog_page + download_page + fenlei_page + gonggao_page + news_page + pinglun_page + shop_page + vote_page + zhidao_page + file_page;
        }


        /// <summary>
        /// Writes allstring, so get_together or get must run first. A null allstring or bh is sent
        /// as an empty string. The parameter bh hides the field of the same name.
        /// </summary>
        public void update(string bh)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            string strsql = "update almetra_cms_admin set set_page=@set_page where bh=@bh";
            SqlCommand cmd = new SqlCommand(strsql, conn);
            cmd.Parameters.AddWithValue("@set_page", allstring ?? "");
            cmd.Parameters.AddWithValue("@bh", bh ?? "");
            cmd.ExecuteNonQuery();
            conn.Close();
        }

        public void update(almetra_cms_admin cms_admin)
        {
            string strsql = "update almetra_cms_admin set set_page=@set_page where bh=@bh";
            // The model's set_page is stored as given; null becomes an empty string.
            SQLHelper.ExecNonQuery(strsql, new SqlParameter("@set_page", cms_admin.set_page ?? ""), new SqlParameter("@bh", cms_admin.bh));
        }

        /// <summary>
        /// Loads set_page into allstring, plus name and bh. Throws when no row matches bh, because
        /// Rows[0] does not exist.
        /// </summary>
        public void get(string bh)
        {
            SqlConnection conn = SystemBase.db.CreateConnection();
            conn.Open();
            try
            {
                string strsql = "select * from almetra_cms_admin where bh=@bh";
                SqlDataAdapter da = new SqlDataAdapter(strsql, conn);
                da.SelectCommand.Parameters.AddWithValue("@bh", bh ?? "");
                DataSet ds = new DataSet();
                da.Fill(ds, "aa");
                allstring = ds.Tables["aa"].Rows[0]["set_page"].ToString();
                name = ds.Tables["aa"].Rows[0]["name"].ToString();
                // this. is required here because the parameter bh hides the field.
                this.bh = ds.Tables["aa"].Rows[0]["bh"].ToString();
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Writes set_page and name onto the passed object and leaves its bh as it was. Throws when
        /// no row matches.
        /// </summary>
        public void get(almetra_cms_admin cms_admin)
        {
            string strsql = "select * from almetra_cms_admin where bh=@bh";
            DataSet ds = SQLHelper.DataAdapter(strsql, SQLHelper.SDACmd.select, "sqlTable", new SqlParameter("@bh", cms_admin.bh));
            cms_admin.set_page = ds.Tables["sqlTable"].Rows[0]["set_page"].ToString();
            cms_admin.name = ds.Tables["sqlTable"].Rows[0]["name"].ToString();
        }


        /// <summary>
        /// Grants only on an exact, case-sensitive match with one whole comma-separated entry. A
        /// null list throws when Split is called.
        /// </summary>
        public bool check_page(string thispage, string all)
        {
            string[] pages = all.Split(',');
            bool flag = false;
            for (int i = 0; i < pages.Length; i++)
            {
                if (pages[i] == thispage)
                {
                    flag = true;
                }
            }
            return flag;
        }

        public bool check_page(string thispage, almetra_cms_admin cms_admin)
        {
            // A model whose set_page is null throws here, so load it with get first.
            string[] pages = cms_admin.set_page.Split(',');
            bool flag = false;
            for (int i = 0; i < pages.Length; i++)
            {
                if (pages[i] == thispage)
                {
                    flag = true;
                }
            }
            return flag;
        }
    }
}
