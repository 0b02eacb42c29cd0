// Stand-in replacement for the Oracle client (System.Data.OracleClient): it hands on to
// MySqlConnector against a local MariaDB running in sql_mode=ORACLE (see stubs/mariadb.sh).

namespace System.Data.OracleClient
{
	public enum OracleType
	{
		Blob,
		DateTime,
		Number,
		VarChar
	}
}
