<%@ Page Language="C#" Inherits="System.Web.UI.Page" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>E_title</title></head>
<body>
  <h2>E_title</h2>
  <p>悬赏: E_money | 分类: E_bc / E_sc | 提问者: E_user | 时间: E_now | 编号: E_num</p>
  <div>E_content</div>
  <h4>回答</h4>
  <asp:Repeater ID="Repeater1" runat="server" DataSourceID="SqlDataSource1">
    <ItemTemplate><div><img src="<%# Eval("pic") %>" alt="" /> <%# Eval("name") %> (<%# Eval("time") %>): <%# Eval("content") %>
      <a href="/zhidao/over.aspx?id=E_num&amp;username=<%# Server.UrlEncode(Eval("name").ToString()) %>&amp;money=E_money">采纳为最佳答案</a></div></ItemTemplate>
  </asp:Repeater>
  <asp:SqlDataSource ID="SqlDataSource1" runat="server" ConnectionString="<%$ ConnectionStrings:privirix %>"
    SelectCommand="select * from almetra_ask_reply where id=E_num order by bh" />
  <form action="/know_reply.aspx?bh=E_num" method="post">
    <input type="hidden" name="Hidden1" value="/question/E_bc/E_sc/E_num.aspx" />
    <p>名字: <input type="text" name="Text1" /></p>
    <p><textarea name="TextArea1" rows="5" cols="50"></textarea></p>
    <input type="submit" value="回答" />
  </form>
</body>
</html>
