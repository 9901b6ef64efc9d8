// Stand-in for the Jet OLE DB provider (not available under Mono): System.Data.OleDb types as CashFlow uses them, handing the SQL to SQLite through Mono.Data.Sqlite.
// This file: the command with its positional (?) parameters, and the data adapter that fills a DataSet.
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	/// <summary>
	/// One Jet SQL statement. The text is translated to SQLite (JetSql) when it runs.
	/// </summary>
	public sealed class OleDbCommand
	{
		private readonly string commandText;
		private readonly OleDbConnection connection;
		private readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			this.commandText = cmdText ?? "";
			this.connection = connection;
		}

		public OleDbTransaction Transaction { get; set; }

		public OleDbParameterCollection Parameters
		{
			get { return parameters; }
		}

		internal OleDbConnection Connection
		{
			get { return connection; }
		}

		public int ExecuteNonQuery()
		{
			CheckOpen();
			return JetSql.ExecuteNonQuery(connection.Sqlite, SqliteTransactionOf(), commandText, parameters.Items);
		}

		internal void CheckOpen()
		{
			if (connection == null || connection.State != ConnectionState.Open)
				throw new InvalidOperationException("The command needs an open connection.");
		}

		internal SqliteTransaction SqliteTransactionOf()
		{
			return Transaction == null ? null : Transaction.Sqlite;
		}

		internal string CommandText
		{
			get { return commandText; }
		}
	}

	/// <summary>
	/// A value for a ? placeholder; placeholders take the parameters in the order they were added
	/// (the name given to AddWithValue is not kept: Jet does not match them by name).
	/// </summary>
	public sealed class OleDbParameter
	{
		internal OleDbParameter(object value)
		{
			Value = value;
		}

		public object Value { get; set; }
	}

	public sealed class OleDbParameterCollection
	{
		private readonly List<OleDbParameter> items = new List<OleDbParameter>();

		internal List<OleDbParameter> Items
		{
			get { return items; }
		}

		public OleDbParameter AddWithValue(string name, object value)
		{
			OleDbParameter parameter = new OleDbParameter(value);
			items.Add(parameter);
			return parameter;
		}
	}

	/// <summary>
	/// Runs SelectCommand and puts the rows into a table named "Table", opening and closing the
	/// connection itself when it finds it closed. Column types follow what Jet returns (see
	/// JetSql.ReadTable).
	/// </summary>
	public sealed class OleDbDataAdapter
	{
		public OleDbDataAdapter()
		{
		}

		public OleDbCommand SelectCommand { get; set; }

		public int Fill(DataSet dataSet)
		{
			if (SelectCommand == null || SelectCommand.Connection == null)
				throw new InvalidOperationException("Fill needs a SelectCommand with a connection.");
			OleDbConnection con = SelectCommand.Connection;
			bool opened = false;
			if (con.State != ConnectionState.Open)
			{
				con.Open();
				opened = true;
			}
			try
			{
				DataTable table = JetSql.Query(con.Sqlite, SelectCommand.SqliteTransactionOf(), SelectCommand.CommandText, SelectCommand.Parameters.Items);
				table.TableName = "Table";
				if (dataSet.Tables.Contains(table.TableName))
					dataSet.Merge(table);
				else
					dataSet.Tables.Add(table);
				return table.Rows.Count;
			}
			finally
			{
				if (opened)
					con.Close();
			}
		}
	}
}
