/*
 * Declares quanxian operations: ten get_*_page(type) members sharing one signature, get_together,
 * get and update by bh or by almetra_cms_admin, and check_page, which returns bool.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemCms_Quanxian
    {
        void get_news_page(string type);
        void get_download_page(string type);
        void get_shop_page(string type);
        void get_zhidao_page(string type);
        void get_blog_page(string type);
        void get_fenlei_page(string type);
        void get_pinglun_page(string type);
        void get_gonggao_page(string type);
        void get_vote_page(string type);
        void get_file_page(string type);
        void get_together();
        void update(string bh);
        void update(almetra_cms_admin cms_admin);
        void get(string bh);
        void get(almetra_cms_admin cms_admin);
        /// <summary>
        /// check_page takes thispage with either an all string or an almetra_cms_admin, and both
        /// forms return bool.
        /// </summary>
        bool check_page(string thispage, string all);
        bool check_page(string thispage, almetra_cms_admin cms_admin);
    }
}
