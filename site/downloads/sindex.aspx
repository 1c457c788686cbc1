<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>下载二级分类</title></head>
<body>
<form id="form1" runat="server">
  <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="false">
    <Columns>
      <asp:HyperLinkField DataTextField="name" HeaderText="名称" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="/ds{0}.aspx" />
      <asp:BoundField DataField="zhaiyao" HeaderText="摘要" />
      <asp:BoundField DataField="time" HeaderText="时间" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select bh,name,zhaiyao,time from almetra_cms_downloads where smallclassname=@id order by bh desc">
    <SelectParameters><asp:QueryStringParameter Name="id" QueryStringField="id" Type="Int32" DefaultValue="0" /></SelectParameters>
  </asp:SqlDataSource>
</form>
</body>
</html>
