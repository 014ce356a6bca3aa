/*
 * Gives each dialog that derives from it a fixed border, no maximize or minimize, and no taskbar
 * entry.
 */
using System.Windows.Forms;

namespace Ralvotia
{
    /// <summary>
    /// 所有对话框的基类
    /// </summary>
    public class BaseDialog : Form
    {
        public BaseDialog()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            // CenterParent takes effect when the dialog is shown modally with an owner.
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
        }
    }
}
