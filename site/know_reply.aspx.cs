/*
 * Saves a posted reply: the name and text are escaped by Format, the topic number comes from query
 * string "bh", an avatar is chosen from cookies, one row is inserted through SQLHelper, and the
 * page redirects. LocalUrl limits that redirect to http or https addresses on the request's own
 * host.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using Privirix.SystemBase;
public partial class know_reply : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string image;
        // Format runs before the empty check, so a missing Text1 or TextArea1 makes ToString throw
        // outside the try block.
        string name = Format(Request["Text1"]);
        string returnUrl = LocalUrl(Request["Hidden1"]);
        
        string data = Format(Request["TextArea1"]);
        string id = Request.QueryString["bh"];
        // The avatar cookie counts only when a username cookie is also present; otherwise the
        // default image is stored.
        if (Request.Cookies["username"] == null)
        {
            image = "/userimages/1.gif";
        }
        else
        {
            if (Request.Cookies["userimage"] == null)
            {
                image = "/userimages/1.gif";
            }
            else
            {
                image = Request.Cookies["userimage"].Value;
            }
        }


        //判断填写格式，防止恶意发回贴输入
        if (Request.QueryString["bh"] == "" || Request["Text1"] == "" || Request["TextArea1"] == "")
        {
            Response.Redirect(returnUrl);
        }
        else
        {
            try
            {
                string InsertSQLText = "insert into almetra_ask_reply (name,content,time,id,pic) values (@name,@content,@time,@id,@pic)";
                // Values go in as parameters rather than being joined into the SQL; the time is
                // stored as a string in the server's culture format.
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@name", name),
                    new SqlParameter("@content", data),
                    new SqlParameter("@time", System.DateTime.Now.ToString()),
                    new SqlParameter("@id", id ?? ""),
                    new SqlParameter("@pic", image ?? "")
                };
                SQLHelper.ExecNonQuery(InsertSQLText, parameters);
                Response.Redirect(returnUrl);
            }
            catch (Exception ex)
            {
                // On a failed insert, the exception text is written to the page.
                Response.Write(ex.ToString());
            }
        }
    }

    private string LocalUrl(string url)
    {
        Uri target;
        if (!string.IsNullOrEmpty(url)
            && Uri.TryCreate(Request.Url, url, out target)
            && (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps)
            && string.Equals(target.Host, Request.Url.Host, StringComparison.OrdinalIgnoreCase))
        {
            return url;
        }
        return "~/";
    }

    //文本输入格式话函数
    public string Format(object input)
    {
        string Temp_input;
        Temp_input = input.ToString();

        // Ampersands are escaped first so later entities are not escaped twice: "<" becomes
        // "&lt;", not "&amp;lt;".
        Temp_input = Temp_input.Replace("&", "&amp;");
        Temp_input = Temp_input.Replace("\"", "&quot;");
        Temp_input = Temp_input.Replace("'", "&#39;");

        Temp_input = Temp_input.Replace("<", "&lt;");
        Temp_input = Temp_input.Replace(">", "&gt;");

        // Replace is case-sensitive, so "Party" is kept.
        Temp_input = Temp_input.Replace("共产党", "xx");
        Temp_input = Temp_input.Replace("和谐", "xx");
        Temp_input = Temp_input.Replace("颜射", "xx");
        Temp_input = Temp_input.Replace("性交", "xx");
        Temp_input = Temp_input.Replace("做爱", "xx");
        Temp_input = Temp_input.Replace("党", "xx");
        Temp_input = Temp_input.Replace("party", "xx");

        Temp_input = Temp_input.Replace("http://", "");
        // Newlines become <br> after the angle-bracket escaping, so these tags stay markup.
        Temp_input = Temp_input.Replace("\n", "<br>");
        Temp_input = Temp_input.Replace("\r", "");
        Temp_input = Temp_input.Replace("\"", "\\\"");

        return Temp_input;

    }
}
