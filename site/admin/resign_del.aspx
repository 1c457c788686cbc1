<%@ Page Language="C#" Inherits="admin_resign_del" %>
