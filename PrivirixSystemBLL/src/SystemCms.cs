/*
 * Forwards administrator insert, update and delete requests to the data layer. Each method asks
 * SystemCmsDal.CreateCms_Admin() for the admin data object on that call and passes its arguments
 * straight through, so the class keeps no state and its calls need no set order.
 */
using Privirix.SystemDalFactory;
using Privirix.SystemCmsModel;
using Privirix.ISystemBase;

namespace Privirix.SystemBLL
{
    public class SystemCms
    {
        #region 管理员的增删改
        /// <summary>
        /// 插入一个管理员信息
        /// </summary>
        /// <param name="admin"></param>
        public void insert_admin(almetra_cms_admin admin)
        {
            SystemCmsDal.CreateCms_Admin().insert_admin(admin);
        }
        /// <summary>
        /// 插入一条管理员信息的简单函数
        /// </summary>
        /// <param name="name"></param>
        /// <param name="password"></param>
        /// <param name="quanxian"></param>
        public void insert_admin(string name, string password, string quanxian)
        {
            SystemCmsDal.CreateCms_Admin().insert_admin(name, password, quanxian);
        }
        public void update_admin(string name, string password, string bh, string quanxian)
        {
            SystemCmsDal.CreateCms_Admin().update_admin(name, password, bh, quanxian);
        }
        public void update_admin(almetra_cms_admin admin)
        {
            // Passes a newly constructed almetra_cms_system with the admin, because the data-layer
            // overload takes both; nothing from the caller fills it.
            SystemCmsDal.CreateCms_Admin().update_admin(admin, new almetra_cms_system());
        }
        /// <summary>
        /// Only the bh string is forwarded; nothing here checks it for null or empty.
        /// </summary>
        public void del_admin(string bh)
        {
            SystemCmsDal.CreateCms_Admin().del_admin(bh);
        }
        /// <summary>
        /// 删除管理员
        /// </summary>
        /// <param name="admin"></param>
        public void del_admin(almetra_cms_admin admin)
        {
            SystemCmsDal.CreateCms_Admin().del_admin(admin);
        }
        #endregion
    }
}
