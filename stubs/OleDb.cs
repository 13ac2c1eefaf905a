// Stand-in for the Jet OLE DB provider (System.Data.OleDb), which Mono cannot reach: the same
// classes and the members the program calls, over SQLite through Mono.Data.Sqlite. The .mdb
// files named by "Data Source=" in the Jet connection string are SQLite databases; the Jet
// login parts are ignored. Parameters bind by position, as Jet binds "?", and integers come
// back as Int32, as Jet has no 64-bit integers.
using System.Data;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal SqliteConnection sqlite;
		public string ConnectionString;

		/// <summary>
		/// A missing file is an error, as with Jet; a busy database is waited for, because the
		/// search thread writes while the window reads.
		/// </summary>
		public void Open()
		{
			string file = Regex.Match(ConnectionString, @"Data Source=([^;]*)").Groups[1].Value.Trim();
			sqlite = new SqliteConnection("Data Source=" + file + ";FailIfMissing=True;Default Timeout=30;Synchronous=Off");
			sqlite.Open();
		}

		public void Close()
		{
			if (sqlite != null)
				sqlite.Close();
			sqlite = null;
		}

		public OleDbTransaction BeginTransaction()
		{
			return new OleDbTransaction(sqlite.BeginTransaction());
		}
	}

	public class OleDbTransaction
	{
		SqliteTransaction sqlite;

		internal OleDbTransaction(SqliteTransaction sqlite)
		{
			this.sqlite = sqlite;
		}

		public void Commit()
		{
			sqlite.Commit();
		}
	}

	public class OleDbParameter
	{
		public object Value;
	}

	public class OleDbParameterCollection
	{
		internal List<OleDbParameter> list = new List<OleDbParameter>();

		public OleDbParameter AddWithValue(string name, object value)
		{
			OleDbParameter parameter = new OleDbParameter();
			parameter.Value = value;
			list.Add(parameter);
			return parameter;
		}
	}

	public class OleDbCommand
	{
		public string CommandText;
		public CommandType CommandType;
		public OleDbConnection Connection;
		public OleDbParameterCollection Parameters = new OleDbParameterCollection();

		public OleDbCommand(string sql)
		{
			CommandText = sql;
		}

		public OleDbCommand(string sql, OleDbConnection connection, OleDbTransaction transaction)
		{
			CommandText = sql;
			Connection = connection;
		}

		private SqliteCommand Create()
		{
			SqliteCommand command = new SqliteCommand(CommandText, Connection.sqlite);
			foreach (OleDbParameter parameter in Parameters.list)
				command.Parameters.Add(new SqliteParameter { Value = parameter.Value });
			return command;
		}

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(Create().ExecuteReader());
		}

		public int ExecuteNonQuery()
		{
			using (SqliteCommand command = Create())
				return command.ExecuteNonQuery();
		}
	}

	public class OleDbDataReader
	{
		SqliteDataReader sqlite;

		internal OleDbDataReader(SqliteDataReader sqlite)
		{
			this.sqlite = sqlite;
		}

		public bool Read()
		{
			return sqlite.Read();
		}

		public void Close()
		{
			sqlite.Close();
		}

		public object GetValue(int i)
		{
			object value = sqlite.GetValue(i);
			return value is long ? (object)(int)(long)value : value;
		}

		public object this[int i]
		{
			get { return GetValue(i); }
		}

		public object this[string name]
		{
			get { return GetValue(sqlite.GetOrdinal(name)); }
		}

		public string GetString(int i)
		{
			return (string)GetValue(i);
		}

		public int GetInt32(int i)
		{
			return (int)GetValue(i);
		}

		internal DataTable ToTable()
		{
			DataTable table = new DataTable();
			for (int i = 0; i < sqlite.FieldCount; i++)
			{
				Type type = sqlite.GetFieldType(i);
				table.Columns.Add(sqlite.GetName(i), type == typeof(long) ? typeof(int) : type);
			}
			object[] values = new object[sqlite.FieldCount];
			while (Read())
			{
				for (int i = 0; i < values.Length; i++)
					values[i] = GetValue(i);
				table.Rows.Add(values);
			}
			Close();
			return table;
		}
	}

	public class OleDbDataAdapter
	{
		public OleDbCommand SelectCommand;

		public int Fill(DataSet dataSet)
		{
			DataTable table = SelectCommand.ExecuteReader().ToTable();
			dataSet.Tables.Add(table);
			return table.Rows.Count;
		}
	}
}
