<%@ Page Language="C#" Inherits="admin_downloads_class_modi" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改下载分类</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="Label1" runat="server" /></p>
  原名称: <asp:TextBox ID="TextBox1" runat="server" /><br />
  文件夹名: <asp:TextBox ID="TextBox4" runat="server" /><br />
  编号: <asp:TextBox ID="TextBox3" runat="server" /><br />
  新名称: <asp:TextBox ID="TextBox2" runat="server" /><br />
  <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
</form>
</body>
</html>
