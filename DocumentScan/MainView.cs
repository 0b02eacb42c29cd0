/*
 * Runs a Windows Forms window that scans paper pages through TWAIN, stores them for each patient
 * document through a data controller, and shows them in a multi-image viewer. On load it checks
 * the license, reads a server address from an INI file, starts the TWAIN session, logs in and then
 * asks for a patient. dbc and dataCntr are set only along that path, and most handlers assume it
 * has finished. Choosing a patient fills the document list, selecting a row loads that document's
 * pages into the viewer, and each acquired page is stored as LZW TIFF and added to both. Toolbar
 * buttons forward to menu items, and ShowImageInfo refreshes the status text and button states
 * after each change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ApDataSets;
using Cyrara.UI.Lead;
using Leadtools;
using Leadtools.Codecs;
using Leadtools.Twain;
using Leadtools.WinForms;
using SKCLNET;
using System.IO;

namespace DocumentScan
{
	public class MainView : System.Windows.Forms.Form
	{
		private IDBCompScanning dbc = null;
		/// <summary>
		/// Set only by Licfile_Error once a license failure has been reported; while true, the load
		/// handler posts a close before doing anything else, and the error message is shown at most
		/// once.
		/// </summary>
		private bool lFileError = false;
		/// <summary>
		/// Becomes true only after SelectSource returns without throwing and is never reset; it
		/// gates the scan-new-page menu item and toolbar button.
		/// </summary>
		private bool ScannerSourceIsSelected = false;
		/// <summary>
		/// Set when the patient picker returns OK and never cleared; it enables creating a new
		/// document.
		/// </summary>
		private bool PatientSelected = false;
		/// <summary>
		/// Keeps a second acquire from starting while one is running; it is cleared after Acquire
		/// returns or throws.
		/// </summary>
		private bool ScanningStarted = false;

		private AMS.Profile.Ini m_ini;
		private DocumentScanDataController dataCntr = null;
		private TwainSession theTwain;
		/// <summary>
		/// The row chosen in the patient picker; ReadPasientScannedDocuments takes the patient
		/// number from it.
		/// </summary>
		private ApDataSets.dsPasientInfo.PASIENT_NRRow SelectedPatientRow = null;
		/// <summary>
		/// Holds -100 until a patient is chosen; it is passed with every stored page and every new
		/// document.
		/// </summary>
		private int PasientNr = -100;
		/// <summary>
		/// The logged-in user's id, recorded with each new document.
		/// </summary>
		private int UserId { get { return dbc.UserId; } }
		private System.Windows.Forms.MainMenu menuMain;
		private System.Windows.Forms.MenuItem menuFile;
		private System.Windows.Forms.MenuItem menuFileExit;
		private System.Windows.Forms.MenuItem menuTwain;
		private System.Windows.Forms.MenuItem menuTwainSelectSource;
		private System.Windows.Forms.MenuItem menuView;
		private System.Windows.Forms.MenuItem menuViewFirst, menuViewPrevious, menuViewNext, menuViewLast;
		private System.Windows.Forms.MenuItem menuItem22;
		private System.Windows.Forms.MenuItem menuItem24;
		private System.Windows.Forms.MenuItem menuItemZoom;
		private System.Windows.Forms.MenuItem menuItemZoomIn;
		private System.Windows.Forms.MenuItem menuItemZoomOut;
		private System.Windows.Forms.MenuItem menuItemZoomNormal;
		private System.Windows.Forms.MenuItem menuItemModeNormal;
		private System.Windows.Forms.MenuItem menuItemModeStretch;
		private System.Windows.Forms.MenuItem menuItemModeFit;
		private System.Windows.Forms.MenuItem menuItemLagreSkanning;
		private System.Windows.Forms.StatusBar statusBarMainView;
		private System.Windows.Forms.StatusBarPanel statusBarPanelPasientNavn;
		private System.Windows.Forms.StatusBarPanel statusBarPanelValgtSkanner;
		private System.Windows.Forms.StatusBarPanel statusBarPanelSide;

		private ListView listViewScanRep;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ToolBar toolBarMainView;
		private ImageList imageListToolbar;
		private ToolBarButton toolbarBtnSaveChanges;
		private ToolBarButton toolbarBtnScanNewPage;
		private ToolBarButton toolBarButton1;
		private ToolBarButton toolbarBtnNewScanRep;
		private ToolBarButton toolbarBtnSelectPatient;
		private ToolBarButton toolbarBtnFirstPage;
		private ToolBarButton toolbarBtnPreviousPage;
		private ToolBarButton toolbarBtnNextPage;
		private ToolBarButton toolbarBtnLastPage;
		private ToolBarButton toolBarButton2;
		private ToolBarButton toolBarButton3;
		private ToolBarButton toolBarButton4;
		private ToolBarButton toolBarButton5;
		private ToolBarButton toolbarBtnSelectScanner;
		private MenuItem menuItemNewPage;
		private MenuItem menuItemVelgPasient;
		private MenuItem menuItemDokumenter;
		private MenuItem menuItemPasient;
		private MenuItem menuItemNyttDokument;
		private MenuItem menuItem1;
		private MenuItem menuItemFjenDokument;
		private MenuItem menuItemFjernSide;
		private MenuItem menuItemEndreDokument;
		private MenuItem menuItem3;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Created together with the TWAIN session, so it stays null when no session exists; it
		/// holds scanner options read from and saved to the INI file.
		/// </summary>
		private ScannerSetupController m_ScannerSetupController;
		private MenuItem menuItemScannerSetup;
		private MenuItem menuItemLisens;
		private MenuItem menuItemLisensStatus;
		private MultiImagelistDisplayControl multiImagelistDisplayControl1;
		/// <summary>
		/// License file component whose state ShowExSpireInfo reads at startup and on the license
		/// status menu.
		/// </summary>
		private SKCLNET.LFile LicFile;

        public MainView()

		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
			this.menuMain = new System.Windows.Forms.MainMenu(this.components);
			this.menuFile = new System.Windows.Forms.MenuItem();
			this.menuFileExit = new System.Windows.Forms.MenuItem();
			this.menuTwain = new System.Windows.Forms.MenuItem();
			this.menuTwainSelectSource = new System.Windows.Forms.MenuItem();
			this.menuItemScannerSetup = new System.Windows.Forms.MenuItem();
			this.menuView = new System.Windows.Forms.MenuItem();
			this.menuViewFirst = new System.Windows.Forms.MenuItem();
			this.menuViewPrevious = new System.Windows.Forms.MenuItem();
			this.menuViewNext = new System.Windows.Forms.MenuItem();
			this.menuViewLast = new System.Windows.Forms.MenuItem();
			this.menuItemZoom = new System.Windows.Forms.MenuItem();
			this.menuItemZoomIn = new System.Windows.Forms.MenuItem();
			this.menuItemZoomOut = new System.Windows.Forms.MenuItem();
			this.menuItem22 = new System.Windows.Forms.MenuItem();
			this.menuItemZoomNormal = new System.Windows.Forms.MenuItem();
			this.menuItem24 = new System.Windows.Forms.MenuItem();
			this.menuItemModeNormal = new System.Windows.Forms.MenuItem();
			this.menuItemModeStretch = new System.Windows.Forms.MenuItem();
			this.menuItemModeFit = new System.Windows.Forms.MenuItem();
			this.menuItemDokumenter = new System.Windows.Forms.MenuItem();
			this.menuItemNyttDokument = new System.Windows.Forms.MenuItem();
			this.menuItemLagreSkanning = new System.Windows.Forms.MenuItem();
			this.menuItemNewPage = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemEndreDokument = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.menuItemFjenDokument = new System.Windows.Forms.MenuItem();
			this.menuItemFjernSide = new System.Windows.Forms.MenuItem();
			this.menuItemPasient = new System.Windows.Forms.MenuItem();
			this.menuItemVelgPasient = new System.Windows.Forms.MenuItem();
			this.menuItemLisens = new System.Windows.Forms.MenuItem();
			this.menuItemLisensStatus = new System.Windows.Forms.MenuItem();
			this.statusBarMainView = new System.Windows.Forms.StatusBar();
			this.statusBarPanelPasientNavn = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelValgtSkanner = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanelSide = new System.Windows.Forms.StatusBarPanel();
			this.listViewScanRep = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.toolBarMainView = new System.Windows.Forms.ToolBar();
			this.toolbarBtnSaveChanges = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolbarBtnScanNewPage = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.toolbarBtnNewScanRep = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolbarBtnSelectScanner = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.toolbarBtnSelectPatient = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.toolbarBtnFirstPage = new System.Windows.Forms.ToolBarButton();
			this.toolbarBtnPreviousPage = new System.Windows.Forms.ToolBarButton();
			this.toolbarBtnNextPage = new System.Windows.Forms.ToolBarButton();
			this.toolbarBtnLastPage = new System.Windows.Forms.ToolBarButton();
			this.imageListToolbar = new System.Windows.Forms.ImageList(this.components);
			this.multiImagelistDisplayControl1 = new Cyrara.UI.Lead.MultiImagelistDisplayControl();
			this.LicFile = new SKCLNET.LFile();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelPasientNavn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelValgtSkanner)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelSide)).BeginInit();
			this.multiImagelistDisplayControl1.SuspendLayout();
		    this.SuspendLayout();
			// 
			// menuMain
			// 
			this.menuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFile,
            this.menuTwain,
            this.menuView,
            this.menuItemDokumenter,
            this.menuItemPasient,
            this.menuItemLisens});
			// 
			// menuFile
			// 
			this.menuFile.Index = 0;
			this.menuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuFileExit});
			this.menuFile.Text = "&File";
			// 
			// menuFileExit
			// 
			this.menuFileExit.Index = 0;
			this.menuFileExit.Text = "&Avslutt";
			this.menuFileExit.Click += new System.EventHandler(this.menuFileExit_Click);
			// 
			// menuTwain
			// 
			this.menuTwain.Index = 1;
			this.menuTwain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuTwainSelectSource,
            this.menuItemScannerSetup});
			this.menuTwain.Text = "&Skanner";
			// 
			// menuTwainSelectSource
			// 
			this.menuTwainSelectSource.Index = 0;
			this.menuTwainSelectSource.Text = "&Velg bildekilde";
			this.menuTwainSelectSource.Click += new System.EventHandler(this.menuTwainSelectSource_Click);
			// 
			// menuItemScannerSetup
			// 
			this.menuItemScannerSetup.Index = 1;
			this.menuItemScannerSetup.Text = "&Oppsett";
			this.menuItemScannerSetup.Click += new System.EventHandler(this.menuItemScannerSetup_Click);
			// 
			// menuView
			// 
			this.menuView.Index = 2;
			this.menuView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuViewFirst,
            this.menuViewPrevious,
            this.menuViewNext,
            this.menuViewLast,
            this.menuItemZoom,
            this.menuItem24});
			this.menuView.Text = "&Vis";
			this.menuView.Popup += new System.EventHandler(this.menuView_Popup);
			// 
			// menuViewFirst
			// 
			this.menuViewFirst.Index = 0;
			this.menuViewFirst.Text = "&Første Side";
			this.menuViewFirst.Click += new System.EventHandler(this.menuViewFirst_Click);
			// 
			// menuViewPrevious
			// 
			this.menuViewPrevious.Index = 1;
			this.menuViewPrevious.Text = "&Forrige side";
			this.menuViewPrevious.Click += new System.EventHandler(this.menuViewPrevious_Click);
			// 
			// menuViewNext
			// 
			this.menuViewNext.Index = 2;
			this.menuViewNext.Text = "&Neste Side";
			this.menuViewNext.Click += new System.EventHandler(this.menuViewNext_Click);
			// 
			// menuViewLast
			// 
			this.menuViewLast.Index = 3;
			this.menuViewLast.Text = "&Siste Side";
			this.menuViewLast.Click += new System.EventHandler(this.menuViewLast_Click);
			// 
			// menuItemZoom
			// 
			this.menuItemZoom.Index = 4;
			this.menuItemZoom.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemZoomIn,
            this.menuItemZoomOut,
            this.menuItem22,
            this.menuItemZoomNormal});
			this.menuItemZoom.Text = "&Zoom";
			// 
			// menuItemZoomIn
			// 
			this.menuItemZoomIn.Index = 0;
			this.menuItemZoomIn.Text = "&In";
			this.menuItemZoomIn.Click += new System.EventHandler(this.menuItemZoomIn_Click);
			// 
			// menuItemZoomOut
			// 
			this.menuItemZoomOut.Index = 1;
			this.menuItemZoomOut.Text = "&Ut";
			this.menuItemZoomOut.Click += new System.EventHandler(this.menuItemZoomOut_Click);
			// 
			// menuItem22
			// 
			this.menuItem22.Index = 2;
			this.menuItem22.Text = "-";
			// 
			// menuItemZoomNormal
			// 
			this.menuItemZoomNormal.Index = 3;
			this.menuItemZoomNormal.Text = "&Normal";
			this.menuItemZoomNormal.Click += new System.EventHandler(this.menuItemZoomNormal_Click);
			// 
			// menuItem24
			// 
			this.menuItem24.Index = 5;
			this.menuItem24.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemModeNormal,
            this.menuItemModeStretch,
            this.menuItemModeFit});
			this.menuItem24.Text = "&Fremvisnings Modus";
			// 
			// menuItemModeNormal
			// 
			this.menuItemModeNormal.Index = 0;
			this.menuItemModeNormal.Text = "&Normal";
			this.menuItemModeNormal.Click += new System.EventHandler(this.menuItemModeNormal_Click);
			// 
			// menuItemModeStretch
			// 
			this.menuItemModeStretch.Index = 1;
			this.menuItemModeStretch.Text = "&Stretch";
			this.menuItemModeStretch.Click += new System.EventHandler(this.menuItemModeStretch_Click);
			// 
			// menuItemModeFit
			// 
			this.menuItemModeFit.Index = 2;
			this.menuItemModeFit.Text = "&Fit";
			this.menuItemModeFit.Click += new System.EventHandler(this.menuItemModeFit_Click);
			// 
			// menuItemDokumenter
			// 
			this.menuItemDokumenter.Index = 3;
			this.menuItemDokumenter.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemNyttDokument,
            this.menuItemLagreSkanning,
            this.menuItemNewPage,
            this.menuItem1,
            this.menuItemEndreDokument,
            this.menuItem3,
            this.menuItemFjenDokument,
            this.menuItemFjernSide});
			this.menuItemDokumenter.Text = "&Dokumenter";
			this.menuItemDokumenter.Popup += new System.EventHandler(this.menuItemDokumenter_Popup);
			// 
			// menuItemNyttDokument
			// 
			this.menuItemNyttDokument.Index = 0;
			this.menuItemNyttDokument.Text = "&Nytt Dokument";
			this.menuItemNyttDokument.Click += new System.EventHandler(this.menuItemNyttDokument_Click);
			// 
			// menuItemLagreSkanning
			// 
			this.menuItemLagreSkanning.Index = 1;
			this.menuItemLagreSkanning.Text = "&Lagre Endringer";
			this.menuItemLagreSkanning.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// menuItemNewPage
			// 
			this.menuItemNewPage.Index = 2;
			this.menuItemNewPage.Text = "&Skan Ny side ";
			this.menuItemNewPage.Click += new System.EventHandler(this.menuTwainAcquire_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 3;
			this.menuItem1.Text = "-";
			// 
			// menuItemEndreDokument
			// 
			this.menuItemEndreDokument.Index = 4;
			this.menuItemEndreDokument.Text = "&Endre Dokument";
			this.menuItemEndreDokument.Click += new System.EventHandler(this.menuItemEndreDokument_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 5;
			this.menuItem3.Text = "-";
			// 
			// menuItemFjenDokument
			// 
			this.menuItemFjenDokument.Index = 6;
			this.menuItemFjenDokument.Text = "Fjern &Dokument";
			this.menuItemFjenDokument.Click += new System.EventHandler(this.menuItemFjenDokument_Click);
			// 
			// menuItemFjernSide
			// 
			this.menuItemFjernSide.Index = 7;
			this.menuItemFjernSide.Text = "&Fjern Side";
			this.menuItemFjernSide.Select += new System.EventHandler(this.menuItemFjernSide_Select);
			this.menuItemFjernSide.Click += new System.EventHandler(this.menuItemFjernSide_Click);
			// 
			// menuItemPasient
			// 
			this.menuItemPasient.Index = 4;
			this.menuItemPasient.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemVelgPasient});
			this.menuItemPasient.Text = "&Pasient";
			// 
			// menuItemVelgPasient
			// 
			this.menuItemVelgPasient.Index = 0;
			this.menuItemVelgPasient.Text = "&Velg Pasient";
			this.menuItemVelgPasient.Click += new System.EventHandler(this.buttonVelgPasient_Click);
			// 
			// menuItemLisens
			// 
			this.menuItemLisens.Index = 5;
			this.menuItemLisens.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemLisensStatus});
			this.menuItemLisens.Text = "&Lisens";
			// 
			// menuItemLisensStatus
			// 
			this.menuItemLisensStatus.Index = 0;
			this.menuItemLisensStatus.Text = "&Status";
			this.menuItemLisensStatus.Click += new System.EventHandler(this.menuItemLisensStatus_Click);
			// 
			// statusBarMainView
			// 
			this.statusBarMainView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.statusBarMainView.Location = new System.Drawing.Point(0, 656);
			this.statusBarMainView.Name = "statusBarMainView";
			this.statusBarMainView.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
            this.statusBarPanelPasientNavn,
            this.statusBarPanelValgtSkanner,
            this.statusBarPanelSide});
			this.statusBarMainView.ShowPanels = true;
			this.statusBarMainView.Size = new System.Drawing.Size(1004, 24);
			this.statusBarMainView.TabIndex = 9;
			this.statusBarMainView.Text = "statusBar";
			// 
			// statusBarPanelPasientNavn
			// 
			this.statusBarPanelPasientNavn.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.statusBarPanelPasientNavn.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanelPasientNavn.Name = "statusBarPanelPasientNavn";
			this.statusBarPanelPasientNavn.Text = "Pasient ikke valgt";
			this.statusBarPanelPasientNavn.ToolTipText = "Valgt pasient";
			this.statusBarPanelPasientNavn.Width = 487;
			// 
			// statusBarPanelValgtSkanner
			// 
			this.statusBarPanelValgtSkanner.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.statusBarPanelValgtSkanner.Name = "statusBarPanelValgtSkanner";
			this.statusBarPanelValgtSkanner.Text = "Skanner ikke valgt";
			this.statusBarPanelValgtSkanner.ToolTipText = "Valgt Skanner";
			this.statusBarPanelValgtSkanner.Width = 250;
			// 
			// statusBarPanelSide
			// 
			this.statusBarPanelSide.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.statusBarPanelSide.Name = "statusBarPanelSide";
			this.statusBarPanelSide.ToolTipText = "Valgt side i dokument";
			this.statusBarPanelSide.Width = 250;
			// 
			// listViewScanRep
			// 
			this.listViewScanRep.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listViewScanRep.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
			this.listViewScanRep.FullRowSelect = true;
			this.listViewScanRep.GridLines = true;
			this.listViewScanRep.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewScanRep.HideSelection = false;
			this.listViewScanRep.Location = new System.Drawing.Point(7, 35);
			this.listViewScanRep.MultiSelect = false;
			this.listViewScanRep.Name = "listViewScanRep";
			this.listViewScanRep.Size = new System.Drawing.Size(983, 152);
			this.listViewScanRep.TabIndex = 17;
			this.listViewScanRep.UseCompatibleStateImageBehavior = false;
			this.listViewScanRep.View = System.Windows.Forms.View.Details;
			this.listViewScanRep.SelectedIndexChanged += new System.EventHandler(this.listViewScanRep_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Dokument type";
			this.columnHeader1.Width = 120;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Dato";
			this.columnHeader2.Width = 140;
			// 
			// columnHeader3
			// 
			this.columnHeader3.Text = "Kommentar";
			this.columnHeader3.Width = 100;
			// 
			// toolBarMainView
			// 
			this.toolBarMainView.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolbarBtnSaveChanges,
            this.toolBarButton1,
            this.toolbarBtnScanNewPage,
            this.toolBarButton2,
            this.toolbarBtnNewScanRep,
            this.toolBarButton3,
            this.toolbarBtnSelectScanner,
            this.toolBarButton4,
            this.toolbarBtnSelectPatient,
            this.toolBarButton5,
            this.toolbarBtnFirstPage,
            this.toolbarBtnPreviousPage,
            this.toolbarBtnNextPage,
            this.toolbarBtnLastPage});
			this.toolBarMainView.ButtonSize = new System.Drawing.Size(16, 16);
			this.toolBarMainView.DropDownArrows = true;
			this.toolBarMainView.ImageList = this.imageListToolbar;
			this.toolBarMainView.Location = new System.Drawing.Point(0, 0);
			this.toolBarMainView.Name = "toolBarMainView";
			this.toolBarMainView.ShowToolTips = true;
			this.toolBarMainView.Size = new System.Drawing.Size(1004, 28);
			this.toolBarMainView.TabIndex = 18;
			this.toolBarMainView.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBarMainView.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMainView_ButtonClick);
			// 
			// toolbarBtnSaveChanges
			// 
			this.toolbarBtnSaveChanges.ImageIndex = 0;
			this.toolbarBtnSaveChanges.Name = "ttbSaveChanges";
			this.toolbarBtnSaveChanges.ToolTipText = "Lagre endringer";
			// 
			// toolBarButton1
			// 
			this.toolBarButton1.Name = "toolBarButton1";
			this.toolBarButton1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolbarBtnScanNewPage
			// 
			this.toolbarBtnScanNewPage.ImageIndex = 1;
			this.toolbarBtnScanNewPage.Name = "ttbSkanNewPage";
			this.toolbarBtnScanNewPage.ToolTipText = "Skan ny side";
			// 
			// toolBarButton2
			// 
			this.toolBarButton2.Name = "toolBarButton2";
			this.toolBarButton2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolbarBtnNewScanRep
			// 
			this.toolbarBtnNewScanRep.ImageIndex = 2;
			this.toolbarBtnNewScanRep.Name = "ttbNewScanRep";
			this.toolbarBtnNewScanRep.ToolTipText = "Nytt dokument";
			// 
			// toolBarButton3
			// 
			this.toolBarButton3.Name = "toolBarButton3";
			this.toolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolbarBtnSelectScanner
			// 
			this.toolbarBtnSelectScanner.ImageIndex = 3;
			this.toolbarBtnSelectScanner.Name = "ttbSelectScanner";
			this.toolbarBtnSelectScanner.ToolTipText = "Velg bildekilde";
			// 
			// toolBarButton4
			// 
			this.toolBarButton4.Name = "toolBarButton4";
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolbarBtnSelectPatient
			// 
			this.toolbarBtnSelectPatient.ImageIndex = 4;
			this.toolbarBtnSelectPatient.Name = "ttbVelgPasient";
			this.toolbarBtnSelectPatient.ToolTipText = "Velg Pasient";
			// 
			// toolBarButton5
			// 
			this.toolBarButton5.Name = "toolBarButton5";
			this.toolBarButton5.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolbarBtnFirstPage
			// 
			this.toolbarBtnFirstPage.ImageIndex = 5;
			this.toolbarBtnFirstPage.Name = "ttbFirstPage";
			this.toolbarBtnFirstPage.ToolTipText = "Første side";
			// 
			// toolbarBtnPreviousPage
			// 
			this.toolbarBtnPreviousPage.ImageIndex = 6;
			this.toolbarBtnPreviousPage.Name = "ttbForrigeSide";
			this.toolbarBtnPreviousPage.ToolTipText = "Forrige Side";
			// 
			// toolbarBtnNextPage
			// 
			this.toolbarBtnNextPage.ImageIndex = 7;
			this.toolbarBtnNextPage.Name = "ttbNesteSide";
			this.toolbarBtnNextPage.ToolTipText = "Neste Side";
			// 
			// toolbarBtnLastPage
			// 
			this.toolbarBtnLastPage.ImageIndex = 8;
			this.toolbarBtnLastPage.Name = "ttbSisteSide";
			this.toolbarBtnLastPage.ToolTipText = "Siste side";
			// 
			// imageListToolbar
			// 
			this.imageListToolbar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListToolbar.ImageStream")));
			this.imageListToolbar.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListToolbar.Images.SetKeyName(0, "");
			this.imageListToolbar.Images.SetKeyName(1, "");
			this.imageListToolbar.Images.SetKeyName(2, "");
			this.imageListToolbar.Images.SetKeyName(3, "");
			this.imageListToolbar.Images.SetKeyName(4, "");
			this.imageListToolbar.Images.SetKeyName(5, "");
			this.imageListToolbar.Images.SetKeyName(6, "");
			this.imageListToolbar.Images.SetKeyName(7, "");
			this.imageListToolbar.Images.SetKeyName(8, "");
			// 
			// multiImagelistDisplayControl1
			// 
			this.multiImagelistDisplayControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.multiImagelistDisplayControl1.BackColor = System.Drawing.SystemColors.ButtonShadow;
			this.multiImagelistDisplayControl1.Controls.Add(this.LicFile);
			this.multiImagelistDisplayControl1.Location = new System.Drawing.Point(7, 192);
			this.multiImagelistDisplayControl1.Name = "multiImagelistDisplayControl1";
			this.multiImagelistDisplayControl1.SelectedImageIndex = -1;
			this.multiImagelistDisplayControl1.Size = new System.Drawing.Size(987, 458);
			this.multiImagelistDisplayControl1.TabIndex = 20;
			this.multiImagelistDisplayControl1.Text = "multiImagelistDisplayControl1";
			this.multiImagelistDisplayControl1.SelectedImageIndexChanged += new System.EventHandler(this.multiImagelistDisplayControl1_SelectedImageIndexChanged);
			// 
			// LicFile
			// 
			this.LicFile.CPAlgorithm = 130;
			this.LicFile.DateFormat = "dd.MM.yyyy";
			this.LicFile.EZTrial = true;
			this.LicFile.FloatingUsersAllowed = ((ushort)(0));
			this.LicFile.LFOpenFlags = ((SKLFOPENFLAGS)(0));
			this.LicFile.LFPassword = "LICENSE_FILE_PASSWORD";
			this.LicFile.LFType = ((SKLFTYPES)(1));
			this.LicFile.Location = new System.Drawing.Point(292, 124);
			this.LicFile.Name = "LicFile";
			this.LicFile.SemPath = "C:\\";
			this.LicFile.SemPrefix = "sema";
			this.LicFile.SemType = ((SKSEMTYPES)(0));
			this.LicFile.Size = new System.Drawing.Size(32, 32);
			this.LicFile.TabIndex = 0;
			this.LicFile.Text = "lFile1";
			this.LicFile.UseEZTrigger = true;
			this.LicFile.UseLastUsedTime = true;
			this.LicFile.Visible = false;
			this.LicFile.LFName = "DocumentScan_priv.lf";
			// 
			// MainView
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);

			this.ClientSize = new System.Drawing.Size(1004, 680);
			this.Controls.Add(this.multiImagelistDisplayControl1);
			this.Controls.Add(this.toolBarMainView);
			this.Controls.Add(this.listViewScanRep);
			this.Controls.Add(this.statusBarMainView);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));

			this.Menu = this.menuMain;
			this.Name = "MainView";
			this.Text = "DocumentScan Versjon 2.2";
			this.Load += new System.EventHandler(this.MainView_Load);
			this.SizeChanged += new System.EventHandler(this.MainView_SizeChanged);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainView_Closing);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelPasientNavn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelValgtSkanner)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanelSide)).EndInit();
			this.multiImagelistDisplayControl1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		#endregion
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Windows Forms requires the main thread to be single-threaded apartment, which the
			// attribute on Main provides.
			Application.Run(new MainView());
		}

		/// <summary>
		/// Startup order matters. The license check runs first and closes the form if it fails or
		/// is cancelled; the close is posted, because the window may not be closed while it is
		/// still being created. m_ini must exist before InitializeTwain, which reads scanner settings from
		/// it. The data controller is created only after a successful login, and the patient picker
		/// opens last.
		/// </summary>
		private void MainView_Load(object sender, System.EventArgs e)
		{
            this.WindowState = FormWindowState.Maximized;

            if (!lFileError)
            {
                // ShowExSpireInfo returns false only when the user cancels the registration
                // dialog, so startup also continues when no dialog was shown.
                bool sendErrorResponse = ShowExSpireInfo(false);
                if (!sendErrorResponse)
                {
                    this.BeginInvoke(new MethodInvoker(this.Close));
                    return;
                }
            }
            else
            {
                this.BeginInvoke(new MethodInvoker(this.Close));
                return;
            }

            // The server address is the IPAddr key of the EYE section, read with an empty default.
            string sekt = "EYE";
            string skeyIP = "IPAddr";
			string fileName = "XYZXYZ.INI";


            m_ini = new AMS.Profile.Ini(fileName);
            string IP = m_ini.GetValue(sekt, skeyIP, "");
			// InitializeTwain reads scanner settings from m_ini, so it has to come after m_ini is
			// created.
			InitializeTwain();
			dbc = DbCompCreatorScanning.CreateDbComp(DbCompCreatorScanning.DbCompCreatorEnum.ORACLE9);

            // The server description is set before the login dialog, which receives this
            // component.
            dbc.ServerDescr = IP;

			LoginDialog LoginDlgShow = new LoginDialog(dbc, dbc);
			LoginDlgShow.ShowDialog(this);
			if  (LoginDlgShow.DialogResult != DialogResult.OK )
			{
				this.BeginInvoke(new MethodInvoker(this.Close));
				return;
			}
			// dataCntr exists only from here on; handlers that call it directly depend on login
			// having succeeded.
			dataCntr = new DocumentScanDataController(dbc);
			this.VelgPasient();
		}

		/// <summary>
		/// The TWAIN session raises this once per scanned page during Acquire. The page is encoded
		/// in memory as LZW TIFF at its own bit depth, copied into a byte array and passed to the
		/// controller under the selected document and current patient. The raster image itself is
		/// then shown at the end of the viewer. Any failure shows an error and is caught here, so
		/// the exception does not reach Acquire.
		/// </summary>
		private void OnAcquirePage(object sender, TwainAcquirePageEventArgs e)
		{
			try
			{
                using (MemoryStream ImageMemoryStream = new MemoryStream())
				{
					// Leadtools Image Codec
					int originalBitsPerPixel = e.Image.BitsPerPixel;
					RasterCodecs RCOdecScanner = new RasterCodecs();

					RCOdecScanner.Save(e.Image, ImageMemoryStream, RasterImageFormat.TifLzw, originalBitsPerPixel); 
					RCOdecScanner.Dispose();

					// The buffer is sized to exactly the encoded bytes, and the stream is rewound
					// to position zero before they are read back.
					int ImageLength = (int)ImageMemoryStream.Length;
					byte[] ImageBuffer = new Byte[ImageLength];
					ImageMemoryStream.Position = 0;
					ImageMemoryStream.Read(ImageBuffer, 0, ImageLength);

					// Store the new raster image in the MultiImagelist Raster image list
					dataCntr.AddCompressedImage(GetDocumentIndexSelected(), ImageBuffer,  ImageLength, PasientNr);
					multiImagelistDisplayControl1.AddImage(e.Image, true); 
					// Scrolling to the bottom makes the new last page the one shown.
					multiImagelistDisplayControl1.ScrollToBottom();
					ShowImageInfo();
				}
			}
			catch (Exception exp)
			{
				Messager.ShowError(this, exp.Message);
			}
		}

		/// <summary>
		/// Runs for every close, including the ones the load handler posts. The save prompt is
		/// skipped while dataCntr is null, and dbc can exist without a login when the login dialog
		/// was cancelled, in which case LogOut is still called. The close is never cancelled here.
		/// </summary>
		private void MainView_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			CheckIfChangesShouldBeSaved();
			if (dbc != null)
			{
				dbc.LogOut();
			}
			if (theTwain != null)
			{
				try
				{
					theTwain.Shutdown();
				}

				catch (Exception ex)
				{
					Messager.ShowError(this, ex);
				}
			}
			this.WindowState = FormWindowState.Normal;
		}

		/// <summary>
		/// Scanner options are applied before each acquire, and the driver's own dialog is shown
		/// only when the setup controller asks for it. OnAcquirePage handles the pages, and the
		/// flag is cleared once Acquire returns.
		/// </summary>
		private void menuTwainAcquire_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (ScanningStarted == false)
				{
					ScanningStarted = true;
					if (theTwain != null)
					{
						m_ScannerSetupController.RunSetupOfScanner();
						if (m_ScannerSetupController.m_ShowTwainDialog == true)
						{
							theTwain.Acquire(TwainUserInterfaceFlags.Show | TwainUserInterfaceFlags.Modal);
						}
						else
						{
							theTwain.Acquire(TwainUserInterfaceFlags.Modal);
						}
						ScanningStarted = false;

					}
				}

			}
			catch (Exception exp)
			{
				Messager.ShowError(this, exp);
				ScanningStarted = false;
			}
		}

		/// <summary>
		/// Creates the TWAIN session only when TWAIN is available; otherwise theTwain stays null
		/// and the scan and source handlers do nothing. Settings are read from m_ini before
		/// Startup, so the caller must have created m_ini. A failure reports the error and sets
		/// theTwain to null, so the rest of the form runs without scanning.
		/// </summary>
		private void InitializeTwain()
		{
			try
			{
				try
				{
					if (TwainSession.IsAvailable(this))
					{
						theTwain = new TwainSession();
						m_ScannerSetupController = new ScannerSetupController(theTwain);
						m_ScannerSetupController.ReadfromInifile(m_ini);

						// Initialize the TWAIN session
						theTwain.Startup(this, "LEADTOOLS", "LEADTOOLS for .NET", "14.0", "DocumentScan");
						// From here on, each scanned page is delivered to OnAcquirePage.
						theTwain.AcquirePage += new TwainAcquirePageEventHandler(OnAcquirePage);
					
					}
				}
				catch (Exception exp)
				{
					Messager.ShowError(this, exp);
					theTwain = null;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Opens the TWAIN source picker. Only a call that returns without throwing marks a scanner
		/// as selected and updates the status bar, and that flag, together with a selected
		/// document, enables scanning a new page. Without a session the handler returns and changes
		/// nothing.
		/// </summary>
		private void menuTwainSelectSource_Click(object sender, System.EventArgs e)
		{
			try
			{
				try
				{
					if (theTwain != null)
					{
						theTwain.SelectSource();
					}
					else
					{
						// Without a TWAIN session there is no source to select.
						return;
					}
				}
				catch (Exception exp)
				{
					Messager.ShowError(this, exp);

					this.Close();
					EnableToolbarButtons();
					return;
				}

				ScannerSourceIsSelected = true;
				statusBarPanelValgtSkanner.Text = "Skanner er valgt";
				EnableToolbarButtons();
			}
			catch (Exception exp)
			{
				Messager.ShowError(this, exp.Message);
			}
		}

		private void menuViewFirst_Click(object sender, System.EventArgs e)
		{
			multiImagelistDisplayControl1.ScrollToTop();
			ShowImageInfo();
		}

		/// <summary>
		/// Depends on menuView_Popup and EnableToolbarButtons disabling this on the first page; at
		/// index 0 it would ask for image -1.
		/// </summary>
		private void menuViewPrevious_Click(object sender, System.EventArgs e)
		{
			multiImagelistDisplayControl1.ScrollToImage(multiImagelistDisplayControl1.SelectedImageIndex - 1);
			ShowImageInfo();
		}

		private void menuViewNext_Click(object sender, System.EventArgs e)
		{
			// Likewise depends on Next being disabled on the last page, where the index plus one
			// is past the end.
			multiImagelistDisplayControl1.ScrollToImage(multiImagelistDisplayControl1.SelectedImageIndex + 1);
			ShowImageInfo();
		}

		private void menuViewLast_Click(object sender, System.EventArgs e)
		{
			multiImagelistDisplayControl1.ScrollToBottom();
			ShowImageInfo();
		}

		private void menuFileExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Both the save menu item and the save toolbar button land here, and so do the prompts
		/// before closing and before changing patient. On success only the status and buttons are
		/// refreshed; the list and viewer are not reloaded.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			string errormsg = "";
			bool bOk = dataCntr.SaveChanges(ref errormsg);
			if (bOk == true)
			{
				ShowImageInfo();
				
			}
			else
			{
				MessageBox.Show(this, errormsg, "Feil i lagring");
			}
		}

		/// <summary>
		/// Rebuilds the viewer from the controller for the selected document. The viewer is cleared
		/// first, so with no selection it ends empty and only the status is refreshed. Pages are
		/// fetched by position, and a null page is skipped. DoUpdate runs once after all pages are
		/// added.
		/// </summary>
		private void ShowAllScannedimagesInList()
		{
			try
			{
				multiImagelistDisplayControl1.DeleteAllImages();

				int index = GetDocumentIndexSelected();

				if (index < 0)
				{
					ShowImageInfo();
					return;
				}



				int numberOfScannedpages = dataCntr.GetNumberOfPagesForDocument(index);

				for (int i = 0; i < numberOfScannedpages; i++)
				{
					RasterImage imageToShow = dataCntr.GetImagePageForDocument(index, i);
					if (imageToShow != null)
					{
						multiImagelistDisplayControl1.AddImage(imageToShow, false);
					}
				}
				multiImagelistDisplayControl1.DoUpdate();

				ShowImageInfo();
			}
			catch(Exception ex)
			{
				Messager.ShowError(this, ex.Message + "\n\nImage decompress");
			}
		}

        private void ShowScannedimages()
        {
        }

		private void dataGridAllScanning_Click(object sender, System.EventArgs e)
		{
			ShowScannedimages();
			ShowAllScannedimagesInList();
		}

		private void menuItemZoomIn_Click(object sender, System.EventArgs e)
		{
			multiImagelistDisplayControl1.zoomIn();
		}

		private void menuItemZoomOut_Click(object sender, System.EventArgs e)
		{
			multiImagelistDisplayControl1.zoomOut();
		}

		private void menuItemZoomNormal_Click(object sender, System.EventArgs e)
		{
			multiImagelistDisplayControl1.zoomNormal();
		}

		/// <summary>
		/// Normal display mode uses the same call as Zoom &gt; Normal.
		/// </summary>
		private void menuItemModeNormal_Click(object sender, System.EventArgs e)
		{
			multiImagelistDisplayControl1.zoomNormal();
		}

		private void menuItemModeStretch_Click(object sender, System.EventArgs e)
		{
			multiImagelistDisplayControl1.Stretch();
		}

		private void menuItemModeFit_Click(object sender, System.EventArgs e)
		{
			multiImagelistDisplayControl1.Fit();
		}

		/// <summary>
		/// Recomputes the View menu each time it opens. Zoom is enabled only when SizeMode is None,
		/// and the mode entry that matches SizeMode is checked. Navigation follows the selected
		/// page: with 3 pages and page 0 selected, First and Previous are off and Next and Last are
		/// on, and with page 2 selected it is the reverse. The toolbar navigation buttons are set
		/// the same way, and with no pages the zoom and mode entries are left as they were.
		/// </summary>
		private void menuView_Popup(object sender, System.EventArgs e)
		{
			if (multiImagelistDisplayControl1.ImageCount > 0)
			{
				menuItemZoom.Visible =          true;
				menuItemModeNormal.Checked =    multiImagelistDisplayControl1.SizeMode == RasterPaintSizeMode.None;
				menuItemModeStretch.Checked =   multiImagelistDisplayControl1.SizeMode == RasterPaintSizeMode.Stretch;
				menuItemModeFit.Checked =       multiImagelistDisplayControl1.SizeMode == RasterPaintSizeMode.Fit;
				menuItemZoom.Enabled =          multiImagelistDisplayControl1.SizeMode == RasterPaintSizeMode.None;

				if (multiImagelistDisplayControl1.ImageCount == 1)
				{
					menuViewFirst.Enabled = false;
					menuViewPrevious.Enabled = false;
					menuViewNext.Enabled = false;
					menuViewLast.Enabled = false;
					toolbarBtnFirstPage.Enabled = false;
					toolbarBtnPreviousPage.Enabled = false;
					toolbarBtnNextPage.Enabled = false;
					toolbarBtnLastPage.Enabled = false;
				}
				else
				{
					if (multiImagelistDisplayControl1.SelectedImageIndex == 0)
					{
						menuViewFirst.Enabled = false;
						menuViewPrevious.Enabled = false;
						toolbarBtnFirstPage.Enabled = false;
						toolbarBtnPreviousPage.Enabled = false;
					}
					else
					{
						menuViewFirst.Enabled = true;
						menuViewPrevious.Enabled = true;
						toolbarBtnFirstPage.Enabled = true;
						toolbarBtnPreviousPage.Enabled = true;
					}
					if (multiImagelistDisplayControl1.SelectedImageIndex == multiImagelistDisplayControl1.ImageCount - 1)
					{
						menuViewNext.Enabled = false;
						menuViewLast.Enabled = false;
						toolbarBtnNextPage.Enabled = false;
						toolbarBtnLastPage.Enabled = false;
					}
					else
					{
						menuViewNext.Enabled = true;
						menuViewLast.Enabled = true;
						toolbarBtnNextPage.Enabled = true;
						toolbarBtnLastPage.Enabled = true;
					}
				}
			}
			else
			{
				menuViewFirst.Enabled = false;
				menuViewPrevious.Enabled = false;
				menuViewNext.Enabled = false;
				menuViewLast.Enabled = false;
				toolbarBtnFirstPage.Enabled = false;
				toolbarBtnPreviousPage.Enabled = false;
				toolbarBtnNextPage.Enabled = false;
				toolbarBtnLastPage.Enabled = false;
			}
			
		}

		private void buttonVelgPasient_Click(object sender, System.EventArgs e)
		{
			this.VelgPasient();
		}

		private void CheckIfChangesShouldBeSaved()
		{
			// Sjekker om det er gjort endringer, og ber i tilfelle om å lagre
			if (dataCntr != null && dataCntr.HasChanges())
			{
				// Answering Yes saves through the menu item's click, which runs buttonSave_Click;
				// answering No saves nothing here.
				if (MessageBox.Show(this, "Vil du lagre endringene ?", "Lagre",
					MessageBoxButtons.YesNo) == DialogResult.Yes)
				{
					menuItemLagreSkanning.PerformClick();
				}
			}
		}

		/// <summary>
		/// Prompts to save before the picker opens. Cancelling the picker keeps the current
		/// patient, list and viewer unchanged. The load handler calls this once right after
		/// dataCntr is created.
		/// </summary>
		private void VelgPasient()
		{
			// Sjekker om det er gjort endringer, og ber i tilfelle om å lagre
			CheckIfChangesShouldBeSaved();

			// Velger pasient
			VelgPasient frmVelgPasient = new VelgPasient(dbc);
			frmVelgPasient.ShowDialog(this);
			if (frmVelgPasient.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				PatientSelected = true;
				// ReadPasientScannedDocuments sets the patient number again from the selected row,
				// so the row's value is the one that stays.
				this.PasientNr = (int)frmVelgPasient.PasientNr;
				this.SelectedPatientRow = frmVelgPasient.PasientRowSelected;
				statusBarPanelPasientNavn.Text = this.SelectedPatientRow.FORNAVN + " " + this.SelectedPatientRow.ETTERNAVN;
				ReadPasientScannedDocuments();
				ShowImageInfo();
			}
		}

		private void ReadPasientScannedDocuments()
		{
			this.PasientNr = (int)this.SelectedPatientRow.PASIENTNR1;
			string errorstring = "";
			// On failure the old list and viewer stay on screen while the status bar already shows
			// the new patient's name.
			bool bOk = dataCntr.GetAllDocumentsForPatient(this.PasientNr, ref errorstring);
			if(bOk == true)
			{
				ShowScanRepRowsInGridList();
				ShowImageInfo();
			}
			else
			{
				MessageBox.Show(this, errorstring, "Feil i lesing av skannede dokumenter");
			}
		}
        /// <summary>
        /// Rebuilds the list from the controller with one row per document in controller order, so
        /// list row i is controller document i, which GetDocumentIndexSelected and the edit and
        /// remove handlers depend on. Clearing the items also drops the selection, so afterwards no
        /// document is selected.
        /// </summary>
        private void ShowScanRepRowsInGridList()
        {
            listViewScanRep.Items.Clear();
            int numberOfScannedRows = dataCntr.GetNumberOfScannedDocuments();
            string comment = "";
            // These are reused for every row; GetDocumentInfo overwrites all three each time.
            DateTime regTime = new DateTime(0);
            int type = 0;
            for (int i = 0; i < numberOfScannedRows; i++)
            {
				dataCntr.GetDocumentInfo(i, ref comment, ref regTime, ref type);
                ListViewItem item = new ListViewItem();
                item.Text = this.ConvertFromScanIdToScanText(type);
                item.SubItems.Add(regTime.ToString());
                item.SubItems.Add(comment);
                listViewScanRep.Items.Add(item);
            }
            // The last column is stretched to fill the width left after the rows are in place.
            AutoScaleLastColumn(listViewScanRep);
        }

		/// <summary>
		/// Maps stored type codes 0 to 5 to their display names; any other code returns an empty
		/// string, so that row shows a blank type.
		/// </summary>
		private string ConvertFromScanIdToScanText(int Scantype)
		{
			string ScanTypeText = "";

			if (Scantype ==  0) // Dokumenter->Nytt dokument: Brev;Epikrise;Annent;Henvisning;Røntgensvar;Journal
			{
				ScanTypeText = "Brev";
			}
			else if	(Scantype ==  1) // Dokumenter->Nytt dokument: Brev;Epikrise;Annent;Henvisning;Røntgensvar;Journal
			{
				ScanTypeText = "Epikrise";
			}
			else if	(Scantype ==  2) // Dokumenter->Nytt dokument: Brev;Epikrise;Annent;Henvisning;Røntgensvar;Journal
			{
				ScanTypeText = "Annet";
			}
			else if	(Scantype ==  3) // Dokumenter->Nytt dokument: Brev;Epikrise;Annent;Henvisning;Røntgensvar;Journal
			{
				ScanTypeText = "Henvisning";
			}
			else if	(Scantype ==  4) // Dokumenter->Nytt dokument: Brev;Epikrise;Annent;Henvisning;Røntgensvar;Journal
			{
				ScanTypeText = "Røntgensvar";
			}
			else if	(Scantype ==  5) // Dokumenter->Nytt dokument: Brev;Epikrise;Annent;Henvisning;Røntgensvar;Journal
			{
				ScanTypeText = "Journal";
			}

			return ScanTypeText;
		}

		/// <summary>
		/// Sets the page status, then refreshes the toolbar. Example: a selected document with 3
		/// pages in the viewer shows "Totalt 3 sider", a selected document with none shows "Ingen
		/// innskannede sider", and no selection shows "Dokument ikke valgt" however many images the
		/// viewer holds.
		/// </summary>
		private void ShowImageInfo()
		{
			if (GetDocumentIndexSelected() >= 0 && multiImagelistDisplayControl1.ImageCount == 0)
			{
				statusBarPanelSide.Text = "Ingen innskannede sider";
			}

			else if (multiImagelistDisplayControl1.ImageCount >= 0)
			{
				if (GetDocumentIndexSelected() < 0)
				{
					statusBarPanelSide.Text = "Dokument ikke valgt";
				}
				else if(multiImagelistDisplayControl1.ImageCount == 0)
				{
					statusBarPanelSide.Text = "Ingen innskannede sider";
				}
				else
				{
					statusBarPanelSide.Text = "Totalt " + multiImagelistDisplayControl1.ImageCount.ToString() + " sider";
				}
			}
			EnableToolbarButtons();
		}

		/// <summary>
		/// The four navigation buttons follow the same rules as in menuView_Popup. Scanning also
		/// needs a selected document and a chosen source, a new document needs a patient, and save
		/// needs unsaved changes. This reads dataCntr, so it must not run before login has created
		/// it.
		/// </summary>
		private void EnableToolbarButtons()
		{
			if (multiImagelistDisplayControl1.ImageCount != 0)
			{
				if (multiImagelistDisplayControl1.ImageCount == 1)
				{
					
					toolbarBtnFirstPage.Enabled = false;
					toolbarBtnPreviousPage.Enabled = false;
					toolbarBtnNextPage.Enabled = false;
					toolbarBtnLastPage.Enabled = false;
				}
				else
				{
					if (multiImagelistDisplayControl1.SelectedImageIndex == 0)
					{
						toolbarBtnFirstPage.Enabled = false;
						toolbarBtnPreviousPage.Enabled = false;
					}
					else
					{
						toolbarBtnFirstPage.Enabled = true;
						toolbarBtnPreviousPage.Enabled = true;
					}
					if (multiImagelistDisplayControl1.SelectedImageIndex == multiImagelistDisplayControl1.ImageCount - 1)
					{
						toolbarBtnNextPage.Enabled = false;
						toolbarBtnLastPage.Enabled = false;
					}
					else
					{
						toolbarBtnNextPage.Enabled = true;
						toolbarBtnLastPage.Enabled = true;
					}
				}
			}
			else
			{
				toolbarBtnFirstPage.Enabled = false;
				toolbarBtnPreviousPage.Enabled = false;
				toolbarBtnNextPage.Enabled = false;
				toolbarBtnLastPage.Enabled = false;
			}

			if (GetDocumentIndexSelected() >= 0)
			{
				toolbarBtnScanNewPage.Enabled = ScannerSourceIsSelected;
			}
			else
			{
				toolbarBtnScanNewPage.Enabled = false;
			}
			toolbarBtnNewScanRep.Enabled = PatientSelected;
			toolbarBtnSaveChanges.Enabled = dataCntr.HasChanges();
		}

		/// <summary>
		/// Every selection change, including a selection cleared by a list rebuild, reloads the
		/// viewer from the controller.
		/// </summary>
		private void listViewScanRep_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ShowScannedimages();
			ShowAllScannedimagesInList();
		}

		/// <summary>
		/// Each button forwards to the matching menu item's click, so every action has a single
		/// handler. Separator buttons match no branch and do nothing.
		/// </summary>
		private void toolBarMainView_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
            if (e.Button == toolbarBtnSaveChanges)
			{
				menuItemLagreSkanning.PerformClick();
			}

			else if (e.Button == toolbarBtnScanNewPage)
			{
				menuItemNewPage.PerformClick();
			}

			else if (e.Button == toolbarBtnNewScanRep)
			{
				menuItemNyttDokument.PerformClick();
			}

			else if (e.Button == toolbarBtnSelectScanner)
			{
				menuTwainSelectSource.PerformClick();
			}

			else if (e.Button == toolbarBtnSelectPatient)
			{
				menuItemVelgPasient.PerformClick();
			}

			else if (e.Button == toolbarBtnFirstPage)
			{
				menuViewFirst.PerformClick();
			}
			else if (e.Button == toolbarBtnPreviousPage)
			{
				menuViewPrevious.PerformClick();
			}
			else if (e.Button == toolbarBtnNextPage)
			{
				menuViewNext.PerformClick();
			}
			else if (e.Button == toolbarBtnLastPage)
			{
				menuViewLast.PerformClick();
			}
		}

		/// <summary>
		/// Sets the items when the menu opens. A new document needs a patient, save needs changes,
		/// and scanning needs both a selected document and a chosen scanner. Edit, remove document
		/// and remove page need only a selected document.
		/// </summary>
		private void menuItemDokumenter_Popup(object sender, System.EventArgs e)
		{
			menuItemNyttDokument.Enabled = PatientSelected;
			menuItemLagreSkanning.Enabled = dataCntr.HasChanges();
			if (GetDocumentIndexSelected() >= 0)
			{
				menuItemNewPage.Enabled = ScannerSourceIsSelected;
				menuItemFjenDokument.Enabled = true;
				menuItemEndreDokument.Enabled = true;
			}
			else
			{
				menuItemNewPage.Enabled = false;
				menuItemFjenDokument.Enabled = false;
				menuItemEndreDokument.Enabled = false;
			}

			if (GetDocumentIndexSelected() < 0)
			{
				menuItemFjernSide.Enabled = false;
			}
			else
			{
				menuItemFjernSide.Enabled = true;
			}
		}

		/// <summary>
		/// Returns the selected row, which is also the controller's document index, or -1 when
		/// nothing is selected. MultiSelect is off, so there is at most one index.
		/// </summary>
		private int GetDocumentIndexSelected()
		{
			int docIndex = -1;
			ListView.SelectedIndexCollection indices = listViewScanRep.SelectedIndices;
			if (indices.Count == 1)
			{
				docIndex = indices[0];
			}
			if (docIndex < 0)
			{
				return -1;
			}
			return docIndex;
		}


		private void menuItemNyttDokument_Click(object sender, System.EventArgs e)
		{
			DokumentInfo docInfoForm = new DokumentInfo();
			
			docInfoForm.ShowDialog(this);
			
			// On OK, adds a document for the current patient and user with the dialog's comment,
			// time and type. The controller's error text is shown if there is one, and the list is
			// rebuilt either way, which leaves no document selected.
			if (docInfoForm.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				string errorMsg = "";
				this.dataCntr.AddScannedDocument(docInfoForm.DocumentComment, docInfoForm.DocumentTime,
					docInfoForm.DocumentType, this.PasientNr, this.UserId, ref errorMsg, this.dbc);
				if (errorMsg != "")
				{
					Messager.ShowError(this, errorMsg);
				}

				ShowScanRepRowsInGridList();
			}
		}

		/// <summary>
		/// Only reachable with a selected document, because the Documents menu disables the item
		/// otherwise. The selected document's fields are loaded into the dialog and written back on
		/// OK.
		/// </summary>
		private void menuItemEndreDokument_Click(object sender, System.EventArgs e)
		{
			DokumentInfo docInfoForm = new DokumentInfo();
			docInfoForm.CaptionText = "Endre Dokument Info";

			string theDocumentComment = "";
			DateTime theDocumentTime = new DateTime(0);
			
			int theDocumentType = 0;

			int index = GetDocumentIndexSelected();

			this.dataCntr.GetDocumentInfo(index, ref theDocumentComment, ref theDocumentTime, ref theDocumentType);

			docInfoForm.DocumentComment = theDocumentComment;
			docInfoForm.DocumentTime = theDocumentTime;
			docInfoForm.DocumentType = theDocumentType;

			docInfoForm.ShowDialog(this);
			if (docInfoForm.DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				theDocumentComment = docInfoForm.DocumentComment;
				theDocumentTime = docInfoForm.DocumentTime;
	
				theDocumentType = docInfoForm.DocumentType;	
				
				int retAntIndex = 0;

				// The controller returns the document's index after the change in retAntIndex.
				// Every row is then refreshed in place from the controller, and if the index
				// moved, the row at the new index is selected; for example, editing row 2 with
				// retAntIndex returned as 0 selects row 0.
				this.dataCntr.SetDocumentInfo(index, theDocumentComment, theDocumentTime, theDocumentType, ref retAntIndex);

				int noRowsPresented = this.listViewScanRep.Items.Count; 
				for (int i = 0; i < noRowsPresented; i++)
				{
					ListViewItem item = listViewScanRep.Items[i];
					// Fill up the received data objects
					this.dataCntr.GetDocumentInfo(i, ref theDocumentComment, ref theDocumentTime, ref theDocumentType);
					if (item != null)
					{
						// SubItems[0] is the item's own text, the type column.
						item.SubItems[0].Text = this.ConvertFromScanIdToScanText(theDocumentType);
						item.SubItems[1].Text = theDocumentTime.ToString();
						item.SubItems[2].Text = theDocumentComment;				
					}

					// Get selcted item selected back, if index changed...
					if (retAntIndex != index)
					{
						if (i == retAntIndex)
							item.Selected = true;
					}
				}
			}
		}


		/// <summary>
		/// Removes the selected document from the controller, rebuilds the list, empties the viewer
		/// and refreshes the status, leaving nothing selected.
		/// </summary>
		private void menuItemFjenDokument_Click(object sender, System.EventArgs e)
		{
			int index = GetDocumentIndexSelected();
			this.dataCntr.RemoveScannedDocument(index);
			ShowScanRepRowsInGridList();
			multiImagelistDisplayControl1.DeleteAllImages();
			ShowImageInfo();
		}

		private void menuItemFjernSide_Click(object sender, System.EventArgs e)
		{

        }

		private void menuItemScannerSetup_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Edits the shared setup controller in a dialog; the options are written to the
				// INI file only on OK.
				ScannerSetup OurScannerSetup = new ScannerSetup(m_ScannerSetupController);
				if (OurScannerSetup.ShowDialog() == DialogResult.OK)
				{
					m_ScannerSetupController.SaveToIniFile(m_ini);
				}

			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.ToString());
			}
		}

		private void MainView_SizeChanged(object sender, System.EventArgs e)
		{
			AutoScaleLastColumn(listViewScanRep);
		}
		/// <summary>
		/// Sizes the last column to fill the client width left after the other columns. Example:
		/// with a client area 983 pixels wide and columns of 120 and 140, the last column gets 723.
		/// </summary>
		private void AutoScaleLastColumn(ListView ListVw)
		{
			if(ListVw != null)
			{
				Rectangle clRectangle = ListVw.ClientRectangle;
				int columnsCount = ListVw.Columns.Count;
				int widthUntilLast = 0;
				for (int i = 0; i < columnsCount - 1; i++)
				{
					widthUntilLast += ListVw.Columns[i].Width;
				}
				ListVw.Columns[columnsCount - 1].Width = clRectangle.Right - (clRectangle.Left + widthUntilLast);

			}
		}

		private void menuItemLisensStatus_Click(object sender, System.EventArgs e)
		{
			// Forces the status dialog to show; the return value is not used here.
			ShowExSpireInfo(true);
		}


		private void Licfile_Error()
		{
			if (!lFileError)
			{
				MessageBox.Show("Kritisk Feil i Lisensieringssystemet: " + LicFile.LastErrorString + " Applikasjonen avsluttes!!!");
				lFileError = true;
				this.Close();
			}
		}

		/// <summary>
		/// Shows the registration status dialog when forced, when fewer than 30 days remain, or
		/// when the license is a demo or expired. It returns false only if that dialog was
		/// cancelled. Example: a license that is not a demo, not expired and has 45 days left shows
		/// nothing at startup and returns true.
		/// </summary>
		private bool ShowExSpireInfo(bool ShowAlways)
		{
			bool sendError = true;

			bool isDemo = LicFile.IsDemo;
			bool isExpired = LicFile.IsExpired;
			bool isClockTurnedBack = LicFile.IsClockTurnedBack;
			SKEXPIREMODE expireMode = LicFile.ExpireMode;
			DateTime expireDateSoft = LicFile.ExpireDateSoft;
			int daysLeft = LicFile.DaysLeft;

            if (ShowAlways || daysLeft < 30 || isDemo || isExpired)
            {
                RegistrationStatus frmRegistrationStatus = new RegistrationStatus("DocumentScan Versjon 2.1", LicFile);
                frmRegistrationStatus.ShowDialog();
                if (frmRegistrationStatus.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                    sendError = false;

            }


            return sendError;
		}

		private void multiImagelistDisplayControl1_SelectedImageIndexChanged(object sender, System.EventArgs e)
		{
			// A page change in the viewer updates the status text and the navigation buttons.
			ShowImageInfo();
		}

		/// <summary>
		/// Rebuilds the page submenu each time the item is highlighted, with one entry per page the
		/// controller reports, labelled from 1, so entry index i is page i. With no document
		/// selected, the existing entries are kept.
		/// </summary>
		private void menuItemFjernSide_Select(object sender, System.EventArgs e)
		{
			int index = GetDocumentIndexSelected();
			if (index < 0)
			{
				return;
			}

			this.menuItemFjernSide.MenuItems.Clear();
			int numberOfScannedpages = this.dataCntr.GetNumberOfPagesForDocument(index);

			for (int i = 0; i < numberOfScannedpages; i++)
			{
				MenuItem item = new MenuItem();
				item.Text = "Side " + (i + 1).ToString();
				this.menuItemFjernSide.MenuItems.Add(i, item);
				item.Click += new System.EventHandler(this.menuItemFjernEnValgtSide_Click);
			}
		}

		private void menuItemFjernEnValgtSide_Click(object sender, EventArgs e)
		{
			if (sender is MenuItem)
			{
				MenuItem mnuItem = (MenuItem)sender;

				int index = GetDocumentIndexSelected();
				if (index < 0)
				{
					return;
				}
				// The entry's Index is its position in the submenu, which is the zero-based page
				// number. The viewer image is deleted only when the controller's removal succeeds,
				// while the message box below is shown in either case.
				bool bOk = this.dataCntr.RemovePageForScannedDocument(index, mnuItem.Index);
				if (bOk == true)
				{
					multiImagelistDisplayControl1.DeleteImage(mnuItem.Index, true);
					ShowImageInfo();
				}

				MessageBox.Show("Sletter index :" + mnuItem.Index.ToString());
			}

		}

	}
}
