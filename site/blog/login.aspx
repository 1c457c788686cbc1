<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<%@ Register Src="~/Control/login.ascx" TagPrefix="uc" TagName="login" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>登录</title></head>
<body>
<form id="form1" runat="server">
  <uc:login ID="login1" runat="server" /> <a href="resign.aspx">注册</a>
</form>
</body>
</html>
