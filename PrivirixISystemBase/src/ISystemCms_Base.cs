/*
 * Declares hit updates for news and downloads entries, each with a bh-only form and a (bh, hit)
 * form in which hit is also a string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemCms_Base
    {
        void news_hits_add(string bh);
        void news_hits_add(string bh, string hit);
        void downloads_hits_add(string bh);
        void downloads_hits_add(string bh, string hit);
    }
}
