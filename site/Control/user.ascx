<%@ Control Language="C#" Inherits="Control_user" %>
<asp:Image ID="Image1" runat="server" /><br />
用户名: <asp:Label ID="Label1" runat="server" /><br />
QQ: <asp:Label ID="Label2" runat="server" /><br />
电子邮件: <asp:Label ID="Label3" runat="server" /><br />
年龄: <asp:Label ID="Label4" runat="server" /><br />
积分: <asp:Label ID="Label5" runat="server" /><br />
头衔: <asp:Label ID="Label6" runat="server" /><br />
<asp:Label ID="Label7" runat="server" />
