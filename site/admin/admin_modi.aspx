<%@ Page Language="C#" Inherits="admin_admin_modi" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改管理员</title></head>
<body>
<form id="form1" runat="server">
  编号: <asp:TextBox ID="TextBox3" runat="server" ReadOnly="true" /><br />
  原用户名: <asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" /><br />
  原密码(MD5): <asp:TextBox ID="TextBox2" runat="server" ReadOnly="true" /><br />
  新用户名: <asp:TextBox ID="TextBox4" runat="server" /><br />
  新密码: <asp:TextBox ID="TextBox5" runat="server" TextMode="Password" /><br />
  权限: <asp:DropDownList ID="DropDownList2" runat="server">
    <asp:ListItem>管理员</asp:ListItem>
    <asp:ListItem>超级管理员</asp:ListItem>
  </asp:DropDownList><br />
  <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
  <asp:Label ID="Label1" runat="server" />
</form>
</body>
</html>
