// Stand-in for the XPTable grid control (third-party, not available here): only the members CashFlow calls, written from its call sites.
// This file: the data side (models, rows, cells, columns), the enums, event types and the header renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace XPTable.Models
{
	public enum ColumnAlignment { Left, Center, Right }

	/// <summary>
	/// Only None and Both exist in this stub; XPTable's GridLines also has Columns and Rows.
	/// </summary>
	public enum GridLines { None, Both }

	public struct CellPos
	{
		public int Row, Column;
		public CellPos(int row, int column) { Row = row; Column = column; }
	}

	/// <summary>A cell: Text and Data are independent (Cell(string) sets Text, Cell(object) sets Data).</summary>
	public class Cell
	{
		string text;
		object data;
		internal Image Image;
		internal Row Row;

		public Cell(string text) { this.text = text; }
		public Cell(object data) { this.data = data; }
		public Cell(string text, Image image) { this.text = text; Image = image; }

		public string Text { get { return text; } set { text = value; Changed(); } }
		public object Data { get { return data; } set { data = value; Changed(); } }

		void Changed() { if (Row != null) Row.Changed(); }
	}

	public class CellCollection
	{
		readonly Row row;
		readonly List<Cell> list = new List<Cell>();
		internal CellCollection(Row row) { this.row = row; }
		internal int Count { get { return list.Count; } }
		public Cell this[int index] { get { return list[index]; } }
		public void Add(Cell cell) { cell.Row = row; list.Add(cell); row.Changed(); }
	}

	public class Row
	{
		Color foreColor;
		internal RowCollection Owner;

		public Row() { Cells = new CellCollection(this); }
		public Row(Cell[] cells) : this() { foreach (Cell c in cells) Cells.Add(c); }

		public CellCollection Cells { get; private set; }
		public Color ForeColor { get { return foreColor; } set { foreColor = value; Changed(); } }

		/// <summary>Removes the row from the model that holds it.</summary>
		public void Dispose() { if (Owner != null) Owner.Remove(this); }

		internal void Changed() { if (Owner != null) Owner.Model.Changed(); }
	}

	public class RowCollection : IEnumerable
	{
		internal readonly TableModel Model;
		internal readonly List<Row> List = new List<Row>();
		internal RowCollection(TableModel model) { Model = model; }

		public int Count { get { return List.Count; } }
		public Row this[int index] { get { return List[index]; } }
		public IEnumerator GetEnumerator() { return List.GetEnumerator(); }

		public void Add(Row row)
		{
			if (row.Owner != null) row.Owner.Remove(row);
			row.Owner = this;
			List.Add(row);
			Model.Changed();
		}

		public void RemoveAt(int index) { Remove(List[index]); }

		internal void Remove(Row row)
		{
			if (!List.Remove(row)) return;
			row.Owner = null;
			Model.Selections.Items.Remove(row);
			Model.Changed();
		}
	}

	public class TableModel
	{
		int rowHeight = 15;

		public TableModel()
		{
			Rows = new RowCollection(this);
			Selections = new Selection(this);
		}

		public RowCollection Rows { get; private set; }
		public Selection Selections { get; private set; }
		/// <summary>The Table this model is assigned to, or null.</summary>
		public Table Table { get; internal set; }
		public int RowHeight { get { return rowHeight; } set { rowHeight = Math.Max(1, value); Changed(); } }

		internal void Changed() { if (Table != null) Table.ModelChanged(); }

		/// <summary>Whole-row selection; invalid rows are ignored.</summary>
		public class Selection
		{
			readonly TableModel model;
			internal readonly List<Row> Items = new List<Row>();
			internal Selection(TableModel model) { this.model = model; }

			/// <summary>A snapshot, so rows may be removed while it is iterated.</summary>
			public Row[] SelectedItems { get { return Items.ToArray(); } }

			internal int[] Indicies { get { return Items.Select(r => model.Rows.List.IndexOf(r)).OrderBy(i => i).ToArray(); } }

			public void SelectCell(int row, int column) { SelectCells(row, column, row, column); }

			public void SelectCells(int row1, int column1, int row2, int column2)
			{
				int n = model.Rows.Count, a = Math.Max(0, Math.Min(row1, row2)), b = Math.Min(n - 1, Math.Max(row1, row2));
				if (a > b) return;
				List<Row> sel = model.Rows.List.GetRange(a, b - a + 1);
				if (sel.SequenceEqual(Items)) return;
				Items.Clear();
				Items.AddRange(sel);
				if (model.Table != null) model.Table.SelectionChangedInternal();
			}
		}
	}

	public class ColumnCollection
	{
		readonly ColumnModel model;
		internal readonly List<Column> List = new List<Column>();
		internal ColumnCollection(ColumnModel model) { this.model = model; }

		internal int Count { get { return List.Count; } }
		public Column this[int index] { get { return List[index]; } }
		public void Add(Column column) { List.Add(column); if (model.Table != null) model.Table.ColumnsChanged(); }
	}

	public class ColumnModel
	{
		internal Table Table;
		public ColumnModel(Column[] columns)
		{
			Columns = new ColumnCollection(this);
			Columns.List.AddRange(columns);
		}
		public ColumnCollection Columns { get; private set; }
	}

	public abstract class Column
	{
		protected Column(string text, int width) { Text = text; Width = width; }
		public string Text { get; set; }
		public int Width { get; set; }
		public bool Visible { get; set; } = true;
		public bool Editable { get; set; } = true;
		public bool Sortable { get; set; } = true;
		public bool Selectable { get; set; } = true;
		public ColumnAlignment Alignment { get; set; }

		/// <summary>What the cell shows in this column.</summary>
		internal virtual string Display(Cell c) { return c.Text; }

		/// <summary>Sort comparison of two cells of this column.</summary>
		internal virtual int Compare(Cell a, Cell b) { return string.Compare(a == null ? null : a.Text, b == null ? null : b.Text, StringComparison.CurrentCulture); }
	}

	public class TextColumn : Column
	{
		public TextColumn() : this(null) { }
		public TextColumn(string text) : base(text, 75) { }
	}

	/// <summary>Shows and edits Cell.Data as a number.</summary>
	public class NumberColumn : Column
	{
		public NumberColumn() : this(null, 75) { }
		public NumberColumn(string text, int width) : base(text, width) { Maximum = 100; }
		public decimal Minimum { get; set; }
		public decimal Maximum { get; set; }
		public bool ShowUpDownButtons { get; set; }

		internal static decimal Value(Cell c)
		{
			decimal d;
			if (c == null || c.Data == null) return 0;
			try { return Convert.ToDecimal(c.Data); }
			catch { return decimal.TryParse(c.Data.ToString(), out d) ? d : 0; }
		}

		internal override string Display(Cell c) { return c.Data == null ? "" : string.Format("{0}", c.Data); }
		internal override int Compare(Cell a, Cell b) { return Value(a).CompareTo(Value(b)); }
	}

	/// <summary>Shows the cell's image.</summary>
	public class ImageColumn : Column
	{
		public ImageColumn(string text) : base(text, 75) { }
	}
}

namespace XPTable.Editors
{
	public enum EditStartAction { DoubleClick, CustomKey }
}

namespace XPTable.Events
{
	public class SelectionEventArgs : EventArgs { }
	public delegate void SelectionEventHandler(object sender, SelectionEventArgs e);

	public class CellEditEventArgs : EventArgs { }
	public delegate void CellEditEventHandler(object sender, CellEditEventArgs e);
}

namespace XPTable.Themes
{
	/// <summary>Placeholder so that `using XPTable.Themes;` compiles; CashFlow uses no theme type.</summary>
	public static class ThemesPlaceholder { }
}

namespace XPTable.Renderers
{
	/// <summary>Draws column headers with a vertical gradient.</summary>
	public class GradientHeaderRenderer
	{
		internal void DrawBackground(Graphics g, Rectangle r)
		{
			if (r.Width <= 0 || r.Height <= 0) return;
			using (LinearGradientBrush b = new LinearGradientBrush(r, Color.White, SystemColors.ControlDark, LinearGradientMode.Vertical))
				g.FillRectangle(b, r);
		}
	}
}
