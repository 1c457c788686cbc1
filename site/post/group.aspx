<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>小组</title></head>
<body>
  <a href="creatbar.aspx">创建小组</a> <a href="mybar.aspx">我的小组</a>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1" EmptyDataText="还没有小组">
    <Columns>
      <asp:ImageField DataImageUrlField="barpic" />
      <asp:HyperLinkField DataTextField="barname" HeaderText="小组" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="vb{0}p0.aspx" />
      <asp:BoundField DataField="barinfor" HeaderText="介绍" />
      <asp:BoundField DataField="baruser" HeaderText="创建者" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="SELECT * FROM almetra_bar_information ORDER BY bh DESC" />
</body>
</html>
