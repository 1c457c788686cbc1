<%@ Page Language="C#" Inherits="admin_search_blog" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>搜索博客文章</title></head>
<body>
<form id="form1" runat="server">
  <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="False" OnRowDataBound="GridView1_RowDataBound">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:HyperLinkField DataTextField="title" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="../blog/{0}.aspx" HeaderText="标题" />
      <asp:BoundField DataField="author" HeaderText="作者" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="articles_modi.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="admin_news_del.aspx?bh={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT * FROM [almetra_blog_news] WHERE ([title] LIKE '%' + @title + '%') order by bh desc">
    <SelectParameters><asp:QueryStringParameter Name="title" QueryStringField="like" Type="String" /></SelectParameters>
  </asp:SqlDataSource>
</form>
</body>
</html>
