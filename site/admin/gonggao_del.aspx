<%@ Page Language="C#" Inherits="admin_gonggao_del" %>
