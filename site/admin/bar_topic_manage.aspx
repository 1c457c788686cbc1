<%@ Page Language="C#" Inherits="Admin_bar_topic_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>话题管理</title></head>
<body>
<form id="form1" runat="server">
  <a href="bar_manage.aspx">小组管理</a> 小组 <asp:Label ID="Label2" runat="server" />
  <div id="Div1" runat="server">
    标题: <asp:TextBox ID="TextBox1" runat="server" />
    <FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" />
    <asp:Label ID="Label1" runat="server" Visible="false" />
    <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Buttonsave_Click" />
    <asp:Button ID="Button4" runat="server" Text="取消" OnClick="Button4_Click" />
  </div>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1" AllowPaging="true" PageSize="20" OnRowDataBound="GridView1_RowDataBound">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:BoundField DataField="title" HeaderText="话题" />
      <asp:BoundField DataField="author" HeaderText="作者" />
      <asp:BoundField DataField="type" HeaderText="置顶" />
      <asp:HyperLinkField Text="置顶" DataNavigateUrlFields="bh,barid" DataNavigateUrlFormatString="bar_topic_manage.aspx?act=top&bh={0}&barid={1}" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh,barid" DataNavigateUrlFormatString="bar_topic_manage.aspx?act=modi&bh={0}&barid={1}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh,barid" DataNavigateUrlFormatString="bar_topic_manage.aspx?act=del&bh={0}&barid={1}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="SELECT * FROM almetra_bar_topic WHERE barid=@barid ORDER BY type DESC, bh DESC">
    <SelectParameters><asp:QueryStringParameter Name="barid" QueryStringField="barid" Type="Int32" /></SelectParameters>
  </asp:SqlDataSource>
</form>
</body>
</html>
