<%@ Page Language="C#" Inherits="cydavel_articles" %>
