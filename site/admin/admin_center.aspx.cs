/*
 * Admin dashboard page that, on each load, sends visitors without an admin session entry to the
 * login page. It then shows the session's user name and permission text and a set of server and
 * runtime figures in labels. All values are read fresh from the request, the environment and the
 * state collections on every request, and nothing is stored.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Timers;
public partial class admin_admin_center : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect with one argument ends the request, so the code below runs only when
        // the admin entry exists.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        if (Session["almetra_admin"] == null)
        { Label1.Text = "非法用户登陆"; }
        else { Label1.Text = Session["almetra_admin"].ToString(); }
        // Without a permission entry, a fixed guest-permission text is shown instead.
        if (Session["quanxian"] == null)
        { Label7.Text = "游客权限"; }
        else { Label7.Text = Session["quanxian"].ToString(); }

        #region 服务器信息

        string serverName = Server.MachineName; //获取服务器名称
        string serverDomain = Request.ServerVariables["SERVER_NAME"];//服务器域名
        string srcPath = Request.ServerVariables["APPL_PHYSICAL_PATH"];

        
        string os = System.Environment.OSVersion.ToString(); //操作系统类型
        string processors = System.Environment.GetEnvironmentVariable("NUMBER_OF_PROCESSORS");
        string cpu = System.Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER"); //CPU
        string server = Request.ServerVariables["SERVER_SOFTWARE"]; //服务器软件
        string running = "";
        string dotnet = ".NET CLR " + System.Environment.Version.ToString(); //框架版本

        TimeSpan tstimezone = DateTime.Now - System.DateTime.UtcNow;
        if (tstimezone.TotalHours > 0)
        {
            string timezone = "+" + (DateTime.Now - System.DateTime.UtcNow).TotalHours.ToString();
        }
        else
        {
            string timezone = (DateTime.Now - System.DateTime.UtcNow).TotalHours.ToString();
        }
        // TickCount counts milliseconds since system start, so dividing by 3,600,000 gives hours:
        // 5,400,000 ms is shown as 1.50.
        running = (System.Environment.TickCount / 3600000.0).ToString("N2"); //系统运行时间(小时)
        #endregion
        #region 热数据
        string session = Session.Contents.Count.ToString();
        // These count the items in application state and the cache; only these two and the server
        // details assigned below reach the page.
        string application = Application.Contents.Count.ToString();
        string cache = Cache.Count.ToString();
        string script = Server.ScriptTimeout.ToString() + "毫秒"; //.NET超时时间

        #endregion

        //显示数据
        Label2.Text = serverName;   //服务器名
        Label3.Text = serverDomain;   //服务器域名 
        Label4.Text = srcPath;
        Label5.Text = dotnet;
        Label6.Text = application;
        Label8.Text = processors;
        Label9.Text = running;
        Label10.Text = cache;
    }
}
