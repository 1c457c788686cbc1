/*
 * Holds one record's values as nine read/write properties over private fields: two integers, one
 * DateTime and six strings. No getter or setter checks, converts or derives anything, so each
 * property returns exactly what was last assigned to it. The class carries no logic and calls
 * nothing; it only passes values between whatever code fills it and whatever code reads it.
 */
using System;

namespace Privirix.SystemBlogModel
{
    public class almetra_blog_gbook
    {
        private int _bh;
        private int _id;
        private string _content;
        private string _username;
        private DateTime _time;
        private string _pic;
        private string _email;
        private string _url;
        private string _belong;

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

        public int id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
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

        /// <summary>
        /// DateTime is a value type, so on a fresh instance this reads DateTime.MinValue, and bh
        /// and id read 0. The string properties read null until they are set.
        /// </summary>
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

        public string pic
        {
            get
            {
                return _pic;
            }
            set
            {
                _pic = value;
            }
        }

        public string email
        {
            get
            {
                return _email;
            }
            set
            {
                _email = value;
            }
        }

        public string url
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
            }
        }

        public string belong
        {
            get
            {
                return _belong;
            }
            set
            {
                _belong = value;
            }
        }
    }
}
