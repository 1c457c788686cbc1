<%@ Page Language="C#" Inherits="Install_Start" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /><title>添加博客模板</title></head>
<body>
<form id="form1" runat="server">
  <asp:Wizard ID="Wizard1" runat="server" ActiveStepIndex="0" OnFinishButtonClick="Wizard1_FinishButtonClick">
    <WizardSteps>
      <asp:WizardStep ID="WizardStep1" runat="server" Title="博客模板">
        模板名称: <asp:TextBox ID="TextBox3" runat="server" /><br />
        模板样式(css目录): <asp:TextBox ID="TextBox4" runat="server" /><br />
        模板图片: <asp:TextBox ID="TextBox5" runat="server" /><br />
        <asp:Button ID="Button2" runat="server" Text="添加" OnClick="Button2_Click" />
        <asp:Label ID="Label1" runat="server" />
      </asp:WizardStep>
    </WizardSteps>
  </asp:Wizard>
  <div id="succesenow" runat="server">
    完成
    <asp:Button ID="Button1" runat="server" Text="进入管理" OnClick="Button1_Click" />
    <asp:Button ID="Button3" runat="server" Text="首页" OnClick="Button3_Click" />
  </div>
</form>
</body>
</html>
