<%@ Page Language="C#" Inherits="admin_admin" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>管理后台</title></head>
<frameset rows="60,*">
  <frame name="head" src="head.aspx" />
  <frameset cols="180,*,220">
    <frame name="list" src="list.aspx" />
    <frame name="main" src="admin_center.aspx" />
    <frame name="siderbar" src="admin_siderbar.aspx" />
  </frameset>
</frameset>
</html>
