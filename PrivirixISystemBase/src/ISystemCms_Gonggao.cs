/*
 * Declares insert, delete, update and get for almetra_cms_gonggao records, each in a string form
 * and a model form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemCms_Gonggao
    {
        void gonggao_insert(string title, string time, string content, string pic, string url);
        void gonggao_insert(almetra_cms_gonggao cms_gonggao);
        void gonggao_del(string bh);
        void gonggao_del(almetra_cms_gonggao cms_gonggao);
        /// <summary>
        /// Takes the same five strings as gonggao_insert, time included as a string, with bh
        /// appended.
        /// </summary>
        void gonggao_update(string title, string time, string content, string pic, string url, string bh);
        void gonggao_update(almetra_cms_gonggao cms_gonggao);
        void gonggao_get(string bh);
        void gonggao_get(almetra_cms_gonggao cms_gonggao);
    }
}
