/*
 * Runs a hidden form whose single background thread copies queued files into typed subfolders of a
 * target disk path. For each item it writes a history row to hdown and raises a charm counter. The
 * caller's AddDown enqueues a DownClass and signals an AutoResetEvent. The thread waits on that
 * event, shows the window, drains the queue while updating the progress bar through Invoke, plays
 * a sound, reports ALRecord through ESetDownInfo and hides again. IsStop, set by the caller or by
 * a copy error, and Program.IsStopDown make the thread drop the rest of the queue. Load must run
 * before AddDown, because the event is created there.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace Ralvotia
{
    public partial class DownLoadIng : Form
    {
        public delegate void DSetDownInfo(System.Collections.ArrayList AL);
        /// <summary>
        /// Holds the items copied so far, with no two sharing a DCode. Subscribers receive it on
        /// every report, and LocalPath.ClearRecord replaces it.
        /// </summary>
        public System.Collections.ArrayList ALRecord=new System.Collections.ArrayList();
        /// <summary>
        /// Set from outside or after a failed copy; the worker puts it back to false once it has
        /// cleared the queue.
        /// </summary>
        public bool IsStop = false;
        /// <summary>
        /// The synchronized wrapper locks each Enqueue from the UI thread and each Dequeue or Count
        /// read from the worker.
        /// </summary>
        System.Collections.Queue QuDown = System.Collections.Queue.Synchronized(new System.Collections.Queue());
        /// <summary>
        /// Assigned in Load, so calling AddDown before the form has loaded dereferences null.
        /// </summary>
        System.Threading.AutoResetEvent autoResetEvent;
        public DownLoadIng()
        {
            InitializeComponent();
            this.Visible = false;
        }

        public event DSetDownInfo ESetDownInfo;

        private void DownLoadIng_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The window is never closed by the user (or by Close); it is only hidden and shown by
            // the copy thread. An application exit or a Windows shutdown closes it.
            e.Cancel = e.CloseReason == CloseReason.UserClosing;
        }

        private void DownLoadIng_Load(object sender, EventArgs e)
        {
            this.Visible = false;
            autoResetEvent = new AutoResetEvent(false);//初始为非终止状态

            System.Threading.Thread th = new Thread(new ThreadStart(this.DownFile));
            // A background thread does not keep the process alive at exit, even while it is
            // blocked in WaitOne.
            th.IsBackground = true;
            th.Start();
        }
        public void AddDown(DownClass DC)
        {
            QuDown.Enqueue(DC);
            // Several AddDown calls before the worker wakes collapse into one signal, but the
            // inner loop drains the whole queue, so no item is lost. An item added while draining
            // either is taken in the same pass or leaves the event set, which starts one more pass
            // at once.
            autoResetEvent.Set();
        }

        public void DownFile()
        {
            while (true)
            {
                // ESetDownInfo is raised without a null check, so a subscriber must exist before
                // Load starts this thread.
                ESetDownInfo(ALRecord);
                // Visible belongs to the UI thread, so the worker marshals each change through
                // Invoke. ESetDownInfo, by contrast, runs its handlers on this worker thread.
                this.Invoke(new DSetVis(SetVis), new object[] { false });
                autoResetEvent.WaitOne();
                this.Invoke(new DSetVis(SetVis), new object[] { true });
                while (QuDown.Count > 0)
                {
                    // Checked before every item; a stop drops all remaining items at once.
                    // Program.IsStopDown is read here but never reset.
                    if (Program.IsStopDown || IsStop)
                    {
                        QuDown.Clear();
                        IsStop = false;
                    }
                    else
                    {
                        // The queue is shared with AddDown on the UI thread through its
                        // synchronized wrapper.
                        progressBar1.Invoke(new DSetProValue(SetProValue), new object[] { QuDown.Count, 1 });
                        // Maximum is set to count plus one and Value to 1, so the bar fills as the
                        // queue shrinks. With 3 items left it stands at 1/4; with 1 left, at 1/2.
                        DownClass dc = (DownClass)QuDown.Dequeue();
                        CopyFileToDisk(dc);
                    }
                }
                // The sound plays after every drained pass, including one ended by a stop.
                PlaySound PS = new PlaySound();
                PS.Play("08");
            }
        }

        private delegate void DSetVis(bool b);

        private void SetVis(bool b)
        {
            this.Visible = b;
        }

        private delegate void DSetProValue(int m, int v);

        private void SetProValue(int m,int v)
        {
            progressBar1.Maximum = m + 1;
            progressBar1.Value = v;
            progressBar1.Update();
            progressBar1.Refresh();
        }

        private void CopyFileToDisk(DownClass dc)
        {
            // Types not listed leave the folder name empty, and such items are skipped with no
            // copy, record or database row.
            string dictpath = "";
            switch (dc.DDownType)
            { 
                case DownType.音乐:
                    dictpath = "My Music";
                    break;
                case DownType.MTV:
                    dictpath = "Video";
                    break;
                case DownType.电视剧:
                    dictpath = "Video";
                    break;
                case DownType.电影:
                    dictpath = "Video";
                    break;
                case DownType.电子书:
                    dictpath = "Ebook";
                    break;
                case DownType.学习资料:
                    // IndexOf must be greater than 0, so ".mp3" has to appear after the first
                    // character. "lesson1.MP3" lowercases to an index of 7 and goes to My Music.
                    if (dc.DName.ToLower().IndexOf(".mp3") > 0)
                    {
                        dictpath = "My Music";
                    }
                    else
                    {
                        dictpath = "Video";
                    }
                    break;
                case DownType.图片:
                    dictpath = "Photo";
                    break;
                case DownType.游戏:
                    dictpath = "Nes";
                    break;
            }
            if (dictpath.Length > 0)
            {
                try
                {
                    // DiskPath is joined directly with the folder name, so it has to end in a
                    // backslash. "E:\" plus "Video" gives "E:\Video".
                    if (!Directory.Exists(dc.DiskPath + dictpath))
                    {
                        Directory.CreateDirectory(dc.DiskPath + dictpath);
                    }
                    if (File.Exists(dc.DPath))
                    {
                        // Existing files are overwritten. The item joins ALRecord only when its
                        // source exists and the copy succeeds.
                        File.Copy(dc.DPath, dc.DiskPath + dictpath + "\\" + dc.DName, true);
                        AddDCToAL(dc);
                    }
                    if (dc.DLrcPath.Length > 0)
                    {
                        if (File.Exists(dc.DLrcPath))
                        {
                            // The target name is DName lowercased with every "mp3" turned into
                            // "lrc", so "Song.MP3" becomes "song.lrc" and "mp3hits.mp3" becomes
                            // "lrchits.lrc".
                            File.Copy(dc.DLrcPath, dc.DiskPath + dictpath + "\\" + dc.DName.ToLower().Replace("mp3", "lrc"), true);
                        }
                    }
                    // Reached even when the source file was absent, so the history row and charm
                    // increment are written for an item that was not copied.
                    SaveDB(dc);
                }
                catch (Exception ex)
                {
                    // Any exception in the copy is reported with its own message and stops the
                    // rest of the queue.
                    MessageBox.Show(ex.Message,"提示");
                    IsStop = true;
                }
            }
        }

        /// <summary>
        /// Inserts one hdown row holding the current time as text, the type's enum value, 0, the
        /// quote-doubled name, DDJ and Program.XH. For music, MTV and movie items it then adds 1 to
        /// charm in the matching table by code. Any exception is swallowed: the queue goes on,
        /// IsStop stays false, and a failed insert also skips the charm update.
        /// </summary>
        private void SaveDB(DownClass dc)
        {
            try
            {
                // The same statement runs whichever value xzfs holds.
                if (Program._SysConfigClass.xzfs == 1)
                {
                    DataHelper.ExecuteNonQuery("insert into hdown(hrq,htype,hvip,hname,hdj,hxh) values('" + DateTime.Now.ToString() + "'," + Convert.ToInt32(dc.DDownType).ToString() + ",0,'" + (dc.DName ?? "").Replace("'", "''") + "'," + dc.DDJ.ToString() + "," + Program.XH.ToString() + ")");
                }
                else
                {
                    DataHelper.ExecuteNonQuery("insert into hdown(hrq,htype,hvip,hname,hdj,hxh) values('" + DateTime.Now.ToString() + "'," + Convert.ToInt32(dc.DDownType).ToString() + ",0,'" + (dc.DName ?? "").Replace("'", "''") + "'," + dc.DDJ.ToString() + "," + Program.XH.ToString() + ")");
                }
                if (dc.DDownType == DownType.音乐)
                {
                    DataHelper.ExecuteNonQuery("update musicinfo set charm=(charm+1) where musicnumber='" + (dc.DCode ?? "").Replace("'", "''") + "'");
                }
                if (dc.DDownType == DownType.MTV)
                {
                    DataHelper.ExecuteNonQuery("update mtvinfo set charm=(charm+1) where mtvnumber='" + (dc.DCode ?? "").Replace("'", "''") + "'");
                }
                if (dc.DDownType == DownType.电影)
                {
                    DataHelper.ExecuteNonQuery("update movieinfo set charm=(charm+1) where movienumber='" + (dc.DCode ?? "").Replace("'", "''") + "'");
                }
            }
            catch
            {

            }
        }

        private void AddDCToAL(DownClass dc)
        {
            // A linear scan with string equality on DCode keeps the first entry and ignores later
            // copies of the same code.
            for (int i = 0; i < ALRecord.Count; i++)
            {
                if (((DownClass)ALRecord[i]).DCode == dc.DCode)
                {
                    return;
                }
            }
            ALRecord.Add(dc);
        }

        /// <summary>
        /// 按键盘
        /// </summary>
        /// <returns></returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Each key goes to the main form's ProcessCmdKey2. Returning false lets this form
            // handle the key as usual too.
            Program._Form1.ProcessCmdKey2(msg, keyData);
            return false;
        }
    }
}
