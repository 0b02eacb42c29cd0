// Stand-in replacement for the Oracle client (System.Data.OracleClient): it hands on to
// MySqlConnector against a local MariaDB running in sql_mode=ORACLE (see stubs/mariadb.sh).

namespace System.Data.OracleClient
{
	using System.Data.Common;

	public sealed class OracleParameter : DbParameter
	{
		private string parameterName;
		private OracleType oracleType;
		private int size;
		private ParameterDirection direction = ParameterDirection.Input;
		private bool isNullable;
		private string sourceColumn;
		private DataRowVersion sourceVersion = DataRowVersion.Current;
		private bool sourceColumnNullMapping;
		private object value;
		private DbType dbType;

		public OracleParameter(string name, OracleType oracleType, int size, string srcColumn)
		{
			this.parameterName = name;
			this.oracleType = oracleType;
			this.size = size;
			this.sourceColumn = srcColumn;
		}

		/// <summary>
		/// Precision and scale are dropped in this stub; the real OracleParameter keeps them.
		/// </summary>
		public OracleParameter(string name, OracleType oracleType, int size, ParameterDirection direction, bool isNullable, byte precision, byte scale, string srcColumn, DataRowVersion srcVersion, object value)
		{
			this.parameterName = name;
			this.oracleType = oracleType;
			this.size = size;
			this.direction = direction;
			this.isNullable = isNullable;
			this.sourceColumn = srcColumn;
			this.sourceVersion = srcVersion;
			this.value = value;
		}

		public OracleType OracleType
		{
			get { return oracleType; }
			set { oracleType = value; }
		}

		public override string ParameterName
		{
			get { return parameterName; }
			set { parameterName = value; }
		}

		public override int Size
		{
			get { return size; }
			set { size = value; }
		}

		public override ParameterDirection Direction
		{
			get { return direction; }
			set { direction = value; }
		}

		public override bool IsNullable
		{
			get { return isNullable; }
			set { isNullable = value; }
		}

		public override string SourceColumn
		{
			get { return sourceColumn; }
			set { sourceColumn = value; }
		}

		public override DataRowVersion SourceVersion
		{
			get { return sourceVersion; }
			set { sourceVersion = value; }
		}

		public override bool SourceColumnNullMapping
		{
			get { return sourceColumnNullMapping; }
			set { sourceColumnNullMapping = value; }
		}

		public override object Value
		{
			get { return value; }
			set { this.value = value; }
		}

		/// <summary>
		/// DbType and OracleType stay apart here, whereas the real class sets each from the other.
		/// </summary>
		public override DbType DbType
		{
			get { return dbType; }
			set { dbType = value; }
		}

		public override void ResetDbType()
		{
			dbType = DbType.Object;
		}
	}
}
