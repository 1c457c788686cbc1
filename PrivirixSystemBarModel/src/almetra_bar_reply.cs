/*
 * Holds one record of six values, two ints, a DateTime and three strings, behind properties that
 * read and write private fields directly; nothing ties id to bh or checks any value.
 */
using System;

namespace Privirix.SystemBarModel
{
    /// <summary>
    /// almetra_bar_reply:实体类
    /// </summary>
    public class almetra_bar_reply
    {
        public almetra_bar_reply()
        { }
        #region Model
        private int _bh;
        private string _title;
        /// <summary>
        /// Unset, time holds default(DateTime), equal to DateTime.MinValue.
        /// </summary>
        private DateTime _time;
        /// <summary>
        /// title, content and author stay null until assigned, and the setters store whatever
        /// string they get, empty included.
        /// </summary>
        private string _content;
        private int _id;
        private string _author;
        public int bh
        {
            set { _bh = value; }
            get { return _bh; }
        }
        public string title
        {
            set { _title = value; }
            get { return _title; }
        }
        public DateTime time
        {
            set { _time = value; }
            get { return _time; }
        }
        public string content
        {
            set { _content = value; }
            get { return _content; }
        }
        public int id
        {
            set { _id = value; }
            get { return _id; }
        }
        public string author
        {
            set { _author = value; }
            get { return _author; }
        }
        #endregion Model

    }
}
