<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<%@ Import Namespace="Privirix.SystemBarBll" %>
<%@ Import Namespace="Privirix.SystemBarModel" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            almetra_bar_topic topic = new almetra_bar_topic();
            topic.bh = Convert.ToInt32(Request.QueryString["bh"]);
            new bar_system_api().topic_hit_add(topic);
            Label1.Text = HttpUtility.HtmlEncode(topic.title);
            Label2.Text = HttpUtility.HtmlEncode(topic.author);
            Label3.Text = topic.time.ToString();
            Label4.Text = (topic.hits + 1).ToString();
            Literal1.Text = topic.content;
            HyperLink1.NavigateUrl = "vb" + topic.barid + "p0.aspx";
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (Request.Cookies["username"] == null)
        {
            Response.Redirect("/login.aspx");
            return;
        }
        almetra_bar_reply reply = new almetra_bar_reply();
        reply.content = TextBox1.Text;
        reply.id = Convert.ToInt32(Request.QueryString["bh"]);
        reply.author = Server.UrlDecode(Request.Cookies["username"].Value);
        new bar_system_api().insert_reply(reply);
        Response.Redirect("reply" + reply.id + ".aspx");
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>话题</title></head>
<body>
<form id="form1" runat="server">
  <asp:HyperLink ID="HyperLink1" runat="server" Text="返回小组" />
  <h2><asp:Label ID="Label1" runat="server" /></h2>
  <p>作者: <asp:Label ID="Label2" runat="server" /> 时间: <asp:Label ID="Label3" runat="server" /> 点击: <asp:Label ID="Label4" runat="server" /></p>
  <div><asp:Literal ID="Literal1" runat="server" /></div>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1" ShowHeader="false">
    <Columns>
      <asp:BoundField DataField="author" />
      <asp:BoundField DataField="content" />
      <asp:BoundField DataField="time" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="SELECT * FROM almetra_bar_reply WHERE id=@id ORDER BY bh">
    <SelectParameters><asp:QueryStringParameter Name="id" QueryStringField="bh" Type="Int32" /></SelectParameters>
  </asp:SqlDataSource>
  <h4>回复</h4>
  <asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" />
  <asp:Button ID="Button1" runat="server" Text="回复" OnClick="Button1_Click" />
</form>
</body>
</html>
