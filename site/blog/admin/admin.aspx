<%@ Page Language="C#" Inherits="cydavel_admin_admin" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>博客管理</title></head>
<frameset cols="180,*">
  <frame name="list" src="list.aspx" />
  <frame name="main" src="admin_center.aspx" />
</frameset>
</html>
