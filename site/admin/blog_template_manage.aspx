<%@ Page Language="C#" Inherits="admin_blog_template_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>博客模板</title></head>
<body>
<form id="form1" runat="server">
  <a href="blog_template_manage.aspx?add=template">添加模板</a>
  <asp:Label ID="Label1" runat="server" />
  <div id="add_template" runat="server">
    模板名称: <asp:TextBox ID="TextBox3" runat="server" /> 样式(目录/文件): <asp:TextBox ID="TextBox4" runat="server" /> 图片: <asp:TextBox ID="TextBox5" runat="server" />
    <asp:Button ID="Button2" runat="server" Text="添加" OnClick="Button2_Click" />
    <asp:Button ID="Button6" runat="server" Text="关闭" OnClick="Button6_Click" />
  </div>
  <asp:GridView ID="GridView3" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="False" OnRowDataBound="GridView3_RowDataBound">
    <Columns>
      <asp:BoundField DataField="template_name" HeaderText="名称" />
      <asp:BoundField DataField="template_css" HeaderText="样式" />
      <asp:BoundField DataField="template_image" HeaderText="图片" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="blog_template_modi.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="blog_template_del.aspx?bh={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT * FROM [almetra_blog_template] ORDER BY [bh]" />
</form>
</body>
</html>
