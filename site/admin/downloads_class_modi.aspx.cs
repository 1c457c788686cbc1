/*
 * Lets a logged-in admin rename a download category. On first load it reads the category id from
 * the query string, fetches that category through download_system_api and shows its names and id
 * in text boxes. The button handler sends the new name and stored id back to the same API, then
 * returns to the category list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data.OleDb;


using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;

public partial class admin_downloads_class_modi : System.Web.UI.Page
{
   

    protected void Page_Load(object sender, EventArgs e)
    {
        // Without this session key the request is redirected, and return stops the rest of the
        // load.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
            return;
        }

        Label1.Text = "请慎重修改下载分类,新闻分类修改会移动该分类下的所有文件!";
        // Filling only on the first request keeps what the user typed across postbacks.
        if (!IsPostBack)
        {

            almetra_cms_download_class down_cms = new almetra_cms_download_class();
            download_system_api down_cms_api = new download_system_api();//实例化BLL层接口对象

            // A missing bh becomes 0 through Convert.ToInt32(null), and a non-numeric one throws.
            down_cms.bh = Convert.ToInt32(Request.QueryString["bh"]);
            down_cms_api.download_class_get(down_cms);

            TextBox1.Text = down_cms.chinesename;
            TextBox4.Text = down_cms.classname;
            TextBox3.Text = down_cms.bh.ToString();

        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (TextBox2.Text != "")
        {
            almetra_cms_download_class down_cms_modi = new almetra_cms_download_class();

            down_cms_modi.chinesename = TextBox2.Text;
            // The id comes back from TextBox3, which the first load filled.
            down_cms_modi.bh = Convert.ToInt32(TextBox3.Text);



            download_system_api down_cms_modi_system = new download_system_api();//实例化BLL层接口对象
            down_cms_modi_system.download_class_update(down_cms_modi);

            Response.Redirect("dclass_manage.aspx");
           

        }
        else
        {
            // An empty new name skips the update and stays on the page with this message.
            Label1.Text = "新的分类名称(文件夹名)不能为空";
        }

        
    }
}
