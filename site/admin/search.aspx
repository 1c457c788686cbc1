<%@ Page Language="C#" Inherits="admin_search" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>搜索新闻</title></head>
<body>
<form id="form1" runat="server">
  <a href="news_manage.aspx">新闻管理</a>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1" OnRowDataBound="GridView1_RowDataBound">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:BoundField DataField="title" HeaderText="标题" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="news_modi.aspx?bh={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="SELECT * FROM [almetra_cms_news] WHERE ([title] LIKE '%' + @title + '%') order by bh desc">
    <SelectParameters><asp:QueryStringParameter Name="title" QueryStringField="like" Type="String" /></SelectParameters>
  </asp:SqlDataSource>
</form>
</body>
</html>
