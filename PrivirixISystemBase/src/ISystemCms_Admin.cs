/*
 * Declares admin-record operations in string and almetra_cms_admin forms. The model insert_admin
 * returns an int while the string form returns void, and the model update_admin also takes an
 * almetra_cms_system.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemCms_Admin
    {
        void insert_admin(string name, string password, string quanxian);
        int insert_admin(almetra_cms_admin admin);
        void update_admin(string name, string password, string bh, string quanxian);
        void update_admin(almetra_cms_admin admin, almetra_cms_system system);
        void del_admin(string bh);
        void del_admin(almetra_cms_admin admin);
        void get_admin(string bh);
        void get_admin(almetra_cms_admin admin);
    }
}
