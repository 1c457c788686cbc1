/*
 * Previews a news-scraping job for a logged-in admin without saving anything. The job is loaded
 * into a caiji_system_api object from the "bh" query value. The code fetches the job's list page
 * and cuts out the list, then for each of cj_num items cuts an article link, fetches that page and
 * cuts out the title, author, time and body. get_page fills sf.pagestr and get_title fills
 * sf.title, so each cut value is copied before the next get_title call overwrites it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Caching;
using System.Web.Profile;
using Privirix.SystemCms;

public partial class admin_caiji_go : Page
	{
	protected void Page_Load(object sender, EventArgs e)
		{
		if (IsPostBack == false)
			{
			// Response.Redirect(url) ends the response, so the scraping below runs only when the
			// admin session value exists.
			if (Session["almetra_admin"] == null) { Response.Redirect("get_your_passport.aspx"); }
			caiji_system_api sf = new caiji_system_api();
			sf.caiji_get(Request.QueryString["bh"]);
			try
				{
				//采集列表
				string listUrl = sf.cj_url;
				sf.get_page(listUrl, sf.cj_code); //获取栏目前的源代码
				sf.get_title(sf.cj_class_page_start, sf.cj_class_page_end, sf.pagestr);//截取输入数据
				string getPageNewsListStr = sf.title;//实际采集新闻说明列表
				string ContentURLstr = "";
				// A non-numeric cj_num throws here and is shown through Label1.
				for (int i = 0; i < Convert.ToInt32(sf.cj_num); i++)
					{
					sf.get_title(sf.cj_class_url_start, sf.cj_class_url_end, getPageNewsListStr);//截取新闻地址
					// An empty cj_url_title means the cut link is already a full URL; otherwise it
					// is appended to that prefix.
					if (sf.cj_url_title == "")
						{
						ContentURLstr = sf.title;
						}
					else
						{
						ContentURLstr = sf.cj_url_title + sf.title;//获取新闻地址
						}
					//采集完成后去除已采集新闻防止干扰系统
					getPageNewsListStr = getPageNewsListStr.Replace(sf.cj_class_url_start + sf.title + sf.cj_class_url_end, "");
					//打开内容页
					sf.get_page(ContentURLstr, sf.cj_code); //获取源代码
					sf.get_title(sf.cj_title_start, sf.cj_title_end, sf.pagestr);//截取输入标题
					string title = sf.title;
					sf.get_title(sf.cj_author_start, sf.cj_author_end, sf.pagestr);//截取作者
					string author = sf.title;
					sf.get_title(sf.cj_time_start, sf.cj_time_end, sf.pagestr);//截取时间
					string addtime = sf.title;
					sf.get_title(sf.cj_body_start, sf.cj_body_end, sf.pagestr);//截取内容
					string body = sf.title;
					// An item whose title or body equals "false" is skipped.
					if (title != "false" && body != "false")
						{
						 Response.Write("采集编号" + i + "<br />标题 is " + HttpUtility.HtmlEncode(title) + "<br />");
						 Response.Write("作者 is " + HttpUtility.HtmlEncode(author)+"<br />");
						 Response.Write("时间 is " + HttpUtility.HtmlEncode(addtime)+"<br />");
						 Response.Write("新闻地址:"+HttpUtility.HtmlEncode(ContentURLstr)+"<br />");
						 	// Output goes under the big class folder alone when there is no small
						 	// class or cj_type is "0".
						 	if (sf.cj_smallclassname == "" || sf.cj_type == "0")
								{

								 Response.Write("生成目录: " + "../articls/"+HttpUtility.HtmlEncode(sf.cj_bigclassname)+"/<br />");
								}
							else
								{
									 Response.Write("生成目录: " + " ../articls/"+HttpUtility.HtmlEncode(sf.cj_bigclassname)+"/"+HttpUtility.HtmlEncode(sf.cj_smallclassname)+"/<br />");
								}
					 Response.Write("<hr />");
					}
				}
			}
			catch (Exception ex)
				{
				Label1.Visible = true;
				Label1.Text = "采集出错" + ex.ToString();
				}
			}
		}
	}
