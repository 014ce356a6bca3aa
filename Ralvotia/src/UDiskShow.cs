using System;
using System.IO;
using System.Windows.Forms;

namespace Ralvotia
{
    /// <summary>
    /// One USB drive on the main window, with its own hidden DownLoadIng form that copies the
    /// queued files to the drive; the counterpart of LocalPath for a drive.
    /// </summary>
    public partial class UDiskShow : UserControl
    {
        public DriveInfo _DriveInfo;
        public DownLoadIng _DownLoadIng = new DownLoadIng();
        public delegate void DSetDownInfo(System.Collections.ArrayList AL);

        public UDiskShow()
        {
            InitializeComponent();
            _DownLoadIng.ESetDownInfo += new DownLoadIng.DSetDownInfo(_DownLoadIng_ESetDownInfo);
        }

        void _DownLoadIng_ESetDownInfo(System.Collections.ArrayList AL)
        {
            ESetDownInfo(AL);
        }

        public event DSetDownInfo ESetDownInfo;

        public void AddDownFile(DownClass DC)
        {
            DC.DiskPath = _DriveInfo.Name;
            _DownLoadIng.AddDown(DC);
        }

        public void SetCur()
        {
            Program._Form1.UDM.SetFocus(_DriveInfo.Name);
            _DownLoadIng.Text = _DriveInfo.Name;
            // Show runs the Load handler that creates the wait event and starts the copy thread.
            _DownLoadIng.Show();
            _DownLoadIng.Visible = false;
            ESetDownInfo(_DownLoadIng.ALRecord);
            _DownLoadIng.IsStop = false;
        }

        public System.Collections.ArrayList GetALRecord()
        {
            return _DownLoadIng.ALRecord;
        }

        public void StopDown()
        {
            _DownLoadIng.IsStop = true;
        }

        private void UDiskShow_Click(object sender, EventArgs e)
        {
            SetCur();
        }

        private void UDiskShow_Load(object sender, EventArgs e)
        {
            label1.Text = _DriveInfo.Name;
        }
    }
}
