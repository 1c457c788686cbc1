<%@ Page Language="C#" Inherits="admin_caiji_go" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>采集</title></head>
<body>
<form id="form1" runat="server">
  <asp:Label ID="Label1" runat="server" /><br />
  <a href="caiji_manage.aspx">返回</a>
</form>
</body>
</html>
