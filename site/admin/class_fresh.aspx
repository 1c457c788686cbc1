<%@ Page Language="C#" Inherits="admin_class_fresh" %>
