/*
 * Shows a small notice naming a detected drive. _DriveInfo must be set before the form is shown,
 * because Load reads its Name. OK only closes the form.
 */
using System;
using System.IO;

namespace Ralvotia
{
    /// <summary>
    /// 发现U盘提示
    /// </summary>
    public partial class UDiskTip : BaseDialog
    {
        public DriveInfo _DriveInfo;

        public UDiskTip()
        {
            InitializeComponent();
        }

        private void UDiskTip_Load(object sender, EventArgs e)
        {
            label1.Text = "发现U盘：" + _DriveInfo.Name;
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
