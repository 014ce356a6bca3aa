/*
 * Runs the main window, which turns item codes into copy jobs for the selected USB drive or local
 * folder. Typed codes, or a song double-clicked from the kind list, go through DownLoad. DownLoad
 * looks the code up through DataHelper in the table that the type box index picks, builds a
 * DownClass for each row and queues it on UDM. Results come back through SetDownInfo, which
 * LocalPath's event and other threads call, and which moves itself onto the UI thread. Windows
 * device-change messages keep UDM's drives current, and the menus open modal dialogs, write
 * catalogue pages or act on the current drive.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Ralvotia
{
    /// <summary>
    /// 主窗口：选择U盘或本地路径，按编号或音乐分类下载，并打开上传、删除和打印目录
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// The standard Windows device-change message, with its arrival and removal-complete event
        /// codes, which WndProc reads.
        /// </summary>
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

        /// <summary>
        /// Each drive, queue, stop and eject action in this window goes through this instance.
        /// </summary>
        public UDiskManager UDM = new UDiskManager();
        /// <summary>
        /// Read only once, in Form1_Load, to fill the kind list, so entries added later do not
        /// appear.
        /// </summary>
        public ArrayList almusicleft = new ArrayList();
        public LocalPath _LocalPath = new LocalPath();

        /// <summary>
        /// 类型框的顺序：类型，表，编号列，名称列，格式列（音乐的名称已带 .mp3）
        /// </summary>
        private static readonly DownType[] DownTypes = { DownType.音乐, DownType.电影, DownType.电子书, DownType.学习资料, DownType.游戏 };
        /// <summary>
        /// Row i belongs to DownTypes[i] and to item i of cmbType, so all three must keep the same
        /// order. DownLoad and lvMusic_DoubleClick index it directly. Only the table and column
        /// names from here are concatenated into SQL, and the code itself is bound as a parameter.
        /// </summary>
        private static readonly string[][] DownTables =
        {
            new string[] { "musicinfo", "musicnumber", "musicname", "" },
            new string[] { "movieinfo", "movienumber", "moviename", "moviefiletype" },
            new string[] { "txtinfo", "txtnumber", "txtname", "filetype" },
            new string[] { "bkinfo", "bknumber", "bkname", "filetype" },
            new string[] { "gameinfo", "gamenumber", "gamename", "filetype" }
        };

        public Form1()
        {
            InitializeComponent();
            // Lets LocalPath push its download record into the list, through the same path the
            // other callers use.
            _LocalPath.ESetDownInfo += new LocalPath.DSetDownInfo(SetDownInfo);
            // Selecting index 0 here means btnDown_Click never passes -1 into DownTables.
            cmbType.SelectedIndex = 0;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            try
            {
                new FormWelcome().ShowDialog();
            }
            catch (ObjectDisposedException)
            {
            }
            // An expired trial calls Application.Exit in the splash's Load, which disposes the
            // splash (ShowDialog then throws on Mono) and this form. Its menu is dropped so that
            // Mono does not attach it to the destroyed window, and nothing more is shown.
            if (this.IsDisposed)
            {
                this.Menu = null;
                return;
            }
            // The foreach casts each entry to string, so a non-string entry throws here.
            foreach (string kind in almusicleft)
            {
                lstKinds.Items.Add(kind);
            }
            // Appends the remaining trial days to the caption.
            if (Program.IsDemo)
            {
                this.Text = this.Text + "（试用版，还剩" + Program.LastDay.ToString() + "天）";
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Other messages and other device events fall straight through to base.WndProc.
            if (m.Msg == WM_DEVICECHANGE)
            {
                if (m.WParam.ToInt32() == DBT_DEVICEARRIVAL)
                {
                    // Every removable drive that is present is passed, not only the one that
                    // arrived, so drives already added are offered to UDM.ADD again.
                    foreach (DriveInfo d in DriveInfo.GetDrives())
                    {
                        if (d.DriveType == DriveType.Removable)
                        {
                            UDM.ADD(d);
                        }
                    }
                }
                else if (m.WParam.ToInt32() == DBT_DEVICEREMOVECOMPLETE)
                {
                    // The removed drive is not decoded, and UDM.Del gets the full list of drives
                    // still present.
                    UDM.Del(DriveInfo.GetDrives());
                }
            }
            // Always reached, so default handling of every message continues.
            base.WndProc(ref m);
        }

        public void AddUDiskShow(UDiskShow uds)
        {
            flpUDisk.Controls.Add(uds);
        }

        /// <summary>
        /// 显示 name 下的文件夹和文件
        /// </summary>
        public void SetUDiskTree(string name)
        {
            // Rebuilds from scratch on each call. Only one folder level is listed: for E:\ holding
            // folder a with b.txt, and c.txt at the top, the tree is E:\ with a (holding b.txt)
            // and then c.txt. Files inside a subfolder's own subfolders are not shown.
            treeView1.Nodes.Clear();
            TreeNode root = treeView1.Nodes.Add(name);
            // A missing path, or the empty name when no target is selected, leaves just a bare
            // root node.
            if (Directory.Exists(name))
            {
                foreach (string dir in Directory.GetDirectories(name))
                {
                    TreeNode node = root.Nodes.Add(Path.GetFileName(dir));
                    foreach (string file in Directory.GetFiles(dir))
                    {
                        node.Nodes.Add(Path.GetFileName(file));
                    }
                }
                foreach (string file in Directory.GetFiles(name))
                {
                    root.Nodes.Add(Path.GetFileName(file));
                }
            }
            treeView1.ExpandAll();
        }

        public void ClearUDiskTree()
        {
            treeView1.Nodes.Clear();
        }

        public void SetLocalPathLostFocus()
        {
            // Setting UseVisualStyleBackColor back to true restores the themed look and undoes the
            // highlight from btnLocalPath_Click.
            btnLocalPath.BackColor = SystemColors.Control;
            btnLocalPath.UseVisualStyleBackColor = true;
        }

        private void btnLocalPath_Click(object sender, EventArgs e)
        {
            // The local-path menu item is wired to this handler too, so both ways highlight the
            // button before calling SetCur.
            btnLocalPath.BackColor = Color.LightSkyBlue;
            _LocalPath.SetCur();
        }

        /// <summary>
        /// Matches SetDownInfo so that Invoke can re-enter it on the UI thread. It is separate from
        /// LocalPath.DSetDownInfo.
        /// </summary>
        private delegate void DSetDownInfo(ArrayList AL);

        /// <summary>
        /// 显示已下载的项目，并刷新当前U盘的目录树；复制线程也调用这里
        /// </summary>
        public void SetDownInfo(ArrayList AL)
        {
            // Invoke blocks the calling thread until the UI thread has run SetDownInfo with the
            // same list.
            if (this.InvokeRequired)
            {
                this.Invoke(new DSetDownInfo(SetDownInfo), new object[] { AL });
                return;
            }
            // The list is replaced, not appended to, and each element of AL must be a DownClass or
            // the cast throws.
            lvDown.Items.Clear();
            foreach (DownClass dc in AL)
            {
                lvDown.Items.Add(new ListViewItem(new string[] { dc.DCode, dc.DName }));
            }
            // Re-reads the current target so that newly copied files show up in the tree.
            SetUDiskTree(UDM.GetCurUDiskName());
        }

        /// <summary>
        /// 下载窗口有焦点时，把按键交给主窗口的菜单
        /// </summary>
        public bool ProcessCmdKey2(Message msg, Keys keyData)
        {
            // ProcessCmdKey is protected, so this public wrapper exposes it. It returns true when
            // a menu shortcut such as Ctrl+T handled the key. The message is passed by value, so
            // changes made to it do not reach the caller.
            return ProcessCmdKey(ref msg, keyData);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            string codes = new Other().ToDBC(txtCode.Text);
            // Splitting on spaces and commas with empty entries removed turns "12, 15  20" into
            // 12, 15 and 20.
            foreach (string code in codes.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // DownLoad returns false only when there is no target, so the loop stops after a
                // single warning. An unknown code just shows its own message, and the next code is
                // tried.
                if (!DownLoad(cmbType.SelectedIndex, code))
                {
                    break;
                }
            }
        }

        private void txtCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // btnDown_Click ignores its arguments, so a null sender and null args are fine.
                btnDown_Click(null, null);
            }
        }

        /// <summary>
        /// 按编号查出项目并加入当前U盘或本地路径的下载队列；没有当前目标时返回 false
        /// </summary>
        private bool DownLoad(int typeIndex, string code)
        {
            // Checked before any query runs, so nothing is looked up while no drive or folder is
            // current.
            if (UDM.GetCurUDiskName().Length == 0)
            {
                MessageBox.Show("请先选择U盘或本地路径.", "提示");
                return false;
            }
            // typeIndex must be 0 to 4, the rows of DownTables.
            string[] t = DownTables[typeIndex];
            // DataHelper returns null when the query throws, so a failed query is reported the
            // same way as an unknown code.
            DataTable dt = DataHelper.GetDataTable("select * from " + t[0] + " where " + t[1] + "=?", code);
            if (dt == null || dt.Rows.Count == 0)
            {
                MessageBox.Show("编号 " + code + " 不存在.", "提示");
                // Returning true keeps btnDown_Click going with the remaining codes.
                return true;
            }
            // Every matching row is queued, so a code stored twice queues two items.
            foreach (DataRow dr in dt.Rows)
            {
                DownClass dc = new DownClass();
                dc.DDownType = DownTypes[typeIndex];
                dc.DCode = code;
                dc.DName = new Other().JAPUncode(dr[t[2]].ToString());
                // Music rows have an empty format column name, so their name is used as it is.
                // Other kinds get the format value appended directly, with no separator added.
                if (t[3].Length > 0)
                {
                    dc.DName = dc.DName + dr[t[3]].ToString();
                }
                // All five tables must have an encryptfilename column, and the source path is that
                // value under the resource folder.
                dc.DPath = Program.APPPath + "\\上传资源库\\" + dr["encryptfilename"].ToString();
                if (dc.DDownType == DownType.音乐)
                {
                    // Only music gets a lyrics path. A trailing .mp3 becomes .lrc whatever its
                    // case, so song.MP3 maps to song.lrc in the songs folder. A name without that
                    // ending is used unchanged.
                    dc.DLrcPath = Program.APPPath + "\\上传资源库\\歌曲\\" + Regex.Replace(dc.DName, @"\.mp3$", ".lrc", RegexOptions.IgnoreCase);
                }
                // Copied from the config when queued, so later config changes do not affect items
                // already queued.
                dc.DDJ = GetPrice(dc.DDownType);
                UDM.AddDownFile(dc);
            }
            return true;
        }

        private decimal GetPrice(DownType type)
        {
            // The default covers the game type, and also the MTV, TV-series and picture types,
            // which the type box never produces.
            switch (type)
            {
                case DownType.音乐:
                    return Program._SysConfigClass.yydj;
                case DownType.电影:
                    return Program._SysConfigClass.dydj;
                case DownType.电子书:
                    return Program._SysConfigClass.dzsdj;
                case DownType.学习资料:
                    return Program._SysConfigClass.shbkdj;
                default:
                    return Program._SysConfigClass.yxdj;
            }
        }

        private void lstKinds_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first, so a deselection or a failed query leaves the song list empty.
            lvMusic.Items.Clear();
            if (lstKinds.SelectedItem == null)
            {
                return;
            }
            // Songs of the chosen kind in mid order, with the kind text bound as a parameter.
            DataTable dt = DataHelper.GetDataTable("select musicnumber,musicname from musicinfo where kinds=? order by mid", lstKinds.SelectedItem.ToString());
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    lvMusic.Items.Add(new ListViewItem(new string[] { dr["musicnumber"].ToString(), new Other().JAPUncode(dr["musicname"].ToString()) }));
                }
            }
        }

        private void lvMusic_DoubleClick(object sender, EventArgs e)
        {
            if (lvMusic.SelectedItems.Count > 0)
            {
                // Index 0 is the music row of DownTables, and the item's Text is its first column,
                // the song number.
                DownLoad(0, lvMusic.SelectedItems[0].Text);
            }
        }

        private void menuUpMusic_Click(object sender, EventArgs e)
        {
            // CreateDirectory does nothing if the folder exists. This is the folder under which
            // DownLoad builds lyrics paths.
            Directory.CreateDirectory(Program.APPPath + "\\上传资源库\\歌曲");
            OpenDialog(new UpLoad.Music());
        }

        private void menuDelMovie_Click(object sender, EventArgs e)
        {
            OpenDialog(new Del.Movie());
        }

        private void menuDelGame_Click(object sender, EventArgs e)
        {
            OpenDialog(new Del.Game());
        }

        private void menuDelTxt_Click(object sender, EventArgs e)
        {
            OpenDialog(new Del.Txt());
        }

        private void menuDelMaterial_Click(object sender, EventArgs e)
        {
            OpenDialog(new Del.MaterialDeleteForm());
        }

        private void OpenDialog(Form dialog)
        {
            // A form shown modally is not disposed when it closes, so it is disposed once
            // ShowDialog returns.
            dialog.ShowDialog(this);
            dialog.Dispose();
        }

        private void menuPrintGame_Click(object sender, EventArgs e)
        {
            string path = Program.APPPath + "\\打印\\游戏";
            new GetHtml.Game(path, Program._SysConfigClass.kfdh, Program.APPPath + "\\Template\\game1.htm", Program.APPPath + "\\Template\\game2.htm", Program.APPPath + "\\Template\\game.jpg").GetGameHtml("全部");
            // Shown only after the generator returns; an exception from it skips this message.
            MessageBox.Show("目录已生成在 " + path, "提示");
        }

        private void menuPrintMovie_Click(object sender, EventArgs e)
        {
            string path = Program.APPPath + "\\打印\\电影";
            new GetHtml.Movie(path, Program._SysConfigClass.kfdh, Program.APPPath + "\\上传资源库").GetMovieHtml("");
            MessageBox.Show("目录已生成在 " + path, "提示");
        }

        private void menuPrintMovie2_Click(object sender, EventArgs e)
        {
            string path = Program.APPPath + "\\打印\\短片小品";
            new GetHtml.Movie2(path, Program._SysConfigClass.kfdh).GetMovieHtml();
            MessageBox.Show("目录已生成在 " + path, "提示");
        }

        private void menuEject_Click(object sender, EventArgs e)
        {
            UDM.DelUDisk();
        }

        private void menuStop_Click(object sender, EventArgs e)
        {
            UDM.GetCurUDiskStop();
        }

        private void menuClear_Click(object sender, EventArgs e)
        {
            _LocalPath.ClearRecord();
            // SetDownInfo then reloads the list and the tree from UDM's current record.
            SetDownInfo(UDM.GetCurUDiskALRecord());
        }
    }
}
