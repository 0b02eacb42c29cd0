// Stand-in for the LEADTOOLS imaging SDK TWAIN support (namespace Leadtools.Twain). This is not the
// real product and talks to no scanner: its "scanner" is a folder of image files named by the
// environment variable SCANNER_PAGES.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Leadtools.Codecs;

namespace Leadtools.Twain
{
	[Flags]
	public enum TwainUserInterfaceFlags
	{
		None = 0,
		Show = 1,
		Modal = 2
	}

	public delegate void TwainAcquirePageEventHandler(object sender, TwainAcquirePageEventArgs e);

	public class TwainAcquirePageEventArgs : EventArgs
	{
		private readonly RasterImage image;

		internal TwainAcquirePageEventArgs(RasterImage image)
		{
			this.image = image;
		}

		public RasterImage Image
		{
			get { return image; }
		}
	}

	/// <summary>
	/// A scanner that "scans" the pages of the image files (*.tif, *.tiff, *.png, *.bmp, *.jpg) in
	/// the folder named by SCANNER_PAGES, in ordinal file name order.
	/// </summary>
	public class TwainSession
	{
		private const string FolderVariable = "SCANNER_PAGES";

		private static readonly string[] Extensions = { ".tif", ".tiff", ".png", ".bmp", ".jpg" };

		private Control owner;

		public TwainSession()
		{
			Resolution = 200;
			BitsPerPixel = 24;
		}

		/// <summary>Resolution in dots per inch given to each acquired page.</summary>
		public int Resolution { get; set; }

		/// <summary>1 (black and white), 8 (grey) or 24 (colour): the depth each page is delivered in.</summary>
		public int BitsPerPixel { get; set; }

		public event TwainAcquirePageEventHandler AcquirePage;

		public static bool IsAvailable(Control owner)
		{
			return true;
		}

		public void Startup(Control owner, string manufacturer, string productFamily, string version, string application)
		{
			this.owner = owner;
		}

		public void Shutdown()
		{
			owner = null;
		}

		/// <summary>Checks that the scanner folder exists.</summary>
		public void SelectSource()
		{
			ScannerFolder();
		}

		/// <summary>
		/// Raises AcquirePage once for every page of every image file in the scanner folder. With
		/// Show it first asks, and delivers nothing if the user cancels.
		/// </summary>
		public void Acquire(TwainUserInterfaceFlags flags)
		{
			string folder = ScannerFolder();
			if ((flags & TwainUserInterfaceFlags.Show) != 0 && !AskToScan(folder))
				return;

			List<string> files = new List<string>();
			foreach (string file in Directory.GetFiles(folder))
			{
				if (Array.IndexOf(Extensions, Path.GetExtension(file).ToLowerInvariant()) >= 0)
					files.Add(file);
			}
			files.Sort((a, b) => string.CompareOrdinal(Path.GetFileName(a), Path.GetFileName(b)));

			using (RasterCodecs codecs = new RasterCodecs())
			{
				foreach (string file in files)
				{
					RasterImage image = codecs.Load(file, BitsPerPixel, CodecsLoadByteOrder.BgrOrGray, 1, -1);
					foreach (Bitmap page in image.Pages)
					{
						page.SetResolution(Resolution, Resolution);
						if (AcquirePage != null)
							AcquirePage(this, new TwainAcquirePageEventArgs(new RasterImage(new List<Bitmap> { page })));
					}
				}
			}
		}

		private static string ScannerFolder()
		{
			string folder = Environment.GetEnvironmentVariable(FolderVariable);
			if (string.IsNullOrEmpty(folder))
				throw new Exception("Ingen skanner er satt opp: miljøvariabelen " + FolderVariable + " må peke på en mappe med sidebilder (*.tif, *.tiff, *.png, *.bmp, *.jpg).");
			if (!Directory.Exists(folder))
				throw new Exception("Skannermappen \"" + folder + "\" (" + FolderVariable + ") finnes ikke.");
			return folder;
		}

		private bool AskToScan(string folder)
		{
			using (Form form = new Form())
			{
				Label label = new Label();
				label.Text = "Skann sider fra " + folder + "?";
				label.AutoSize = true;
				label.Location = new Point(12, 15);

				Button scan = new Button();
				scan.Text = "Skann";
				scan.DialogResult = DialogResult.OK;
				scan.Location = new Point(12, 50);

				Button cancel = new Button();
				cancel.Text = "Avbryt";
				cancel.DialogResult = DialogResult.Cancel;
				cancel.Location = new Point(100, 50);

				form.Text = "Skanner";
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.MinimizeBox = false;
				form.MaximizeBox = false;
				form.ShowInTaskbar = false;
				form.StartPosition = FormStartPosition.CenterParent;
				form.Controls.Add(label);
				form.Controls.Add(scan);
				form.Controls.Add(cancel);
				form.AcceptButton = scan;
				form.CancelButton = cancel;
				form.ClientSize = new Size(Math.Max(300, label.PreferredWidth + 24), 90);

				return form.ShowDialog(owner) == DialogResult.OK;
			}
		}
	}
}
