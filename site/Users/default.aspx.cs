/*
 * Shows a logged-in user whether they have a blog and, on click, sets up the user's upload folders
 * and sends them to their blog or to the application page. Both handlers first require the
 * username, bh and money cookies. The click handler also checks the login through check_login.
 * Both map the cookie username to a folder under userfiles through UserFolder. Whether a blog
 * counts as existing depends on two things: System_blog.BoolBlogInfo returning true, and that
 * folder being on disk.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogBll;
using Privirix.SystemBlogModel;
using System.IO;


public partial class Users_Default : System.Web.UI.Page
{
    /// <summary>
    /// The "already applied" prompt and the blog_in image appear only when BoolBlogInfo is true and
    /// the folder exists. The other two outcomes share the apply prompt and the get_blog image. Any
    /// exception sends the user to the login page. That includes the HttpException that UserFolder
    /// throws.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    try
        {
            // Only the username cookie is read here. The bh and money cookies are only tested for
            // presence.
            if ((Request.Cookies["username"] == null)
                || (Request.Cookies["bh"] == null)
                || (Request.Cookies["money"] == null))
            {
            
                    Response.Redirect("../login.aspx");
            }
            else
            {
          
              
               almetra_blog_information almetra_blog_information = new almetra_blog_information();
                 System_blog System_blog = new System_blog();
                    
                        
                        almetra_blog_information.username = Server.HtmlDecode(Request.Cookies["username"].Value);
                        if (System_blog.BoolBlogInfo(almetra_blog_information) == true)
                        {
                            if (Directory.Exists(UserFolder(almetra_blog_information.username)) == false)
                            {
                                Label1.Text = "你没有申请博客,<span style=\"color:red\">请赶快申请博客吧</span>";
                                ImageButton1.ImageUrl = "../images/get_blog.jpg";
                            }
                            else
                            {
                                Label1.Text = "你已经申请了博客,<span style=\"color:red\">请登入</span>";
                                ImageButton1.ImageUrl = "../images/blog_in.jpg";
                            }
                        }
                        else
                        {

                            Label1.Text = "你没有申请博客,<span style=\"color:red\">请赶快申请博客吧</span>";
                            ImageButton1.ImageUrl = "../images/get_blog.jpg";
                        }
                    


            }

        }
        catch
        {
            Response.Redirect("../login.aspx");
        }
    }
    protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
    {
          try
        {
            // Besides the cookies being present, check_login must accept three values: the
            // URL-decoded username, the userpw cookie (passed as null when absent) and bh. If it
            // does not, the user is sent back to this page instead of to login.
            if ((Request.Cookies["username"] == null)
                || (Request.Cookies["bh"] == null)
                || (Request.Cookies["money"] == null)
                || !new System_user().check_login(HttpUtility.UrlDecode(Request.Cookies["username"].Value), Request.Cookies["userpw"] == null ? null : Request.Cookies["userpw"].Value, Request.Cookies["bh"].Value))
            {

                Response.Redirect("default.aspx");
            }
            else
            {


               almetra_blog_information almetra_blog_information = new almetra_blog_information();
                 System_blog System_blog = new System_blog();
                  almetra_cms_usertete almetra_usertete = new almetra_cms_usertete();
                 System_user System_user = new System_user();
                        
                        almetra_blog_information.username = Server.HtmlDecode(Request.Cookies["username"].Value);

                       
                        string userFolder = UserFolder(almetra_blog_information.username);
                        // The folder tree is created before the blog check, so a user then sent to
                        // get_blog.aspx already has it. If the user folder already exists, nothing
                        // is created, even when some of its subfolders are absent.
                        if (Directory.Exists(userFolder) == false)
                        {


                            Directory.CreateDirectory(userFolder);
                            Directory.CreateDirectory(Path.Combine(userFolder, "image"));
                            Directory.CreateDirectory(Path.Combine(userFolder, "file"));
                            Directory.CreateDirectory(Path.Combine(userFolder, "flash"));
                            Directory.CreateDirectory(Path.Combine(userFolder, "media"));
                        }
                        if (System_blog.BoolBlogInfo(almetra_blog_information) == true)
                        {
                             almetra_usertete.name = almetra_blog_information.username;
                            // This looks up the user record by name so that its bh number can be
                            // used to build the blog address.
                            System_user.resign_getbyname(almetra_usertete);
                            // The "html" app setting picks the address form. With ".html" and a bh
                            // of 42, the target is ../blog/uid42.html. With any other value it is
                            // ../blog/?uid=42.
                            if (ConfigurationManager.AppSettings["html"].ToString() == ".html")
                            {
                                Response.Redirect("../blog/uid" + almetra_usertete.bh + ".html");

                            }
                           else
                            {
                                Response.Redirect("../blog/?uid=" + almetra_usertete.bh);

                            }
                          

                        }

                        else
                        {
                            Response.Redirect("get_blog.aspx");

                        }
                    


            }

        }
          catch(Exception ex)
        {
            Response. Write(ex.ToString());
        }
    }

    private string UserFolder(string username)
    {
        // The base path is resolved to a full path and given a trailing separator. Without that
        // separator, a sibling folder such as userfiles2 would also pass the prefix test below.
        string baseDir = Path.GetFullPath(Server.MapPath("../userfiles/"));
        if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            baseDir += Path.DirectorySeparatorChar;
        }
        // A null username becomes empty, so the result is the base folder itself.
        string dir = Path.GetFullPath(Path.Combine(baseDir, username ?? string.Empty));
        // Combining and normalising can take the path out of the base folder. For example, "alice"
        // gives <base>alice and is returned. A name like "..\x" resolves beside userfiles, fails
        // this test and is rejected with status 400.
        if (!dir.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
        {
            throw new HttpException(400, "Invalid user name");
        }
        return dir;
    }
}
