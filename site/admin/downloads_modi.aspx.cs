/*
 * Edits one download record in the admin area. On first load, Page_Load reads the record named by
 * the "bh" query value into the form, keeping its id, big class and small class in TextBox10,
 * TextBox11 and TextBox9. On save, Button1_Click rebuilds and updates the record. When the
 * "active" setting is "1", it also deletes the page generated for the old classes and writes the
 * download template for the new ones, with every path passed through MapDownloadPath.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text.RegularExpressions;
using System.IO;
using Privirix.SystemCmsModel;
using Privirix.SystemCmsBLL;

public partial class admin_downloads_modi : System.Web.UI.Page
{
    /// <summary>
    /// Stores apostrophes as the marker "&amp;qapos;", which opFormat turns back into an apostrophe
    /// when the value is shown again.
    /// </summary>
    public string Format(object input)
    {
        string s = input.ToString();
        s = s.Replace("'", "&qapos;");

        return s;
    }
    /// <summary>
    /// Undoes Format and decodes four HTML entities in the order shown, so stored text appears as
    /// raw characters in the editor and name box.
    /// </summary>
    public string opFormat(object input)
    {
        string s = input.ToString();
        s = s.Replace("&amp;", "&");
        s = s.Replace("&quot;", "\"");
        s = s.Replace("&qapos;", "'");
        s = s.Replace("&lt;", "<");
        s = s.Replace("&gt;", ">");

        return s;
    }
    private string MapDownloadPath(string relative)
    {
        // The trailing separator is needed for the prefix check below, so a sibling folder whose
        // name merely starts with "downloads" cannot pass.
        string baseDir = Path.GetFullPath(Server.MapPath("../downloads/"));
        if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            baseDir += Path.DirectorySeparatorChar;
        }
        // GetFullPath resolves ".." before the check, so a value such as "3/../../web.config" ends
        // outside baseDir, fails the case-insensitive prefix test and raises HTTP 400.
        string full = Path.GetFullPath(Server.MapPath("../downloads/" + relative));
        if (!full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
        {
            throw new HttpException(400, "Invalid download path.");
        }
        return full;
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        // Requests without the admin session value are sent to the login page.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        try
        {
            if (!IsPostBack)
            {
                almetra_cms_downloads dow_ent = new almetra_cms_downloads();
                dow_ent.bh = Convert.ToInt32(Request.QueryString["bh"]);

                new download_system_api().get_download(dow_ent);
                string infor = opFormat(dow_ent.infor);//使用opFormat转换格式
                // TextBox10, TextBox11 and TextBox9 keep the values as loaded, and Button1_Click
                // uses them to find the previously generated page.
                TextBox10.Text = dow_ent.bh.ToString();
                FCKeditor1.Value = infor;
                TextBox1.Text = opFormat(dow_ent.name);
                TextBox2.Text = dow_ent.pic;
                TextBox3.Text = dow_ent.banquan;
                TextBox4.Text = dow_ent.kaifa;
                TextBox5.Text = dow_ent.time.ToString();
                TextBox6.Text = dow_ent.leixing;
                TextBox7.Text = dow_ent.dengji;
                TextBox8.Text = dow_ent.place;
                TextBox9.Text = dow_ent.smallclassname.ToString();
                TextBox11.Text = dow_ent.bigclassname.ToString();
                TextBox12.Text = dow_ent.zhaiyao;
                DropDownList1.Text = dow_ent.bigclassname.ToString();

                // A small class of "0" means the record sits directly under its big class, and
                // DropDownList3 carries that choice to the save handler.
                if (TextBox9.Text == "" || TextBox9.Text == null || TextBox9.Text == "0")
                {
                    DropDownList3.Text = "0";
                    Label1.Text = "此下载不包含二级分类";
                }
                else
                {
                    DropDownList3.Text = "1";
                    Label1.Text = "此下载包含二级分类,原分类:" + dow_ent.smallclassname;
                }
            }
        }
        catch (Exception ex)
        {
            this.Response.Write(ex.ToString());
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        try
        {
            string input = FCKeditor1.Value;
            input = this.FCKeditor1.Value;
            // The editor body uses a different apostrophe marker from Format, so opFormat does not
            // turn it back.
            input = Regex.Replace(input, "'", "dorbeno");

            almetra_cms_downloads dow_ent = new almetra_cms_downloads();
            dow_ent.name = Format(TextBox1.Text);
            dow_ent.bigclassname = Convert.ToInt32(DropDownList1.Text);
            dow_ent.pic = TextBox2.Text;
            dow_ent.banquan = TextBox3.Text;
            dow_ent.kaifa = TextBox4.Text;
            dow_ent.time = Convert.ToDateTime(TextBox5.Text);
            dow_ent.infor = input;
            dow_ent.leixing = TextBox6.Text;
            dow_ent.dengji = TextBox7.Text;
            dow_ent.place = TextBox8.Text;
            dow_ent.zhaiyao = TextBox12.Text;
            // The ternary avoids Convert.ToInt32 on an empty string, which throws FormatException.
            dow_ent.smallclassname = DropDownList2.Text == "" ? 0 : Convert.ToInt32(DropDownList2.Text);//小类
            dow_ent.bh = Convert.ToInt32(TextBox10.Text);
            // An empty second-level list or a "0" choice in DropDownList3 means no second-level
            // class, overriding the value taken from DropDownList2 above.
            if (DropDownList2.Text == "" || DropDownList3.Text == "0")//判断是否有二级分类
            {
                dow_ent.smallclassname = 0;
            }

            download_system_api dow_api = new download_system_api();
            dow_api.update_download(dow_ent);

            almetra_cms_example ex_ent = new almetra_cms_example();
            dow_api.get_download_template(dow_ent, ex_ent);//读取下载模板

            string example = ex_ent.example;
            if (System.Configuration.ConfigurationManager.AppSettings["active"].ToString() == "1")//如果开启生成文件
            {
                // Both old locations are checked because the loaded record may or may not have had
                // a second-level folder; for example, bh 12 in classes 3 and 7 checks
                // downloads/3/7/12.aspx and downloads/3/12.aspx.
                if (File.Exists(MapDownloadPath(TextBox11.Text + "/" + TextBox9.Text + "/" + TextBox10.Text + ".aspx")))
                {
                    File.Delete(MapDownloadPath(TextBox11.Text + "/" + TextBox9.Text + "/" + TextBox10.Text + ".aspx"));
                }

                if (File.Exists(MapDownloadPath(TextBox11.Text + "/" + TextBox10.Text + ".aspx")))
                {
                    File.Delete(MapDownloadPath(TextBox11.Text + "/" + TextBox10.Text + ".aspx"));
                }
            
                // The new page follows the current selection: big class 5 with no second level
                // gives downloads/5/12.aspx, and second level 8 gives downloads/5/8/12.aspx.
                if (DropDownList2.Text == "" || DropDownList3.Text == "0")
                {

                    StreamWriter sw = File.CreateText(MapDownloadPath(DropDownList1.Text + "/" + TextBox10.Text + ".aspx"));
                    sw.Write(example);
                    sw.Close();
                }
                else
                {
                    StreamWriter sw1 = File.CreateText(MapDownloadPath(DropDownList1.Text + "/" + DropDownList2.Text + "/" + TextBox10.Text + ".aspx"));
                    sw1.Write(example);
                    sw1.Close();
                }

            }
            // The list is filtered by the big class loaded into TextBox11, not by the new
            // selection.
            Response.Redirect("downloads_manage.aspx?bigclassname=" + TextBox11.Text + "");
        }
        catch (Exception ex)
        {
            this.Response.Write(ex.ToString());
        }
    }
}
