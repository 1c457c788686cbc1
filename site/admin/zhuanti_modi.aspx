<%@ Page Language="C#" Inherits="admin_zhuanti_modi" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>专题</title></head>
<body>
<form id="form1" runat="server">
  名称: <asp:TextBox ID="TextBox1" runat="server" /><br />
  文件: <asp:TextBox ID="TextBox2" runat="server" /> 编号: <asp:TextBox ID="TextBox3" runat="server" /><br />
  模板:<br />
  <textarea id="TextArea1" runat="server" rows="20" cols="100"></textarea><br />
  标签解析次数: <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>0</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem></asp:DropDownList>
  <asp:Button ID="Button1" runat="server" Text="保存并生成" OnClick="Button1_Click" />
</form>
</body>
</html>
