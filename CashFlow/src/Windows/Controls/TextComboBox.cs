using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CashFlow.Windows.Controls
{
	/// <summary>
	/// Lenyíló lista DataTable-ből töltve (LoadListItem), kötelező kitöltés ellenőrzéssel.
	/// Az értékeket szövegként tárolja: SelectedValue egy Guid vagy szám ToString()-je.
	/// </summary>
	public class TextComboBox : ComboBox, IValidable
	{
		private bool m_AllowNull = true;
		private string m_NullErrorMessage = "Kötelezően kitöltendő mező!";
		private string m_ValidationErrorMessage = "Érvényesítési hiba!";
		private bool m_BreakSort;
		private bool m_ToolBarUse;
		private ErrorProvider m_Error;

		/// <summary>
		/// Egy listaelem: szöveges érték és megjelenített szöveg.
		/// </summary>
		private class ListItem
		{
			private string m_Value;
			private string m_Text;
			public ListItem(string value, string text) { m_Value = value; m_Text = text; }
			public string Value { get { return m_Value; } }
			public string Text { get { return m_Text; } }
			public override string ToString() { return m_Text; }
		}

		#region Tulajdonságok
		/// <summary>
		/// Hamis: választás kötelező.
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
		/// Érvényesítési hiba üzenete.
		/// </summary>
		public string ValidationErrorMessage
		{
			get { return m_ValidationErrorMessage; }
			set { m_ValidationErrorMessage = value; }
		}

		/// <summary>
		/// Igaz: LoadListItem a tábla sorrendjében tölt, nem rendez szöveg szerint.
		/// </summary>
		public bool BreakSort
		{
			get { return m_BreakSort; }
			set { m_BreakSort = value; }
		}

		/// <summary>
		/// Eszköztárban használt lista (a kód mindig hamisra állítja).
		/// </summary>
		public bool ToolBarUse
		{
			get { return m_ToolBarUse; }
			set { m_ToolBarUse = value; }
		}
		#endregion

		#region Lista töltése
		/// <summary>
		/// Betölti a tábla sorait: érték = valueMember oszlop szövegként, szöveg = displayMember oszlop.
		/// Az első elem üres (érték ""), kivéve ha noEmptyItem igaz. BreakSort nélkül szöveg szerint rendez.
		/// Utána az első elem van kiválasztva.
		/// </summary>
		public void LoadListItem(DataTable table, string valueMember, string displayMember, bool noEmptyItem)
		{
			List<ListItem> items = new List<ListItem>();
			foreach (DataRow row in table.Rows)
				items.Add(new ListItem(row[valueMember].ToString(), row[displayMember].ToString()));
			if (!m_BreakSort)
				items.Sort(delegate(ListItem a, ListItem b) { return string.Compare(a.Text, b.Text, StringComparison.CurrentCulture); });
			if (!noEmptyItem)
				items.Insert(0, new ListItem("", ""));
			// The new list replaces the old one at once: emptying it first would raise
			// SelectedIndexChanged with items still listed but no SelectedValue.
			DisplayMember = "Text";
			ValueMember = "Value";
			DataSource = items;
		}
		#endregion

		#region Ellenőrzés
		/// <summary>
		/// Kötelező mezőnél üres szöveg (nincs választás) esetén hibajelet tesz a lista mellé.
		/// </summary>
		public void Check()
		{
			bool valid = ValidContent;
			if (valid && m_Error == null)
				return;
			if (m_Error == null)
				m_Error = new ErrorProvider();
			m_Error.SetError(this, valid ? "" : m_NullErrorMessage);
		}

		/// <summary>
		/// Igaz, ha a lista nem kötelező, vagy van kiválasztott (nem üres) elem.
		/// </summary>
		public bool ValidContent
		{
			get { return m_AllowNull || Text.Trim().Length > 0; }
		}
		#endregion

		/// <summary>
		/// Saját rajzolású (OwnerDrawFixed) listánál kiírja az elemek szövegét.
		/// </summary>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0 && e.Index < Items.Count)
				TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, e.Bounds, e.ForeColor,
					TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix);
			e.DrawFocusRectangle();
			base.OnDrawItem(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && m_Error != null)
				m_Error.Dispose();
			base.Dispose(disposing);
		}
	}
}
