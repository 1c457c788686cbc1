<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null) { Response.Redirect("get_your_passport.aspx"); }
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>评论管理</title></head>
<body>
<form id="form1" runat="server">
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1" AllowPaging="true" PageSize="30">
    <Columns>
      <asp:BoundField DataField="name" HeaderText="名字" />
      <asp:BoundField DataField="content" HeaderText="评论" HtmlEncode="false" />
      <asp:HyperLinkField Text="文章" DataNavigateUrlFields="id" DataNavigateUrlFormatString="../articls/news.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="guestbook_del.aspx?bh={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT * FROM almetra_cms_gbook ORDER BY bh DESC" />
</form>
</body>
</html>
