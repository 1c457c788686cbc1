/*
 * Lets a signed-in admin add a custom template: it stores the template through the template API,
 * expands the markup with repeated gettag passes, writes the result to a file under the site root,
 * and logs the action in the diary. Button1_Click reads the session value that Page_Load checks
 * for.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Privirix.SystemCms ;
using Privirix.SystemCmsModel ;
public partial class admin_self_add : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // baseDir ends in exactly one separator, so a sibling folder sharing the name prefix fails
        // StartsWith. Any path outside it is rejected with 400 before anything is stored.
        string baseDir = System.IO.Path.GetFullPath(Server.MapPath("../")).TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
        string targetPath = System.IO.Path.GetFullPath(Server.MapPath("../" + TextBox2.Text));
        if (!targetPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
        {
            throw new HttpException(400, "Invalid template file name.");
        }
        template_system_api api = new template_system_api();
        api.insert_template(TextArea1.Value, TextBox1.Text, TextBox2.Text);
        functions fun1 = new functions();
        string  pageHtml;
        pageHtml = fun1.gettag(TextArea1.Value);
        int iout;
        // gettag runs once above plus once per selected count, so a value of 2 gives three passes
        // in all.
        for (iout = 0; iout < Convert.ToInt16(DropDownList1.Text); iout++)
        {

            pageHtml = fun1.gettag(pageHtml);

        }
        System.IO.StreamWriter sw = System.IO.File.CreateText(targetPath);
        sw.Write(pageHtml);
        sw.Close();
        almetra_cms_diary diary = new almetra_cms_diary();
        diary.name = Session["almetra_admin"].ToString();
        diary.actiontime =DateTime.Now ;
        diary.action = Session["almetra_admin"].ToString()+ "成功增加了自定义模板";
        diary.ip = this.Page.Request.UserHostAddress;
        diary_system_api diaryapi = new diary_system_api();
        diaryapi.diary_insert(diary);
       Response.Redirect("self_manage.aspx");
    }
}
