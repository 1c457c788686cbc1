<%@ Page Language="C#" Inherits="admin_system_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>快捷方式</title></head>
<body>
<form id="form1" runat="server">
  <asp:Label ID="Label1" runat="server" /> 的快捷面板<br />
  名称: <asp:TextBox ID="TextBox1" runat="server" /> 地址: <asp:TextBox ID="TextBox2" runat="server" /><br />
  名称: <asp:TextBox ID="TextBox3" runat="server" /> 地址: <asp:TextBox ID="TextBox4" runat="server" /><br />
  名称: <asp:TextBox ID="TextBox5" runat="server" /> 地址: <asp:TextBox ID="TextBox6" runat="server" /><br />
  <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
  <asp:Label ID="Label2" runat="server" />
</form>
</body>
</html>
