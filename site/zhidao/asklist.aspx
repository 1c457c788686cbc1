<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>问题列表</title></head>
<body>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1" EmptyDataText="暂时没有问题">
    <Columns>
      <asp:BoundField DataField="money" HeaderText="悬赏" />
      <asp:HyperLinkField DataTextField="title" HeaderText="标题" DataNavigateUrlFields="bigclassname,smallclassname,bh" DataNavigateUrlFormatString="/question/{0}/{1}/{2}.aspx" />
      <asp:BoundField DataField="username" HeaderText="提问者" />
      <asp:BoundField DataField="time" HeaderText="时间" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="SELECT n.* FROM almetra_ask_news n, almetra_ask_bigclassname b, almetra_ask_smallclassname s WHERE b.bh=@bid AND s.bh=@cid AND n.bigclassname=b.bigclassname AND n.smallclassname=s.smallclassname ORDER BY n.bh DESC">
    <SelectParameters>
      <asp:QueryStringParameter Name="bid" QueryStringField="bid" Type="Int32" />
      <asp:QueryStringParameter Name="cid" QueryStringField="cid" Type="Int32" />
    </SelectParameters>
  </asp:SqlDataSource>
</body>
</html>
