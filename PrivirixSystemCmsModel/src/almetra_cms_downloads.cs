/*
 * Holds one download item as seventeen plain properties: text fields such as name, pic, infor, tag
 * and zhaiyao, a DateTime, a hit count and two int category fields. Each property only reads or
 * writes its private field, so strings start as null, ints as 0 and time as DateTime.MinValue
 * until a caller sets them. The two category fields are ints, unlike the string smallclassname in
 * almetra_cms_download_small_class and the string bigclassname in almetra_cms_shops, so copying
 * values between them needs a conversion.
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
    /// almetra_cms_downloads 的摘要说明
    /// </summary>
    public class almetra_cms_downloads
    {
        private int _bh;
        private string _name;
        private string _pic;
        private string _infor;
        private string _banquan;
        private string _kaifa;
        /// <summary>
        /// Defaults to DateTime.MinValue until set. The class does not stamp it with the current
        /// time.
        /// </summary>
        private DateTime _time;
        private string _leixing;
        private string _dengji;
        private string _admin;
        private string _place;
        /// <summary>
        /// bigclassname and smallclassname are both numeric ids here, while almetra_cms_shops keeps
        /// its bigclassname as a string.
        /// </summary>
        private int _bigclassname;
        /// <summary>
        /// tag and xiangguan are single strings. If they hold several entries, the class does no
        /// splitting or joining.
        /// </summary>
        private string _tag;
        private string _xiangguan;
        /// <summary>
        /// hits is a plain int. No method here increments it, and the setter accepts any value,
        /// negatives included.
        /// </summary>
        private int _hits;
        /// <summary>
        /// Stored separately from infor. Neither is derived from the other.
        /// </summary>
        private string _zhaiyao;
        /// <summary>
        /// Unlike almetra_cms_download_small_class, where smallclassname is a string name, this one
        /// is an int id.
        /// </summary>
        private int _smallclassname;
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
        public string pic
        {
            get{ return _pic; }
            set{ _pic = value; }
        }
        public string infor
        {
            get{ return _infor; }
            set{ _infor = value; }
        }
        public string banquan
        {
            get{ return _banquan; }
            set{ _banquan = value; }
        }
        public string kaifa
        {
            get{ return _kaifa; }
            set{ _kaifa = value; }
        }
        public DateTime time
        {
            get{ return _time; }
            set{ _time = value; }
        }
        public string leixing
        {
            get{ return _leixing; }
            set{ _leixing = value; }
        }
        public string dengji
        {
            get{ return _dengji; }
            set{ _dengji = value; }
        }
        public string admin
        {
            get{ return _admin; }
            set{ _admin = value; }
        }
        public string place
        {
            get{ return _place; }
            set{ _place = value; }
        }
        public int bigclassname
        {
            get{ return _bigclassname; }
            set{ _bigclassname = value; }
        }
        public string tag
        {
            get{ return _tag; }
            set{ _tag = value; }
        }
        public string xiangguan
        {
            get{ return _xiangguan; }
            set{ _xiangguan = value; }
        }
        /// <summary>
        /// 点击次数
        /// </summary>
        public int hits
        {
            get{ return _hits; }
            set{ _hits = value; }
        }
        /// <summary>
        /// 采用摘要
        /// </summary>
        public string zhaiyao
        {
            get{ return _zhaiyao; }
            set{ _zhaiyao = value; }
        }
        public int smallclassname
        {
            get{ return _smallclassname; }
            set{ _smallclassname = value; }
        }
    }
}
