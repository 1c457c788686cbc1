<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<%@ Register Src="~/Control/createbar.ascx" TagPrefix="uc" TagName="createbar" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>创建小组</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <uc:createbar ID="createbar1" runat="server" />
</form>
</body>
</html>
