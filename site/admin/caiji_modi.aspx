<%@ Page Language="C#" Inherits="admin_get_feed" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改采集规则</title></head>
<body>
<form id="form1" runat="server">
  规则编号: <asp:Label ID="Label1" runat="server" /><br />
  名称: <asp:TextBox ID="TextBox12" runat="server" /><br />
  分类: <asp:DropDownList ID="DropDownList2" runat="server" DataSourceID="SqlDataSource1" DataTextField="chinesename" DataValueField="bh" />
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select bh,chinesename from almetra_cms_bigclass" />
  存放: <asp:DropDownList ID="DropDownList4" runat="server"><asp:ListItem Value="0">大类</asp:ListItem><asp:ListItem Value="1">小类</asp:ListItem></asp:DropDownList><br />
  来源: <asp:TextBox ID="TextBox13" runat="server" /><br />
  采集条数: <asp:DropDownList ID="DropDownList5" runat="server"><asp:ListItem>1</asp:ListItem><asp:ListItem>2</asp:ListItem><asp:ListItem>3</asp:ListItem><asp:ListItem>5</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem></asp:DropDownList>
  编码: <asp:DropDownList ID="DropDownList1" runat="server"><asp:ListItem>utf-8</asp:ListItem><asp:ListItem>gb2312</asp:ListItem></asp:DropDownList><br />
  列表地址: <asp:TextBox ID="TextBox14" runat="server" /><br />
  列表开始: <asp:TextBox ID="TextBox15" runat="server" /> 结束: <asp:TextBox ID="TextBox16" runat="server" />
  <asp:Button ID="Button6" runat="server" Text="测试列表" OnClick="Button6_Click" /><br />
  链接开始: <asp:TextBox ID="TextBox17" runat="server" /> 结束: <asp:TextBox ID="TextBox18" runat="server" />
  <asp:Button ID="Button7" runat="server" Text="取链接" OnClick="Button7_Click" /><br />
  链接前缀: <asp:TextBox ID="TextBox20" runat="server" /><br />
  列表内容: <asp:TextBox ID="TextBox19" runat="server" TextMode="MultiLine" Rows="5" /><br />
  文章地址: <asp:TextBox ID="TextBox9" runat="server" /><br />
  标题开始: <asp:TextBox ID="TextBox1" runat="server" /> 结束: <asp:TextBox ID="TextBox2" runat="server" />
  <asp:Button ID="Button2" runat="server" Text="测试" OnClick="Button2_Click" /><br />
  作者开始: <asp:TextBox ID="TextBox3" runat="server" /> 结束: <asp:TextBox ID="TextBox4" runat="server" />
  <asp:Button ID="Button3" runat="server" Text="测试" OnClick="Button3_Click" /><br />
  时间开始: <asp:TextBox ID="TextBox5" runat="server" /> 结束: <asp:TextBox ID="TextBox6" runat="server" />
  <asp:Button ID="Button4" runat="server" Text="测试" OnClick="Button4_Click" /><br />
  内容开始: <asp:TextBox ID="TextBox7" runat="server" /> 结束: <asp:TextBox ID="TextBox8" runat="server" />
  <asp:Button ID="Button5" runat="server" Text="测试" OnClick="Button5_Click" /><br />
  结果: <asp:TextBox ID="TextBox10" runat="server" TextMode="MultiLine" Rows="5" /><br />
  <asp:Button ID="Button1" runat="server" Text="保存" OnClick="Button1_Click" />
</form>
</body>
</html>
