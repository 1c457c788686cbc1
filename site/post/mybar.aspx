<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>我的小组</title></head>
<body>
  <a href="group.aspx">全部小组</a>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1" EmptyDataText="还没有加入小组">
    <Columns>
      <asp:HyperLinkField DataTextField="barname" HeaderText="我的小组" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="vb{0}p0.aspx" />
      <asp:BoundField DataField="barinfor" HeaderText="介绍" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="SELECT b.bh, b.barname, b.barinfor FROM almetra_bar_mybar m, almetra_bar_information b WHERE m.barname=b.bh AND m.username=@username ORDER BY m.bh DESC">
    <SelectParameters><asp:CookieParameter Name="username" CookieName="username" Type="String" /></SelectParameters>
  </asp:SqlDataSource>
</body>
</html>
