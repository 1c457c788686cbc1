<%@ Page Language="C#" Inherits="admin_template_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>模板管理</title><link id="Link1" runat="server" rel="stylesheet" /></head>
<body>
<form id="form1" runat="server">
  <div id="help" runat="server">
    模板中可用 E_title, E_now, E_fenlei, E_content, E_num, E_author 等标签.
    <asp:Button ID="Button10" runat="server" Text="关闭帮助" OnClick="Button10_Click" />
  </div>
  新闻模板:<br />
  <textarea id="TextArea1" runat="server" rows="10" cols="80"></textarea><br />
  <asp:Button ID="Button1" runat="server" Text="保存新闻模板" OnClick="Button1_Click" />
  <asp:Button ID="Button4" runat="server" Text="生成新闻分类文件夹" OnClick="Button4_Click" />
  <asp:Button ID="Button5" runat="server" Text="生成全部新闻" OnClick="Button5_Click" /><br />
  下载模板:<br />
  <textarea id="Textarea2" runat="server" rows="10" cols="80"></textarea><br />
  <asp:Button ID="Button2" runat="server" Text="保存下载模板" OnClick="Button2_Click" />
  <asp:Button ID="Button6" runat="server" Text="生成下载分类文件夹" OnClick="Button6_Click" />
  <asp:Button ID="Button7" runat="server" Text="生成全部下载" OnClick="Button7_Click" /><br />
  商城模板:<br />
  <textarea id="Textarea3" runat="server" rows="10" cols="80"></textarea><br />
  <asp:Button ID="Button3" runat="server" Text="保存商城模板" OnClick="Button3_Click" />
  <asp:Button ID="Button8" runat="server" Text="生成商城分类文件夹" OnClick="Button8_Click" />
  <asp:Button ID="Button9" runat="server" Text="生成全部商品" OnClick="Button9_Click" />
</form>
</body>
</html>
