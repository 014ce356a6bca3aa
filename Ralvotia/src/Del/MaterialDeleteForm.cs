/*
 * A dialog for finding study-material records in the bkinfo table, trimming the list and then
 * deleting every listed record along with its stored file. Results come from a keyword search
 * (search button or Enter) or from a batch dialog that supplies a list or range of codes. Both
 * paths bind a DataTable whose names have passed through JAPUncode. Double-clicking a row only
 * drops it from the bound table, so the grid then shows just the rows the delete buttons act on.
 * Each delete button walks the grid, issues one delete per bid and removes the matching file from
 * the upload folder under the startup directory.
 */
#region using

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

#endregion using

namespace Ralvotia.Del
{
    /// <summary>
    /// 学习资料删除界面类
    /// </summary>
    public class MaterialDeleteForm : BaseDialog
    {
        #region 构造函数

        public MaterialDeleteForm()
        {
            InitializeComponent();
        }

        #endregion 构造函数

        #region Windows 窗体设计器生成的代码

        private Label label1;
        private Button button1;
        private TextBox textBox1;
        private GroupBox groupBox4;
        private DataGridView dataGridView1;
        private Button btnokquit;
        private Button btnok;
        private Button btnquit;
        private DataGridViewTextBoxColumn colbh;
        private DataGridViewTextBoxColumn colname;
        private DataGridViewTextBoxColumn colgs;
        /// <summary>
        /// Hidden column bound to path (encryptfilename); its value names the file removed from the
        /// upload folder.
        /// </summary>
        private DataGridViewTextBoxColumn colpath;
        /// <summary>
        /// Hidden column bound to bid; its value is the key in each delete statement.
        /// </summary>
        private DataGridViewTextBoxColumn colmid;
        private Button button2;

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// 释放所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.button1 = new Button();
            this.textBox1 = new TextBox();
            this.groupBox4 = new GroupBox();
            this.dataGridView1 = new DataGridView();
            this.colbh = new DataGridViewTextBoxColumn();
            this.colname = new DataGridViewTextBoxColumn();
            this.colgs = new DataGridViewTextBoxColumn();
            this.colpath = new DataGridViewTextBoxColumn();
            this.colmid = new DataGridViewTextBoxColumn();
            this.btnokquit = new Button();
            this.btnok = new Button();
            this.btnquit = new Button();
            this.button2 = new Button();
            this.groupBox4.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(6, 10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(329, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "学习资料搜索,可以输入类名,文件名,编号等,找出相关的信息";
            // 
            // button1
            // 
            this.button1.Location = new Point(342, 25);
            this.button1.Name = "button1";
            this.button1.Size = new Size(61, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "搜索";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new Point(71, 27);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(268, 21);
            this.textBox1.TabIndex = 2;
            this.textBox1.KeyDown += new KeyEventHandler(this.textBox1_KeyDown);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.dataGridView1);
            this.groupBox4.Location = new Point(7, 54);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(396, 312);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "双击移除文件";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BackgroundColor = Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
            this.colbh,
            this.colname,
            this.colgs,
            this.colpath,
            this.colmid});
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(3, 17);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new Size(390, 292);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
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
            this.colmid.DataPropertyName = "bid";
            this.colmid.HeaderText = "Column1";
            this.colmid.Name = "colmid";
            this.colmid.ReadOnly = true;
            this.colmid.Visible = false;
            // 
            // btnokquit
            // 
            this.btnokquit.Location = new Point(328, 370);
            this.btnokquit.Name = "btnokquit";
            this.btnokquit.Size = new Size(75, 23);
            this.btnokquit.TabIndex = 8;
            this.btnokquit.Text = "删除(&D)";
            this.btnokquit.UseVisualStyleBackColor = true;
            this.btnokquit.Click += new EventHandler(this.btnokquit_Click);
            // 
            // btnok
            // 
            this.btnok.Location = new Point(247, 370);
            this.btnok.Name = "btnok";
            this.btnok.Size = new Size(75, 23);
            this.btnok.TabIndex = 7;
            this.btnok.Text = "删除并继续";
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new EventHandler(this.btnok_Click);
            // 
            // btnquit
            // 
            this.btnquit.Location = new Point(8, 370);
            this.btnquit.Name = "btnquit";
            this.btnquit.Size = new Size(75, 23);
            this.btnquit.TabIndex = 6;
            this.btnquit.Text = "取消并返回";
            this.btnquit.UseVisualStyleBackColor = true;
            this.btnquit.Click += new EventHandler(this.btnquit_Click);
            // 
            // button2
            // 
            this.button2.Location = new Point(7, 25);
            this.button2.Name = "button2";
            this.button2.Size = new Size(61, 23);
            this.button2.TabIndex = 10;
            this.button2.Text = "批量搜索";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // MaterialDeleteForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(411, 397);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.btnokquit);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.btnquit);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label1);
            this.Name = "Bk";
            this.Text = "学习资料信息删除";
            this.Load += new EventHandler(this.MaterialDeleteForm_Load);
            this.groupBox4.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows 窗体设计器生成的代码

        #region 方法
        /// <summary>
        /// 加载时候得到默认的值
        /// </summary>
        private void MaterialDeleteForm_Load(object sender, EventArgs e)
        {
            // Only the five designer columns appear, matched by DataPropertyName to the query
            // aliases code, name, gs, path and bid; otherwise binding would add a column per
            // field.
            dataGridView1.AutoGenerateColumns = false;
        }

        /// <summary>
        /// 搜索学习资料的标题和编码
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Blank or whitespace-only input does nothing and keeps the current grid contents.
            if (textBox1.Text.Trim().Length > 0)
            {
                // Single quotes are doubled so the key stays inside the SQL string literal; O'Neil
                // becomes O''Neil.
                string key = textBox1.Text.Trim().Replace("'", "''");
                // The key may match anywhere in kinds, bknumber or bkname.
                DataTable table = DataHelper.GetDataTable("select bid,bknumber as code,bkname as name,filetype as gs,encryptfilename as path  from bkinfo where kinds like '%"
                                                          + key +
                                                          "%' or bknumber like '%" + key +
                                                          "%' or bkname like '%" + key +
                                                          "%'   order by bid ");
                // Names are rewritten before binding, so the grid shows the JAPUncode result
                // rather than the stored text.
                foreach (DataRow drrow in table.Rows)
                {
                    drrow["name"] = new Other().JAPUncode(drrow["name"].ToString());
                }

                // Binding replaces any earlier result, including rows already removed by
                // double-click.
                dataGridView1.DataSource = table;
            }
        }

        /// <summary>
        /// 文本框响应按键的事件 如果是Enter键则引 激单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The search handler does not read its sender or event arguments, so passing null
                // is enough.
                button1_Click(null, null);
            }
        }

        /// <summary>
        /// dataGridView1双击事件,移除此行
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells give RowIndex -1 and are ignored. Delete only marks the DataRow
            // deleted, which hides it from the bound view; the database is untouched.
            if (e.RowIndex > -1)
            {
                ((DataRowView)dataGridView1.Rows[e.RowIndex].DataBoundItem).Delete();
            }

        }

        /// <summary>
        /// 取消并返回按钮事件
        /// </summary>
        private void btnquit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确实要取消并返回吗?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.Close();
            }
        }

        /// <summary>
        /// 删除并继续按钮事件
        /// </summary>
        private void btnok_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确实要删除吗?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // AllowUserToAddRows is false, so there is no blank new row to skip; only rows
                // left after double-click removal are counted.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    DataHelper.ExecuteNonQuery("delete from bkinfo where bid = "
                        + dataGridView1.Rows[i].Cells["colmid"].Value.ToString());
                    // The file is removed only if it exists, so a missing file does not stop the
                    // loop.
                    if (System.IO.File.Exists(Application.StartupPath + "\\上传资源库\\" + dataGridView1.Rows[i].Cells["colpath"].Value.ToString()))
                    {
                        System.IO.File.Delete(Application.StartupPath + "\\上传资源库\\" + dataGridView1.Rows[i].Cells["colpath"].Value.ToString());     //删除实体                       
                    }
                }
                // Clearing the binding empties the grid, so the same rows cannot be deleted twice
                // before a new search.
                dataGridView1.DataSource = null;
                MessageBox.Show("删除成功.", "提示");
            }
        }

        /// <summary>
        /// 删除并退出 
        /// </summary>
        private void btnokquit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确实要删除吗?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Same deletion loop as the continue button, but the form closes afterward instead
                // of clearing the grid.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    DataHelper.ExecuteNonQuery("delete from bkinfo where bid = "
                        + dataGridView1.Rows[i].Cells["colmid"].Value.ToString());
                    if (System.IO.File.Exists(Application.StartupPath + "\\上传资源库\\" + dataGridView1.Rows[i].Cells["colpath"].Value.ToString()))
                    {
                        System.IO.File.Delete(Application.StartupPath + "\\上传资源库\\" + dataGridView1.Rows[i].Cells["colpath"].Value.ToString());     //删除实体                       
                    }
                }
                MessageBox.Show("删除成功.", "提示");
                this.Close();
            }
        }

        #endregion
        /// <summary>
        /// Reads the code list and range flag from PlaylistSelectDialog after it closes and builds
        /// the where clause from them.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            PlaylistSelectDialog dlg = new PlaylistSelectDialog();
            dlg.ShowDialog();
            ArrayList al = dlg.AlCode;
            bool isRange = dlg.IsRange;

            // An empty list leaves the grid unchanged.
            if (al.Count > 0)
            {
                string str = "  ";

                if (isRange)
                {
                    // Range mode uses only the first and last codes, compared as strings: codes
                    // A010, A020, A015 select bknumber from A010 to A015 inclusive.
                    str = " (bknumber>='" + al[0].ToString().Replace("'", "''") + "' and bknumber <='" + al[al.Count - 1].ToString().Replace("'", "''") + "') ";
                }
                else
                {
                    // Starting with the false 1=2 lets every code be appended with a uniform or:
                    // codes x and y give ( 1=2 or bknumber = 'x' or bknumber = 'y' ).
                    str = " ( 1=2 ";
                    for (int i = 0; i < al.Count; i++)
                    {
                        str = str + " or bknumber = '" + al[i].ToString().Replace("'", "''") + "' ";
                    }
                    str = str + ") ";
                }

                DataTable table = DataHelper.GetDataTable("select bid,bknumber as code,bkname as name,filetype as gs,encryptfilename as path  from bkinfo where " + str + "   order by bid ");

                foreach (DataRow drrow in table.Rows)
                {
                    drrow["name"] = new Other().JAPUncode(drrow["name"].ToString());
                }

                dataGridView1.DataSource = table;
            }
            // The dialog is disposed only after AlCode and IsRange have been read from it.
            dlg.Dispose();
        }
    }
}
