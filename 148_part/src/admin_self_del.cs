using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Privirix.SystemBase;

public partial class admin_zhuanti_del : System.Web.UI.Page
    
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        string bh = Request.QueryString["bh"];
        string filename = Request.QueryString["filename"];
        string sql3 = "delete from almetra_cms_zhuanti where bh=@bh";
        SQLHelper.ExecNonQuery(sql3, new SqlParameter("@bh", bh ?? ""));
        System.IO.File.Delete(Server.MapPath("../" + filename));
        Response.Redirect("self_manage.aspx");
  }
}
