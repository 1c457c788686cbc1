/*
 * Declares vote operations keyed by a string bh: insert, update, two gets, a content update taking
 * an int votenum, and delete. Only vote_update returns bool.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemCms_Vote
    {
        void vote_insert(string thistext, string votename, string type);
        /// <summary>
        /// countmore is the only int here; bhlist and bh are separate strings.
        /// </summary>
        bool vote_update(string thistext, int countmore, string votename, string type, string bhlist, string bh);
        void vote_get(string bh);
        void vote_content_get(string bh);
        void vote_content_update(string bh, int votenum);
        void vote_del(string bh);
    }
}
