<%@ Page Language="C#" Inherits="admin_news_check" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>新闻评论</title></head>
<body>
<form id="form1" runat="server">
  <asp:TextBox ID="TextBox1" runat="server" Visible="false" />
  <asp:FormView ID="FormView1" runat="server" DataSourceID="SqlDataSource1">
    <ItemTemplate>
      <h3><asp:Label ID="title" runat="server" Text='<%# Eval("title") %>' /></h3>
      <asp:Label ID="content" runat="server" Text='<%# Eval("content") %>' />
      <a href='news_check.aspx?action=modi&bh=<%# Eval("bh") %>'>修改</a>
    </ItemTemplate>
  </asp:FormView>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource2" OnRowDataBound="GridView1_RowDataBound">
    <Columns>
      <asp:BoundField DataField="name" HeaderText="名字" />
      <asp:BoundField DataField="content" HeaderText="评论" HtmlEncode="false" />
      <asp:BoundField DataField="good" HeaderText="支持" />
      <asp:BoundField DataField="bad" HeaderText="反对" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh,id" DataNavigateUrlFormatString="news_check.aspx?action=del&bh={0}&id={1}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT * FROM almetra_cms_news WHERE bh = @bh">
    <SelectParameters><asp:ControlParameter Name="bh" ControlID="TextBox1" PropertyName="Text" /></SelectParameters>
  </asp:SqlDataSource>
  <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT * FROM almetra_cms_gbook WHERE id = @bh ORDER BY bh DESC">
    <SelectParameters><asp:ControlParameter Name="bh" ControlID="TextBox1" PropertyName="Text" /></SelectParameters>
  </asp:SqlDataSource>
</form>
</body>
</html>
