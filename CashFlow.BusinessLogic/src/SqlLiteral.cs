namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// Escaping of text values placed into SQL string literals.
	/// </summary>
	internal static class SqlLiteral
	{
		internal static string Escape(string value)
		{
			// Null passes through unchanged instead of becoming an empty literal.
			if (value == null)
				return null;

			// Doubling each single quote keeps it inside a quoted literal, so O'Hara becomes
			// O''Hara.
			return value.Replace("'", "''");
		}
	}
}
