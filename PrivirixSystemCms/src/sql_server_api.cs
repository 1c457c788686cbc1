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
    ///sql_server_api 的摘要描述
    /// </summary>
    public class sql_server_api
        : ISystemCms_SQL
    {
        /// <summary>
        /// Backs up the named database to fileurl + "/sqlsave.dat ". The trailing space is part of
        /// the path. BACKUP resolves the path on the SQL Server machine.
        /// </summary>
        public void backup_sql(string database, string fileurl)
        {
            string strsql = "backup database @database to disk=@disk";
            SQLHelper.ExecNonQuery(strsql, new SqlParameter("@database", database ?? ""), new SqlParameter("@disk", fileurl + "/sqlsave.dat "));
        }
    }
}
