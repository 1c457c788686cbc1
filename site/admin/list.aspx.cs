using System;
using System.Web.UI;

public partial class admin_admin_list : Page
{
    /// <summary>
    /// Empty handler: TreeView1 shows the menu nodes its markup declares.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
