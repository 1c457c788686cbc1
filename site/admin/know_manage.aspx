<%@ Page Language="C#" Inherits="admin_know_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>知道管理</title></head>
<body>
<form id="form1" runat="server">
  <asp:TextBox ID="TextBox6" runat="server" />
  <asp:Button ID="Button3" runat="server" Text="搜索标题" OnClick="Button3_Click" />
  <asp:Button ID="Button4" runat="server" Text="搜索内容" OnClick="Button4_Click" />
  <asp:Button ID="Button5" runat="server" Text="搜索编号" OnClick="Button5_Click" />
  <asp:Button ID="Button1" runat="server" Text="过期未解决的问题" OnClick="Button1_Click" />
  <asp:Button ID="Button2" runat="server" Text="全部问题" OnClick="Button2_Click" />
  <asp:Label ID="Label1" runat="server" ForeColor="Red" />
  <a href="know_template_fresh.aspx">重新生成问题页</a> <a href="know_class_manage.aspx">分类管理</a> <a href="know_answer_manage.aspx">回答管理</a>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1" AllowPaging="true" PageSize="20">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:HyperLinkField DataTextField="title" HeaderText="标题" DataNavigateUrlFields="bigclassname,smallclassname,bh" DataNavigateUrlFormatString="../question/{0}/{1}/{2}.aspx" />
      <asp:BoundField DataField="username" HeaderText="提问者" />
      <asp:BoundField DataField="money" HeaderText="悬赏" />
      <asp:BoundField DataField="type" HeaderText="状态" />
      <asp:BoundField DataField="time" HeaderText="时间" />
      <asp:HyperLinkField Text="回答" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="know_news_check.aspx?bh={0}" />
      <asp:HyperLinkField Text="扣分" DataNavigateUrlFields="username,bh" DataNavigateUrlFormatString="del_money.aspx?username={0}&bh={1}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh,bigclassname,smallclassname" DataNavigateUrlFormatString="know_news_del.aspx?bh={0}&bc={1}&sc={2}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="SELECT * FROM [almetra_ask_news] ORDER BY [bh] DESC" />
</form>
</body>
</html>
