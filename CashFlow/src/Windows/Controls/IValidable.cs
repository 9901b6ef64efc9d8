using System;

namespace CashFlow.Windows.Controls
{
	/// <summary>
	/// Ellenőrizhető beviteli mező. Helpers.CheckData hívja: előbb Check(), aztán ValidContent.
	/// </summary>
	public interface IValidable
	{
		/// <summary>
		/// Ellenőrzi a tartalmat, és hibás tartalomnál a mező mellett jelzi a hibát.
		/// </summary>
		void Check();

		/// <summary>
		/// Igaz, ha a tartalom megfelel a mező szabályainak.
		/// </summary>
		bool ValidContent { get; }
	}
}
