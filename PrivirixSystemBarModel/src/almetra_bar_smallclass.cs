/*
 * Holds two integers and a name string as a plain record; each property stores any value
 * unchecked.
 */
namespace Privirix.SystemBarModel
{
    public class almetra_bar_smallclass
    {
        private int _bh;
        private int _barbiclassid;
        private string _barname;

        public int bh
        {
            get { return _bh; }
            set { _bh = value; }
        }

        /// <summary>
        /// Nothing here ties barbiclassid to any almetra_bar_bigclass instance; it is a plain
        /// stored integer.
        /// </summary>
        public int barbiclassid
        {
            get { return _barbiclassid; }
            set { _barbiclassid = value; }
        }

        public string barname
        {
            get { return _barname; }
            set { _barname = value; }
        }
    }
}
