<%@ Page Language="C#" Inherits="zhidao_askmore" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>提问</title></head>
<body>
<form id="form1" runat="server">
  <p><asp:Label ID="Label2" runat="server" /></p>
  <p>标题: <asp:TextBox ID="TextBox1" runat="server" /></p>
  <p>内容: <asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" /></p>
  <p>悬赏: <asp:DropDownList ID="DropDownList1" runat="server">
      <asp:ListItem>5</asp:ListItem><asp:ListItem>10</asp:ListItem><asp:ListItem>20</asp:ListItem>
      <asp:ListItem>50</asp:ListItem><asp:ListItem>100</asp:ListItem><asp:ListItem>200</asp:ListItem>
    </asp:DropDownList></p>
  <p>分类: <asp:DropDownList ID="DropDownList2" runat="server" AutoPostBack="true" DataSourceID="SqlDataSource1" DataTextField="chinesename" DataValueField="bigclassname" />
    <asp:DropDownList ID="DropDownList3" runat="server" DataSourceID="SqlDataSource2" DataTextField="smallchinesename" DataValueField="smallclassname" /></p>
  <p>提问者: <asp:TextBox ID="TextBox3" runat="server" ReadOnly="true" />
    <asp:TextBox ID="TextBox4" runat="server" Text="0" Visible="false" /></p>
  <asp:Button ID="Button1" runat="server" Text="提问" OnClick="Button1_Click" />
  <asp:Label ID="Label3" runat="server" ForeColor="Red" />
  <h4>相似的问题</h4>
  <asp:Label ID="Label1" runat="server" />
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="SELECT bigclassname, chinesename FROM almetra_ask_bigclassname ORDER BY bh" />
  <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="SELECT smallclassname, smallchinesename FROM almetra_ask_smallclassname WHERE bigclassname=@bigclassname ORDER BY bh">
    <SelectParameters><asp:ControlParameter Name="bigclassname" ControlID="DropDownList2" PropertyName="SelectedValue" /></SelectParameters>
  </asp:SqlDataSource>
</form>
</body>
</html>
