/*
 * Carries five values (an integer bh, a title, a time, content and a username) between callers as
 * plain read/write properties with no checks or logic of its own.
 */
using System;

namespace Privirix.SystemBlogModel
{
    public class almetra_blog_mini
    {
        /// <summary>
        /// Starts at zero until bh is assigned.
        /// </summary>
        private int _bh;
        private string _title;
        /// <summary>
        /// Stays DateTime.MinValue until time is assigned, since nothing in the class sets it.
        /// </summary>
        private DateTime _time;
        /// <summary>
        /// Like the other strings, starts as null, and the setters accept null or empty values
        /// unchanged.
        /// </summary>
        private string _content;
        private string _username;

        public int bh
        {
            get
            {
                return _bh;
            }
            set
            {
                _bh = value;
            }
        }

        public string title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }

        
        public DateTime time
        {
            get
            {
                return _time;
            }
            set
            {
                _time = value;
            }
        }

        public string content
        {
            get
            {
                return _content;
            }
            set
            {
                _content = value;
            }
        }

        public string username
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value;
            }
        }
    }
}
