using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using FredCK.FCKeditorV2;
using Privirix.SystemBarBll;
using Privirix.SystemBarModel;
public partial class Post_TopicEdite : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            string bh = Request.QueryString["topicbh"];

            bar_system_api bar = new bar_system_api();
            almetra_bar_topic mymodel = new almetra_bar_topic();
            mymodel.bh = Convert.ToInt32(bh);
            bar.get_topic(mymodel);

            string barmain = "mybar.aspx?bh=" + mymodel.barid.ToString();

            TextBox1.Text = mymodel.title;
            FCKeditor1.Value = mymodel.content;
            Label1.Text = mymodel.bh.ToString();
            Label2.Text = barmain;

        }
    }


    //替换
    protected string format(string str)
    {
        string srr;
        srr = str;
        if (srr == null)
        {
            return srr;
        }
        srr = srr.Replace("<iframe", "iframe");
        srr = srr.Replace("<script", "script");
        srr = srr.Replace("/iframe>", "iframe");
        srr = srr.Replace("/script>", "script");
        srr = srr.Replace("'", "’");
        return srr;

    }






    protected void Button2_Click(object sender, EventArgs e)
    {

        bar_system_api bar = new bar_system_api();
        almetra_bar_topic mymodel = new almetra_bar_topic();
        mymodel.title = TextBox1.Text;
        mymodel.content = format(FCKeditor1.Value);
        mymodel.bh = Convert.ToInt32(Label1.Text);

        bar.user_update(mymodel);

        Response.Redirect(Label2.Text);
    }

}
