<%@ Page Language="C#" Inherits="Admin_file_editor" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>文件编辑</title></head>
<body>
<form id="form1" runat="server">
  当前目录: <asp:Label ID="Label4" runat="server" Text="../" /> 文件夹: <asp:Label ID="Label1" runat="server" /> 文件: <asp:Label ID="Label2" runat="server" /> 选中: <asp:Label ID="Label3" runat="server" /><br />
  <asp:ListBox ID="ListBox1" runat="server" Rows="15" OnSelectedIndexChanged="ListBox1_SelectedIndexChanged" /><br />
  <asp:Button ID="Button1" runat="server" Text="打开" OnClick="Button1_Click" />
  <asp:Button ID="Button2" runat="server" Text="上一级" Visible="false" OnClick="Button2_Click" />
  <asp:Button ID="Button6" runat="server" Text="新建文件夹" OnClick="Button6_Click" />
  <asp:Button ID="Button9" runat="server" Text="删除文件夹" OnClick="Button9_Click" />
  <asp:Label ID="Label7" runat="server" />
  <div id="Div2" runat="server">
    文件夹名称: <asp:TextBox ID="TextBox2" runat="server" />
    <asp:Button ID="Button8" runat="server" Text="创建" OnClick="Button8_Click" />
  </div>
  <div id="Div1" runat="server">已保存: <asp:Label ID="Label6" runat="server" /></div>
  文件: <asp:Label ID="Label5" runat="server" /><br />
  <asp:TextBox ID="TextBox1" runat="server" TextMode="MultiLine" Rows="25" Columns="100" /><br />
  <asp:Button ID="Button3" runat="server" Text="保存" Visible="false" OnClick="Button3_Click" />
  <asp:Button ID="Button4" runat="server" Text="删除文件" Visible="false" OnClick="Button4_Click" />
  <asp:Button ID="Button5" runat="server" Text="编辑完毕" Visible="false" OnClick="Buttonx_Click" />
</form>
</body>
</html>
