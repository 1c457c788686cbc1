/*
 * Serves the blog admin page: it lists blog posts through data sources bound in markup, adds blog
 * classes, uploads a class picture and sends search terms on to search_blog.aspx. Page_Load runs
 * on every request before any click handler, so its session and rights checks, and its choice of
 * whether the add-class panel shows, come first each time. Adding a class checks for a duplicate
 * through blog_system_api and records each attempt, success or failure, as a diary entry through
 * diary_system_api. The upload handler writes only .jpg files into /style/blogpic/ and puts the
 * saved picture's site path into TextBox8.
 */
#pragma warning disable 1591

namespace ASP {
    
    
    /// <summary>
    /// blog_manage_aspx 的类。
    /// </summary>
    /// <remarks>
    /// 自动生成的类。
    /// </remarks>
    public class cydavel_admin_blog_manage : global::System.Web.UI.Page, global::System.Web.SessionState.IRequiresSessionState {
        #region 网页控件声明
        
        /// <summary>
        /// TextBox1 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox TextBox1;
        
        /// <summary>
        /// TextBox2 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox TextBox2;
        
        /// <summary>
        /// TextBox8 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox TextBox8;
        
        /// <summary>
        /// myfile 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件中。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputFile myfile;
        
        /// <summary>
        /// Button2 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button Button2;
        
        /// <summary>
        /// Button1 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button Button1;
        
        /// <summary>
        /// Button7 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button Button7;
        
        /// <summary>
        /// add_class 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件中。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl add_class;
        
        /// <summary>
        /// TextBox6 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.TextBox TextBox6;
        
        /// <summary>
        /// Button3 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button Button3;
        
        /// <summary>
        /// Button4 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button Button4;
        
        /// <summary>
        /// Button5 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Button Button5;
        
        /// <summary>
        /// Label1 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.Label Label1;
        
        /// <summary>
        /// GridView2 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.GridView GridView2;
        
        /// <summary>
        /// GridView1 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.GridView GridView1;
        
        /// <summary>
        /// SqlDataSource1 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource1;
        
        /// <summary>
        /// SqlDataSource2 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件中。
        /// </remarks>
        protected global::System.Web.UI.WebControls.SqlDataSource SqlDataSource2;
        
        /// <summary>
        /// form1 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件中。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        #endregion
        
        public cydavel_admin_blog_manage() {
        }
        
        protected void Page_Load(object sender, global::System.EventArgs e) {
            // A missing admin session sends the browser to the login page; Response.Redirect(url)
            // ends the response there, so nothing below runs for that request.
            if (Session["almetra_admin"] == null) {
                Response.Redirect("get_your_passport.aspx");
            }
            // With bigclassname=all, SqlDataSource1 is switched to return every row of
            // almetra_blog_news, largest bh first; any other value keeps the query set in markup.
            if (Request.QueryString["bigclassname"] == "all") {
                SqlDataSource1.SelectCommand = "SELECT * FROM [almetra_blog_news]  ORDER BY bh DESC ";
            }
            global::Privirix.SystemCmsBLL.quanxian_system_api rightsApi = new global::Privirix.SystemCmsBLL.quanxian_system_api();
            // When check_page returns true for this page and the session's pageset string, the
            // user is sent to information.aspx, which is given this page as its return address.
            if (rightsApi.check_page("blog_manage.aspx", Session["pageset"].ToString())) {
                Response.Redirect("information.aspx?in=wrong&returnurl=blog_manage.aspx");
            }
            // The panel's visibility is reset on every request from the query string, so it shows
            // only on URLs carrying add=class; Button7 can hide it again on a postback.
            if (Request.QueryString["add"] == "class") {
                add_class.Visible = true;
                return;
            }
            add_class.Visible = false;
        }
        
        protected void Button1_Click(object sender, global::System.EventArgs e) {
            // An empty title stops here with a message; an empty English name in TextBox2 is not
            // checked here.
            if (TextBox1.Text == "") {
                Label1.Text = "添加分类出错,可能你的分类标题未填写";
                return;
            }
            try {
                global::Privirix.SystemBlogModel.almetra_blog_bigclassname blogClass = new global::Privirix.SystemBlogModel.almetra_blog_bigclassname();
                blogClass.chinesename = TextBox1.Text;
                blogClass.bigclassname = TextBox2.Text;
                global::Privirix.SystemBlogBll.blog_system_api blogApi = new global::Privirix.SystemBlogBll.blog_system_api();
                // If the class already exists, only a diary entry and a message follow and nothing
                // is inserted.
                bool exists = blogApi.jungel_blog_class_exit(blogClass);
                if (exists) {
                    global::Privirix.SystemCmsModel.almetra_cms_diary failDiary = new global::Privirix.SystemCmsModel.almetra_cms_diary();
                    failDiary.name = Session["almetra_admin"].ToString();
                    failDiary.actiontime = global::System.DateTime.Now;
                    // The diary entry stores the admin name, the time, the client IP and a text
                    // naming the English class name that clashed.
                    failDiary.action = Session["almetra_admin"].ToString() + "尝试添加博客分类,但出错,存在" + blogClass.bigclassname + "的博客";
                    failDiary.ip = this.Page.Request.UserHostAddress;
                    global::Privirix.SystemCmsBLL.diary_system_api failDiaryApi = new global::Privirix.SystemCmsBLL.diary_system_api();
                    failDiaryApi.diary_insert(failDiary);
                    Label1.Text = "已存在该分类,或英文名称中输入了中文";
                } else {
                    global::Privirix.SystemCmsModel.almetra_cms_diary okDiary = new global::Privirix.SystemCmsModel.almetra_cms_diary();
                    okDiary.name = Session["almetra_admin"].ToString();
                    okDiary.actiontime = global::System.DateTime.Now;
                    okDiary.action = Session["almetra_admin"].ToString() + "尝试添加博客分类,成功添加";
                    okDiary.ip = this.Page.Request.UserHostAddress;
                    global::Privirix.SystemCmsBLL.diary_system_api okDiaryApi = new global::Privirix.SystemCmsBLL.diary_system_api();
                    okDiaryApi.diary_insert(okDiary);
                    // The class is stored under the fixed username "system", whatever admin added
                    // it.
                    blogClass.username = "system";
                    blogApi.blog_class_insert(blogClass);
                    // Redirecting back to the plain page URL reloads the lists, and without
                    // add=class the panel is hidden again.
                    Response.Redirect("blog_manage.aspx");
                }
            } catch (global::System.Exception ex) {
                // The full exception text is appended to the label, so the cause shows on the
                // page.
                Label1.Text = "添加分类出错,可能你的分类标题出现了特殊字符" + ex.ToString();
            }
        }
        
        /// <summary>
        /// Plain search: the term goes to search_blog.aspx with no type parameter.
        /// </summary>
        protected void Button3_Click(object sender, global::System.EventArgs e) {
            if (TextBox6.Text == "") {
                Label1.Text = "搜索框文本不能为空";
                return;
            }
            // UrlEncode keeps the term intact in the query string; for example "a&b" becomes
            // "a%26b" and is not split into a second parameter.
            Response.Redirect("search_blog.aspx?like=" + Server.UrlEncode(TextBox6.Text));
        }
        
        protected void Button4_Click(object sender, global::System.EventArgs e) {
            if (TextBox6.Text == "") {
                Label1.Text = "搜索框文本不能为空";
                return;
            }
            // Same as the plain search, but adds type=high to the URL.
            Response.Redirect("search_blog.aspx?type=high&like=" + Server.UrlEncode(TextBox6.Text));
        }
        
        protected void Button5_Click(object sender, global::System.EventArgs e) {
            if (TextBox6.Text == "") {
                Label1.Text = "搜索框文本不能为空";
                return;
            }
            // Same again, with type=bh in the URL.
            Response.Redirect("search_blog.aspx?type=bh&like=" + Server.UrlEncode(TextBox6.Text));
        }
        
        protected void Button7_Click(object sender, global::System.EventArgs e) {
            add_class.Visible = false;
        }
        
        protected void Buttonx_Click(object sender, global::System.EventArgs e) {
            // Both a chosen file and a class name in TextBox2 are needed, because TextBox2
            // supplies the saved file's name.
            if (myfile.Value != "" && TextBox2.Text != "") {
                string fileName = myfile.PostedFile.FileName;
                int dotIndex = fileName.LastIndexOf(".");
                // The extension is everything from the last dot, and a name with no dot gives "".
                // The comparison is case-sensitive, so "photo.JPG" or "photo.jpeg" is refused and
                // only "photo.jpg" passes.
                string extension = dotIndex >= 0 ? fileName.Substring(dotIndex) : "";
                if (extension != ".jpg") {
                    Label1.Text = "上传文件出错,并不是jpg文件";
                    return;
                }
                // For class name "news", the file is b_news.jpg.
                string picName = "b_" + TextBox2.Text + ".jpg";
                // Trailing separators are trimmed so the folder string matches what
                // Path.GetDirectoryName returns for a file inside it.
                string picFolder = global::System.IO.Path.GetFullPath(Server.MapPath("/style/blogpic/")).TrimEnd(global::System.IO.Path.DirectorySeparatorChar, global::System.IO.Path.AltDirectorySeparatorChar);
                string picPath = global::System.IO.Path.GetFullPath(global::System.IO.Path.Combine(picFolder, picName));
                // The saved file must sit directly in the picture folder. A class name such as
                // "../x" resolves outside it, and "a/b" resolves into a subfolder; both give a
                // different directory and are refused.
                if (!string.Equals(global::System.IO.Path.GetDirectoryName(picPath), picFolder, global::System.StringComparison.OrdinalIgnoreCase)) {
                    Label1.Text = "上传文件出错,博客分类名称无效";
                    return;
                }
                // SaveAs writes the file in place of any existing picture with the same name.
                myfile.PostedFile.SaveAs(picPath);
                Label1.Text = "文件上传成功";
                // TextBox8 receives the site-relative URL, e.g. /style/blogpic/b_news.jpg, not the
                // disk path.
                TextBox8.Text = "/style/blogpic/" + picName;
                return;
            }
            Label1.Text = "上传图片文件与博客分类不能为空";
        }
        
        protected void GridView1_RowDataBound(object sender, global::System.Web.UI.WebControls.GridViewRowEventArgs e) {
            // Only data rows get the attributes; header, footer and pager rows are left alone.
            if (e.Row.RowType == global::System.Web.UI.WebControls.DataControlRowType.DataRow) {
                // Every data row gets the same id "ren", and a click changes the clicked row's id
                // to "out" in the browser.
                e.Row.Attributes.Add("id", "ren");
                e.Row.Attributes.Add("onclick", "this.id='out'");
            }
        }
    }
}

#pragma warning restore 1591
