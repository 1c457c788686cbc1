<%@ Page Language="C#" Inherits="cydavel_Default" %>
