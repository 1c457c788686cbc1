<%@ Page Language="C#" Inherits="know_reply" %>
