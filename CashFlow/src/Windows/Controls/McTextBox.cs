using System;
using System.Windows.Forms;

namespace CashFlow.Windows.Controls
{
	/// <summary>
	/// Szövegmező kötelező kitöltéssel (AllowNull) és karakterszűréssel (ValidCharSet, InvalidCharSet).
	/// </summary>
	public class McTextBox : TextBox, IValidable
	{
		private bool m_AllowNull = true;
		private string m_NullErrorMessage = "Kötelezően kitöltendő mező!";
		private string m_ValidationErrorMessage = "Érvényesítési hiba!";
		private string m_ValidCharSet = "";
		private string m_InvalidCharSet = "";
		private string m_ValidationMask = "";
		private ValidationType m_Validation = ValidationType.None;
		private ErrorProvider m_Error;

		#region Tulajdonságok
		/// <summary>
		/// Hamis: a mező kitöltése kötelező.
		/// </summary>
		public bool AllowNull
		{
			get { return m_AllowNull; }
			set { m_AllowNull = value; }
		}

		/// <summary>
		/// Üres kötelező mezőnél megjelenő üzenet.
		/// </summary>
		public string NullErrorMessage
		{
			get { return m_NullErrorMessage; }
			set { m_NullErrorMessage = value; }
		}

		/// <summary>
		/// Nem engedett karaktert tartalmazó mezőnél megjelenő üzenet.
		/// </summary>
		public string ValidationErrorMessage
		{
			get { return m_ValidationErrorMessage; }
			set { m_ValidationErrorMessage = value; }
		}

		/// <summary>
		/// A beírható karakterek; üresen bármi beírható.
		/// </summary>
		public string ValidCharSet
		{
			get { return m_ValidCharSet; }
			set { m_ValidCharSet = value == null ? "" : value; }
		}

		/// <summary>
		/// A nem beírható karakterek.
		/// </summary>
		public string InvalidCharSet
		{
			get { return m_InvalidCharSet; }
			set { m_InvalidCharSet = value == null ? "" : value; }
		}

		/// <summary>
		/// Beviteli maszk (a kód mindig üresen adja meg).
		/// </summary>
		public string ValidationMask
		{
			get { return m_ValidationMask; }
			set { m_ValidationMask = value; }
		}

		/// <summary>
		/// A tartalom fajtája (lásd ValidationType).
		/// </summary>
		public ValidationType Validation
		{
			get { return m_Validation; }
			set { m_Validation = value; }
		}
		#endregion

		#region Ellenőrzés
		/// <summary>
		/// A tartalom hibája, vagy null, ha a tartalom rendben van.
		/// </summary>
		private string GetError()
		{
			if (Text.Trim().Length == 0)
				return m_AllowNull ? null : m_NullErrorMessage;
			foreach (char c in Text)
				if (!IsValidChar(c))
					return m_ValidationErrorMessage;
			return null;
		}

		private bool IsValidChar(char c)
		{
			return (m_ValidCharSet.Length == 0 || m_ValidCharSet.IndexOf(c) >= 0) && m_InvalidCharSet.IndexOf(c) < 0;
		}

		/// <summary>
		/// Ellenőrzi a tartalmat, hibánál hibajelet tesz a mező mellé (üzenete a jel buboréka).
		/// </summary>
		public void Check()
		{
			string err = GetError();
			if (err == null && m_Error == null)
				return;
			if (m_Error == null)
				m_Error = new ErrorProvider();
			m_Error.SetError(this, err == null ? "" : err);
		}

		/// <summary>
		/// Igaz, ha a tartalom megfelel a szabályoknak.
		/// </summary>
		public bool ValidContent
		{
			get { return GetError() == null; }
		}

		/// <summary>
		/// Check(), majd ValidContent.
		/// </summary>
		public bool Validate()
		{
			Check();
			return ValidContent;
		}

		/// <summary>
		/// A ValidCharSet-en kívüli (vagy InvalidCharSet-beli) beírt karaktert elnyeli; a vezérlőkaraktereket átengedi.
		/// </summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (!char.IsControl(e.KeyChar) && !IsValidChar(e.KeyChar))
				e.Handled = true;
			base.OnKeyPress(e);
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_Error != null)
				m_Error.Dispose();
			base.Dispose(disposing);
		}
	}
}
