<%@ Page Language="C#" Inherits="Users_Default" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员中心</title></head>
<body>
<form id="form1" runat="server">
  <asp:Label ID="Label1" runat="server" />
  <asp:ImageButton ID="ImageButton1" runat="server" OnClick="ImageButton1_Click" />
</form>
</body>
</html>
