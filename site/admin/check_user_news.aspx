<%@ Page Language="C#" Inherits="admin_check_user_news" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>审核会员新闻</title></head>
<body>
<form id="form1" runat="server">
  <asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource2" OnRowDataBound="GridView2_RowDataBound">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:BoundField DataField="title" HeaderText="标题" />
      <asp:BoundField DataField="author" HeaderText="作者" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="news_modi.aspx?bh={0}" />
    </Columns>
  </asp:GridView>
  <asp:Button ID="Button1" runat="server" Text="全部通过" OnClick="Button1_Click" />
  <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT bh, title, author FROM almetra_cms_news WHERE usertete = 'users' ORDER BY bh DESC" />
</form>
</body>
</html>
