/*
 * Business-layer wrappers that forward user money calls to the data-access object returned by
 * SystemKnowDal.CreateKnow_SystemKnow.
 */
namespace Privirix.SystemKnowBll
{
   public class know_system_api
    {
       #region 删除金钱 会员
        /// <summary>
        /// Nothing is checked here, so a null username or a negative money value is passed to the
        /// data layer as given.
        /// </summary>
        public void del_user_money(string username, int money)
        {
            Privirix.SystemDalFactory.SystemKnowDal.CreateKnow_SystemKnow().del_user_money(username, money);
        }

        #endregion
        /// <summary>
        /// Works like the two-argument overload but also passes bh unchanged, and it asks the
        /// factory for the data-access object again on each call.
        /// </summary>
        public void del_user_money(string username, int money, string bh)
        {
            Privirix.SystemDalFactory.SystemKnowDal.CreateKnow_SystemKnow().del_user_money(username, money, bh);
        } 
    }
}
