/*
 * Declares download-entry and download-category operations over almetra_cms_downloads,
 * almetra_cms_download_class and almetra_cms_download_small_class. Entries, top-level classes and
 * second-level classes each get insert, get, update and delete in loose-value and model forms.
 * Entries also get template methods that pair an entry with an almetra_cms_example. The model
 * insert for an entry is split into with_smallclass and without_smallclass methods, so the caller
 * chooses the variant by name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemCms_Download
    {
        /// <summary>
        /// Fifteen values; time is the only DateTime and the rest are strings, hits included.
        /// </summary>
        void download_insert(string name, string pic, string infor, string banquan, string kaifa, DateTime time, string leixing, string admin, string place, string bigclassname, string tag, string xiangguan, string hits, string smallclassname, string zhaiyao);
        void download_insert_with_smallclass(almetra_cms_downloads cms_download);
        void download_insert_without_smallclass(almetra_cms_downloads cms_download);
        void update_download(string strsql);
        void update_download(almetra_cms_downloads cms_download);
        void del_download(string bh);
        void del_download(almetra_cms_downloads cms_download);
        void get_download(string bh);
        void get_download(string strsql, string type);
        void get_download(almetra_cms_downloads cms_download);
        /// <summary>
        /// Takes the same fifteen values as download_insert with newid appended.
        /// </summary>
        void get_download_template(string name, string pic, string infor, string banquan, string kaifa, DateTime time, string leixing, string admin, string place, string bigclassname, string tag, string xiangguan, string hits, string smallclassname, string zhaiyao, string newid);
        void get_download_template(almetra_cms_downloads cms_download, almetra_cms_example template);
        void download_class_insert(string classname, string chinesename);
        void download_class_insert(almetra_cms_download_class cms_download_class);
        void download_class_get(string bh);
        void download_class_get(almetra_cms_download_class cms_download_class);
        /// <summary>
        /// Takes bh then filename; download_second_class_del below takes bh then smallclassname,
        /// both as two strings in a fixed order.
        /// </summary>
        void download_class_del(string bh, string filename);
        void download_class_del(almetra_cms_download_class cms_download_class);
        void download_class_update(string strsql);
        void download_class_update(almetra_cms_download_class cms_download_class);
        void download_second_class_insert(string smallclassname, string bigclassname, string smallchinesename);
        void download_second_class_insert(almetra_cms_download_small_class cms_sdownload_class);
        /// <summary>
        /// The _retid variant has the same void signature as the plain model insert, so any new id
        /// can reach the caller only through side effects, such as changes to the passed object.
        /// </summary>
        void download_second_class_insert_retid(almetra_cms_download_small_class cms_sdownload_class);
        void download_second_class_get(string bh);
        void download_second_class_get(almetra_cms_download_small_class cms_sdownload_class);
        void download_second_class_update(string strsql);
        void download_second_class_update(almetra_cms_download_small_class cms_sdownload_class);
        void download_second_class_del(string bh, string smallclassname);
        void download_second_class_del(almetra_cms_download_small_class cms_sdownload_class);
    }
}
