/*
 * Wraps an OleDb connection to one of two Jet databases, chosen at construction, and runs SQL text
 * over that single reused connection. Each query method first calls OpenConnection, which closes
 * and reopens the connection. ExecuteQuery leaves the connection open for the reader it returns,
 * so the caller closes the reader and then calls CloseConnection. DataTable and both ExecuteUpdate
 * overloads close it themselves in finally. ExecuteUpdateOpen expects the connection to be open
 * already.
 */
using System;
using System.Data;
using System.Data.OleDb;


namespace BCracker
{

	public class DataAdapter
	{
		/// <summary>
		/// Created on the first OpenConnection call and reused by every later call on this
		/// instance.
		/// </summary>
		public OleDbConnection Connection;
		/// <summary>
		/// Set only in the constructor, so a type that matches neither case leaves it null.
		/// </summary>
		string connectKey;
		/// <summary>
		/// Only picks the connection string; nothing is opened until a query method runs.
		/// </summary>
		public DataAdapter(DataAdapterType type)
		{
			switch (type) 
			{
				case DataAdapterType.Conf:
					connectKey = "Provider=Microsoft.Jet.OLEDB.4.0; " +
						"User Id=admin; "+
						"Password=CONF_DB_PASSWORD; " +
						"Data Source=Conf.mdb; "+
						"Jet OLEDB:System database=Conf.mdw;";
					break;
				case DataAdapterType.Verse:
					connectKey = "Provider=Microsoft.Jet.OLEDB.4.0; " +
						"User Id=; "+
						"Password=; " +
						"Data Source=BibleVerse.mdb";
					break;
			}
		}

		/// <summary>
		/// Reuses one connection; it is closed first because the connection string can only be set
		/// while closed. Errors are printed and thrown on.
		/// </summary>
		public OleDbConnection OpenConnection()
		{
			try
			{
				if(Connection == null) 
				{	//--- create if null

					Connection = new OleDbConnection();
				} 
				else 
				{	//--- close it
					Connection.Close();
				}
				Connection.ConnectionString    =	connectKey;					
				Connection.Open();
			}	
			catch (Exception e) 
			{
				Console.WriteLine(e);
				throw;
			}
			return Connection;
		}

		public void CloseConnection() 
		{
			if (Connection != null)
				Connection.Close();
		}
		/// <summary>
		/// Returns with the connection still open because the reader reads through it. Any other
		/// call on this instance reopens the connection underneath, so finish and close the reader
		/// first.
		/// </summary>
		public OleDbDataReader ExecuteQuery(string sql){
			OpenConnection();
			OleDbCommand Command    = new OleDbCommand(sql);
			Command.Connection = Connection;
			return Command.ExecuteReader();
		}
		/// <summary>
		/// Every value is added under the same name "?", and OleDb binds such parameters by
		/// position. For example, with ("... where Book=? and Chapter=?", b, 3), b fills the first
		/// placeholder and 3 the second.
		/// </summary>
		public OleDbDataReader ExecuteQuery(string sql, params object[] values){
			OpenConnection();
			OleDbCommand Command    = new OleDbCommand(sql);
			Command.Connection = Connection;
			foreach (object value in values)
				Command.Parameters.AddWithValue("?", value);
			return Command.ExecuteReader();
		}
		/// <summary>
		/// Fills a DataSet through an OleDbDataAdapter and returns its first table. The finally
		/// block closes the connection even when Fill throws.
		/// </summary>
		public DataTable DataTable(string sql){
			OpenConnection();
			OleDbCommand Command    = new OleDbCommand(sql);
			Command.Connection = Connection;
			DataSet ds = new DataSet();
			OleDbDataAdapter da = new OleDbDataAdapter();
			da.SelectCommand = Command;
			try {
				da.Fill( ds );
			} finally {
				CloseConnection();
			}
			return ds.Tables[ 0 ];
		}
		/// <summary>
		/// Does not open anything and runs on whatever state Connection is in, so call
		/// OpenConnection first, as ExecuteUpdate does.
		/// </summary>
		public void ExecuteUpdateOpen(string sql)
		{
			OleDbCommand cmd  = new OleDbCommand(sql);

			try {
				cmd.CommandType    = CommandType.Text;
				cmd.Connection     = Connection;
				cmd.CommandText    = sql;
				cmd.ExecuteNonQuery();
			} catch (Exception e) {
				Console.WriteLine(e);
				throw;
			}
		}
		/// <summary>
		/// Opens, delegates, and closes in finally, so the connection is closed after both success
		/// and failure.
		/// </summary>
		public void ExecuteUpdate(string sql)
		{
			OpenConnection();
			try {
				ExecuteUpdateOpen(sql);
			} finally {
				CloseConnection();	
			}
		}
		/// <summary>
		/// Values bind to the "?" placeholders by position, as in ExecuteQuery(sql, values).
		/// </summary>
		public void ExecuteUpdate(string sql, params object[] values)
		{
			OpenConnection();
			OleDbCommand cmd  = new OleDbCommand(sql);

			try {
				cmd.Connection     = Connection;
				foreach (object value in values)
					cmd.Parameters.AddWithValue("?", value);
				cmd.ExecuteNonQuery();
			} catch (Exception e) {
				Console.WriteLine(e);
				throw;
			} finally {
				CloseConnection();
			}
		}
	}
}
