<%@ Page Language="C#" Inherits="cydavel_information" %>
