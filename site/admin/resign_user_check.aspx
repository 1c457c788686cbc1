<%@ Page Language="C#" Inherits="admin_resign_user_check" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>查找会员</title></head>
<body>
<form id="form1" runat="server">
  编号或用户名: <asp:TextBox ID="TextBox4" runat="server" />
  <asp:Button ID="Button1" runat="server" Text="按编号查找" OnClick="Button1_Click" />
  <asp:Button ID="Button2" runat="server" Text="按用户名查找" OnClick="Button2_Click" />
  <asp:Label ID="Label2" runat="server" /><br />
  编号: <asp:Label ID="Label1" runat="server" /><br />
  用户名: <asp:TextBox ID="TextBox1" runat="server" /><br />
  <asp:TextBox ID="TextBox2" runat="server" />
  积分: <asp:TextBox ID="TextBox3" runat="server" />
  <asp:Button ID="Button3" runat="server" Text="修改积分" OnClick="Button3_Click" /><br />
  <asp:HyperLink ID="HyperLink1" runat="server" /> <asp:Label ID="Label3" runat="server" />
</form>
</body>
</html>
