<%@ Page Language="C#" Inherits="admin_admin_list" %>
<!DOCTYPE html>
<html>
<head runat="server">
  <meta charset="utf-8" />
  <title>菜单</title>
</head>
<body>
  <form id="form1" runat="server">
    <asp:TreeView ID="TreeView1" runat="server" Target="main">
      <Nodes>
        <asp:TreeNode Text="系统" SelectAction="Expand">
          <asp:TreeNode Text="管理首页" NavigateUrl="admin_center.aspx" />
          <asp:TreeNode Text="管理员" NavigateUrl="admin_manage.aspx" />
          <asp:TreeNode Text="操作日志" NavigateUrl="diary_manage.aspx" />
          <asp:TreeNode Text="快捷方式" NavigateUrl="system_manage.aspx" />
          <asp:TreeNode Text="数据库备份" NavigateUrl="sql_manage.aspx" />
          <asp:TreeNode Text="文件编辑" NavigateUrl="file_editor.aspx" />
        </asp:TreeNode>
        <asp:TreeNode Text="新闻" SelectAction="Expand">
          <asp:TreeNode Text="新闻管理" NavigateUrl="news_manage.aspx" />
          <asp:TreeNode Text="添加新闻" NavigateUrl="news_add.aspx" />
          <asp:TreeNode Text="新闻分类" NavigateUrl="class_manage.aspx" />
          <asp:TreeNode Text="审核会员新闻" NavigateUrl="check_user_news.aspx" />
          <asp:TreeNode Text="评论管理" NavigateUrl="guestbook_manage.aspx" />
        </asp:TreeNode>
        <asp:TreeNode Text="下载" SelectAction="Expand">
          <asp:TreeNode Text="下载管理" NavigateUrl="downloads_manage.aspx" />
          <asp:TreeNode Text="添加下载" NavigateUrl="downloads_add.aspx" />
          <asp:TreeNode Text="下载分类" NavigateUrl="dclass_manage.aspx" />
        </asp:TreeNode>
        <asp:TreeNode Text="友情链接/公告/投票" SelectAction="Expand">
          <asp:TreeNode Text="友情链接" NavigateUrl="friends_manage.aspx" />
          <asp:TreeNode Text="公告" NavigateUrl="gonggao_manage.aspx" />
          <asp:TreeNode Text="投票" NavigateUrl="vote_manage.aspx" />
        </asp:TreeNode>
        <asp:TreeNode Text="采集/模板" SelectAction="Expand">
          <asp:TreeNode Text="采集" NavigateUrl="caiji_manage.aspx" />
          <asp:TreeNode Text="模板" NavigateUrl="template_manage.aspx" />
          <asp:TreeNode Text="首页模板" NavigateUrl="self_manage.aspx" />
          <asp:TreeNode Text="自定义页面" NavigateUrl="admin_self_add.aspx" />
          <asp:TreeNode Text="专题" NavigateUrl="zhuanti_add.aspx" />
          <asp:TreeNode Text="数据模板" NavigateUrl="template_self.aspx" />
        </asp:TreeNode>
        <asp:TreeNode Text="会员" SelectAction="Expand">
          <asp:TreeNode Text="会员管理" NavigateUrl="resign_user_check.aspx" />
        </asp:TreeNode>
        <asp:TreeNode Text="博客" SelectAction="Expand">
          <asp:TreeNode Text="博客管理" NavigateUrl="blog_manage.aspx" />
          <asp:TreeNode Text="开通博客" NavigateUrl="blog_add.aspx" />
          <asp:TreeNode Text="博客模板" NavigateUrl="blog_template_manage.aspx" />
          <asp:TreeNode Text="博客评论" NavigateUrl="blog_guestbook_manage.aspx" />
        </asp:TreeNode>
        <asp:TreeNode Text="问答" SelectAction="Expand">
          <asp:TreeNode Text="问答管理" NavigateUrl="know_manage.aspx" />
          <asp:TreeNode Text="问答分类" NavigateUrl="know_class_manage.aspx" />
          <asp:TreeNode Text="问答模板" NavigateUrl="know_template_fresh.aspx" />
        </asp:TreeNode>
        <asp:TreeNode Text="论坛" SelectAction="Expand">
          <asp:TreeNode Text="吧管理" NavigateUrl="bar_manage.aspx" />
          <asp:TreeNode Text="吧分类" NavigateUrl="bar_class_manage.aspx" />
        </asp:TreeNode>
      </Nodes>
    </asp:TreeView>
  </form>
</body>
</html>
