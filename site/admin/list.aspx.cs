using System;
using System.Web.UI;

public partial class admin_admin_list : Page
{
    /// <summary>
    /// Empty handler, so TreeView1 stays without nodes on every request.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
