<%@ Page Language="C#" Inherits="admin_admin_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>管理员</title></head>
<body>
<form id="form1" runat="server">
  <a href="admin_manage.aspx?add=addadmin">添加管理员</a>
  <asp:Label ID="Label1" runat="server" />
  <div id="add_admin" runat="server">
    用户名: <asp:TextBox ID="TextBox1" runat="server" /><br />
    密码: <asp:TextBox ID="TextBox2" runat="server" TextMode="Password" /><br />
    权限: <asp:DropDownList ID="DropDownList1" runat="server">
      <asp:ListItem>管理员</asp:ListItem>
      <asp:ListItem>超级管理员</asp:ListItem>
    </asp:DropDownList><br />
    <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
    <asp:Button ID="Button7" runat="server" Text="取消" OnClick="Button7_Click" />
  </div>
  <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="false" DataKeyNames="bh" OnRowDataBound="GridView1_RowDataBound">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:BoundField DataField="name" HeaderText="用户名" />
      <asp:BoundField DataField="quanxian" HeaderText="权限" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="admin_modi.aspx?bh={0}" />
      <asp:HyperLinkField Text="权限组" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="admin_quanxian_manage.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh,name" DataNavigateUrlFormatString="admin_del.aspx?bh={0}&amp;name={1}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select * from almetra_cms_admin order by bh" />
</form>
</body>
</html>
