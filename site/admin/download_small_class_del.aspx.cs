/*
 * Deletes one download subcategory for a logged-in admin by removing its folder under the
 * downloads directory and then its database record. It redirects to one management page on success
 * and to another on failure.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;

public partial class admin_download_small_class_del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Without the admin session key, the visitor is sent to the login page before anything is
        // read or deleted.
        if(Session["almetra_admin"]==null)
        {
            Response.Redirect("get_your_passport.aspx");
        }

        string bigclass = Request.QueryString["bigclassname"];
        string smallclass = Request.QueryString["smallclassname"];

        string bh = Request.QueryString["bh"];
        try
        {
            //删除物理路径下的文件夹
            string downloadRoot = Path.GetFullPath(Server.MapPath("../downloads/")).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // The path is made absolute so that segments such as ".." in the query values are
            // collapsed before the check below.
            string classFolder = Path.GetFullPath(Server.MapPath("../downloads/" + bigclass + "/" + smallclass));
            // Rejects any folder outside the downloads root, and the root itself, such as names
            // that resolve back to the downloads folder.
            if (!classFolder.StartsWith(downloadRoot, StringComparison.OrdinalIgnoreCase) || classFolder.Length <= downloadRoot.Length)
            {
                throw new ArgumentException("bigclassname/smallclassname");
            }
            if (Directory.Exists(classFolder) == true)
            {
                // Recursive delete removes the folder together with every file inside it.
                Directory.Delete(classFolder, true);
            }
            
            //删除数据库里的小类记录
            almetra_cms_download_small_class sc = new almetra_cms_download_small_class();
            // A non-numeric value makes Convert throw here, which sends control to the catch after
            // the folder is already deleted.
            sc.bigclassname = Convert.ToInt32(bigclass);
            sc.smallclassname = smallclass;
            sc.bh = Convert.ToInt32(bh);
            download_system_api dsapi = new download_system_api();
            dsapi.download_second_class_del(sc);

            Response.Redirect("class_manage.aspx");
        }
        catch
        {
            // Any failure, including a path rejected above, ends on this page instead.
            Response.Redirect("dclass_manage.aspx");
        }
    }
}
