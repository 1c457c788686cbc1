<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>提问成功</title></head>
<body>
  <h3>提问成功!</h3>
  <a href="ask.aspx">继续提问</a>
</body>
</html>
