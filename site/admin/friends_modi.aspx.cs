/*
 * Admin edit page for one record keyed by the "bh" query-string number: first load fills five text
 * boxes from the stored record, and the button writes the edited values back, then redirects to
 * the manage page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Privirix.SystemCmsModel;
using Privirix.SystemCmsBLL;

public partial class admin_friends_modi : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without the "almetra_admin" session entry the visitor is redirected and nothing is
        // loaded.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        else
        {
            // Fill only on first load, or postbacks would overwrite the user's edits before
            // Button1_Click reads them.
            if (IsPostBack == false)
            {
                almetra_cms_friends my_almetra = new almetra_cms_friends();
                // A missing "bh" converts to 0; non-numeric text throws FormatException.
                my_almetra.bh = Convert.ToInt32(Request.QueryString["bh"]);
                friend_system_api da = new friend_system_api();
                da.friend_get(my_almetra);
                TextBox1.Text = my_almetra.lianjie_name;
                TextBox2.Text = my_almetra.lianjie_infor;
                TextBox3.Text = my_almetra.lianjie_url;
                TextBox4.Text = my_almetra.lianjie_pic;
                // The record number travels to the postback through TextBox5.
                TextBox5.Text = my_almetra.bh.ToString();
            }
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {

        almetra_cms_friends my_almetra = new almetra_cms_friends();

        my_almetra.lianjie_name = TextBox1.Text;
        my_almetra.lianjie_infor = TextBox2.Text;
        my_almetra.lianjie_url = TextBox3.Text;
        my_almetra.lianjie_pic = TextBox4.Text;
        // The update targets whatever number TextBox5 holds.
        my_almetra.bh = Convert.ToInt32(TextBox5.Text);
        friend_system_api da = new friend_system_api();
        da.friend_update(my_almetra);
        Response.Redirect("friends_manage.aspx");
    }
}
