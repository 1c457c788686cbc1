<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null) { Response.Redirect("get_your_passport.aspx"); }
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>回答管理</title></head>
<body>
<form id="form1" runat="server">
  <a href="know_manage.aspx">问题管理</a>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1" AllowPaging="true" PageSize="20" EmptyDataText="没有回答">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:BoundField DataField="id" HeaderText="问题编号" />
      <asp:BoundField DataField="name" HeaderText="回答者" />
      <asp:BoundField DataField="content" HeaderText="内容" HtmlEncode="false" />
      <asp:BoundField DataField="time" HeaderText="时间" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="know_reply_del.aspx?bh={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="SELECT * FROM almetra_ask_reply ORDER BY bh DESC" />
</form>
</body>
</html>
