<%@ Page Language="C#" Inherits="cydavel_admin_system_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>博客设置</title></head>
<body>
<form id="form1" runat="server">
  博客标题: <asp:TextBox ID="TextBox1" runat="server" /><br />
  当前模板: <asp:Label ID="Label2" runat="server" /> <asp:Button ID="Button2" runat="server" Text="更换模板" OnClick="Button2_Click" /><br />
  <div id="help" runat="server">
    <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="SqlDataSource1" DataTextField="template_name" DataValueField="template_css" AutoPostBack="true" OnSelectedIndexChanged="DropDownList1_SelectedIndexChanged" />
    <asp:Image ID="Image1" runat="server" />
    <asp:Button ID="Button3" runat="server" Text="使用此模板" OnClick="Button3_Click" />
  </div>
  <asp:Label ID="Label3" runat="server" Visible="false" /><asp:Label ID="Label4" runat="server" Visible="false" />
  博客简介: <asp:TextBox ID="TextBox3" runat="server" /><br />
  每页文章数: <asp:TextBox ID="TextBox4" runat="server" /> 摘要字数: <asp:TextBox ID="TextBox5" runat="server" /><br />
  开通时间: <asp:TextBox ID="TextBox6" runat="server" /><br />
  常用链接: <asp:TextBox ID="TextBox7" runat="server" TextMode="MultiLine" /><br />
  侧栏文章数: <asp:TextBox ID="TextBox8" runat="server" /> 侧栏评论数: <asp:TextBox ID="TextBox9" runat="server" /><br />
  显示Logo(1/0): <asp:TextBox ID="TextBox10" runat="server" /><br />
  评论邮件提醒: <asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem></asp:DropDownList><br />
  博客公告: <FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /><br />
  <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
  <asp:Label ID="Label1" runat="server" />
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT * FROM [almetra_blog_template] ORDER BY [bh]" />
</form>
</body>
</html>
