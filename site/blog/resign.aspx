<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<%@ Register Src="~/Control/resign.ascx" TagPrefix="uc" TagName="resign" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>注册</title></head>
<body>
<form id="form1" runat="server">
  <uc:resign ID="resign1" runat="server" />
</form>
</body>
</html>
