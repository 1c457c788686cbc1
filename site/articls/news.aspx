<%@ Page Language="C#" Inherits="articls_news" %>
