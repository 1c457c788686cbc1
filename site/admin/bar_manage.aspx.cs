/*
 * Lets an admin delete a bar, or edit its name, description and picture. On first load the act and
 * bh query values choose between deleting and filling the edit panel, and saving writes the panel
 * back and reloads the page. The bar number travels from the query string through Label1 to the
 * save handler.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemBarModel;
using Privirix.SystemBarBll;

public partial class Admin_bar_manage : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Visitors without the admin session value are sent to the passport page; Redirect ends
        // the response here.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        if (!IsPostBack)
        {
            // The edit panel stays hidden unless the modi branch shows it.
            Div1.Visible = false;
            almetra_bar_information model = new almetra_bar_information();
            bar_system_api bll = new bar_system_api();
            if (Request.QueryString["act"] == "del")
            {
                // Convert.ToInt32 gives 0 for a missing bh and throws for non-numeric text.
                model.bh = Convert.ToInt32(Request.QueryString["bh"]);
                bll.del_bar(model);
            }
            if (Request.QueryString["act"] == "modi")
            {
                model.bh = Convert.ToInt32(Request.QueryString["bh"]);
                bll.get_bar_information(model);
                this.TextBox1.Text = model.barname;
                this.TextBox2.Text = model.barinfor;
                this.TextBox3.Text = model.barpic.ToString();
                this.Label1.Text = Server.HtmlEncode(Request.QueryString["bh"]);
                this.Div1.Visible = true;
            }
        }
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        this.Div1.Visible = false;
    }
    protected void Buttonsave_Click(object sender, EventArgs e)
    {
        almetra_bar_information model = new almetra_bar_information();
        bar_system_api bll = new bar_system_api();
        model.barname = this.TextBox1.Text;
        model.barinfor = this.TextBox2.Text;
        model.bh = Convert.ToInt32(Label1.Text);
        model.barpic = this.TextBox3.Text;
        bll.adminupdate_bar_infor(model);
        Response.Redirect("bar_manage.aspx");
    }
    protected void GridView1_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // All data rows share the id ren, and a click renames that row's id to out in the
            // browser.
            e.Row.Attributes.Add("id", "ren");
            e.Row.Attributes.Add("onclick", "this.id='out'");
        }
    }
}
