/*
 * Declares login checks: login has a parameterless form, a model form and a username/password
 * form, all returning bool. get_information and login_information return void, and Format(object)
 * returns a string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemCms_Login
    {
        void get_information(string username, string password);
        bool login();
        bool login(almetra_cms_admin cms_admin);
        bool login(string username, string password);
        void login_information(string username, string password);
        void login_information(almetra_cms_admin cms_admin);
        string Format(object input);
    }
}
