<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<%@ Register Src="~/Control/blog.ascx" TagPrefix="uc" TagName="blog" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>申请博客</title></head>
<body>
<form id="form1" runat="server">
  <uc:blog ID="blog1" runat="server" />
</form>
</body>
</html>
