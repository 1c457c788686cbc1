/*
 * Forwards operations on bars, topics, replies, friends, favourites and big and small classes to
 * the object returned by SystemBarDal.CreatBar_Information(). Each public method makes that
 * factory call again, passes its arguments through unchanged and returns whatever the call
 * returns. No validation, state or call order lives in this layer. Any rule about required fields,
 * duplicates or missing records is whatever the data-access object enforces.
 */
using Privirix.SystemDalFactory;
using Privirix.SystemBarModel;

namespace Privirix.SystemBarBll
{
    /// <summary>
    /// Has no fields, so instances are interchangeable and calls on one instance share nothing with
    /// each other.
    /// </summary>
    public class bar_system_api
    {
        public void insert_bar(almetra_bar_information bar)
        {
            SystemBarDal.CreatBar_Information().insert_bar(bar);
        }
        public void del_bar(almetra_bar_information bar)
        {
            SystemBarDal.CreatBar_Information().del_bar(bar);
        }
        public void update_bar(almetra_bar_information bar)
        {
            SystemBarDal.CreatBar_Information().update_bar(bar);
        }
        /// <summary>
        /// Returns void, so the caller gets back only what the data-access call leaves in the
        /// passed bar object.
        /// </summary>
        public void get_bar_information(almetra_bar_information bar)
        {
            SystemBarDal.CreatBar_Information().get_bar_information(bar);
        }
        public void post_topic(almetra_bar_topic topic)
        {
            SystemBarDal.CreatBar_Information().post_topic(topic);
        }
        public void del_topic(almetra_bar_topic topic)
        {
            SystemBarDal.CreatBar_Information().del_topic(topic);
        }
        /// <summary>
        /// Like get_bar_information, it returns nothing, so any fetched topic data can only reach
        /// the caller through the topic argument.
        /// </summary>
        public void get_topic(almetra_bar_topic topic)
        {
            SystemBarDal.CreatBar_Information().get_topic(topic);
        }
        /// <summary>
        /// The count is passed straight back, and what it counts for a given topic depends entirely
        /// on the data-access query.
        /// </summary>
        public int get_topic_sum(almetra_bar_topic topic)
        {
            return SystemBarDal.CreatBar_Information().get_topic_sum(topic);
        }
        public void insert_reply(almetra_bar_reply reply)
        {
            SystemBarDal.CreatBar_Information().insert_reply(reply);
        }
        public void topic_hit_add(almetra_bar_topic topic)
        {
            SystemBarDal.CreatBar_Information().topic_hit_add(topic);
        }
        public void update_last_action_time(almetra_bar_topic topic)
        {
            SystemBarDal.CreatBar_Information().update_last_action_time(topic);
        }
        /// <summary>
        /// Forwards the topic unchanged, and this layer does not look at which topic fields the
        /// data-access call uses.
        /// </summary>
        public void ding_topic(almetra_bar_topic topic)
        {
            SystemBarDal.CreatBar_Information().ding_topic(topic);
        }
        public void update_bar_infor(almetra_bar_information bar)
        {
            SystemBarDal.CreatBar_Information().update_bar_infor(bar);
        }
        public void user_update(almetra_bar_topic topic)
        {
            SystemBarDal.CreatBar_Information().user_update(topic);
        }
        /// <summary>
        /// The bool is forwarded as-is, and this layer gives true or false no meaning of its own.
        /// </summary>
        public bool get_bar_informationbyname(almetra_bar_information bar)
        {
            return SystemBarDal.CreatBar_Information().get_bar_informationbyname(bar);
        }
        public int get_bar_sum(almetra_bar_information bar)
        {
            return SystemBarDal.CreatBar_Information().get_bar_sum(bar);
        }
        public void adminupdate_bar_infor(almetra_bar_information bar)
        {
            SystemBarDal.CreatBar_Information().adminupdate_bar_infor(bar);
        }
        public void del_reply(almetra_bar_reply reply)
        {
            SystemBarDal.CreatBar_Information().del_reply(reply);
        }
        public void insert_friend(almetra_bar_friends friend)
        {
            SystemBarDal.CreatBar_Information().insert_friend(friend);
        }
        public void del_friend(almetra_bar_friends friend)
        {
            SystemBarDal.CreatBar_Information().del_friend(friend);
        }
        public void insert_bar_favourate(almetra_bar_mybar mybar)
        {
            SystemBarDal.CreatBar_Information().insert_bar_favourate(mybar);
        }
        public void del_bar_favourate(almetra_bar_mybar mybar)
        {
            SystemBarDal.CreatBar_Information().del_bar_favourate(mybar);
        }
        /// <summary>
        /// Like get_bar_informationbyname, the bool comes straight from the data-access call with
        /// nothing checked here.
        /// </summary>
        public bool get_bar_favourate(almetra_bar_mybar bar)
        {
            return SystemBarDal.CreatBar_Information().get_bar_favourate(bar);
        }
        public void insert_bar_bigclass(almetra_bar_bigclass bigclass)
        {
            SystemBarDal.CreatBar_Information().insert_bar_bigclass(bigclass);
        }
        /// <summary>
        /// Returns void, so the caller sees only what the data-access call writes into the passed
        /// big-class object.
        /// </summary>
        public void bar_bigclass_get(almetra_bar_bigclass bigclass)
        {
            SystemBarDal.CreatBar_Information().bar_bigclass_get(bigclass);
        }
        public void update_bar_bigclass(almetra_bar_bigclass bigclass)
        {
            SystemBarDal.CreatBar_Information().update_bar_bigclass(bigclass);
        }
        public void del_bar_bigclass(almetra_bar_bigclass bigclass)
        {
            SystemBarDal.CreatBar_Information().del_bar_bigclass(bigclass);
        }
        public void insert_bar_smallclass(almetra_bar_smallclass smallclass)
        {
            SystemBarDal.CreatBar_Information().insert_bar_smallclass(smallclass);
        }
        /// <summary>
        /// Same pattern as bar_smallclass_get's big-class counterpart, with any result left in the
        /// passed small-class object.
        /// </summary>
        public void bar_smallclass_get(almetra_bar_smallclass smallclass)
        {
            SystemBarDal.CreatBar_Information().bar_smallclass_get(smallclass);
        }
        /// <summary>
        /// This is the only method with a second argument, and withbigclass is handed to the
        /// data-access update without this layer reading it.
        /// </summary>
        public void update_bar_smallclass(almetra_bar_smallclass smallclass, bool withbigclass)
        {
            SystemBarDal.CreatBar_Information().update_bar_smallclass(smallclass, withbigclass);
        }
        public void del_bar_smallclass(almetra_bar_smallclass smallclass)
        {
            SystemBarDal.CreatBar_Information().del_bar_smallclass(smallclass);
        }
    }
}
