/*
 * Creates the knowledge data-access object from the assembly named in the KnowDal app setting.
 */
using System.Reflection;
using Privirix.ISystemBase;
using System.Configuration;
namespace Privirix.SystemDalFactory
{
   public sealed class SystemKnowDal
    {

         private static readonly string path = ConfigurationManager.AppSettings["KnowDal"];
         public static ISystemKnow_SystemKnow CreateKnow_SystemKnow()
         {
             string classurl = path + ".know_system_api";
             // This uses the same class name as SystemCmsDal.CreatCms_Know, but resolves it
             // through the KnowDal assembly.
             return (ISystemKnow_SystemKnow)Assembly.Load(path).CreateInstance(classurl);
         }
    }
}
