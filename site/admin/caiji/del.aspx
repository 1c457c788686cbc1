<%@ Page Language="C#" Inherits="admin_caiji_del" %>
