/*
 * Schedules, triggers or cancels a Windows shutdown from a small window, and also opens other
 * dialog forms and web pages. Each shutdown button builds a fixed shutdown.exe command line and
 * hands it to Click_System. Click_System types that line into a hidden cmd process and waits for
 * cmd to exit. Any exception from that path, including text the command writes to standard error,
 * is caught in the handler and shown as one error box by Click_Error. The remaining controls
 * either show another form modally and dispose it afterwards, or start the browser at a fixed
 * address.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Resources;

namespace Sun_Off
{
	/// <summary>
	/// 컴퓨터를 종료합니다.
	/// </summary>
	public class Off : System.Windows.Forms.Form
	{
		/// <summary>
		/// The number in each shutdown button's name is the delay in minutes; its handler passes
		/// that delay to shutdown's -t option in seconds, minutes × 60.
		/// </summary>
		private System.Windows.Forms.Button button_off;
		private System.Windows.Forms.Button button_off_30;
		private System.Windows.Forms.Button button_off_60;
		private System.Windows.Forms.Button button_off_90;
		private System.Windows.Forms.Button button_off_120;
		private System.Windows.Forms.Button button_off_180;
		private System.Windows.Forms.Button button_off_stop;
		private System.Windows.Forms.Button button_church;

		private System.ComponentModel.Container components = null;

		public Off()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private System.Windows.Forms.PictureBox pictureBox_address;
		private System.Windows.Forms.Button button_church_youth;
		private System.Windows.Forms.Button button_church_english;
		private System.Windows.Forms.Label label_church;
		private System.Windows.Forms.Label label_help;
		private System.Windows.Forms.Label label_bible;
	
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Off));
			this.button_off = new System.Windows.Forms.Button();
			this.button_off_30 = new System.Windows.Forms.Button();
			this.button_off_60 = new System.Windows.Forms.Button();
			this.button_off_90 = new System.Windows.Forms.Button();
			this.button_off_120 = new System.Windows.Forms.Button();
			this.button_off_180 = new System.Windows.Forms.Button();
			this.button_off_stop = new System.Windows.Forms.Button();
			this.button_church = new System.Windows.Forms.Button();
			this.button_church_youth = new System.Windows.Forms.Button();
			this.button_church_english = new System.Windows.Forms.Button();
			this.pictureBox_address = new System.Windows.Forms.PictureBox();
			this.label_church = new System.Windows.Forms.Label();
			this.label_help = new System.Windows.Forms.Label();
			this.label_bible = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// button_off
			// 
			this.button_off.BackColor = System.Drawing.Color.Transparent;
			this.button_off.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_off.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.button_off.ForeColor = System.Drawing.Color.Navy;
			this.button_off.Location = new System.Drawing.Point(16, 144);
			this.button_off.Name = "button_off";
			this.button_off.Size = new System.Drawing.Size(48, 24);
			this.button_off.TabIndex = 0;
			this.button_off.Text = "종료";
			this.button_off.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button_off.Click += new System.EventHandler(this.button_off_Click);
			// 
			// button_off_30
			// 
			this.button_off_30.BackColor = System.Drawing.Color.Transparent;
			this.button_off_30.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_off_30.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.button_off_30.ForeColor = System.Drawing.Color.Navy;
			this.button_off_30.Location = new System.Drawing.Point(72, 144);
			this.button_off_30.Name = "button_off_30";
			this.button_off_30.Size = new System.Drawing.Size(48, 24);
			this.button_off_30.TabIndex = 1;
			this.button_off_30.Text = "30분";
			this.button_off_30.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button_off_30.Click += new System.EventHandler(this.button_off_30_Click);
			// 
			// button_off_60
			// 
			this.button_off_60.BackColor = System.Drawing.Color.Transparent;
			this.button_off_60.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_off_60.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.button_off_60.ForeColor = System.Drawing.Color.Navy;
			this.button_off_60.Location = new System.Drawing.Point(128, 144);
			this.button_off_60.Name = "button_off_60";
			this.button_off_60.Size = new System.Drawing.Size(48, 24);
			this.button_off_60.TabIndex = 2;
			this.button_off_60.Text = "60분";
			this.button_off_60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button_off_60.Click += new System.EventHandler(this.button_off_60_Click);
			// 
			// button_off_90
			// 
			this.button_off_90.BackColor = System.Drawing.Color.Transparent;
			this.button_off_90.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_off_90.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.button_off_90.ForeColor = System.Drawing.Color.Navy;
			this.button_off_90.Location = new System.Drawing.Point(184, 144);
			this.button_off_90.Name = "button_off_90";
			this.button_off_90.Size = new System.Drawing.Size(48, 24);
			this.button_off_90.TabIndex = 3;
			this.button_off_90.Text = "90분";
			this.button_off_90.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button_off_90.Click += new System.EventHandler(this.button_off_90_Click);
			// 
			// button_off_120
			// 
			this.button_off_120.BackColor = System.Drawing.Color.Transparent;
			this.button_off_120.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_off_120.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.button_off_120.ForeColor = System.Drawing.Color.Navy;
			this.button_off_120.Location = new System.Drawing.Point(240, 144);
			this.button_off_120.Name = "button_off_120";
			this.button_off_120.Size = new System.Drawing.Size(48, 24);
			this.button_off_120.TabIndex = 4;
			this.button_off_120.Text = "120분";
			this.button_off_120.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button_off_120.Click += new System.EventHandler(this.button_off_120_Click);
			// 
			// button_off_180
			// 
			this.button_off_180.BackColor = System.Drawing.Color.Transparent;
			this.button_off_180.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_off_180.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.button_off_180.ForeColor = System.Drawing.Color.Navy;
			this.button_off_180.Location = new System.Drawing.Point(296, 144);
			this.button_off_180.Name = "button_off_180";
			this.button_off_180.Size = new System.Drawing.Size(48, 24);
			this.button_off_180.TabIndex = 5;
			this.button_off_180.Text = "180분";
			this.button_off_180.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button_off_180.Click += new System.EventHandler(this.button_off_180_Click);
			// 
			// button_off_stop
			// 
			this.button_off_stop.BackColor = System.Drawing.Color.Transparent;
			this.button_off_stop.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_off_stop.Font = new System.Drawing.Font("굴림", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.button_off_stop.ForeColor = System.Drawing.Color.Navy;
			this.button_off_stop.Location = new System.Drawing.Point(352, 144);
			this.button_off_stop.Name = "button_off_stop";
			this.button_off_stop.Size = new System.Drawing.Size(48, 24);
			this.button_off_stop.TabIndex = 6;
			this.button_off_stop.Text = "정지";
			this.button_off_stop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button_off_stop.Click += new System.EventHandler(this.button_off_stop_Click);
			// 
			// button_church
			// 
			this.button_church.BackColor = System.Drawing.Color.Transparent;
			this.button_church.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_church.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_church.Font = new System.Drawing.Font("궁서", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.button_church.ForeColor = System.Drawing.Color.White;
			this.button_church.Location = new System.Drawing.Point(160, 16);
			this.button_church.Name = "button_church";
			this.button_church.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.button_church.Size = new System.Drawing.Size(72, 32);
			this.button_church.TabIndex = 7;
			this.button_church.Text = "dalvirex";
			this.button_church.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button_church.Click += new System.EventHandler(this.button_church_Click);
			// 
			// button_church_youth
			// 
			this.button_church_youth.BackColor = System.Drawing.Color.Transparent;
			this.button_church_youth.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_church_youth.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_church_youth.Font = new System.Drawing.Font("궁서", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.button_church_youth.ForeColor = System.Drawing.Color.White;
			this.button_church_youth.Location = new System.Drawing.Point(240, 16);
			this.button_church_youth.Name = "button_church_youth";
			this.button_church_youth.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.button_church_youth.Size = new System.Drawing.Size(72, 32);
			this.button_church_youth.TabIndex = 8;
			this.button_church_youth.Text = "청년국";
			this.button_church_youth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button_church_youth.Click += new System.EventHandler(this.button_church_youth_Click);
			// 
			// button_church_english
			// 
			this.button_church_english.BackColor = System.Drawing.Color.Transparent;
			this.button_church_english.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_church_english.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.button_church_english.Font = new System.Drawing.Font("궁서", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.button_church_english.ForeColor = System.Drawing.Color.White;
			this.button_church_english.Location = new System.Drawing.Point(320, 16);
			this.button_church_english.Name = "button_church_english";
			this.button_church_english.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.button_church_english.Size = new System.Drawing.Size(72, 32);
			this.button_church_english.TabIndex = 11;
			this.button_church_english.Text = "외사부";
			this.button_church_english.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.button_church_english.Click += new System.EventHandler(this.button_church_english_Click);
			// 
			// pictureBox_address
			// 
			this.pictureBox_address.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox_address.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_address.BackgroundImage")));
			this.pictureBox_address.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pictureBox_address.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox_address.Location = new System.Drawing.Point(0, 91);
			this.pictureBox_address.Name = "pictureBox_address";
			this.pictureBox_address.Size = new System.Drawing.Size(416, 46);
			this.pictureBox_address.TabIndex = 10;
			this.pictureBox_address.TabStop = false;
			this.pictureBox_address.Click += new System.EventHandler(this.pictureBox_address_Click);
			// 
			// label_church
			// 
			this.label_church.BackColor = System.Drawing.Color.Transparent;
			this.label_church.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label_church.ForeColor = System.Drawing.Color.Transparent;
			this.label_church.Location = new System.Drawing.Point(10, 1);
			this.label_church.Name = "label_church";
			this.label_church.Size = new System.Drawing.Size(96, 32);
			this.label_church.TabIndex = 12;
			this.label_church.Click += new System.EventHandler(this.label_church_Click);
			// 
			// label_help
			// 
			this.label_help.BackColor = System.Drawing.Color.Transparent;
			this.label_help.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label_help.ForeColor = System.Drawing.Color.White;
			this.label_help.Location = new System.Drawing.Point(397, 26);
			this.label_help.Name = "label_help";
			this.label_help.Size = new System.Drawing.Size(16, 16);
			this.label_help.TabIndex = 13;
			this.label_help.Text = "?";
			this.label_help.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label_help.Click += new System.EventHandler(this.label_help_Click);
			// 
			// label_bible
			// 
			this.label_bible.BackColor = System.Drawing.Color.Transparent;
			this.label_bible.Cursor = System.Windows.Forms.Cursors.Hand;
			this.label_bible.Font = new System.Drawing.Font("궁서", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.label_bible.ForeColor = System.Drawing.Color.Black;
			this.label_bible.Location = new System.Drawing.Point(80, 64);
			this.label_bible.Name = "label_bible";
			this.label_bible.Size = new System.Drawing.Size(336, 24);
			this.label_bible.TabIndex = 14;
			this.label_bible.Text = "집마다 지은 이가 있으니 만물을 지으신 이는 하나님이시라";
			this.label_bible.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label_bible.Click += new System.EventHandler(this.label_bible_Click);
			// 
			// Off
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(418, 176);
			this.Controls.Add(this.label_bible);
			this.Controls.Add(this.label_help);
			this.Controls.Add(this.label_church);
			this.Controls.Add(this.button_church_english);
			this.Controls.Add(this.pictureBox_address);
			this.Controls.Add(this.button_church_youth);
			this.Controls.Add(this.button_church);
			this.Controls.Add(this.button_off_stop);
			this.Controls.Add(this.button_off_180);
			this.Controls.Add(this.button_off_120);
			this.Controls.Add(this.button_off_90);
			this.Controls.Add(this.button_off_60);
			this.Controls.Add(this.button_off_30);
			this.Controls.Add(this.button_off);
			this.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(129)));
			this.ForeColor = System.Drawing.Color.White;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "Off";
			this.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "  시스템 자동 종료";
			this.ResumeLayout(false);

		}
		#endregion
	
		/// <summary>
		/// WinForms needs a single-threaded apartment on the UI thread; Application.Run returns
		/// only when this form closes.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new Off());
		}
	
		#region 서브루틴
		/// <summary>
		/// Runs strCommand as one command line inside the program at strFileName. Any failure to
		/// start it, and any error output of the command, comes out of here as an exception for the
		/// caller to catch.
		/// </summary>
		private void Click_System(string strFileName, string strCommand)
		{
			System.Diagnostics.Process p = new System.Diagnostics.Process();

			System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(strFileName);
			// Redirecting any standard stream only works with UseShellExecute set to false.
			psi.UseShellExecute = false;
			psi.RedirectStandardInput = true;
			psi.RedirectStandardOutput = true;
			psi.RedirectStandardError = true;
			psi.CreateNoWindow = true;

			p.StartInfo = psi;
			p.Start();

			StreamWriter sW = p.StandardInput;

			StreamReader sR = p.StandardOutput;

			StreamReader sRerr = p.StandardError;

			sW.AutoFlush = true;

			// The command is typed into cmd as one input line, not passed as cmd arguments.
			// Closing stdin right after it gives cmd end of input, so cmd exits after that one
			// command; without the Close, the ReadToEnd calls below would block forever.
			sW.WriteLine(strCommand); 
			sW.Close();        

			// Reading both outputs to their end waits for cmd to exit, and then frees its handles.
			sR.ReadToEnd();
			string strError = sRerr.ReadToEnd();
			sR.Close();
			sRerr.Close();
			p.Close();

			// Any text on standard error counts as failure, even if the command still ran; empty
			// error output counts as success.
			if (strError.Length > 0)
				throw new Exception(strError);
		}

		private void Click_Error()
		{
			string strText = "윈도우 기본설정 설치시에만 동작합니다.";
			string strCaption = "오류";

			// With MessageBoxOptions.ServiceNotification the owner must be null, otherwise
			// MessageBox.Show throws; the option lets the box appear even though no owner window
			// is given.
			MessageBox.Show(null, strText, strCaption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
		}
		#endregion

		#region 버튼클릭
		private void button_off_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strFileName = "c:\\windows\\system32\\cmd.exe";
				// -s shuts down, -f forces running applications to close without prompting, and -t
				// 0 starts at once.
				string strCommand = "c:\\windows\\system32\\shutdown.exe -s -f -t 0";

				Click_System(strFileName, strCommand);
			}
			catch
			{
				Click_Error();
			}
		}

		private void button_off_30_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strFileName = "c:\\windows\\system32\\cmd.exe";
				// 1800 seconds = 30 × 60.
				string strCommand = "c:\\windows\\system32\\shutdown.exe -s -f -t 1800";

				Click_System(strFileName, strCommand);
			}
			catch
			{
				Click_Error();
			}
		}

		private void button_off_60_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strFileName = "c:\\windows\\system32\\cmd.exe";
				// 3600 seconds = 60 × 60.
				string strCommand = "c:\\windows\\system32\\shutdown.exe -s -f -t 3600";

				Click_System(strFileName, strCommand);
			}
			catch
			{
				Click_Error();
			}
		}

		private void button_off_90_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strFileName = "c:\\windows\\system32\\cmd.exe";
				// 5400 seconds = 90 × 60.
				string strCommand = "c:\\windows\\system32\\shutdown.exe -s -f -t 5400";

				Click_System(strFileName, strCommand);
			}
			catch
			{
				Click_Error();
			}
		}

		private void button_off_120_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strFileName = "c:\\windows\\system32\\cmd.exe";
				// 7200 seconds = 120 × 60.
				string strCommand = "c:\\windows\\system32\\shutdown.exe -s -f -t 7200";

				Click_System(strFileName, strCommand);
			}
			catch
			{
				Click_Error();
			}
		}

		private void button_off_180_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strFileName = "c:\\windows\\system32\\cmd.exe";
				// 10800 seconds = 180 × 60.
				string strCommand = "c:\\windows\\system32\\shutdown.exe -s -f -t 10800";

				Click_System(strFileName, strCommand);
			}
			catch
			{
				Click_Error();
			}
		}

		private void button_off_stop_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strFileName = "c:\\windows\\system32\\cmd.exe";
				// -a aborts a shutdown still counting down from one of the timed buttons.
				string strCommand = "c:\\windows\\system32\\shutdown.exe -a";

				Click_System(strFileName, strCommand);
			}
			catch
			{
				Click_Error();
			}
		}

		private void pictureBox_address_Click(object sender, System.EventArgs e)
		{			
			// ShowDialog blocks until the form closes, and a form shown modally is not disposed on
			// close, hence the explicit Dispose.
			Map frmMap = new Map();
			frmMap.ShowDialog(this);
			frmMap.Dispose();
		}

		private void button_church_Click(object sender, System.EventArgs e)
		{
			Church frmChurch = new Church();
			frmChurch.ShowDialog(this);
			frmChurch.Dispose();
		}

		private void button_church_youth_Click(object sender, System.EventArgs e)
		{
			Church_Youth frmChurchYouth = new Church_Youth();
			frmChurchYouth.ShowDialog(this);
			frmChurchYouth.Dispose();
		}

		private void button_church_english_Click(object sender, System.EventArgs e)
		{
			Church_English frmChurchEnglish = new Church_English();
			frmChurchEnglish.ShowDialog(this);
			frmChurchEnglish.Dispose();
		}

		private void label_church_Click(object sender, System.EventArgs e)
		{
			try
			{
				// A failure to start the browser lands in the same error box as a shutdown
				// failure.
				Process.Start("iexplore.exe","http://jalrilor.or.kr");
			}
			catch
			{
				Click_Error();
			}
		}

		private void label_help_Click(object sender, System.EventArgs e)
		{
			string strText = "Copyright 2005-2006 JalriLorr.\nAll Rights Reserved.\nCreated by beldelor, v1.1";
			string strCaption = "Free Software License";

			// Same null owner and ServiceNotification pairing as in Click_Error.
			MessageBox.Show(null, strText, strCaption, MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
		}

		private void label_bible_Click(object sender, System.EventArgs e)
		{
			try
			{
				Process.Start("iexplore.exe","http://www.holybible.or.kr");
			}
			catch
			{
				Click_Error();
			}
		}
		#endregion
	}
}
