<%@ Page Language="C#" Inherits="admin_search_know" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>搜索问题</title></head>
<body>
<form id="form1" runat="server">
  <a href="know_manage.aspx">返回</a>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1" EmptyDataText="没有找到相关问题">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:HyperLinkField DataTextField="title" HeaderText="标题" DataNavigateUrlFields="bigclassname,smallclassname,bh" DataNavigateUrlFormatString="../question/{0}/{1}/{2}.aspx" />
      <asp:BoundField DataField="username" HeaderText="提问者" />
      <asp:HyperLinkField Text="回答" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="know_news_check.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh,bigclassname,smallclassname" DataNavigateUrlFormatString="know_news_del.aspx?bh={0}&bc={1}&sc={2}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="SELECT * FROM [almetra_ask_news] WHERE ([title] LIKE '%' + @title + '%') order by bh desc">
    <SelectParameters><asp:QueryStringParameter Name="title" QueryStringField="like" Type="String" /></SelectParameters>
  </asp:SqlDataSource>
</form>
</body>
</html>
