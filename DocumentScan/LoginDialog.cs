/*
 * A modal login form. OK passes the typed name and password, together with m_UserInfo.ServerDescr,
 * to m_Db.Login, and only on success stores both values in m_UserInfo and closes with
 * DialogResult.OK. On failure the returned error text appears in red under the fields and the form
 * stays open. Avbryt or Escape closes it with Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ApDataSets;

namespace DocumentScan
{
	/// <summary>
	/// Asks for user name and password and logs in against the server in ServerDescr. A failed
	/// login shows the error text and keeps the dialog open.
	/// </summary>
	public class LoginDialog : System.Windows.Forms.Form
	{
		/// <summary>
		/// The connection to log in with, and the object that supplies the server and receives the
		/// accepted credentials; both come from the caller and are not disposed here.
		/// </summary>
		private IDbConnect m_Db;
		private IDBUserInfo m_UserInfo;

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxBrukerNavn;
		private System.Windows.Forms.TextBox textBoxPassord;
		private System.Windows.Forms.Label labelFeil;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAvbryt;

		public LoginDialog(IDbConnect db, IDBUserInfo userInfo)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_Db = db;
			m_UserInfo = userInfo;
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxBrukerNavn = new System.Windows.Forms.TextBox();
			this.textBoxPassord = new System.Windows.Forms.TextBox();
			this.labelFeil = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAvbryt = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(20, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(90, 19);
			this.label1.TabIndex = 0;
			this.label1.Text = "Brukernavn";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(20, 55);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(90, 19);
			this.label2.TabIndex = 2;
			this.label2.Text = "Passord";
			// 
			// textBoxBrukerNavn
			// 
			this.textBoxBrukerNavn.Location = new System.Drawing.Point(120, 18);
			this.textBoxBrukerNavn.Name = "textBoxBrukerNavn";
			this.textBoxBrukerNavn.Size = new System.Drawing.Size(200, 22);
			this.textBoxBrukerNavn.TabIndex = 1;
			this.textBoxBrukerNavn.Text = "";
			// 
			// textBoxPassord
			// 
			this.textBoxPassord.Location = new System.Drawing.Point(120, 53);
			this.textBoxPassord.Name = "textBoxPassord";
			this.textBoxPassord.PasswordChar = '*';
			this.textBoxPassord.Size = new System.Drawing.Size(200, 22);
			this.textBoxPassord.TabIndex = 3;
			this.textBoxPassord.Text = "";
			// 
			// labelFeil
			// 
			this.labelFeil.ForeColor = System.Drawing.Color.Red;
			this.labelFeil.Location = new System.Drawing.Point(20, 88);
			this.labelFeil.Name = "labelFeil";
			this.labelFeil.Size = new System.Drawing.Size(300, 40);
			this.labelFeil.TabIndex = 4;
			this.labelFeil.Text = "";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(120, 135);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(90, 27);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonAvbryt
			// 
			this.buttonAvbryt.Location = new System.Drawing.Point(230, 135);
			this.buttonAvbryt.Name = "buttonAvbryt";
			this.buttonAvbryt.Size = new System.Drawing.Size(90, 27);
			this.buttonAvbryt.TabIndex = 6;
			this.buttonAvbryt.Text = "Avbryt";
			this.buttonAvbryt.Click += new System.EventHandler(this.buttonAvbryt_Click);
			// 
			// LoginDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.buttonAvbryt;
			this.ClientSize = new System.Drawing.Size(345, 180);
			this.Controls.Add(this.buttonAvbryt);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelFeil);
			this.Controls.Add(this.textBoxPassord);
			this.Controls.Add(this.textBoxBrukerNavn);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "LoginDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Logg inn";
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			string errString = "";
			// Enter also lands here, since buttonOK is the AcceptButton. Setting DialogResult
			// closes a modal form; the failure branch leaves it unset so the user can try again.
			if (m_Db.Login(m_UserInfo.ServerDescr, textBoxBrukerNavn.Text, textBoxPassord.Text, ref errString))
			{
				// The credentials are copied only after Login accepted them, so m_UserInfo keeps
				// its old values after a failed try.
				m_UserInfo.UserName = textBoxBrukerNavn.Text;
				m_UserInfo.PassWord = textBoxPassord.Text;
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
			else
			{
				labelFeil.Text = errString;
			}
		}

		private void buttonAvbryt_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}
	}
}
