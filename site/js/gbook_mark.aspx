<%@ Page Language="C#" Inherits="js_gbook_mark" %>
