using System;
using System.Data;
using System.IO;
using ApDataSets;
using Leadtools;
using Leadtools.Codecs;

namespace DocumentScan
{
	/// <summary>
	/// Keeps the chosen patient's scanned documents and their pages, and works through the
	/// database component. A document's index is its position in MainView's document list:
	/// documents ordered by date, oldest first, equal dates by id. A page's index is its position
	/// in the document, from 0; SIDENR holds it from 1.
	/// </summary>
	public class DocumentScanDataController
	{
		private IDBCompScanning m_Db;
		private dsScannedImages m_Ds = new dsScannedImages();

		public DocumentScanDataController(IDBCompScanning db)
		{
			m_Db = db;
		}

		private DataRow[] Documents()
		{
			return m_Ds.SCANREP.Select("", "SCANDATO, SCANREPID");
		}

		private DataRow[] Pages(int index)
		{
			return m_Ds.SCANIMAGE.Select("SCANREPID = " + Documents()[index]["SCANREPID"], "SIDENR");
		}

		public bool GetAllDocumentsForPatient(int pasientNr, ref string error)
		{
			dsScannedImages ds = m_Db.FillDataSet(pasientNr, ref error);
			if (ds == null)
			{
				return false;
			}
			m_Ds = ds;
			return true;
		}

		public int GetNumberOfScannedDocuments()
		{
			return Documents().Length;
		}

		public void GetDocumentInfo(int index, ref string comment, ref DateTime time, ref int type)
		{
			DataRow row = Documents()[index];
			comment = row.IsNull("KOMMENTAR") ? "" : (string)row["KOMMENTAR"];
			time = (DateTime)row["SCANDATO"];
			type = Convert.ToInt32(row["DOKTYPE"]);
		}

		/// <summary>
		/// The new document gets its id from the database sequence; without one nothing is added
		/// and error holds the message.
		/// </summary>
		public void AddScannedDocument(string comment, DateTime time, int type, int pasientNr, int userId, ref string error, IDbScanning db)
		{
			int id = db.GetNextScanRepId(ref error);
			if (id < 0)
			{
				return;
			}
			m_Ds.SCANREP.Rows.Add(id, pasientNr, userId, time, type, comment);
		}

		/// <summary>
		/// newIndex is the document's position after the change, since a new date can move it.
		/// </summary>
		public void SetDocumentInfo(int index, string comment, DateTime time, int type, ref int newIndex)
		{
			DataRow row = Documents()[index];
			row["KOMMENTAR"] = comment;
			row["SCANDATO"] = time;
			row["DOKTYPE"] = type;
			newIndex = Array.IndexOf(Documents(), row);
		}

		/// <summary>
		/// The relation between the tables deletes the document's pages with it.
		/// </summary>
		public void RemoveScannedDocument(int index)
		{
			Documents()[index].Delete();
		}

		public int GetNumberOfPagesForDocument(int index)
		{
			return Pages(index).Length;
		}

		public RasterImage GetImagePageForDocument(int index, int page)
		{
			DataRow row = Pages(index)[page];
			if (row.IsNull("IMAGE"))
			{
				return null;
			}
			using (RasterCodecs codecs = new RasterCodecs())
			{
				return codecs.Load(new MemoryStream((byte[])row["IMAGE"], 0, Convert.ToInt32(row["IMAGELENGTH"])));
			}
		}

		/// <summary>
		/// Stores the first length bytes of buffer as a new last page of the document.
		/// </summary>
		public void AddCompressedImage(int index, byte[] buffer, int length, int pasientNr)
		{
			string error = "";
			int id = m_Db.GetNextScanImageId(ref error);
			if (id < 0)
			{
				throw new Exception(error);
			}
			byte[] image = new byte[length];
			Array.Copy(buffer, image, length);
			m_Ds.SCANIMAGE.Rows.Add(id, Documents()[index]["SCANREPID"], pasientNr, GetNumberOfPagesForDocument(index) + 1, length, image);
		}

		/// <summary>
		/// The pages after the removed one move up one place. False when there is no such page.
		/// </summary>
		public bool RemovePageForScannedDocument(int index, int page)
		{
			DataRow[] pages = Pages(index);
			if (page < 0 || page >= pages.Length)
			{
				return false;
			}
			pages[page].Delete();
			for (int i = page + 1; i < pages.Length; i++)
			{
				pages[i]["SIDENR"] = i;
			}
			return true;
		}

		public bool HasChanges()
		{
			return m_Ds.HasChanges();
		}

		public bool SaveChanges(ref string error)
		{
			return m_Db.UpdateDataSource(m_Ds, ref error) >= 0;
		}
	}
}
