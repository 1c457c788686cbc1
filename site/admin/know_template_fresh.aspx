<%@ Page Language="C#" Inherits="admin_know_template_fresh" %>
