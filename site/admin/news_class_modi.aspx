<%@ Page Language="C#" Inherits="admin_news_class_modi" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改新闻分类</title><link id="Link1" runat="server" rel="stylesheet" /></head>
<body>
<form id="form1" runat="server">
  <asp:Label ID="Label1" runat="server" /><br />
  编号: <asp:TextBox ID="TextBox3" runat="server" ReadOnly="true" /> 原名称: <asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" /><br />
  新名称: <asp:TextBox ID="TextBox2" runat="server" /> 样式: <asp:TextBox ID="TextBox4" runat="server" />
  <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
</form>
</body>
</html>
