<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null) { Response.Redirect("get_your_passport.aspx"); }
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>会员管理</title></head>
<body>
<form id="form1" runat="server">
  <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="false">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:BoundField DataField="name" HeaderText="用户名" />
      <asp:BoundField DataField="username" HeaderText="昵称" />
      <asp:BoundField DataField="money" HeaderText="积分" />
      <asp:HyperLinkField Text="查看" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="resign_user_check.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh,name" DataNavigateUrlFormatString="resign_del.aspx?bh={0}&amp;username={1}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="select bh,name,username,money from almetra_cms_usertete order by bh desc" />
</form>
</body>
</html>
