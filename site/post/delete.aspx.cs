/*
 * Deletes a forum topic for a logged-in user. It checks the login cookies, loads the topic whose
 * number is in the "bh" query value, and deletes it only if its author matches the user name
 * cookie. Every path ends by redirecting to a page built from the "ret" query value.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Privirix.SystemBarBll;
using Privirix.SystemBarModel;
public class Post_delete : System.Web.UI.Page, IRequiresSessionState
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        // The username, bh and money cookies must all be present, while a missing userpw cookie is
        // passed to the check as null.
        if (Request.Cookies["username"] == null || Request.Cookies["bh"] == null ||
                    Request.Cookies["money"] == null ||
                    !new Privirix.SystemCmsBLL.System_user().check_login(HttpUtility.UrlDecode(Request.Cookies["username"].Value), Request.Cookies["userpw"] == null ? null : Request.Cookies["userpw"].Value, Request.Cookies["bh"].Value))
        {
            // For example, ret=12 gives "vb12p0.aspx".
            Response.Redirect("vb" + Request.QueryString["ret"] + "p0.aspx");
        }
        else
        {
            try
            {
                almetra_bar_topic model = new almetra_bar_topic();
                // A missing bh gives 0, and a non-numeric bh throws into the catch below.
                model.bh = Convert.ToInt32(Request.QueryString["bh"]);
                bar_system_api manage = new bar_system_api();
                //只能删除自己发表的话题
                manage.get_topic(model);
                if (model.author == HttpUtility.UrlDecode(Request.Cookies["username"].Value))
                {
                    manage.del_topic(model);
                }
                Response.Redirect("vb" + Request.QueryString["ret"] + "p0.aspx");
            }
            catch
            {
                // Any failure while loading or deleting still sends the user to the same page.
                Response.Redirect("vb" + Request.QueryString["ret"] + "p0.aspx");
            }
        }
    }
}
