<%@ Page Language="C#" Inherits="admin_dclass_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>下载分类</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="Label1" runat="server" /></p>
  <h3>下载分类</h3>
  <asp:GridView ID="GridView2" runat="server" DataSourceID="SqlDataSource2" AutoGenerateColumns="false" OnRowDataBound="GridView2_RowDataBound">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:BoundField DataField="classname" HeaderText="文件夹名" />
      <asp:BoundField DataField="chinesename" HeaderText="分类名称" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="downloads_class_modi.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="downloads_class_del.aspx?bh={0}&filename={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select bh,classname,chinesename from almetra_cms_download_class order by bh" />
  文件夹名: <asp:TextBox ID="TextBox2" runat="server" /> 分类名称: <asp:TextBox ID="TextBox7" runat="server" />
  <asp:Button ID="Button2" runat="server" Text="添加分类" OnClick="Button2_Click" />
  <h3>二级分类</h3>
  <asp:GridView ID="GridView5" runat="server" DataSourceID="SqlDataSource5" AutoGenerateColumns="false">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:BoundField DataField="chinesename" HeaderText="所属分类" />
      <asp:BoundField DataField="smallclassname" HeaderText="文件夹名" />
      <asp:BoundField DataField="smallchinesename" HeaderText="分类名称" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="download_small_classmodi.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh,bigclassname" DataNavigateUrlFormatString="download_small_class_del.aspx?bigclassname={1}&smallclassname={0}&bh={0}" />
      <asp:HyperLinkField Text="生成" DataNavigateUrlFields="bh,bigclassname" DataNavigateUrlFormatString="download_small_class_fresh.aspx?bigclassname={1}&smallclassname={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource5" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select s.bh,s.smallclassname,s.bigclassname,s.smallchinesename,c.chinesename from almetra_cms_download_small_class s left join almetra_cms_download_class c on c.bh=s.bigclassname order by s.bh" />
  所属分类: <asp:DropDownList ID="DropDownList2" runat="server" DataSourceID="SqlDataSource6" DataTextField="chinesename" DataValueField="bh" />
  <asp:SqlDataSource ID="SqlDataSource6" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select bh,chinesename from almetra_cms_download_class order by bh" />
  文件夹名: <asp:TextBox ID="TextBox8" runat="server" /> 分类名称: <asp:TextBox ID="TextBox9" runat="server" />
  <asp:Button ID="Button5" runat="server" Text="添加二级分类" OnClick="Button5_Click" />
</form>
</body>
</html>
