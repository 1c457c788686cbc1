<%@ Page Language="C#" Inherits="ASP.cydavel_mark" %>
<form id="form1" runat="server"></form>
