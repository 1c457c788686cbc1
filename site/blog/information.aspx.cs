/// <summary>
/// Builds a full HTML result page after a blog action: it loads the blog named by the belong query
/// value to get its stylesheet, then writes a success or failure message with a link back to the
/// blog home keyed by bhx. Any exception replaces the page with a short plain error text.
/// </summary>
public class cydavel_information : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState {
    
    protected void Page_Load(object sender, System.EventArgs e) {
        try {
            string un = Request.QueryString["username"];
            // Attribute-encoded because bhx is placed inside the href of the return link.
            string bhx = System.Web.HttpUtility.HtmlAttributeEncode(Request.QueryString["bhx"]);
            string belong = Request.QueryString["belong"];
            Privirix.SystemBlog.System_blog blog = new Privirix.SystemBlog.System_blog();
            blog.get_blog_information(belong);
            string css = blog.css;
            string title = blog.title;
            string infor = blog.infor;
            string gonggao = blog.gonggao;
            // Convert.ToInt16 throws for non-numeric text or values above 32767, such as 40000,
            // which sends control to the catch block.
            int num = System.Convert.ToInt16(blog.number);
            int unum = System.Convert.ToInt16(blog.left_cut);
            string template = "<!DOCTYPE html PUBLIC \" -//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\"><html xmlns=\"http://www.w3.org/1999/xhtml\" >";
            template = (template 
                        + "<head runat=\"server\"><title>错误信息</title><link href=\"css/" 
                        + (css + ("\" rel=\"stylesheet\" type=\"text/css\" /></head><body>" 
                                 + "<div class=\"error\">")));
            // Only the exact value ok selects the success message; a missing or other value shows
            // the failure list.
            if ((Request.QueryString["in"] == "ok")) {
                template = (template + ("你已成功执行操作! <a href=\"/blog/?uid=" 
                                + (bhx + "\"><<返回主页</a>")));
            }
            else {
                template = (template + ("你操作失败:原因可能有:<br/> 1. 字符串长度过长,评论只能有500字符 <br /> 2. 可能在字符串中有特殊符号 <br /> 3. 未登陆情况下做非法操作 <a href=\"/blog/?uid=" 
                                + (bhx + "\"><<返回主页</a>")));
            }
            template = (template + "</div><div class=\"clearfloat\"></div><div class=\"copyright\">copyright @ privirix NT almetra-blog System 1.0 beta</div></body></html>");
            Response.Write(template);
        }
        catch (System.Exception) {
            Response.Write("读取博客信息出错");
        }
    }
}
