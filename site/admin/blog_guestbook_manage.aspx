<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null) { Response.Redirect("get_your_passport.aspx"); }
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>博客评论</title></head>
<body>
<form id="form1" runat="server">
  <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="False">
    <Columns>
      <asp:TemplateField HeaderText="评论人"><ItemTemplate><%# Eval("username").ToString().Replace("&quot;", "/").Replace("&qapos;", "'") %></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="内容"><ItemTemplate><%# Eval("content").ToString().Replace("&quot;", "/").Replace("&qapos;", "'") %></ItemTemplate></asp:TemplateField>
      <asp:BoundField DataField="belong" HeaderText="博客" />
      <asp:HyperLinkField Text="文章" DataNavigateUrlFields="id" DataNavigateUrlFormatString="../blog/{0}.aspx" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="blog_guestbook_del.aspx?bh={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT * FROM [almetra_blog_gbook] ORDER BY [bh] DESC" />
</form>
</body>
</html>
