<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<%@ Import Namespace="Privirix.SystemBarBll" %>
<%@ Import Namespace="Privirix.SystemBarModel" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            almetra_bar_information bar = new almetra_bar_information();
            bar.bh = Convert.ToInt32(Request.QueryString["bh"]);
            try
            {
                new bar_system_api().get_bar_information(bar);
            }
            catch (IndexOutOfRangeException)
            {
                Label1.Text = "没有这个小组";
                return;
            }
            Label1.Text = HttpUtility.HtmlEncode(bar.barname);
            Label2.Text = HttpUtility.HtmlEncode(bar.barinfor);
            Label3.Text = HttpUtility.HtmlEncode(bar.baruser);
            Image1.ImageUrl = bar.barpic;
            GridView1.PageIndex = Convert.ToInt32(Request.QueryString["page"]);
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (Request.Cookies["username"] == null)
        {
            Response.Redirect("/login.aspx");
            return;
        }
        almetra_bar_topic topic = new almetra_bar_topic();
        topic.title = TextBox1.Text;
        topic.content = FCKeditor1.Value;
        topic.author = Server.UrlDecode(Request.Cookies["username"].Value);
        topic.barid = Convert.ToInt32(Request.QueryString["bh"]);
        new bar_system_api().post_topic(topic);
        Response.Redirect("vb" + topic.barid + "p0.aspx");
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>小组</title></head>
<body>
<form id="form1" runat="server">
  <asp:Image ID="Image1" runat="server" />
  <h2><asp:Label ID="Label1" runat="server" /></h2>
  <p><asp:Label ID="Label2" runat="server" /> 创建者: <asp:Label ID="Label3" runat="server" /></p>
  <a href="join.aspx?bh=<%= HttpUtility.UrlEncode(Request.QueryString["bh"]) %>">加入小组</a> <a href="group.aspx">全部小组</a> <a href="mybar.aspx">我的小组</a>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1" AllowPaging="true" PageSize="20" EmptyDataText="还没有话题">
    <Columns>
      <asp:HyperLinkField DataTextField="title" HeaderText="话题" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="reply{0}.aspx" />
      <asp:BoundField DataField="author" HeaderText="作者" />
      <asp:BoundField DataField="hits" HeaderText="点击" />
      <asp:BoundField DataField="time" HeaderText="时间" />
      <asp:HyperLinkField Text="编辑" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="topicedite.aspx?topicbh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh,barid" DataNavigateUrlFormatString="delete.aspx?bh={0}&ret={1}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="SELECT * FROM almetra_bar_topic WHERE barid=@barid ORDER BY type DESC, bh DESC">
    <SelectParameters><asp:QueryStringParameter Name="barid" QueryStringField="bh" Type="Int32" /></SelectParameters>
  </asp:SqlDataSource>
  <h4>发表话题</h4>
  <p>标题: <asp:TextBox ID="TextBox1" runat="server" /></p>
  <FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" />
  <asp:Button ID="Button1" runat="server" Text="发表" OnClick="Button1_Click" />
</form>
</body>
</html>
