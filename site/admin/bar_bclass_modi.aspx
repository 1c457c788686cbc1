<%@ Page Language="C#" Inherits="Admin_bar_bclass_modi" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改大分类</title></head>
<body>
<form id="form1" runat="server">
  名称: <asp:TextBox ID="TextBox1" runat="server" />
  <asp:TextBox ID="TextBox2" runat="server" Visible="false" />
  <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
</form>
</body>
</html>
