<%@ Page Language="C#" Inherits="admin_blog_class_del" %>
