<%@ Page Language="C#" Inherits="cydavel_admin_admin_center" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>管理首页</title></head>
<body>
<form id="form1" runat="server">
  欢迎, <asp:Label ID="Label1" runat="server" />
  <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="False" OnRowDataBound="GridView1_RowDataBound">
    <Columns>
      <asp:BoundField DataField="title" HeaderText="最新文章" />
      <asp:BoundField DataField="time" HeaderText="时间" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT TOP 10 * FROM [almetra_blog_news] WHERE [author] = @author ORDER BY [bh] DESC">
    <SelectParameters><asp:CookieParameter Name="author" CookieName="almetra_blog_admin" /></SelectParameters>
  </asp:SqlDataSource>
</form>
</body>
</html>
