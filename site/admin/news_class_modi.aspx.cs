/*
 * Lets an admin rename a news category. On first load the category numbered by the bh query string
 * is fetched and its name, number and css fill the form. The button saves a record built from the
 * new name, that number and the css, then returns to class_manage.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;
 

/// <summary>
/// 新闻分类修改
/// </summary>
public class admin_news_class_modi : System.Web.UI.Page
{
    protected HtmlLink Link1;
    protected Label Label1;
    protected TextBox TextBox1;
    protected TextBox TextBox3;
    protected TextBox TextBox2;
    protected TextBox TextBox4;
    protected Button Button1;
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // An admin session is required before the permission check reads Session["pageset"].
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        //判断权限

        quanxian_system_api qs = new quanxian_system_api();
        // When check_page returns true, the user is sent to the information page with in=wrong.
        if (qs.check_page("news_class_modi.aspx", Session["pageset"].ToString()))
        {
            Response.Redirect("information.aspx?in=wrong&returnurl=news_class_modi.aspx");
        }//权限判断

        Label1.Text = "请慎重修改新闻分类,新闻分类修改会移动该分类下的所有文件!";
        // The form is filled only on the first request, so postbacks keep the typed values.
        if (!IsPostBack)
        {
            almetra_cms_bigclass cm = new almetra_cms_bigclass();
            cm.bh = Convert.ToInt32(Request.QueryString["bh"]);
            news_system_api ns = new news_system_api();
            ns.get_news_class(cm);
            TextBox1.Text = cm.chinesename;
            TextBox3.Text = cm.bh.ToString();
            TextBox4.Text = cm.css;
        }

    }
  
    protected void Button1_Click(object sender, EventArgs e)
    {
        // An empty new name only shows a warning and saves nothing.
        if (TextBox2.Text != "")
        {
            almetra_cms_bigclass cm = new almetra_cms_bigclass();
            cm.chinesename=TextBox2.Text;
            cm.bh = Convert.ToInt32(TextBox3.Text);
            cm.css = TextBox4.Text; 
            news_system_api ns = new news_system_api();
            ns.news_class_update(cm); 
           Response.Redirect("class_manage.aspx");
        }
        else {
            Label1.Text = "新的分类名称(文件夹名)不能为空";
        }
    }
}
