<%@ Page Language="C#" Inherits="admin_know_del_money" %>
