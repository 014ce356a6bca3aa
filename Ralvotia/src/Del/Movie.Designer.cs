namespace Ralvotia.Del
{
    partial class Movie
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.colpicpath = new System.Windows.Forms.DataGridViewTextBoxColumn();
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
            this.label1.Size = new System.Drawing.Size(305, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "电影搜索,可以输入类名,文件名,编号等,找出相关的信息";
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
            this.textBox1.Location = new System.Drawing.Point(72, 27);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(267, 21);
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
            this.colmid,
            this.colpicpath});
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
            this.colmid.DataPropertyName = "mid";
            this.colmid.HeaderText = "Column1";
            this.colmid.Name = "colmid";
            this.colmid.ReadOnly = true;
            this.colmid.Visible = false;
            // 
            // colpicpath
            // 
            this.colpicpath.DataPropertyName = "picpath";
            this.colpicpath.HeaderText = "Column1";
            this.colpicpath.Name = "colpicpath";
            this.colpicpath.ReadOnly = true;
            this.colpicpath.Visible = false;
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
            this.button2.TabIndex = 13;
            this.button2.Text = "批量搜索";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // Movie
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
            this.Name = "Movie";
            this.Text = "电影信息删除";
            this.Load += new System.EventHandler(this.Movie_Load);
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button btnokquit;
        private System.Windows.Forms.Button btnok;
        private System.Windows.Forms.Button btnquit;
        private System.Windows.Forms.DataGridViewTextBoxColumn colbh;
        private System.Windows.Forms.DataGridViewTextBoxColumn colname;
        private System.Windows.Forms.DataGridViewTextBoxColumn colgs;
        private System.Windows.Forms.DataGridViewTextBoxColumn colpath;
        private System.Windows.Forms.DataGridViewTextBoxColumn colmid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colpicpath;
        private System.Windows.Forms.Button button2;
    }
}
