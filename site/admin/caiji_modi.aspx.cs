/*
 * Loads one stored collection rule, keyed by the "bh" query value, into form controls, saves the
 * edited controls back with one UPDATE statement, and lets the operator test marker pairs against
 * live pages. Page_Load fills the controls once, Button1 saves, and the other buttons fetch a page
 * through caiji_system_api and show what get_title returns for a start/end pair. TextBox9 links
 * the two test flows: Button6 and Button7 place a link there, and Buttons 2 to 5 fetch the page it
 * names. Label1 carries the record key from loading to saving.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Privirix.SystemCms;

public partial class admin_get_feed : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        // Response.Redirect with one argument ends the response, so the loading code below does
        // not run without the session value.
        if (Session["almetra_admin"] == null)
        {
            Response.Redirect("get_your_passport.aspx");
        }
        // Page_Load runs before click handlers, so reloading on postbacks would overwrite the
        // user's edits before Button1 saves them.
        if (!this.IsPostBack)
        {
            caiji_system_api cjapi = new caiji_system_api();
            cjapi.caiji_get(Request.QueryString["bh"]);
            TextBox12.Text = cjapi.cj_name;
            DropDownList2.Text = cjapi.cj_bigclassname;

            DropDownList4.Text = cjapi.cj_type;
            TextBox13.Text = cjapi.cj_come;
            DropDownList5.Text = cjapi.cj_num;
            TextBox14.Text = cjapi.cj_url;
            TextBox15.Text = cjapi.cj_class_page_start;
            TextBox16.Text = cjapi.cj_class_page_end;
            TextBox17.Text = cjapi.cj_class_url_start;
            TextBox18.Text = cjapi.cj_class_url_end;

            DropDownList1.Text = cjapi.cj_code;
            TextBox1.Text = cjapi.cj_title_start;
            TextBox2.Text = cjapi.cj_title_end;
            TextBox3.Text = cjapi.cj_author_start;
            TextBox4.Text = cjapi.cj_author_end;
            TextBox5.Text = cjapi.cj_time_start;
            TextBox6.Text = cjapi.cj_time_end;
            TextBox7.Text = cjapi.cj_body_start;
            TextBox8.Text = cjapi.cj_body_end;
            TextBox20.Text = cjapi.cj_url_title;
            // Label1 keeps the key across postbacks and supplies the WHERE value when saving.
            Label1.Text = Server.HtmlEncode(Request.QueryString["bh"]);
        }
    }
    /// <summary>
    /// Turns null into an empty string and doubles each single quote so the value fits inside a
    /// quoted SQL literal, for example O'Brien becomes O''Brien.
    /// </summary>
    private static string SqlText(string value)
    {
        return value == null ? "" : value.Replace("'", "''");
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        caiji_system_api cs = new caiji_system_api();
        // Every column is rewritten from the current controls, each as a quoted text literal,
        // including cj_num.
        String cj_update = "update almetra_cms_caiji set cj_name='" + SqlText(TextBox12.Text) + "',cj_bigclassname='" + SqlText(DropDownList2.Text) + "',cj_type='" + SqlText(DropDownList4.Text) + "',cj_come='" + SqlText(TextBox13.Text) + "',cj_num='" + SqlText(DropDownList5.Text) + "',cj_url='" + SqlText(TextBox14.Text) + "',cj_class_page_start='" + SqlText(TextBox15.Text) + "',cj_class_page_end='" + SqlText(TextBox16.Text) + "',cj_class_url_start='" + SqlText(TextBox17.Text) + "',cj_class_url_end='" + SqlText(TextBox18.Text) + "',cj_code='" + SqlText(DropDownList1.Text) + "',cj_title_start='" + SqlText(TextBox1.Text) + "',cj_title_end='" + SqlText(TextBox2.Text) + "',cj_author_start='" + SqlText(TextBox3.Text) + "',cj_author_end='" + SqlText(TextBox4.Text) + "',cj_time_start='" + SqlText(TextBox5.Text) + "',cj_time_end='" + SqlText(TextBox6.Text) + "',cj_body_start='" + SqlText(TextBox7.Text) + "',cj_body_end='" + SqlText(TextBox8.Text) + "',cj_url_title='" + SqlText(TextBox20.Text) + "' where bh='" + SqlText(Label1.Text) + "'";
        cs.caiji_update(cj_update);
        Response.Redirect("caiji_manage.aspx");
    }
    protected void Button2_Click(object sender, EventArgs e)
    {
       string solveurl = TextBox9.Text;
       caiji_system_api cs = new caiji_system_api();
        // Fetches the test URL in TextBox9 using the encoding chosen in DropDownList1, then
        // applies the title markers to the fetched text in pagestr.
        cs.get_page(solveurl, DropDownList1.Text);

        cs.get_title(TextBox1.Text, TextBox2.Text, cs.pagestr);
        TextBox10.Text = cs.title;
    }
    protected void Button3_Click(object sender, EventArgs e)
    {
        string solveurl = TextBox9.Text;
        caiji_system_api cs = new caiji_system_api();
        cs.get_page(solveurl, DropDownList1.Text);

        // Same steps as Button2 but with the author markers; Button4 and Button5 use the time and
        // body markers.
        cs.get_title(TextBox3.Text, TextBox4.Text, cs.pagestr);
        TextBox10.Text = cs.title;
    }
    protected void Button4_Click(object sender, EventArgs e)
    {
        string solveurl = TextBox9.Text;
        caiji_system_api cs = new caiji_system_api();
        cs.get_page(solveurl, DropDownList1.Text);

        cs.get_title(TextBox5.Text, TextBox6.Text, cs.pagestr);
        TextBox10.Text = cs.title;
    }
    protected void Button5_Click(object sender, EventArgs e)
    {
        string solveurl = TextBox9.Text;
        caiji_system_api cs = new caiji_system_api();
        cs.get_page(solveurl, DropDownList1.Text);

        cs.get_title(TextBox7.Text, TextBox8.Text, cs.pagestr);
        TextBox10.Text = cs.title;
    }
    protected void Button6_Click(object sender, EventArgs e)
    {
        // Tests the list URL, extracting the list section into TextBox19 for Button7 to walk
        // through.
        string solveurl = TextBox14.Text;
        caiji_system_api cs = new caiji_system_api();
        cs.get_page(solveurl, DropDownList1.Text);

        cs.get_title(TextBox15.Text, TextBox16.Text, cs.pagestr);
        TextBox19.Text = cs.title;
    }
    protected void Button7_Click(object sender, EventArgs e)
    {
        string solveurl = TextBox14.Text;
        caiji_system_api cs = new caiji_system_api();
        cs.get_page(solveurl, DropDownList1.Text);

        // Searches the list section already held in TextBox19 rather than the newly fetched page.
        cs.get_title(TextBox17.Text, TextBox18.Text, TextBox19.Text);
        // TextBox20 is an optional prefix, such as a site root put in front of a relative link.
        if (TextBox20.Text == "")
        {
            TextBox9.Text = cs.title;
        }
        else
        {
            TextBox9.Text = TextBox20.Text + cs.title;
        }
        // Removes the matched start+link+end span from TextBox19 so the next click reaches the
        // next link; Replace removes every copy, so duplicate links disappear together.
        TextBox19.Text = TextBox19.Text.Replace(TextBox17.Text + cs.title + TextBox18.Text, "");
    }
}
