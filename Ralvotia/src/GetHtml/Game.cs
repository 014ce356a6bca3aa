/*
 * Builds printable HTML catalogue pages from gameinfo, 80 games per page. Placeholders are filled
 * in two templates read at construction, used alternately from page to page. GetGameHtml recreates
 * the output folder, copies the background image and calls GetTypeHtml for one filetype or for
 * each distinct one. The page counter is a field that is never reset, so numbering continues
 * across types and across calls on one instance; a second run might begin at 游戏0004.html.
 */
using System;
using System.Text;
using System.Data;
using System.IO;

namespace Ralvotia.GetHtml
{
    public class Game
    {
        public string Path = "";
        public string ServicePhone = "";
        private string TempStr = "";
        private string TempStr2 = "";
        private string BGStr = "";
        DataTable Table = new DataTable();
        int page = 1;

        /// <summary>
        /// Reads both templates whole: _TempPath serves the first, third and later odd pages of
        /// each type, _TempPath2 the even pages.
        /// </summary>
        public Game(string _Path, string _Kfdh, string _TempPath, string _TempPath2, string _BGStr)
        {
            Path = _Path;
            ServicePhone = _Kfdh;
            BGStr = _BGStr;
            TempStr = "";
            StreamReader sr = new StreamReader(_TempPath);
            TempStr = sr.ReadToEnd();
            sr.Close();
            sr.Dispose();
            TempStr2 = "";
            StreamReader sr2 = new StreamReader(_TempPath2);
            TempStr2 = sr2.ReadToEnd();
            sr2.Close();
            sr2.Dispose();
        }
        public void GetGameHtml(string kname)
        {
            try
            {
                // Failures are ignored, such as the folder not existing on the first run.
                Directory.Delete(Path, true);
            }
            catch
            {
            }
            Directory.CreateDirectory(Path);
            // The folder may not have been emptied (a file in it was in use), so an old game.jpg
            // is overwritten.
            File.Copy(BGStr, Path + "\\game.jpg", true);

            // "全部" builds every filetype found in gameinfo, skipping empty values.
            if (kname == "全部")
            {
                DataTable tkname = DataHelper.GetDataTable("select filetype from gameinfo group by filetype");
                if (tkname != null)
                foreach (DataRow dr in tkname.Rows)
                {
                    if (dr["filetype"] != null && dr["filetype"].ToString() != "")
                        GetTypeHtml(dr["filetype"].ToString());
                }
            }
            else
            {
                GetTypeHtml(kname);
            }
        }
        public void GetTypeHtml(string kname)
        {

            string Str = TempStr;


            // This local Table shadows the field of the same name.
            DataTable Table = DataHelper.GetDataTable("select gamenumber,gamename,filetype from GameInfo where filetype ='" + (kname ?? "").Replace("'", "''") + "' order by filetype,gid");
            if (Table != null)
            {
                // A type with no games writes no page and does not advance the page number.
                if (Table.Rows.Count == 0)
                {
                    return;
                }
                foreach (DataRow dr in Table.Rows)
                {
                    dr["gamename"] = new Other().JAPUncode(dr["gamename"].ToString());
                    // Names are decoded first and then cut to 12 characters.
                    if (dr["gamename"].ToString().Length > 12)
                    {
                        dr["gamename"] = dr["gamename"].ToString().Substring(0, 12);
                    }
                }
                int k = 0;
                bool morePages = true;
                bool oddPage = true;
                // Pages are written until the rows run out: with 80 rows the first page fills all
                // slots and is the last.
                while (morePages)
                {
                    // The template alternation restarts from TempStr for each type.
                    if (oddPage)
                    {
                        Str = TempStr;
                        oddPage = false;
                    }
                    else
                    {
                        Str = TempStr2;
                        oddPage = true;
                    }
                    for (int i1 = 1; i1 < 81; i1++)
                    {
                        if (k < Table.Rows.Count)
                        {
                            // The closing @ keeps "@c1@" from matching inside "@c10@".
                            Str = Str.Replace("@c" + i1.ToString() + "@", Table.Rows[k]["gamenumber"].ToString());
                            Str = Str.Replace("@n" + i1.ToString() + "@", Table.Rows[k]["gamename"].ToString());
                            k++;
                        }
                        else
                        {
                            morePages = false;
                            Str = Str.Replace("@c" + i1.ToString() + "@", "&nbsp;");
                            Str = Str.Replace("@n" + i1.ToString() + "@", "");
                            k++;
                        }
                    }
                    // Only this recomputation decides whether another page follows. With 100 rows,
                    // page 1 fills all slots (k=80, more pages follow). Page 2 fills 20 slots and
                    // blanks 60, ending with k=160, so two files are written.
                    morePages = k < Table.Rows.Count;
                    Str = Str.Replace("@p@", "第" + page + "页");
                    string st = "";
                    // Each character of the type name is followed by <br>, so "动作" becomes
                    // "动<br>作<br>" and reads vertically.
                    for (int i = 0; i < kname.Length; i++)
                    {
                        st = st + kname[i].ToString() + "<br>";
                    }
                    Str = Str.Replace("@t@", st);
                    Str = Str.Replace("@s@", Program.APPPath + "\\打印");
                    Str = Str.Replace("@bh@", "编号");
                    Str = Str.Replace("@mc@", "名称");
                    Str = Str.Replace("@kf@", "星辰手机下载系统客服：" + ServicePhone);
                    Str = Str.Replace("@bg@", "game");
                    // The page number is zero-padded to four digits, and the file is written in
                    // the system's default ANSI code page, overwriting any earlier file.
                    StreamWriter fs = new StreamWriter(Path + "\\游戏" + page.ToString("0000") + ".html", false, System.Text.Encoding.Default);
                    fs.Write(Str);
                    fs.Dispose();
                    page++;
                }
            }
        }
    }
}
