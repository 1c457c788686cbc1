<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null) { Response.Redirect("get_your_passport.aspx"); }
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>下载管理</title></head>
<body>
<form id="form1" runat="server">
  <a href="downloads_add.aspx">添加下载</a>
  <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="false">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:BoundField DataField="name" HeaderText="名称" />
      <asp:BoundField DataField="time" HeaderText="时间" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="downloads_modi.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh,bigclassname,smallclassname" DataNavigateUrlFormatString="downloads_del.aspx?bh={0}&bigclassname={1}&smallclassname={2}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select bh,name,time,bigclassname,nullif(smallclassname,0) as smallclassname from almetra_cms_downloads order by bh desc" />
</form>
</body>
</html>
