<%@ Page Language="C#" Inherits="js_vote_new" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>投票</title></head>
<body>
<form id="form1" runat="server">
  <asp:Label ID="Label1" runat="server" />
</form>
</body>
</html>
