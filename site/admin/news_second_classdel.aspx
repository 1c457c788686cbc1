<%@ Page Language="C#" Inherits="admin_news_second_classdel" %>
