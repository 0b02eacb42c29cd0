using ApDataSets;

namespace DocumentScan
{
	/// <summary>
	/// Makes the data access component for the kind of database the program runs against.
	/// </summary>
	public class DbCompCreatorScanning
	{
		public enum DbCompCreatorEnum
		{
			ORACLE9
		}

		public static IDBCompScanning CreateDbComp(DbCompCreatorEnum kind)
		{
			switch (kind)
			{
				case DbCompCreatorEnum.ORACLE9:
					return new OracleDb9.DbCompScanning();
			}
			return null;
		}
	}
}
