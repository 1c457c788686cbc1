/*
 * Shows a success or failure result page for an admin action, driven by the query string, and lets
 * the user follow a return link. Page_Load sets the image, status text, colours and message from
 * "infor", "ee" and "returl", storing the return URL HTML-encoded in Label3. The click handler
 * decodes it and redirects only when IsLocalUrl accepts it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Drawing;
public partial class Admin_system_check : System.Web.UI.Page
{
	
	protected void Page_Load(object sender, EventArgs e)
	{
		// Any other or missing "infor" value leaves the controls as the markup defines them.
		if (Request.QueryString["infor"] == "error")
		{
			Image1.ImageUrl = "~/admin/images/wrong.jpg";
			Label1.Text = "操作失败";
			Label1.ForeColor = Color.Red;
			// Decoding before encoding keeps an already-encoded message from being encoded twice:
			// "a&amp;b" becomes "a&b", then "a&amp;b" again, and displays as a&b.
			Label2.Text = Server.HtmlEncode(Server.HtmlDecode(Request.QueryString["ee"]));
			Label2.ForeColor = Color.Red;
			Label3.Text = Server.HtmlEncode(Request.QueryString["returl"]);
		}
		
		if(Request.QueryString["infor"]=="ok")
		{
			Image1.ImageUrl = "~/admin/images/right.jpg";
			Label1.Text = "操作成功";
			Label1.ForeColor = Color.Green;
			Label2.Text = Server.HtmlEncode(Server.HtmlDecode(Request.QueryString["ee"]));
			Label2.ForeColor = Color.Green;
			Label3.Text = Server.HtmlEncode(Request.QueryString["returl"]);
		}
	}
	protected void LinkButton1_Click(object sender, EventArgs e)
	{
		// Reverses the encoding applied when Label3 was filled in Page_Load.
		string returnUrl = Server.HtmlDecode(Label3.Text);
		if (IsLocalUrl(returnUrl))
		{
			Response.Redirect(returnUrl);
		}
	}

	private static bool IsLocalUrl(string url)
	{
		if (string.IsNullOrEmpty(url))
		{
			return false;
		}
		string trimmed = url.Trim();
		// A leading "//", "/\" or "\" is rejected because it can be read as a host-relative
		// address rather than a path.
		if (trimmed.StartsWith("//") || trimmed.StartsWith("/\\") || trimmed.StartsWith("\\"))
		{
			return false;
		}
		Uri absolute;
		return !Uri.TryCreate(trimmed, UriKind.Absolute, out absolute);
	}
}
