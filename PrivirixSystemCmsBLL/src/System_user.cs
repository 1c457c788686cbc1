/*
 * Handles user registration, existence checks, login, deletion, money updates, lookups and profile
 * updates by forwarding each call to the user data object returned by
 * SystemCmsDal.CreatCms_User(). Every method calls the factory again, and the class keeps no
 * fields, so methods can be called in any order and from separate instances. The bool checks pass
 * the data layer's answer back unchanged, while the lookup and update methods return nothing. Most
 * operations have both a string-argument overload and an almetra_cms_usertete overload.
 */
using Privirix.ISystemBase;
using Privirix.SystemCmsModel;
using Privirix.SystemDalFactory;



namespace Privirix.SystemCmsBLL
{
    /// <summary>
    /// 操作的公用Api
    /// </summary>
    public class System_user
    {
        #region 用户模块
        /// <summary>
        /// 新增系统用户
        /// </summary>
        public void user_resign(string name, string password, string admin, string money, string qq, string email, string age, string last_login_time, string sex, string pic, string username)
        {
            // All eleven string arguments are forwarded by position; name and username sit at
            // opposite ends of the list, so call sites must keep them in this order.
            SystemCmsDal.CreatCms_User().user_resign(name, password, admin, money, qq, email, age, last_login_time, sex, pic, username);
        }

        public void user_resign(almetra_cms_usertete cms_user)
        {
            SystemCmsDal.CreatCms_User().user_resign(cms_user);
        }

        /// <summary>
        /// 判断用户系统中是否存在
        /// </summary>
        public bool check_user(string name)
        {
            return SystemCmsDal.CreatCms_User().check_user(name);
        }

        /// <summary>
        /// 判断用户系统中是否存在
        /// </summary>
        public bool check_user(almetra_cms_usertete cms_user)
        {
            return SystemCmsDal.CreatCms_User().check_user(cms_user);
        }
        public bool check_user_by_username(almetra_cms_usertete cms_user)
        {
            return SystemCmsDal.CreatCms_User().check_user_by_username(cms_user);
        }
        /// <summary>
        /// Unlike the one-argument check_user, this overload passes both name and username, and the
        /// data layer decides how the two are combined.
        /// </summary>
        public bool check_user(string name,string username)
        {
            return SystemCmsDal.CreatCms_User().check_user(name, username);
        }
        /// <summary>
        /// 判断用户系统登陆状态
        /// </summary>
        public bool login(string name, string password)
        {
            // The password string is passed on exactly as received, so any hashing or comparison
            // takes place in the data layer.
            return SystemCmsDal.CreatCms_User().login(name,password);
        }

        /// <summary>
        /// 判断用户系统登陆状态
        /// </summary>
        public bool login(almetra_cms_usertete cms_user)
        {
            return SystemCmsDal.CreatCms_User().login(cms_user);
        }

        /// <summary>
        /// 验证cookies中的用户名、编号与密码散列
        /// </summary>
        public bool check_login(string name, string password, string bh)
        {
            // The data layer's boolean is returned unchanged, so a false from it is the only
            // signal the caller gets that the check failed.
            return SystemCmsDal.CreatCms_User().check_login(name, password, bh);
        }


        /// <summary>
        /// 用户删除
        /// </summary>
        public void resign_del(string bh,string username)
        {
            SystemCmsDal.CreatCms_User().resign_del(bh,username);
        }
        public void resign_del(almetra_cms_usertete cms_user)
        {
            SystemCmsDal.CreatCms_User().resign_del(cms_user);
        }

        /// <summary>
        /// The resign_money_update overloads differ only by parameter types: (string, int) and
        /// (string, string) take bh, while (string, int, string) takes a username and a type. The
        /// compiler picks the overload from the argument types, so passing money as a string
        /// reaches a different data-layer method than passing it as an int.
        /// </summary>
        public void resign_money_update(string bh, int money)
        {
            SystemCmsDal.CreatCms_User().resign_money_update(bh, money);
        }
        public void resign_money_update(almetra_cms_usertete cms_user)
        {
            SystemCmsDal.CreatCms_User().resign_money_update(cms_user);
        }
        /// <summary>
        /// 修改财富值
        /// </summary>
        public void resign_money_update(string bh, string money)
        {
            SystemCmsDal.CreatCms_User().resign_money_update(bh, money);
        }

        /// <summary>
        /// 修改财富值
        /// </summary>
        public void resign_money_update(string username, int money,string type)
        {
            SystemCmsDal.CreatCms_User().resign_money_update(username, money,type);
        }
        /// <summary>
        /// 根据编号查询用户
        /// </summary>
        public void resign_get(string bh)
        {
            SystemCmsDal.CreatCms_User().resign_get(bh);
        }

        /// <summary>
        /// 根据实体查询用户名
        /// </summary>
        public void resign_getbybh(almetra_cms_usertete cms_user)
        {
            SystemCmsDal.CreatCms_User().resign_getbybh(cms_user);
        }


        /// <summary>
        /// 根据用户名查询实体
        /// </summary>
        public void resign_getbyname(almetra_cms_usertete cms_user)
        {
            SystemCmsDal.CreatCms_User().resign_getbyname(cms_user);
        }

        /// <summary>
        /// 根据编号和用户名查询用户
        /// </summary>
        public void resign_get(string bh, string username)
        {
            SystemCmsDal.CreatCms_User().resign_get(bh,username);
        }
       

        /// <summary>
        /// 修改相关用户的信息
        /// </summary>
        public void resign_update(string password, string qq, string email, string age, string last_login_time, string sex, string pic, string ifpic, string name,string username)
        {
            // The ten string arguments, ifpic alongside pic, are forwarded in order without any
            // check at this layer.
            SystemCmsDal.CreatCms_User().resign_update(password, qq, email, age, last_login_time, sex, pic, ifpic, name,username);
        }

        /// <summary>
        /// 通过实体更新用户
        /// </summary>
        public void resign_update(almetra_cms_usertete cms_user)
        {
            SystemCmsDal.CreatCms_User().resign_update(cms_user);
        }

        /// <summary>
        /// 通过实体,无密码更新用户
        /// </summary>
        public void resign_update_withoutpassword(almetra_cms_usertete cms_user)
        {
            // Forwards the entity to a data-layer method separate from resign_update; how the
            // three entity update overloads differ in the fields they write is decided there.
            SystemCmsDal.CreatCms_User().resign_update_withoutpassword(cms_user);
        }

        /// <summary>
        /// 通过实体，有密码更新用户
        /// </summary>
        public void resign_update_withpassword(almetra_cms_usertete cms_user)
        {
            SystemCmsDal.CreatCms_User().resign_update_withpassword(cms_user);
        }
        /// <summary>
        /// 验证登陆用户是否admin用户
        /// </summary>
        public bool user(string user)
        {
            // The method and its parameter share the same name; the bool from the data layer is
            // returned unchanged.
            return SystemCmsDal.CreatCms_User().user(user);
        }

        #endregion
    }
}
