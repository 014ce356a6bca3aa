/*
 * Collects codes typed into a multiline box. OK splits the text into AlCode and closes with OK,
 * while Cancel resets AlCode to an empty list and closes with Cancel. Callers read AlCode and
 * IsRange once the dialog returns.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Ralvotia
{
    /// <summary>
    /// 批量搜索：输入编号，每行一个，空格和逗号也可分隔
    /// </summary>
    public partial class PlaylistSelectDialog : BaseDialog
    {
        /// <summary>
        /// 输入的编号，取消时为空
        /// </summary>
        public ArrayList AlCode = new ArrayList();

        public PlaylistSelectDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 连续编号：只用第一个和最后一个编号
        /// </summary>
        public bool IsRange
        {
            get { return checkBox1.Checked; }
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            // Splitting on CR, LF, space and comma with RemoveEmptyEntries drops blank lines and
            // runs of separators. For example, "A1, A2\r\n\r\nA3" gives exactly three items.
            AlCode = new ArrayList(textBox1.Text.Split(new char[] { '\r', '\n', ' ', ',' }, StringSplitOptions.RemoveEmptyEntries));
            this.DialogResult = DialogResult.OK;
        }

        private void btnquit_Click(object sender, EventArgs e)
        {
            AlCode = new ArrayList();
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
