using System;
using AMS.Profile;
using Leadtools.Twain;

namespace DocumentScan
{
	/// <summary>
	/// The scanner settings: whether the scanner's own dialog is shown, the resolution in dpi and
	/// the colour depth (1 black and white, 8 grey, 24 colour). They are kept in their own section
	/// of the program's INI file and handed to the TWAIN session before each acquire.
	/// </summary>
	public class ScannerSetupController
	{
		private const string Sekt = "SKANNER";

		public bool m_ShowTwainDialog = false;
		public int m_Resolution = 200;
		public int m_BitsPerPixel = 1;

		private TwainSession m_Twain;

		public ScannerSetupController(TwainSession twain)
		{
			m_Twain = twain;
		}

		public void ReadfromInifile(Ini ini)
		{
			m_ShowTwainDialog = ini.GetValue(Sekt, "VisSkannerDialog", m_ShowTwainDialog);
			m_Resolution = ini.GetValue(Sekt, "Opplosning", m_Resolution);
			m_BitsPerPixel = ini.GetValue(Sekt, "Fargedybde", m_BitsPerPixel);
		}

		public void SaveToIniFile(Ini ini)
		{
			ini.SetValue(Sekt, "VisSkannerDialog", m_ShowTwainDialog);
			ini.SetValue(Sekt, "Opplosning", m_Resolution);
			ini.SetValue(Sekt, "Fargedybde", m_BitsPerPixel);
		}

		public void RunSetupOfScanner()
		{
			m_Twain.Resolution = m_Resolution;
			m_Twain.BitsPerPixel = m_BitsPerPixel;
		}
	}
}
