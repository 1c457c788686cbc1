<%@ Page Language="C#" Inherits="Admin_system_check" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>操作结果</title></head>
<body>
<form id="form1" runat="server">
  <asp:Image ID="Image1" runat="server" />
  <h3><asp:Label ID="Label1" runat="server" /></h3>
  <p><asp:Label ID="Label2" runat="server" /></p>
  <asp:Label ID="Label3" runat="server" Visible="false" />
  <asp:LinkButton ID="LinkButton1" runat="server" Text="返回" OnClick="LinkButton1_Click" />
</form>
</body>
</html>
