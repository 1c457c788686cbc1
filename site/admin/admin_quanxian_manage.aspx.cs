/*
 * Lets an administrator edit which of ten management sections another admin account may open. On
 * first load it checks the session, reads the account id "bh" from the query string and loads that
 * account's permission record. It then sets each of ten dropdowns to "1" when the stored allstring
 * names the matching page. On submit, the ten dropdown values go to a new quanxian_system_api, are
 * passed to get_together, and are written back under the id that Label2 kept across the postback.
 * The change is then logged to the diary and the browser returns to admin_manage.aspx.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Privirix.SystemCms;
using Privirix.SystemCmsModel;

public class admin_admin_quanxian_manage : System.Web.UI.Page
{
    protected Label Label1;
    protected Label Label2;
    protected DropDownList DropDownList1;
    protected DropDownList DropDownList10;
    protected DropDownList DropDownList2;
    protected DropDownList DropDownList3;
    protected DropDownList DropDownList4;
    protected DropDownList DropDownList5;
    protected DropDownList DropDownList6;
    protected DropDownList DropDownList7;
    protected DropDownList DropDownList8;
    protected DropDownList DropDownList9;
    protected Button Button1;
    protected Label Label3;
    protected HtmlForm form1;
    
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without an admin name in the session the request is sent to the login page, so no later
        // step runs for an anonymous visitor.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        // A missing quanxian value, or one exactly equal to "管理员", is sent to information.aspx
        // with in=wrong.
        if (Session["quanxian"] == null || Session["quanxian"].ToString() == "管理员")
        {
            Response.Redirect("information.aspx?in=wrong&returnurl=admin_manage.aspx");
        }

        if (!IsPostBack)
        {
            // The page needs an account id to edit, so a request without bh goes back to the
            // account list.
            if (string.IsNullOrEmpty(Request.QueryString["bh"]))
            {
                Response.Redirect("admin_manage.aspx");
            }
            else
            {
                quanxian_system_api quanxian_system_api = new quanxian_system_api();

                quanxian_system_api.get(Request.QueryString["bh"]);

                Label1.Text = quanxian_system_api.name;

                // Label2 keeps the id between this load and Button1_Click, which parses it and
                // passes it to update.
                Label2.Text = HttpUtility.HtmlEncode(Request.QueryString["bh"]);

                string allstring = quanxian_system_api.allstring;
                // Each check is a plain substring search. For example, an allstring holding
                // "news_manage.aspx" and "vote_manage.aspx" sets only DropDownList1 and
                // DropDownList9 to "1", and the others keep their markup default.
                if (allstring.Contains("news_manage.aspx"))
                {
                    DropDownList1.Text = "1";
                }
                if (allstring.Contains("downloads_manage.aspx"))
                {
                    DropDownList2.Text = "1";
                }
                if (allstring.Contains("shops_manage.aspx"))
                {
                    DropDownList3.Text = "1";
                }
                if (allstring.Contains("know_manage.aspx"))
                {
                    DropDownList4.Text = "1";
                }
                if (allstring.Contains("blog_manage.aspx"))
                {
                    DropDownList5.Text = "1";
                }
                if (allstring.Contains("class_manage.aspx"))
                {
                    DropDownList6.Text = "1";
                }
                if (allstring.Contains("guestbook_manage.aspx"))
                {
                    DropDownList7.Text = "1";
                }
                if (allstring.Contains("gonggao_manage.aspx"))
                {
                    DropDownList8.Text = "1";
                }
                if (allstring.Contains("vote_manage.aspx"))
                {
                    DropDownList9.Text = "1";
                }
                if (allstring.Contains("file_editor.aspx"))
                {
                    DropDownList10.Text = "1";
                }

            }
        }

    }
    protected void Button1_Click(object sender, EventArgs e)
    {

        try
        {
            // Id 1 is refused with a message and nothing is saved. Text that is not a number makes
            // ToInt32 throw, which lands in the catch below.
            if (System.Convert.ToInt32(Label2.Text) == 1)
            {
                Label3.Text = "无法修改或删除安装/总管理员";
            }
            else
            {
                quanxian_system_api quanxian_system_api=new quanxian_system_api();
                // Each setter gets one section's dropdown value. get_together runs only after all
                // ten are set, and update runs after it.
                quanxian_system_api.get_news_page(DropDownList1.Text);
                quanxian_system_api.get_download_page(DropDownList2.Text);
                quanxian_system_api.get_shop_page(DropDownList3.Text);
                quanxian_system_api.get_zhidao_page(DropDownList4.Text);
                quanxian_system_api.get_blog_page(DropDownList5.Text);
                quanxian_system_api.get_fenlei_page(DropDownList6.Text);
                quanxian_system_api.get_pinglun_page(DropDownList7.Text);
                quanxian_system_api.get_gonggao_page(DropDownList8.Text);
                quanxian_system_api.get_vote_page(DropDownList9.Text);
                quanxian_system_api.get_file_page(DropDownList10.Text);

                quanxian_system_api.get_together();

                quanxian_system_api.update(Label2.Text);

                // The log entry records the acting admin's session name, the current time, the
                // client address and the edited account's name from Label1.
                almetra_cms_diary almetra_cms_diary = new almetra_cms_diary();
                almetra_cms_diary.name = Session["almetra_admin"].ToString();
                almetra_cms_diary.actiontime = System.DateTime.Now;
                almetra_cms_diary.action = Session["almetra_admin"].ToString() + "成功修改了" + Label1.Text + "的权限";
                almetra_cms_diary.ip = this.Page.Request.UserHostAddress;
                Privirix.SystemCms.diary_system_api diary_system_api = new diary_system_api();
                diary_system_api.diary_insert(almetra_cms_diary);

                Response.Redirect("admin_manage.aspx");


            }
        }
        catch
        {
            // Any exception replaces the id shown in Label2 with the literal "错误".
            Label2.Text = "错误";
        }
    }
}
