<%@ Page Language="C#" Inherits="cydavel_admin_news_manage" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>文章与分类</title></head>
<body>
<form id="form1" runat="server">
  <asp:Label ID="Label1" runat="server" />
  <asp:GridView ID="GridView1" runat="server" DataSourceID="SqlDataSource1" AutoGenerateColumns="False">
    <Columns>
      <asp:BoundField DataField="bh" HeaderText="编号" />
      <asp:HyperLinkField DataTextField="title" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="../{0}.aspx" HeaderText="标题" />
      <asp:BoundField DataField="time" HeaderText="时间" />
      <asp:HyperLinkField Text="修改" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="articles_modi.aspx?bh={0}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="articles_del.aspx?bh={0}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT * FROM [almetra_blog_news] WHERE [author] = @author AND [bigclassname] = @bigclassname ORDER BY bh DESC">
    <SelectParameters>
      <asp:CookieParameter Name="author" CookieName="almetra_blog_admin" />
      <asp:QueryStringParameter Name="bigclassname" QueryStringField="bigclassname" />
    </SelectParameters>
  </asp:SqlDataSource>
  <asp:GridView ID="GridView2" runat="server" DataSourceID="SqlDataSource2" AutoGenerateColumns="False" OnRowDataBound="GridView2_RowDataBound">
    <Columns>
      <asp:HyperLinkField DataTextField="chinesename" DataNavigateUrlFields="bh" DataNavigateUrlFormatString="news_manage.aspx?bigclassname={0}" HeaderText="分类" />
      <asp:BoundField DataField="bigclassname" HeaderText="英文名" />
      <asp:HyperLinkField Text="改名" DataNavigateUrlFields="bh,username" DataNavigateUrlFormatString="news_class_modi.aspx?bh={0}&type={1}" />
      <asp:HyperLinkField Text="删除" DataNavigateUrlFields="bh,bigclassname,username" DataNavigateUrlFormatString="news_manage.aspx?show=1&bh={0}&filename={1}&type={2}" />
    </Columns>
  </asp:GridView>
  <asp:SqlDataSource ID="SqlDataSource2" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>" SelectCommand="SELECT * FROM [almetra_blog_bigclassname] WHERE [username] = @username OR [username] = 'system' ORDER BY [bh]">
    <SelectParameters><asp:CookieParameter Name="username" CookieName="almetra_blog_admin" /></SelectParameters>
  </asp:SqlDataSource>
  <div id="help" runat="server">
    删除分类 <asp:Label ID="Label2" runat="server" /> <asp:Label ID="Label3" runat="server" /> <asp:Label ID="Label4" runat="server" />?
    <asp:Button ID="Button5" runat="server" Text="删除" OnClick="Button5_Click1" />
    <asp:Button ID="Button2" runat="server" Text="取消" OnClick="Button2_Click" />
  </div>
  分类名称: <asp:TextBox ID="TextBox1" runat="server" /> 英文名: <asp:TextBox ID="TextBox2" runat="server" />
  <asp:Button ID="Button1" runat="server" Text="添加分类" OnClick="Button1_Click" /><br />
  分类图片: <input id="myfile" type="file" runat="server" /> <asp:Button ID="Buttonx" runat="server" Text="上传" OnClick="Buttonx_Click" />
  <asp:TextBox ID="TextBox8" runat="server" />
</form>
</body>
</html>
