<%@ Page Language="C#" Inherits="Post_delete" %>
