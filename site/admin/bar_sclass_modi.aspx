<%@ Page Language="C#" Inherits="Admin_bar_sclass_modi" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改小分类</title></head>
<body>
<form id="form1" runat="server">
  名称: <asp:TextBox ID="TextBox1" runat="server" />
  所属大分类: <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="SqlDataSource1" DataTextField="barclassname" DataValueField="bh" />
  <asp:TextBox ID="TextBox2" runat="server" Visible="false" />
  <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="SELECT bh, barclassname FROM almetra_bar_bigclass ORDER BY bh" />
</form>
</body>
</html>
