<%@ Page Language="C#" Inherits="RssFeed" %>
