<%@ Page Language="C#" Inherits="Install_update_user_files" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>更新用户文件夹</title></head>
<body>
<form id="form1" runat="server">
  <asp:Button ID="Button1" runat="server" Text="创建用户文件夹" OnClick="Button1_Click" />
  <asp:Button ID="Button2" runat="server" Text="完成" OnClick="Button2_Click" />
  <asp:Label ID="Label1" runat="server" />
</form>
</body>
</html>
