<%@ Page Language="C#" Inherits="cydavel_artgbook" %>
