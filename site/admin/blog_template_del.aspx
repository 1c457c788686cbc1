<%@ Page Language="C#" Inherits="admin_blog_template_del" %>
<form id="form1" runat="server"></form>
