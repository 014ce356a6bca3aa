/*
 * Lets the user collect ebook records from the txtinfo table into a grid, prune that list by
 * double-clicking rows, and then delete every remaining row from the table along with its file
 * under the startup folder. Records come in either from a free-text search or from a list of codes
 * returned by PlaylistSelectDialog. Each search replaces the grid's DataSource with a new
 * DataTable whose name column is passed through Other.JAPUncode. The delete buttons read the
 * hidden colmid (tid) and colpath (stored file name) cells of each grid row, so whatever is still
 * listed in the grid is exactly what gets deleted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Ralvotia.Del
{
    public class Txt : BaseDialog
    {
        public Txt()
        {
            InitializeComponent();
        }

        private void Txt_Load(object sender, EventArgs e)
        {
            // Turned off so the grid shows only the designer columns, which bind by
            // DataPropertyName to the query aliases code, name, gs, path and tid.
            dataGridView1.AutoGenerateColumns = false;
        }
        private void button1_Click(object sender, EventArgs e)
        {
            // Whitespace-only input does nothing and leaves the previous results in the grid.
            if (textBox1.Text.Trim().Length > 0)
            {
                // Single quotes are doubled so the text stays inside the SQL string literals
                // below. The same key is matched as a substring of kinds, txtnumber and txtname.
                string key = textBox1.Text.Trim().Replace("'", "''");
                DataTable dtall = DataHelper.GetDataTable("select tid,txtnumber as code,txtname as name,filetype as gs,encryptfilename as path  from txtinfo where kinds like '%" + key + "%' or txtnumber like '%" + key + "%' or txtname like '%" + key + "%'   order by tid ");

                foreach (DataRow dr in dtall.Rows)
                {
                    dr["name"] = new Other().JAPUncode(dr["name"].ToString());
                }
                dataGridView1.DataSource = dtall;
            }
        }
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Pressing Enter runs the same search as the button. The handler never reads its
                // arguments, so nulls are passed.
                button1_Click(null, null);
            }
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnokquit;
        private System.Windows.Forms.Button btnok;
        private System.Windows.Forms.Button btnquit;

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row. Deleting through the DataRowView marks the row
            // deleted in the bound DataTable, which drops it from the grid, so the delete buttons
            // no longer see it. The database is not touched here.
            if (e.RowIndex > -1)
            {
                ((DataRowView)dataGridView1.Rows[e.RowIndex].DataBoundItem).Delete();
            }
        }

        private System.Windows.Forms.DataGridViewTextBoxColumn colbh;
        private System.Windows.Forms.DataGridViewTextBoxColumn colname;
        private System.Windows.Forms.DataGridViewTextBoxColumn colgs;
        private System.Windows.Forms.DataGridViewTextBoxColumn colpath;
        private System.Windows.Forms.DataGridViewTextBoxColumn colmid;

        private void btnquit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确实要取消并返回吗?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                Close();
            }
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确实要删除吗?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Works over whatever rows are left in the grid. With an empty grid nothing is
                // deleted, but the success message still appears.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // The database record goes first, then the file stored under the name in the
                    // hidden path column.
                    DataHelper.ExecuteNonQuery("delete from txtinfo where tid = " + dataGridView1.Rows[i].Cells["colmid"].Value.ToString());

                    if (System.IO.File.Exists(Application.StartupPath + "\\上传资源库\\" + dataGridView1.Rows[i].Cells["colpath"].Value.ToString()))
                    {
                        System.IO.File.Delete(Application.StartupPath + "\\上传资源库\\" + dataGridView1.Rows[i].Cells["colpath"].Value.ToString());
                    }
                }
                // Clearing the binding empties the grid, so the next batch has to come from a new
                // search while the dialog stays open.
                dataGridView1.DataSource = null;
                MessageBox.Show("删除成功.", "提示");
            }
        }

        private void btnokquit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确实要删除吗?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    DataHelper.ExecuteNonQuery("delete from txtinfo where tid = " + dataGridView1.Rows[i].Cells["colmid"].Value.ToString());

                    if (System.IO.File.Exists(Application.StartupPath + "\\上传资源库\\" + dataGridView1.Rows[i].Cells["colpath"].Value.ToString()))
                    {
                        System.IO.File.Delete(Application.StartupPath + "\\上传资源库\\" + dataGridView1.Rows[i].Cells["colpath"].Value.ToString());
                    }
                }
                MessageBox.Show("删除成功.", "提示");
                // Unlike btnok_Click, this leaves the grid bound and closes the dialog after
                // deleting.
                Close();
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            PlaylistSelectDialog pls = new PlaylistSelectDialog();
            pls.ShowDialog();
            System.Collections.ArrayList al = pls.AlCode;
            bool isRange = pls.IsRange;
            // If the selection dialog returns no codes, the grid keeps its current contents.
            if (al.Count > 0)
            {
                string str = "  ";
                if (isRange)
                {
                    // When IsRange is set, only the first and last codes are used, as an inclusive
                    // string range. For example, "A01" and "A09" also match "A05" even if it was
                    // not in the list.
                    str = " (txtnumber>='" + al[0].ToString().Replace("'", "''") + "' and txtnumber <='" + al[al.Count - 1].ToString().Replace("'", "''") + "') ";
                }
                else
                {
                    // 1=2 is always false and lets every code add its term with a leading "or".
                    // For example, codes X and Y give " ( 1=2 or txtnumber = 'X' or txtnumber =
                    // 'Y' ) ".
                    str = " ( 1=2 ";
                    for (int a = 0; a < al.Count; a++)
                    {
                        str += " or txtnumber = '" + al[a].ToString().Replace("'", "''") + "' ";
                    }
                    str += ") ";
                }


                DataTable dtall = DataHelper.GetDataTable("select tid,txtnumber as code,txtname as name,filetype as gs,encryptfilename as path  from txtinfo where " + str + "  order by tid ");

                foreach (DataRow dr in dtall.Rows)
                {
                    dr["name"] = new Other().JAPUncode(dr["name"].ToString());
                }
                dataGridView1.DataSource = dtall;
            }
            // The dialog is disposed only after AlCode and IsRange have been read.
            pls.Dispose();
        }

        private System.Windows.Forms.Button button2;

        #region Windows 窗体设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The grid does not let the user add or delete rows, so rows leave it only through the
        /// double-click handler. colpath and colmid are hidden but still hold the values the delete
        /// handlers read.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.colbh = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colgs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colpath = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colmid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnokquit = new System.Windows.Forms.Button();
            this.btnok = new System.Windows.Forms.Button();
            this.btnquit = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(317, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "电子书搜索,可以输入类名,文件名,编号等,找出相关的信息";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(342, 25);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(61, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "搜索";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(75, 27);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(261, 21);
            this.textBox1.TabIndex = 2;
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBox1_KeyDown);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.dataGridView1);
            this.groupBox4.Location = new System.Drawing.Point(7, 54);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(396, 312);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "双击移除文件";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colbh,
            this.colname,
            this.colgs,
            this.colpath,
            this.colmid});
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(3, 17);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(390, 292);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // colbh
            // 
            this.colbh.DataPropertyName = "code";
            this.colbh.HeaderText = "编号";
            this.colbh.Name = "colbh";
            this.colbh.ReadOnly = true;
            // 
            // colname
            // 
            this.colname.DataPropertyName = "name";
            this.colname.HeaderText = "名称";
            this.colname.Name = "colname";
            this.colname.ReadOnly = true;
            this.colname.Width = 200;
            // 
            // colgs
            // 
            this.colgs.DataPropertyName = "gs";
            this.colgs.HeaderText = "格式";
            this.colgs.Name = "colgs";
            this.colgs.ReadOnly = true;
            this.colgs.Width = 55;
            // 
            // colpath
            // 
            this.colpath.DataPropertyName = "path";
            this.colpath.HeaderText = "Column1";
            this.colpath.Name = "colpath";
            this.colpath.ReadOnly = true;
            this.colpath.Visible = false;
            // 
            // colmid
            // 
            this.colmid.DataPropertyName = "tid";
            this.colmid.HeaderText = "Column1";
            this.colmid.Name = "colmid";
            this.colmid.ReadOnly = true;
            this.colmid.Visible = false;
            // 
            // btnokquit
            // 
            this.btnokquit.Location = new System.Drawing.Point(328, 370);
            this.btnokquit.Name = "btnokquit";
            this.btnokquit.Size = new System.Drawing.Size(75, 23);
            this.btnokquit.TabIndex = 8;
            this.btnokquit.Text = "删除(&D)";
            this.btnokquit.UseVisualStyleBackColor = true;
            this.btnokquit.Click += new System.EventHandler(this.btnokquit_Click);
            // 
            // btnok
            // 
            this.btnok.Location = new System.Drawing.Point(247, 370);
            this.btnok.Name = "btnok";
            this.btnok.Size = new System.Drawing.Size(75, 23);
            this.btnok.TabIndex = 7;
            this.btnok.Text = "删除并继续";
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new System.EventHandler(this.btnok_Click);
            // 
            // btnquit
            // 
            this.btnquit.Location = new System.Drawing.Point(8, 370);
            this.btnquit.Name = "btnquit";
            this.btnquit.Size = new System.Drawing.Size(75, 23);
            this.btnquit.TabIndex = 6;
            this.btnquit.Text = "取消并返回";
            this.btnquit.UseVisualStyleBackColor = true;
            this.btnquit.Click += new System.EventHandler(this.btnquit_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(7, 25);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(61, 23);
            this.button2.TabIndex = 16;
            this.button2.Text = "批量搜索";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // Txt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(411, 397);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btnokquit);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.btnquit);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Name = "Txt";
            this.Text = "电子书信息删除";
            this.Load += new System.EventHandler(this.Txt_Load);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
