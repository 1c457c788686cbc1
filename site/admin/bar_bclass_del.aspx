<%@ Page Language="C#" Inherits="Admin_bar_bclass_del" %>
