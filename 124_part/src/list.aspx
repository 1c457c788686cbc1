<%@ Page language="c#" CodeFile="list.aspx.cs" Inherits="admin_admin_list" %>
<html>
<head runat="server">
  <title></title>
</head>
<body>
  <form id="form1" runat="server">
    <asp:TreeView ID="TreeView1" runat="server">
    </asp:TreeView>
  </form>
</body>
</html>
