/*
 * Declares two del_user_money overloads taking a username and an int money; the second adds a
 * string bh.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemKnow_SystemKnow
    {
        void del_user_money(string username, int money);
        void del_user_money(string username, int money, string bh);
    }
}
