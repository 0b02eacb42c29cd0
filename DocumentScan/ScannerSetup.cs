/*
 * A modal form that edits three scanner settings held in public fields of a
 * ScannerSetupController: whether the scanner's own dialog is shown, the resolution in dpi, and
 * the bit depth. The Load handler copies the fields into the controls. OK copies them back and
 * closes with OK, while Avbryt or Escape closes without writing anything.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DocumentScan
{
	/// <summary>
	/// Shows the scanner settings. OK puts the edited values into the controller; Avbryt leaves
	/// them as they were.
	/// </summary>
	public class ScannerSetup : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared with the caller, who reads the edited values from it after ShowDialog returns OK.
		/// </summary>
		private ScannerSetupController m_Controller;

		private System.Windows.Forms.CheckBox checkBoxVisDialog;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericOpplosning;
		private System.Windows.Forms.GroupBox groupBoxFarge;
		private System.Windows.Forms.RadioButton radioSortHvitt;
		private System.Windows.Forms.RadioButton radioGraa;
		private System.Windows.Forms.RadioButton radioFarge;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonAvbryt;

		public ScannerSetup(ScannerSetupController controller)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			m_Controller = controller;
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
			this.checkBoxVisDialog = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.numericOpplosning = new System.Windows.Forms.NumericUpDown();
			this.groupBoxFarge = new System.Windows.Forms.GroupBox();
			this.radioSortHvitt = new System.Windows.Forms.RadioButton();
			this.radioGraa = new System.Windows.Forms.RadioButton();
			this.radioFarge = new System.Windows.Forms.RadioButton();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonAvbryt = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.numericOpplosning)).BeginInit();
			this.groupBoxFarge.SuspendLayout();
			this.SuspendLayout();
			// 
			// checkBoxVisDialog
			// 
			this.checkBoxVisDialog.Location = new System.Drawing.Point(20, 15);
			this.checkBoxVisDialog.Name = "checkBoxVisDialog";
			this.checkBoxVisDialog.Size = new System.Drawing.Size(300, 24);
			this.checkBoxVisDialog.TabIndex = 0;
			this.checkBoxVisDialog.Text = "Vis skannerens eget dialogvindu";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(20, 52);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 19);
			this.label1.TabIndex = 1;
			this.label1.Text = "Oppløsning (dpi)";
			// 
			// numericOpplosning
			// 
			this.numericOpplosning.Increment = new decimal(new int[] {50, 0, 0, 0});
			this.numericOpplosning.Location = new System.Drawing.Point(150, 50);
			this.numericOpplosning.Maximum = new decimal(new int[] {1200, 0, 0, 0});
			this.numericOpplosning.Minimum = new decimal(new int[] {50, 0, 0, 0});
			this.numericOpplosning.Name = "numericOpplosning";
			this.numericOpplosning.Size = new System.Drawing.Size(90, 22);
			this.numericOpplosning.TabIndex = 2;
			this.numericOpplosning.Value = new decimal(new int[] {200, 0, 0, 0});
			// 
			// groupBoxFarge
			// 
			this.groupBoxFarge.Controls.Add(this.radioSortHvitt);
			this.groupBoxFarge.Controls.Add(this.radioGraa);
			this.groupBoxFarge.Controls.Add(this.radioFarge);
			this.groupBoxFarge.Location = new System.Drawing.Point(20, 85);
			this.groupBoxFarge.Name = "groupBoxFarge";
			this.groupBoxFarge.Size = new System.Drawing.Size(300, 105);
			this.groupBoxFarge.TabIndex = 3;
			this.groupBoxFarge.TabStop = false;
			this.groupBoxFarge.Text = "Fargedybde";
			// 
			// radioSortHvitt
			// 
			this.radioSortHvitt.Location = new System.Drawing.Point(15, 20);
			this.radioSortHvitt.Name = "radioSortHvitt";
			this.radioSortHvitt.Size = new System.Drawing.Size(250, 24);
			this.radioSortHvitt.TabIndex = 0;
			this.radioSortHvitt.Text = "Sort/hvitt (1 bit)";
			// 
			// radioGraa
			// 
			this.radioGraa.Location = new System.Drawing.Point(15, 47);
			this.radioGraa.Name = "radioGraa";
			this.radioGraa.Size = new System.Drawing.Size(250, 24);
			this.radioGraa.TabIndex = 1;
			this.radioGraa.Text = "Gråtoner (8 bit)";
			// 
			// radioFarge
			// 
			this.radioFarge.Location = new System.Drawing.Point(15, 74);
			this.radioFarge.Name = "radioFarge";
			this.radioFarge.Size = new System.Drawing.Size(250, 24);
			this.radioFarge.TabIndex = 2;
			this.radioFarge.Text = "Farge (24 bit)";
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(120, 205);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(90, 27);
			this.buttonOK.TabIndex = 4;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonAvbryt
			// 
			this.buttonAvbryt.Location = new System.Drawing.Point(230, 205);
			this.buttonAvbryt.Name = "buttonAvbryt";
			this.buttonAvbryt.Size = new System.Drawing.Size(90, 27);
			this.buttonAvbryt.TabIndex = 5;
			this.buttonAvbryt.Text = "Avbryt";
			this.buttonAvbryt.Click += new System.EventHandler(this.buttonAvbryt_Click);
			// 
			// ScannerSetup
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.CancelButton = this.buttonAvbryt;
			this.ClientSize = new System.Drawing.Size(345, 250);
			this.Controls.Add(this.buttonAvbryt);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.groupBoxFarge);
			this.Controls.Add(this.numericOpplosning);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.checkBoxVisDialog);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ScannerSetup";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Skanner Oppsett";
			this.Load += new System.EventHandler(this.ScannerSetup_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericOpplosning)).EndInit();
			this.groupBoxFarge.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Copies the controller's settings into the controls.
		/// </summary>
		private void ScannerSetup_Load(object sender, System.EventArgs e)
		{
			// m_Resolution must lie between 50 and 1200, the bounds set on numericOpplosning, or
			// setting Value throws ArgumentOutOfRangeException.
			checkBoxVisDialog.Checked = m_Controller.m_ShowTwainDialog;
			numericOpplosning.Value = m_Controller.m_Resolution;
			// A bit depth other than 1, 8 or 24 leaves all three buttons unchecked; 8, for
			// example, checks only radioGraa.
			radioSortHvitt.Checked = m_Controller.m_BitsPerPixel == 1;
			radioGraa.Checked = m_Controller.m_BitsPerPixel == 8;
			radioFarge.Checked = m_Controller.m_BitsPerPixel == 24;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			m_Controller.m_ShowTwainDialog = checkBoxVisDialog.Checked;
			// Increment only affects the arrow keys and buttons, so a typed value such as 275
			// arrives here as it is.
			m_Controller.m_Resolution = (int)numericOpplosning.Value;
			// With no button checked, none of the branches runs and m_BitsPerPixel keeps its old
			// value.
			if (radioSortHvitt.Checked)
				m_Controller.m_BitsPerPixel = 1;
			else if (radioGraa.Checked)
				m_Controller.m_BitsPerPixel = 8;
			else if (radioFarge.Checked)
				m_Controller.m_BitsPerPixel = 24;
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void buttonAvbryt_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}
	}
}
