// Stand-in replacement for the Oracle client (System.Data.OracleClient): it hands on to
// MySqlConnector against a local MariaDB running in sql_mode=ORACLE (see stubs/mariadb.sh).

namespace System.Data.OracleClient
{
	using System.Data.Common;
	using MySqlConnector;

	/// <summary>
	/// Takes the Oracle style "Data Source=host[:port][/service];User ID=...;Password=..." and
	/// connects to MariaDB at host:port with the service (if given) as the database.
	/// </summary>
	public sealed class OracleConnection : DbConnection
	{
		private string connectionString = "";
		internal readonly MySqlConnection Inner = new MySqlConnection();

		public override string ConnectionString
		{
			get { return connectionString; }
			set
			{
				connectionString = value;
				Inner.ConnectionString = ToMySql(value);
			}
		}

		public override void Open()
		{
			try
			{
				Inner.Open();
			}
			catch (MySqlException e)
			{
				throw new OracleException(e);
			}
		}

		public override void Close()
		{
			Inner.Close();
		}

		public override ConnectionState State
		{
			get { return Inner.State; }
		}

		public override string Database
		{
			get { return Inner.Database; }
		}

		public override string DataSource
		{
			get { return Inner.DataSource; }
		}

		public override string ServerVersion
		{
			get { return Inner.ServerVersion; }
		}

		public override void ChangeDatabase(string databaseName)
		{
			Inner.ChangeDatabase(databaseName);
		}

		/// <summary>
		/// Transactions throw NotSupportedException in this stub, unlike the real OracleConnection,
		/// whose BeginTransaction starts one.
		/// </summary>
		protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
		{
			throw new NotSupportedException();
		}

		protected override DbCommand CreateDbCommand()
		{
			OracleCommand command = new OracleCommand();
			command.Connection = this;
			return command;
		}

		/// <summary>
		/// Only Data Source, User ID and Password are carried over; other keys the real client
		/// honours, such as Pooling, are dropped here.
		/// </summary>
		private static string ToMySql(string oracle)
		{
			DbConnectionStringBuilder source = new DbConnectionStringBuilder();
			source.ConnectionString = oracle;
			MySqlConnectionStringBuilder target = new MySqlConnectionStringBuilder();
			object value;
			if (source.TryGetValue("Data Source", out value))
			{
				string server = (string)value;
				int slash = server.IndexOf('/');
				if (slash >= 0)
				{
					target.Database = server.Substring(slash + 1);
					server = server.Substring(0, slash);
				}
				int colon = server.IndexOf(':');
				if (colon >= 0)
				{
					target.Port = uint.Parse(server.Substring(colon + 1));
					server = server.Substring(0, colon);
				}
				target.Server = server;
			}
			if (source.TryGetValue("User ID", out value))
			{
				target.UserID = (string)value;
			}
			if (source.TryGetValue("Password", out value))
			{
				target.Password = (string)value;
			}
			return target.ConnectionString;
		}
	}
}
