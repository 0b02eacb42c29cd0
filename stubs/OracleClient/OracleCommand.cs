// Stand-in replacement for the Oracle client (System.Data.OracleClient): it hands on to
// MySqlConnector against a local MariaDB running in sql_mode=ORACLE (see stubs/mariadb.sh).

namespace System.Data.OracleClient
{
	using System.Data.Common;
	using System.Text;
	using MySqlConnector;

	/// <summary>
	/// Runs CommandText on the connection's MariaDB session with the ':NAME' placeholders turned
	/// into MySqlConnector's '@NAME' and the parameters' values handed over (null as DBNull).
	/// </summary>
	public sealed class OracleCommand : DbCommand
	{
		private string commandText = "";
		private OracleConnection connection;
		private readonly OracleParameterCollection parameters = new OracleParameterCollection();
		private UpdateRowSource updatedRowSource = UpdateRowSource.None;

		public override string CommandText
		{
			get { return commandText; }
			set { commandText = value; }
		}

		public new OracleConnection Connection
		{
			get { return connection; }
			set { connection = value; }
		}

		public new OracleParameterCollection Parameters
		{
			get { return parameters; }
		}

		public override int ExecuteNonQuery()
		{
			try
			{
				return ToMySql().ExecuteNonQuery();
			}
			catch (MySqlException e)
			{
				throw new OracleException(e);
			}
		}

		public override object ExecuteScalar()
		{
			try
			{
				return ToMySql().ExecuteScalar();
			}
			catch (MySqlException e)
			{
				throw new OracleException(e);
			}
		}

		protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
		{
			try
			{
				return ToMySql().ExecuteReader(behavior);
			}
			catch (MySqlException e)
			{
				throw new OracleException(e);
			}
		}

		private MySqlCommand ToMySql()
		{
			MySqlCommand command = new MySqlCommand(ToMySqlText(commandText), connection.Inner);
			foreach (OracleParameter parameter in parameters)
			{
				command.Parameters.AddWithValue("@" + parameter.ParameterName.TrimStart(':'), parameter.Value ?? DBNull.Value);
			}
			return command;
		}

		/// <summary>
		/// ':NAME' becomes '@NAME' outside quoted literals and identifiers.
		/// </summary>
		private static string ToMySqlText(string text)
		{
			StringBuilder result = new StringBuilder(text.Length);
			char quote = '\0';
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (quote != '\0')
				{
					if (c == quote)
					{
						quote = '\0';
					}
				}
				else if (c == '\'' || c == '"')
				{
					quote = c;
				}
				else if (c == ':' && i + 1 < text.Length && (char.IsLetter(text[i + 1]) || text[i + 1] == '_'))
				{
					c = '@';
				}
				result.Append(c);
			}
			return result.ToString();
		}

		public override int CommandTimeout
		{
			get { return 30; }
			set { }
		}

		/// <summary>
		/// CommandType always reads Text and a set value is dropped in this stub, unlike
		/// System.Data.OracleClient, where StoredProcedure can be set and used.
		/// </summary>
		public override CommandType CommandType
		{
			get { return CommandType.Text; }
			set { }
		}

		public override bool DesignTimeVisible
		{
			get { return false; }
			set { }
		}

		public override UpdateRowSource UpdatedRowSource
		{
			get { return updatedRowSource; }
			set { updatedRowSource = value; }
		}

		protected override DbConnection DbConnection
		{
			get { return connection; }
			set { connection = (OracleConnection)value; }
		}

		protected override DbParameterCollection DbParameterCollection
		{
			get { return parameters; }
		}

		/// <summary>
		/// The transaction is never kept: it reads null and a set is ignored, unlike the real
		/// OracleCommand, which runs within the transaction assigned to it.
		/// </summary>
		protected override DbTransaction DbTransaction
		{
			get { return null; }
			set { }
		}

		public override void Cancel()
		{
		}

		public override void Prepare()
		{
		}

		protected override DbParameter CreateDbParameter()
		{
			return new OracleParameter(null, OracleType.VarChar, 0, null);
		}
	}
}
