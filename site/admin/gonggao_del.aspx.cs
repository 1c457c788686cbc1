/*
 * Deletes the gonggao record whose number comes from the "bh" query string, then redirects to the
 * manage page, but only when the admin session value exists.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCmsModel;
using Privirix.SystemCmsBLL;

public partial class admin_gonggao_del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            // The one-argument Redirect ends the response, so nothing below runs without a
            // session.
            Response.Redirect("get_your_passport.aspx");
        }


        string str_bh = Request.QueryString["bh"];


        almetra_cms_gonggao gonggao_model = new almetra_cms_gonggao();
        // A missing "bh" (null) becomes 0; non-numeric text throws FormatException.
        gonggao_model.bh = Convert.ToInt32(str_bh);

        gonggao_system_api gonggao_api = new gonggao_system_api();
        gonggao_api.gonggao_del(gonggao_model);
        Response.Redirect("gonggao_manage.aspx");
    }
}
