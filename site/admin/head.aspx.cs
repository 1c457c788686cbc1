/*
 * Code-behind for an admin page; its empty load handler adds no server-side behaviour beyond the
 * base Page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class admin_admin_head : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
