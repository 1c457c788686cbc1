<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<% Privirix.SystemCms.System_pageUI ui = new Privirix.SystemCms.System_pageUI(); ui.news_class_sindex(Request.QueryString["id"], Request.QueryString["page"]); %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>新闻二级分类</title></head>
<body><%= ui.news_class_sindex_tem %></body>
</html>
