// Stand-in for the licence-file library SKCLNET, which can't be had here. It is not that
// library: it reads no licence file and accepts none. The licence always reads as expired with
// no days left, whatever key, setting, file or date is given.
using System;
using System.Windows.Forms;

namespace SKCLNET
{
	public enum SKLFOPENFLAGS { None = 0 }
	public enum SKLFTYPES { None = 0, Encrypted = 1 }
	public enum SKSEMTYPES { None = 0 }
	public enum SKEXPIREMODE { None, Date }

	/// <summary>
	/// The licence file control. The designer sets its properties; none of them opens a licence.
	/// </summary>
	public class LFile : Control
	{
		public int CPAlgorithm { get; set; }
		public string DateFormat { get; set; }
		public bool EZTrial { get; set; }
		public ushort FloatingUsersAllowed { get; set; }
		public SKLFOPENFLAGS LFOpenFlags { get; set; }
		public string LFPassword { get; set; }
		public SKLFTYPES LFType { get; set; }
		public string SemPath { get; set; }
		public string SemPrefix { get; set; }
		public SKSEMTYPES SemType { get; set; }
		public bool UseEZTrigger { get; set; }
		public bool UseLastUsedTime { get; set; }
		public string LFName { get; set; }

		public bool IsDemo { get { return false; } }
		public bool IsExpired { get { return true; } }
		public bool IsClockTurnedBack { get { return false; } }
		public SKEXPIREMODE ExpireMode { get { return SKEXPIREMODE.Date; } }
		public DateTime ExpireDateSoft { get { return DateTime.MinValue; } }
		public int DaysLeft { get { return 0; } }

		public string LastErrorString
		{
			get { return "Ingen gyldig lisensfil (" + LFName + ") kunne åpnes."; }
		}
	}
}
