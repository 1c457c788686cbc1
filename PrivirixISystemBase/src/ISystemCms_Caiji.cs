/*
 * Declares the caiji contract: add, get, update and delete of an almetra_cms_caiji record, each in
 * loose-string and model forms. It also declares get_page and get_title, which take url/type and
 * start/end/pagestr strings and return nothing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemCms_Caiji
    {
        /// <summary>
        /// Twenty-one string parameters, most in start/end pairs; every argument is a string, so a
        /// swapped pair still compiles and the order must match exactly.
        /// </summary>
        void caiji_add(string cj_name, string cj_bigclassname, string cj_smallclassname, string cj_type, string cj_come, string cj_url, string cj_code, string cj_title_start, string cj_title_end, string cj_author_start, string cj_author_end, string cj_time_start, string cj_time_end, string cj_body_start, string cj_body_end, string cj_num, string cj_class_page_start, string cj_class_page_end, string cj_class_url_start, string cj_class_url_end, string cj_url_title);
        void caiji_add(almetra_cms_caiji caiji);
        void caiji_get(string bh);
        void caiji_get(almetra_cms_caiji cms_caiji);
        void caiji_update(string strsql);
        /// <summary>
        /// Takes the same twenty-one strings as caiji_add with cj_bh appended, twenty-two in all.
        /// </summary>
        void caiji_update(string cj_name, string cj_bigclassname, string cj_smallclassname, string cj_type, string cj_come, string cj_url, string cj_code, string cj_title_start, string cj_title_end, string cj_author_start, string cj_author_end, string cj_time_start, string cj_time_end, string cj_body_start, string cj_body_end, string cj_num, string cj_class_page_start, string cj_class_page_end, string cj_class_url_start, string cj_class_url_end, string cj_url_title, string cj_bh);
        void caiji_update(almetra_cms_caiji cms_caiji);
        void caiji_del(string bh);
        void caiji_del(almetra_cms_caiji cms_caiji);
        void get_page(string url, string type);
        /// <summary>
        /// Returns void, so nothing derived from start, end and pagestr comes back as a return
        /// value.
        /// </summary>
        void get_title(string start, string end, string pagestr);
    }
}
