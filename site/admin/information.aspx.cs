/*
 * Fills the status labels from the "in" query value, with "wrong" giving an error notice and
 * "right" a completion notice, each with an optional back link from "returnurl".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class admin_information : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(Request.QueryString["in"]))
        {
            // Redirect's default ends the response, so the checks below never run without "in".
            Response.Redirect("admin.aspx");
        }
        if (Request.QueryString["in"] == "wrong")
        {
            Label1.Text = "错误信息";
            Label2.Text = "请检查是否有相应的权限操作或者操作是否违法";
            // The link appears only when IsLocalUrl accepts returnurl, and it is attribute-encoded
            // because Label3 emits raw HTML.
            Label3.Text = Privirix.UserControl.control_loginnew.IsLocalUrl(Request.QueryString["returnurl"]) ? "<a href=\"" + HttpUtility.HtmlAttributeEncode(Request.QueryString["returnurl"]) + "\">返回刚才页面</a>" : string.Empty;
        }
        if (Request.QueryString["in"] == "right")
        {
            Label1.Text = "操作完成";
            Label2.Text = "相关操作已经完成,系统即将跳转到相应页面";
            // Only the success case swaps the icon.
            Image1.ImageUrl = "images/application_(add)_16x16.gif";
            Label3.Text = Privirix.UserControl.control_loginnew.IsLocalUrl(Request.QueryString["returnurl"]) ? "<a href=\"" + HttpUtility.HtmlAttributeEncode(Request.QueryString["returnurl"]) + "\">返回刚才页面</a>" : string.Empty;
        }    
    }
}
