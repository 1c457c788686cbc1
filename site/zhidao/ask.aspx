<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>提问</title></head>
<body>
<form action="askmore.aspx" method="get">
  <input type="text" name="like" /> <input type="submit" value="我要提问" />
</form>
</body>
</html>
