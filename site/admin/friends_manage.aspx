<%@ Page Language="C#" Inherits="admin_friends_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>友情链接</title></head>
<body>
<form id="form1" runat="server">
  <a href="friends_manage.aspx?add=addfriend">添加友情链接</a>
  <asp:Label ID="Label1" runat="server" />
  <div id="add" runat="server">
    名称: <asp:TextBox ID="TextBox1" runat="server" /><br />
    说明: <asp:TextBox ID="TextBox2" runat="server" /><br />
    地址: <asp:TextBox ID="TextBox3" runat="server" /><br />
    图标: <asp:TextBox ID="TextBox4" runat="server" /><br />
    <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
    <asp:Button ID="Button7" runat="server" Text="取消" OnClick="Button7_Click" />
  </div>
  <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="false" OnRowDataBound="GridView1_RowDataBound">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:BoundField DataField="lianjie_name" HeaderText="名称" />
      <asp:BoundField DataField="lianjie_infor" HeaderText="说明" />
      <asp:BoundField DataField="lianjie_url" HeaderText="地址" />
      <asp:BoundField DataField="lianjie_pic" HeaderText="图标" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="friends_modi.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="friends_del.aspx?bh={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select * from almetra_cms_friends order by bh desc" />
</form>
</body>
</html>
