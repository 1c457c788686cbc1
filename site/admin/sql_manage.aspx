<%@ Page Language="C#" Inherits="admin_sql_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>数据库备份</title></head>
<body>
<form id="form1" runat="server">
  <h3>备份</h3>
  数据库: <asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" /> 用户: <asp:TextBox ID="TextBox2" runat="server" ReadOnly="true" /><br />
  备份文件夹: <asp:TextBox ID="TextBox3" runat="server" /> (保存为 sqlsave.dat)<br />
  <asp:Button ID="Button1" runat="server" Text="备份" OnClick="Button1_Click" />
  <asp:Label ID="Label1" runat="server" />
  <h3>还原</h3>
  数据库: <asp:TextBox ID="TextBox4" runat="server" ReadOnly="true" /><br />
  备份文件: <asp:TextBox ID="TextBox5" runat="server" /><br />
  <asp:Button ID="Button2" runat="server" Text="还原" OnClick="Button2_Click" />
  <asp:Label ID="Label2" runat="server" />
</form>
</body>
</html>
