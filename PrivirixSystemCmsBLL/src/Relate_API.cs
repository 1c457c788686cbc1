/*
 * Passes shop, shop-class and diary requests straight through to the data layer obtained from
 * SystemCmsDal, adding no checks or changes of its own. Each public method calls the matching
 * factory method (CreatCms_Shop or CreatCms_Diray) every time it runs and forwards its arguments
 * unchanged. The classes hold no fields and keep no state between calls, so no call depends on
 * another having run first. Most operations come in two overloads: one taking loose string fields
 * and one taking a model entity.
 */
using Privirix.ISystemBase;
using Privirix.SystemCmsModel;
using Privirix.SystemDalFactory;

namespace Privirix.SystemCmsBLL
{
    #region 店铺级接口

    /// <summary>
    /// 商店系统接口
    /// </summary>
    public class shop_system_api
    {
        /// <summary>
        /// The fourteen string arguments are forwarded in the same order, so swapping two of them
        /// at a call site still compiles but hands the values to the wrong parameters.
        /// </summary>
        public void insert_shop(string shop_name, string shop_infor, string shop_pic, string shop_money, string shop_place, string sell_time, string sell_end_time, string seller_name, string seller_qq, string seller_phone, string seller_email, string bigclassname, string xiangguan, string tag)
        {
            SystemCmsDal.CreatCms_Shop().insert_shop(shop_name, shop_infor, shop_pic, shop_money, shop_place, sell_time, sell_end_time, seller_name, seller_qq, seller_phone, seller_email, bigclassname, xiangguan, tag);
        }
        
        public void get_shop(string bh)
        {
            SystemCmsDal.CreatCms_Shop().get_shop(bh);
        }

        public void update_shop(string strsql)
        {
            SystemCmsDal.CreatCms_Shop().update_shop(strsql);
        }

        public void del_shop(string bh)
        {
            SystemCmsDal.CreatCms_Shop().del_shop(bh);
        }
        /// <summary>
        /// Takes the same fields as insert_shop plus newid and forwards all fifteen, in order, to
        /// the data layer's get_shop_template; it returns nothing.
        /// </summary>
        public void get_shop_template(string shop_name, string shop_infor, string shop_pic, string shop_money, string shop_place, string sell_time, string sell_end_time, string seller_name, string seller_qq, string seller_phone, string seller_email, string bigclassname, string xiangguan, string tag, string newid)
        {
            SystemCmsDal.CreatCms_Shop().get_shop_template(shop_name, shop_infor, shop_pic, shop_money, shop_place, sell_time, sell_end_time, seller_name, seller_qq, seller_phone, seller_email, bigclassname, xiangguan, tag, newid);
        }

        /// <summary>
        /// 增加商品类型
        /// </summary>
        /// <param name="classname">类型名称</param>
        public void shop_class_insert(string classname)
        {
            SystemCmsDal.CreatCms_Shop().shop_class_insert(classname);
        }

        public void shop_class_update(string strsql)
        {
            SystemCmsDal.CreatCms_Shop().shop_class_update(strsql);
        }
        /// <summary>
        /// Both bh and filename are forwarded together, and this layer does not check them against
        /// each other.
        /// </summary>
        public void shop_class_del(string bh,string filename)
        {
            SystemCmsDal.CreatCms_Shop().shop_class_del(bh, filename);
        }
        public void shop_class_get(string bh)
        {
            SystemCmsDal.CreatCms_Shop().shop_class_get(bh);
        }
        /// <summary>
        /// In the entity overloads the whole almetra_cms_shops object is handed on, and the data
        /// layer decides which of its fields are read.
        /// </summary>
        public void insert_shop(almetra_cms_shops shops)
        {
            SystemCmsDal.CreatCms_Shop().insert_shop(shops);
        }
        public void get_shop(almetra_cms_shops shops)
        {
            SystemCmsDal.CreatCms_Shop().get_shop(shops);
        }
        public void del_shop(almetra_cms_shops shops)
        {
            SystemCmsDal.CreatCms_Shop().del_shop(shops);
        }
        public void get_shop_template(almetra_cms_shops shops, almetra_cms_example template)
        {
            SystemCmsDal.CreatCms_Shop().get_shop_template(shops,template);
        }
        public void shop_class_insert(almetra_cms_shop_class shops_class)
        {
            SystemCmsDal.CreatCms_Shop().shop_class_insert(shops_class);
        }
        public void shop_class_del(almetra_cms_shop_class shops_class)
        {
            SystemCmsDal.CreatCms_Shop().shop_class_del(shops_class);
        }
        public void shop_class_get(almetra_cms_shop_class shops_class)
        {
            SystemCmsDal.CreatCms_Shop().shop_class_get(shops_class);
        }

    }



    #endregion

    #region 知道模块
    /// <summary>
    /// 知道系统API
    /// </summary>
    public class know_system_api
    {
       
    }
    #endregion


    #region 日记模块
    /// <summary>
    /// 日记系统API
    /// </summary>
    public class diary_system_api
    {
        /// <summary>
        /// 插入日记微博单一模块
        /// </summary>
        public int diary_insert(almetra_cms_diary diary)
        {
            // Returns the integer from the data layer's diary_insert unchanged; what that value
            // means is set in the data layer.
            return SystemCmsDal.CreatCms_Diray().diary_insert(diary);
        }

        /// <summary>
        /// The parameterless overload forwards no arguments, so the choice of which diaries to
        /// delete rests entirely with the data layer.
        /// </summary>
        public void diary_del()
        {
            SystemCmsDal.CreatCms_Diray().diary_del();
        }
        public void diary_del(almetra_cms_diary diary)
        {
            SystemCmsDal.CreatCms_Diray().diary_del(diary);
        }
    }
    #endregion
}
