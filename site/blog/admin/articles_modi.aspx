<%@ Page Language="C#" Inherits="cydavel_admin_articles_modi" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改文章</title></head>
<body>
<form id="form1" runat="server">
  标题: <asp:TextBox ID="TextBox1" runat="server" /><br />
  时间: <asp:TextBox ID="TextBox2" runat="server" /> 作者: <asp:TextBox ID="TextBox3" runat="server" /><br />
  编号: <asp:TextBox ID="TextBox4" runat="server" ReadOnly="true" /> 返回: <asp:TextBox ID="TextBox5" runat="server" ReadOnly="true" /><br />
  分类: <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="SqlDataSource1" DataTextField="chinesename" DataValueField="bh" /><br />
  属性: <asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem Value="1">原创</asp:ListItem><asp:ListItem Value="0">转载</asp:ListItem></asp:DropDownList>
  <asp:DropDownList ID="DropDownList3" runat="server"><asp:ListItem Value="0">普通</asp:ListItem><asp:ListItem Value="1">推荐</asp:ListItem><asp:ListItem Value="2">置顶</asp:ListItem></asp:DropDownList><br />
  心情: <asp:DropDownList ID="DropDownList5" runat="server"><asp:ListItem Value="1">晴</asp:ListItem><asp:ListItem Value="2">多云</asp:ListItem><asp:ListItem Value="3">阴</asp:ListItem><asp:ListItem Value="4">雨</asp:ListItem><asp:ListItem Value="5">雪</asp:ListItem></asp:DropDownList>
  级别: <asp:DropDownList ID="DropDownList4" runat="server"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>4</asp:ListItem><asp:ListItem>5</asp:ListItem></asp:DropDownList><br />
  标签(逗号分隔): <asp:TextBox ID="TextBox6" runat="server" /><br />
  <FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /><br />
  <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
  <asp:Label ID="Label1" runat="server" />
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT * FROM [almetra_blog_bigclassname] WHERE [username] = @username OR [username] = 'system' ORDER BY [bh]">
    <SelectParameters><asp:CookieParameter Name="username" CookieName="almetra_blog_admin" /></SelectParameters>
  </asp:SqlDataSource>
</form>
</body>
</html>
