<%@ Page Language="C#" Inherits="admin_admin_siderbar" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>任务</title></head>
<body>
<form id="form1" runat="server">
  <asp:Calendar ID="Calendar1" runat="server" />
  我的任务:<br />
  <asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="8" /><br />
  <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
  <asp:Label ID="Label1" runat="server" />
</form>
</body>
</html>
