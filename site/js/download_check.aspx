<%@ Page Language="C#" Inherits="js_download_check" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title></title></head>
<body>
<form id="form1" runat="server"></form>
</body>
</html>
