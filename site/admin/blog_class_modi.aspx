<%@ Page Language="C#" Inherits="admin_blog_class_modi" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改博客分类</title></head>
<body>
<form id="form1" runat="server">
  <asp:Label ID="Label1" runat="server" /><br />
  原名称: <asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" /><br />
  新名称: <asp:TextBox ID="TextBox2" runat="server" /><br />
  <asp:TextBox ID="TextBox3" runat="server" ReadOnly="true" />
  <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
</form>
</body>
</html>
