<%@ Page Language="C#" Inherits="admin_self_del" %>
