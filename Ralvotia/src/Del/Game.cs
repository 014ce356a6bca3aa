/*
 * Dialog for finding game records and deleting them along with their stored files. A search loads
 * matching gameinfo rows into the grid, with each name decoded first. The search uses either the
 * text typed in the box or the codes picked in a playlist selection dialog. Double-clicking a row
 * only drops it from the list. The two delete buttons then remove every row still listed from the
 * database, and delete each row's file under the startup folder's 上传资源库 directory. No record is
 * deleted until one of those buttons is confirmed.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;

namespace Ralvotia.Del
{
	/// <summary>
	/// Game 的摘要说明。
	/// </summary>
	public class Game : BaseDialog
	{
        private Label label1;
        private Button button1;
        private TextBox textBox1;
        private GroupBox groupBox4;
        private DataGridView dataGridView1;
        private Button btnokquit;
        private Button btnok;
        private Button btnquit;
        /// <summary>
        /// The five grid columns bind by DataPropertyName to the aliases code, name, gs, path and
        /// gid that both search queries select; colpath and colmid are hidden and carry the stored
        /// file name and the gid used when deleting.
        /// </summary>
        private DataGridViewTextBoxColumn colbh;
        private DataGridViewTextBoxColumn colname;
        private DataGridViewTextBoxColumn colgs;
        private DataGridViewTextBoxColumn colpath;
        private DataGridViewTextBoxColumn colmid;
        private Button button2;
    
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Game()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
		}

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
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
            this.label1.Size = new System.Drawing.Size(275, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "游戏搜索,可以输入文件名,编号等,找出相关的信息";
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
            this.textBox1.Location = new System.Drawing.Point(74, 27);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(265, 21);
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
            this.colmid.DataPropertyName = "gid";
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
            this.button2.TabIndex = 12;
            this.button2.Text = "批量搜索";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // Game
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
            this.Name = "Game";
            this.Text = "游戏信息删除";
            this.Load += new System.EventHandler(this.Game_Load);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

		private void Game_Load(object sender, System.EventArgs e)
		{
            // Turned off so the grid shows only the five designed columns, matched by
            // DataPropertyName, instead of adding a column for every DataTable column.
            dataGridView1.AutoGenerateColumns = false;



		}

		private void button1_Click(object sender, System.EventArgs e)
		{
            // Blank or whitespace-only input leaves the current grid as it is.
            if (textBox1.Text.Trim().Length > 0)
			{
               // The trimmed text is matched as a substring of either the game number or the name;
               // single quotes are doubled so text containing an apostrophe stays inside the SQL
               // literal.
               DataTable dt = DataHelper.GetDataTable("select gid,gamenumber as code,gamename as name,filetype as gs,encryptfilename as path  from gameinfo where  gamenumber like '%" + textBox1.Text.Trim().Replace("'", "''") + "%' or gamename like '%" + textBox1.Text.Trim().Replace("'", "''") + "%'    order by gid ");
               foreach (DataRow r in dt.Rows)
               {
                   // Each name goes through Other.JAPUncode before display; only the in-memory
                   // table changes, not the database.
                   r["name"] = new Other().JAPUncode(r["name"].ToString());
               }
               dataGridView1.DataSource = dt;
            }
		}

		private void textBox1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				// Enter runs the same search as the button; null sender and args are fine because
				// button1_Click uses neither.
				button1_Click(null,null);
			}
		}

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks give RowIndex -1 and are ignored. Deleting the bound
            // DataRowView marks the row deleted in the DataTable, which drops it from the grid's
            // default view, so the delete loops no longer see it; the database is not touched
            // here.
            if (e.RowIndex > -1)
                ((DataRowView)dataGridView1.Rows[e.RowIndex].DataBoundItem).Delete();
        }

        private void btnquit_Click(object sender, EventArgs e)
        {
            // The form closes only on Yes; rows already removed from the list are simply discarded
            // with it.
            if (MessageBox.Show("确实要取消并返回吗?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.Close ();
            }
        }

        

        private void btnok_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确实要删除吗?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                
                    // Every row still in the grid is deleted. The record is found by the hidden
                    // gid column, and the file by the stored file name in the hidden path column.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        DataHelper.ExecuteNonQuery("delete from gameinfo where gid = " + dataGridView1.Rows[i].Cells["colmid"].Value.ToString());
                        // The path is the startup folder plus 上传资源库 plus the stored name; deletion
                        // is attempted only when that file exists.
                        if (File.Exists(Application.StartupPath + "\\上传资源库\\" + dataGridView1.Rows[i].Cells["colpath"].Value.ToString()))
                        {
                            File.Delete(Application.StartupPath + "\\上传资源库\\" + dataGridView1.Rows[i].Cells["colpath"].Value.ToString());
                        }
                    }
                   // Clearing the data source empties the grid, so pressing the button again
                   // deletes nothing more, and the dialog stays open for a new search.
                   dataGridView1.DataSource = null;
                   MessageBox.Show("删除成功.", "提示");
            }
      }
        private void btnokquit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("确实要删除吗?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {

               
                    // Same steps as btnok_Click, but the grid is left as is and the form closes
                    // after the message; with an empty grid the loop does nothing and the success
                    // message still shows.
                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {

                        DataHelper.ExecuteNonQuery("delete from gameinfo where gid = " + dataGridView1.Rows[i].Cells["colmid"].Value.ToString());

                        if (File.Exists(Application.StartupPath + "\\上传资源库\\" + dataGridView1.Rows[i].Cells["colpath"].Value.ToString()))
                        {
                            File.Delete(Application.StartupPath + "\\上传资源库\\" + dataGridView1.Rows[i].Cells["colpath"].Value.ToString());
                        }
                     }
              
                  MessageBox.Show("删除成功.", "提示");
                 this.Close();
               
            }
        }

        private void button2_Click( object sender, EventArgs e )
        {
            PlaylistSelectDialog Pl = new PlaylistSelectDialog( );

            Pl.ShowDialog( );
            System.Collections.ArrayList Al = Pl.AlCode;
            bool isRange = Pl.IsRange;
            // When the selection dialog returns no codes, the grid is left unchanged and the
            // dialog is only disposed.
            if ( Al.Count > 0 )
            {
                string sql_where = "  ";
                if ( isRange )
                {
                    // Range mode uses only the first and last codes as inclusive bounds compared
                    // as strings: with "0005" and "0120", "0100" matches but "05" does not, since
                    // "05" sorts after "0120".
                    sql_where = " (gamenumber>='" + Al[0].ToString( ).Replace("'", "''") + "' and gamenumber <='" + Al[Al.Count - 1].ToString( ).Replace("'", "''") + "') ";
                }
                else
                {
                    // List mode starts from the always-false 1=2 so every code can be appended the
                    // same way; codes A and B give ( 1=2 or gamenumber = 'A' or gamenumber = 'B'
                    // ).
                    sql_where = " ( 1=2 ";
                    for ( int i = 0 ; i < Al.Count ; i++ )
                    {
                        sql_where +=" or gamenumber = '" +  Al[i].ToString( ).Replace("'", "''") + "' ";
                    }
                    sql_where +=") ";
                }

                    DataTable dt = DataHelper.GetDataTable( "select gid,gamenumber as code,gamename as name,filetype as gs,encryptfilename as path  from gameinfo where    " + sql_where + "   order by gid " );
                    foreach ( DataRow r in dt.Rows )
                    {
                        r["name"] = new Other( ).JAPUncode( r["name"].ToString( ) );
                    }
                    dataGridView1.DataSource = dt;
                 
            }
            // Disposed only after AlCode and IsRange have been read from it.
            Pl.Dispose( );
        }
	}
}
