/*
 * Provides create, read, update and delete operations for download records, their top-level
 * classes and their second-level classes in SQL Server tables, and fills CMS page templates with a
 * record's values. Each operation has two forms. One works with loose strings and either opens its
 * own connection from db.CreateConnection or leaves its results in this object's public fields.
 * The other takes an almetra_cms_* model object, writes results back into it, and mostly goes
 * through SQLHelper. Apostrophes in the infor text are stored as the token "dorbeno" and turned
 * back into apostrophes on every read path shown here. The read methods that fill fields must run
 * before those fields are used.
 */
using System; 
using System.Data; 
using System.Data.SqlClient; 
using System.Data.Sql; 
using System.Web;
using System.Text.RegularExpressions;
using System.Web.Security;
using Privirix.SystemBase;
using Privirix.SystemCmsModel;

namespace Privirix.SystemCms
{
	/// <summary>
	/// download 的摘要说明。
	/// </summary>
	public class download_system_api:Privirix.ISystemBase.ISystemCms_Download
	{
		/// <summary>
		/// Identity of the row most recently inserted by download_insert, kept as text, for example
		/// "42".
		/// </summary>
		public string newid;
		/// <summary>
		/// Filled by the string form of get_download_template with the template text after its
		/// placeholders are replaced.
		/// </summary>
		public string template;
		/// <summary>
		/// This group of fields is filled from one almetra_cms_downloads row by
		/// get_download(string). The two-argument get_download fills the same fields except hits;
		/// every value is kept as the column's ToString text.
		/// </summary>
		public string name;
		public string pic;
		public string infor;
		public string banquan;
		public string kaifa;
		public string time;
		public string leixing;
		public string admin;
		public string place;
		public string bigclassname;
		public string tag;
		public string xiangguan;
		public string hits;
		public string smallclassname;
		public string zhaiyao;
		public string bh;
		public string dengji;

		/// <summary>
		/// Filled by download_class_get(string) from one almetra_cms_download_class row.
		/// </summary>
		public string classname_chinename;
		public string classname_classname;
		public string classname_bh;

		/// <summary>
		/// Filled by download_second_class_get(string) from one almetra_cms_download_small_class
		/// row.
		/// </summary>
		public string s_smallchinesename;
		public string s_bh;

		public download_system_api()
		{
		}
		/// <summary>
		/// Builds a named parameter and replaces a null value with an empty string. ADO.NET treats
		/// a parameter whose Value is null as not supplied, so a null argument is sent as '' and
		/// the statement still runs.
		/// </summary>
		private static SqlParameter sql_param(string name, object value)
		{
			return new SqlParameter(name, value ?? string.Empty);
		}
		/// <summary>
		/// Inserts one download row and stores the new identity in newid. The hits argument is not
		/// passed to the statement, because the SQL text writes hits as '0'.
		/// </summary>
		public void download_insert( string  name,  string  pic,  string  infor,  string  banquan,  string  kaifa,DateTime time,  string  leixing,  string  admin,  string  place,  string  bigclassname,  string  tag,  string  xiangguan,  string  hits,  string  smallclassname,  string  zhaiyao)
		{
			SqlConnection conn=db.CreateConnection();
			conn.Open();
			// Encodes apostrophes before storing. For example, "It's" is saved as "Itdorbenos",
			// and the get_download methods turn it back into "It's".
			infor=System.Text.RegularExpressions.Regex.Replace(infor,"'","dorbeno");
			string  strsql;
			// The INSERT and the SELECT @@IDENTITY run as one batch on the same connection. The
			// identity the SELECT returns is therefore the one this INSERT generated on that
			// connection.
			strsql="insert into almetra_cms_downloads (name,pic,infor,banquan,kaifa,time,leixing,admin,place,bigclassname,tag,xiangguan,hits,smallclassname,zhaiyao) values(@name,@pic,@infor,@banquan,@kaifa,@time,@leixing,@admin,@place,@bigclassname,@tag,@xiangguan,'0',@smallclassname,@zhaiyao) SELECT  @@IDENTITY  as  'bh'";
			SqlCommand  sqlcommand=new SqlCommand(strsql,conn);
			sqlcommand.Parameters.AddRange(new SqlParameter[]{sql_param("@name",name),sql_param("@pic",pic),sql_param("@infor",infor),sql_param("@banquan",banquan),sql_param("@kaifa",kaifa),sql_param("@time",time),sql_param("@leixing",leixing),sql_param("@admin",admin),sql_param("@place",place),sql_param("@bigclassname",bigclassname),sql_param("@tag",tag),sql_param("@xiangguan",xiangguan),sql_param("@smallclassname",smallclassname),sql_param("@zhaiyao",zhaiyao)});
			// ExecuteScalar returns the first column of the first result row, which here is the
			// identity from the trailing SELECT.
			newid=sqlcommand.ExecuteScalar().ToString();
			conn.Close();
			
		}
		/// <summary>
		/// Same insert as download_insert, but reads the values from the model object and writes
		/// the new identity back into cms_download.bh.
		/// </summary>
		public void download_insert_with_smallclass(almetra_cms_downloads cms_download)
		{
			SqlConnection conn=db.CreateConnection();
			conn.Open();
			// Changes the caller's object: after the call, cms_download.infor holds the encoded
			// text, not the original.
			cms_download.infor=System.Text.RegularExpressions.Regex.Replace(cms_download.infor,"'","dorbeno");
			string  strsql;
			strsql="insert into almetra_cms_downloads (name,pic,infor,banquan,kaifa,time,leixing,admin,place,bigclassname,tag,xiangguan,hits,smallclassname,zhaiyao) values(@name,@pic,@infor,@banquan,@kaifa,@time,@leixing,@admin,@place,@bigclassname,@tag,@xiangguan,'0',@smallclassname,@zhaiyao) SELECT  @@IDENTITY  as  'bh'";
			SqlCommand  sqlcommand=new SqlCommand(strsql,conn);
			sqlcommand.Parameters.AddRange(new SqlParameter[]{sql_param("@name",cms_download.name),sql_param("@pic",cms_download.pic),sql_param("@infor",cms_download.infor),sql_param("@banquan",cms_download.banquan),sql_param("@kaifa",cms_download.kaifa),sql_param("@time",cms_download.time),sql_param("@leixing",cms_download.leixing),sql_param("@admin",cms_download.admin),sql_param("@place",cms_download.place),sql_param("@bigclassname",cms_download.bigclassname),sql_param("@tag",cms_download.tag),sql_param("@xiangguan",cms_download.xiangguan),sql_param("@smallclassname",cms_download.smallclassname),sql_param("@zhaiyao",cms_download.zhaiyao)});
			// @@IDENTITY comes back as a numeric value. It is turned into text and then parsed, so
			// an identity of 42 ends up as cms_download.bh = 42.
			cms_download.bh=Convert.ToInt32(sqlcommand.ExecuteScalar().ToString());
			conn.Close();
		}
		/// <summary>
		/// Inserts a download with no second-level class. cms_download.smallclassname is ignored,
		/// and the column is written as an empty string.
		/// </summary>
		public void download_insert_without_smallclass(almetra_cms_downloads cms_download)
		{
			SqlConnection conn=db.CreateConnection();
			conn.Open();
			cms_download.infor=System.Text.RegularExpressions.Regex.Replace(cms_download.infor,"'","dorbeno");
			string  strsql;
			// The value list has the literal '' where @smallclassname would go, so the parameter
			// array below has no @smallclassname entry.
			strsql="insert into almetra_cms_downloads (name,pic,infor,banquan,kaifa,time,leixing,admin,place,bigclassname,tag,xiangguan,hits,smallclassname,zhaiyao) values(@name,@pic,@infor,@banquan,@kaifa,@time,@leixing,@admin,@place,@bigclassname,@tag,@xiangguan,'0','',@zhaiyao) SELECT  @@IDENTITY  as  'bh'";
			SqlCommand  sqlcommand=new SqlCommand(strsql,conn);
			sqlcommand.Parameters.AddRange(new SqlParameter[]{sql_param("@name",cms_download.name),sql_param("@pic",cms_download.pic),sql_param("@infor",cms_download.infor),sql_param("@banquan",cms_download.banquan),sql_param("@kaifa",cms_download.kaifa),sql_param("@time",cms_download.time),sql_param("@leixing",cms_download.leixing),sql_param("@admin",cms_download.admin),sql_param("@place",cms_download.place),sql_param("@bigclassname",cms_download.bigclassname),sql_param("@tag",cms_download.tag),sql_param("@xiangguan",cms_download.xiangguan),sql_param("@zhaiyao",cms_download.zhaiyao)});
			cms_download.bh=Convert.ToInt32(sqlcommand.ExecuteScalar().ToString());
			conn.Close();
		}
		/// <summary>
		/// Runs the caller's statement text exactly as given, with no parameters, on a new
		/// connection.
		/// </summary>
		public void update_download( string strsql)
		{
			SqlConnection conn=db.CreateConnection();
			conn.Open();
			SqlCommand  sqlcommand=new SqlCommand(strsql,conn);
			sqlcommand.ExecuteNonQuery();
			conn.Close();
		}
		/// <summary>
		/// Updates the editable columns of the row whose bh matches cms_download.bh. The statement
		/// leaves admin, tag, xiangguan and hits unchanged. Unlike the insert methods, it writes
		/// infor without the apostrophe encoding.
		/// </summary>
		public void update_download(almetra_cms_downloads cms_download)
		{
			string strsql="update almetra_cms_downloads set name=@name,bigclassname=@bigclassname,pic=@pic,banquan=@banquan,kaifa=@kaifa,time=@time,infor=@infor,leixing=@leixing,dengji=@dengji,place=@place,smallclassname=@smallclassname,zhaiyao=@zhaiyao where bh=@bh";
			SQLHelper.ExecNonQuery(strsql,new SqlParameter[]{sql_param("@name",cms_download.name),sql_param("@bigclassname",cms_download.bigclassname),sql_param("@pic",cms_download.pic),sql_param("@banquan",cms_download.banquan),sql_param("@kaifa",cms_download.kaifa),sql_param("@time",cms_download.time),sql_param("@infor",cms_download.infor),sql_param("@leixing",cms_download.leixing),sql_param("@dengji",cms_download.dengji),sql_param("@place",cms_download.place),sql_param("@smallclassname",cms_download.smallclassname),sql_param("@zhaiyao",cms_download.zhaiyao),sql_param("@bh",cms_download.bh)});
		}
		/// <summary>
		/// Deletes the download row with the given bh. A bh that matches no row deletes nothing and
		/// raises no error.
		/// </summary>
		public void del_download( string bh)
		{
			SqlConnection conn=db.CreateConnection();
			conn.Open();
			string strsql="delete from almetra_cms_downloads where bh=@bh";
			SqlCommand sqlcommand=new SqlCommand(strsql,conn);
			sqlcommand.Parameters.Add(sql_param("@bh",bh));
			 sqlcommand.ExecuteNonQuery();
			conn.Close();
		}
		/// <summary>
		/// Deletes by cms_download.bh through SQLHelper instead of a local connection.
		/// </summary>
		public void del_download(almetra_cms_downloads cms_download)
		{
			string strsql="delete from almetra_cms_downloads where bh=@bh";
		    SQLHelper.ExecNonQuery(strsql,new SqlParameter[]{sql_param("@bh",cms_download.bh)});
		}
		/// <summary>
		/// Loads the download with the given bh into this object's fields. If no row matches,
		/// Rows[0] throws. The finally block still closes the connection in that case.
		/// </summary>
		public void get_download( string bh)
		{
			SqlConnection conn=db.CreateConnection();
			conn.Open();
			try
			{
				string strsql;
				strsql="select * from almetra_cms_downloads where bh=@bh";
				SqlDataAdapter sda;
				sda=new SqlDataAdapter(strsql,conn);
				sda.SelectCommand.Parameters.Add(sql_param("@bh",bh));
				DataSet ds=new DataSet();
				 sda.Fill(ds,"aa");
				string content;
				// Decodes the stored token back to apostrophes before the text reaches this.infor.
				content=ds.Tables["aa"].Rows[0]["infor"].ToString();
				 content = System.Text.RegularExpressions.Regex.Replace(content, "dorbeno", "'");
				 this.bh=ds.Tables["aa"].Rows[0]["bh"].ToString();
				 this.infor=content;
				 this.name=ds.Tables["aa"].Rows[0]["name"].ToString();
				 this.pic=ds.Tables["aa"].Rows[0]["pic"].ToString();
				 this.banquan=ds.Tables["aa"].Rows[0]["banquan"].ToString();
				 this.kaifa= ds.Tables["aa"].Rows[0]["kaifa"].ToString();
				 this.time=ds.Tables["aa"].Rows[0]["time"].ToString();
				 this.leixing=ds.Tables["aa"].Rows[0]["leixing"].ToString();
				 this.dengji=ds.Tables["aa"].Rows[0]["dengji"].ToString();
				 this.place=ds.Tables["aa"].Rows[0]["place"].ToString();
				 this.smallclassname=ds.Tables["aa"].Rows[0]["smallclassname"].ToString();
				 this.bigclassname=ds.Tables["aa"].Rows[0]["bigclassname"].ToString();
				 this.zhaiyao=ds.Tables["aa"].Rows[0]["zhaiyao"].ToString();
				 this.hits=ds.Tables["aa"].Rows[0]["hits"].ToString();
			}
			finally
			{
				conn.Close();
			}
		}
		/// <summary>
		/// Runs the caller's query and copies its first row into the fields. The query must return
		/// at least the columns infor, bh, name, pic, banquan, kaifa, time, leixing, dengji, place,
		/// smallclassname, bigclassname and zhaiyao, or the indexer throws. The type argument is
		/// not read.
		/// </summary>
		public void get_download( string strsql,string type)
		{
			SqlConnection conn=db.CreateConnection();
			conn.Open();
			try
			{
				SqlDataAdapter sda;
				sda=new SqlDataAdapter(strsql,conn);
				DataSet ds=new DataSet();
				 sda.Fill(ds,"aa");
				string content;
				// Only the first row is used, even if the query returns several rows.
				content=ds.Tables["aa"].Rows[0]["infor"].ToString();
				 content = System.Text.RegularExpressions.Regex.Replace(content, "dorbeno", "'");
				 this.bh=ds.Tables["aa"].Rows[0]["bh"].ToString();
				 this.infor=content;
				 this.name=ds.Tables["aa"].Rows[0]["name"].ToString();
				 this.pic=ds.Tables["aa"].Rows[0]["pic"].ToString();
				 this.banquan=ds.Tables["aa"].Rows[0]["banquan"].ToString();
				 this.kaifa= ds.Tables["aa"].Rows[0]["kaifa"].ToString();
				 this.time=ds.Tables["aa"].Rows[0]["time"].ToString();
				 this.leixing=ds.Tables["aa"].Rows[0]["leixing"].ToString();
				 this.dengji=ds.Tables["aa"].Rows[0]["dengji"].ToString();
				 this.place=ds.Tables["aa"].Rows[0]["place"].ToString();
				 this.smallclassname=ds.Tables["aa"].Rows[0]["smallclassname"].ToString();
				 this.bigclassname=ds.Tables["aa"].Rows[0]["bigclassname"].ToString();
				 this.zhaiyao=ds.Tables["aa"].Rows[0]["zhaiyao"].ToString();
			}
			finally
			{
				conn.Close();
			}
		}
		/// <summary>
		/// Fills cms_download from the row whose bh matches cms_download.bh and converts the
		/// columns to the model's types. The cms_download.bh already set by the caller is the
		/// lookup key.
		/// </summary>
		public void get_download(almetra_cms_downloads cms_download)
		{
			string strsql="select * from almetra_cms_downloads where bh=@bh";
		    DataSet ds=SQLHelper.DataAdapter(strsql,SQLHelper.SDACmd.Text,"sqlTable",new SqlParameter[]{sql_param("@bh",cms_download.bh)});
			 cms_download.bh=Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["bh"].ToString());
			 cms_download.infor=System.Text.RegularExpressions.Regex.Replace(ds.Tables["sqlTable"].Rows[0]["infor"].ToString(), "dorbeno", "'");
			 cms_download.name=ds.Tables["sqlTable"].Rows[0]["name"].ToString();
			 cms_download.pic=ds.Tables["sqlTable"].Rows[0]["pic"].ToString();
			 cms_download.banquan=ds.Tables["sqlTable"].Rows[0]["banquan"].ToString();
			 cms_download.kaifa= ds.Tables["sqlTable"].Rows[0]["kaifa"].ToString();
			 // The time column is formatted as text and then parsed back with Convert.ToDateTime,
			 // so the round trip depends on the current culture's date format.
			 cms_download.time=Convert.ToDateTime(ds.Tables["sqlTable"].Rows[0]["time"].ToString());
			 cms_download.leixing=ds.Tables["sqlTable"].Rows[0]["leixing"].ToString();
			 cms_download.dengji=ds.Tables["sqlTable"].Rows[0]["dengji"].ToString();
			 cms_download.place=ds.Tables["sqlTable"].Rows[0]["place"].ToString();
			 // Convert.ToInt32 on a DBNull column throws InvalidCastException, so smallclassname
			 // and bigclassname must be non-null integers in the row.
			 cms_download.smallclassname=Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["smallclassname"]);
			 cms_download.bigclassname=Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["bigclassname"]);
			 cms_download.zhaiyao=ds.Tables["sqlTable"].Rows[0]["zhaiyao"].ToString();
		}
		/// <summary>
		/// Builds page text from a stored template and the given values, and stores the result in
		/// the template field. The parameters admin, tag, xiangguan, hits and smallclassname are
		/// not used.
		/// </summary>
		public void get_download_template(string name,string pic,string infor,string banquan,string kaifa,DateTime time,string leixing,string admin,string place,string bigclassname,string tag,string xiangguan,string hits,string smallclassname,string zhaiyao,string newid)
		{
			SqlConnection conn=db.CreateConnection();
			conn.Open();
			string strsql;
			strsql="select * from almetra_cms_example";
			SqlDataAdapter sda;
			sda=new SqlDataAdapter(strsql,conn);
			DataSet ds=new DataSet();
			 sda.Fill(ds,"bb");
			// Takes the second row of almetra_cms_example in the order the unfiltered query
			// returns it. If the table has fewer than two rows, this throws.
			template=ds.Tables["bb"].Rows[1]["example"].ToString(); 
			// Placeholders are replaced in this order. Text inserted by an earlier step can be
			// replaced by a later one; for example, an "E_place" inside infor becomes the place
			// value. Regex.Replace also reads "$" in a value as a substitution marker.
			template=System.Text.RegularExpressions.Regex.Replace(template, "E_name",name);
			template=System.Text.RegularExpressions.Regex.Replace(template, "E_pic",pic);
			template=System.Text.RegularExpressions.Regex.Replace(template, "E_infor",infor);
			template=System.Text.RegularExpressions.Regex.Replace(template, "E_bigclassname",bigclassname);
			template=System.Text.RegularExpressions.Regex.Replace(template, "E_place",place);
			// E_now gets the time argument formatted by Convert.ToString, which uses the current
			// culture.
			template=System.Text.RegularExpressions.Regex.Replace(template, "E_now",Convert.ToString(time));
			template=System.Text.RegularExpressions.Regex.Replace(template, "E_num",newid);
			conn.Close();
		}
		/// <summary>
		/// Writes the filled template into template.example, using the almetra_cms_example row with
		/// bh=2. This form has no E_bigclassname step, so that placeholder stays in the text.
		/// </summary>
		public void get_download_template(almetra_cms_downloads cms_download,almetra_cms_example template)
		{
			string strsql="select * from almetra_cms_example where bh=2";
		    // An empty parameter array is passed because the bh filter is fixed in the SQL text.
		    DataSet ds=SQLHelper.DataAdapter(strsql,SQLHelper.SDACmd.Text,"sqlTable2",new SqlParameter[0]);
			
			 template.example=ds.Tables["sqlTable2"].Rows[0]["example"].ToString(); 
			 template.example=System.Text.RegularExpressions.Regex.Replace(template.example, "E_name",cms_download.name);
			 template.example=System.Text.RegularExpressions.Regex.Replace(template.example, "E_pic",cms_download.pic);
			 // Decodes the apostrophe token only in the copy placed into the template;
			 // cms_download.infor itself is left unchanged.
			 template.example=System.Text.RegularExpressions.Regex.Replace(template.example, "E_infor",System.Text.RegularExpressions.Regex.Replace(cms_download.infor, "dorbeno", "'"));
			 template.example=System.Text.RegularExpressions.Regex.Replace(template.example, "E_place",cms_download.place);
			 template.example=System.Text.RegularExpressions.Regex.Replace(template.example, "E_now",cms_download.time.ToString());
			 // E_num receives the download's bh. For example, bh 42 inserts "42".
			 template.example=System.Text.RegularExpressions.Regex.Replace(template.example, "E_num",cms_download.bh.ToString());
			
			
		}
		/// <summary>
		/// Adds a top-level class row and does not return its identity.
		/// </summary>
		public void download_class_insert(string classname, string chinesename)
		{
			SqlConnection conn=db.CreateConnection();
			conn.Open();
			string strsql="insert into almetra_cms_download_class (classname,chinesename) values (@classname,@chinesename) ";
			SqlCommand sqlcommand=new SqlCommand(strsql,conn);
			sqlcommand.Parameters.AddRange(new SqlParameter[]{sql_param("@classname",classname),sql_param("@chinesename",chinesename)});
			sqlcommand.ExecuteNonQuery();
			conn.Close();
		}
		public void download_class_insert(almetra_cms_download_class cms_download_class)
		{
			SqlConnection conn=db.CreateConnection();
			conn.Open();
			string strsql="insert into almetra_cms_download_class (classname,chinesename) values (@classname,@chinesename) SELECT  @@IDENTITY  as  'bh'";
			SqlCommand sqlcommand=new SqlCommand(strsql,conn);
			sqlcommand.Parameters.AddRange(new SqlParameter[]{sql_param("@classname",cms_download_class.classname),sql_param("@chinesename",cms_download_class.chinesename)});
			cms_download_class.bh=Convert.ToInt32(sqlcommand.ExecuteScalar().ToString());
			conn.Close();
		}
		/// <summary>
		/// Loads one class row into the classname_* fields. If no row matches, Rows[0] throws; the
		/// finally block still closes the connection.
		/// </summary>
		public void download_class_get(string bh)
		{
			SqlConnection conn=db.CreateConnection();
			conn.Open();
			try
			{
				string strsql;
				strsql="select * from almetra_cms_download_class where bh=@bh";
				SqlDataAdapter sda;
				sda=new SqlDataAdapter(strsql,conn);
				sda.SelectCommand.Parameters.Add(sql_param("@bh",bh));
				DataSet ds=new DataSet();
				 sda.Fill(ds,"aa");
				 this.classname_chinename=ds.Tables["aa"].Rows[0]["chinesename"].ToString();
				 this.classname_classname=ds.Tables["aa"].Rows[0]["classname"].ToString();
				 this.classname_bh=ds.Tables["aa"].Rows[0]["bh"].ToString();
			}
			finally
			{
				conn.Close();
			}
		}
		/// <summary>
		/// Fills chinesename and classname from the row whose bh matches cms_download_class.bh.
		/// </summary>
		public void download_class_get(almetra_cms_download_class cms_download_class)
		{
			string strsql="select * from almetra_cms_download_class where bh=@bh";
		    DataSet ds=SQLHelper.DataAdapter(strsql,SQLHelper.SDACmd.Text,"sqlTable",new SqlParameter[]{sql_param("@bh",cms_download_class.bh)});
			 
			 cms_download_class.chinesename=ds.Tables["sqlTable"].Rows[0]["chinesename"].ToString();
			 cms_download_class.classname=ds.Tables["sqlTable"].Rows[0]["classname"].ToString();
		
		}
		/// <summary>
		/// Deletes the class row by bh, then every download whose bigclassname equals filename.
		/// Both statements run on one connection and each takes effect on its own, so if the second
		/// fails the class row is already gone.
		/// </summary>
		public void download_class_del( string bh,string filename)
		{
			SqlConnection conn=db.CreateConnection();
			conn.Open();
			string strsql="delete from almetra_cms_download_class where bh=@bh";
			SqlCommand sqlcommand=new SqlCommand(strsql,conn);
			sqlcommand.Parameters.Add(sql_param("@bh",bh));
			 sqlcommand.ExecuteNonQuery();
			 // Downloads are matched by the filename argument, not by bh, so the caller must pass
			 // the value stored in each download's bigclassname column.
			 string strsql_2="delete from almetra_cms_downloads where bigclassname=@bigclassname";
			 SqlCommand sqlcommand_2=new SqlCommand(strsql_2,conn);
			 sqlcommand_2.Parameters.Add(sql_param("@bigclassname",filename));
			 sqlcommand_2.ExecuteNonQuery();
			conn.Close();
		}
		/// <summary>
		/// Deletes the class row, then its downloads, then its second-level classes. The last two
		/// are matched on cms_download_class.classname, so classname must be set as well as bh.
		/// </summary>
		public void download_class_del(almetra_cms_download_class cms_download_class)
		{
			string strsql="delete from almetra_cms_download_class where bh=@bh";
			string strsql_2="delete from almetra_cms_downloads where bigclassname=@bigclassname";
			string strsql_3="delete from almetra_cms_download_small_class where bigclassname=@bigclassname";
		    SQLHelper.ExecNonQuery(strsql,new SqlParameter[]{sql_param("@bh",cms_download_class.bh)});
			 SQLHelper.ExecNonQuery(strsql_2,new SqlParameter[]{sql_param("@bigclassname",cms_download_class.classname)});
			 SQLHelper.ExecNonQuery(strsql_3,new SqlParameter[]{sql_param("@bigclassname",cms_download_class.classname)});
        }
		/// <summary>
		/// Runs the caller's statement text exactly as given, with no parameters.
		/// </summary>
		public void download_class_update(string strsql)
		{
			SqlConnection conn=db.CreateConnection();
			conn.Open();
			SqlCommand sqlcommand=new SqlCommand(strsql,conn);
			sqlcommand.ExecuteNonQuery();
			conn.Close();
		}
		/// <summary>
		/// Changes only the chinesename of the class whose bh matches; classname stays the same.
		/// </summary>
		public void download_class_update(almetra_cms_download_class cms_download_class)
		{
			string strsql="update almetra_cms_download_class set chinesename=@chinesename where bh=@bh";
		    SQLHelper.ExecNonQuery(strsql,new SqlParameter[]{sql_param("@chinesename",cms_download_class.chinesename),sql_param("@bh",cms_download_class.bh)});
				
		}
		/// <summary>
		/// Adds a second-level class row linked to its parent through bigclassname, and does not
		/// return the new identity.
		/// </summary>
		public void download_second_class_insert(string smallclassname,string bigclassname,string smallchinesename)
		{
			SqlConnection conn=db.CreateConnection();
			conn.Open();
			string strsql="insert into almetra_cms_download_small_class (smallclassname,bigclassname,smallchinesename) values (@smallclassname,@bigclassname,@smallchinesename)";
			SqlCommand sqlcommand=new SqlCommand(strsql,conn);
			sqlcommand.Parameters.AddRange(new SqlParameter[]{sql_param("@smallclassname",smallclassname),sql_param("@bigclassname",bigclassname),sql_param("@smallchinesename",smallchinesename)});
			sqlcommand.ExecuteNonQuery();
			conn.Close();
		}
		/// <summary>
		/// Same insert as above, but reads the values from the model object and runs through
		/// SQLHelper.
		/// </summary>
		public void download_second_class_insert(almetra_cms_download_small_class cms_sdownload_class)
		{
			string strsql="insert into almetra_cms_download_small_class (smallclassname,bigclassname,smallchinesename) values (@smallclassname,@bigclassname,@smallchinesename)";
		    SQLHelper.ExecNonQuery(strsql,new SqlParameter[]{sql_param("@smallclassname",cms_sdownload_class.smallclassname),sql_param("@bigclassname",cms_sdownload_class.bigclassname),sql_param("@smallchinesename",cms_sdownload_class.smallchinesename)});
		}
		public void download_second_class_insert_retid(almetra_cms_download_small_class cms_sdownload_class)
		{
			SqlConnection conn=db.CreateConnection();
			conn.Open();
			string strsql="insert into almetra_cms_download_small_class (smallclassname,bigclassname,smallchinesename) values (@smallclassname,@bigclassname,@smallchinesename) SELECT  @@IDENTITY  as  'bh'";
			SqlCommand sqlcommand=new SqlCommand(strsql,conn);
			sqlcommand.Parameters.AddRange(new SqlParameter[]{sql_param("@smallclassname",cms_sdownload_class.smallclassname),sql_param("@bigclassname",cms_sdownload_class.bigclassname),sql_param("@smallchinesename",cms_sdownload_class.smallchinesename)});
			cms_sdownload_class.bh=Convert.ToInt32(sqlcommand.ExecuteScalar().ToString());
			conn.Close();
		}
		/// <summary>
		/// Loads one second-level class into s_smallchinesename and s_bh. If no row matches,
		/// Rows[0] throws; the finally block closes the connection.
		/// </summary>
		public void download_second_class_get(string bh)
		{
			SqlConnection conn=db.CreateConnection();
			conn.Open();
			try
			{
				string strsql;
				strsql="select * from almetra_cms_download_small_class where bh=@bh";
				SqlDataAdapter sda;
				sda=new SqlDataAdapter(strsql,conn);
				sda.SelectCommand.Parameters.Add(sql_param("@bh",bh));
				DataSet ds=new DataSet();
				 sda.Fill(ds,"aa");
				 this.s_smallchinesename=ds.Tables["aa"].Rows[0]["smallchinesename"].ToString();
				 this.s_bh=ds.Tables["aa"].Rows[0]["bh"].ToString();
			}
			finally
			{
				conn.Close();
			}
		}
		/// <summary>
		/// Fills smallchinesename, bh and bigclassname from the matching row. bigclassname is
		/// converted to int, so a DBNull value throws.
		/// </summary>
		public void download_second_class_get(almetra_cms_download_small_class cms_sdownload_class)
		{
			string strsql="select * from almetra_cms_download_small_class where bh=@bh";
		    DataSet ds=SQLHelper.DataAdapter(strsql,SQLHelper.SDACmd.Text,"sqlTable",new SqlParameter[]{sql_param("@bh",cms_sdownload_class.bh)});
			
			 cms_sdownload_class.smallchinesename=ds.Tables["sqlTable"].Rows[0]["smallchinesename"].ToString();
			 cms_sdownload_class.bh=Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["bh"].ToString());
			 cms_sdownload_class.bigclassname=Convert.ToInt32(ds.Tables["sqlTable"].Rows[0]["bigclassname"]);
			
		}
		/// <summary>
		/// Runs the caller's statement text exactly as given, with no parameters.
		/// </summary>
		public void download_second_class_update(string strsql)
		{
			SqlConnection conn=db.CreateConnection();
			conn.Open();
			SqlCommand sqlcommand=new SqlCommand(strsql,conn);
			sqlcommand.ExecuteNonQuery();
			conn.Close();
		}
		/// <summary>
		/// Changes only smallchinesename of the second-level class whose bh matches.
		/// </summary>
		public void download_second_class_update(almetra_cms_download_small_class cms_sdownload_class)
		{
			string strsql="update almetra_cms_download_small_class set smallchinesename=@smallchinesename where bh=@bh";
		    SQLHelper.ExecNonQuery(strsql,new SqlParameter[]{sql_param("@smallchinesename",cms_sdownload_class.smallchinesename),sql_param("@bh",cms_sdownload_class.bh)});
		}
		/// <summary>
		/// Deletes the second-level class by bh, then every download whose smallclassname equals
		/// the given value. Each statement takes effect on its own.
		/// </summary>
		public void download_second_class_del(string bh,string smallclassname)
		{
			SqlConnection conn=db.CreateConnection();
			conn.Open();
			string strsql="delete from almetra_cms_download_small_class where bh=@bh";
			SqlCommand sqlcommand=new SqlCommand(strsql,conn);
			sqlcommand.Parameters.Add(sql_param("@bh",bh));
			sqlcommand.ExecuteNonQuery();
			string strsql_2="delete from almetra_cms_downloads where smallclassname=@smallclassname";
			SqlCommand sqlcommand_2=new SqlCommand(strsql_2,conn);
			sqlcommand_2.Parameters.Add(sql_param("@smallclassname",smallclassname));
			sqlcommand_2.ExecuteNonQuery();
			conn.Close();
		}
		/// <summary>
		/// Same two deletes through SQLHelper. The downloads are matched on
		/// cms_sdownload_class.smallclassname, so that value must be set as well as bh.
		/// </summary>
		public void download_second_class_del(almetra_cms_download_small_class cms_sdownload_class)
		{
			string strsql="delete from almetra_cms_download_small_class where bh=@bh";
			string strsql_2="delete from almetra_cms_downloads where smallclassname=@smallclassname";
		    SQLHelper.ExecNonQuery(strsql,new SqlParameter[]{sql_param("@bh",cms_sdownload_class.bh)});
			 SQLHelper.ExecNonQuery(strsql_2,new SqlParameter[]{sql_param("@smallclassname",cms_sdownload_class.smallclassname)});
		}
	}
}
