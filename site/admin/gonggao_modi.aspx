<%@ Page Language="C#" Inherits="admin_gonggao_modi" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改公告</title></head>
<body>
<form id="form1" runat="server">
  <asp:TextBox ID="TextBox4" runat="server" ReadOnly="true" /><br />
  标题: <asp:TextBox ID="TextBox1" runat="server" /><br />
  时间: <asp:TextBox ID="TextBox2" runat="server" /><br />
  图片地址: <asp:TextBox ID="TextBox5" runat="server" /><br />
  链接: <asp:TextBox ID="TextBox6" runat="server" /><br />
  内容: <asp:TextBox ID="TextBox3" runat="server" TextMode="MultiLine" Rows="6" /><br />
  <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
</form>
</body>
</html>
