/*
 * A modal dialog that edits three values held in fields: a comment, a scan time and a document
 * type index. A caller sets the properties before showing the form. DokumentInfo_Load copies the
 * fields into the controls, and uses CaptionText as the window title if it is non-empty. OK copies
 * the controls back into the fields and closes the dialog with DialogResult.OK. Avbryt closes it
 * with Cancel and leaves the fields as they were, so after Cancel the properties still return what
 * the caller put in.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DocumentScan
{
	/// <summary>
	/// Summary description for DokumentInfo.
	/// </summary>
	public class DokumentInfo : System.Windows.Forms.Form
	{
		private string		m_DocumentComment;
		private DateTime	m_DocumentTime;
		/// <summary>
		/// Index into the six items of comboBoxDokumetType, assigned straight to SelectedIndex on
		/// load, so only -1 to 5 are accepted there.
		/// </summary>
		private int			m_DocumentType;

		private System.Windows.Forms.Label Kommantar;
		private System.Windows.Forms.TextBox textBoxDocComment;
		private System.Windows.Forms.DateTimePicker dateTimePickerScanDate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBoxDokumetType;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAvbryt;


		public int DocumentType 
		{
			get 
			{
				return m_DocumentType;
			}
			set 
			{
				m_DocumentType = value;
			}
		}
		public DateTime DocumentTime
		{
			get 
			{
				return m_DocumentTime;
			}
			set 
			{
				m_DocumentTime = value;
			}
		}
		public string DocumentComment
		{
			get 
			{
				return m_DocumentComment;
			}
			set 
			{
				m_DocumentComment = value;
			}
		}
		public string CaptionText
		{
			get 
			{
				return m_CaptionText;
			}
			set 
			{
				m_CaptionText = value;
			}
		}
		
		/// <summary>
		/// Defaults to empty, which keeps the designer title "Dokument Info".
		/// </summary>
		private string m_CaptionText = "";


		public DokumentInfo()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_DocumentComment = "";
			// Defaults the picker to the moment of construction if the caller never sets
			// DocumentTime.
			m_DocumentTime = DateTime.Now;
			m_DocumentType = 0;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DokumentInfo));
			this.Kommantar = new System.Windows.Forms.Label();
			this.textBoxDocComment = new System.Windows.Forms.TextBox();
			this.dateTimePickerScanDate = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxDokumetType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAvbryt = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// Kommantar
			// 
			this.Kommantar.Location = new System.Drawing.Point(29, 55);
			this.Kommantar.Name = "Kommantar";
			this.Kommantar.Size = new System.Drawing.Size(77, 19);
			this.Kommantar.TabIndex = 5;
			this.Kommantar.Text = "Kommentar";
			// 
			// textBoxDocComment
			// 
			this.textBoxDocComment.Location = new System.Drawing.Point(134, 55);
			this.textBoxDocComment.Name = "textBoxDocComment";
			this.textBoxDocComment.Size = new System.Drawing.Size(586, 22);
			this.textBoxDocComment.TabIndex = 6;
			this.textBoxDocComment.Text = "";
			// 
			// dateTimePickerScanDate
			// 
			this.dateTimePickerScanDate.Location = new System.Drawing.Point(134, 18);
			this.dateTimePickerScanDate.Name = "dateTimePickerScanDate";
			this.dateTimePickerScanDate.Size = new System.Drawing.Size(240, 22);
			this.dateTimePickerScanDate.TabIndex = 7;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(29, 18);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(77, 19);
			this.label2.TabIndex = 8;
			this.label2.Text = "Scan dato";
			// 
			// comboBoxDokumetType
			// 
			this.comboBoxDokumetType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDokumetType.Items.AddRange(new object[] {
																	 "Brev",
																	 "Epikrise",
																	 "Annet",
																	 "Henvisning",
																	 "Røntgensvar",
																	 "Journal"});
			this.comboBoxDokumetType.Location = new System.Drawing.Point(538, 18);
			this.comboBoxDokumetType.Name = "comboBoxDokumetType";
			this.comboBoxDokumetType.Size = new System.Drawing.Size(182, 24);
			this.comboBoxDokumetType.TabIndex = 9;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(413, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(105, 19);
			this.label1.TabIndex = 10;
			this.label1.Text = "Dokument  type";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(134, 92);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(90, 27);
			this.buttonOK.TabIndex = 11;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonAvbryt
			// 
			this.buttonAvbryt.Location = new System.Drawing.Point(518, 92);
			this.buttonAvbryt.Name = "buttonAvbryt";
			this.buttonAvbryt.Size = new System.Drawing.Size(90, 27);
			this.buttonAvbryt.TabIndex = 12;
			this.buttonAvbryt.Text = "Avbryt";
			this.buttonAvbryt.Click += new System.EventHandler(this.buttonAvbryt_Click);
			// 
			// DokumentInfo
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(739, 134);
			this.Controls.Add(this.buttonAvbryt);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.comboBoxDokumetType);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.dateTimePickerScanDate);
			this.Controls.Add(this.textBoxDocComment);
			this.Controls.Add(this.Kommantar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "DokumentInfo";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Dokument Info";
			this.Load += new System.EventHandler(this.DokumentInfo_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void buttonAvbryt_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it; the fields are not touched, so a
			// Cancel never overwrites caller values.
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}

		/// <summary>
		/// Copies all three values only on OK, so the properties change only when the user
		/// confirms.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			m_DocumentComment	= textBoxDocComment.Text;
			m_DocumentTime		= dateTimePickerScanDate.Value;
			m_DocumentType		= comboBoxDokumetType.SelectedIndex;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		/// <summary>
		/// Runs once when the form is first shown, so properties must be set before ShowDialog to
		/// appear in the controls.
		/// </summary>
		private void DokumentInfo_Load(object sender, System.EventArgs e)
		{
			textBoxDocComment.Text						= m_DocumentComment;
			dateTimePickerScanDate.Value				= m_DocumentTime;
			comboBoxDokumetType.SelectedIndex			= m_DocumentType;
			if(m_CaptionText.Length > 0)
				this.Text = m_CaptionText;
		}
	}
}
