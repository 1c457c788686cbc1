/*
 * Holds three strings: fastchoose, myassignment and adminname. Unlike the other classes beside it,
 * it has no bh id field. Each property reads and writes its own field, starts as null and is never
 * derived from another.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
namespace Privirix.SystemCmsModel
{
/// <summary>
/// almetra_cms_system 的摘要说明
/// </summary>
public class almetra_cms_system
{
    private string _fastchoose;
    private string _myassignment;
    private string _adminname;
    /// <summary>
    /// 快速选择
    /// </summary>
    public string fastchoose
    {
        get{ return _fastchoose; }
        set{ _fastchoose = value; }
    }
    /// <summary>
    /// 我的任务
    /// </summary>
    public string myassignment
    {
        get{ return _myassignment; }
        set{ _myassignment = value; }
    }
    /// <summary>
    /// 管理员
    /// </summary>
    public string adminname
    {
        get{ return _adminname; }
        set{ _adminname = value; }
    }
}
}
