/*
 * Exercises the scanning application end to end through its real windows and database, with each
 * test running its UI work inside Ui.Run. A test first seeds patients or documents through Db or
 * App helpers. It then registers answers for any dialog or message box before the click that opens
 * it, so the handler is ready to fill in, read and close that window. Finally it asserts on list
 * rows, menu states, status panels or controller state.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DocumentScan.Tests
{
	/// <summary>
	/// The rules and error paths the jobs rest on: the patient search, the order of the
	/// documents, what the Dokumenter menu allows, and what happens when saving or scanning fails.
	/// </summary>
	public class RuleTests
	{
		[Fact]
		public void PatientSearchFindsThePrefixSortedAndShowsAMissingAddressAsEmpty()
		{
			Ui.Run(() =>
			{
				// The random prefix keeps patients left by earlier runs from matching the search.
				string family = "S" + Guid.NewGuid().ToString("N").Substring(0, 8).ToUpper();
				Db.Patient(family + "B", "ANNE", new DateTime(1980, 1, 1), "Vei 2");
				Db.Patient(family + "A", "PER", new DateTime(1990, 1, 1), "Vei 1");
				Db.Patient(family + "A", "PER", new DateTime(1985, 1, 1));
				// This surname only contains the prefix and does not start with it, so a prefix
				// search must leave it out.
				Db.Patient("X" + family, "OLA", new DateTime(1980, 1, 1), "Vei 3");
				App app = new App();
				string[][] rows = null;
				Ui.Answer<VelgPasient>(dialog =>
				{
					TextBox surname = Ui.Find<TextBox>(dialog, "textBoxEtterNavn");
					// Lower case and surrounding spaces test that the search trims and ignores
					// case.
					surname.Text = " " + family.ToLower() + " ";
					surname.Focus();
					App.PressEnter(dialog, surname);
					rows = Ui.Find<ListView>(dialog, "listViewPasienter").Items.Cast<ListViewItem>()
						.Select(i => new[] { i.Text, i.SubItems[2].Text, i.SubItems[3].Text }).ToArray();
					dialog.Close();
				});
				app.Click("menuItemVelgPasient");
				// The two equal names come out with 1985 before 1990, so equal names are ordered
				// by birth date.
				Assert.Equal(new[] { family + "A", family + "A", family + "B" }, rows.Select(r => r[0]).ToArray());
				Assert.Equal(new DateTime(1985, 1, 1).ToShortDateString(), rows[0][1]);
				// The 1985 patient was seeded without an address, and that shows as an empty cell.
				Assert.Equal("", rows[0][2]);
				Assert.Equal("Vei 1", rows[1][2]);
				// The dialog was closed without a choice, so no patient is selected.
				Assert.Equal("Pasient ikke valgt", app.Status("statusBarPanelPasientNavn"));
			});
		}

		[Fact]
		public void DocumentsOfTheSameDateKeepTheOrderTheyWereMadeIn()
		{
			Ui.Run(() =>
			{
				App app = App.WithPatient();
				DateTime time = new DateTime(2023, 6, 1);
				app.NewDocument("Første", time, 0);
				app.NewDocument("Andre", time, 0);
				// The older document is added last yet is expected first, while the two same-date
				// documents keep their creation order.
				app.NewDocument("Eldre", time.AddDays(-1), 0);
				app.Click("menuItemLagreSkanning");
				// Choosing the patient again after saving makes the list show what was stored.
				app.ChoosePatient(app.Surname, "KARI");
				Assert.Equal(new[] { "Eldre", "Første", "Andre" }, app.Documents.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToArray());
			});
		}

		[Fact]
		public void DokumenterMenuFollowsThePatientTheSelectedDocumentAndTheScanner()
		{
			Ui.Run(() =>
			{
				App app = new App();
				string[] items = { "menuItemNyttDokument", "menuItemLagreSkanning", "menuItemNewPage", "menuItemEndreDokument", "menuItemFjenDokument", "menuItemFjernSide" };
				Func<bool[]> enabled = () => { app.Popup("menuItemDokumenter"); return items.Select(i => app.Get<MenuItem>(i).Enabled).ToArray(); };
				Assert.Equal(new[] { false, false, false, false, false, false }, enabled());
				string surname = "T" + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper();
				Db.Patient(surname, "KARI", new DateTime(1970, 5, 17));
				app.ChoosePatient(surname, "KARI");
				app.NewDocument("", DateTime.Now, 0);
				// With a patient chosen, creating and saving are enabled, while editing, removing
				// and page actions wait for a selected document.
				Assert.Equal(new[] { true, true, false, false, false, false }, enabled());
				app.SelectDocument(0);
				Assert.Equal(new[] { true, true, false, true, true, true }, enabled());
				// Adding a page is enabled only after a scanner source has been chosen.
				App.ScannerPages(100);
				app.Click("menuTwainSelectSource");
				Assert.Equal(new[] { true, true, true, true, true, true }, enabled());
			});
		}

		[Fact]
		public void AFailedSaveShowsTheServerMessageAndKeepsTheChanges()
		{
			Ui.Run(() =>
			{
				App app = App.WithPatient();
				app.NewDocument("Dobbel", DateTime.Now, 0);
				int next = Convert.ToInt32(Db.Query("SELECT appuser.SEQ_SCANREP.NEXTVAL FROM DUAL").Rows[0][0]);
				// The inserted SCANREP row uses an id taken from the sequence, and the save is
				// expected to collide with it as a duplicate.
				Db.Query("INSERT INTO appuser.SCANREP (SCANREPID, PASIENTNR, SCANDATO) VALUES (:P0, :P1, :P2)", next - 1, app.PatientId, DateTime.Now);
				string message = null;
				Ui.AnswerMessage(DialogResult.OK, text => message = text);
				app.Click("menuItemLagreSkanning");
				Assert.Contains("Duplicate", message);
				// The failed save must leave the unsaved changes pending.
				Assert.True(app.Get<DocumentScanDataController>("dataCntr").HasChanges());
			});
		}

		[Fact]
		public void ScannerWithoutItsFolderShowsTheErrorAndClosesTheWindow()
		{
			Ui.Run(() =>
			{
				App app = new App();
				// With SCANNER_PAGES unset, choosing a source must report the variable and close
				// the main window.
				Environment.SetEnvironmentVariable("SCANNER_PAGES", null);
				string message = null;
				Ui.AnswerMessage(DialogResult.OK, text => message = text);
				app.Click("menuTwainSelectSource");
				Assert.Contains("SCANNER_PAGES", message);
				Assert.True(app.View.IsDisposed);
			});
		}

		[Fact]
		public void CancellingTheScannersOwnDialogScansNoPage()
		{
			Ui.Run(() =>
			{
				App app = App.WithPatient();
				app.NewDocument("", DateTime.Now, 0);
				app.SelectDocument(0);
				// This turns on the scanner's own dialog, which the next line cancels, so no page
				// arrives.
				app.Get<ScannerSetupController>("m_ScannerSetupController").m_ShowTwainDialog = true;
				Ui.Answer<Form>(dialog => ((Button)dialog.CancelButton).PerformClick());
				app.Scan(100);
				Assert.Equal(0, app.Viewer.ImageCount);
				Assert.Equal("Ingen innskannede sider", app.Status("statusBarPanelSide"));
			});
		}
	}
}
