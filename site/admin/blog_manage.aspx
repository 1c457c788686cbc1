<%@ Page Language="C#" Inherits="ASP.cydavel_admin_blog_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>博客管理</title></head>
<body>
<form id="form1" runat="server">
  <a href="blog_manage.aspx?bigclassname=all">全部文章</a> <a href="blog_manage.aspx?add=class">添加系统分类</a>
  <asp:Label ID="Label1" runat="server" />
  <div id="add_class" runat="server">
    分类名称: <asp:TextBox ID="TextBox1" runat="server" /> 英文名: <asp:TextBox ID="TextBox2" runat="server" />
    <asp:Button ID="Button1" runat="server" Text="添加" OnClick="Button1_Click" />
    <asp:Button ID="Button7" runat="server" Text="关闭" OnClick="Button7_Click" /><br />
    分类图片: <input id="myfile" type="file" runat="server" /> <asp:Button ID="Button2" runat="server" Text="上传" OnClick="Buttonx_Click" />
    <asp:TextBox ID="TextBox8" runat="server" />
  </div>
  搜索: <asp:TextBox ID="TextBox6" runat="server" />
  <asp:Button ID="Button3" runat="server" Text="标题" OnClick="Button3_Click" />
  <asp:Button ID="Button4" runat="server" Text="内容" OnClick="Button4_Click" />
  <asp:Button ID="Button5" runat="server" Text="编号" OnClick="Button5_Click" />
  <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="False" OnRowDataBound="GridView1_RowDataBound">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:HyperLinkField DataTextField="title" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="../blog/{0}.aspx" HeaderText="标题" />
      <asp:BoundField DataField="author" HeaderText="作者" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="articles_modi.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="admin_news_del.aspx?bh={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT * FROM [almetra_blog_news] WHERE [bigclassname] = @bigclassname ORDER BY bh DESC">
    <SelectParameters><asp:QueryStringParameter Name="bigclassname" QueryStringField="bigclassname" /></SelectParameters>
  </asp:SqlDataSource>
  <asp:GridView ID="GridView2" runat="server" DataSourceID="SqlDataSource2" AutoGenerateColumns="False">
    <Columns>
      <asp:HyperLinkField DataTextField="chinesename" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="blog_manage.aspx?bigclassname={0}" HeaderText="分类" />
      <asp:BoundField DataField="bigclassname" HeaderText="英文名" />
      <asp:BoundField DataField="username" HeaderText="所属" />
      <asp:HyperLinkField Text="改名" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="blog_class_modi.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh,bigclassname" DataNavigateUrlFormatString="blog_class_del.aspx?bh={0}&filename={1}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT * FROM [almetra_blog_bigclassname] ORDER BY [bh]" />
</form>
</body>
</html>
