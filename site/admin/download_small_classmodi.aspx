<%@ Page Language="C#" Inherits="admin_download_small_classmodi" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改二级下载分类</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="Label1" runat="server" /></p>
  原名称: <asp:TextBox ID="TextBox1" runat="server" /><br />
  编号: <asp:TextBox ID="TextBox3" runat="server" /><br />
  所属分类: <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="SqlDataSource1" DataTextField="chinesename" DataValueField="bh" /><br />
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select bh,chinesename from almetra_cms_download_class order by bh" />
  新名称: <asp:TextBox ID="TextBox2" runat="server" /><br />
  <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
</form>
</body>
</html>
