/*
 * Declares member-account operations over almetra_cms_usertete: registration, existence checks,
 * login, deletion, money updates, lookup and profile updates, most in both loose-string and model
 * forms. The checks and logins return bool, and every other member returns void.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemCms_User
    {
        /// <summary>
        /// Eleven strings, with both name and username present; money and age are strings here.
        /// </summary>
        void user_resign(string name, string password, string admin, string money, string qq, string email, string age, string last_login_time, string sex, string pic, string username);
        void user_resign(almetra_cms_usertete cms_user);
        bool check_user(string name);
        bool check_user(almetra_cms_usertete cms_user);
        bool check_user_by_username(almetra_cms_usertete cms_user);
        bool check_user(string name, string username);
        bool login(string name, string password);
        bool login(almetra_cms_usertete cms_user);
        bool check_login(string name, string password, string bh);
        void resign_del(string bh, string username);
        void resign_del(almetra_cms_usertete cms_user);
        /// <summary>
        /// resign_money_update has four forms: money as int or as string with bh, a model form, and
        /// (username, int, type), so a string money and an int money pick different overloads.
        /// </summary>
        void resign_money_update(string bh, int money);
        void resign_money_update(almetra_cms_usertete cms_user);
        void resign_money_update(string bh, string money);
        void resign_money_update(string username, int money, string type);
        void resign_get(string bh);
        /// <summary>
        /// The model lookup comes as two named methods, by bh and by name, because two overloads
        /// taking only almetra_cms_usertete could not coexist.
        /// </summary>
        void resign_getbybh(almetra_cms_usertete cms_user);
        void resign_getbyname(almetra_cms_usertete cms_user);
        void resign_get(string bh, string username);
        void resign_update(string password, string qq, string email, string age, string last_login_time, string sex, string pic, string ifpic, string name, string username);
        void resign_update(almetra_cms_usertete cms_user);
        /// <summary>
        /// Model updates are chosen by method name: _withoutpassword and _withpassword sit beside
        /// the plain resign_update.
        /// </summary>
        void resign_update_withoutpassword(almetra_cms_usertete cms_user);
        void resign_update_withpassword(almetra_cms_usertete cms_user);
        bool user(string user);
    }
}
