<%@ Page Language="C#" Inherits="admin_news_class_del" %>
