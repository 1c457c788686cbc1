/*
 * Deletes the friend-link record whose number arrives in the bh query value, then returns to the
 * management page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;
public partial class admin_friends_del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            // Redirect ends the response here, so the deletion never runs without the admin
            // session.
            Response.Redirect("get_your_passport.aspx");
        }
        string xh = Request.QueryString["bh"];

        //声明一个有关友情链接的实体
        almetra_cms_friends model = new almetra_cms_friends();
        // A missing bh converts to 0, and non-numeric text throws a FormatException.
        model.bh = Convert.ToInt32(xh);
        //声明一个BLL类

        friend_system_api api = new friend_system_api();

        api.friend_del(model);

        Response.Redirect("friends_manage.aspx");
    }
}
