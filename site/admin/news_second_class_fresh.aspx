<%@ Page Language="C#" Inherits="admin_news_second_class_fresh" %>
