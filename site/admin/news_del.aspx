<%@ Page Language="C#" Inherits="admin_news_del" %>
