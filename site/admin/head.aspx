<%@ Page Language="C#" Inherits="admin_admin_head" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理后台</title></head>
<body>
  <b>管理后台</b> | <a href="admin_center.aspx" target="main">首页</a> | <a href="system_manage.aspx" target="main">快捷方式</a> | <a href="admin.aspx?action=logout" target="_top">退出</a>
</body>
</html>
