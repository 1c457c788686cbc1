<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>问答</title></head>
<body>
  <a href="ask.aspx">我要提问</a>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1" EmptyDataText="暂时没有分类">
    <Columns>
      <asp:BoundField DataField="chinesename" HeaderText="分类" />
      <asp:HyperLinkField DataTextField="smallchinesename" HeaderText="小类" DataNavigateUrlFields="bid,cid" DataNavigateUrlFormatString="/kb{0}c{1}p0.aspx" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="SELECT b.bh AS bid, b.chinesename, s.bh AS cid, s.smallchinesename FROM almetra_ask_bigclassname b, almetra_ask_smallclassname s WHERE s.bigclassname=b.bigclassname ORDER BY b.bh, s.bh" />
</body>
</html>
