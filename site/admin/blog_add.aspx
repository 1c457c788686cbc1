<%@ Page Language="C#" Inherits="Admin_blog_add" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>开通博客</title></head>
<body>
<form id="form1" runat="server">
  博客标题: <asp:TextBox ID="TextBox1" runat="server" /><br />
  博客主人: <asp:TextBox ID="TextBox2" runat="server" /><br />
  博客模板: <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="SqlDataSource1" DataTextField="template_name" DataValueField="template_css" /><br />
  博客简介: <asp:TextBox ID="TextBox4" runat="server" /><br />
  博客公告: <asp:TextBox ID="TextBox5" runat="server" TextMode="MultiLine" /><br />
  开通时间: <asp:TextBox ID="TextBox6" runat="server" /><br />
  <asp:Button ID="Button1" runat="server" Text="开通" OnClick="Button1_Click" />
  <asp:Label ID="Label1" runat="server" />
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT * FROM [almetra_blog_template] ORDER BY [bh]" />
</form>
</body>
</html>
