<%@ Page Language="C#" Inherits="cydavel_admin_articles_del" %>
<form id="form1" runat="server"></form>
