/*
 * Lets an administrator edit three stored page templates and regenerate static .aspx pages from
 * database rows. Page_Load checks the session and role on every request, fills the three text
 * areas on the first load, and disables Button4 through Button7 unless the "active" app setting is
 * "1". Button1 to Button3 save the edited templates. Button4, Button6 and Button8 create one
 * folder per class, and Button5, Button7 and Button9 then write one file per row into them by
 * filling template tokens with column values. Every target path goes through MapPathWithin, and
 * rows whose path would leave the target folder are skipped.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Privirix.SystemBase;
using System.Text.RegularExpressions;
using System.IO;
using Privirix.SystemCmsModel;
using Privirix.SystemCms;
public partial class admin_template_manage : System.Web.UI.Page
{
   
    /// <summary>
    /// Runs before every button handler on postback, so the session and role checks below also
    /// guard the handlers.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        // No admin session value means the user is not logged in. Response.Redirect(string) ends
        // the response, so nothing after it runs.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        // Accounts whose role string equals this fixed value are sent to the information page
        // instead of reaching the template tools.
        if (Session["quanxian"].ToString() == "管理员")
        {
            Response.Redirect("information.aspx?in=wrong&returnurl=template_manage.aspx");
        }
        // Any value other than exactly "1" disables the article and download regeneration buttons.
        // Button8 and Button9 are not touched here.
        if (ConfigurationManager.AppSettings["active"].ToString() != "1")
        {
            Button4.Enabled = false;
            Button5.Enabled = false;
            Button6.Enabled = false;
            Button7.Enabled = false;
            help.Visible = false;
        }
        else
        {
            help.Visible = false;
        }
        try
        {
            // The text areas are filled only on the first GET. On a postback they must keep the
            // posted edits, or the save handlers would store the values reloaded from the
            // database.
            if (!IsPostBack)
            {

                // get_system_template is called before the three template properties are read.
                template_system_api news_template_system_api = new template_system_api();
               news_template_system_api.get_system_template();
                TextArea1.Value = news_template_system_api.news_template;

                Textarea2.Value = news_template_system_api.downloads_template;

                Textarea3.Value = news_template_system_api.shop_template;

            }
        }
        catch
        {
            // Any exception while loading the templates is swallowed and reported as a fixed error
            // text written into the response. The rest of the page still renders.
            Response.Write("Template Error:0972!you can enter http://www.privirix.example to get more information");
        }
    }
    /// <summary>
    /// Saves TextArea1 as template "1". Button2 and Button3 pair Textarea2 with "2" and Textarea3
    /// with "3", the same order in which Page_Load fills news, downloads and shop.
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        template_system_api news_template_system_api = new template_system_api();
        news_template_system_api.update_template(TextArea1.Value,"1");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {

        template_system_api news_template_system_api = new template_system_api();
        news_template_system_api.update_template(Textarea2.Value, "2");
    }
    protected void Button3_Click(object sender, EventArgs e)
    {

        template_system_api news_template_system_api = new template_system_api();
        news_template_system_api.update_template(Textarea3.Value, "3");
    }
    /// <summary>
    /// Creates one folder under ../articls/ for each big-class row, named by its bh, and Button5
    /// writes into these folders. Folders that already exist are left alone, and rows whose bh
    /// resolves outside ../articls/ are skipped.
    /// </summary>
    protected void Button4_Click(object sender, EventArgs e)
    {
        SqlConnection conn = db.CreateConnection();
        conn.Open();
        string sql = "select * from almetra_cms_bigclass";
        SqlDataAdapter DA = new SqlDataAdapter(sql, conn);
        DataSet ds = new DataSet();
        DA.Fill(ds, "cc");
        for (int i = 0; i < ds.Tables["cc"].Rows.Count; i++)
        {
            string dir = MapPathWithin("../articls/", ds.Tables["cc"].Rows[i]["bh"].ToString());
            if (dir != null && !System.IO.Directory.Exists(dir))
            {
                System.IO.Directory.CreateDirectory(dir);
            }
        }
        conn.Close();

        // Redirecting makes a fresh GET with a fixed status string in the action query value, so
        // Page_Load refills the text areas.
        Response.Redirect("template_manage.aspx?action=操作已成功");
    }
    /// <summary>
    /// Rebuilds one static page per news row from the first row of almetra_cms_example. Each row
    /// starts from a fresh copy of the template, so tokens filled for one row never carry into the
    /// next.
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        string page;
        string content;
        SqlConnection conn = db.CreateConnection();
        conn.Open();
        string sql1 = "select * from almetra_cms_example";
        SqlDataAdapter DA1 = new SqlDataAdapter(sql1, conn);
        DataSet ds1 = new DataSet();
        DA1.Fill(ds1, "bb");
        // A second connection runs the news query. Both connections stay open until the loop has
        // finished.
        SqlConnection conn1 = db.CreateConnection();
        conn1.Open();
        string sql = "select * from almetra_cms_news ";
        SqlDataAdapter DA = new SqlDataAdapter(sql, conn1);
        DataSet ds = new DataSet();
        DA.Fill(ds, "cc");
        for (int i = 0; i < ds.Tables["cc"].Rows.Count; i++)
        {
            // Stored content holds apostrophes as the literal token "sqlquotemark", which is
            // turned back into an apostrophe before insertion.
            content = ds.Tables["cc"].Rows[i]["content"].ToString();
            content = Regex.Replace(content, "sqlquotemark", "'");
            // Each token is used as a regex pattern and each value as a replacement string, so a
            // '$' sequence in the data is read as a substitution. Token text inside inserted
            // content, such as E_num in an article body, is also replaced by the later steps.
            page = ds1.Tables["bb"].Rows[0]["example"].ToString();
            page = Regex.Replace(page, "E_title", ds.Tables["cc"].Rows[i]["title"].ToString());
            page = Regex.Replace(page, "E_now", ds.Tables["cc"].Rows[i]["time"].ToString());
            page = Regex.Replace(page, "E_fenlei", ds.Tables["cc"].Rows[i]["bigclassname"].ToString());
            page = Regex.Replace(page, "E_sfenlei", ds.Tables["cc"].Rows[i]["smallclass"].ToString());
            page = Regex.Replace(page, "E_content", content);
            page = Regex.Replace(page, "E_num", ds.Tables["cc"].Rows[i]["bh"].ToString());
            page = Regex.Replace(page, "E_author", ds.Tables["cc"].Rows[i]["author"].ToString());

           almetra_cms_smallclass smallclassmodel=new almetra_cms_smallclass ();
           // smallclass and bigclassname must hold integer ids here, because Convert.ToInt32
           // throws otherwise. An exception ends the whole run without the redirect.
           smallclassmodel.bh = Convert.ToInt32(ds.Tables["cc"].Rows[i]["smallclass"]);
           System_pageUI pageUI = new System_pageUI();
           pageUI.news_smallclass_css_by_classnamebh(smallclassmodel);
            page = Regex.Replace(page, "E_scss", smallclassmodel.css);


           almetra_cms_bigclass bigclassmodel = new almetra_cms_bigclass();
          bigclassmodel.bh = Convert.ToInt32(ds.Tables["cc"].Rows[i]["bigclassname"]);
          pageUI.news_class_css_by_classnamebh(bigclassmodel);
            page = Regex.Replace(page, "E_css", bigclassmodel.css);




            // A small class of "" or "0" puts the file straight into the big-class folder. For
            // example, bigclassname 3, smallclass 7 and bh 42 give ../articls/3/7/42.aspx, while
            // smallclass 0 gives ../articls/3/42.aspx.
            if (ds.Tables["cc"].Rows[i]["smallclass"].ToString() != "" && ds.Tables["cc"].Rows[i]["smallclass"].ToString() != "0")
            {
                string filePath = MapPathWithin("../articls/", ds.Tables["cc"].Rows[i]["bigclassname"].ToString() + "/" + ds.Tables["cc"].Rows[i]["smallclass"].ToString() + "/" + ds.Tables["cc"].Rows[i]["bh"].ToString() + ".aspx");
                // A null path means the combined parts would leave ../articls/, so this row is
                // skipped and the loop continues.
                if (filePath == null)
                {
                    continue;
                }
                StreamWriter MyFile;
                // File.CreateText overwrites any existing page. The target folder must already
                // exist, and Button4 creates only the big-class level, not small-class subfolders.
                MyFile = File.CreateText(filePath);
                MyFile.Write(page);
                MyFile.Close();
            }
            else
            {
                string filePath1 = MapPathWithin("../articls/", ds.Tables["cc"].Rows[i]["bigclassname"].ToString() + "/" + ds.Tables["cc"].Rows[i]["bh"].ToString() + ".aspx");
                if (filePath1 == null)
                {
                    continue;
                }
                StreamWriter MyFile1;
                MyFile1 = File.CreateText(filePath1);
                MyFile1.Write(page);
                MyFile1.Close();
            }
        }
        conn.Close();
        conn1.Close();
        Response.Redirect("template_manage.aspx?action=操作已成功");
    }
    /// <summary>
    /// Works like Button4 for download classes, creating folders under ../downloads/ named by each
    /// class bh.
    /// </summary>
    protected void Button6_Click(object sender, EventArgs e)
    {
        SqlConnection conn = db.CreateConnection();
        conn.Open();
        string sql = "select * from almetra_cms_download_class";
        SqlDataAdapter DA = new SqlDataAdapter(sql, conn);
        DataSet ds = new DataSet();
        DA.Fill(ds, "cc");
        for (int i = 0; i < ds.Tables["cc"].Rows.Count; i++)
        {
            string dir = MapPathWithin("../downloads/", ds.Tables["cc"].Rows[i]["bh"].ToString());
            if (dir != null && !System.IO.Directory.Exists(dir))
            {
                System.IO.Directory.CreateDirectory(dir);
            }
        }
        conn.Close();

        Response.Redirect("template_manage.aspx?action=操作已成功");
    }
    /// <summary>
    /// Builds download pages from the second template row (index 1). The token "dorbeno" in infor
    /// becomes an apostrophe, and the folder layout follows Button5 but uses smallclassname.
    /// </summary>
    protected void Button7_Click(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        string page;
        string infor;
        SqlConnection conn = db.CreateConnection();
        conn.Open();
        string sql1 = "select * from almetra_cms_example";
        SqlDataAdapter DA1 = new SqlDataAdapter(sql1, conn);
        DataSet ds1 = new DataSet();
        DA1.Fill(ds1, "bb");
        SqlConnection conn1 = db.CreateConnection();
        conn1.Open();
        string sql = "select * from almetra_cms_downloads ";
        SqlDataAdapter DA = new SqlDataAdapter(sql, conn1);
        DataSet ds = new DataSet();
        DA.Fill(ds, "cc");
        for (int i = 0; i < ds.Tables["cc"].Rows.Count; i++)
        {
            infor = ds.Tables["cc"].Rows[i]["infor"].ToString();
            infor = Regex.Replace(infor, "dorbeno", "'");
            // Needs at least two rows in almetra_cms_example, since an index past the end throws.
            page = ds1.Tables["bb"].Rows[1]["example"].ToString();
            page = Regex.Replace(page, "E_name", ds.Tables["cc"].Rows[i]["name"].ToString());
            page = Regex.Replace(page, "E_pic", ds.Tables["cc"].Rows[i]["pic"].ToString());
            page = Regex.Replace(page, "E_infor", infor);
            page = Regex.Replace(page, "E_bigclassname", ds.Tables["cc"].Rows[i]["bigclassname"].ToString());
            page = Regex.Replace(page, "E_place", ds.Tables["cc"].Rows[i]["place"].ToString());
            page = Regex.Replace(page, "E_now", ds.Tables["cc"].Rows[i]["time"].ToString());
            page = Regex.Replace(page, "E_num", ds.Tables["cc"].Rows[i]["bh"].ToString());
            if (ds.Tables["cc"].Rows[i]["smallclassname"].ToString() != "" && ds.Tables["cc"].Rows[i]["smallclassname"].ToString() != "0")
            {
                string filePath = MapPathWithin("../downloads/", ds.Tables["cc"].Rows[i]["bigclassname"].ToString() + "/" + ds.Tables["cc"].Rows[i]["smallclassname"].ToString() + "/" + ds.Tables["cc"].Rows[i]["bh"].ToString() + ".aspx");
                if (filePath == null)
                {
                    continue;
                }
                StreamWriter MyFile;
                MyFile = File.CreateText(filePath);
                MyFile.Write(page);
                MyFile.Close();
            }
            else
            {
                string filePath1 = MapPathWithin("../downloads/", ds.Tables["cc"].Rows[i]["bigclassname"].ToString() + "/" + ds.Tables["cc"].Rows[i]["bh"].ToString() + ".aspx");
                if (filePath1 == null)
                {
                    continue;
                }
                StreamWriter MyFile1;
                MyFile1 = File.CreateText(filePath1);
                MyFile1.Write(page);
                MyFile1.Close();
            }
        }
        conn.Close();
        conn1.Close();
        Response.Redirect("template_manage.aspx?action=操作已成功");
    }
    /// <summary>
    /// Shop folders are named by classname rather than by an id. Button9 writes into folders named
    /// by each shop's bigclassname, so a file is written only where a folder of that name exists.
    /// </summary>
    protected void Button8_Click(object sender, EventArgs e)
    {
        SqlConnection conn = db.CreateConnection();
        conn.Open();
        string sql = "select * from almetra_cms_shop_class";
        SqlDataAdapter DA = new SqlDataAdapter(sql, conn);
        DataSet ds = new DataSet();
        DA.Fill(ds, "cc");
        for (int i = 0; i < ds.Tables["cc"].Rows.Count; i++)
        {
            string dir = MapPathWithin("../shops/", ds.Tables["cc"].Rows[i]["classname"].ToString());
            if (dir != null && !System.IO.Directory.Exists(dir))
            {
                System.IO.Directory.CreateDirectory(dir);
            }
        }
        conn.Close();

        Response.Redirect("template_manage.aspx?action=操作已成功");
    }
    /// <summary>
    /// Builds shop pages from the third template row (index 2), with "alvetroweltario" turned back
    /// into an apostrophe. There is no small-class level, so every page goes to
    /// ../shops/{bigclassname}/{bh}.aspx.
    /// </summary>
    protected void Button9_Click(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        string page;
        string infor;
        SqlConnection conn = db.CreateConnection();
        conn.Open();
        string sql1 = "select * from almetra_cms_example";
        SqlDataAdapter DA1 = new SqlDataAdapter(sql1, conn);
        DataSet ds1 = new DataSet();
        DA1.Fill(ds1, "bb");
        SqlConnection conn1 = db.CreateConnection();
        conn1.Open();
        string sql = "select * from almetra_cms_shops ";
        SqlDataAdapter DA = new SqlDataAdapter(sql, conn1);
        DataSet ds = new DataSet();
        DA.Fill(ds, "cc");
        for (int i = 0; i < ds.Tables["cc"].Rows.Count; i++)
        {
            infor = ds.Tables["cc"].Rows[i]["shop_infor"].ToString();
            infor = Regex.Replace(infor, "alvetroweltario", "'");
            page = ds1.Tables["bb"].Rows[2]["example"].ToString();
            page = Regex.Replace(page, "E_name", ds.Tables["cc"].Rows[i]["shop_name"].ToString());
            page = Regex.Replace(page, "E_infor", infor);
            page = Regex.Replace(page, "E_pic", ds.Tables["cc"].Rows[i]["shop_pic"].ToString());
            page = Regex.Replace(page, "E_money", ds.Tables["cc"].Rows[i]["shop_money"].ToString());
            page = Regex.Replace(page, "E_place", ds.Tables["cc"].Rows[i]["shop_place"].ToString());
            page = Regex.Replace(page, "E_sell_time", ds.Tables["cc"].Rows[i]["sell_time"].ToString());
            // The sell-time tokens can be replaced in either order, because neither token text
            // contains the other.
            page = Regex.Replace(page, "E_sell_end_time", ds.Tables["cc"].Rows[i]["sell_end_time"].ToString());
            page = Regex.Replace(page, "E_seller_name", ds.Tables["cc"].Rows[i]["seller_name"].ToString());
            page = Regex.Replace(page, "E_seller_qq", ds.Tables["cc"].Rows[i]["seller_qq"].ToString());
            page = Regex.Replace(page, "E_seller_phone", ds.Tables["cc"].Rows[i]["seller_phone"].ToString());
            page = Regex.Replace(page, "E_seller_email", ds.Tables["cc"].Rows[i]["seller_email"].ToString());
            page = Regex.Replace(page, "E_fenlei", ds.Tables["cc"].Rows[i]["bigclassname"].ToString());
            page = Regex.Replace(page, "E_num", ds.Tables["cc"].Rows[i]["bh"].ToString());

            string filePath = MapPathWithin("../shops/", ds.Tables["cc"].Rows[i]["bigclassname"].ToString() + "/" + ds.Tables["cc"].Rows[i]["bh"].ToString() + ".aspx");
            if (filePath == null)
            {
                continue;
            }
            StreamWriter MyFile;
            MyFile = File.CreateText(filePath);
            MyFile.Write(page);
            MyFile.Close();
        }
        conn.Close();
        conn1.Close();
        Response.Redirect("template_manage.aspx?action=操作已成功");
    }
    /// <summary>
    /// Hides the help panel and stores "off" under the "look" session key.
    /// </summary>
    protected void Button10_Click(object sender, EventArgs e)
    {
        help.Visible = false;
        Session["look"] = "off";
    }
    /// <summary>
    /// Maps relativePath under baseVirtualPath and returns the physical path only when it stays
    /// inside that folder, otherwise null. With base C:\site\articls, the input "3/42.aspx" returns
    /// C:\site\articls\3\42.aspx, while "../web.config" resolves to C:\site\web.config and returns
    /// null.
    /// </summary>
    private string MapPathWithin(string baseVirtualPath, string relativePath)
    {
        // Trimming the trailing separator gives one fixed form of the base for the prefix check.
        string basePath = Path.GetFullPath(Server.MapPath(baseVirtualPath)).TrimEnd(Path.DirectorySeparatorChar);
        // The leading separator is stripped so Path.Combine does not treat the input as rooted and
        // drop the base. GetFullPath then resolves any ".." segments before the check.
        string fullPath = Path.GetFullPath(Path.Combine(basePath, relativePath.Replace('/', Path.DirectorySeparatorChar).TrimStart(Path.DirectorySeparatorChar)));
        // Adding the separator to the prefix stops a sibling such as C:\site\articls2 from passing
        // as inside C:\site\articls. The comparison ignores case, and an input that resolves to
        // the base itself is also accepted.
        if (fullPath.Equals(basePath, StringComparison.OrdinalIgnoreCase) || fullPath.StartsWith(basePath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
        {
            return fullPath;
        }
        return null;
    }
}
