<%@ Page Language="C#" Inherits="Admin_bar_sclass_del" %>
