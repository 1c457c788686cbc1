<%@ Page Language="C#" Inherits="admin_know_news_check" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>问题的回答</title></head>
<body>
<form id="form1" runat="server">
  问题编号: <asp:TextBox ID="TextBox1" runat="server" ReadOnly="true" />
  <a href="know_news_check.aspx?action=del&amp;bh=<%= HttpUtility.UrlEncode(Request.QueryString["bh"]) %>">删除全部回答</a> <a href="know_manage.aspx">返回</a>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1" EmptyDataText="没有回答">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:BoundField DataField="name" HeaderText="回答者" />
      <asp:BoundField DataField="content" HeaderText="内容" HtmlEncode="false" />
      <asp:BoundField DataField="time" HeaderText="时间" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="know_reply_del.aspx?bh={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="SELECT * FROM almetra_ask_reply WHERE id=@id ORDER BY bh">
    <SelectParameters><asp:ControlParameter Name="id" ControlID="TextBox1" PropertyName="Text" Type="Int32" /></SelectParameters>
  </asp:SqlDataSource>
</form>
</body>
</html>
