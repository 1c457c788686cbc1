<%@ Page Language="C#" Inherits="Admin_template_self_add" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>数据模板</title></head>
<body>
<form id="form1" runat="server">
  名称: <asp:TextBox ID="TextBox1" runat="server" /><br />
  数据表: <asp:DropDownList ID="DropDownList1" runat="server">
    <asp:ListItem>almetra_cms_news</asp:ListItem><asp:ListItem>almetra_cms_gbook</asp:ListItem><asp:ListItem>almetra_cms_downloads</asp:ListItem>
    <asp:ListItem>almetra_blog_news</asp:ListItem><asp:ListItem>almetra_blog_information</asp:ListItem><asp:ListItem>almetra_blog_gbook</asp:ListItem>
    <asp:ListItem>almetra_bar_information</asp:ListItem><asp:ListItem>almetra_bar_topic</asp:ListItem><asp:ListItem>almetra_bar_reply</asp:ListItem>
  </asp:DropDownList>
  大类: <asp:TextBox ID="TextBox5" runat="server" /> 小类: <asp:TextBox ID="TextBox6" runat="server" />
  <asp:LinkButton ID="LinkButton1" runat="server" Text="生成SQL" OnClick="LinkButton1_Click" /><br />
  SQL: <asp:TextBox ID="TextBox4" runat="server" Columns="80" /><br />
  标签: <asp:TextBox ID="TextBox3" runat="server" /><br />
  循环内容:<br /><asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" Rows="5" Columns="80" /><br />
  头部:<br /><asp:TextBox ID="TextBox7" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /><br />
  尾部:<br /><asp:TextBox ID="TextBox8" runat="server" TextMode="MultiLine" Rows="3" Columns="80" /><br />
  循环次数: <asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem>1</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem><asp:ListItem>50</asp:ListItem></asp:DropDownList><br />
  <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
  <asp:Label ID="Label1" runat="server" />
</form>
</body>
</html>
