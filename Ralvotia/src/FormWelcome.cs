/*
 * Shows a small borderless splash window in the screen centre and uses its Load handler to fill
 * shared program state, then closes itself on a timer. When Program.IsDemo is set, Load first
 * checks a date stamp file in the Windows system directory and calls Application.Exit if the check
 * fails. It then sets Program.XH, copies the first SysConfig row into Program._SysConfigClass,
 * calls UDM.InitUDisk on Program._Form1 and gives Program._Form1.almusicleft the non-empty music
 * kinds. WriteFile runs before ReadFile so that the stamp file exists when it is read.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Data;
using System.Data.SqlClient;

namespace Ralvotia
{
	/// <summary>
	/// FormWelcome 的摘要说明。
	/// </summary>
	public class FormWelcome : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Enabled in InitializeComponent with a 6000 ms interval, so its first tick closes the
		/// splash about six seconds after it is created.
		/// </summary>
		private System.Windows.Forms.Timer timer1;

		public FormWelcome()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

		}

		#region 清理被使用的资源
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container ();
			this.label1 = new System.Windows.Forms.Label ();
			this.timer1 = new System.Windows.Forms.Timer (this.components);
			this.SuspendLayout ();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font ("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte) (134)));
			this.label1.Location = new System.Drawing.Point (12, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size (184, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "本系统正在启动,请稍后......";
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 6000;
			this.timer1.Tick += new System.EventHandler (this.timer1_Tick);
			// 
			// FormWelcome
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size (224, 63);
			this.Controls.Add (this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "FormWelcome";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "FormWelcome";
			this.Load += new System.EventHandler (this.FormWelcome_Load);
			this.ResumeLayout (false);
			this.PerformLayout ();
		}
		#endregion

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			this.Close ();
		}

		private void FormWelcome_Load(object sender, System.EventArgs e)
		{
			if (Program.IsDemo)
			{
				// WriteFile creates the stamp only when none exists. The first run stores the same
				// time as both the first date and the last date, and later runs keep the stored
				// first date.
				this.WriteFile ();
				// Application.Exit returns to this method, so the setup steps below still run
				// after the message is shown.
				if (!this.IsDemoOk (this.ReadFile ()))
				{
					MessageBox.Show ("试用版已经到期,请购买正式版软件.");
					Application.Exit ();
				}
			}

			Program.XH = new Other().GetHdownXH();
			InitSysConfig ();
			Program._Form1.UDM.InitUDisk ();

			ArrayList mp3kinds = new ArrayList ();
			// Grouping by kinds gives each value once, up to 100 rows. Database nulls arrive as
			// DBNull, whose ToString is empty, so the empty-string test drops them too.
			DataTable dt_mp3kinds = DataHelper.GetDataTable ("select top 100 kinds from musicinfo group by kinds");
			if (dt_mp3kinds != null)
			{
				foreach (DataRow dr in dt_mp3kinds.Rows)
				{
					if (dr["kinds"] == null || dr["kinds"].ToString () == "")
					{
						continue;
					}
					mp3kinds.Add (dr["kinds"].ToString ());
				}
				// Set only when the query returns a table. A null result leaves the previous list
				// in place.
				Program._Form1.almusicleft = mp3kinds;
			}
		}

		/// <summary>
		/// 初始化系统配置类
		/// </summary>
		private void InitSysConfig()
		{
			DataTable dt_sysconfig = DataHelper.GetDataTable ("select * from SysConfig");
			if (dt_sysconfig != null)
			{
				if (dt_sysconfig.Rows.Count > 0)
				{
					#region 初始化

					// All assignments share one try with an empty catch. If one column is missing
					// or won't convert, every field after it keeps its old value: for example, if
					// yygsz fails, rmbjf through adcode are not set.
					try
					{
						Program._SysConfigClass.dsjdj = Convert.ToDecimal (dt_sysconfig.Rows[0]["dsjdj"].ToString ());
						Program._SysConfigClass.dydj = Convert.ToDecimal (dt_sysconfig.Rows[0]["dydj"].ToString ());
						Program._SysConfigClass.dygsz = Convert.ToDecimal (dt_sysconfig.Rows[0]["dygsz"].ToString ());
						Program._SysConfigClass.dzsdj = Convert.ToDecimal (dt_sysconfig.Rows[0]["dzsdj"].ToString ());
						Program._SysConfigClass.kfdh = dt_sysconfig.Rows[0]["kfdh"].ToString ();
						Program._SysConfigClass.mtvdj = Convert.ToDecimal (dt_sysconfig.Rows[0]["mtvdj"].ToString ());
						Program._SysConfigClass.shbkdj = Convert.ToDecimal (dt_sysconfig.Rows[0]["shbkdj"].ToString ());
						Program._SysConfigClass.tpdj = Convert.ToDecimal (dt_sysconfig.Rows[0]["tpdj"].ToString ());
						Program._SysConfigClass.xzfs = Convert.ToInt32 (dt_sysconfig.Rows[0]["xzfs"].ToString ());
						Program._SysConfigClass.xzlj = dt_sysconfig.Rows[0]["xzlj"].ToString ();
						Program._SysConfigClass.yxdj = Convert.ToDecimal (dt_sysconfig.Rows[0]["yxdj"].ToString ());
						Program._SysConfigClass.yydj = Convert.ToDecimal (dt_sysconfig.Rows[0]["yydj"].ToString ());
						Program._SysConfigClass.yygsz = Convert.ToDecimal (dt_sysconfig.Rows[0]["yygsz"].ToString ());

						Program._SysConfigClass.rmbjf = Convert.ToDecimal (dt_sysconfig.Rows[0]["rmbjf"].ToString ());
						Program._SysConfigClass.jfdy1 = Convert.ToDecimal (dt_sysconfig.Rows[0]["jfdy1"].ToString ());
						Program._SysConfigClass.jfdy2 = Convert.ToDecimal (dt_sysconfig.Rows[0]["jfdy2"].ToString ());
						Program._SysConfigClass.jfgq1 = Convert.ToDecimal (dt_sysconfig.Rows[0]["jfgq1"].ToString ());
						Program._SysConfigClass.jfgq2 = Convert.ToDecimal (dt_sysconfig.Rows[0]["jfgq2"].ToString ());

						Program._SysConfigClass.yyjf = Convert.ToInt32 (dt_sysconfig.Rows[0]["yyjf"].ToString ());
						Program._SysConfigClass.dyjf = Convert.ToInt32 (dt_sysconfig.Rows[0]["dyjf"].ToString ());
						Program._SysConfigClass.dsjjf = Convert.ToInt32 (dt_sysconfig.Rows[0]["dsjjf"].ToString ());
						Program._SysConfigClass.mtvjf = Convert.ToInt32 (dt_sysconfig.Rows[0]["mtvjf"].ToString ());
						Program._SysConfigClass.dzsjf = Convert.ToInt32 (dt_sysconfig.Rows[0]["dzsjf"].ToString ());
						Program._SysConfigClass.tpjf = Convert.ToInt32 (dt_sysconfig.Rows[0]["tpjf"].ToString ());
						Program._SysConfigClass.yxjf = Convert.ToInt32 (dt_sysconfig.Rows[0]["yxjf"].ToString ());
						Program._SysConfigClass.shbkjf = Convert.ToInt32 (dt_sysconfig.Rows[0]["shbkjf"].ToString ());

						Program._SysConfigClass.skinstr = dt_sysconfig.Rows[0]["skinstr"].ToString ();
						Program._SysConfigClass.webstr = dt_sysconfig.Rows[0]["webstr"].ToString ();
						Program._SysConfigClass.adstr = dt_sysconfig.Rows[0]["adstr"].ToString ();
						Program._SysConfigClass.adcode = dt_sysconfig.Rows[0]["adcode"].ToString ();
					}
					catch
					{
					}

					#endregion
				}
			}

			// This runs even when SysConfig is null, empty or failed part way, so xzlj always ends
			// up non-empty, falling back to a folder under the application start path.
			if (Program._SysConfigClass.xzlj == null || Program._SysConfigClass.xzlj.Length == 0)
			{
				Program._SysConfigClass.xzlj = Application.StartupPath + "\\本地路径\\";
			}
		}

		private void WriteFile()
		{
			// The stamp holds two DateTime strings joined by '&': the first-run time and the
			// last-run time.
			string path = Environment.SystemDirectory;
			if (!File.Exists (path + "\\sysprn.dll"))
			{
				StreamWriter writer = new StreamWriter (path + "\\sysprn.dll");
				try
				{
					writer.Write (System.DateTime.Now.ToString () + "&" + System.DateTime.Now.ToString ());
				}
				catch
				{
				}
				finally
				{
					writer.Close ();
				}
			}
		}

		private string ReadFile()
		{
			string path = Environment.SystemDirectory;
			string str = "";
			// The reader is opened before the try, so if the file can't be opened the exception
			// reaches the caller instead of the empty default being returned.
			StreamReader reader = new StreamReader (path + "\\sysprn.dll");
			try
			{
				str = reader.ReadToEnd ();
			}
			catch
			{
			}
			finally
			{
				reader.Close ();
			}
			return str;
		}
		private bool IsDemoOk(string s)
		{
			string path = Environment.SystemDirectory;

			// DateTime.ToString and Convert.ToDateTime both use the current culture, so the dates
			// read back only while that culture stays the same.
			string[] items = s.Split (new char[] { '&' });
			string sfdate = items[0];
			string slastdate = items[1];

			DateTime firstDate = Convert.ToDateTime (sfdate);
			DateTime lastDate = Convert.ToDateTime (slastdate);

			// The check fails if either stored date is later than now, so setting the clock back
			// before the last recorded run ends the trial.
			if (firstDate > DateTime.Now)
			{
				return false;
			}

			if (lastDate > DateTime.Now)
			{
				return false;
			}

			//已经超过15天了
			TimeSpan ts = DateTime.Now - firstDate;
			// ts.Days counts whole days. For example, 15 days 23 hours after the first run gives
			// 15 and passes, while 16 days fails.
			if (ts.Days > 15)
			{
				return false;
			}

			// On success the last-run half is rewritten to now and the first date is kept, so each
			// launch moves the clock-back limit forward.
			StreamWriter writer = new StreamWriter (path + "\\sysprn.dll");

			try
			{
				writer.Write (firstDate.ToString () + "&" + System.DateTime.Now.ToString ());
			}
			catch
			{
			}
			finally
			{
				writer.Close ();
			}

			// Days left: 15 on the first day and 0 on the last allowed day.
			Program.LastDay = 15 - ts.Days;

			return true;
		}

	}
}
