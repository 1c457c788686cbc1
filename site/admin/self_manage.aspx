<%@ Page Language="C#" Inherits="admin_selfhtml_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>首页模板</title></head>
<body>
<form id="form1" runat="server">
  首页模板 (template/template.aspx):<br />
  <textarea id="TextArea1" runat="server" rows="20" cols="100"></textarea><br />
  <asp:Button ID="Button1" runat="server" Text="保存模板" OnClick="Button1_Click" />
  <asp:LinkButton ID="LinkButton1" runat="server" Text="备份模板" OnClick="LinkButton1_Click" />
  <asp:LinkButton ID="LinkButton2" runat="server" Text="读取备份" OnClick="LinkButton2_Click" /><br />
  标签解析次数: <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>0</asp:ListItem><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem></asp:DropDownList>
  <asp:Button ID="Button2" runat="server" Text="生成首页" OnClick="Button2_Click" />
  <asp:Button ID="Button3" runat="server" Text="生成全部自定义页面" OnClick="Button3_Click" /><br />
  自定义页面 (<a href="admin_self_add.aspx">添加</a>):
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1" OnRowDataBound="GridView1_RowDataBound">
    <Columns>
      <asp:BoundField DataField="name" HeaderText="名称" />
      <asp:BoundField DataField="place" HeaderText="文件" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="self_modi.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh,place" DataNavigateUrlFormatString="self_del.aspx?bh={0}&amp;filename={1}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select bh,name,place from almetra_cms_example where bh>3" />
  专题 (<a href="zhuanti_add.aspx">添加</a>):
  <asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource2">
    <Columns>
      <asp:BoundField DataField="name" HeaderText="名称" />
      <asp:BoundField DataField="place" HeaderText="文件" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="zhuanti_modi.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh,place" DataNavigateUrlFormatString="zhuanti_del.aspx?bh={0}&amp;filename={1}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select bh,name,place from almetra_cms_zhuanti" />
</form>
</body>
</html>
