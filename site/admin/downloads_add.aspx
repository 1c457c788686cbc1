<%@ Page Language="C#" Inherits="admin_downloads_add" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>添加下载</title></head>
<body>
<form id="form1" runat="server" enctype="multipart/form-data">
  <p><asp:Label ID="Label1" runat="server" /></p>
  名称: <asp:TextBox ID="TextBox1" runat="server" /><br />
  分类: <asp:DropDownList ID="DropDownList1" runat="server" DataSourceID="SqlDataSource1" DataTextField="chinesename" DataValueField="bh" AutoPostBack="true" />
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select bh,chinesename from almetra_cms_download_class order by bh" />
  二级分类: <asp:DropDownList ID="DropDownList3" runat="server"><asp:ListItem Value="0">无</asp:ListItem><asp:ListItem Value="1">有</asp:ListItem></asp:DropDownList>
  <asp:DropDownList ID="DropDownList2" runat="server" DataSourceID="SqlDataSource2" DataTextField="smallchinesename" DataValueField="bh" />
  <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select bh,smallchinesename from almetra_cms_download_small_class where bigclassname=@bigclassname order by bh">
    <SelectParameters><asp:ControlParameter Name="bigclassname" ControlID="DropDownList1" PropertyName="SelectedValue" Type="Int32" DefaultValue="0" /></SelectParameters>
  </asp:SqlDataSource><br />
  图片: <asp:TextBox ID="TextBox2" runat="server" /><br />
  授权: <asp:TextBox ID="TextBox3" runat="server" /><br />
  开发商: <asp:TextBox ID="TextBox4" runat="server" /><br />
  时间: <asp:TextBox ID="TextBox5" runat="server" /><br />
  类型: <asp:TextBox ID="TextBox6" runat="server" /><br />
  等级: <asp:TextBox ID="TextBox7" runat="server" /><br />
  下载地址: <asp:TextBox ID="TextBox8" runat="server" />
  <input type="file" id="myfile" runat="server" /> <asp:Button ID="Button2" runat="server" Text="上传" OnClick="Button2_Click" /><br />
  摘要: <asp:TextBox ID="TextBox9" runat="server" TextMode="MultiLine" /><br />
  <FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" />
  <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
</form>
</body>
</html>
