/*
 * Lets a member post a question with a point reward, and first shows similar earlier questions. On
 * first load it needs a like query value. It puts that value in the title box and lists up to five
 * stored questions whose titles contain it. On every request it checks the member cookies, then
 * loads the point balance into TextBox4 and the user name into TextBox3, or clears both.
 * Button1_Click checks the form and inserts the question. It then fills template.aspx to write a
 * static page for the question, subtracts the reward from the balance and redirects. Format
 * escapes the text and rewrites listed words.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using Privirix.SystemBase;
using System.IO;

    
public partial class zhidao_askmore:System.Web.UI.Page
{
	protected void Page_Load(object sender, EventArgs e)
	{
	 	if (!IsPostBack)
		{
			// Without a like value there is nothing to search, so the visitor is sent to ask.aspx,
			// and return keeps the rest of the load from running.
			if (Request.QueryString["like"]==null)
			{
				Response.Redirect("ask.aspx");
				return;
			}
			TextBox1.Text=Request.QueryString["like"];
			// The term goes in as @like and is wrapped in '%' inside SQL, so "abc" matches any
			// title containing abc. TOP 5 with order by bh desc keeps the five highest bh values.
			string SqlCmd="select TOP 5 title,money,username from almetra_ask_news where title like '%'+@like+'%' order by bh desc";
			DataSet ds=SQLHelper.DataAdapter(SqlCmd, SQLHelper.SDACmd.Text, "bb", new SqlParameter[] { new SqlParameter("@like", Server.UrlDecode(Request.QueryString["like"])) });
			string html="";
			for (int i=0;i<ds.Tables["bb"].Rows.Count;i++)
			{
				// Title and user name are HTML-encoded before going into the markup, while money
				// is written as read.
				html += "<div style=\"padding:5px 5px 5px 5px\">"+HttpUtility.HtmlEncode(ds.Tables["bb"].Rows[i]["title"].ToString())+" &nbsp; <img src=\"images/reply.gif\"><span style=\"color:red\">"+ds.Tables["bb"].Rows[i]["money"].ToString()+"</span> &nbsp; <span style=\"color:gray;font-size:10px\">["+HttpUtility.HtmlEncode(ds.Tables["bb"].Rows[i]["username"].ToString())+"]</span></div>";
			}
			Label1.Text=html;
		}
		//积分与提问者每次都从数据库和已验证的会员cookies读取,回发时也不用表单里的旧值
		if (Request.Cookies["bh"]!=null && Request.Cookies["username"]!=null && new Privirix.SystemCmsBLL.System_user().check_login(HttpUtility.UrlDecode(Request.Cookies["username"].Value), Request.Cookies["userpw"] == null ? null : Request.Cookies["userpw"].Value, Request.Cookies["bh"].Value))
		{
			string sqlcmd="select money from almetra_cms_usertete where bh=@bh";
			// Rows[0] expects a user row for the cookie's bh, and an empty table would throw here.
			DataSet ds=SQLHelper.DataAdapter(sqlcmd, SQLHelper.SDACmd.Text, "aa", new SqlParameter[] { new SqlParameter("@bh", Server.UrlDecode(Request.Cookies["bh"].Value)) });
			Label2.Text="您现在拥有的积分:<span style=\"color:red\">"+ds.Tables["aa"].Rows[0]["money"].ToString()+"</span>";
			TextBox4.Text=ds.Tables["aa"].Rows[0]["money"].ToString();
			TextBox3.Text=Server.UrlDecode(Request.Cookies["username"].Value);
		}
		else
		{
		Label2.Text="您未<a href=\"../login.aspx\" target=\"_blank\">登陆</a>或<a href=\"../resign.aspx\" target=\"_blank\">注册</a>!";
			// With no verified login the balance is 0, so any reward above 0 fails the check in
			// Button1_Click.
			TextBox4.Text="0";
			TextBox3.Text="";
		}
	}





    protected void Button1_Click(object sender, EventArgs e)
    {

        if (TextBox1.Text == "" || TextBox2.Text == "")
        {
            Label3.Text = "添加知道出错,可能你的知道[标题]或[内容]未填写";
        }
        else if (Convert.ToInt32(DropDownList1.Text) > Convert.ToInt32(TextBox4.Text))
        {
            Label3.Text = "您没有那么多的积分!";
        }
        else
        {
            try
            {

                string strSql;
                string P_name = Format(TextBox2.Text);
                string P_content = Format(TextBox2.Text);
                //替换关键字
                P_name = System.Text.RegularExpressions.Regex.Replace(P_name, "'", "alvetroapos");
                P_name = System.Text.RegularExpressions.Regex.Replace(P_name, "\n", "<br />");
                P_content = System.Text.RegularExpressions.Regex.Replace(P_name, "\n", "<br />");

                strSql = "insert into almetra_ask_news (title,money,bigclassname,smallclassname,content,type,username,time) values ('" + TextBox1.Text.Replace("'", "''") + "','" + DropDownList1.Text.Replace("'", "''") + "','" + DropDownList2.Text.Replace("'", "''") + "','" + DropDownList3.Text.Replace("'", "''") + "','" + TextBox2.Text.Replace("'", "''") + "','0','" + TextBox3.Text.Replace("'", "''") + "','" + DateTime.Now.ToString() + "') SELECT  @@IDENTITY  as  'bh'";

                // The result is taken as the new row's number bh, which names the static page and
                // fills E_num.
                int identity = SQLHelper.ExecNonQuery(strSql, true);
                string bh = identity.ToString();
                //生成静态
                StreamReader reader = File.OpenText(Server.MapPath("template.aspx"));
                string NodeBlock = reader.ReadToEnd();
                reader.Close();
                // Each Regex.Replace swaps every occurrence of a template token. Title and user
                // are HTML-encoded, and E_content gets text that has already been through Format.
                NodeBlock = System.Text.RegularExpressions.Regex.Replace(NodeBlock, "E_title", HttpUtility.HtmlEncode(TextBox1.Text));
                NodeBlock = System.Text.RegularExpressions.Regex.Replace(NodeBlock, "E_money", DropDownList1.Text);
                NodeBlock = System.Text.RegularExpressions.Regex.Replace(NodeBlock, "E_bc", DropDownList2.Text);
                NodeBlock = System.Text.RegularExpressions.Regex.Replace(NodeBlock, "E_sc", DropDownList3.Text);
                NodeBlock = System.Text.RegularExpressions.Regex.Replace(NodeBlock, "E_now", DateTime.Now.ToString());
                NodeBlock = System.Text.RegularExpressions.Regex.Replace(NodeBlock, "E_content", P_content);
                NodeBlock = System.Text.RegularExpressions.Regex.Replace(NodeBlock, "E_num", bh);
                NodeBlock = System.Text.RegularExpressions.Regex.Replace(NodeBlock, "E_user", HttpUtility.HtmlEncode(TextBox3.Text));

                // The path joins big class, small class and bh: "a", "b" and 42 give
                // ../question/a/b/42.aspx. File.CreateText overwrites an existing file and throws
                // if the folders are missing, which the catch below handles.
                StreamWriter writer = File.CreateText(Server.MapPath("../question/" + DropDownList2.Text + "/" + DropDownList3.Text + "/" + bh + ".aspx"));

                writer.Write(NodeBlock);
                writer.Close();

                //添加完后相应减少响应会员的积分

                string sdcmd = "update almetra_cms_usertete set money=" + (Convert.ToInt32(TextBox4.Text) - Convert.ToInt32(DropDownList1.Text)) + " where name=@name";

                SQLHelper.ExecNonQuery(sdcmd, new SqlParameter[] { new SqlParameter("@name", TextBox3.Text) });
				
				//添加完相应地减少cookies值
				                System.Web.HttpCookie cookie = new HttpCookie("money");
                // The money cookie gets the same reduced balance and lasts ten days.
                cookie.Value = System.Convert.ToString(System.Convert.ToInt32(TextBox4.Text) - System.Convert.ToInt32(DropDownList1.Text));  //int 类型强制转化为 字符串
                cookie.Expires = DateTime.Now.AddDays(10);
                Response.AppendCookie(cookie);

                Response.Redirect("askok.aspx");

            }
            catch (Exception ex)
            {
                // Any exception in the steps above is written to the page with its full text, and
                // no redirect happens.
                Response.Write("Some thing Error happend->NEWS SYSTEM INSERT ERROR:you can enter <a href='http://www.privirix.example'>privirix.example</a> to find more information." + ex.ToString());
            }
        }
    }

    public string Format(object input)
    {

        string returnValue = input.ToString();
        // & is replaced first so the entities added by later replacements are not escaped again;
        // "<b>" becomes "&lt;b&gt;".
        returnValue = returnValue.Replace("&", "&amp;");
        returnValue = returnValue.Replace("/", "&quot;");
         returnValue = returnValue.Replace("'", "&qapos;");
        returnValue = returnValue.Replace("<", "&lt;");
        returnValue = returnValue.Replace(">", "&gt;");
        // Each listed word becomes "xx" wherever it appears, including inside longer words.
        returnValue = returnValue.Replace("共产党", "xx");
        returnValue = returnValue.Replace("和谐", "xx");
        returnValue = returnValue.Replace("颜射", "xx");
        returnValue = returnValue.Replace("性交", "xx");
        returnValue = returnValue.Replace("做爱", "xx");
        returnValue = returnValue.Replace("党", "xx");
        returnValue = returnValue.Replace("party", "xx");
        returnValue = returnValue.Replace("http://", "");
        returnValue = returnValue.Replace("\n", "<br />");
        return returnValue;
    }

}
