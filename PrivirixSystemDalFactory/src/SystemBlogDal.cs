/*
 * Creates the blog data-access objects by reflection from the one assembly named in the BlogDal
 * app setting.
 */
using System.Reflection;
using Privirix.ISystemBase;
using System.Configuration;

namespace Privirix.SystemDalFactory
{
    public sealed class SystemBlogDal
    {

        /// <summary>
        /// Read once at first use, this value serves as both the assembly name and the namespace
        /// prefix.
        /// </summary>
        private static readonly string path = ConfigurationManager.AppSettings["BlogDal"];
        public static ISystemBlog_Blog CreatBlog_Blog()
         {
             string classurl = path + ".blog_system_api";
             return (ISystemBlog_Blog)Assembly.Load(path).CreateInstance(classurl);
         }
        public static ISystemBlog_SystemBlog CreatBlog_SystemBlog()
        {
            string classurl = path + ".System_blog";
            // Each call returns a new instance, and CreateInstance gives null if the class is
            // absent.
            return (ISystemBlog_SystemBlog)Assembly.Load(path).CreateInstance(classurl);
        }
        public static ISystemBlog_PageUI CreatBlog_SystemBlogUI()
        {
            string classurl = path + ".System_blog_PageUI";
            return (ISystemBlog_PageUI)Assembly.Load(path).CreateInstance(classurl);
        }
    }
}
