/*
 * Edits one stored template record. On first load it fetches the record whose number is in the
 * query string and fills the text boxes, turning the stored &qapos; token back into apostrophes.
 * On save it checks the required fields, encodes apostrophes the same way, writes the record
 * through template_update and returns to template_self.aspx. Label2 carries the record number from
 * load to save. A helper link builds a select query for a chosen table into TextBox4.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Privirix.SystemCmsBLL;
using Privirix.SystemCmsModel;

public partial class Admin_template_self_modi : System.Web.UI.Page
{
protected void Page_Load(object sender, EventArgs e)
{
// Without an admin session the visitor is sent to get_your_passport.aspx.
if (Session["almetra_admin"] == null)
{
Response.Redirect("get_your_passport.aspx");
}
try
{
// Fill the boxes only on the first request, so a postback keeps the user's edits.
if (!IsPostBack)
{
almetra_cms_template model = new almetra_cms_template();
// A missing bh converts to 0, and a non-numeric one throws, which the catch below writes out as
// text.
model.bh = Convert.ToInt32(Request.QueryString["bh"]);
functions fu = new functions();
fu.template_get(model);
TextBox1.Text = model.name;
TextBox2.Text = model.htmlcontent.Replace("&qapos;", "'");
TextBox3.Text = model.tag;
TextBox7.Text = model.htmlcontent_top.Replace("&qapos;", "'");
TextBox8.Text = model.htmlcontent_buttom.Replace("&qapos;", "'");
DropDownList2.Text = Convert.ToString(model.htmltimes);

// The record number is kept here because the save handler reads it back.
Label2.Text = Convert.ToString(model.bh);
TextBox4.Text = model.table.Replace("&qapos;", "'");

}
}
catch (Exception ex)
{
Response.Write(ex.ToString());
}

}
protected void Button1_Click1(object sender, EventArgs e)
{
// The top and bottom HTML boxes (TextBox7, TextBox8) may be left empty.
if (string.IsNullOrEmpty(this.TextBox1.Text) || string.IsNullOrEmpty(this.TextBox2.Text) || string.IsNullOrEmpty(this.TextBox3.Text) || string.IsNullOrEmpty(this.TextBox4.Text))
{
this.Label1.Text = "必填项不能为空";
}
else
{
almetra_cms_template model = new almetra_cms_template();
model.name = this.TextBox1.Text;
// This is the reverse of the load step, so saving and reloading gives back the same text.
model.table = this.TextBox4.Text.Replace("'", "&qapos;");
model.tag = this.TextBox3.Text;
model.bh = Convert.ToInt32(Label2.Text);
model.htmlcontent = this.TextBox2.Text.Replace("'", "&qapos;");
model.htmltimes = Convert.ToInt32(DropDownList2.Text);
model.htmlcontent_top = TextBox7.Text.Replace("'", "&qapos;");
model.htmlcontent_buttom = TextBox8.Text.Replace("'", "&qapos;");
functions fu = new functions();
fu.template_update(model);
Response.Redirect("template_self.aspx");

}
}
protected void Button2_Click(object sender, EventArgs e)
{
functions fu = new functions();
// The gettag result is written straight into the response, ahead of the page markup.
Response.Write(fu.gettag(TextBox3.Text));
}
/// <summary>
/// Doubles each single quote so the value stays inside one SQL string literal. For example, O'Neil
/// becomes O''Neil. A null value is returned unchanged.
/// </summary>
private static string SqlText(string value)
{
    return value == null ? value : value.Replace("'", "''");
}
protected void LinkButton1_Click(object sender, EventArgs e)
{
// Each branch writes a query for the newest 50 rows of the chosen table, ordered by bh descending,
// with optional filters from TextBox5 and TextBox6.
if (DropDownList1.Text == "almetra_cms_news")
{
if (!string.IsNullOrEmpty(TextBox5.Text) && !string.IsNullOrEmpty(TextBox6.Text))
{
     // When both filters are set they are joined with OR, so a row matching either one is
     // returned.
     this.TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " where bigclassname='" + SqlText(TextBox5.Text) + "' or smallclass='" + SqlText(TextBox6.Text) + "'" + " order by bh desc";

}
else if (!string.IsNullOrEmpty(TextBox6.Text))
{
    this.TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " where smallclass='" + SqlText(TextBox6.Text) + "' order by bh desc";
}
else if (!string.IsNullOrEmpty(TextBox5.Text))
{
    this.TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " where bigclassname='" + SqlText(TextBox5.Text) + "' order by bh desc";
}
else
{
    this.TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " order by bh desc";
}
}
else if (DropDownList1.Text == "almetra_cms_gbook")
{
    this.TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " order by bh desc";
}
else if (DropDownList1.Text == "almetra_cms_downloads")
{
    if (!string.IsNullOrEmpty(TextBox5.Text) && !string.IsNullOrEmpty(TextBox6.Text))
    {
        // The downloads table filters on smallclassname, whereas the news table uses smallclass.
        this.TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " where bigclassname='" + SqlText(TextBox5.Text) + "' or smallclassname='" + SqlText(TextBox6.Text) + "'" + " order by bh desc";
    }
    else if (!string.IsNullOrEmpty(TextBox6.Text))
    {
        this.TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " where smallclassname='" + SqlText(TextBox6.Text) + "' order by bh desc";
    }
    else if (!string.IsNullOrEmpty(TextBox5.Text))
    {
        this.TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " where bigclassname='" + SqlText(TextBox5.Text) + "' order by bh desc";
    }
    else
    {
        this.TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " order by bh desc";
    }
}
    //这是博客
    else if (DropDownList1.Text == "almetra_blog_news")
    {
        if (!string.IsNullOrEmpty(TextBox5.Text))
        {
            this.TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " where bigclassname='" + SqlText(TextBox5.Text) + "' order by bh desc";
        }
        else
        {
            this.TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " order by bh desc";
        }
    }
    else if (DropDownList1.Text == "almetra_blog_information")
    {
        this.TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " order by bh desc";
    }
    else if (DropDownList1.Text == "almetra_blog_gbook")
    {
        this.TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " order by bh desc";
    }
    //这是微群
    else if (DropDownList1.Text == "almetra_bar_information")
    {
        this.TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " order by bh desc";
    }
    else if (DropDownList1.Text == "almetra_bar_topic")
    {
        // The barid filter is added even when TextBox5 is empty, which gives barid=''.
        this.TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " where barid='" + SqlText(TextBox5.Text) + "' order by bh desc";
    }
    else if (DropDownList1.Text == "almetra_bar_reply")
    {
        this.TextBox4.Text = "select top 50 * from " + DropDownList1.Text + " order by bh desc";
    }
}
}
