<%@ Page Language="C#" Inherits="admin_know_reply_del" %>
