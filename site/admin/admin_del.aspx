<%@ Page Language="C#" Inherits="admin_admin_del" %>
