<%@ Page Language="C#" Inherits="Users_mini" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>迷你博客</title></head>
<body>
<form id="form1" runat="server">
  <asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" />
  <asp:Button ID="Button1" runat="server" Text="发表" OnClick="Button1_Click" />
  <asp:Label ID="Label1" runat="server" />
  <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="false">
    <Columns>
      <asp:BoundField DataField="content" HeaderText="内容" HtmlEncode="false" />
      <asp:BoundField DataField="time" HeaderText="时间" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="mini.aspx?ac=del&amp;bh={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="select bh,content,time from almetra_blog_mini where username=@username order by bh desc">
    <SelectParameters><asp:CookieParameter Name="username" CookieName="username" /></SelectParameters>
  </asp:SqlDataSource>
</form>
</body>
</html>
