<%@ Page Language="C#" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["almetra_admin"] == null) { Response.Redirect("get_your_passport.aspx"); }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        new Privirix.SystemCms.caiji_system_api().caiji_add(TextBox1.Text, DropDownList1.SelectedValue, "", "", "", TextBox2.Text, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "");
        Response.Redirect("caiji_manage.aspx");
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>采集管理</title></head>
<body>
<form id="form1" runat="server">
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:BoundField DataField="cj_name" HeaderText="名称" />
      <asp:BoundField DataField="cj_url" HeaderText="地址" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="caiji_modi.aspx?bh={0}" />
      <asp:HyperLinkField Text="采集" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="caiji_go.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="caiji/del.aspx?bh={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select bh,cj_name,cj_url from almetra_cms_caiji order by bh" />
  添加规则:<br />
  名称: <asp:TextBox ID="TextBox1" runat="server" /><br />
  分类: <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="SqlDataSource2" DataTextField="chinesename" DataValueField="bh" /><br />
  列表地址: <asp:TextBox ID="TextBox2" runat="server" /><br />
  <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select bh,chinesename from almetra_cms_bigclass" />
  <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
</form>
</body>
</html>
