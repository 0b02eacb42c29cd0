// Replacement for AMS.Profile.Ini, which no registry serves. It is not that library: it keeps
// only the calls the program makes and hands the reading and writing on to ini-parser.
using System;
using System.IO;
using IniParser;
using IniParser.Model;

namespace AMS.Profile
{
	/// <summary>
	/// One INI file. A missing file, section or key gives the caller's default; SetValue writes
	/// the file at once.
	/// </summary>
	public class Ini
	{
		private string m_Name;

		public Ini(string fileName)
		{
			m_Name = fileName;
		}

		public string Name
		{
			get { return m_Name; }
		}

		private IniData Read()
		{
			if (!File.Exists(m_Name))
				return new IniData();
			return new FileIniDataParser().ReadFile(m_Name);
		}

		public string GetValue(string section, string entry, string defaultValue)
		{
			string value = Read()[section][entry];
			return value == null ? defaultValue : value;
		}

		public int GetValue(string section, string entry, int defaultValue)
		{
			int value;
			return int.TryParse(GetValue(section, entry, ""), out value) ? value : defaultValue;
		}

		public bool GetValue(string section, string entry, bool defaultValue)
		{
			bool value;
			return bool.TryParse(GetValue(section, entry, ""), out value) ? value : defaultValue;
		}

		public void SetValue(string section, string entry, object value)
		{
			IniData data = Read();
			data[section][entry] = value.ToString();
			new FileIniDataParser().WriteFile(m_Name, data);
		}
	}
}
