<%@ Page Language="C#" Inherits="ASP.Install_update_news_url" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>更新新闻地址</title></head>
<body>
<form id="form1" runat="server">
  <asp:Button ID="Button1" runat="server" Text="更新新闻地址" OnClick="Button1_Click" />
  <asp:Label ID="Label1" runat="server" />
</form>
</body>
</html>
