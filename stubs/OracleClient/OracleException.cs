// Stand-in replacement for the Oracle client (System.Data.OracleClient): it hands on to
// MySqlConnector against a local MariaDB running in sql_mode=ORACLE (see stubs/mariadb.sh).

namespace System.Data.OracleClient
{
	using System.Data.Common;
	using MySqlConnector;

	/// <summary>
	/// Every database error (open, execute, fill, update) is raised as this; Message is the
	/// server's message.
	/// </summary>
	public sealed class OracleException : DbException
	{
		internal OracleException(MySqlException inner)
			: base(inner.Message, inner)
		{
		}
	}
}
