<%@ Control Language="C#" Inherits="Privirix.UserControl.control_loginnew" %>
用户名: <asp:TextBox ID="TextBox1" runat="server" OnTextChanged="TextBox1_TextChanged" /><br />
密码: <asp:TextBox ID="TextBox2" runat="server" TextMode="Password" OnTextChanged="TextBox2_TextChanged" /><br />
<asp:Button ID="Button1" runat="server" Text="登录" OnClick="Button1_Click" />
<asp:Label ID="Label1" runat="server" />
<asp:Label ID="Label2" runat="server" />
<asp:Label ID="Label4" runat="server" Visible="false" />
