/*
 * Loads the assembly named by the BarDal app setting and creates the bar data-access object from
 * it.
 */
using System.Reflection;
using Privirix.ISystemBase;
using System.Configuration;
namespace Privirix.SystemDalFactory
{
   public sealed class SystemBarDal
    {

        private static readonly string path = ConfigurationManager.AppSettings["BarDal"];
        public static ISystemBar_Information CreatBar_Information()
         {
             string classurl = path + ".bar_system_api";
             // Each call makes a fresh instance, and a type the assembly lacks yields null.
             return (ISystemBar_Information)Assembly.Load(path).CreateInstance(classurl);
         }
    }
}
