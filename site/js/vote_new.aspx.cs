/*
 * Records a vote on first load, allowing one vote per browser through a cookie named after the
 * "id" query value, and reports each outcome in Label1.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Privirix.SystemCms;

public class js_vote_new : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected Label Label1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected void Page_Load(object sender, System.EventArgs e)
    {
        try
        {
            // Postbacks skip all of the vote logic and leave Label1 as it is.
            if (!this.IsPostBack)
            {
                if (string.IsNullOrEmpty(base.Request.QueryString["bh"]))
                {
                    this.Label1.Text = "非法操作,不好意思,您的IP已被系统记录";
                }
                else if (base.Request.Cookies[base.Request.QueryString["id"]] == null)
                {
                    string bh = base.Request.QueryString["bh"];
                    vote_system_api api = new vote_system_api();
                    // The update below is passed api.votecontentbh and api.votenum, which are read
                    // from the same object after this call with bh.
                    api.vote_content_get(bh);
                    string id = base.Request.QueryString["id"];
                    api.vote_content_update(api.votecontentbh, Convert.ToInt32(api.votenum));

                    // The "id" query value is both the cookie's name and its value, so for one day
                    // later requests from this browser take the "already voted" branch.
                    HttpCookie cookie = new HttpCookie(id);
                    cookie.Value = id;
                    cookie.Expires = DateTime.Now.AddDays(1.0);
                    base.Response.AppendCookie(cookie);
                    this.Label1.Text = "投票成功!";
                }
                else
                {
                    this.Label1.Text = "您已经参与投票";
                }
            }
        }
        catch (Exception exception)
        {
            // Any exception, including one from Convert.ToInt32, lands here and its full text is
            // shown in the label.
            this.Label1.Text = "无法投票" + exception.ToString();
        }
    }
}
