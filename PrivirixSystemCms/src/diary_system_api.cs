/*
 * Adds, clears and deletes entries of the almetra_cms_diary log table, each through one SQLHelper
 * call with text parameters built by sql_param.
 */
using System;
using System.Linq;
using Privirix.SystemBase;
using System.Data.SqlClient;
using Privirix.SystemCmsModel;


namespace Privirix.SystemCms
{
    public class diary_system_api:Privirix.ISystemBase.ISystemCms_Diary
    {
        /// <summary>
        /// 向数据库中插入一条特定的操作留痕记录.
        /// </summary>
        /// <param name="diary">name,action,actiontime,ip分别代表操作的用户名、操作、操作时间和ip地址</param>
        public int diary_insert(almetra_cms_diary diary)
        {
            String strsql = "insert into almetra_cms_diary (name,action,actiontime,ip) values (@name,@action,@actiontime,@ip)";
            // Returns the count SQLHelper reports for the insert, 1 when the row is written.
            return SQLHelper.ExecNonQuery(strsql, sql_param("@name", diary.name), sql_param("@action", diary.action), sql_param("@actiontime", diary.actiontime), sql_param("@ip", diary.ip));
        }

        /// <summary>
        /// 清除全部管理日记.
        /// </summary>
        public void diary_del()
        {
            // There is no WHERE clause, so every diary entry is deleted.
            String strsql = "delete from almetra_cms_diary";
            SQLHelper.ExecNonQuery(strsql);
        }
        /// <summary>
        /// 清除指定bh的管理日记.
        /// </summary>
        /// <param name="diary">bh为所要删除的管理日记的编号</param>
        public void diary_del(almetra_cms_diary diary)
        {
            String strsql = "delete from almetra_cms_diary where bh=@bh";
            SQLHelper.ExecNonQuery(strsql, sql_param("@bh", diary.bh));
        }

        /// <summary>
        /// 创建SQL参数，空值按空字符串处理
        /// </summary>
        private static SqlParameter sql_param(String name, object value)
        {
            // null becomes an empty string, and each value, bh included, is sent as text.
            return new SqlParameter(name, Convert.ToString(value));
        }
    }
}
