// Stand-in for the Jet OLE DB provider (not available under Mono): System.Data.OleDb types as CashFlow uses them, handing the SQL to SQLite through Mono.Data.Sqlite.
// This file: Jet's text comparison for SQLite: the NOCASE collation that every text column is
// declared with, and LIKE.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal static class JetFunctions
	{
		private static bool registered;

		/// <summary>
		/// Registers the collation and LIKE for every SQLite connection opened afterwards.
		/// </summary>
		internal static void Register()
		{
			if (registered)
				return;
			SqliteFunction.RegisterFunction(typeof(JetNoCase));
			SqliteFunction.RegisterFunction(typeof(JetLike));
			registered = true;
		}

		/// <summary>
		/// A braced Guid ("{xxxxxxxx-...}") compares as the plain one: the code stores Guids as
		/// text without braces and matches some of them with braces.
		/// </summary>
		internal static string StripGuidBraces(string s)
		{
			if (s.Length == 38 && s[0] == '{' && s[37] == '}' && s[9] == '-' && s[14] == '-' && s[19] == '-' && s[24] == '-')
				return s.Substring(1, 36);
			return s;
		}
	}

	/// <summary>
	/// Replaces SQLite's ASCII-only NOCASE: case-insensitive for every letter (Á = á, Ő = ő, but
	/// A &lt;&gt; Á) and ordered like Hungarian text, as Jet compares and sorts text; a braced Guid
	/// equals the plain one. The order must not depend on the culture the program runs in, since
	/// indexes keep it.
	/// </summary>
	[SqliteFunction(Name = "NOCASE", FuncType = FunctionType.Collation)]
	internal sealed class JetNoCase : SqliteFunction
	{
		private static readonly CompareInfo Hungarian = new CultureInfo("hu-HU").CompareInfo;

		/// <summary>
		/// Both sides are upper-cased first: Mono's Hungarian order with IgnoreCase tells "sz"
		/// from "SZ" (and cs, gy, ny ... from CS, GY, NY).
		/// </summary>
		public override int Compare(string param1, string param2)
		{
			string a = JetFunctions.StripGuidBraces(param1 ?? "").ToUpperInvariant();
			string b = JetFunctions.StripGuidBraces(param2 ?? "").ToUpperInvariant();
			int r = Hungarian.Compare(a, b, CompareOptions.None);
			if (r != 0)
				return r;
			return string.CompareOrdinal(a, b);
		}
	}

	/// <summary>
	/// x LIKE pattern with the ANSI wildcards that Jet takes through OLE DB (% and _),
	/// case-insensitive for accented letters too. SQLite calls like(pattern, x).
	/// </summary>
	[SqliteFunction(Name = "like", Arguments = 2, FuncType = FunctionType.Scalar)]
	internal sealed class JetLike : SqliteFunction
	{
		private static readonly Dictionary<string, Regex> cache = new Dictionary<string, Regex>();

		public override object Invoke(object[] args)
		{
			if (args[0] == null || args[0] is DBNull || args[1] == null || args[1] is DBNull)
				return null;
			string pattern = Convert.ToString(args[0], CultureInfo.InvariantCulture);
			string value = Convert.ToString(args[1], CultureInfo.InvariantCulture);
			Regex re;
			lock (cache)
			{
				if (!cache.TryGetValue(pattern, out re))
				{
					StringBuilder sb = new StringBuilder("^");
					foreach (char c in pattern)
					{
						if (c == '%')
							sb.Append(".*");
						else if (c == '_')
							sb.Append('.');
						else
							sb.Append(Regex.Escape(c.ToString()));
					}
					sb.Append('$');
					re = new Regex(sb.ToString(), RegexOptions.IgnoreCase | RegexOptions.CultureInvariant | RegexOptions.Singleline);
					cache[pattern] = re;
				}
			}
			return re.IsMatch(value) ? 1L : 0L;
		}
	}
}
