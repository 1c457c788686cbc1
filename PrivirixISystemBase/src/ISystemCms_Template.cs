/*
 * Declares template operations on almetra_cms_example, mixing model, string-field and strsql
 * forms. Deletes use two names: delete_template for the bh and strsql forms, and del_template for
 * the model form.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemCms_Template
    {
        void insert_template(almetra_cms_example template);
        void insert_template(string example, string name, string place);
        void get_system_template();
        void get_system_template(string bh);
        void get_template(almetra_cms_example template);
        /// <summary>
        /// update_template has three forms: a template string plus bh, a model object, and a lone
        /// strsql string.
        /// </summary>
        void update_template(string template, string bh);
        void update_template(almetra_cms_example template);
        void update_template(string strsql);
        void delete_template(string bh);
        void del_template(almetra_cms_example template);
        void delete_template(string strsql, string type);
    }
}
