/*
 * Declares diary operations: an insert that returns an int, and two deletes, one with no arguments
 * and one taking an almetra_cms_diary.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemCms_Diary
    {
        int diary_insert(almetra_cms_diary diary);
        void diary_del();
        void diary_del(almetra_cms_diary diary);
    }
}
