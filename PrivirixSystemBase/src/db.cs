using System.Configuration;
using System.Data.SqlClient;

namespace Privirix.SystemBase
{
    /// <summary>
    /// Builds the connection to the site's database from appSettings SQLServer, database, uid and pwd.
    /// The connection comes back closed; every caller opens it itself.
    /// </summary>
    public class db
    {
        public static SqlConnection CreateConnection()
        {
            var a = ConfigurationManager.AppSettings;
            return new SqlConnection("server=" + a["SQLServer"] + ";database=" + a["database"] + ";uid=" + a["uid"] + ";pwd=" + a["pwd"]);
        }
    }
}
