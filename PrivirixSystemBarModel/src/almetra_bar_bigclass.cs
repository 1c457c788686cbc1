/*
 * Holds an integer and a name string as a plain record; each property stores any value unchecked,
 * null included.
 */
namespace Privirix.SystemBarModel
{
    public class almetra_bar_bigclass
    {
        private int _bh;
        private string _barclassname;

        public int bh
        {
            get { return _bh; }
            set { _bh = value; }
        }
        public string barclassname
        {
            get { return _barclassname; }
            set { _barclassname = value; }
        }
    }
}
