/*
 * Admin page for editing one almetra_cms_zhuanti record, chosen by the bh query value. On first
 * load it fills the form from that record. On submit it saves the example text, runs it through
 * functions.gettag one or more times, writes the result to the place path under the site root, and
 * redirects.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using Privirix.SystemBase;
using Privirix.SystemCms;
using System.IO;

public partial class admin_zhuanti_modi : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect ends the response here, so a request with no session never reaches the
        // query below.
        if (Session["almetra_admin"] == null)//如果没有登录
        {
            Response.Redirect("get_your_passport.aspx");
        }
        if (!IsPostBack)
        {//读出该信息
            string s = "select * from almetra_cms_zhuanti where bh=@bh";
            // A missing bh query value becomes an empty string, not a null parameter.
            SqlParameter[] selectParameters = new SqlParameter[] { new SqlParameter("@bh", (object)Request.QueryString["bh"] ?? string.Empty) };
            DataSet ds = SQLHelper.DataAdapter(s, SQLHelper.SDACmd.SelectCommand, "aa", selectParameters);
            // Rows[0] expects a matching row; with no match the indexer throws.
            TextBox1.Text = ds.Tables["aa"].Rows[0]["name"].ToString();
            TextBox2.Text = ds.Tables["aa"].Rows[0]["place"].ToString();
            TextBox3.Text = ds.Tables["aa"].Rows[0]["bh"].ToString();
            TextArea1.Value = ds.Tables["aa"].Rows[0]["example"].ToString();
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        // 生成的页面只能写在网站目录之内
        string baseDir = Path.GetFullPath(Server.MapPath("../")).TrimEnd('\\', '/') + Path.DirectorySeparatorChar;
        string targetPath = Path.GetFullPath(Server.MapPath("../" + TextBox2.Text));
        // baseDir ends in a separator, so a base of C:\web\ rejects both C:\webx\a.html and any ..
        // path that GetFullPath resolves outside it.
        if (!targetPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
        {
            throw new HttpException(400, "Invalid template file name.");
        }
        // Only example is saved; edits to name or place are not stored.
        string sql = "update almetra_cms_zhuanti set example=@example where bh=@bh";
        SqlParameter[] updateParameters = new SqlParameter[]
        {
            new SqlParameter("@example", (object)TextArea1.Value ?? string.Empty),
            new SqlParameter("@bh", (object)TextBox3.Text ?? string.Empty)
        };
        SQLHelper.ExecNonQuery(sql, updateParameters);
        functions functions = new functions();
        string result = functions.gettag(TextArea1.Value);//模版标签操作
        // The first pass plus this loop gives 1 + the selected count passes; a value of 2 makes
        // three, each one fed the previous output.
        for (int i = 0; i < Convert.ToInt16(DropDownList1.Text); i++)
        {//连续替换
            result = functions.gettag(result);
        }
        // CreateText overwrites any existing file at the path.
        StreamWriter genzhi = System.IO.File.CreateText(targetPath);  //写入新页面
        genzhi.Write(result);
        genzhi.Close();
        Response.Redirect("self_manage.aspx");//返回
    }
}
