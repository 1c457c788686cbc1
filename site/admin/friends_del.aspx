<%@ Page Language="C#" Inherits="admin_friends_del" %>
