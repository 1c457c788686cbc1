<%@ Page Language="C#" Inherits="admin_admin_head" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理后台</title></head>
<body>
  <b>管理后台</b> | <a href="admin_center.aspx" target="main">首页</a> | <a href="system_manage.aspx" target="main">快捷方式</a> | <a href="admin.aspx?action=logout" target="_top">退出</a>
  <asp:Repeater ID="Repeater1" runat="server" DataSourceID="SqlDataSource1">
    <ItemTemplate><%# System.Text.RegularExpressions.Regex.Replace(Eval("fastchoose").ToString(), "([^,]*),([^,]*),", "| <a href=\"$2\" target=\"main\">$1</a> ") %></ItemTemplate>
  </asp:Repeater>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select fastchoose from almetra_cms_system where adminname=@adminname">
    <SelectParameters><asp:SessionParameter Name="adminname" SessionField="almetra_admin" /></SelectParameters>
  </asp:SqlDataSource>
</body>
</html>
