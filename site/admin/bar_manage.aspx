<%@ Page Language="C#" Inherits="Admin_bar_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>小组管理</title></head>
<body>
<form id="form1" runat="server">
  <a href="bar_class_manage.aspx">小组分类</a>
  <div id="Div1" runat="server">
    名称: <asp:TextBox ID="TextBox1" runat="server" />
    介绍: <asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" />
    图片: <asp:TextBox ID="TextBox3" runat="server" />
    <asp:Label ID="Label1" runat="server" Visible="false" />
    <asp:Button ID="Buttonsave" runat="server" Text="保存" OnClick="Buttonsave_Click" />
    <asp:Button ID="Button4" runat="server" Text="取消" OnClick="Button4_Click" />
  </div>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1" AllowPaging="true" PageSize="20" OnRowDataBound="GridView1_RowDataBound">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:HyperLinkField DataTextField="barname" HeaderText="小组" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="bar_topic_manage.aspx?barid={0}" />
      <asp:BoundField DataField="baruser" HeaderText="创建者" />
      <asp:BoundField DataField="bartime" HeaderText="时间" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="bar_manage.aspx?act=modi&bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="bar_manage.aspx?act=del&bh={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="SELECT * FROM almetra_bar_information ORDER BY bh DESC" />
</form>
</body>
</html>
