<%@ Page Language="C#" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null) { Response.Redirect("get_your_passport.aspx"); }
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>数据模板</title></head>
<body>
<form id="form1" runat="server">
  <a href="template_self_add.aspx">添加数据模板</a>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:BoundField DataField="name" HeaderText="名称" />
      <asp:BoundField DataField="tag" HeaderText="标签" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="template_self_modi.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="template_self_del.aspx?bh={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select bh,name,tag from almetra_cms_template order by bh" />
</form>
</body>
</html>
