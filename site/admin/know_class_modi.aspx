<%@ Page Language="C#" Inherits="admin_know_class_modi" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改知道分类</title></head>
<body>
<form id="form1" runat="server">
  新名称: <asp:TextBox ID="TextBox2" runat="server" />
  <asp:TextBox ID="TextBox3" runat="server" Visible="false" />
  <asp:TextBox ID="TextBox4" runat="server" Visible="false" />
  <asp:TextBox ID="TextBox5" runat="server" Visible="false" />
  <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
</form>
</body>
</html>
