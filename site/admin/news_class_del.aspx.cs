/*
 * Deletes a news class: after session and permission checks it removes the class folder under
 * articls when the path stays inside that root, then deletes the class record and returns to
 * class_manage.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;

public partial class admin_news_class_del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
            return;
        }
        quanxian_system_api bll0 = new quanxian_system_api();
        if (bll0.check_page("news_class_del.aspx", Session["pageset"].ToString()))
        {
            Response.Redirect("information.aspx?in=wrong&returnurl=news_manage.aspx");
            return;
        }
        string filename = Request.QueryString["filename"];
        string bh = Request.QueryString["bh"];
        // Trimming and then adding one separator gives the root exactly one trailing separator, so
        // the prefix test below cannot match a sibling folder such as articls2.
        string articleRoot = System.IO.Path.GetFullPath(Server.MapPath("../articls/")).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
        string classFolder = System.IO.Path.GetFullPath(Server.MapPath("../articls/" + filename));
        // A filename that resolves to the root itself trims to one character shorter than
        // articleRoot, so the root is never deleted.
        bool insideArticleRoot = classFolder.StartsWith(articleRoot, StringComparison.OrdinalIgnoreCase)
            && classFolder.TrimEnd('\\', '/').Length >= articleRoot.Length;
        if (insideArticleRoot && System.IO.Directory.Exists(classFolder))
        {
            System.IO.Directory.Delete(classFolder, true);

            almetra_cms_bigclass m_bigclass = new almetra_cms_bigclass();
            // Convert.ToInt32 gives 0 for a missing bh and throws on non-numeric text.
            m_bigclass.bh = Convert.ToInt32(bh);
            m_bigclass.bigclassname = filename;
            news_system_api bll = new news_system_api();
            bll.new_class_del(m_bigclass);

            Response.Redirect("class_manage.aspx");
        }
        else
        {

            // Reached when the folder is missing or lies outside the root; only the record is
            // deleted.
            almetra_cms_bigclass m_bigclass = new almetra_cms_bigclass();
            m_bigclass.bh = Convert.ToInt32(bh);
            m_bigclass.bigclassname = filename;
            news_system_api bll = new news_system_api();
            bll.new_class_del(m_bigclass);

            Response.Redirect("class_manage.aspx");
        }
    }
}
