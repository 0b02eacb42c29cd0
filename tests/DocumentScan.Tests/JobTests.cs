/*
 * Exercises the program end to end through its own windows. Each test clicks the main view's menu
 * items and toolbar buttons by their field names, fills in the dialogs this opens, and checks what
 * the list, viewer and status bar show. Many tests also check the rows saved in the appuser
 * tables, tying each user action to its stored result. Dates, widths, comments and document types
 * set in a test are read back unchanged, so each assertion follows directly from the values chosen
 * above it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Leadtools;
using Leadtools.Codecs;
using Xunit;

namespace DocumentScan.Tests
{
	/// <summary>
	/// One test for each job of the program, driven through MainView's menus, toolbar and
	/// dialogs as a user drives them.
	/// </summary>
	public class JobTests
	{
		[Fact]
		public void StartShowsLicenceDialogAndAvbrytEndsTheProgram()
		{
			Ui.Run(() =>
			{
				// Starts true, so the assertion below fails unless the RegistrationStatus handler
				// ran and saw buttonOK disabled.
				bool okEnabled = true;
				Ui.Answer<RegistrationStatus>(dialog =>
				{
					okEnabled = Ui.Find<Button>(dialog, "buttonOK").Enabled;
					Ui.Find<Button>(dialog, "buttonAvbryt").PerformClick();
				});
				// Application.Run returns once the main window has closed; no login is asked for.
				typeof(MainView).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
				Assert.False(okEnabled);
			});
		}

		[Fact]
		public void LicenceStatusShowsTheExpiredLicence()
		{
			Ui.Run(() =>
			{
				App app = new App();
				// Stays null, and the Contains checks fail, if the licence dialog never opened.
				string status = null;
				Ui.Answer<RegistrationStatus>(dialog =>
				{
					status = Ui.Find<Label>(dialog, "labelStatus").Text;
					Assert.False(Ui.Find<Button>(dialog, "buttonOK").Enabled);
					Ui.Find<Button>(dialog, "buttonAvbryt").PerformClick();
				});
				app.Click("menuItemLisensStatus");
				Assert.Contains("Utløpt: Ja", status);
				Assert.Contains("Dager igjen: 0", status);
				Assert.Contains("DocumentScan_priv.lf", status);
			});
		}

		[Fact]
		public void LoginKeepsTheDialogOpenOnAWrongPasswordAndGoesOnWithTheRightOne()
		{
			Ui.Run(() =>
			{
				App app = new App();
				// A separate ORACLE9 component aimed at the same server as the app's, so the login
				// result can be read from dbc.UserName afterwards.
				ApDataSets.IDBCompScanning dbc = DbCompCreatorScanning.CreateDbComp(DbCompCreatorScanning.DbCompCreatorEnum.ORACLE9);
				dbc.ServerDescr = app.Dbc.ServerDescr;
				LoginDialog login = new LoginDialog(dbc, dbc);
				Ui.Answer<LoginDialog>(dialog =>
				{
					Ui.Find<TextBox>(dialog, "textBoxBrukerNavn").Text = Db.User;
					Ui.Find<TextBox>(dialog, "textBoxPassord").Text = "feil";
					Ui.Find<Button>(dialog, "buttonOK").PerformClick();
					// After a wrong password the dialog must still be open and show the server's
					// 'Access denied' text in labelFeil; only the second click, with the right
					// password, may close it with OK.
					Assert.True(dialog.Visible);
					Assert.Contains("Access denied", Ui.Find<Label>(dialog, "labelFeil").Text);
					Ui.Find<TextBox>(dialog, "textBoxPassord").Text = Db.Password;
					Ui.Find<Button>(dialog, "buttonOK").PerformClick();
				});
				Assert.Equal(DialogResult.OK, login.ShowDialog(app.View));
				Assert.Equal(Db.User, dbc.UserName);
			});
		}

		[Fact]
		public void ChoosingAPatientShowsTheNameAndTheDocuments()
		{
			Ui.Run(() =>
			{
				App app = App.WithPatient();
				app.NewDocument("Fra sykehuset", new DateTime(2024, 3, 1), 1);
				app.Click("menuItemLagreSkanning");
				// A second patient OLA with the same surname gets its own SCANREP row, so KARI's
				// list below must hold only her one document and not OLA's.
				int other = Db.Patient(app.Surname, "OLA", new DateTime(1971, 1, 1));
				Db.Query("INSERT INTO appuser.SCANREP (SCANREPID, PASIENTNR, SCANDATO, DOKTYPE) VALUES (:P0, :P1, :P2, 0)", -other, other, new DateTime(2024, 3, 1));
				App again = new App();
				// A fresh App reads KARI back from the database; document type 1 shows as
				// 'Epikrise' and the comment sits in the third column.
				again.ChoosePatient(app.Surname, "KARI");
				Assert.Equal("KARI " + app.Surname, again.Status("statusBarPanelPasientNavn"));
				Assert.Equal("Epikrise", Assert.Single(again.Documents.Items.Cast<ListViewItem>()).Text);
				Assert.Equal("Fra sykehuset", again.Documents.Items[0].SubItems[2].Text);
				// A failed search leaves the earlier list to choose from, and the next search works.
				Ui.Answer<VelgPasient>(dialog =>
				{
					TextBox surname = Ui.Find<TextBox>(dialog, "textBoxEtterNavn");
					surname.Text = app.Surname;
					surname.Focus();
					App.PressEnter(dialog, surname);
					// Renaming PASIENT_NR makes the second search fail; the finally puts the table
					// back even if the search throws, so later tests still find it.
					Db.Query("ALTER TABLE appuser.PASIENT_NR RENAME TO appuser.PASIENT_NR_BORTE");
					Ui.AnswerMessage(DialogResult.OK);
					try
					{
						App.PressEnter(dialog, surname);
					}
					finally
					{
						Db.Query("ALTER TABLE appuser.PASIENT_NR_BORTE RENAME TO appuser.PASIENT_NR");
					}
					// The list still holds the first search's rows, so OLA can be chosen after the
					// failure.
					ListView list = Ui.Find<ListView>(dialog, "listViewPasienter");
					list.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == "OLA").Selected = true;
					list.Focus();
					App.PressEnter(dialog, list);
				});
				again.Click("menuItemVelgPasient");
				Assert.Equal("OLA " + app.Surname, again.Status("statusBarPanelPasientNavn"));
				// Choosing KARI again after OLA shows the patient can be switched back and forth.
				again.ChoosePatient(app.Surname, "KARI");
				Assert.Equal("KARI " + app.Surname, again.Status("statusBarPanelPasientNavn"));
			});
		}

		[Fact]
		public void NewDocumentIsListedWithTypeDateAndComment()
		{
			Ui.Run(() =>
			{
				App app = App.WithPatient();
				DateTime time = new DateTime(2024, 5, 2, 10, 30, 0);
				Ui.Answer<DokumentInfo>(dialog =>
				{
					Ui.Find<TextBox>(dialog, "textBoxDocComment").Text = "Henvisning fra lege";
					Ui.Find<DateTimePicker>(dialog, "dateTimePickerScanDate").Value = time;
					// Type index 3 shows as 'Henvisning' in the first column, followed by the date
					// in the current culture's ToString format and then the comment.
					Ui.Find<ComboBox>(dialog, "comboBoxDokumetType").SelectedIndex = 3;
					Ui.Find<Button>(dialog, "buttonOK").PerformClick();
				});
				app.Toolbar("toolbarBtnNewScanRep");
				ListViewItem item = app.Documents.Items[0];
				Assert.Equal(new[] { "Henvisning", time.ToString(), "Henvisning fra lege" },
					item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());
				app.Click("menuItemLagreSkanning");
				// The saved row's USERID must equal the USER_ID that SYS.ALL_USERS gives for
				// APPUSER.
				Assert.Equal(Db.Query("SELECT USER_ID FROM SYS.ALL_USERS WHERE USERNAME = 'APPUSER'").Rows[0][0].ToString(),
					Db.Query("SELECT USERID FROM appuser.SCANREP WHERE PASIENTNR = :P0", app.PatientId).Rows[0][0].ToString());
			});
		}

		[Fact]
		public void EditingTheDateMovesTheDocumentAndSelectsIt()
		{
			Ui.Run(() =>
			{
				App app = App.WithPatient();
				app.NewDocument("Eldst", new DateTime(2020, 1, 1), 0);
				app.NewDocument("Nyest", new DateTime(2021, 1, 1), 0);
				// Before the edit the list is in date order, Eldst (2020) at index 0 and Nyest
				// (2021) at 1; moving Eldst to 2022 must put it at index 1 and carry the selection
				// there with it.
				app.SelectDocument(0);
				Ui.Answer<DokumentInfo>(dialog =>
				{
					Ui.Find<DateTimePicker>(dialog, "dateTimePickerScanDate").Value = new DateTime(2022, 1, 1);
					Ui.Find<Button>(dialog, "buttonOK").PerformClick();
				});
				app.Click("menuItemEndreDokument");
				Assert.Equal(new[] { "Nyest", "Eldst" }, app.Documents.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToArray());
				Assert.Equal(new[] { 1 }, app.Documents.SelectedIndices.Cast<int>().ToArray());
				Assert.Equal(new DateTime(2022, 1, 1).ToString(), app.Documents.Items[1].SubItems[1].Text);
			});
		}

		[Fact]
		public void RemovingADocumentRemovesItsPagesFromTheDatabase()
		{
			Ui.Run(() =>
			{
				App app = App.WithPatient();
				app.NewDocument("Fjernes", new DateTime(2023, 1, 1), 2);
				app.SelectDocument(0);
				app.Scan(200, 210);
				app.Click("menuItemLagreSkanning");
				// Two scanned pages give two SCANIMAGE rows; after removing the document and
				// saving, neither its SCANREP row nor its page rows may remain.
				Assert.Equal(2, Db.Query("SELECT * FROM appuser.SCANIMAGE WHERE PASIENTNR = :P0", app.PatientId).Rows.Count);
				app.SelectDocument(0);
				app.Click("menuItemFjenDokument");
				Assert.Empty(app.Documents.Items);
				app.Click("menuItemLagreSkanning");
				Assert.Equal(0, Db.Query("SELECT * FROM appuser.SCANREP WHERE PASIENTNR = :P0", app.PatientId).Rows.Count);
				Assert.Equal(0, Db.Query("SELECT * FROM appuser.SCANIMAGE WHERE PASIENTNR = :P0", app.PatientId).Rows.Count);
			});
		}

		[Fact]
		public void SelectingTheScannerEnablesScanningIntoTheSelectedDocument()
		{
			Ui.Run(() =>
			{
				App app = App.WithPatient();
				app.NewDocument("", DateTime.Now, 0);
				app.SelectDocument(0);
				// Scanning a new page stays disabled until a scanner has been chosen, even with a
				// document selected.
				Assert.False(app.Get<ToolBarButton>("toolbarBtnScanNewPage").Enabled);
				App.ScannerPages(100);
				app.Toolbar("toolbarBtnSelectScanner");
				Assert.Equal("Skanner er valgt", app.Status("statusBarPanelValgtSkanner"));
				Assert.True(app.Get<ToolBarButton>("toolbarBtnScanNewPage").Enabled);
			});
		}

		[Fact]
		public void ScannerSetupIsSavedToTheIniFileAndUsedForTheNextScan()
		{
			Ui.Run(() =>
			{
				App app = App.WithPatient();
				Ui.Answer<ScannerSetup>(dialog =>
				{
					Ui.Find<RadioButton>(dialog, "radioGraa").Checked = true;
					Ui.Find<Button>(dialog, "buttonOK").PerformClick();
				});
				app.Click("menuItemScannerSetup");
				// Checking radioGraa must store 8 under SKANNER/Fargedybde, yield 8-bit scanned
				// pages, and be read back as m_BitsPerPixel by an App started from the same ini
				// file.
				Assert.Equal(8, new AMS.Profile.Ini(app.IniFile).GetValue("SKANNER", "Fargedybde", 0));
				app.NewDocument("", DateTime.Now, 0);
				app.SelectDocument(0);
				app.Scan(120);
				Assert.Equal(8, app.Pages[0].Image.BitsPerPixel);
				App restarted = new App(app.IniFile);
				Assert.Equal(8, restarted.Get<ScannerSetupController>("m_ScannerSetupController").m_BitsPerPixel);
			});
		}

		[Fact]
		public void ScannedPagesAreStoredAsLzwTiffAndShown()
		{
			Ui.Run(() =>
			{
				App app = App.WithPatient();
				app.NewDocument("", DateTime.Now, 0);
				app.SelectDocument(0);
				App.ScannerPages(150, 160, 170);
				app.Toolbar("toolbarBtnSelectScanner");
				app.Toolbar("toolbarBtnScanNewPage");
				// One click on toolbarBtnScanNewPage brings in all three pages, in the order 150,
				// 160, 170.
				Assert.Equal(new[] { 150, 160, 170 }, app.ShownWidths());
				Assert.Equal("Totalt 3 sider", app.Status("statusBarPanelSide"));
				app.Click("menuItemLagreSkanning");
				DataTable pages = Db.Query("SELECT IMAGE FROM appuser.SCANIMAGE WHERE PASIENTNR = :P0 ORDER BY SIDENR", app.PatientId);
				// Rows[2] is the third page by SIDENR, the 170 px one, and it must load back at 1
				// bit per pixel.
				byte[] tiff = (byte[])pages.Rows[2][0];
				Assert.Equal(5, new Bitmap(new MemoryStream(tiff)).GetPropertyItem(0x103).Value[0]);
				RasterImage image = new RasterCodecs().Load(new MemoryStream(tiff));
				Assert.Equal(170, image.Width);
				Assert.Equal(1, image.BitsPerPixel);
			});
		}

		[Fact]
		public void SelectingADocumentShowsItsPages()
		{
			Ui.Run(() =>
			{
				App app = App.WithPatient();
				app.NewDocument("A", new DateTime(2020, 1, 1), 0);
				app.NewDocument("B", new DateTime(2021, 1, 1), 0);
				app.SelectDocument(1);
				app.Scan(100, 110);
				app.SelectDocument(0);
				Assert.Equal("Ingen innskannede sider", app.Status("statusBarPanelSide"));
				app.SelectDocument(1);
				Assert.Equal(new[] { 100, 110 }, app.ShownWidths());
				Assert.Equal("Totalt 2 sider", app.Status("statusBarPanelSide"));
			});
		}

		[Fact]
		public void PageNavigationMovesTheSelectionAndEnablesTheMenuAndToolbar()
		{
			Ui.Run(() =>
			{
				App app = App.WithPatient();
				app.NewDocument("", DateTime.Now, 0);
				app.SelectDocument(0);
				app.Scan(100, 110, 120);
				Assert.Equal(9, app.Get<ImageList>("imageListToolbar").Images.Count);
				app.Click("menuViewFirst");
				// menuViewFirst selects index 0 and Next moves to 1; on the last page (index 2)
				// only First and Previous stay enabled and the Last button turns off, and Previous
				// then brings back index 1 and re-enables Last.
				Assert.Equal(0, app.Viewer.SelectedImageIndex);
				app.Toolbar("toolbarBtnNextPage");
				Assert.Equal(1, app.Viewer.SelectedImageIndex);
				app.Click("menuViewLast");
				app.Popup("menuView");
				Assert.Equal(new[] { true, true, false, false }, new[] { "menuViewFirst", "menuViewPrevious", "menuViewNext", "menuViewLast" }.Select(m => app.Get<MenuItem>(m).Enabled).ToArray());
				Assert.False(app.Get<ToolBarButton>("toolbarBtnLastPage").Enabled);
				app.Toolbar("toolbarBtnPreviousPage");
				Assert.Equal(1, app.Viewer.SelectedImageIndex);
				Assert.True(app.Get<ToolBarButton>("toolbarBtnLastPage").Enabled);
			});
		}

		[Fact]
		public void ZoomAndDisplayModeChangeTheLayoutAndTheCheckedMode()
		{
			Ui.Run(() =>
			{
				App app = App.WithPatient();
				app.NewDocument("", DateTime.Now, 0);
				app.SelectDocument(0);
				app.Scan(100);
				Control page = app.Pages[0];
				// The 100 px page grows to 204 on zoom in, and the second item of the context
				// menu's Zoom submenu brings it to 104; Stretch then matches the viewer's client
				// width and disables menuItemZoom, and going back to Normal restores 104, so the
				// zoom level outlives the mode changes.
				app.Click("menuItemZoomIn");
				Assert.Equal(204, page.Width);
				app.Viewer.ContextMenuStrip.Items.Cast<ToolStripMenuItem>().First(i => i.Text == "Zoom").DropDownItems[1].PerformClick();
				Assert.Equal(104, page.Width);
				app.Click("menuItemModeStretch");
				app.Popup("menuView");
				Assert.True(app.Get<MenuItem>("menuItemModeStretch").Checked);
				Assert.False(app.Get<MenuItem>("menuItemZoom").Enabled);
				Assert.Equal(app.Viewer.ClientSize.Width, page.Width);
				app.Click("menuItemModeFit");
				app.Popup("menuView");
				Assert.True(app.Get<MenuItem>("menuItemModeFit").Checked);
				app.Click("menuItemModeNormal");
				app.Popup("menuView");
				Assert.True(app.Get<MenuItem>("menuItemModeNormal").Checked);
				Assert.Equal(104, page.Width);
			});
		}

		[Fact]
		public void RemovingPageTwoKeepsPagesOneAndThreeInOrder()
		{
			Ui.Run(() =>
			{
				App app = App.WithPatient();
				app.NewDocument("", DateTime.Now, 0);
				app.SelectDocument(0);
				app.Scan(100, 110, 120);
				MenuItem remove = app.Get<MenuItem>("menuItemFjernSide");
				// Page 2 (110 px) goes, leaving 100 and 120; on save the pages are renumbered so
				// SIDENR runs 1, 2, and SIDENR 2 holds the former page 3, 120 px wide.
				remove.PerformSelect();
				Ui.AnswerMessage(DialogResult.OK);
				remove.MenuItems.Cast<MenuItem>().First(i => i.Text == "Side 2").PerformClick();
				Assert.Equal(new[] { 100, 120 }, app.ShownWidths());
				app.Click("menuItemLagreSkanning");
				DataTable pages = Db.Query("SELECT SIDENR, IMAGE FROM appuser.SCANIMAGE WHERE PASIENTNR = :P0 ORDER BY SIDENR", app.PatientId);
				Assert.Equal(new[] { 1, 2 }, pages.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r[0])).ToArray());
				Assert.Equal(120, new RasterCodecs().Load(new MemoryStream((byte[])pages.Rows[1][1])).Width);
			});
		}

		[Fact]
		public void SavedChangesAreThereWhenThePatientIsReadAgain()
		{
			Ui.Run(() =>
			{
				App app = App.WithPatient();
				app.NewDocument("Lagret", new DateTime(2022, 2, 2), 5);
				app.SelectDocument(0);
				app.Scan(100, 110);
				app.Toolbar("toolbarBtnSaveChanges");
				// Saving turns the save button off; choosing the same patient again reloads the
				// document from the database, with type 5 shown as 'Journal' and both pages back.
				Assert.False(app.Get<ToolBarButton>("toolbarBtnSaveChanges").Enabled);
				app.ChoosePatient(app.Surname, "KARI");
				Assert.Equal("Journal", app.Documents.Items[0].Text);
				app.SelectDocument(0);
				Assert.Equal(new[] { 100, 110 }, app.ShownWidths());
			});
		}

		[Fact]
		public void UnsavedChangesAreOfferedForSavingBeforeAnotherPatientAndBeforeClosing()
		{
			Ui.Run(() =>
			{
				App app = App.WithPatient();
				app.NewDocument("Ja", DateTime.Now, 0);
				// Yes to the save question before switching patient keeps 'Ja'; No before closing
				// drops 'Nei', so only 'Ja' is in SCANREP afterwards.
				Ui.AnswerMessage(DialogResult.Yes, text => Assert.Equal("Vil du lagre endringene ?", text));
				app.ChoosePatient(app.Surname, "KARI");
				app.NewDocument("Nei", DateTime.Now, 0);
				Ui.AnswerMessage(DialogResult.No);
				app.View.Close();
				Assert.Equal(new[] { "Ja" }, Db.Query("SELECT KOMMENTAR FROM appuser.SCANREP WHERE PASIENTNR = :P0", app.PatientId)
					.Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray());
			});
		}

		[Fact]
		public void PrintPreviewHasEachPageWithItsOwnFooter()
		{
			Ui.Run(() =>
			{
				App app = App.WithPatient();
				// With no page there is nothing to print, and no preview is shown.
				app.Viewer.ContextMenuStrip.Items.Cast<ToolStripMenuItem>().First(i => i.Text == "Print").PerformClick();
				app.NewDocument("", DateTime.Now, 0);
				app.SelectDocument(0);
				app.Scan(100, 100, 100);
				PreviewPageInfo[] printed = null;
				Ui.Answer<PrintPreviewDialog>(dialog =>
				{
					// The document is printed into a PreviewPrintController so the rendered pages
					// can be taken as images and checked.
					PreviewPrintController controller = new PreviewPrintController();
					dialog.Document.PrintController = controller;
					dialog.Document.Print();
					printed = controller.GetPreviewPageInfo();
					dialog.Close();
				});
				app.Viewer.ContextMenuStrip.Items.Cast<ToolStripMenuItem>().First(i => i.Text == "Print").PerformClick();
				// The pages are alike but for their footers, in the bottom left corner.
				Func<PreviewPageInfo, string> footer = page =>
				{
					Bitmap image = (Bitmap)page.Image;
					return string.Concat(Enumerable.Range(0, 300 * 80).Select(i => image.GetPixel(i % 300, image.Height - 80 + i / 300).R < 128 ? '#' : '.'));
				};
				// The three scanned pages are identical, so three different non-blank footers mean
				// each printed page drew a footer of its own.
				Assert.Equal(3, printed.Select(footer).Where(f => f.Contains('#')).Distinct().Count());
			});
		}

		[Fact]
		public void ImageFilesLoadIntoTheViewer()
		{
			Ui.Run(() =>
			{
				App app = new App();
				string tiff = App.TwoPageTiff(100, 140);
				// AddImage with true adds one page of the two-page file, while each
				// AddMultiPageImage, from path or bytes, adds both, giving widths 100, 100, 140,
				// 100, 140.
				app.Viewer.AddImage(tiff, true);
				app.Viewer.AddMultiPageImage(tiff);
				app.Viewer.AddMultiPageImage(File.ReadAllBytes(tiff));
				Assert.Equal(new[] { 100, 100, 140, 100, 140 }, app.ShownWidths());
				app.Viewer.FitWidth();
				// After FitWidth the last page, Pages[4], is as wide as the viewer's client area.
				Assert.Equal(app.Viewer.ClientSize.Width, app.Pages[4].Width);
			});
		}

		[Fact]
		public void ExitSavesOnRequestAndShutsDown()
		{
			Ui.Run(() =>
			{
				App app = App.WithPatient();
				app.NewDocument("Avslutt", DateTime.Now, 0);
				Ui.AnswerMessage(DialogResult.Yes);
				app.Click("menuFileExit");
				// Answering Yes on exit saves the new document before the view is disposed.
				Assert.True(app.View.IsDisposed);
				Assert.Equal(1, Db.Query("SELECT * FROM appuser.SCANREP WHERE PASIENTNR = :P0", app.PatientId).Rows.Count);
			});
		}
	}
}
