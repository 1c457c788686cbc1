<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<%@ Register Src="~/Control/user.ascx" TagPrefix="uc" TagName="user" %>
<%@ Register Src="~/Control/modis.ascx" TagPrefix="uc" TagName="modis" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>我的空间</title></head>
<body>
<form id="form1" runat="server">
  <uc:user ID="user1" runat="server" />
  <a href="Users/default.aspx">我的博客</a> <a href="Users/mini.aspx">迷你博客</a>
  <hr />
  <uc:modis ID="modis1" runat="server" />
</form>
</body>
</html>
