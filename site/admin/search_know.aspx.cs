/*
 * Admin search page that sends visitors without an admin session away, then sets the data source's
 * query from the type query-string value.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public class admin_search_know : System.Web.UI.Page
{
protected GridView GridView1;
protected SqlDataSource SqlDataSource1;
protected HtmlForm form1;

protected void Page_Load(object sender, EventArgs e)
{

   if(Session["almetra_admin"]==null)
   {
       Response.Redirect("get_your_passport.aspx");
   }

   // Type high searches content and type bh searches bh, both ordered by bh descending; any other
   // value leaves the data source's query unchanged.
   if(Request.QueryString["type"]=="high")
   {
   SqlDataSource1.SelectCommand = "SELECT * FROM [almetra_ask_news] WHERE ([content] LIKE '%' + @title + '%') order by bh desc";
   }
    if(Request.QueryString["type"]=="bh")
   {
   SqlDataSource1.SelectCommand = "SELECT * FROM [almetra_ask_news] WHERE ([bh] LIKE '%' + @title + '%') order by bh desc";
   }



 
}
}
