// Stand-in replacement for the Oracle client (System.Data.OracleClient): it hands on to
// MySqlConnector against a local MariaDB running in sql_mode=ORACLE (see stubs/mariadb.sh).

namespace System.Data.OracleClient
{
	using System.Data.Common;
	using MySqlConnector;

	/// <summary>
	/// DbDataAdapter does the work; this types the commands and raises errors met while reading
	/// the rows of a Fill as OracleException.
	/// </summary>
	public sealed class OracleDataAdapter : DbDataAdapter
	{
		public new OracleCommand SelectCommand
		{
			get { return (OracleCommand)base.SelectCommand; }
			set { base.SelectCommand = value; }
		}

		public new OracleCommand InsertCommand
		{
			get { return (OracleCommand)base.InsertCommand; }
			set { base.InsertCommand = value; }
		}

		public new OracleCommand UpdateCommand
		{
			get { return (OracleCommand)base.UpdateCommand; }
			set { base.UpdateCommand = value; }
		}

		public new OracleCommand DeleteCommand
		{
			get { return (OracleCommand)base.DeleteCommand; }
			set { base.DeleteCommand = value; }
		}

		protected override int Fill(DataSet dataSet, int startRecord, int maxRecords, string srcTable, IDbCommand command, CommandBehavior behavior)
		{
			try
			{
				return base.Fill(dataSet, startRecord, maxRecords, srcTable, command, behavior);
			}
			catch (MySqlException e)
			{
				throw new OracleException(e);
			}
		}
	}
}
