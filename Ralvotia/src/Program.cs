/*
 * Starts the program by creating the main window, keeping it in _Form1 and running it. The other
 * static fields hold settings, counters and flags that all forms share.
 */
using System;
using System.Windows.Forms;

namespace Ralvotia
{
    public static class Program
    {
        public static Form1 _Form1;
        public static SysConfigClass _SysConfigClass = new SysConfigClass();
        /// <summary>
        /// 试用版：FormWelcome 检查15天试用期
        /// </summary>
        public static bool IsDemo = true;
        /// <summary>
        /// 当天下载流水号
        /// </summary>
        public static int XH = 1;
        /// <summary>
        /// 试用剩余天数
        /// </summary>
        public static int LastDay = 0;
        public static bool IsStopDown = false;
        public static string APPPath = Application.StartupPath;

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // _Form1 is assigned before Run because code inside the running window, such as
            // UDiskShow.SetCur, reaches the window through Program._Form1.
            _Form1 = new Form1();
            Application.Run(_Form1);
        }
    }
}
