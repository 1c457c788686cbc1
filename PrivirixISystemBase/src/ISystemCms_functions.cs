/*
 * Declares helper members: gettag and Left return strings, and news_list takes a string array.
 * Four template members take almetra_cms_template, a different type from the almetra_cms_example
 * used by ISystemCms_Template.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemCms_functions
    {
        string gettag(string PageStr);
        string Left(string str, int L);
        string news_list(string[] p);
        void template_insert(almetra_cms_template template);
        void template_get(almetra_cms_template template);
        void template_update(almetra_cms_template template);
        void template_del(almetra_cms_template template);
    }
}
