<%@ Page Language="C#" Inherits="admin_guestbook_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>评论管理</title></head>
<body>
<form id="form1" runat="server">
  <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="False">
    <Columns>
      <asp:TemplateField HeaderText="评论人"><ItemTemplate><%# Eval("username").ToString().Replace("&quot;", "/").Replace("&qapos;", "'") %></ItemTemplate></asp:TemplateField>
      <asp:TemplateField HeaderText="内容"><ItemTemplate><%# Eval("content").ToString().Replace("&quot;", "/").Replace("&qapos;", "'") %></ItemTemplate></asp:TemplateField>
      <asp:HyperLinkField Text="文章" DataNavigateUrlFields="id" DataNavigateUrlFormatString="../{0}.aspx" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="guestbook_del.aspx?bh={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT * FROM [almetra_blog_gbook] WHERE [belong] = @belong ORDER BY [bh] DESC">
    <SelectParameters><asp:CookieParameter Name="belong" CookieName="almetra_blog_admin" /></SelectParameters>
  </asp:SqlDataSource>
</form>
</body>
</html>
