using System;

public partial class Blog_admin_myinfor : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
