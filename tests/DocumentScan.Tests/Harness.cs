using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.OracleClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using ApDataSets;

namespace DocumentScan.Tests
{
	/// <summary>
	/// Runs each test body on one UI thread, as the program runs on its own, and answers the
	/// modal dialogs the body opens, in the order they were queued. A modal dialog that nobody
	/// answers is closed after a few seconds and fails the test.
	/// </summary>
	static class Ui
	{
		static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
		static readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> answers = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
		static readonly Dictionary<Form, DateTime> unanswered = new Dictionary<Form, DateTime>();
		static Exception failure;

		static Ui()
		{
			Thread thread = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
			thread.IsBackground = true;
			thread.SetApartmentState(ApartmentState.STA);
			thread.Start();
		}

		public static void Run(Action body)
		{
			ManualResetEvent done = new ManualResetEvent(false);
			work.Add(() =>
			{
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 50;
				timer.Tick += delegate { AnswerDialogs(); };
				timer.Start();
				try
				{
					body();
					if (answers.Count > 0 && failure == null)
						failure = new Exception(answers.Count + " dialog(s) never shown");
				}
				catch (Exception e)
				{
					failure = failure ?? e;
				}
				timer.Dispose();
				answers.Clear();
				unanswered.Clear();
				foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
					f.Dispose();
				done.Set();
			});
			if (!done.WaitOne(TimeSpan.FromMinutes(2)))
				throw new TimeoutException("the UI thread is stuck");
			Exception error = failure;
			failure = null;
			if (error != null)
				ExceptionDispatchInfo.Capture(error).Throw();
		}

		public static void Answer<T>(Action<T> answer) where T : Form
		{
			answers.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => answer((T)f)));
		}

		/// <summary>
		/// Answers the next message box with result, after handing its text to check.
		/// </summary>
		public static void AnswerMessage(DialogResult result, Action<string> check = null)
		{
			answers.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f.GetType().Name == "MessageBoxForm", f =>
			{
				f.DialogResult = result;
				if (check != null)
					check((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
			}));
		}

		static void AnswerDialogs()
		{
			foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
			{
				if (!f.Visible || !f.Modal)
					continue;
				if (answers.Count > 0 && answers.Peek().Key(f))
				{
					Action<Form> answer = answers.Dequeue().Value;
					// Answered from the dialog's own message loop, not from this timer's tick, so that
					// a message box the answer opens is answered in turn.
					f.BeginInvoke(new MethodInvoker(() =>
					{
						try
						{
							answer(f);
						}
						catch (Exception e)
						{
							failure = failure ?? e;
							f.DialogResult = DialogResult.Cancel;
						}
					}));
					return;
				}
				if (!unanswered.ContainsKey(f))
					unanswered[f] = DateTime.Now;
				else if (DateTime.Now - unanswered[f] > TimeSpan.FromSeconds(5))
				{
					failure = failure ?? new Exception("unexpected dialog: " + f.Text);
					f.DialogResult = DialogResult.Cancel;
				}
			}
		}

		public static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}
	}

	/// <summary>
	/// The database stand-in, for the tests' own patients and for checking what was stored.
	/// </summary>
	static class Db
	{
		public const string Server = "127.0.0.1:13306", User = "appuser", Password = "appuser";

		public static DataTable Query(string sql, params object[] values)
		{
			OracleCommand command = new OracleCommand();
			command.Connection = new OracleConnection();
			command.Connection.ConnectionString = "Data Source=" + Server + ";User ID=" + User + ";Password=" + Password;
			command.CommandText = sql;
			for (int i = 0; i < values.Length; i++)
			{
				OracleParameter parameter = new OracleParameter(":P" + i, OracleType.VarChar, 0, "");
				parameter.Value = values[i] ?? DBNull.Value;
				command.Parameters.Add(parameter);
			}
			DataTable table = new DataTable();
			OracleDataAdapter adapter = new OracleDataAdapter();
			adapter.SelectCommand = command;
			adapter.Fill(table);
			return table;
		}

		/// <summary>
		/// A new patient; the number is returned.
		/// </summary>
		public static int Patient(string etternavn, string fornavn, DateTime born, string adresse = null)
		{
			int id = Convert.ToInt32(Query("SELECT NVL(MAX(PASIENTNR1), 0) + 1 FROM appuser.PASIENT_NR").Rows[0][0]);
			Query("INSERT INTO appuser.PASIENT_NR (PASIENTNR1, ETTERNAVN, FORNAVN, FODSELSDATO, ADRESSE) VALUES (:P0, :P1, :P2, :P3, :P4)",
				id, etternavn, fornavn, born, adresse);
			return id;
		}
	}

	/// <summary>
	/// A MainView set up the way MainView_Load sets it up after its licence check: the INI file,
	/// TWAIN, the data component logged in, and the data controller.
	/// </summary>
	class App
	{
		public readonly MainView View = new MainView();
		public readonly string IniFile = Path.GetTempFileName();
		public readonly IDBCompScanning Dbc;

		/// <param name="iniFile">The INI file of an earlier run; a copy of the shipped one if null.</param>
		public App(string iniFile = null)
		{
			View.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), View, "MainView_Load");
			View.Show();
			if (iniFile != null)
				IniFile = iniFile;
			else
				File.Copy(Path.Combine(Path.GetDirectoryName(typeof(MainView).Assembly.Location), "XYZXYZ.INI"), IniFile, true);
			AMS.Profile.Ini ini = new AMS.Profile.Ini(IniFile);
			Set("m_ini", ini);
			Call("InitializeTwain");
			Dbc = DbCompCreatorScanning.CreateDbComp(DbCompCreatorScanning.DbCompCreatorEnum.ORACLE9);
			Dbc.ServerDescr = ini.GetValue("EYE", "IPAddr", "");
			string error = "";
			if (!Dbc.Login(Dbc.ServerDescr, Db.User, Db.Password, ref error))
				throw new Exception(error);
			Set("dbc", Dbc);
			Set("dataCntr", new DocumentScanDataController(Dbc));
		}

		static FieldInfo Field(string name)
		{
			return typeof(MainView).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
		}

		public T Get<T>(string name)
		{
			return (T)Field(name).GetValue(View);
		}

		public void Set(string name, object value)
		{
			Field(name).SetValue(View, value);
		}

		public object Call(string name, params object[] args)
		{
			return typeof(MainView).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(View, args);
		}

		public void Click(string menuItem)
		{
			Get<MenuItem>(menuItem).PerformClick();
		}

		/// <summary>
		/// Opens a menu: its Popup handler sets what is enabled and checked.
		/// </summary>
		public MenuItem Popup(string menu)
		{
			MenuItem item = Get<MenuItem>(menu);
			typeof(MenuItem).GetMethod("OnPopup", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(item, new object[] { EventArgs.Empty });
			return item;
		}

		public void Toolbar(string button)
		{
			ToolBar bar = Get<ToolBar>("toolBarMainView");
			typeof(ToolBar).GetMethod("OnButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(bar, new object[] { new ToolBarButtonClickEventArgs(Get<ToolBarButton>(button)) });
		}

		public string Status(string panel)
		{
			return Get<StatusBarPanel>(panel).Text;
		}

		public ListView Documents
		{
			get { return Get<ListView>("listViewScanRep"); }
		}

		public Leadtools.WinForms.RasterImageViewer[] Pages
		{
			get { return Viewer.Controls.OfType<Leadtools.WinForms.RasterImageViewer>().ToArray(); }
		}

		public Cyrara.UI.Lead.MultiImagelistDisplayControl Viewer
		{
			get { return Get<Cyrara.UI.Lead.MultiImagelistDisplayControl>("multiImagelistDisplayControl1"); }
		}

		/// <summary>
		/// Chooses the patient through Pasient > Velg Pasient: the surname is searched with Enter
		/// and the patient's row chosen with Enter.
		/// </summary>
		public void ChoosePatient(string etternavn, string fornavn)
		{
			Ui.Answer<VelgPasient>(dialog =>
			{
				TextBox surname = Ui.Find<TextBox>(dialog, "textBoxEtterNavn");
				surname.Text = etternavn;
				surname.Focus();
				PressEnter(dialog, surname);
				ListView list = Ui.Find<ListView>(dialog, "listViewPasienter");
				list.Items.Cast<ListViewItem>().First(i => i.SubItems[1].Text == fornavn).Selected = true;
				list.Focus();
				PressEnter(dialog, list);
			});
			Click("menuItemVelgPasient");
		}

		public static void PressEnter(IMessageFilter dialog, Control target)
		{
			Message m = Message.Create(target.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero);
			dialog.PreFilterMessage(ref m);
		}

		public void SelectDocument(int index)
		{
			Documents.Items[index].Selected = true;
		}

		/// <summary>
		/// A new patient of its own, chosen in the program.
		/// </summary>
		public static App WithPatient()
		{
			App app = new App();
			app.Surname = "T" + Guid.NewGuid().ToString("N").Substring(0, 12).ToUpper();
			app.PatientId = Db.Patient(app.Surname, "KARI", new DateTime(1970, 5, 17), "Storgata 1");
			app.ChoosePatient(app.Surname, "KARI");
			return app;
		}

		public string Surname;
		public int PatientId;

		/// <summary>
		/// Dokumenter > Nytt Dokument, filled in and confirmed.
		/// </summary>
		public void NewDocument(string comment, DateTime time, int type)
		{
			Ui.Answer<DokumentInfo>(dialog =>
			{
				Ui.Find<TextBox>(dialog, "textBoxDocComment").Text = comment;
				Ui.Find<DateTimePicker>(dialog, "dateTimePickerScanDate").Value = time;
				Ui.Find<ComboBox>(dialog, "comboBoxDokumetType").SelectedIndex = type;
				Ui.Find<Button>(dialog, "buttonOK").PerformClick();
			});
			Click("menuItemNyttDokument");
		}

		/// <summary>
		/// Selects the scanner and scans one page for each width into the selected document.
		/// </summary>
		public void Scan(params int[] widths)
		{
			ScannerPages(widths);
			Click("menuTwainSelectSource");
			Click("menuItemNewPage");
		}

		/// <summary>
		/// Writes one white page for each width into a new folder and points the scanner
		/// stand-in at it.
		/// </summary>
		public static string ScannerPages(params int[] widths)
		{
			string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			for (int i = 0; i < widths.Length; i++)
			{
				using (Bitmap page = new Bitmap(widths[i], 300))
				{
					using (Graphics g = Graphics.FromImage(page))
						g.Clear(Color.White);
					page.Save(Path.Combine(folder, "side" + i + ".png"));
				}
			}
			Environment.SetEnvironmentVariable("SCANNER_PAGES", folder);
			return folder;
		}

		/// <summary>
		/// A two-page TIFF file with white 8-bit grey pages of the given widths, written by hand
		/// since System.Drawing under Mono can't add pages to a TIFF.
		/// </summary>
		public static string TwoPageTiff(int first, int second)
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".tif");
			using (BinaryWriter tiff = new BinaryWriter(File.Create(file)))
			{
				tiff.Write(new byte[] { 0x49, 0x49, 42, 0 });
				tiff.Write(8);
				int[] widths = { first, second };
				for (int page = 0; page < 2; page++)
				{
					int pixels = (int)tiff.BaseStream.Position + 2 + 9 * 12 + 4;
					int next = page == 0 ? pixels + widths[page] * 300 : 0;
					int[,] entries = { { 256, 4, widths[page] }, { 257, 4, 300 }, { 258, 3, 8 }, { 259, 3, 1 }, { 262, 3, 1 },
						{ 273, 4, pixels }, { 277, 3, 1 }, { 278, 4, 300 }, { 279, 4, widths[page] * 300 } };
					tiff.Write((short)9);
					for (int e = 0; e < 9; e++)
					{
						tiff.Write((short)entries[e, 0]);
						tiff.Write((short)entries[e, 1]);
						tiff.Write(1);
						tiff.Write(entries[e, 2]);
					}
					tiff.Write(next);
					tiff.Write(Enumerable.Repeat((byte)255, widths[page] * 300).ToArray());
				}
			}
			return file;
		}

		/// <summary>
		/// The widths of the pages the viewer shows, in order.
		/// </summary>
		public int[] ShownWidths()
		{
			return Pages.Select(page => page.Image.Width).ToArray();
		}
	}
}
