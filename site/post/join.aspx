<%@ Page Language="C#" Inherits="Post_join" %>
