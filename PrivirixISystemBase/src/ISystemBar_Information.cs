/*
 * Declares the contract for bar operations on the Privirix.SystemBarModel types: bar records,
 * topics, replies, friends, favourites, and two class levels. All members but
 * update_bar_smallclass take a single model object. The only return values are two int counts,
 * get_bar_sum and get_topic_sum, and two bool lookups, get_bar_informationbyname and
 * get_bar_favourate. Every other member is void, so its effect reaches the caller only through
 * side effects, such as changes to the object passed in.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Privirix.SystemCmsModel;
using Privirix.SystemBlogModel;
using Privirix.SystemBarModel;

namespace Privirix.ISystemBase
{
    public interface ISystemBar_Information
    {
        void insert_bar(almetra_bar_information bar);
        void del_bar(almetra_bar_information bar);
        void update_bar_infor(almetra_bar_information bar);
        void adminupdate_bar_infor(almetra_bar_information bar);
        void update_bar(almetra_bar_information bar);
        void get_bar_information(almetra_bar_information bar);
        int get_bar_sum(almetra_bar_information bar);
        void post_topic(almetra_bar_topic topic);
        void del_topic(almetra_bar_topic topic);
        void user_update(almetra_bar_topic topic);
        int get_topic_sum(almetra_bar_topic topic);
        void get_topic(almetra_bar_topic topic);
        void insert_reply(almetra_bar_reply reply);
        void del_reply(almetra_bar_reply reply);
        void topic_hit_add(almetra_bar_topic topic);
        void ding_topic(almetra_bar_topic topic);
        void update_last_action_time(almetra_bar_topic topic);
        /// <summary>
        /// Unlike get_bar_information above, this lookup returns a bool, so a caller can branch on
        /// the result directly.
        /// </summary>
        bool get_bar_informationbyname(almetra_bar_information bar);
        void insert_friend(almetra_bar_friends friend);
        void del_friend(almetra_bar_friends friend);
        void insert_bar_favourate(almetra_bar_mybar mybar);
        void del_bar_favourate(almetra_bar_mybar mybar);
        bool get_bar_favourate(almetra_bar_mybar bar);
        void insert_bar_bigclass(almetra_bar_bigclass bigclass);
        void bar_bigclass_get(almetra_bar_bigclass bigclass);
        void update_bar_bigclass(almetra_bar_bigclass bigclass);
        void del_bar_bigclass(almetra_bar_bigclass bigclass);
        void insert_bar_smallclass(almetra_bar_smallclass smallclass);
        void bar_smallclass_get(almetra_bar_smallclass smallclass);
        /// <summary>
        /// This is the only member here with a second parameter: withbigclass is a plain bool flag
        /// passed beside the model.
        /// </summary>
        void update_bar_smallclass(almetra_bar_smallclass smallclass, bool withbigclass);
        void del_bar_smallclass(almetra_bar_smallclass smallclass);
    }
}
