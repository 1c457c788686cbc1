<%@ Page Language="C#" Inherits="admin_news_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>新闻管理</title></head>
<body>
<form id="form1" runat="server">
  <div id="help" runat="server">
    有会员投稿的新闻等待审核: <a href="check_user_news.aspx">审核</a>
    <asp:Button ID="Button6" runat="server" Text="关闭" OnClick="Button6_Click" />
  </div>
  <div id="Div1" runat="server">
    全部点击: <asp:Label ID="Label2" runat="server" /> 本类点击: <asp:Label ID="Label3" runat="server" /> 比例: <asp:Label ID="Label4" runat="server" />
    <asp:Button ID="Button4" runat="server" Text="关闭" OnClick="Button4_Click" />
  </div>
  <a href="news_add.aspx">添加新闻</a>
  <asp:TextBox ID="TextBox1" runat="server" />
  <asp:Button ID="Button1" runat="server" Text="搜索标题" OnClick="Button1_Click" />
  <asp:Button ID="Button2" runat="server" Text="搜索内容" OnClick="Button2_Click" />
  <asp:Button ID="Button3" runat="server" Text="搜索编号" OnClick="Button3_Click" />
  <asp:Label ID="Label1" runat="server" />
  <asp:GridView ID="GridView2" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource2">
    <Columns>
      <asp:BoundField DataField="chinesename" HeaderText="分类" />
      <asp:HyperLinkField Text="新闻" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="news_manage.aspx?bigclassname={0}" />
      <asp:HyperLinkField Text="点击统计" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="news_manage.aspx?bcn={0}&type=count" />
    </Columns>
  </asp:GridView>
  <asp:GridView ID="GridView1" runat="server" AutoGenerateColumns="false" DataSourceID="SqlDataSource1" AllowPaging="true" PageSize="30" OnRowDataBound="GridView1_RowDataBound">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:BoundField DataField="title" HeaderText="标题" />
      <asp:BoundField DataField="author" HeaderText="作者" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="news_modi.aspx?bh={0}" />
      <asp:HyperLinkField Text="评论" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="news_check.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh,bigclassname,sc" DataNavigateUrlFormatString="news_del.aspx?bh={0}&bigclassname={1}&smallclassname={2}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" CancelSelectOnNullParameter="false"
    SelectCommand="SELECT bh, title, author, bigclassname, nullif(smallclass, 0) AS sc FROM almetra_cms_news WHERE usertete &lt;&gt; 'users' AND (@bigclassname IS NULL OR bigclassname = @bigclassname) ORDER BY bh DESC">
    <SelectParameters><asp:QueryStringParameter Name="bigclassname" QueryStringField="bigclassname" /></SelectParameters>
  </asp:SqlDataSource>
  <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT bh, chinesename FROM almetra_cms_bigclass ORDER BY bh" />
</form>
</body>
</html>
