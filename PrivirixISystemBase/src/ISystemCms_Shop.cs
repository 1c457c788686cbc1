/*
 * Declares shop-entry and shop-class operations over almetra_cms_shops and almetra_cms_shop_class,
 * plus template methods that pair a shop with an almetra_cms_example. Update has only a strsql
 * string form for both entries and classes, while insert, get and delete also have model forms.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemCms_Shop
    {
        /// <summary>
        /// Fourteen strings, with money and both sell times included.
        /// </summary>
        void insert_shop(string shop_name, string shop_infor, string shop_pic, string shop_money, string shop_place, string sell_time, string sell_end_time, string seller_name, string seller_qq, string seller_phone, string seller_email, string bigclassname, string xiangguan, string tag);
        void insert_shop(almetra_cms_shops shops);
        void get_shop(string bh);
        void get_shop(almetra_cms_shops shops);
        void update_shop(string strsql);
        void del_shop(string bh);
        void del_shop(almetra_cms_shops shops);
        /// <summary>
        /// Takes the same fourteen strings as insert_shop with newid appended.
        /// </summary>
        void get_shop_template(string shop_name, string shop_infor, string shop_pic, string shop_money, string shop_place, string sell_time, string sell_end_time, string seller_name, string seller_qq, string seller_phone, string seller_email, string bigclassname, string xiangguan, string tag, string newid);
        void get_shop_template(almetra_cms_shops shops, almetra_cms_example template);
        void shop_class_insert(string classname);
        void shop_class_insert(almetra_cms_shop_class shops_class);
        void shop_class_update(string strsql);
        /// <summary>
        /// bh comes before filename, as in the download and news class deletes.
        /// </summary>
        void shop_class_del(string bh, string filename);
        void shop_class_del(almetra_cms_shop_class shop_class);
        void shop_class_get(string bh);
        void shop_class_get(almetra_cms_shop_class shop_class);
    }
}
