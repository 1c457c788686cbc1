using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemBlogModel;
using Privirix.SystemBlogBll;
using System.Data.SqlClient;
public partial class admin_articles_modi : System.Web.UI.Page
{
   
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
            return;
        }
        if (!IsPostBack)
        {


            almetra_blog_news Insns = new almetra_blog_news();
            Insns.bh = Convert.ToInt32(Request.QueryString["bh"]);
            blog_system_api Insapi = new blog_system_api();
            Insapi.get_blog(Insns);
            string tem = Insns.content;
            tem = opFormat(tem);
            FCKeditor1.Value = tem;

            this.TextBox1.Text = Insns.title;
            this.TextBox2.Text = Insns.time.ToString();
            this.TextBox3.Text = Insns.author;
            this.TextBox4.Text = Insns.bh.ToString();
            this.TextBox5.Text = Request.QueryString["join"];
            this.TextBox6.Text = Insns.tag;
           
            this.DropDownList1.Text = Insns.bigclassname.ToString();
            this.DropDownList2.Text = Insns.type.ToString();
            this.DropDownList3.Text = Insns.ordertype.ToString();
            this.DropDownList5.Text = Insns.weather.ToString();
            this.DropDownList4.Text = Insns.level.ToString();
            TextBox3.ReadOnly=true;
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (this.TextBox1.Text == "")
        {
            Label1.Text = "添加新闻出错,可能你的新闻标题未填写";
            return;
        }
        if (TextBox1.Text.Length > 50)
        {

            Label1.Text = "博客文章标题长度过长,请缩短后再填写";
            return;
        }
        try
        {
            string a = FCKeditor1.Value;
            a = Format(a);
            
           
            almetra_blog_news Insns = new almetra_blog_news();
            Insns.title = delhtml(Format(this.TextBox1.Text));
            Insns.time = Convert.ToDateTime(this.TextBox2.Text);
            Insns.author = this.TextBox3.Text;
            Insns.bigclassname = Convert.ToInt32(this.DropDownList1.Text);
            Insns.type = Convert.ToInt32(this.DropDownList2.Text);
            Insns.ordertype = Convert.ToInt32(this.DropDownList3.Text);
           
            Insns.weather = Convert.ToInt32(this.DropDownList5.Text);
            Insns.level = Convert.ToInt32(this.DropDownList4.Text);
            Insns.content = delhtml(a);
            Insns.tag = this.TextBox6.Text;
            Insns.bh = Convert.ToInt32(this.TextBox4.Text);
            blog_system_api Insapi = new blog_system_api();
            Insapi.update_blog(Insns);
            
            if (TextBox5.Text != "")
            {
                Response.Redirect("../" + TextBox4.Text + ".aspx");
            }
            else
            {
                Response.Redirect("blog_manage.aspx?if=博文修改成功!");
            }

        }
        catch (Exception ea)
        {
            Response.Write("Some thing Error happend->NEWS SYSTEM INSERT ERROR:you can enter <a href='http://www.cms-vendor.example'>cms-vendor.example</a> to find more information." + ea.ToString());
        }
    }

    public string opFormat(object input)
    {
        string tem = input.ToString();
        tem = tem.Replace("&qapos;", "'");
        return tem;
    }
    public  string Format(object input)
    {
        string tem = input.ToString();
        tem = tem.Replace("'", "&qapos;");
        
        return tem;
    }
    
    public string delhtml(string tem)
    {
        tem = tem.Replace("<iframe", "");
        tem = tem.Replace("</iframe>", "");
        tem = tem.Replace("<script", "");
        tem = tem.Replace("</script>", "");
        return tem;
    }

   
}
