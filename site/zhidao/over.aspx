<%@ Page Language="C#" Inherits="zhidao_over" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>结束问题</title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
