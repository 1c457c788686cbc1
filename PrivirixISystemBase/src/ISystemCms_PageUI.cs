/*
 * Declares news class page operations: four css lookups, by classnamebh or classname, for big and
 * small classes, each taking a model object. It also declares two index builders that take bhn and
 * requestpage strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemCms_PageUI
    {
        void news_class_css_by_classnamebh(almetra_cms_bigclass bigclass);
        void news_class_css_by_classname(almetra_cms_bigclass bigclass);
        void news_smallclass_css_by_classnamebh(almetra_cms_smallclass smallclass);
        void news_smallclass_css_by_classname(almetra_cms_smallclass smallclass);
        /// <summary>
        /// news_class_index and news_class_sindex share the (bhn, requestpage) signature, so only
        /// the method name chooses between them.
        /// </summary>
        void news_class_index(string bhn, string requestpage);
        void news_class_sindex(string bhn, string requestpage);
    }
}
