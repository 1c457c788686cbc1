<%@ Page Language="C#" Inherits="admin_friends_modi" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改友情链接</title></head>
<body>
<form id="form1" runat="server">
  <asp:TextBox ID="TextBox5" runat="server" ReadOnly="true" /><br />
  名称: <asp:TextBox ID="TextBox1" runat="server" /><br />
  说明: <asp:TextBox ID="TextBox2" runat="server" /><br />
  地址: <asp:TextBox ID="TextBox3" runat="server" /><br />
  图标: <asp:TextBox ID="TextBox4" runat="server" /><br />
  <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
</form>
</body>
</html>
