/*
 * Holds one shop listing as nineteen plain properties: shop_ fields, seller_ fields, two DateTimes
 * (sell_time and sell_end_time), two int money values, text such as tag, xiangguan and hot, and a
 * string bigclassname. Every property only passes through its private field, so strings start as
 * null, ints as 0 and both times as DateTime.MinValue. No value is checked against any other.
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
    /// almetra_cms_shops 的摘要说明
    /// </summary>
    public class almetra_cms_shops
    {
        private int _bh;
        private string _shop_name;
        private string _shop_infor;
        private string _shop_pic;
        /// <summary>
        /// shop_money and seller_first_money are ints, so only whole amounts fit. Fractional values
        /// have to be rounded or scaled before they are set.
        /// </summary>
        private int _shop_money;
        private string _shop_place;
        private DateTime _sell_time;
        /// <summary>
        /// Nothing checks that sell_end_time falls after sell_time. Either can be set alone or in
        /// any order.
        /// </summary>
        private DateTime _sell_end_time;
        private string _seller_name;
        /// <summary>
        /// The seller contact fields are kept as strings, so leading zeros and symbols survive, and
        /// no format is validated.
        /// </summary>
        private string _seller_qq;
        private string _seller_phone;
        private string _seller_email;
        private int _seller_first_money;
        private string _easy_infor;
        private string _tag;
        private string _xiangguan;
        /// <summary>
        /// hot is a string rather than a bool or int, so any text it holds is stored unchanged.
        /// </summary>
        private string _hot;
        private int _hits;
        /// <summary>
        /// A string here, while almetra_cms_shop_class keys its records by an int bh, so relating
        /// the two needs a conversion.
        /// </summary>
        private string _bigclassname;
        public int bh
        {
            get{ return _bh; }
            set{ _bh = value; }
        }
        public string shop_name
        {
            get{ return _shop_name; }
            set{ _shop_name = value; }
        }
        public string shop_infor
        {
            get{ return _shop_infor; }
            set{ _shop_infor = value; }
        }
        public string shop_pic
        {
            get{ return _shop_pic; }
            set{ _shop_pic = value; }
        }
        public int shop_money
        {
            get{ return _shop_money; }
            set{ _shop_money = value; }
        }
        public string shop_place
        {
            get{ return _shop_place; }
            set{ _shop_place = value; }
        }
        public DateTime sell_time
        {
            get{ return _sell_time; }
            set{ _sell_time = value; }
        }
        public DateTime sell_end_time
        {
            get{ return _sell_end_time; }
            set{ _sell_end_time = value; }
        }
        public string seller_name
        {
            get{ return _seller_name; }
            set{ _seller_name = value; }
        }
        public string seller_qq
        {
            get{ return _seller_qq; }
            set{ _seller_qq = value; }
        }
        public string seller_phone
        {
            get{ return _seller_phone; }
            set{ _seller_phone = value; }
        }
        public string seller_email
        {
            get{ return _seller_email; }
            set{ _seller_email = value; }
        }
        public int seller_first_money
        {
            get{ return _seller_first_money; }
            set{ _seller_first_money = value; }
        }
        public string easy_infor
        {
            get{ return _easy_infor; }
            set{ _easy_infor = value; }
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
        public string hot
        {
            get{ return _hot; }
            set{ _hot = value; }
        }
        /// <summary>
        /// 点击
        /// </summary>
        public int hits
        {
            get{ return _hits; }
            set{ _hits = value; }
        }
        public string bigclassname
        {
            get{ return _bigclassname; }
            set{ _bigclassname = value; }
        }
        
    }
}
