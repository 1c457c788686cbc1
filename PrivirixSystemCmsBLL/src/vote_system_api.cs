using Privirix.ISystemBase;
using Privirix.SystemCmsModel;
using Privirix.SystemDalFactory;

namespace Privirix.SystemCmsBLL
{
    #region 投票系统
    /// <summary>
    /// 投票系统API
    /// </summary>
    public class vote_system_api
    {
        /// <summary>
        /// 增加投票
        /// </summary>
        /// <param name="thistext">内容</param>
        /// <param name="votename">名称</param>
        /// <param name="type">类型</param>
        public void vote_insert(string thistext, string votename, string type)
        {
            // Like the rest of this class, this forwards to a new data-layer object from
            // SystemCmsDal.CreatCms_Vote() on every call.
            SystemCmsDal.CreatCms_Vote().vote_insert(thistext, votename, type);
        }

        /// <summary>
        /// 修改增加投票
        /// </summary>
        /// <param name="thistext">内容</param>
        /// <param name="countmore">整体加数</param>
        /// <param name="votename">名称</param>
        /// <param name="type">类型</param>
        /// <param name="bhlist">修改子表加数</param>
        /// <param name="bh">修改主表需要的ID</param>
        public bool vote_update(string thistext, int countmore, string votename, string type, string bhlist, string bh)
        {
            return SystemCmsDal.CreatCms_Vote().vote_update(thistext, countmore, votename, type, bhlist, bh);

        }

        /// <summary>
        /// 获得投票数据
        /// </summary>
        public void vote_get(string bh)
        {
            // The data-layer result is not returned, so this method gives the caller nothing back.
            SystemCmsDal.CreatCms_Vote().vote_get(bh);
        }
        /// <summary>
        /// 获得内容投票数据
        /// </summary>
        public void vote_content_get(string bh)
        {
            SystemCmsDal.CreatCms_Vote().vote_content_get(bh);
        }

        /// <summary>
        /// 更新内容投票
        /// </summary>
        public void vote_content_update(string bh,int votenum)
        {
            // votenum is passed through with no range check, so zero or negative values reach the
            // data layer unchanged.
            SystemCmsDal.CreatCms_Vote().vote_content_update(bh, votenum);
        }

        public void vote_del(string bh)
        {
            SystemCmsDal.CreatCms_Vote().vote_del(bh);
        }

    }
    #endregion
}
