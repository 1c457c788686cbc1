/*
 * Looks up a download record by the "bh" query value, fills a page template from its fields, and
 * writes an XHTML doctype followed by that template; any exception is written out as its
 * HTML-encoded message instead.
 */
using Privirix.SystemCms;
using System;

public partial class downloads_downloads : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            string doctype = "<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">";

            download_system_api api = new download_system_api();
            api.get_download(Request.QueryString["bh"]);
            // Convert.ToDateTime throws if the record's time can't be parsed, which sends control
            // to the catch block.
            api.get_download_template(api.name, api.pic, api.infor, api.banquan, api.kaifa, Convert.ToDateTime(api.time), api.leixing, api.admin, api.place, api.bigclassname, api.tag, api.xiangguan, api.hits, api.smallclassname, "", Server.HtmlEncode(Request.QueryString["bh"]));
            Response.Write(doctype + api.template);
        }
        catch (Exception exp)
        {
            Response.Write(Server.HtmlEncode(exp.Message));
        }
    }
}
