<%@ Page Language="C#" Inherits="admin_class_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>新闻分类</title></head>
<body>
<form id="form1" runat="server">
  <asp:Label ID="Label1" runat="server" /><br />
  分类名称(英文): <asp:TextBox ID="TextBox1" runat="server" /> 中文名: <asp:TextBox ID="TextBox5" runat="server" />
  <asp:Button ID="Button1" runat="server" Text="添加分类" OnClick="Button1_Click" /><br />
  所属分类: <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="SqlDataSource1" DataTextField="chinesename" DataValueField="bh" />
  二级分类名称(英文): <asp:TextBox ID="TextBox4" runat="server" /> 中文名: <asp:TextBox ID="TextBox6" runat="server" />
  <asp:Button ID="Button4" runat="server" Text="添加二级分类" OnClick="Button4_Click" />
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1" OnRowDataBound="GridView1_RowDataBound">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:BoundField DataField="bigclassname" HeaderText="名称" />
      <asp:BoundField DataField="chinesename" HeaderText="中文名" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="news_class_modi.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="news_class_del.aspx?bh={0}&filename={0}" />
      <asp:HyperLinkField Text="生成" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="class_fresh.aspx?bigclassname={0}" />
    </Columns>
  </asp:GridView>
  <asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource2">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:BoundField DataField="smallclassname" HeaderText="二级分类" />
      <asp:BoundField DataField="smallchinesename" HeaderText="中文名" />
      <asp:BoundField DataField="bigclassname" HeaderText="所属分类" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bigclassname,bh" DataNavigateUrlFormatString="news_second_classdel.aspx?bigclassname={0}&smallclassname={1}&bh={1}" />
      <asp:HyperLinkField Text="生成" DataNavigateUrlFields="bigclassname,bh" DataNavigateUrlFormatString="news_second_class_fresh.aspx?bigclassname={0}&smallclassname={1}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT * FROM almetra_cms_bigclass ORDER BY bh" />
  <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT * FROM almetra_cms_smallclass ORDER BY bh" />
</form>
</body>
</html>
