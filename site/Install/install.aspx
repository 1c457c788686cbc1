<%@ Page Language="C#" Inherits="install_install" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>安装</title></head>
<body>
<form id="form1" runat="server">
  <asp:Wizard ID="Wizard1" runat="server" ActiveStepIndex="0" OnFinishButtonClick="Wizard1_FinishButtonClick" OnNextButtonClick="Wizard1_NextButtonClick">
    <WizardSteps>
      <asp:WizardStep ID="WizardStep1" runat="server" Title="配置">
        数据库: <asp:TextBox ID="TextBox3" runat="server" ReadOnly="true" /><br />
        用户: <asp:TextBox ID="TextBox4" runat="server" ReadOnly="true" /><br />
        密码: <asp:TextBox ID="TextBox5" runat="server" ReadOnly="true" /><br />
        CmsDal: <asp:TextBox ID="TextBox6" runat="server" ReadOnly="true" /><br />
        BlogDal: <asp:TextBox ID="TextBox7" runat="server" ReadOnly="true" /><br />
        KnowDal: <asp:TextBox ID="TextBox8" runat="server" ReadOnly="true" /><br />
        服务器: <asp:TextBox ID="TextBox9" runat="server" ReadOnly="true" /><br />
        类型: <asp:TextBox ID="TextBox10" runat="server" ReadOnly="true" /><br />
        连接: <asp:Label ID="Label2" runat="server" /> <asp:Label ID="Label3" runat="server" /><br />
        <asp:Label ID="Label4" runat="server" />
        <asp:Label ID="Label5" runat="server" Visible="false" Text="请打开Web.config配置" />
      </asp:WizardStep>
      <asp:WizardStep ID="WizardStep2" runat="server" Title="管理员">
        管理员用户名: <asp:TextBox ID="TextBox1" runat="server" /><br />
        管理员密码: <asp:TextBox ID="TextBox2" runat="server" /><br />
      </asp:WizardStep>
    </WizardSteps>
  </asp:Wizard>
  <asp:Label ID="Label1" runat="server" />
  <asp:Button ID="Button4" runat="server" Text="卸载" Visible="false" OnClick="Button4_Click" />
  <div id="succesenow" runat="server">
    安装成功
    <asp:Button ID="Button1" runat="server" Text="进入管理" OnClick="Button1_Click" />
    <asp:Button ID="Button5" runat="server" Text="添加博客模板" OnClick="Button5_Click" />
    <asp:Button ID="Button3" runat="server" Text="首页" OnClick="Button3_Click" />
  </div>
</form>
</body>
</html>
