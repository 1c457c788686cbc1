<%@ Page Language="C#" Inherits="mynews_ok" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>投稿成功</title><link id="Link1" runat="server" rel="stylesheet" /></head>
<body>
<form id="form1" runat="server">
  投稿成功,请等待管理员审核. <a href="mynews.aspx">继续投稿</a>
</form>
</body>
</html>
