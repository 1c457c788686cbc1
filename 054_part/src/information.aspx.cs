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
            Response.Redirect("admin.aspx");
        }
        if (Request.QueryString["in"] == "wrong")
        {
            Label1.Text = "错误信息";
            Label2.Text = "请检查是否有相应的权限操作或者操作是否违法";
            Label3.Text = IsLocalUrl(Request.QueryString["returnurl"]) ? "<a href=\"" + HttpUtility.HtmlAttributeEncode(Request.QueryString["returnurl"]) + "\">返回刚才页面</a>" : string.Empty;
        }
        if (Request.QueryString["in"] == "right")
        {
            Label1.Text = "操作完成";
            Label2.Text = "相关操作已经完成,系统即将跳转到相应页面";
            Image1.ImageUrl = "images/application_(add)_16x16.gif";
            Label3.Text = IsLocalUrl(Request.QueryString["returnurl"]) ? "<a href=\"" + HttpUtility.HtmlAttributeEncode(Request.QueryString["returnurl"]) + "\">返回刚才页面</a>" : string.Empty;
        }    
    }
    // 只接受本站的相对地址,协议(如 javascript:)或外站地址不生成链接
    private static bool IsLocalUrl(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return false;
        }
        // 浏览器会忽略地址中的空白和控制字符(如 java\tscript:),含有它们的一律不接受
        foreach (char c in url)
        {
            if (char.IsWhiteSpace(c) || char.IsControl(c))
            {
                return false;
            }
        }
        if (url.StartsWith("//") || url.StartsWith("/\\") || url.StartsWith("\\"))
        {
            return false;
        }
        Uri uri;
        return Uri.TryCreate(url, UriKind.Relative, out uri);
    }
}
