using Privirix.SystemBase;
using System.Data.SqlClient;
using Privirix.ISystemBase;
using Privirix.SystemCmsModel;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Privirix.SystemCms
{
    /// <summary>
    ///know_system_api 的摘要描述
    /// </summary>
    public class know_system_api
        : ISystemCms_Know
    {
        //建构子的定义
        public know_system_api()
        { }
    }
}
