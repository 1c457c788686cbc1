<%@ Page Language="C#" Inherits="admin_blog_guestbook_del" %>
