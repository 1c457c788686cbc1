/*
 * Implements ISystemBar_Information as SQL statements over the bar, topic, reply, friend,
 * favourite-bar and bar category tables. Each public method takes a model object, turns the fields
 * it needs into parameters through make_param and runs one or two statements through SQLHelper.
 * Write methods return nothing. Read methods copy columns from the first result row back onto the
 * same object the caller passed in, so the caller must set the lookup key (bh, barid or barname)
 * before the call. The class keeps no fields. Two methods chain work: topic_hit_add loads the
 * topic through get_topic before writing, and del_bar removes a bar's topics and replies along
 * with it.
 */
using System;
using Privirix.SystemBarModel;
using Privirix.SystemBase;
using Privirix.ISystemBase;
using System.Data;
using System.Data.SqlClient;
//////////////////////////////////////////////////////////////////
////                     公共函数
//////////////////////////////////////////////////////////////////
//插入吧数据
//加入我喜欢功能
namespace Privirix.SystemBar
{
    /// <summary>
    /// Stateless, so one instance can serve any number of calls; every method goes straight to the
    /// database with no caching.
    /// </summary>
    public class bar_system_api : ISystemBar_Information
    {
            //生成参数,空值按空字符串处理
            private static SqlParameter make_param(string name, object value)
            {
                // A null value becomes an empty string instead of a database NULL, so
                // make_param("@barpic", null) stores "" in the column. Non-null values, including
                // ints such as bh, pass through unchanged.
                return new SqlParameter(name, value ?? string.Empty);
            }

                      //增加一个吧
            public void insert_bar(almetra_bar_information bar)
            {
                // The model properties bigclassname and smallclassname feed the columns
                // barbigclassname and barsmallclassname. bartime is never read from the model but
                // filled with the current time as text.
                string sql = "insert into almetra_bar_information (barname,bartime,barpic,barinfor,baruser,barbigclassname,barsmallclassname) values (@barname,@bartime,@barpic,@barinfor,@baruser,@barbigclassname,@barsmallclassname) ";
                // bar.bh is not sent; only the seven listed columns are written.
                SQLHelper.ExecNonQuery(sql,
                    make_param("@barname", bar.barname),
                    make_param("@bartime", DateTime.Now.ToString()),
                    make_param("@barpic", bar.barpic),
                    make_param("@barinfor", bar.barinfor),
                    make_param("@baruser", bar.baruser),
                    make_param("@barbigclassname", bar.bigclassname),
                    make_param("@barsmallclassname", bar.smallclassname));
              

             }

            //删除吧
            public void del_bar(almetra_bar_information bar)
            {
                string sql = "delete from almetra_bar_information where bh=@bh";
                // Both deletes go in one command that reuses @bh. Replies are removed first
                // because their subselect finds topic bh values through almetra_bar_topic.barid,
                // and those topic rows must still exist when it runs.
                string sql_and = "delete from almetra_bar_reply where id in (select bh from almetra_bar_topic where barid=@bh); delete from almetra_bar_topic where barid=@bh";
                SQLHelper.ExecNonQuery(sql, make_param("@bh", bar.bh));
                // Runs after the bar row is gone; it only needs the bar's bh, not the bar row
                // itself.
                SQLHelper.ExecNonQuery(sql_and, make_param("@bh", bar.bh));

            }
            //修改吧信息
            public void update_bar_infor(almetra_bar_information bar)
            {
                // Changes only barinfor. adminupdate_bar_infor also changes barname, and
                // update_bar also changes barpic and both class names. None of the three touches
                // baruser or bartime.
                string sql = "update almetra_bar_information set barinfor=@barinfor where bh=@bh";
                SQLHelper.ExecNonQuery(sql, make_param("@barinfor", bar.barinfor), make_param("@bh", bar.bh));
            }
            public void adminupdate_bar_infor(almetra_bar_information bar)
            {
                string sql = "update almetra_bar_information set barname=@barname,barinfor=@barinfor where bh=@bh";
                SQLHelper.ExecNonQuery(sql, make_param("@barname", bar.barname), make_param("@barinfor", bar.barinfor), make_param("@bh", bar.bh));
            }
            public void update_bar(almetra_bar_information bar)
            {
                string sql = "update almetra_bar_information set barname=@barname,barpic=@barpic,barinfor=@barinfor,barbigclassname=@barbigclassname,barsmallclassname=@barsmallclassname where bh=@bh";
                SQLHelper.ExecNonQuery(sql,
                    make_param("@barname", bar.barname),
                    make_param("@barpic", bar.barpic),
                    make_param("@barinfor", bar.barinfor),
                    make_param("@barbigclassname", bar.bigclassname),
                    make_param("@barsmallclassname", bar.smallclassname),
                    make_param("@bh", bar.bh));
            }
            //取得吧数据
            public void get_bar_information(almetra_bar_information bar)
            {
                string sql = "select * from almetra_bar_information where bh=@bh";
                // The result table is named "aa", and the lines below read it by that name.
                DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.select, "aa", make_param("@bh", bar.bh));
                // Rows[0] throws IndexOutOfRangeException when no bar has this bh, so a missing
                // bar surfaces as an exception here, unlike get_bar_informationbyname.
                bar.barname = ds.Tables["aa"].Rows[0]["barname"].ToString();
                bar.barpic = ds.Tables["aa"].Rows[0]["barpic"].ToString();
                bar.barinfor = ds.Tables["aa"].Rows[0]["barinfor"].ToString();
                bar.baruser = ds.Tables["aa"].Rows[0]["baruser"].ToString();
            }


            //取得吧的总数
            public int get_bar_sum(almetra_bar_information bar)
            {
                // Counts every bar; the bar argument plays no part in the query.
                string sql = "select count(*) as row from almetra_bar_information";
                DataSet ds = SQLHelper.DataAdapter(sql);
                // The no-argument DataAdapter overload is read from a table named "sqlTable", not
                // "aa".
                return Convert.ToInt32( ds.Tables["sqlTable"].Rows[0]["row"].ToString());
            }

            //发表话题
            public void post_topic(almetra_bar_topic topic)
            {
                // type and hits start at the literal '0'. time holds the posting time as
                // DateTime.Now.ToString() text in the current culture.
                string sql = "insert into almetra_bar_topic (title,time,author,content,type,hits,barid) values (@title,@time,@author,@content,'0','0',@barid) ";
                SQLHelper.ExecNonQuery(sql,
                    make_param("@title", topic.title),
                    make_param("@time", DateTime.Now.ToString()),
                    make_param("@author", topic.author),
                    make_param("@content", topic.content),
                    make_param("@barid", topic.barid));
            }
            //删除话题
            public void del_topic(almetra_bar_topic topic)
            {
                string sql = "delete from almetra_bar_topic where bh=@bh";
                // Replies point at their topic through their id column, which insert_reply fills
                // from reply.id, so matching id to the topic's bh removes that topic's replies.
                string almetra_bar_reply_delete = "delete from almetra_bar_reply where id=@bh";
                SQLHelper.ExecNonQuery(sql, make_param("@bh", topic.bh));
                SQLHelper.ExecNonQuery(almetra_bar_reply_delete, make_param("@bh", topic.bh));
            }
            //修改话题
            public void user_update(almetra_bar_topic topic)
            {
                string sql = "update almetra_bar_topic set title=@title,content=@content where bh=@bh";
                SQLHelper.ExecNonQuery(sql, make_param("@title", topic.title), make_param("@content", topic.content), make_param("@bh", topic.bh));
            }

            //取得话题总数
            public int get_topic_sum(almetra_bar_topic topic)
            {
                // Counts only topics whose barid equals topic.barid.
                string sql = "select count(*) as row from almetra_bar_topic where barid=@barid";
                DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.select, "aa", make_param("@barid", topic.barid));
                return Convert.ToInt32( ds.Tables["aa"].Rows[0]["row"].ToString());
            }

            //取得话题详细内容
            public void get_topic(almetra_bar_topic topic)
            {
                string sql = "select * from almetra_bar_topic where bh=@bh";
                DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.select, "aa", make_param("@bh", topic.bh));
                topic.title = ds.Tables["aa"].Rows[0]["title"].ToString();
                // time is stored as culture-formatted text and parsed back with Convert.ToDateTime
                // under the current culture. Reading it back depends on the same culture being in
                // effect.
                topic.time = Convert.ToDateTime(ds.Tables["aa"].Rows[0]["time"].ToString());
                topic.content = ds.Tables["aa"].Rows[0]["content"].ToString();
                topic.hits = Convert.ToInt32(ds.Tables["aa"].Rows[0]["hits"].ToString());
                topic.author = ds.Tables["aa"].Rows[0]["author"].ToString();
                topic.barid =Convert.ToInt32 ( ds.Tables["aa"].Rows[0]["barid"].ToString());
            }

            //插入回复
            public void insert_reply(almetra_bar_reply reply)
            {
                // reply.id must hold the bh of the topic being answered; del_topic and del_bar
                // find replies by that value.
                string sql = "insert into almetra_bar_reply (title,time,content,id,author) values (@title,@time,@content,@id,@author)";
                SQLHelper.ExecNonQuery(sql,
                    make_param("@title", reply.title),
                    make_param("@time", DateTime.Now.ToString()),
                    make_param("@content", reply.content),
                    make_param("@id", reply.id),
                    make_param("@author", reply.author));
            }
            //删除回复
            public void del_reply(almetra_bar_reply reply)
            {
                string sql = "delete from almetra_bar_reply where bh=@bh";
                SQLHelper.ExecNonQuery(sql, make_param("@bh", reply.bh));
            }

            //增加点击数目
            public void topic_hit_add(almetra_bar_topic topic)
            {
                // Reloads the topic from the database first. This overwrites title, time, content,
                // hits, author and barid on the caller's object, not just hits.
                get_topic(topic);
                // The count is incremented in code from the value just read: a stored 41 becomes
                // 42 and is written back as a separate update.
                int hits = topic.hits+1;
                string sql = "update almetra_bar_topic set hits=@hits where bh=@bh";
                SQLHelper.ExecNonQuery(sql, make_param("@hits", hits), make_param("@bh", topic.bh));
            }

            //加入精华和置顶
            public void ding_topic(almetra_bar_topic topic)
            {
                // Writes whatever topic.type holds. post_topic starts every topic at '0'.
                string sql = "update almetra_bar_topic set type=@type where bh=@bh";
                SQLHelper.ExecNonQuery(sql, make_param("@type", topic.type), make_param("@bh", topic.bh));
            }

            //更新最后回复时间
            public void update_last_action_time(almetra_bar_topic topic)
            {
                // Overwrites the same time column that post_topic filled at posting. From then on,
                // get_topic returns the latest activity time instead of the original post time.
                string sql = "update almetra_bar_topic set time=@time where bh=@bh";
                SQLHelper.ExecNonQuery(sql, make_param("@time", DateTime.Now.ToString()), make_param("@bh", topic.bh));
            }

            //根据吧名查询吧详细信息
            public bool get_bar_informationbyname(almetra_bar_information bar)
            {
                // Looks the bar up by barname instead of bh and reports the outcome as a bool
                // instead of throwing.
                try
                {
                    string sql = "select * from almetra_bar_information where barname=@barname";
                    DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.select, "aa", make_param("@barname", bar.barname));
                    bar.barname = ds.Tables["aa"].Rows[0]["barname"].ToString();
                    bar.barpic = ds.Tables["aa"].Rows[0]["barpic"].ToString();
                    bar.barinfor = ds.Tables["aa"].Rows[0]["barinfor"].ToString();
                    bar.baruser = ds.Tables["aa"].Rows[0]["baruser"].ToString();
                    return true;
                }
                catch
                {
                    // Any exception returns false, whether no row matched (Rows[0] out of range)
                    // or the query itself failed. The bar object may keep its old values.
                    return false;
                }
            }

            //增加好友进入好友表
            public void insert_friend(almetra_bar_friends friend)
            {
                // friend.bh is not written; del_friend later removes the row by bh.
                string sql = "insert into almetra_bar_friends (friendname,username) values (@friendname,@username)";
                SQLHelper.ExecNonQuery(sql, make_param("@friendname", friend.friendname), make_param("@username", friend.username));
            }
            //删除好友
            public void del_friend(almetra_bar_friends friend)
            {
                string sql = "delete from almetra_bar_friends where bh=@bh";
                SQLHelper.ExecNonQuery(sql, make_param("@bh", friend.bh));
            }

            //保存我喜欢的吧
            public void insert_bar_favourate(almetra_bar_mybar mybar)
            {
                // Nothing here checks for an existing pair; get_bar_favourate can be called first
                // to see whether this username and barname are already stored.
                string sql = "insert into almetra_bar_mybar (barname,username) values (@barname,@username)";
                SQLHelper.ExecNonQuery(sql, make_param("@barname", mybar.barname), make_param("@username", mybar.username));
            }

            //删除我喜欢的吧
            public void del_bar_favourate(almetra_bar_mybar mybar)
            {
                string sql ="delete from almetra_bar_mybar where bh=@bh";
                SQLHelper.ExecNonQuery(sql, make_param("@bh", mybar.bh));
            }

            //查询是否记录过这个吧
            public bool get_bar_favourate(almetra_bar_mybar bar)
            {
                try
                {
                    // Counts rows for this exact username and barname pair, so a duplicate pair
                    // gives a count above 1 and still returns true.
                    string sql = "select count(*) as rows from almetra_bar_mybar where username=@username and barname=@barname";
                    DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.select, "aa", make_param("@username", bar.username), make_param("@barname", bar.barname));
                    // A count of 0 returns false and any positive count returns true.
                    if (Convert.ToInt32(ds.Tables["aa"].Rows[0]["rows"].ToString()) > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    // Any failure also returns false, so the caller cannot tell a database error
                    // from a bar that was never saved.
                    return false;
                }

            }


        

            //增加吧大分类
            public void insert_bar_bigclass(almetra_bar_bigclass bigclass)
            {
                // Only the class name is inserted.
                string sql = "insert into almetra_bar_bigclass (barclassname) values (@barclassname)";
                SQLHelper.ExecNonQuery(sql, make_param("@barclassname", bigclass.barclassname));
            }

            //读取吧大分类
            public void bar_bigclass_get(almetra_bar_bigclass bigclass)
            {
                string sql = "select * from almetra_bar_bigclass where bh=@bh";
                DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.select, "aa", make_param("@bh", bigclass.bh));
                // Reads Rows[0], so an unknown bh throws instead of leaving barclassname
                // unchanged.
                bigclass.barclassname = ds.Tables["aa"].Rows[0]["barclassname"].ToString();
            }

            //修改吧大分类
            public void update_bar_bigclass(almetra_bar_bigclass bigclass)
            {
                string sql = "update almetra_bar_bigclass set barclassname=@barclassname where bh=@bh";
                SQLHelper.ExecNonQuery(sql, make_param("@barclassname", bigclass.barclassname), make_param("@bh", bigclass.bh));
            }

            //删除吧大分类
            public void del_bar_bigclass(almetra_bar_bigclass bigclass)
            {
                string sql = "delete from almetra_bar_bigclass where bh=@bh";
                SQLHelper.ExecNonQuery(sql, make_param("@bh", bigclass.bh));
            }

            //增加吧小分类
            public void insert_bar_smallclass(almetra_bar_smallclass smallclass)
            {
                // barbiclassid is the column that ties a small class to a big class; it takes
                // smallclass.barbiclassid as given.
                string sql = "insert into almetra_bar_smallclass (barname,barbiclassid) values (@barname,@barbiclassid)";
                SQLHelper.ExecNonQuery(sql, make_param("@barname", smallclass.barname), make_param("@barbiclassid", smallclass.barbiclassid));
            }

            //读取吧小分类
            public void bar_smallclass_get(almetra_bar_smallclass smallclass)
            {
                string sql = "select * from almetra_bar_smallclass where bh=@bh";
                DataSet ds = SQLHelper.DataAdapter(sql, SQLHelper.SDACmd.select, "aa", make_param("@bh", smallclass.bh));
                smallclass.barname = ds.Tables["aa"].Rows[0]["barname"].ToString();
                // The column value is converted directly with Convert.ToInt32 rather than through
                // ToString as the other readers do.
                smallclass.barbiclassid = Convert.ToInt32(ds.Tables["aa"].Rows[0]["barbiclassid"]);
            }

            //修改吧小分类,withbigclass为真时也改所属大分类
            public void update_bar_smallclass(almetra_bar_smallclass smallclass, bool withbigclass)
            {
                // With withbigclass false only barname changes and barbiclassid stays as stored.
                // With true, both columns are set from the object.
                string sql = withbigclass ? "update almetra_bar_smallclass set barname=@barname,barbiclassid=@barbiclassid where bh=@bh" : "update almetra_bar_smallclass set barname=@barname where bh=@bh";
                // Both statement forms receive the same three parameters; only the withbigclass
                // form refers to @barbiclassid.
                SQLHelper.ExecNonQuery(sql, make_param("@barname", smallclass.barname), make_param("@barbiclassid", smallclass.barbiclassid), make_param("@bh", smallclass.bh));
            }

            //删除吧小分类
            public void del_bar_smallclass(almetra_bar_smallclass smallclass)
            {
                string sql = "delete from almetra_bar_smallclass where bh=@bh";
                // Only the small-class row is removed. Rows in almetra_bar_information that name
                // this class in barsmallclassname are not changed here.
                SQLHelper.ExecNonQuery(sql, make_param("@bh", smallclass.bh));
            }
    }
}
