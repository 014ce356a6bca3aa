/*
 * Finds movieinfo rows by a typed keyword, or by codes picked in a PlaylistSelectDialog, and shows
 * them in the grid. It then deletes every row still listed from the database, along with its video
 * file and picture file under the startup folder's 上传资源库 directory. Both searches select the
 * columns aliased as mid, code, name, gs, path and picpath, which match the DataPropertyName of
 * the six designer columns. Double-clicking a row only drops it from the in-memory table, so the
 * delete buttons skip it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace Ralvotia.Del
{
    public partial class Movie : BaseDialog
    {
        public Movie()
        {
            InitializeComponent();
        }

        private void Movie_Load(object sender, EventArgs e)
        {
            // Turned off before any DataSource is set, so the grid keeps only the designer
            // columns, bound by DataPropertyName.
            dataGridView1.AutoGenerateColumns = false;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only input does nothing and leaves the previous results. The
            // trimmed text is matched as a substring with LIKE '%…%' against kind, number, name
            // and area. Single quotes are doubled so the text stays one literal; O'Brien becomes
            // 'O''Brien'.
            if (textBox1.Text.Trim().Length > 0)
            {
                DataTable Table = DataHelper.GetDataTable("select mid,movienumber as code,moviename as name,moviefiletype as gs,encryptfilename as path,picpath   from movieinfo where moviekind like '%" + textBox1.Text.Trim().Replace("'", "''") + "%' or movienumber like '%" + textBox1.Text.Trim().Replace("'", "''") + "%' or moviename like '%" + textBox1.Text.Trim().Replace("'", "''") + "%' or moviearea like '%" + textBox1.Text.Trim().Replace("'", "''") + "%'  order by mid ");
                foreach (DataRow dr in Table.Rows)
                {
                    // The decoded name is written back into the table before binding, so the grid
                    // shows the converted text.
                    dr["name"] = new Other().JAPUncode(dr["name"].ToString());
                }
                dataGridView1.DataSource = Table;
            }

        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Enter runs the same search; passing null is harmless because button1_Click reads
                // neither argument.
                button1_Click(null, null);
            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks arrive with RowIndex -1 and are ignored. Delete on the DataRowView
            // marks the DataRow deleted, so the default view and the grid stop showing it; nothing
            // in the database changes here.
            if (e.RowIndex > -1)
            {
                ((DataRowView)this.dataGridView1.Rows[e.RowIndex].DataBoundItem).Delete();
            }
        }

        private void btnquit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确实要取消并返回吗?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Rows dropped by double-click only ever left the in-memory table, so closing
                // deletes nothing.
                this.Close();
            }
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确实要删除吗?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Only rows still shown are visited. For each, the movieinfo row is deleted by
                // mid, which is joined unquoted as a number, then both files are removed if
                // present. An empty path value yields the folder path itself, and File.Exists is
                // false for a directory, so nothing is deleted then.
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    DataHelper.ExecuteNonQuery("delete from movieinfo where mid = " + this.dataGridView1.Rows[i].Cells["colmid"].Value.ToString());
                    if (System.IO.File.Exists(Application.StartupPath + "\\上传资源库\\" + this.dataGridView1.Rows[i].Cells["colpath"].Value.ToString()))
                    {
                        System.IO.File.Delete(Application.StartupPath + "\\上传资源库\\" + this.dataGridView1.Rows[i].Cells["colpath"].Value.ToString());
                    }
                    if (System.IO.File.Exists(Application.StartupPath + "\\上传资源库\\" + this.dataGridView1.Rows[i].Cells["colpicpath"].Value.ToString()))
                    {
                        System.IO.File.Delete(Application.StartupPath + "\\上传资源库\\" + this.dataGridView1.Rows[i].Cells["colpicpath"].Value.ToString());
                    }
                }
                // Clearing the grid keeps the rows just deleted from being processed again while
                // the form stays open for another search.
                this.dataGridView1.DataSource = null;
                MessageBox.Show("删除成功.", "提示");
            }
        }

        /// <summary>
        /// Does the same work as btnok_Click but closes the form afterwards instead of clearing the
        /// grid.
        /// </summary>
        private void btnokquit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确实要删除吗?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                for (int i = 0; i < this.dataGridView1.Rows.Count; i++)
                {
                    DataHelper.ExecuteNonQuery("delete from movieinfo where mid = " + this.dataGridView1.Rows[i].Cells["colmid"].Value.ToString());
                    if (System.IO.File.Exists(Application.StartupPath + "\\上传资源库\\" + this.dataGridView1.Rows[i].Cells["colpath"].Value.ToString()))
                    {
                        System.IO.File.Delete(Application.StartupPath + "\\上传资源库\\" + this.dataGridView1.Rows[i].Cells["colpath"].Value.ToString());
                    }
                    if (System.IO.File.Exists(Application.StartupPath + "\\上传资源库\\" + this.dataGridView1.Rows[i].Cells["colpicpath"].Value.ToString()))
                    {
                        System.IO.File.Delete(Application.StartupPath + "\\上传资源库\\" + this.dataGridView1.Rows[i].Cells["colpicpath"].Value.ToString());
                    }
                }
                MessageBox.Show("删除成功.", "提示");
                Close();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            PlaylistSelectDialog pl = new PlaylistSelectDialog();
            // The dialog's AlCode and IsRange are read after it closes, whatever way it was
            // closed.
            pl.ShowDialog();
            System.Collections.ArrayList AL = pl.AlCode;
            bool isRange = pl.IsRange;
            // With an empty list no query runs and the grid keeps its contents.
            if (AL.Count > 0)
            {
                string strWhere = "  ";
                if (isRange)
                {
                    // The first and last entries are inclusive bounds compared as strings. For
                    // ["0005","0010"] the filter is movienumber between '0005' and '0010' in text
                    // order.
                    strWhere = " (movienumber>='" + AL[0].ToString().Replace("'", "''") + "' and movienumber <='" + AL[AL.Count - 1].ToString().Replace("'", "''") + "') ";
                }
                else
                {
                    // 1=2 is always false, so each code can be added as a uniform "or" term.
                    // ["A1","B2"] gives ( 1=2 or movienumber = 'A1' or movienumber = 'B2' ).
                    strWhere = " ( 1=2 ";
                    for (int i = 0; i < AL.Count; i++)
                    {
                        strWhere = strWhere + " or movienumber = '" + AL[i].ToString().Replace("'", "''") + "' ";
                    }
                    strWhere = strWhere + ") ";
                }
                DataTable Table = DataHelper.GetDataTable("select mid,movienumber as code,moviename as name,moviefiletype as gs,encryptfilename as path,picpath   from movieinfo where " + strWhere + "  order by mid ");
                foreach (DataRow dr in Table.Rows)
                {
                    dr["name"] = new Other().JAPUncode(dr["name"].ToString());
                }
                dataGridView1.DataSource = Table;
            }
            // Disposed only after AlCode and IsRange have been read.
            pl.Dispose();
        }
    }
}
