/*
 * Charges a signed-in user 5 units of balance per download, then redirects to the file's location.
 * The download record, looked up by the "bh" query value, supplies both that location and the page
 * to return to after login. Missing cookies or a low balance send the user to login instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCms;


  public class js_download_check : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected HtmlForm form1;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a "bh" value there is nothing to look up, so the request is sent off-site.
            if (string.IsNullOrEmpty(Request.QueryString["bh"]))
            {
                Response.Redirect("http://www.privirix.com");
            }
            else
            {         
                download_system_api download = new download_system_api();
                download.get_download(Request.QueryString["bh"]);
                string  PlaceUrl = download.place;
                string returnurl = "/downloads/";
                // An empty, null or "0" small class puts the page directly under the big class,
                // e.g. big "tools" and bh "12" give /downloads/tools/12.aspx.
                if (download.smallclassname == "" || download.smallclassname == null || download.smallclassname == "0")
                {
                    returnurl = "/downloads/" + download.bigclassname + "/" + download.bh + ".aspx";
                }
                else
                {
                    returnurl = "/downloads/" + download.bigclassname + "/" + download.smallclassname + "/" + download.bh + ".aspx";
                }
                // All three cookies must exist, though only username is read below.
                if (Request.Cookies["username"] == null || Request.Cookies["bh"] == null || Request.Cookies["money"] == null)
                {
                    Response.Redirect("/login.aspx?returl=" + returnurl);
                }
                else
                {
                     
                    System_user user = new System_user();
                    user.resign_get("0", Server.HtmlDecode(Request.Cookies["username"].Value));
                    // The balance must exceed 5: a balance of 5 leaves 0, fails, and goes to
                    // login. Convert.ToInt32 throws on a non-numeric balance.
                    if (Convert.ToInt32(user.money) > 0 && Convert.ToInt32(user.money) - 5 > 0)
                    {
                        user.resign_money_update(user.bh, -5);
                        // Uses the balance read before the update, so 12 becomes 7.
                        int newMoney = Convert.ToInt32(user.money) - 5;
                        HttpCookie moneyCookie = new HttpCookie("money");
                        moneyCookie.Value = newMoney.ToString();
                        moneyCookie.Expires = DateTime.Now.AddDays(10);
                        Response.AppendCookie(moneyCookie);

                        Response.Redirect(PlaceUrl);
                    }
                    else
                    {
                        Response.Redirect("/login.aspx?returl=" + returnurl);
                    }
                }
            }
        }
    }
