<%@ Page Language="C#" Inherits="admin_know_class_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>知道分类管理</title></head>
<body>
<form id="form1" runat="server">
  <asp:Label ID="Label1" runat="server" ForeColor="Red" />
  <p>大分类 文件夹名: <asp:TextBox ID="TextBox1" runat="server" /> 中文名: <asp:TextBox ID="TextBox3" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="添加大分类" OnClick="Button1_Click" /></p>
  <p>所属大分类: <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="SqlDataSource3" DataTextField="chinesename" DataValueField="bigclassname" />
    小分类 文件夹名: <asp:TextBox ID="TextBox2" runat="server" /> 中文名: <asp:TextBox ID="TextBox4" runat="server" />
    <asp:Button ID="Button2" runat="server" Text="添加小分类" OnClick="Button2_Click" /></p>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:BoundField DataField="bigclassname" HeaderText="文件夹" />
      <asp:BoundField DataField="chinesename" HeaderText="名称" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="know_class_modi.aspx?type=b&bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh,bigclassname" DataNavigateUrlFormatString="know_class_manage.aspx?type=bigclassname&bh={0}&bigclassname={1}" />
    </Columns>
  </asp:GridView>
  <asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource2">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:BoundField DataField="bigclassname" HeaderText="大分类" />
      <asp:BoundField DataField="smallclassname" HeaderText="文件夹" />
      <asp:BoundField DataField="smallchinesename" HeaderText="名称" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="know_class_modi.aspx?type=s&bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh,bigclassname,smallclassname" DataNavigateUrlFormatString="know_class_manage.aspx?type=smallclassname&bh={0}&bigclassname={1}&smallclassname={2}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="SELECT * FROM almetra_ask_bigclassname ORDER BY bh" />
  <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="SELECT * FROM almetra_ask_smallclassname ORDER BY bh" />
  <asp:SqlDataSource ID="SqlDataSource3" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="SELECT bigclassname, chinesename FROM almetra_ask_bigclassname ORDER BY bh" />
</form>
</body>
</html>
