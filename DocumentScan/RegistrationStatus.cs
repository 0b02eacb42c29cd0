using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SKCLNET;

namespace DocumentScan
{
	/// <summary>
	/// Shows what the licence file reports. OK lets the program go on and can be chosen only
	/// while the licence is neither expired nor set back in time; Avbryt closes with Cancel.
	/// </summary>
	public class RegistrationStatus : System.Windows.Forms.Form
	{
		private LFile m_LicFile;

		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAvbryt;

		public RegistrationStatus(string caption, LFile licFile)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_LicFile = licFile;
			this.Text = caption;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private System.ComponentModel.Container components;
		private void InitializeComponent()
		{
			this.labelStatus = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAvbryt = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelStatus
			// 
			this.labelStatus.Location = new System.Drawing.Point(20, 18);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(400, 110);
			this.labelStatus.TabIndex = 0;
			this.labelStatus.Text = "";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(120, 140);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(90, 27);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonAvbryt
			// 
			this.buttonAvbryt.Location = new System.Drawing.Point(230, 140);
			this.buttonAvbryt.Name = "buttonAvbryt";
			this.buttonAvbryt.Size = new System.Drawing.Size(90, 27);
			this.buttonAvbryt.TabIndex = 2;
			this.buttonAvbryt.Text = "Avbryt";
			this.buttonAvbryt.Click += new System.EventHandler(this.buttonAvbryt_Click);
			// 
			// RegistrationStatus
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.buttonAvbryt;
			this.ClientSize = new System.Drawing.Size(440, 185);
			this.Controls.Add(this.buttonAvbryt);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelStatus);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "RegistrationStatus";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Lisens";
			this.Load += new System.EventHandler(this.RegistrationStatus_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void RegistrationStatus_Load(object sender, System.EventArgs e)
		{
			labelStatus.Text = "Demoversjon: " + (m_LicFile.IsDemo ? "Ja" : "Nei") + "\n"
				+ "Utløpt: " + (m_LicFile.IsExpired ? "Ja" : "Nei") + "\n"
				+ "Utløpsdato: " + m_LicFile.ExpireDateSoft.ToString(m_LicFile.DateFormat) + "\n"
				+ "Dager igjen: " + m_LicFile.DaysLeft.ToString() + "\n"
				+ m_LicFile.LastErrorString;
			buttonOK.Enabled = !m_LicFile.IsExpired && !m_LicFile.IsClockTurnedBack;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void buttonAvbryt_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}
	}
}
