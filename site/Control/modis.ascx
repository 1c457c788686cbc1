<%@ Control Language="C#" Inherits="Control_modis" %>
用户名: <asp:TextBox ID="TextBox1" runat="server" /><br />
昵称: <asp:TextBox ID="TextBox8" runat="server" /><br />
原密码: <asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /><br />
新密码: <asp:TextBox ID="TextBox7" runat="server" TextMode="Password" /><br />
性别: <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>男</asp:ListItem><asp:ListItem>女</asp:ListItem></asp:DropDownList><br />
头像: <asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem>1.gif</asp:ListItem><asp:ListItem>2.gif</asp:ListItem><asp:ListItem>3.gif</asp:ListItem><asp:ListItem>4.gif</asp:ListItem><asp:ListItem>5.gif</asp:ListItem><asp:ListItem>6.gif</asp:ListItem><asp:ListItem>7.gif</asp:ListItem><asp:ListItem>8.gif</asp:ListItem><asp:ListItem>9.gif</asp:ListItem><asp:ListItem>10.gif</asp:ListItem></asp:DropDownList><br />
头像地址: <asp:TextBox ID="TextBox6" runat="server" /><br />
QQ: <asp:TextBox ID="TextBox3" runat="server" /><br />
电子邮件: <asp:TextBox ID="TextBox4" runat="server" /><br />
年龄: <asp:TextBox ID="TextBox5" runat="server" /><br />
<asp:Label ID="Label2" runat="server" Visible="false" />
<asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
<asp:Label ID="Label1" runat="server" />
