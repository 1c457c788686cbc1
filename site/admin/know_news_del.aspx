<%@ Page Language="C#" Inherits="admin_know_news_del" %>
