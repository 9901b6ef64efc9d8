// Stand-in for the Jet OLE DB provider (not available under Mono): System.Data.OleDb types as CashFlow uses them, handing the SQL to SQLite through Mono.Data.Sqlite.
// This file: the connection (Jet connection string, the .mdb file is a SQLite file) and its transaction.
using System;
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	/// <summary>
	/// A connection to the file named by "Data Source" in a Jet connection string
	/// ("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=...;..."). Like Jet, Open fails when the
	/// file is missing; a zero-length file opens as an empty database.
	/// </summary>
	public sealed class OleDbConnection : IDisposable
	{
		private string connectionString = "";
		private SqliteConnection sqlite;

		static OleDbConnection()
		{
			JetFunctions.Register();
		}

		public OleDbConnection()
		{
		}

		public OleDbConnection(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public string ConnectionString
		{
			get { return connectionString; }
			set { connectionString = value ?? ""; }
		}

		public ConnectionState State
		{
			get { return sqlite != null ? ConnectionState.Open : ConnectionState.Closed; }
		}

		internal SqliteConnection Sqlite
		{
			get
			{
				if (sqlite == null)
					throw new InvalidOperationException("The connection is not open.");
				return sqlite;
			}
		}

		public void Open()
		{
			if (sqlite != null)
				throw new InvalidOperationException("The connection is already open.");
			DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
			jet.ConnectionString = connectionString;
			object source;
			if (!jet.TryGetValue("Data Source", out source) || source.ToString().Trim() == "")
				throw new OleDbException("The connection string names no Data Source.", 0, null);
			string path = source.ToString().Trim();
			if (!File.Exists(path))
				throw new OleDbException("Could not find file '" + path + "'.", 0, null);

			SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder();
			b.DataSource = path;
			b.FailIfMissing = true;
			b.Pooling = false;
			b.DefaultTimeout = 30;
			// WAL: RunSqlReturnDataSet reads on its own connection while another one holds the
			// write transaction (Open sets the journal mode it is given, so every connection must
			// ask for the same); the default timeout covers the short commit locks.
			SqliteConnection con = new SqliteConnection(b.ConnectionString + ";Journal Mode=WAL");
			try
			{
				con.Open();
			}
			catch (SqliteException ex)
			{
				con.Dispose();
				throw JetSql.Wrap(ex);
			}
			sqlite = con;
		}

		/// <summary>
		/// Closes the file; an uncommitted transaction is rolled back, as with Jet.
		/// </summary>
		public void Close()
		{
			if (sqlite != null)
			{
				sqlite.Dispose();
				sqlite = null;
			}
		}

		public void Dispose()
		{
			Close();
		}

		/// <summary>
		/// Starts a write transaction (BEGIN IMMEDIATE); every isolation level gets the same.
		/// </summary>
		public OleDbTransaction BeginTransaction(IsolationLevel isolationLevel)
		{
			try
			{
				return new OleDbTransaction(Sqlite.BeginTransaction(IsolationLevel.Serializable));
			}
			catch (SqliteException ex)
			{
				throw JetSql.Wrap(ex);
			}
		}
	}

	public sealed class OleDbTransaction
	{
		private SqliteTransaction sqlite;

		internal OleDbTransaction(SqliteTransaction sqlite)
		{
			this.sqlite = sqlite;
		}

		internal SqliteTransaction Sqlite
		{
			get { return sqlite; }
		}

		public void Commit()
		{
			if (sqlite == null)
				throw new InvalidOperationException("The transaction has already been committed or rolled back.");
			try
			{
				sqlite.Commit();
			}
			catch (SqliteException ex)
			{
				throw JetSql.Wrap(ex);
			}
			sqlite = null;
		}

		public void Rollback()
		{
			if (sqlite == null)
				throw new InvalidOperationException("The transaction has already been committed or rolled back.");
			try
			{
				sqlite.Rollback();
			}
			catch (SqliteException ex)
			{
				throw JetSql.Wrap(ex);
			}
			sqlite = null;
		}
	}
}
