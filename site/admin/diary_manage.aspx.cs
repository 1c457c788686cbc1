/*
 * Checks the session for an admin login and the super-admin role, then deletes one diary entry or,
 * for "delall", calls the no-argument delete, but only when the query string requests it and the
 * referrer shares this host and port. The grid tags each data row so a click can restyle it.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_diary_manage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {

            if (Session["almetra_admin"] == null)
            {
                Response.Redirect("get_your_passport.aspx");
            }

            // A missing role is rejected the same way as any other role.
            if (Session["quanxian"] == null || Session["quanxian"].ToString() != "超级管理员")
            {
                Response.Redirect("information.aspx?in=wrong&returnurl=diary_manage.aspx");
            }
            // 删除只接受从本站页面点来的链接(Referer 与本站同主机同端口),别站的链接只显示列表
            bool fromsite = Request.UrlReferrer != null && Request.UrlReferrer.Authority == Request.Url.Authority;
            if (Request.QueryString["type"] == "del" && fromsite)
            {
                // A missing "bh" converts to 0, while non-numeric text throws and is reported by
                // the catch below.
                int diaryid = Convert.ToInt32(Request.QueryString["bh"]);
                Privirix.SystemCmsModel.almetra_cms_diary diary = new Privirix.SystemCmsModel.almetra_cms_diary();
                diary.bh = diaryid;

                Privirix.SystemCmsBLL.diary_system_api diary_api = new Privirix.SystemCmsBLL.diary_system_api();
                diary_api.diary_del(diary);
                // Redirecting to the bare URL drops the query string, so refreshing cannot repeat
                // the delete.
                Response.Redirect("diary_manage.aspx");
            }
            if (Request.QueryString["type"] == "delall" && fromsite)
            {
                Privirix.SystemCmsBLL.diary_system_api diary_api = new Privirix.SystemCmsBLL.diary_system_api();
                diary_api.diary_del();
                Response.Redirect("diary_manage.aspx");
            }

        }
        catch (Exception err)
        {
            // The message is HTML-encoded before it is written to the page.
            Response.Write(Server.HtmlEncode(err.Message));
        }
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // Every data row gets the same id, and a click changes that row's id to 'out'.
            e.Row.Attributes.Add("id", "ren");
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
    }
}
