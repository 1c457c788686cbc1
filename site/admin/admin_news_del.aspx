<%@ Page Language="C#" Inherits="admin_admin_news_del" %>
