<%@ Page Language="C#" Inherits="admin_admin_quanxian_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>权限组</title></head>
<body>
<form id="form1" runat="server">
  管理员: <asp:Label ID="Label1" runat="server" /> 编号: <asp:Label ID="Label2" runat="server" /><br />
  禁止的页面组:<br />
  新闻: <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem Value="0">允许</asp:ListItem><asp:ListItem Value="1">禁止</asp:ListItem></asp:DropDownList><br />
  下载: <asp:DropDownList ID="DropDownList2" runat="server"><asp:ListItem Value="0">允许</asp:ListItem><asp:ListItem Value="1">禁止</asp:ListItem></asp:DropDownList><br />
  商品: <asp:DropDownList ID="DropDownList3" runat="server"><asp:ListItem Value="0">允许</asp:ListItem><asp:ListItem Value="1">禁止</asp:ListItem></asp:DropDownList><br />
  问答: <asp:DropDownList ID="DropDownList4" runat="server"><asp:ListItem Value="0">允许</asp:ListItem><asp:ListItem Value="1">禁止</asp:ListItem></asp:DropDownList><br />
  博客: <asp:DropDownList ID="DropDownList5" runat="server"><asp:ListItem Value="0">允许</asp:ListItem><asp:ListItem Value="1">禁止</asp:ListItem></asp:DropDownList><br />
  分类: <asp:DropDownList ID="DropDownList6" runat="server"><asp:ListItem Value="0">允许</asp:ListItem><asp:ListItem Value="1">禁止</asp:ListItem></asp:DropDownList><br />
  评论: <asp:DropDownList ID="DropDownList7" runat="server"><asp:ListItem Value="0">允许</asp:ListItem><asp:ListItem Value="1">禁止</asp:ListItem></asp:DropDownList><br />
  公告: <asp:DropDownList ID="DropDownList8" runat="server"><asp:ListItem Value="0">允许</asp:ListItem><asp:ListItem Value="1">禁止</asp:ListItem></asp:DropDownList><br />
  投票: <asp:DropDownList ID="DropDownList9" runat="server"><asp:ListItem Value="0">允许</asp:ListItem><asp:ListItem Value="1">禁止</asp:ListItem></asp:DropDownList><br />
  文件编辑: <asp:DropDownList ID="DropDownList10" runat="server"><asp:ListItem Value="0">允许</asp:ListItem><asp:ListItem Value="1">禁止</asp:ListItem></asp:DropDownList><br />
  <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
  <asp:Label ID="Label3" runat="server" />
</form>
</body>
</html>
