<%@ Page Language="C#" Inherits="admin_diary_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>操作日志</title></head>
<body>
<form id="form1" runat="server">
  <a href="diary_manage.aspx?type=delall">清空日志</a>
  <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="false" OnRowDataBound="GridView1_RowDataBound">
    <Columns>
      <asp:BoundField DataField="name" HeaderText="用户" />
      <asp:BoundField DataField="action" HeaderText="操作" />
      <asp:BoundField DataField="actiontime" HeaderText="时间" />
      <asp:BoundField DataField="ip" HeaderText="IP" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="diary_manage.aspx?type=del&amp;bh={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select * from almetra_cms_diary order by bh desc" />
</form>
</body>
</html>
