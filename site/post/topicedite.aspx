<%@ Page Language="C#" Inherits="Post_TopicEdite" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>编辑话题</title></head>
<body>
<form id="form1" runat="server">
  <p>标题: <asp:TextBox ID="TextBox1" runat="server" /></p>
  <FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" />
  <asp:Label ID="Label1" runat="server" Visible="false" />
  <asp:Label ID="Label2" runat="server" Visible="false" />
  <asp:Button ID="Button2" runat="server" Text="保存" OnClick="Button2_Click" />
</form>
</body>
</html>
