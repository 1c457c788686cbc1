<%@ Page Language="C#" Inherits="Blog_admin_myinfor" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>我的信息</title></head>
<body>
<form id="form1" runat="server"></form>
</body>
</html>
