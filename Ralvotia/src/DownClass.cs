/*
 * Carries one queued item from Form1.DownLoad to UDiskManager.AddDownFile, and back to the
 * download list.
 */
namespace Ralvotia
{
    /// <summary>
    /// 一个要复制的项目
    /// </summary>
    public class DownClass
    {
        public string DiskPath = "";
        public string DName = "";
        public string DPath = "";
        /// <summary>
        /// Form1.DownLoad fills this only for music.
        /// </summary>
        public string DLrcPath = "";
        public string DCode = "";
        public DownType DDownType;
        public decimal DDJ;
    }
}
