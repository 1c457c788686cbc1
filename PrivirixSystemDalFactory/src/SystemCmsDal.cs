/*
 * Hands out the CMS data-access objects, from administrators and users through news, shop and
 * votes to SQL access. Each method appends a fixed class name to the CmsDal app setting, loads the
 * assembly of that name and creates the class with its parameterless constructor. The result is
 * cast to the matching ISystemBase interface, so configuration picks the concrete classes and no
 * instance is cached between calls.
 */
using System.Reflection;
using Privirix.ISystemBase;
using System.Configuration;

namespace Privirix.SystemDalFactory
{
    public sealed class SystemCmsDal
    {
        /// <summary>
        /// This is read from configuration once, when the class is first used. If the key is
        /// missing, the value is null and every factory call throws ArgumentNullException in
        /// Assembly.Load. The value must be both the assembly name and its root namespace.
        /// </summary>
        private static readonly string path = ConfigurationManager.AppSettings["CmsDal"];
        //管理员DalFactory
        public static ISystemCms_Admin CreateCms_Admin()
        {
            string classurl = path + ".admin_system_api";
            // For example, a setting of Demo.Dal loads assembly Demo.Dal and creates
            // Demo.Dal.admin_system_api. If that class is absent, CreateInstance returns null, and
            // if it doesn't implement the interface, the cast throws InvalidCastException.
            return (ISystemCms_Admin)Assembly.Load(path).CreateInstance(classurl);
        }
        //基本信息DalFactory
        public static ISystemCms_Base CreatCms_Base()
        {
            string classurl = path + ".System_basic";
            // Unlike most names here, this class name starts with System_ instead of ending in
            // _system_api, so class renames in the DAL assembly must keep these strings in step.
            return (ISystemCms_Base)Assembly.Load(path).CreateInstance(classurl);
        }
        //采集信息DalFactory
        public static ISystemCms_Caiji CreatCms_Caiji()
        {
            string classurl = path + ".caiji_system_api";
            return (ISystemCms_Caiji)Assembly.Load(path).CreateInstance(classurl);
        }
        //下载信息DalFactory
        public static ISystemCms_Download CreatCms_Download()
        {
            string classurl = path + ".download_system_api";
            return (ISystemCms_Download)Assembly.Load(path).CreateInstance(classurl);
        }
        //友情链接信息DalFactory
        public static ISystemCms_Friend CreatCms_Friend()
        {
            string classurl = path + ".friend_system_api";
            return (ISystemCms_Friend)Assembly.Load(path).CreateInstance(classurl);
        }
        //链接操作DalFactory
        public static ISystemCms_functions CreatCms_Function()
        {
            // The class name is plain functions with no suffix, and CreateInstance(string) matches
            // it case-sensitively.
            string classurl = path + ".functions";
            return (ISystemCms_functions)Assembly.Load(path).CreateInstance(classurl);
        }
        //公告信息DalFactory
        public static ISystemCms_Gonggao CreatCms_Gonggao()
        {
            string classurl = path + ".gonggao_system_api";
            return (ISystemCms_Gonggao)Assembly.Load(path).CreateInstance(classurl);
        }
        //文章信息DalFactory
        public static ISystemCms_Know CreatCms_Know()
        {
            string classurl = path + ".know_system_api";
            return (ISystemCms_Know)Assembly.Load(path).CreateInstance(classurl);
        }
        //安全登录信息DalFactory
        public static ISystemCms_Login CreatCms_Login()
        {
            string classurl = path + ".login_system_api";
            return (ISystemCms_Login)Assembly.Load(path).CreateInstance(classurl);
        }
        //新闻信息DalFactory
        public static ISystemCms_News CreatCms_News()
        {
            string classurl = path + ".news_system_api";
            // Assembly.Load runs again on every request and the runtime hands back the already
            // loaded assembly, but the type lookup and construction repeat each time.
            return (ISystemCms_News)Assembly.Load(path).CreateInstance(classurl);
        }
        //页面信息DalFactory
        public static ISystemCms_PageUI CreatCms_PageUI()
        {
            string classurl = path + ".System_pageUI";
            return (ISystemCms_PageUI)Assembly.Load(path).CreateInstance(classurl);
        }
        //权限信息DalFactory
        public static ISystemCms_Quanxian CreatCms_Quanxian()
        {
            string classurl = path + ".quanxian_system_api";
            return (ISystemCms_Quanxian)Assembly.Load(path).CreateInstance(classurl);
        }
        //电商信息DalFactory
        public static ISystemCms_Shop CreatCms_Shop()
        {
            string classurl = path + ".shop_system_api";
            return (ISystemCms_Shop)Assembly.Load(path).CreateInstance(classurl);
        }
        //模板信息DalFactory
        public static ISystemCms_Template CreatCms_Template()
        {
            string classurl = path + ".template_system_api";
            return (ISystemCms_Template)Assembly.Load(path).CreateInstance(classurl);
        }
        //用户信息DalFactory
        public static ISystemCms_User CreatCms_User()
        {
            string classurl = path + ".System_user";
            // Each call returns a new user object, so any state it holds is not shared with other
            // callers.
            return (ISystemCms_User)Assembly.Load(path).CreateInstance(classurl);
        }
        //投票信息DalFactory
        public static ISystemCms_Vote CreatCms_Vote()
        {
            string classurl = path + ".vote_system_api";
            return (ISystemCms_Vote)Assembly.Load(path).CreateInstance(classurl);
        }
        //sql信息
        public static ISystemCms_SQL CreatCms_SQL()
        {
            string classurl = path + ".sql_server_api";
            // The suffix here is _server_api, not _system_api, and a mismatch only shows up as
            // null at run time.
            return (ISystemCms_SQL)Assembly.Load(path).CreateInstance(classurl);
        }

        //日记信息
        public static ISystemCms_Diary CreatCms_Diray()
        {
            string classurl = path + ".diary_system_api";
            // The cast passes null through unchanged, so a missing diary_system_api reaches the
            // caller as null.
            return (ISystemCms_Diary)Assembly.Load(path).CreateInstance(classurl);
        }
        
        

    }
}
