<%@ Page Language="C#" Inherits="admin_news_modi" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>修改新闻</title></head>
<body>
<form id="form1" runat="server">
  <asp:Label ID="Label1" runat="server" /><br />
  编号: <asp:TextBox ID="TextBox10" runat="server" ReadOnly="true" /><br />
  标题: <asp:TextBox ID="TextBox1" runat="server" /> 颜色:
  <asp:DropDownList ID="DropDownList2" runat="server">
    <asp:ListItem>无</asp:ListItem><asp:ListItem>red</asp:ListItem><asp:ListItem>blue</asp:ListItem><asp:ListItem>green</asp:ListItem>
  </asp:DropDownList><br />
  分类: <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" DataSourceID="SqlDataSource1" DataTextField="chinesename" DataValueField="bh" />
  二级分类: <asp:DropDownList ID="DropDownList3" runat="server" DataSourceID="SqlDataSource2" DataTextField="smallchinesename" DataValueField="bh" />
  <asp:DropDownList ID="DropDownList4" runat="server">
    <asp:ListItem Value="0">不用二级分类</asp:ListItem><asp:ListItem Value="1">用二级分类</asp:ListItem>
  </asp:DropDownList><br />
  置顶: <asp:DropDownList ID="DropDownList5" runat="server">
    <asp:ListItem Value="0">否</asp:ListItem><asp:ListItem Value="1">是</asp:ListItem>
  </asp:DropDownList><br />
  转向地址: <asp:TextBox ID="TextBox2" runat="server" /><br />
  作者: <asp:TextBox ID="TextBox3" runat="server" /> 时间: <asp:TextBox ID="TextBox4" runat="server" /><br />
  标签: <asp:TextBox ID="TextBox5" runat="server" /> 相关: <asp:TextBox ID="TextBox6" runat="server" /> 信息: <asp:TextBox ID="TextBox7" runat="server" /><br />
  图片: <asp:TextBox ID="TextBox8" runat="server" /> 分类: <asp:TextBox ID="TextBox11" runat="server" ReadOnly="true" /><br />
  摘要: <asp:TextBox ID="TextBox9" runat="server" TextMode="MultiLine" /><br />
  <FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" /><br />
  <asp:TextBox ID="TextBox12" runat="server" Visible="false" /><asp:TextBox ID="TextBox13" runat="server" Visible="false" />
  <asp:Button ID="Button1" runat="server" Text="修改" OnClick="Button1_Click" />
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT bh, chinesename FROM almetra_cms_bigclass ORDER BY bh" />
  <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT bh, smallchinesename FROM almetra_cms_smallclass WHERE bigclassname = @bigclassname ORDER BY bh">
    <SelectParameters><asp:ControlParameter Name="bigclassname" ControlID="DropDownList1" PropertyName="SelectedValue" /></SelectParameters>
  </asp:SqlDataSource>
</form>
</body>
</html>
