namespace Ralvotia
{
    partial class Form1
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
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.menuUp = new System.Windows.Forms.MenuItem();
            this.menuUpMusic = new System.Windows.Forms.MenuItem();
            this.menuDel = new System.Windows.Forms.MenuItem();
            this.menuDelMovie = new System.Windows.Forms.MenuItem();
            this.menuDelGame = new System.Windows.Forms.MenuItem();
            this.menuDelTxt = new System.Windows.Forms.MenuItem();
            this.menuDelMaterial = new System.Windows.Forms.MenuItem();
            this.menuPrint = new System.Windows.Forms.MenuItem();
            this.menuPrintGame = new System.Windows.Forms.MenuItem();
            this.menuPrintMovie = new System.Windows.Forms.MenuItem();
            this.menuPrintMovie2 = new System.Windows.Forms.MenuItem();
            this.menuUDisk = new System.Windows.Forms.MenuItem();
            this.menuLocalPath = new System.Windows.Forms.MenuItem();
            this.menuEject = new System.Windows.Forms.MenuItem();
            this.menuStop = new System.Windows.Forms.MenuItem();
            this.menuClear = new System.Windows.Forms.MenuItem();
            this.grpUDisk = new System.Windows.Forms.GroupBox();
            this.flpUDisk = new System.Windows.Forms.FlowLayoutPanel();
            this.btnLocalPath = new System.Windows.Forms.Button();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbType = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.btnDown = new System.Windows.Forms.Button();
            this.lstKinds = new System.Windows.Forms.ListBox();
            this.lvMusic = new System.Windows.Forms.ListView();
            this.colMusicCode = new System.Windows.Forms.ColumnHeader();
            this.colMusicName = new System.Windows.Forms.ColumnHeader();
            this.lvDown = new System.Windows.Forms.ListView();
            this.colDownCode = new System.Windows.Forms.ColumnHeader();
            this.colDownName = new System.Windows.Forms.ColumnHeader();
            this.grpUDisk.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuUp,
            this.menuDel,
            this.menuPrint,
            this.menuUDisk});
            // 
            // menuUp
            // 
            this.menuUp.Index = 0;
            this.menuUp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuUpMusic});
            this.menuUp.Text = "上传(&U)";
            // 
            // menuUpMusic
            // 
            this.menuUpMusic.Index = 0;
            this.menuUpMusic.Shortcut = System.Windows.Forms.Shortcut.CtrlU;
            this.menuUpMusic.Text = "音乐";
            this.menuUpMusic.Click += new System.EventHandler(this.menuUpMusic_Click);
            // 
            // menuDel
            // 
            this.menuDel.Index = 1;
            this.menuDel.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuDelMovie,
            this.menuDelGame,
            this.menuDelTxt,
            this.menuDelMaterial});
            this.menuDel.Text = "删除(&D)";
            // 
            // menuDelMovie
            // 
            this.menuDelMovie.Index = 0;
            this.menuDelMovie.Shortcut = System.Windows.Forms.Shortcut.Ctrl1;
            this.menuDelMovie.Text = "电影";
            this.menuDelMovie.Click += new System.EventHandler(this.menuDelMovie_Click);
            // 
            // menuDelGame
            // 
            this.menuDelGame.Index = 1;
            this.menuDelGame.Shortcut = System.Windows.Forms.Shortcut.Ctrl2;
            this.menuDelGame.Text = "游戏";
            this.menuDelGame.Click += new System.EventHandler(this.menuDelGame_Click);
            // 
            // menuDelTxt
            // 
            this.menuDelTxt.Index = 2;
            this.menuDelTxt.Shortcut = System.Windows.Forms.Shortcut.Ctrl3;
            this.menuDelTxt.Text = "电子书";
            this.menuDelTxt.Click += new System.EventHandler(this.menuDelTxt_Click);
            // 
            // menuDelMaterial
            // 
            this.menuDelMaterial.Index = 3;
            this.menuDelMaterial.Shortcut = System.Windows.Forms.Shortcut.Ctrl4;
            this.menuDelMaterial.Text = "学习资料";
            this.menuDelMaterial.Click += new System.EventHandler(this.menuDelMaterial_Click);
            // 
            // menuPrint
            // 
            this.menuPrint.Index = 2;
            this.menuPrint.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuPrintGame,
            this.menuPrintMovie,
            this.menuPrintMovie2});
            this.menuPrint.Text = "打印目录(&P)";
            // 
            // menuPrintGame
            // 
            this.menuPrintGame.Index = 0;
            this.menuPrintGame.Shortcut = System.Windows.Forms.Shortcut.F7;
            this.menuPrintGame.Text = "游戏";
            this.menuPrintGame.Click += new System.EventHandler(this.menuPrintGame_Click);
            // 
            // menuPrintMovie
            // 
            this.menuPrintMovie.Index = 1;
            this.menuPrintMovie.Shortcut = System.Windows.Forms.Shortcut.F8;
            this.menuPrintMovie.Text = "电影";
            this.menuPrintMovie.Click += new System.EventHandler(this.menuPrintMovie_Click);
            // 
            // menuPrintMovie2
            // 
            this.menuPrintMovie2.Index = 2;
            this.menuPrintMovie2.Shortcut = System.Windows.Forms.Shortcut.F9;
            this.menuPrintMovie2.Text = "短片小品";
            this.menuPrintMovie2.Click += new System.EventHandler(this.menuPrintMovie2_Click);
            // 
            // menuUDisk
            // 
            this.menuUDisk.Index = 3;
            this.menuUDisk.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuLocalPath,
            this.menuEject,
            this.menuStop,
            this.menuClear});
            this.menuUDisk.Text = "U盘(&K)";
            // 
            // menuLocalPath
            // 
            this.menuLocalPath.Index = 0;
            this.menuLocalPath.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
            this.menuLocalPath.Text = "本地路径";
            this.menuLocalPath.Click += new System.EventHandler(this.btnLocalPath_Click);
            // 
            // menuEject
            // 
            this.menuEject.Index = 1;
            this.menuEject.Shortcut = System.Windows.Forms.Shortcut.CtrlE;
            this.menuEject.Text = "弹出U盘";
            this.menuEject.Click += new System.EventHandler(this.menuEject_Click);
            // 
            // menuStop
            // 
            this.menuStop.Index = 2;
            this.menuStop.Shortcut = System.Windows.Forms.Shortcut.CtrlT;
            this.menuStop.Text = "停止下载";
            this.menuStop.Click += new System.EventHandler(this.menuStop_Click);
            // 
            // menuClear
            // 
            this.menuClear.Index = 3;
            this.menuClear.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
            this.menuClear.Text = "清除记录";
            this.menuClear.Click += new System.EventHandler(this.menuClear_Click);
            // 
            // grpUDisk
            // 
            this.grpUDisk.Controls.Add(this.flpUDisk);
            this.grpUDisk.Location = new System.Drawing.Point(8, 8);
            this.grpUDisk.Name = "grpUDisk";
            this.grpUDisk.Size = new System.Drawing.Size(200, 140);
            this.grpUDisk.TabIndex = 0;
            this.grpUDisk.TabStop = false;
            this.grpUDisk.Text = "U盘";
            // 
            // flpUDisk
            // 
            this.flpUDisk.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flpUDisk.Location = new System.Drawing.Point(3, 17);
            this.flpUDisk.Name = "flpUDisk";
            this.flpUDisk.Size = new System.Drawing.Size(194, 120);
            this.flpUDisk.TabIndex = 0;
            // 
            // btnLocalPath
            // 
            this.btnLocalPath.Location = new System.Drawing.Point(8, 154);
            this.btnLocalPath.Name = "btnLocalPath";
            this.btnLocalPath.Size = new System.Drawing.Size(200, 28);
            this.btnLocalPath.TabIndex = 1;
            this.btnLocalPath.Text = "本地路径";
            this.btnLocalPath.UseVisualStyleBackColor = true;
            this.btnLocalPath.Click += new System.EventHandler(this.btnLocalPath_Click);
            // 
            // treeView1
            // 
            this.treeView1.Location = new System.Drawing.Point(8, 188);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(200, 330);
            this.treeView1.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(216, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "类型";
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.Items.AddRange(new object[] {
            "音乐",
            "电影",
            "电子书",
            "学习资料",
            "游戏"});
            this.cmbType.Location = new System.Drawing.Point(251, 10);
            this.cmbType.Name = "cmbType";
            this.cmbType.Size = new System.Drawing.Size(90, 20);
            this.cmbType.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(351, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "编号";
            // 
            // txtCode
            // 
            this.txtCode.Location = new System.Drawing.Point(386, 10);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(400, 21);
            this.txtCode.TabIndex = 6;
            this.txtCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCode_KeyDown);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(792, 9);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(80, 23);
            this.btnDown.TabIndex = 7;
            this.btnDown.Text = "下载";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // lstKinds
            // 
            this.lstKinds.ItemHeight = 12;
            this.lstKinds.Location = new System.Drawing.Point(216, 40);
            this.lstKinds.Name = "lstKinds";
            this.lstKinds.Size = new System.Drawing.Size(150, 472);
            this.lstKinds.TabIndex = 8;
            this.lstKinds.SelectedIndexChanged += new System.EventHandler(this.lstKinds_SelectedIndexChanged);
            // 
            // lvMusic
            // 
            this.lvMusic.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colMusicCode,
            this.colMusicName});
            this.lvMusic.FullRowSelect = true;
            this.lvMusic.Location = new System.Drawing.Point(372, 40);
            this.lvMusic.MultiSelect = false;
            this.lvMusic.Name = "lvMusic";
            this.lvMusic.Size = new System.Drawing.Size(250, 478);
            this.lvMusic.TabIndex = 9;
            this.lvMusic.View = System.Windows.Forms.View.Details;
            this.lvMusic.DoubleClick += new System.EventHandler(this.lvMusic_DoubleClick);
            // 
            // colMusicCode
            // 
            this.colMusicCode.Text = "编号";
            this.colMusicCode.Width = 60;
            // 
            // colMusicName
            // 
            this.colMusicName.Text = "歌曲";
            this.colMusicName.Width = 180;
            // 
            // lvDown
            // 
            this.lvDown.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDownCode,
            this.colDownName});
            this.lvDown.FullRowSelect = true;
            this.lvDown.Location = new System.Drawing.Point(628, 40);
            this.lvDown.Name = "lvDown";
            this.lvDown.Size = new System.Drawing.Size(244, 478);
            this.lvDown.TabIndex = 10;
            this.lvDown.View = System.Windows.Forms.View.Details;
            // 
            // colDownCode
            // 
            this.colDownCode.Text = "编号";
            this.colDownCode.Width = 60;
            // 
            // colDownName
            // 
            this.colDownName.Text = "已下载";
            this.colDownName.Width = 175;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(880, 526);
            this.Controls.Add(this.grpUDisk);
            this.Controls.Add(this.btnLocalPath);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.lstKinds);
            this.Controls.Add(this.lvMusic);
            this.Controls.Add(this.lvDown);
            this.Menu = this.mainMenu1;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "手机下载系统";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.grpUDisk.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.MenuItem menuUp;
        private System.Windows.Forms.MenuItem menuUpMusic;
        private System.Windows.Forms.MenuItem menuDel;
        private System.Windows.Forms.MenuItem menuDelMovie;
        private System.Windows.Forms.MenuItem menuDelGame;
        private System.Windows.Forms.MenuItem menuDelTxt;
        private System.Windows.Forms.MenuItem menuDelMaterial;
        private System.Windows.Forms.MenuItem menuPrint;
        private System.Windows.Forms.MenuItem menuPrintGame;
        private System.Windows.Forms.MenuItem menuPrintMovie;
        private System.Windows.Forms.MenuItem menuPrintMovie2;
        private System.Windows.Forms.MenuItem menuUDisk;
        private System.Windows.Forms.MenuItem menuLocalPath;
        private System.Windows.Forms.MenuItem menuEject;
        private System.Windows.Forms.MenuItem menuStop;
        private System.Windows.Forms.MenuItem menuClear;
        private System.Windows.Forms.GroupBox grpUDisk;
        private System.Windows.Forms.FlowLayoutPanel flpUDisk;
        private System.Windows.Forms.Button btnLocalPath;
        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cmbType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.ListBox lstKinds;
        private System.Windows.Forms.ListView lvMusic;
        private System.Windows.Forms.ColumnHeader colMusicCode;
        private System.Windows.Forms.ColumnHeader colMusicName;
        private System.Windows.Forms.ListView lvDown;
        private System.Windows.Forms.ColumnHeader colDownCode;
        private System.Windows.Forms.ColumnHeader colDownName;
    }
}
