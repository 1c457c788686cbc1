<%@ Page Language="C#" Inherits="admin_admin_center" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理首页</title></head>
<body>
  <p>用户: <asp:Label ID="Label1" runat="server" /> 权限: <asp:Label ID="Label7" runat="server" /></p>
  <p>服务器名: <asp:Label ID="Label2" runat="server" /></p>
  <p>服务器域名: <asp:Label ID="Label3" runat="server" /></p>
  <p>站点路径: <asp:Label ID="Label4" runat="server" /></p>
  <p>框架版本: <asp:Label ID="Label5" runat="server" /></p>
  <p>Application: <asp:Label ID="Label6" runat="server" /></p>
  <p>处理器数: <asp:Label ID="Label8" runat="server" /></p>
  <p>运行时间(小时): <asp:Label ID="Label9" runat="server" /></p>
  <p>Cache: <asp:Label ID="Label10" runat="server" /></p>
</body>
</html>
