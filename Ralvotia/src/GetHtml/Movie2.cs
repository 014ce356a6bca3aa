/*
 * Writes a printable multi-page HTML catalogue of movie records into the Path directory.
 * GetMovieHtml clears and recreates that directory, then loads the 短片小品 rows of MovieInfo and
 * decodes each name. It rebuilds them into a result table in which a heading row, marked by an
 * empty movienumber, comes before each run of one kind. A loop then writes pages: a top block,
 * three columns filled by successive GetHtmlCol calls, and a footer with the page number and
 * service phone. The fields Table and RowIndex carry the rows and the read position between those
 * calls.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace Ralvotia.GetHtml
{
    /// <summary>
    /// 打印目录 温馨提示：请写编号，如没有看到的内容再写名称，欢迎你的光临：
    /// </summary>
    public class Movie2
    {
        /// <summary>
        /// 保存路径
        /// </summary>
        public string Path = "";
        /// <summary>
        /// 客服电话
        /// </summary>
        public string ServicePhone = "";
        /// <summary>
        /// Holds the rebuilt result table that GetHtmlCol reads; assigned in GetMovieHtml before
        /// paging starts.
        /// </summary>
        private DataTable Table = new DataTable();//表

        /// <summary>
        /// Index of the next Table row to print; GetHtmlCol advances it and the page loop stops
        /// once it reaches the row count. It starts at 0 and only ever increases.
        /// </summary>
        private int RowIndex = 0;//记录表序列

        /// <summary>
        /// 初始化类
        /// </summary>
        /// <param name="_Path"></param>
        /// <param name="_Kfdh"></param>
        public Movie2(string _Path,string _Kfdh)
        {
            this.Path = _Path;
            this.ServicePhone = _Kfdh;

        }
        /// <summary>
        /// 得到电影数据
        /// </summary>
        public void GetMovieHtml()
        {
            try
            {
               // Removing the old directory drops pages left from an earlier run; any error, such
               // as the directory not existing, is ignored and creation below still runs.
               Directory.Delete(Path ,true );
            }
            catch { }
            Directory.CreateDirectory(Path);//创建生成目录
            #region 分类取数据
            string Html = "";//本页数据
            DataTable Dt_Temp;//临时表对象


            // Only the 短片小品 kind is selected, so the kind-change check below adds a single heading
            // row at the top whenever rows come back.
            Dt_Temp = DataHelper.GetDataTable("select * from MovieInfo where moviekind='短片小品' order by movienumber,moviekind,mid");
            #region 如果表不为空
            // When no table is returned, nothing is written and the directory stays empty.
            if (Dt_Temp != null)
            {
                foreach (DataRow r in Dt_Temp.Rows)
                {
                    r["moviename"] = new Other().JAPUncode(r["moviename"].ToString());
                }

                #region 重组数组
                DataTable Dt_Result = new DataTable();//综合结果表
                DataColumn dc = new DataColumn("movienumber", typeof(string));
                Dt_Result.Columns.Add(dc);
                 dc = new DataColumn("moviename", typeof(string));
                Dt_Result.Columns.Add(dc);
                 dc = new DataColumn("moviekind", typeof(string));
                Dt_Result.Columns.Add(dc);
 
                // Starts empty so the first source row always differs and gets a heading row
                // before it.
                string temp_moviekind = ""; //临时变量，记录原ID.防止重复
                DataRow Dr;
                //考虑分类，如果分类不同，插入分类行
                foreach (DataRow r in Dt_Temp.Rows)
                {

                    // A heading row sets only moviekind; its movienumber stays DBNull, whose
                    // ToString is empty, which is how GetHtmlCol tells a heading from a movie row.
                    if (r["moviekind"].ToString() != temp_moviekind)//检查是否需要加入行也是新产品
                    {
                        Dr = Dt_Result.NewRow();
                        Dr["moviekind"] = r["moviekind"].ToString();
                        Dt_Result.Rows.Add(Dr);
                    }
                    //生成数据行
                    Dr = Dt_Result.NewRow();
                    Dr["movienumber"] = r["movienumber"].ToString();
                    Dr["moviename"] = r["moviename"].ToString();
                    Dr["moviekind"] = r["moviekind"].ToString();
                    temp_moviekind = r["moviekind"].ToString();
                    Dt_Result.Rows.Add(Dr);

                }
                #endregion
                #region 生成分页内容
                if (Dt_Result != null)
                {
                    Table = Dt_Result;
                    int Page = 1;
                    // Each pass writes one page of up to 3 × 43 = 129 rows. With 200 result rows,
                    // page 1 takes rows 0–128, and page 2 puts 129–171 and 172–199 in its first
                    // two columns, with an empty third table.
                    while (Table.Rows.Count > RowIndex)
                    {
                        Html = GetHtmlTop();
                        Html += "<table width='720' border='0' align='center' cellpadding='0' cellspacing='0' bordercolor='#000000'>";
                        Html += "<tr>";
                        // These three calls must run in this order, since each continues from
                        // where the previous one left RowIndex.
                        Html += "<td width='270' valign='top'>" + GetHtmlCol() + "</td>";
                        Html += "<td width='270' valign='top'>" + GetHtmlCol() + "</td>";
                        Html += "<td width='270' valign='top'>" + GetHtmlCol() + "</td>";
                        Html += "</tr></table>";
                        Html += GetHtmlBottom(Page);

                        // Pages are numbered with four digits, so page 3 becomes 电影0003.html; the
                        // file is overwritten and written with the system default encoding.
                        StreamWriter w = new StreamWriter(Path + "\\电影" + Page.ToString("0000") + ".html", false, System.Text.Encoding.Default);

                        w.Write(Html);
                        w.Dispose();
                        Page++;
                    }
                }
                #endregion
             
                
            }
            #endregion
            #endregion
        }
         /// <summary>
        /// 顶部
        /// </summary>
        /// <returns></returns>
        private string GetHtmlTop()
        {
            #region Top
            string Html = "";
            Html += "<html><head><meta http-equiv='Content-Type' content='text/html; charset=gb2312'><title>打印</title>";
            Html += "<style type='text/css'>TABLE {FONT-SIZE: 13pt;FONT-FAMILY: 宋体;BORDER-COLLAPSE: collapse;border: 1px none;}";
            Html += ".styleA {font-size: 13pt;font-weight: bold;}body {margin-left: 0px;margin-top: 0px;margin-right: 0px;margin-bottom: 0px;}</style>";
            Html += "</head><body>";
            Html += "<div  align='center'>温馨提示：请写编号，如没有看到的内容再写名称，欢迎你的光临：</div>";
            #endregion
            return Html;
        }
        /// <summary>
        /// 一栏内容
        /// </summary>
        /// <returns></returns>
        private string GetHtmlCol()
        {
            #region 内容
            string Html = "";
            Html += "<table width='260' border='1' align='center' cellpadding='0' cellspacing='0' bordercolor='#000000' >";
            int count = 0;//计数量
            for (int i = RowIndex; i < Table.Rows.Count; i++)
            {
                // At most 43 rows per column, heading rows included; the row that would be the
                // 44th is left for the next column.
                if (count == 43)//超过每栏总行数
                {
                    break;//退出循环
                }
                if (Table.Rows[i]["movienumber"].ToString().Length == 0)//有时候就是内容
                {
                    Html += "<tr bgcolor='#E4E4E4'>";
                    Html += "<td colspan='2'><span class='styleA'>" + Table.Rows[i]["moviekind"].ToString() + "</span></td>";
                    Html += "</tr>";
                }
                else
                {
                    string strTemp = Table.Rows[i]["moviename"].ToString();
                    // Names longer than 11 characters are cut to the first 11 plus "...": a
                    // 14-character name shows 11 characters and the ellipsis, while the cell's
                    // title attribute keeps the full name.
                    if (strTemp.Length > 11)
                    {
                        strTemp = strTemp.Substring(0, 11) + "...";
                    }
                    Html += "<tr>";
                    Html += "<td width='33' style='color:red'><font size='-1' >" + Table.Rows[i]["movienumber"].ToString() + "</font></td>";
                    // The attribute value is single-quoted, so apostrophes in the name become
                    // &#39; and cannot end the attribute early.
                    Html += "<td width='227' style='color:blue' title='" + Table.Rows[i]["moviename"].ToString().Replace("'", "&#39;") + "'>" + strTemp + "</td>";
                    Html += "</tr>";

                }
                // Advanced for heading and movie rows alike, so the next column or page resumes at
                // the first row not yet printed.
                RowIndex++;//记录量加1
                count++;
            }
            Html += "</table>";

            #endregion
            return Html;
        }
        /// <summary>
        /// 底部
        /// </summary>
        /// <returns></returns>
        private string GetHtmlBottom(int i)
        {
            #region 底部
            string Html = "";
            // Shows the page number passed in by the page loop and the ServicePhone given to the
            // constructor.
            Html += "<div align='center'>第" + i.ToString() + "页<br>示例手机下载系统客服：" + ServicePhone + "</div>";
            Html += "</body></html>";
            #endregion
            return Html;
        }
    }
}
