<%@ Page Language="C#" Inherits="cydavel_admin_list" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>菜单</title></head>
<body>
<form id="form1" runat="server">
  <a href="admin_center.aspx" target="main">管理首页</a><br />
  <a href="articles_add.aspx" target="main">写文章</a><br />
  <a href="news_manage.aspx?bigclassname=all" target="main">文章管理</a><br />
  <a href="news_manage.aspx" target="main">分类管理</a><br />
  <a href="guestbook_manage.aspx" target="main">评论管理</a><br />
  <a href="system_manage.aspx" target="main">博客设置</a><br />
  <a href="myinfor.aspx" target="main">我的信息</a><br />
  <asp:Label ID="Label1" runat="server" /><br />
  <a href="admin.aspx?action=logout" target="_parent">退出</a>
</form>
</body>
</html>
