/*
 * Holds one log entry: a name, an action string, the time of the action and an ip string, keyed by
 * bh. Properties pass straight through to fields, so actiontime stays at DateTime.MinValue, the
 * default for a DateTime field, until set, and nothing here fills in the current time.
 */
using System;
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
    /// almetra_cms_diary 的摘要说明
    /// </summary>
    public class almetra_cms_diary
    {
        private int _bh;
        private string _name;
        private string _action;
        private DateTime _actiontime;
        /// <summary>
        /// Stored as a plain string, and its format is not checked.
        /// </summary>
        private string _ip;
        public int bh
        {
            get{ return _bh; }
            set{ _bh = value; }
        }
        public string name
        {
            get{ return _name; }
            set{ _name = value; }
        }
        public string action
        {
            get{ return _action; }
            set{ _action = value; }
        }
        public DateTime actiontime
        {
            get{ return _actiontime; }
            set{ _actiontime = value; }
        }
        public string ip
        {
            get{ return _ip; }
            set{ _ip = value; }
        }
    }
}
