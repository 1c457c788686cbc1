using Privirix.SystemCms;
using System;

public partial class downloads_downloads : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            string f1 = "<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">";

            download_system_api author = new download_system_api();
            author.get_download(Request.QueryString["bh"]);
            // The raw "bh" goes to the lookup, but an HTML-encoded copy goes into the template,
            // since it is echoed into page markup. Convert.ToDateTime throws on an unparsable
            // time.
            author.get_download_template(author.name, author.pic, author.infor, author.banquan, author.kaifa, Convert.ToDateTime(author.time), author.leixing, author.admin, author.place, author.bigclassname, author.tag, author.xiangguan, author.hits, author.smallclassname, "", Server.HtmlEncode(Request.QueryString["bh"]));
            Response.Write(f1 + author.template);
        }
        catch (Exception exp)
        {
            // Exception text is encoded before writing.
            Response.Write(Server.HtmlEncode(exp.Message));
        }
    }
}
