<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>博客管理</title></head>
<body>
  请先登录: <a href="get_your_passport.aspx">博客管理登录</a>
</body>
</html>
