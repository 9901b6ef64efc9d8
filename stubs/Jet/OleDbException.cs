// Stand-in for the Jet OLE DB provider (not available under Mono): System.Data.OleDb types as CashFlow uses them, handing the SQL to SQLite through Mono.Data.Sqlite.
// This file: the provider's error, with the error list that ExHelpers.FormatExceptionString prints.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace System.Data.OleDb
{
	/// <summary>
	/// An error reported by the database: a rejected statement, a missing file, a Jet conversion
	/// that fails. The SQLite error, if there was one, is the InnerException.
	/// </summary>
	public sealed class OleDbException : ExternalException
	{
		internal const string SourceName = "Jet stand-in (SQLite)";

		private readonly OleDbErrorCollection errors;

		internal OleDbException(string message, int nativeError, Exception inner)
			: base(message, inner)
		{
			Source = SourceName;
			errors = new OleDbErrorCollection(new OleDbError(message, nativeError));
		}

		public OleDbErrorCollection Errors
		{
			get { return errors; }
		}
	}

	public sealed class OleDbErrorCollection
	{
		private readonly List<OleDbError> items = new List<OleDbError>();

		internal OleDbErrorCollection(OleDbError error)
		{
			items.Add(error);
		}

		public int Count
		{
			get { return items.Count; }
		}

		public OleDbError this[int index]
		{
			get { return items[index]; }
		}
	}

	public sealed class OleDbError
	{
		private readonly string message;
		private readonly int nativeError;

		internal OleDbError(string message, int nativeError)
		{
			this.message = message;
			this.nativeError = nativeError;
		}

		public string Message
		{
			get { return message; }
		}

		/// <summary>
		/// The SQLite result code (0 when the error was raised by the stand-in itself).
		/// </summary>
		public int NativeError
		{
			get { return nativeError; }
		}

		public string Source
		{
			get { return OleDbException.SourceName; }
		}

		public string SQLState
		{
			get { return nativeError.ToString(); }
		}
	}
}
