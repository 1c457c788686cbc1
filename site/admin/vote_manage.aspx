<%@ Page Language="C#" Inherits="admin_vote_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>投票</title></head>
<body>
<form id="form1" runat="server">
  <a href="vote_manage.aspx?type=new">新建投票</a>
  <asp:Label ID="Label1" runat="server" />
  <div id="add" runat="server">
    投票名称: <asp:TextBox ID="TextBox1" runat="server" /><br />
    类型: <asp:DropDownList ID="DropDownList1" runat="server">
      <asp:ListItem Value="0">单选</asp:ListItem>
      <asp:ListItem Value="1">多选</asp:ListItem>
    </asp:DropDownList><br />
    选项(一行一个): <asp:TextBox ID="TextBox2" runat="server" TextMode="MultiLine" Rows="6" /><br />
    <asp:Label ID="Label2" runat="server" />
    <asp:Label ID="Label3" runat="server" />
    <asp:Label ID="Label4" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="发布" OnClick="Button1_Click" />
    <asp:Button ID="Button2" runat="server" Text="修改" OnClick="Button2_Click" />
    <asp:Button ID="Button7" runat="server" Text="取消" OnClick="Button7_Click" />
  </div>
  <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="false" OnRowDataBound="GridView1_RowDataBound">
    <Columns>
      <asp:BoundField DataField="id" HeaderText="投票编号" />
      <asp:BoundField DataField="votename" HeaderText="投票名称" />
      <asp:BoundField DataField="bh" HeaderText="选项编号" />
      <asp:BoundField DataField="votecontent" HeaderText="选项" />
      <asp:BoundField DataField="votenum" HeaderText="票数" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="id" DataNavigateUrlFormatString="vote_manage.aspx?type=modi&amp;bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="id" DataNavigateUrlFormatString="vote_manage.aspx?type=del&amp;bh={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="select almetra_cms_votecontent.id,almetra_cms_vote.votename,almetra_cms_votecontent.bh,almetra_cms_votecontent.votecontent,almetra_cms_votecontent.votenum from almetra_cms_vote,almetra_cms_votecontent where almetra_cms_votecontent.id=almetra_cms_vote.bh order by almetra_cms_votecontent.id desc,almetra_cms_votecontent.bh" />
</form>
</body>
</html>
