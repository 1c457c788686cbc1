<%@ Page Language="C#" Inherits="Admin_template_self_del" %>
