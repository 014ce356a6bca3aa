/*
 * Lets the user pick MP3 and LRC files, either singly or from a whole folder tree, and lists them
 * in a grid with generated numbers. It then copies the files into a subfolder of the application
 * folder and records each MP3 in the musicinfo table. On load, the form fills the kinds list and
 * reads the highest stored music number into MaxCode, and each MP3 that is added takes the next
 * number. Hidden grid columns carry each file's source path and byte size from AddMusic to
 * SaveFile and SaveDB. Both finish buttons run CheckFile, then SaveFile, then SaveDB, so rows are
 * filtered before anything is copied or inserted.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

#endregion

namespace Ralvotia.UpLoad
{
    public class Music : BaseDialog
    {
        private Button btnok;
        private Button btnokquit;
        private Button btnquit;
        private ComboBox cmbgs;
        private ComboBox cmbmusictype;
        private IContainer components = null;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn colbh;
        private DataGridViewTextBoxColumn colname;
        private DataGridViewTextBoxColumn colgs;
        private DataGridViewTextBoxColumn colpath;
        private DataGridViewTextBoxColumn colsize;
        /// <summary>
        /// Last music number handed out. It starts at 10000, InitData replaces it with the database
        /// maximum, and AddMusic advances it once per MP3, so numbers keep rising across several
        /// saves in one session.
        /// </summary>
        private int MaxCode = 10000;
        private FolderBrowserDialog folderBrowserDialog1;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private OpenFileDialog openFileDialog1;
        private RadioButton rbfile;
        private RadioButton rbpath;
        private Button btnselmp3;
        private TextBox txtmp3path;
        private TextBox txtmusicsl;
        private TextBox txtmusicsize;
        private CheckBox chktj;

        public Music()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this sets up the grid's hidden colpath and colsize columns, which hold
        /// the source path and byte length. It also lets the file dialog select several files at
        /// once.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.rbfile = new RadioButton();
            this.rbpath = new RadioButton();
            this.btnselmp3 = new Button();
            this.txtmp3path = new TextBox();
            this.label1 = new Label();
            this.groupBox3 = new GroupBox();
            this.txtmusicsl = new TextBox();
            this.txtmusicsize = new TextBox();
            this.cmbgs = new ComboBox();
            this.cmbmusictype = new ComboBox();
            this.chktj = new CheckBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label3 = new Label();
            this.label2 = new Label();
            this.groupBox4 = new GroupBox();
            this.dataGridView1 = new DataGridView();
            this.colbh = new DataGridViewTextBoxColumn();
            this.colname = new DataGridViewTextBoxColumn();
            this.colgs = new DataGridViewTextBoxColumn();
            this.colpath = new DataGridViewTextBoxColumn();
            this.colsize = new DataGridViewTextBoxColumn();
            this.btnquit = new Button();
            this.btnok = new Button();
            this.btnokquit = new Button();
            this.openFileDialog1 = new OpenFileDialog();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.btnselmp3);
            this.groupBox1.Controls.Add(this.txtmp3path);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(9, 5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(396, 82);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "选择音乐所在文件夹";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbfile);
            this.groupBox2.Controls.Add(this.rbpath);
            this.groupBox2.Location = new Point(6, 12);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(109, 64);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            // 
            // rbfile
            // 
            this.rbfile.AutoSize = true;
            this.rbfile.Checked = true;
            this.rbfile.Location = new Point(8, 15);
            this.rbfile.Name = "rbfile";
            this.rbfile.Size = new Size(71, 16);
            this.rbfile.TabIndex = 0;
            this.rbfile.TabStop = true;
            this.rbfile.Text = "选择文件";
            this.rbfile.UseVisualStyleBackColor = true;
            // 
            // rbpath
            // 
            this.rbpath.AutoSize = true;
            this.rbpath.Location = new Point(8, 37);
            this.rbpath.Name = "rbpath";
            this.rbpath.Size = new Size(83, 16);
            this.rbpath.TabIndex = 1;
            this.rbpath.TabStop = true;
            this.rbpath.Text = "选择文件夹";
            this.rbpath.UseVisualStyleBackColor = true;
            // 
            // btnselmp3
            // 
            this.btnselmp3.Location = new Point(345, 46);
            this.btnselmp3.Name = "btnselmp3";
            this.btnselmp3.Size = new Size(44, 23);
            this.btnselmp3.TabIndex = 4;
            this.btnselmp3.Text = "浏览";
            this.btnselmp3.UseVisualStyleBackColor = true;
            this.btnselmp3.Click += new EventHandler(this.btnselmp3_Click);
            // 
            // txtmp3path
            // 
            this.txtmp3path.Location = new Point(127, 48);
            this.txtmp3path.Name = "txtmp3path";
            this.txtmp3path.ReadOnly = true;
            this.txtmp3path.Size = new Size(215, 21);
            this.txtmp3path.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(125, 29);
            this.label1.Name = "label1";
            this.label1.Size = new Size(161, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "文件位置：(音乐文件的位置)";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtmusicsl);
            this.groupBox3.Controls.Add(this.txtmusicsize);
            this.groupBox3.Controls.Add(this.cmbgs);
            this.groupBox3.Controls.Add(this.cmbmusictype);
            this.groupBox3.Controls.Add(this.chktj);
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Location = new Point(9, 93);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(396, 76);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "属性";
            // 
            // txtmusicsl
            // 
            this.txtmusicsl.Location = new Point(62, 42);
            this.txtmusicsl.Name = "txtmusicsl";
            this.txtmusicsl.ReadOnly = true;
            this.txtmusicsl.Size = new Size(100, 21);
            this.txtmusicsl.TabIndex = 8;
            this.txtmusicsl.Text = "0";
            // 
            // txtmusicsize
            // 
            this.txtmusicsize.Location = new Point(213, 42);
            this.txtmusicsize.Name = "txtmusicsize";
            this.txtmusicsize.ReadOnly = true;
            this.txtmusicsize.Size = new Size(100, 21);
            this.txtmusicsize.TabIndex = 7;
            this.txtmusicsize.Text = "0M";
            // 
            // cmbgs
            // 
            this.cmbgs.FormattingEnabled = true;
            this.cmbgs.Location = new Point(265, 14);
            this.cmbgs.Name = "cmbgs";
            this.cmbgs.Size = new Size(121, 20);
            this.cmbgs.TabIndex = 6;
            // 
            // cmbmusictype
            // 
            this.cmbmusictype.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbmusictype.FormattingEnabled = true;
            this.cmbmusictype.Items.AddRange(new object[]
                {
                    "热门歌曲",
                    "乐队组合",
                    "军营民谣",
                    "大陆女歌手",
                    "大陆男歌手",
                    "影视音乐",
                    "日韩歌曲",
                    "欧美经典",
                    "港台女歌手",
                    "港台男歌手",
                    "经典老歌",
                    "铃声高潮版",
                    "热门DJ",
                    "网络其他"
                });
            this.cmbmusictype.Location = new Point(62, 14);
            this.cmbmusictype.Name = "cmbmusictype";
            this.cmbmusictype.Size = new Size(121, 20);
            this.cmbmusictype.TabIndex = 5;
            // 
            // chktj
            // 
            this.chktj.AutoSize = true;
            this.chktj.Location = new Point(321, 44);
            this.chktj.Name = "chktj";
            this.chktj.Size = new Size(72, 16);
            this.chktj.TabIndex = 4;
            this.chktj.Text = "是否推荐";
            this.chktj.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(169, 45);
            this.label5.Name = "label5";
            this.label5.Size = new Size(41, 12);
            this.label5.TabIndex = 3;
            this.label5.Text = "总大小";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(6, 45);
            this.label4.Name = "label4";
            this.label4.Size = new Size(53, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "音乐数量";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(194, 17);
            this.label3.Name = "label3";
            this.label3.Size = new Size(65, 12);
            this.label3.TabIndex = 1;
            this.label3.Text = "歌手或其他";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(6, 17);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "音乐分类";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.dataGridView1);
            this.groupBox4.Location = new Point(9, 175);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(396, 266);
            this.groupBox4.TabIndex = 2;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "双击移除文件";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.BackgroundColor = Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[]
                {
                    this.colbh,
                    this.colname,
                    this.colgs,
                    this.colpath,
                    this.colsize
                });
            this.dataGridView1.Dock = DockStyle.Fill;
            this.dataGridView1.Location = new Point(3, 17);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new Size(390, 246);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // colbh
            // 
            this.colbh.HeaderText = "编号";
            this.colbh.Name = "colbh";
            this.colbh.ReadOnly = true;
            // 
            // colname
            // 
            this.colname.HeaderText = "名称";
            this.colname.Name = "colname";
            this.colname.ReadOnly = true;
            this.colname.Width = 200;
            // 
            // colgs
            // 
            this.colgs.HeaderText = "格式";
            this.colgs.Name = "colgs";
            this.colgs.ReadOnly = true;
            this.colgs.Width = 55;
            // 
            // colpath
            // 
            this.colpath.HeaderText = "Column1";
            this.colpath.Name = "colpath";
            this.colpath.ReadOnly = true;
            this.colpath.Visible = false;
            // 
            // colsize
            // 
            this.colsize.HeaderText = "Column1";
            this.colsize.Name = "colsize";
            this.colsize.ReadOnly = true;
            this.colsize.Visible = false;
            // 
            // btnquit
            // 
            this.btnquit.Location = new Point(9, 447);
            this.btnquit.Name = "btnquit";
            this.btnquit.Size = new Size(75, 23);
            this.btnquit.TabIndex = 3;
            this.btnquit.Text = "取消并返回";
            this.btnquit.UseVisualStyleBackColor = true;
            this.btnquit.Click += new EventHandler(this.btnquit_Click);
            // 
            // btnok
            // 
            this.btnok.Location = new Point(249, 447);
            this.btnok.Name = "btnok";
            this.btnok.Size = new Size(75, 23);
            this.btnok.TabIndex = 4;
            this.btnok.Text = "完成并继续";
            this.btnok.UseVisualStyleBackColor = true;
            this.btnok.Click += new EventHandler(this.btnok_Click);
            // 
            // btnokquit
            // 
            this.btnokquit.Location = new Point(330, 447);
            this.btnokquit.Name = "btnokquit";
            this.btnokquit.Size = new Size(75, 23);
            this.btnokquit.TabIndex = 5;
            this.btnokquit.Text = "完成(&D)";
            this.btnokquit.UseVisualStyleBackColor = true;
            this.btnokquit.Click += new EventHandler(this.btnokquit_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "MP3文件|*.mp3|歌词文件|*.lrc|全部|*.*";
            this.openFileDialog1.Multiselect = true;
            // 
            // Music
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(414, 476);
            this.Controls.Add(this.btnokquit);
            this.Controls.Add(this.btnok);
            this.Controls.Add(this.btnquit);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Name = "Music";
            this.Text = "音乐上传中心";
            this.Load += new EventHandler(this.Music_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        private void Music_Load(object sender, EventArgs e)
        {
            InitData();
        }

        private void InitData()
        {
            // Only non-empty kinds are read, and grouping yields one row per distinct value. A
            // blank row is inserted at index 0 so that cmbgs starts with an empty entry.
            DataTable dt = DataHelper.GetDataTable("select kinds from musicinfo where kinds<>'' group by kinds");
            DataRow dr = dt.NewRow();
            dr[0] = "";
            dt.Rows.InsertAt(dr, 0);
            cmbgs.DataSource = dt;
            cmbgs.DisplayMember = "kinds";
            // cmbmusictype is a DropDownList, so selecting index 0 ensures SaveDB always has a
            // category to write.
            if (cmbmusictype.Items.Count > 0)
            {
                cmbmusictype.SelectedIndex = 0;
            }

            //得到最大音乐编号
            object m = DataHelper.ExecuteScalar("select max(clng(musicnumber)) from musicinfo");
            // If the query result cannot be converted to an int, the exception is swallowed and
            // MaxCode keeps its default of 10000.
            try
            {
                MaxCode = Convert.ToInt32(m);
            }
            catch
            {
            }
        }

        private void btnselmp3_Click(object sender, EventArgs e)
        {
            if (rbfile.Checked)
            {
                // A cancelled dialog keeps the last selection, so nothing is added unless OK.
                if (openFileDialog1.ShowDialog() == DialogResult.OK && openFileDialog1.FileName.Length > 0)
                {
                    // The count box is reset before each browse, but the size box is not, so the
                    // total size keeps accumulating across selections.
                    txtmusicsl.Text = "0";
                    AddMusic(openFileDialog1.FileNames);
                    txtmp3path.Text = openFileDialog1.FileNames[0];
                }
                openFileDialog1.Dispose();
            }
            else
            {
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK && folderBrowserDialog1.SelectedPath.Length > 0)
                {
                    txtmusicsl.Text = "0";
                    // The folder overload scans every subdirectory. Files that are neither .mp3
                    // nor .lrc are skipped inside AddMusic.
                    AddMusic(folderBrowserDialog1.SelectedPath);
                    txtmp3path.Text = folderBrowserDialog1.SelectedPath;
                }
                folderBrowserDialog1.Dispose();
            }
        }

        private void AddMusic(string[] s)
        {
            if (s.Length > 0)
            {
                for (int i = 0; i < s.Length; i++)
                {
                    if (s[i].Length > 0)
                    {
                        // The extension is the text after the last dot, trimmed and lower-cased.
                        // For example, in "C:\a\Song.MP3" the last dot is at index 9, so
                        // Substring(10, 3) gives "MP3", which becomes "mp3". A path with no dot
                        // yields the whole path, which matches neither case.
                        if (s[i].Substring(s[i].LastIndexOf(".") + 1, s[i].Length - s[i].LastIndexOf(".") - 1).Trim().ToLower() ==
                            "lrc")
                        {
                            // LRC rows get an empty number and no size, so SaveDB skips them and
                            // SaveFile copies them under their own file name.
                            dataGridView1.Rows.Add(1);
                            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells["colpath"].Value = s[i];
                            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells["colbh"].Value = "";
                            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells["colname"].Value =
                                s[i].Substring(s[i].LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells["colgs"].Value = "lrc";
                        }
                        else if (s[i].Substring(s[i].LastIndexOf(".") + 1, s[i].Length - s[i].LastIndexOf(".") - 1).Trim()
                                     .ToLower() == "mp3")
                        {
                            txtmusicsl.Text = (Convert.ToInt32(txtmusicsl.Text) + 1).ToString();
                            double ssize = 0.00;
                            FileInfo fi = new FileInfo(s[i]);
                            // Bytes are converted to megabytes. For example, 5,242,880 bytes gives
                            // 5.00, which is added to the box's current value with the "M" suffix
                            // stripped and then put back.
                            ssize = (Convert.ToDouble(fi.Length)/1024)/1024;
                            txtmusicsize.Text =
                                (Convert.ToDouble(txtmusicsize.Text.Replace("M", "").Trim()) + ssize).ToString("0.00") +
                                "M";
                            // Numbering jumps from 49999 straight to 100001. For example, with
                            // MaxCode at 49998 the next two MP3s get 49999 and 100001, so 50000
                            // through 100000 are never assigned.
                            if (MaxCode == 49999)
                            {
                                MaxCode = 100001;
                            }
                            else
                            {
                                MaxCode++;
                            }
                            dataGridView1.Rows.Add(1);
                            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells["colpath"].Value = s[i];
                            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells["colbh"].Value = MaxCode.ToString();
                            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells["colname"].Value =
                                s[i].Substring(s[i].LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells["colgs"].Value = "mp3";
                            // The raw byte count is stored as text and later written unquoted as
                            // the size column in SaveDB.
                            dataGridView1.Rows[dataGridView1.Rows.Count - 1].Cells["colsize"].Value = fi.Length.ToString();
                        }
                    }
                }
            }
        }

        private void AddMusic(string str)
        {
            string[] s = Directory.GetFiles(str, "*.*", SearchOption.AllDirectories);
            AddMusic(s);
        }

        /// <summary>
        /// MP3s are copied under their generated number with no extension, overwriting any existing
        /// file. An exception from an MP3 copy leaves this method and the calling button handler,
        /// so SaveDB does not run. Failures on LRC copies are ignored.
        /// </summary>
        private void SaveFile()
        {
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1.Rows[i].Cells["colgs"].Value.ToString() == "mp3")
                {
                    File.Copy(dataGridView1.Rows[i].Cells["colpath"].Value.ToString(),
                              Application.StartupPath + "\\上传资源库\\歌曲\\" +
                              dataGridView1.Rows[i].Cells["colbh"].Value.ToString(), true);
                }
                else if (dataGridView1.Rows[i].Cells["colgs"].Value.ToString() == "lrc")
                {
                    try
                    {
                        File.Copy(dataGridView1.Rows[i].Cells["colpath"].Value.ToString(),
                                  Application.StartupPath + "\\上传资源库\\歌曲\\" +
                                  dataGridView1.Rows[i].Cells["colname"].Value.ToString(), true);
                    }
                    catch
                    {
                    }
                }
            }
        }

        private static string SqlText(string value)
        {
            // Doubles single quotes so a value can sit inside a quoted SQL literal. A null value
            // becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }

        private void SaveDB()
        {
            // The recommended flag is one of two fixed strings chosen by chktj and applied to
            // every row in this save.
            string Recommended = "否";
            if (chktj.Checked)
            {
                Recommended = "是";
            }
            for (int i = 0; i < dataGridView1.Rows.Count; i++)
            {
                if (dataGridView1.Rows[i].Cells["colgs"].Value.ToString() == "mp3")
                {
                    // The name is encoded before storage. CheckFile encodes the same way when it
                    // looks for existing rows.
                    string TName = new Other().JAPEncode(dataGridView1.Rows[i].Cells["colname"].Value.ToString());

                    // encryptfilename stores the folder prefix plus the number, which matches the
                    // relative path where SaveFile placed the copy. filetype is the extension with
                    // a leading dot, for example ".mp3". charm starts at 0.
                    DataHelper.ExecuteNonQuery(
                        "insert into musicinfo([musicname],[kinds],[size],[charm],[iscommend],[path],[musicnumber],[filetype],[encryptfilename],[bkindname],[fp]) values('" +
                        SqlText(TName) + "','" + SqlText(cmbgs.Text) + "'," + dataGridView1.Rows[i].Cells["colsize"].Value.ToString() +
                        ",0,'" + Recommended + "','" + SqlText(dataGridView1.Rows[i].Cells["colpath"].Value.ToString()) + "','" +
                        dataGridView1.Rows[i].Cells["colbh"].Value.ToString() + "','." + dataGridView1.Rows[i].Cells["colgs"].Value.ToString() + "','歌曲\\" + dataGridView1.Rows[i].Cells["colbh"].Value.ToString() +
                        "','" + SqlText(cmbmusictype.Text) + "','" + SqlText(new Other().GetPYChar(TName)) + "')");
                }
            }
        }

        private void btnquit_Click(object sender, EventArgs e)
        {
            //退出
            if (MessageBox.Show("确实要取消并返回吗?", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.Close();                
            }
        }

        private void CheckFile()
        {
            // The loop walks backward so that RemoveAt only shifts rows that have already been
            // checked.
            for (int i = dataGridView1.Rows.Count - 1; i >= 0; i--)
            {
                string FName = dataGridView1.Rows[i].Cells["colname"].Value.ToString();
                //判断文件是否在列表中已经存在
                int cnt1 = 0;
                for (int j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (dataGridView1.Rows[j].Cells["colname"].Value.ToString() == FName)
                    {
                        cnt1++;
                    }
                }
                // For a name that appears twice, the later row is seen first, counts 2 and is
                // removed. The earlier row then counts 1 and stays, so the first occurrence
                // survives.
                if (cnt1 > 1)
                {
                    dataGridView1.Rows.RemoveAt(i);
                    continue;
                }
                //判断文件是否在数据库中已经存在
                cnt1 = 0;
                // The database check compares the encoded file name, as SaveDB stores it, against musicname.
                object a = DataHelper.ExecuteScalar("select count(1) from musicinfo where musicname='" + SqlText(new Other().JAPEncode(FName)) + "'");
                if (a != null)
                {
                    cnt1 = Convert.ToInt32(a);
                }

                if (cnt1 > 0)
                {
                    dataGridView1.Rows.RemoveAt(i);
                }
            }
        }

        private void btnok_Click(object sender, EventArgs e)
        {
            // If CheckFile throws partway through, the error is ignored and saving goes ahead with
            // whatever rows remain.
            try
            {
                CheckFile();
            }
            catch
            {
            }
            SaveFile();
            SaveDB();
            // Only the rows are cleared here. The count and size boxes and MaxCode keep their
            // values for the next batch.
            dataGridView1.Rows.Clear();
            MessageBox.Show("保存成功.", "提示");
        }

        private void btnokquit_Click(object sender, EventArgs e)
        {
            try
            {
                CheckFile();
            }
            catch
            {
            }
            SaveFile();
            SaveDB();
            MessageBox.Show("保存成功.", "提示");
            this.Close();
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //删除过没用的记录
            if (e.RowIndex >= 0)
            {
                dataGridView1.Rows.RemoveAt(e.RowIndex);
            }
        }
    }
}
