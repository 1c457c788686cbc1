/*
 * Forwards template inserts, lookups, updates and deletes to the data object returned by
 * SystemCmsDal.CreatCms_Template(), calling the factory again in each method and keeping no state
 * in the class. Entity overloads hand on an almetra_cms_example, while the others take bh or
 * string fields.
 */
using System;

using Privirix.ISystemBase;
using Privirix.SystemCmsModel;
using Privirix.SystemDalFactory;

namespace Privirix.SystemCmsBLL {
    #region 模板级接口
    /// <summary>
    /// 系统模板接口
    /// </summary>
    public class template_system_api{
        
        public void insert_template(almetra_cms_example template)
        {
            SystemCmsDal.CreatCms_Template().insert_template(template);
        }
        /// <summary>
        /// The three strings are passed in the order example, name, place; the entity overload
        /// above is the alternative form.
        /// </summary>
        public void insert_template(String example,String name,String place)
        {
            SystemCmsDal.CreatCms_Template().insert_template(example, name, place);
        }

        /// <summary>
        /// 获得系统全部模板
        /// </summary>
        public void get_system_template()
        {
            // Forwards the call with no filter and returns nothing to the caller.
            SystemCmsDal.CreatCms_Template().get_system_template();
            
        }

        /// <summary>
        /// 通过bh获得系统模板
        /// </summary>
        public void get_system_template(String bh)
        {
            SystemCmsDal.CreatCms_Template().get_system_template(bh);
           
        }
        
        public void get_template(almetra_cms_example template)
        {
            SystemCmsDal.CreatCms_Template().get_template(template);
        }
        /// <summary>
        /// 修改模板的参数
        /// </summary>
        public void update_template(string template, string bh)
        {
            SystemCmsDal.CreatCms_Template().update_template(template, bh);
        }

        /// <summary>
        /// 修改公用模块
        /// </summary>
        public void update_template(almetra_cms_example template)
        {
            SystemCmsDal.CreatCms_Template().update_template(template);
        }

        /// <summary>
        /// The three update_template overloads are told apart by signature alone: one string, two
        /// strings (template, then bh), or an entity. A one-string call therefore reaches a
        /// different data-layer method than a two-string call.
        /// </summary>
        public void update_template(string strsql)
        {
            SystemCmsDal.CreatCms_Template().update_template(strsql);
        }

        /// <summary>
        /// The public delete by bh is named delete_template, while the entity form is named
        /// del_template.
        /// </summary>
        public void delete_template(String bh)
        {
            SystemCmsDal.CreatCms_Template().delete_template(bh);
        }
        public void del_template(almetra_cms_example template)
        {
            SystemCmsDal.CreatCms_Template().del_template(template);
        }
        /// <summary>
        /// Private, and no member of this class calls it.
        /// </summary>
        private void delete_template(String strsql,string type)
        {
            SystemCmsDal.CreatCms_Template().delete_template(strsql, type);
        }
    }
    #endregion
}
