/*
 * Writes printable HTML catalogue pages from the MovieInfo table. GetMovieHtml empties and
 * recreates the output folder, loads the filtered rows, keeps the first row of each movie number
 * in a new table held in Table, and then writes one page per pass. Each page joins the head from
 * GetHtmlTop, two columns from GetHtmlCol and a footer from GetHtmlBottom. GetHtmlCol reads and
 * advances the shared RowIndex cursor, so the call order decides which movies land on which page.
 */
using System;
using System.Text;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using Ralvotia;
namespace Ralvotia.GetHtml
{
	/// <summary>
	/// 生成电影页面
	/// </summary>
	public class Movie
	{
		public string Path=""; //保存的路径
		public string Kfdh="";
		public string PicPath="";
		DataTable Table=new DataTable();    //保存数据源
		/// <summary>
		/// Cursor into Table shared by GetHtmlCol calls; it is set only here, so a second
		/// GetMovieHtml on the same instance starts where the last one stopped.
		/// </summary>
		int RowIndex=0; //行开始数量
		
		public Movie(string _Path,string _Kfdh,string _PicPath) //构造函数
		{
			Path=_Path;
			Kfdh=_Kfdh;
			PicPath=_PicPath;
		}
		public void GetMovieHtml(string str)
		{
			try
			{
				// Removes the folder and its contents; any failure, such as a missing folder, is
				// ignored, and the next line recreates it.
				System.IO.Directory.Delete(Path,true);  //删除目录
			}
			catch
			{
			}
			System.IO.Directory.CreateDirectory(Path);  //创建目录
			string strhtml="";
			DataTable dt=new DataTable();
			// str goes between the table name and ORDER BY, so it holds a WHERE clause or nothing.
			// Sorting by movienumber keeps each movie's rows together, which the grouping loop
			// below relies on.
			dt=DataHelper.GetDataTable("select * from MovieInfo "+str+" order by movienumber,moviekind,mid");
			if(dt!=null) //数据不为空
			{
				foreach(DataRow da in dt.Rows)
				{
					// Turns [n] markers in each name back into characters before the names are
					// copied and cut to length.
					da["moviename"]=new  Other().JAPUncode(da["moviename"].ToString());
				}
				DataTable dtnew=new DataTable();
				DataColumn dc;
				dc=new DataColumn("movienumber",typeof(string));
				dtnew.Columns.Add(dc);
				dc=new DataColumn("moviename",typeof(string));
				dtnew.Columns.Add(dc);
				dc=new DataColumn("moviecast",typeof(string));
				dtnew.Columns.Add(dc);
				dc=new DataColumn("movielanguage",typeof(string));
				dtnew.Columns.Add(dc);
				dc=new DataColumn("moviekind",typeof(string));
				dtnew.Columns.Add(dc);
				dc=new DataColumn("moviesize",typeof(string));
				dtnew.Columns.Add(dc);
				dc=new DataColumn("moviearea",typeof(string));
				dtnew.Columns.Add(dc);
				dc=new DataColumn("moviebewrite",typeof(string));
				dtnew.Columns.Add(dc);
				dc=new DataColumn("picpath",typeof(string));
				dtnew.Columns.Add(dc);
				string strnumber="";
				foreach(DataRow dr in dt.Rows)//将电影包的数据取第一条数据保存起来
				{
					// Keeps only the first row of each run of equal numbers; since strnumber
					// starts empty, a leading row with an empty number is skipped too.
					if(strnumber!=dr["movienumber"].ToString())
					{
						DataRow drnew=dtnew.NewRow();
						drnew["movienumber"]=dr["movienumber"].ToString();
						drnew["moviename"]=dr["moviename"].ToString();
						drnew["moviecast"]=dr["moviecast"].ToString();
						drnew["movielanguage"]=dr["movielanguage"].ToString();
						drnew["moviekind"]=dr["moviekind"].ToString();
						try
						{
							// Whole megabytes by integer division, e.g. 734003200 / 1024 / 1024 =
							// 700, written as 700M; if the value does not parse, the cell stays
							// empty and the page shows nothing after the label.
							drnew["moviesize"]=(System.Convert.ToInt64(dr["moviesize"].ToString())/1024/1024).ToString()+"M";
						}
						catch
						{                            
						}
						drnew["moviearea"]=dr["moviearea"].ToString();
						drnew["moviebewrite"]=dr["moviebewrite"].ToString();
						drnew["picpath"]=dr["picpath"].ToString();
						dtnew.Rows.Add(drnew);
						strnumber=dr["movienumber"].ToString();
					}
				}
				if(dtnew!=null)
				{
					Table=dtnew;
					int i=1; //记录多少页
					// Each pass fills two columns of up to five movies, so ten per page: with 23
					// movies, page 1 gets rows 0 to 9, page 2 rows 10 to 19, page 3 rows 20 to 22
					// and an empty right column.
					while(Table.Rows.Count>RowIndex)//循环直到结束
					{
						strhtml=GetHtmlTop();  //获取头部数据
						strhtml=strhtml+"<table width='720' border='0' align='center' cellpadding='0' cellspacing='0' bordercolor='#000000'>";
						strhtml=strhtml+"<tr>";
						strhtml=strhtml+"<td width='270' valign='top'>";
						strhtml=strhtml+GetHtmlCol();  //循环生成中间数据
						strhtml=strhtml+"</td>";
						strhtml=strhtml+"<td width='270' valign='top'>";
						strhtml=strhtml+GetHtmlCol();   //循环生成中间数据
						strhtml=strhtml+"</td>";
						strhtml=strhtml+"</tr>";
						strhtml=strhtml+"</table>";
						strhtml=strhtml+GetHtmlBottom(i);//获取尾部数据
						// Named with a four-digit page number, e.g. 电影0001.html; bytes use the
						// system default encoding while the head declares gb2312.
						StreamWriter sw=new System.IO.StreamWriter(Path+"\\电影"+i.ToString("0000")+".html",false, System.Text.Encoding.Default);
						sw.Write(strhtml);
						sw.Dispose();
						i++;
					}
				}
			}
		}
		//生成电影头部html
		private string GetHtmlTop()
		{
			string str="";
			str=str+"<html><head><meta http-equiv='Content-Type' content='text/html; charset=gb2312'><title>打印</title><style type='text/css'>TABLE {FONT-SIZE: 13pt;FONT-FAMILY: 宋体;BORDER-COLLAPSE: collapse;border: 1px none;}.styleA {font-size: 13pt;font-weight: bold;}body {margin-left: 0px;margin-top: 0px;margin-right: 0px;margin-bottom: 0px;}</style></head><body style='font-size:12px'>";
			str=str+"<div  align='center'>温馨提示：请写编号，如没有看到的内容再写名称，欢迎你的光临：</div>";          
			return str;
		}
		//生成中间部分
		private string GetHtmlCol()
		{
			string str="";
			str=str+"<table width='350' height='129' border='1' cellpadding='0' cellspacing='0' bordercolor='#000000' style='border-collapse: collapse;font-size:12px'>";
			int i=0;
			// Stops after five rows or at the end of Table, leaving RowIndex on the next movie for
			// the following call.
			for(int a=RowIndex;a<Table.Rows.Count;a++)
			{
				if(i==5)  //下页开始
				{  
					break;
				}

				string moviebewrite=Table.Rows[a]["moviebewrite"].ToString();
				// Descriptions over 63 characters keep the first 63 plus an ellipsis; names are
				// cut the same way at 18.
				if(moviebewrite.Length>63)
				{
					moviebewrite=moviebewrite.Substring(0,63)+"...";
				}
				string moviename=Table.Rows[a]["moviename"].ToString();
				if(moviename.Length>18)
				{
					moviename=moviename.Substring(0,18)+"...";
				}
				str=str+"<tr align='left' valign='middle'>";
				str=str+"<td height='20' colspan='3'  style='font-size:12px;color: red'><b>&nbsp;&nbsp;"+Table.Rows[a]["movienumber"].ToString()+"&nbsp;&nbsp;"+moviename+"</b></td>";
				str=str+"</tr>";
				str=str+"<tr>";
				str=str+"<td width='160' height='107'rowspan='4' align='center' valign='middle'><img src='"+PicPath+"\\"+ Table.Rows[a]["picpath"].ToString()+"' width='160' height='175'></td>";
				str=str+"<td width='100' height='15' align='left' valign='middle'>地区："+Table.Rows[a]["moviearea"].ToString()+"</td>";
				str=str+"<td width='90' align='left' valign='middle'>语言："+Table.Rows[a]["movielanguage"].ToString()+"</td>";
				str=str+"</tr>";
				str=str+"<tr>";
				str=str+"<td height='15' align='left' valign='middle'>类别："+Table.Rows[a]["moviekind"].ToString()+" </td>";
				str=str+"<td height='15' align='left' valign='middle'>容量："+Table.Rows[a]["moviesize"].ToString()+"</td>";
				str=str+"</tr>";
				str=str+"<tr>";
				str=str+"<td height='15' align='left' valign='middle' colspan='2' style='color:#9ed925'>主演："+Table.Rows[a]["moviecast"].ToString()+"</td>";
				str=str+"</tr>";
				str=str+"<tr>";
				str=str+"<td height='37' colspan='2' align='left' valign='top'>    "+moviebewrite+" </td>";              
				str=str+"</tr>";

				// Advancing the shared cursor here is what lets GetMovieHtml's loop end.
				RowIndex++; //显示行数量加1
				i++;
			}
			str=str+"</table>";
			return str;
		}
		//生成底部
		private string GetHtmlBottom(int i)
		{
			string str="";

			// Shows the page number from the writer loop and the Kfdh value from the constructor.
			str=str+"<div align='center'>第"+i.ToString()+"页<br>星河手机下载系统客服："+Kfdh+"</div>";
			
			str=str+"</body></html>";
			return str;
		}
	}
}
