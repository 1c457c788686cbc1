<%@ Page Language="C#" Inherits="cydavel_admin_guestbook_del" %>
<form id="form1" runat="server"></form>
