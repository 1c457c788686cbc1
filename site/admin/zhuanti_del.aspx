<%@ Page Language="C#" Inherits="admin_zhuanti_del" %>
