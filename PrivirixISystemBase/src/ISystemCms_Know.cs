/*
 * Declares ISystemCms_Know as an empty interface, so any class can implement it without adding
 * members.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemCms_Know
    {
    }
}
