#pragma warning disable 1591



/// <summary>
///Post_TopicEdite 的自动属性实现
///</summary>

public partial class Post_TopicEdite {
    
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    
    protected System.Web.UI.WebControls.TextBox TextBox1;
    
    protected FredCK.FCKeditorV2.FCKeditor FCKeditor1;
    
    protected System.Web.UI.WebControls.Button Button2;
    
    protected System.Web.UI.WebControls.Label Label1;
    
    protected System.Web.UI.WebControls.Label Label2;
    
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}

#pragma warning restore 1591
