/*
 * Admin page for adding a download entry. Page_Load redirects requests that lack the admin session
 * value and fills the time box. The save button builds a download record from the form and inserts
 * it through the download API, with or without a small class. When the "active" app setting is
 * "1", it also writes the rendered template as a page under the downloads folder, then logs the
 * action. The upload button saves an allowed file under a timestamped name and puts its path into
 * TextBox8, which the save handler stores as the place.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;
using System.IO;
using System.Data.SqlClient;

public partial class admin_downloads_add : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        // This runs on postbacks too, so by the time Button1_Click reads TextBox5 it holds the
        // current time, not whatever was posted.
        TextBox5.Text = System.DateTime.Now.ToString();
    }

    protected void Button1_Click(object sender, EventArgs e)
    {
        if (TextBox1.Text == "")
        {
            // An empty name saves nothing and just returns to the management list.
            Response.Redirect("downloads_manage.aspx");
        }
        else
        {
            try
            {
                String infor;
                infor = FCKeditor1.Value;
                Format(FCKeditor1.Value);
                almetra_cms_downloads downloads_mod = new almetra_cms_downloads();
                // Format replaces every single quote in the name. Only the name goes through it;
                // the other text boxes are stored as typed.
                downloads_mod.name = Format(TextBox1.Text);
                downloads_mod.bigclassname = Convert.ToInt32(DropDownList1.Text);
                try
                {
                    // An empty or non-numeric small class selection becomes 0 here instead of
                    // ending the save.
                    downloads_mod.smallclassname = Convert.ToInt32(DropDownList2.Text);
                }
                catch
                {
                    downloads_mod.smallclassname = 0;
                }
                downloads_mod.pic = TextBox2.Text;
                downloads_mod.banquan = TextBox3.Text;
                downloads_mod.kaifa = TextBox4.Text;
                downloads_mod.time = Convert.ToDateTime(TextBox5.Text);
                downloads_mod.leixing = TextBox6.Text;
                downloads_mod.dengji = TextBox7.Text;
                downloads_mod.place = TextBox8.Text;
                downloads_mod.infor = infor;
                downloads_mod.zhaiyao = TextBox9.Text;
                download_system_api download_api = new download_system_api();
                // The record goes in without a small class when DropDownList2 is empty or
                // DropDownList3 is "0". The same test at the file-writing step keeps the page path
                // in step with this choice.
                if (DropDownList2.Text == "" || DropDownList3.Text == "0")
                {
                    download_api.download_insert_without_smallclass(downloads_mod);
                }
                else
                {
                    download_api.download_insert_with_smallclass(downloads_mod);
                }
                almetra_cms_example example_mod = new almetra_cms_example();
                download_api.get_download_template(downloads_mod, example_mod);
                String pageText = example_mod.example;
                // bh is read only after the insert and template calls, and it names the generated
                // page.
                String bh = downloads_mod.bh.ToString();
                // If the "active" setting is missing, ToString on null throws, and the catch below
                // shows its category message.
                if (System.Configuration.ConfigurationManager.AppSettings["active"].ToString() == "1")
                {
                    if (DropDownList2.Text == "" || DropDownList3.Text == "0")
                    {
                        // For example, big class "3" and bh "42" give downloads/3/42.aspx.
                        // CreateText replaces any existing file of that name.
                        StreamWriter sw = System.IO.File.CreateText(DownloadPagePath(DropDownList1.Text + "/" + bh + ".aspx"));
                        sw.Write(pageText);
                        sw.Close();
                    }
                    else
                    {
                        StreamWriter sw1 = System.IO.File.CreateText(DownloadPagePath(DropDownList1.Text + "/" + DropDownList2.Text + "/" + bh + ".aspx"));
                        sw1.Write(pageText);
                        sw1.Close();
                    }
                }
                almetra_cms_diary diary_mod = new almetra_cms_diary();
                diary_mod.name = Session["almetra_admin"].ToString();
                diary_mod.actiontime = System.DateTime.Now;
                diary_mod.action = Session["almetra_admin"].ToString() + "成功的增加了下载新闻";
                diary_mod.ip = Page.Request.UserHostAddress;
                diary_system_api diary_api = new diary_system_api();
                diary_api.diary_insert(diary_mod);
                Response.Redirect("downloads_manage.aspx?bigclassname=" + DropDownList1.Text + "");
            }
            catch (Exception)
            {
                // Any failure in the steps above lands here, including parsing, insert, template,
                // file write and logging, and it always shows this one message.
                Label1.Text = "文章添加出错,可能你未选择分类或<a href=\"dclass_manage.aspx\">新建分类</a>";
            }
        }
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        if (myfile.Value != "")
        {
            String oldName = myfile.PostedFile.FileName;
            int pos = oldName.LastIndexOf(".");
            // A name with no dot gives an empty suffix, which the list below rejects.
            string suffix = pos >= 0 ? oldName.Substring(pos) : "";
            // The comparison is case-sensitive, so ".JPG" is refused.
            if (suffix != ".gif" && suffix != ".jpg" && suffix != ".jepg" && suffix != ".bmp" && suffix != ".png" && suffix != ".rar" && suffix != ".zip" && suffix != ".doc")
            {
                Label1.Text = "上传文件出错,请查看是否有上传相关后缀名文件的权限";
            }
            else
            {            
                // The stored name is the date and time down to the millisecond, so uploads do not
                // overwrite each other. For example, March 5, 2024 at 10:20:07.123 with ".zip" gives
                // "20240305102007123.zip".
                String filestr=System.DateTime.Now.ToString("yyyyMMddHHmmssfff")+ suffix;
                // The leading slash maps from the site root, not from the admin folder.
                myfile.PostedFile.SaveAs(Server.MapPath("/upload/downloads/" + filestr));
                Label1.Text = "文件上传成功";
                TextBox8.Text = "/upload/downloads/" + filestr;
                almetra_cms_diary diary_mod = new almetra_cms_diary();
                diary_mod.name = Session["almetra_admin"].ToString();
                diary_mod.actiontime = System.DateTime.Now;
                diary_mod.action = Session["almetra_admin"].ToString() + "上传了路径为" + TextBox4.Text + "的下载类文件";
                diary_mod.ip = Page.Request.UserHostAddress;
                diary_system_api diary_api = new diary_system_api();
                diary_api.diary_insert(diary_mod);
            }
        }
        else
        {
            Label1.Text = "上传文件不能为空";
        }
    }
    private string DownloadPagePath(string relative)
    {
        // The base is the downloads folder beside this page's folder. It is normalized to end in
        // exactly one separator so that a sibling such as "downloads2" cannot pass the prefix
        // check.
        string baseDir = Path.GetFullPath(Server.MapPath("../downloads/")).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        string full = Path.GetFullPath(Path.Combine(baseDir, relative.Replace('/', Path.DirectorySeparatorChar)));
        // For example, "3/../../x.aspx" resolves outside the base and throws, and Button1_Click
        // reports that as a failed save.
        if (!full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
        {
            throw new InvalidOperationException("Invalid download page path.");
        }
        return full;
    }
    public String Format(object input)
    {
        String result;
        // A null input throws here.
        result = input.ToString();
        result = result.Replace("'", "&qapos;");
        return result;
    }
}
