// Stand-in replacement for the Oracle client (System.Data.OracleClient): it hands on to
// MySqlConnector against a local MariaDB running in sql_mode=ORACLE (see stubs/mariadb.sh).

namespace System.Data.OracleClient
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Data.Common;

	public sealed class OracleParameterCollection : DbParameterCollection
	{
		private readonly List<OracleParameter> items = new List<OracleParameter>();

		/// <summary>
		/// No null check, and no check that the parameter already sits in another collection, is
		/// made here; the real OracleParameterCollection throws on both.
		/// </summary>
		public OracleParameter Add(OracleParameter value)
		{
			items.Add(value);
			return value;
		}

		public override int Add(object value)
		{
			items.Add((OracleParameter)value);
			return items.Count - 1;
		}

		public override void Clear()
		{
			items.Clear();
		}

		public override int Count
		{
			get { return items.Count; }
		}

		public override IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}

		public override object SyncRoot
		{
			get { return ((ICollection)items).SyncRoot; }
		}

		public override bool IsFixedSize
		{
			get { return false; }
		}

		public override bool IsReadOnly
		{
			get { return false; }
		}

		public override bool IsSynchronized
		{
			get { return false; }
		}

		public override void AddRange(Array values)
		{
			foreach (OracleParameter value in values)
			{
				items.Add(value);
			}
		}

		public override bool Contains(object value)
		{
			return items.Contains((OracleParameter)value);
		}

		public override bool Contains(string value)
		{
			return IndexOf(value) >= 0;
		}

		public override void CopyTo(Array array, int index)
		{
			((ICollection)items).CopyTo(array, index);
		}

		public override int IndexOf(object value)
		{
			return items.IndexOf((OracleParameter)value);
		}

		public override int IndexOf(string parameterName)
		{
			return items.FindIndex(p => p.ParameterName == parameterName);
		}

		public override void Insert(int index, object value)
		{
			items.Insert(index, (OracleParameter)value);
		}

		public override void Remove(object value)
		{
			items.Remove((OracleParameter)value);
		}

		public override void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		public override void RemoveAt(string parameterName)
		{
			items.RemoveAt(IndexOf(parameterName));
		}

		protected override DbParameter GetParameter(int index)
		{
			return items[index];
		}

		protected override DbParameter GetParameter(string parameterName)
		{
			return items[IndexOf(parameterName)];
		}

		protected override void SetParameter(int index, DbParameter value)
		{
			items[index] = (OracleParameter)value;
		}

		protected override void SetParameter(string parameterName, DbParameter value)
		{
			items[IndexOf(parameterName)] = (OracleParameter)value;
		}
	}
}
