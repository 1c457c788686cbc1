<%@ Page Language="C#" Inherits="admin_guestbook" %>
