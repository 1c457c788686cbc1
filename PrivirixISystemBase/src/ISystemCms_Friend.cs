/*
 * Declares insert, get, delete and update for almetra_cms_friends records, each as a string-values
 * overload and a model overload.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemCms_Friend
    {
        void friend_insert(string lianjie_name, string lianjie_infor, string lianjie_url, string lianjie_pic);
        void friend_insert(almetra_cms_friends friend);
        void friend_get(string bh);
        void friend_get(almetra_cms_friends friend);
        void friend_del(string bh);
        void friend_del(almetra_cms_friends friend);
        /// <summary>
        /// Takes the same four lianjie values as friend_insert with bh appended.
        /// </summary>
        void friend_update(string lianjie_name, string lianjie_infor, string lianjie_url, string lianjie_pic, string bh);
        void friend_update(almetra_cms_friends friend);
    }
}
