using System;
using System.Windows.Forms;
using CashFlow.BusinessLogic;

namespace CashFlow
{
	/// <summary>
	/// Váratlan hibák megjelenítése.
	/// </summary>
	public class ErrorHandler
	{
		/// <summary>
		/// Üzenetablakban mutatja a hívó üzenetét, a kivétel szövegét és részleteit
		/// (típus, forrás, veremkivonat, belső kivételek: ExHelpers.FormatExceptionString).
		/// </summary>
		/// <param name="message">a felhasználónak szóló üzenet, pl. "Nem várt hiba lépett fel."</param>
		/// <param name="ex">a kivétel</param>
		public static void DisplayError(string message, Exception ex)
		{
			MessageBox.Show(message + "\n\n" + ex.Message + "\n\nRészletek:" + ExHelpers.FormatExceptionString(ex), "Hiba", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}
	}
}
