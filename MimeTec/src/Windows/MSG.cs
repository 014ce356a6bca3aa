/*
 * Wraps MessageBox.Show for a yes/no question captioned with Methods.Title, and yesDefault picks
 * which button starts focused.
 */
using System.Windows.Forms;

namespace MimeTec.Windows
{
    /// <summary>
    /// 消息框
    /// </summary>
    public sealed class MSG
    {
        /// <summary>
        /// 显示是/否询问框
        /// </summary>
        /// <param name="text">询问内容</param>
        /// <param name="yesDefault">“是”是否为默认按钮</param>
        public static DialogResult ShowQuestion(string text, bool yesDefault)
        {
            // Button1 is Yes and Button2 is No, so passing false makes No the default answer.
            return MessageBox.Show(text, Methods.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                yesDefault ? MessageBoxDefaultButton.Button1 : MessageBoxDefaultButton.Button2);
        }
    }
}
