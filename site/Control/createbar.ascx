<%@ Control Language="C#" Inherits="Control_createbar" %>
<p>小组名称: <asp:TextBox ID="TextBox1" runat="server" /> 第 <asp:Label ID="Label4" runat="server" /> 个小组
  <asp:Label ID="Label1" runat="server" Visible="false" /></p>
<p>分类: <asp:DropDownList ID="DropDownList1" runat="server" AutoPostBack="true" DataSourceID="SqlDataSource1" DataTextField="barclassname" DataValueField="bh" />
  <asp:DropDownList ID="DropDownList2" runat="server" DataSourceID="SqlDataSource2" DataTextField="barname" DataValueField="bh" /></p>
<p>创建者: <asp:TextBox ID="TextBox2" runat="server" ReadOnly="true" /></p>
<p>图片: <input type="file" id="myfile" runat="server" /> <asp:Button ID="Button3" runat="server" Text="上传" OnClick="Button3_Click" />
  <asp:TextBox ID="TextBox8" runat="server" ReadOnly="true" /></p>
<p>介绍: <asp:TextBox ID="TextBox3" runat="server" TextMode="MultiLine" /></p>
<asp:Button ID="Button1" runat="server" Text="创建小组" OnClick="Button1_Click" />
<asp:Label ID="Label3" runat="server" ForeColor="Red" />
<asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
  SelectCommand="SELECT bh, barclassname FROM almetra_bar_bigclass ORDER BY bh" />
<asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
  SelectCommand="SELECT bh, barname FROM almetra_bar_smallclass WHERE barbiclassid=@bid ORDER BY bh">
  <SelectParameters><asp:ControlParameter Name="bid" ControlID="DropDownList1" PropertyName="SelectedValue" Type="Int32" /></SelectParameters>
</asp:SqlDataSource>
