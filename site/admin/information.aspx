<%@ Page Language="C#" Inherits="admin_information" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>信息</title></head>
<body>
  <asp:Image ID="Image1" runat="server" />
  <h3><asp:Label ID="Label1" runat="server" /></h3>
  <p><asp:Label ID="Label2" runat="server" /></p>
  <p><asp:Label ID="Label3" runat="server" /></p>
</body>
</html>
