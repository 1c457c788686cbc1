<%@ Page Language="C#" Inherits="cydavel_admin_get_your_passport" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>博客管理登录</title></head>
<body>
<form id="form1" runat="server">
  <p>您好, <asp:Label ID="Label2" runat="server" /></p>
  用户名: <asp:TextBox ID="TextBox1" runat="server" /><br />
  密码: <asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /><br />
  <asp:Button ID="Button1" runat="server" Text="登录" OnClick="Button1_Click" />
  <asp:Label ID="Label1" runat="server" />
</form>
</body>
</html>
