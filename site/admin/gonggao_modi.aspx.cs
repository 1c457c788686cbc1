/*
 * Admin edit page for one gonggao record: after login and permission checks, the first load fills
 * the text boxes from the record whose bh is in the query string, and Button1 saves the edited
 * boxes through gonggao_update.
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

public partial class admin_gonggao_modi : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        quanxian_system_api qs = new quanxian_system_api();
        // A true result from check_page redirects away, so true means this page is refused.
        if (qs.check_page("gonggao_modi.aspx", Session["pageset"].ToString()))
        {
            Response.Redirect("information.aspx?in=wrong&returnurl=gonggao_manage.aspx");
        }
        // Filling only on first load keeps the user's edits from being overwritten on postback.
        if (!this.IsPostBack)
        {

            almetra_cms_gonggao gonggao = new almetra_cms_gonggao();
            gonggao.bh = Convert.ToInt32(Request.QueryString["bh"]);
            gonggao_system_api api = new gonggao_system_api();
            api.gonggao_get(gonggao);
            this.TextBox1.Text = gonggao.title;
            this.TextBox2.Text = gonggao.time.ToString();
            this.TextBox3.Text = gonggao.content;
            this.TextBox5.Text = gonggao.pic;
            this.TextBox6.Text = gonggao.url;
            // TextBox4 carries bh across the postback, because the save handler reads the key from
            // it rather than from the query string.
            this.TextBox4.Text = gonggao.bh.ToString();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        gonggao_system_api api=new gonggao_system_api();
        almetra_cms_gonggao gonggao = new almetra_cms_gonggao();
        gonggao.title = this.TextBox1.Text;
        gonggao.time = Convert.ToDateTime(this.TextBox2.Text);
        gonggao.content = this.TextBox3.Text;
        gonggao.pic = TextBox5.Text;
        gonggao.url = TextBox6.Text;
        gonggao.bh = Convert.ToInt32(this.TextBox4.Text);
        api.gonggao_update(gonggao);
        Response.Redirect("gonggao_manage.aspx");
    }
}
