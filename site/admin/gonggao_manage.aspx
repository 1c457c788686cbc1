<%@ Page Language="C#" Inherits="admin_gonggao_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>公告</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="false" OnRowDataBound="GridView1_RowDataBound">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:BoundField DataField="title" HeaderText="标题" />
      <asp:BoundField DataField="time" HeaderText="时间" />
      <asp:BoundField DataField="pic" HeaderText="图片" />
      <asp:BoundField DataField="url" HeaderText="链接" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="gonggao_modi.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="gonggao_del.aspx?bh={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select * from almetra_cms_gonggao order by bh desc" />
  标题: <asp:TextBox ID="TextBox1" runat="server" /><br />
  时间: <asp:TextBox ID="TextBox2" runat="server" /><br />
  图片: <input id="myfile" type="file" runat="server" /> <asp:Button ID="Button2" runat="server" Text="上传" OnClick="Button2_Click" /> <asp:Label ID="Label1" runat="server" /><br />
  图片地址: <asp:TextBox ID="TextBox4" runat="server" /><br />
  链接: <asp:TextBox ID="TextBox5" runat="server" /><br />
  内容: <asp:TextBox ID="TextBox3" runat="server" TextMode="MultiLine" Rows="6" /><br />
  <asp:Button ID="Button1" runat="server" Text="发布" OnClick="Button1_Click" />
</form>
</body>
</html>
