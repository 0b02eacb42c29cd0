/*
 * A modal dialog that searches by last and first name through the IDbPatient passed to the
 * constructor, then lets the user pick one result. While loaded, it registers itself as an
 * application message filter, so that Enter runs a search from either name box or confirms the
 * selection from the list. Closing removes the filter. SearchForPatient refills the list in row
 * order, so list index i matches retDs.PASIENT_NR[i]. LeaveModal relies on this to set PasientNr
 * and PasientRowSelected before closing with OK. The last column is resized to fill the list on
 * load and on every form resize.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ApDataSets;

namespace DocumentScan
{
	/// <summary>
	/// Summary description for VelgPasient.
	/// </summary>
	public class VelgPasient : System.Windows.Forms.Form, IMessageFilter
	{
		/// <summary>
		/// The Win32 key-down message number.
		/// </summary>
		private const int	WM_KEYDOWN	= 256;
		/// <summary>
		/// Result of the last successful search; every list item index points into its PASIENT_NR
		/// table.
		/// </summary>
		private dsPasientInfo retDs;
		private IDbPatient db;
		/// <summary>
		/// Stays 0, and SelectedRow stays null, unless a selection is confirmed.
		/// </summary>
		private long lPasientNr;
		private ApDataSets.dsPasientInfo.PASIENT_NRRow SelectedRow;


		private System.Windows.Forms.TextBox textBoxForNavn;
		private System.Windows.Forms.TextBox textBoxEtterNavn;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ListView listViewPasienter;
		private System.Windows.Forms.ColumnHeader columnHeader5;

		public long PasientNr
		{
			get
			{
				return lPasientNr;
			}
		}
		
		public dsPasientInfo.PASIENT_NRRow PasientRowSelected 
		{
			get 
			{
				return SelectedRow;
			}
		}


		public VelgPasient(IDbPatient db)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.db = db;		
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VelgPasient));
			this.textBoxForNavn = new System.Windows.Forms.TextBox();
			this.textBoxEtterNavn = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.listViewPasienter = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// textBoxForNavn
			// 
			this.textBoxForNavn.Location = new System.Drawing.Point(432, 18);
			this.textBoxForNavn.Name = "textBoxForNavn";
			this.textBoxForNavn.Size = new System.Drawing.Size(154, 22);
			this.textBoxForNavn.TabIndex = 7;
			this.textBoxForNavn.Text = "";
			// 
			// textBoxEtterNavn
			// 
			this.textBoxEtterNavn.Location = new System.Drawing.Point(96, 18);
			this.textBoxEtterNavn.Name = "textBoxEtterNavn";
			this.textBoxEtterNavn.Size = new System.Drawing.Size(163, 22);
			this.textBoxEtterNavn.TabIndex = 6;
			this.textBoxEtterNavn.Text = "";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(346, 18);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(57, 27);
			this.label5.TabIndex = 5;
			this.label5.Text = "Fornavn";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(10, 18);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(76, 27);
			this.label4.TabIndex = 4;
			this.label4.Text = "Etternavn";
			// 
			// listViewPasienter
			// 
			this.listViewPasienter.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.listViewPasienter.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								 this.columnHeader2,
																								 this.columnHeader3,
																								 this.columnHeader4,
																								 this.columnHeader5});
			this.listViewPasienter.FullRowSelect = true;
			this.listViewPasienter.GridLines = true;
			this.listViewPasienter.Location = new System.Drawing.Point(0, 55);
			this.listViewPasienter.MultiSelect = false;
			this.listViewPasienter.Name = "listViewPasienter";
			this.listViewPasienter.Size = new System.Drawing.Size(830, 539);
			this.listViewPasienter.TabIndex = 9;
			this.listViewPasienter.View = System.Windows.Forms.View.Details;
			this.listViewPasienter.SizeChanged += new System.EventHandler(this.listViewPasienter_SizeChanged);
			this.listViewPasienter.DoubleClick += new System.EventHandler(this.listViewPasienter_DoubleClick);
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Etternavn";
			this.columnHeader2.Width = 143;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Fornavn";
			this.columnHeader3.Width = 131;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Fødeselsdato";
			this.columnHeader4.Width = 158;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Addresse";
			this.columnHeader5.Width = 397;
			// 
			// VelgPasient
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.ClientSize = new System.Drawing.Size(840, 600);
			this.Controls.Add(this.listViewPasienter);
			this.Controls.Add(this.textBoxForNavn);
			this.Controls.Add(this.textBoxEtterNavn);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "VelgPasient";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "VelgPasient";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.VelgPasient_Closing);
			this.SizeChanged += new System.EventHandler(this.VelgPasient_SizeChanged);
			this.Load += new System.EventHandler(this.VelgPasient_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void VelgPasient_Load(object sender, System.EventArgs e)
		{
			// The filter sees keystrokes for the whole application thread, not only this form,
			// which is why Closing must remove it.
			System.Windows.Forms.Application.AddMessageFilter(this);
			ResetHeaderWidhts();
		}

		//Implements the PreFilterMessage method of IMessageFilter.
		public bool PreFilterMessage( ref Message m)
		{
			// Masking with Keys.KeyCode drops modifier bits, so Shift+Enter also counts as Enter.
			Keys kCode		= (Keys)((int)m.WParam) & Keys.KeyCode;
			
			if(m.Msg == WM_KEYDOWN && kCode == Keys.Enter) 
			{
				if((textBoxForNavn.Focused) || (textBoxEtterNavn.Focused))
				{
					SearchForPatient();
				}
				else if(listViewPasienter.Focused)
				{
					LeaveModal();
				}
				// Every Enter keydown is consumed, even when no branch ran, so no control ever
				// receives it.
				return true;
			}
			return false; //Ignore this event
		}
 
		private void SearchForPatient() 
		{
			string strError = "";
			ApDataSets.dsPasientInfo ds = db.OraSelectPasienterMedNavn(textBoxEtterNavn.Text, textBoxForNavn.Text, ref strError);
			// A null result means the query failed and strError holds the message; the previous
			// list and retDs are then left as they were.
			if(ds != null)
			{
				// The list is replaced only when a dataset comes back.
				retDs = ds;
				listViewPasienter.Items.Clear();
				int iCount = retDs.PASIENT_NR.Count;
				for(int iLoop = 0; iLoop < iCount; iLoop++)
				{
					ApDataSets.dsPasientInfo.PASIENT_NRRow row = retDs.PASIENT_NR[iLoop];
					ListViewItem lItem = new ListViewItem();
					lItem.Text = row.ETTERNAVN;
					lItem.SubItems.Add(row.FORNAVN);
					lItem.SubItems.Add(row.FODSELSDATO.ToShortDateString());
					// A null address still gets an empty subitem, keeping four columns per item.
					if(row.IsADRESSENull()) lItem.SubItems.Add("");
					else lItem.SubItems.Add(row.ADRESSE);
					
					listViewPasienter.Items.Add(lItem);
				}
			}
			else
				System.Windows.Forms.MessageBox.Show(this, strError);
		}

		private void VelgPasient_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			System.Windows.Forms.Application.RemoveMessageFilter(this);
		}

		private void listViewPasienter_DoubleClick(object sender, System.EventArgs e)
		{
			LeaveModal();
		}

		private void LeaveModal()
		{
			ListView.SelectedIndexCollection indexCol = listViewPasienter.SelectedIndices;
			// MultiSelect is false, so the count is 0 or 1; with nothing selected the dialog just
			// stays open.
			if(indexCol.Count == 1)
			{
				int iIndex = indexCol[0];
				lPasientNr = (long)(retDs.PASIENT_NR[iIndex].PASIENTNR1);
				SelectedRow = retDs.PASIENT_NR[iIndex];
				this.DialogResult = System.Windows.Forms.DialogResult.OK;
			}

		}

		private void ResetHeaderWidhts()
		{
			AutoScaleLastColumn(listViewPasienter);
		 
		}
		private void AutoScaleLastColumn(ListView ListVw)
		{
			if(ListVw != null) 
			{
				// Get the client rectangle of ListView.
				Rectangle rcLV = ListVw.ClientRectangle;
				int iColumnCount =  ListVw.Columns.Count;
				int iColWidth = 0;
				
				//skipp last column
				for(int iLoop = 0; iLoop < iColumnCount-1; iLoop++ )
				{
					iColWidth += ListVw.Columns[iLoop].Width;
				}
 
				// The last column takes the remaining client width; with client width 800 and the
				// other columns 143, 131 and 158 (sum 432), it becomes 800 - 432 = 368.
				iColWidth = rcLV.Right - (rcLV.Left +iColWidth);
				ListVw.Columns[iColumnCount-1].Width = iColWidth ;
 
 
			}
		}

		private void listViewPasienter_SizeChanged(object sender, System.EventArgs e)
		{
		}

		private void VelgPasient_SizeChanged(object sender, System.EventArgs e)
		{
			// The list is anchored on all four sides, so resizing the form resizes it and the last
			// column is refitted.
			ResetHeaderWidhts();
		}


	}
}
