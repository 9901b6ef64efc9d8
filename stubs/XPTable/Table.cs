// Stand-in for the XPTable grid control (third-party, not available here): only the members CashFlow calls, written from its call sites.
// This file: the owner-drawn Table control (header, rows, scrolling, selection, sorting, NumberColumn editing).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XPTable.Editors;
using XPTable.Events;
using XPTable.Renderers;

namespace XPTable.Models
{
	public class Table : Control, ISupportInitialize
	{
		TableModel tableModel;
		ColumnModel columnModel;
		readonly VScrollBar vScroll = new VScrollBar();
		readonly HScrollBar hScroll = new HScrollBar();
		int updating, sortCol = -1;
		SortOrder sortOrder;
		CellPos focused = new CellPos(-1, -1);
		NumericUpDown editor;
		Cell editCell;
		string noItemsText;
		Font headerFont;

		public event SelectionEventHandler SelectionChanged;
		public event CellEditEventHandler EditingStopped;

		public Table()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			TabStop = true;
			BackColor = SystemColors.Window;
			vScroll.Visible = hScroll.Visible = false;
			vScroll.Dock = DockStyle.Right;
			hScroll.Dock = DockStyle.Bottom;
			vScroll.ValueChanged += (s, e) => Invalidate();
			hScroll.ValueChanged += (s, e) => Invalidate();
			Controls.Add(hScroll);
			Controls.Add(vScroll);
			UnfocusedSelectionBackColor = Color.FromArgb(193, 210, 238);
			SortedColumnBackColor = Color.Transparent;
			HeaderStyle = ColumnHeaderStyle.Clickable;
			CustomEditKey = Keys.None;
		}

		/// <summary>Null until assigned.</summary>
		public TableModel TableModel
		{
			get { return tableModel; }
			set
			{
				CancelEdit();
				if (tableModel != null) tableModel.Table = null;
				tableModel = value;
				if (value != null) value.Table = this;
				sortCol = -1;
				focused = new CellPos(-1, -1);
				vScroll.Value = 0;
				ModelChanged();
			}
		}

		public ColumnModel ColumnModel
		{
			get { return columnModel; }
			set
			{
				CancelEdit();
				if (columnModel != null) columnModel.Table = null;
				columnModel = value;
				if (value != null) value.Table = this;
				sortCol = -1;
				ColumnsChanged();
			}
		}

		public int[] SelectedIndicies { get { return tableModel == null ? new int[0] : tableModel.Selections.Indicies; } }
		public int ColumnCount { get { return columnModel == null ? 0 : columnModel.Columns.Count; } }
		public int RowCount { get { return tableModel == null ? 0 : tableModel.Rows.Count; } }
		/// <summary>
		/// Always true in this stub and it cannot be set; in XPTable, Scrollable is a settable
		/// property.
		/// </summary>
		public bool Scrollable { get { return true; } }
		public bool FullRowSelect { get; set; }
		public GradientHeaderRenderer HeaderRenderer { get; set; }
		public string NoItemsText { get { return noItemsText; } set { noItemsText = value; Invalidate(); } }
		public Font HeaderFont { get { return headerFont ?? Font; } set { headerFont = value; ModelChanged(); } }
		public GridLines GridLines { get; set; }
		public Color AlternatingRowColor { get; set; }
		public Color SortedColumnBackColor { get; set; }
		public Color UnfocusedSelectionBackColor { get; set; }
		public ColumnHeaderStyle HeaderStyle { get; set; }
		public EditStartAction EditStartAction { get; set; }
		public Keys CustomEditKey { get; set; }

		/// <summary>Setting it scrolls the cell into view; invalid positions are ignored.</summary>
		public CellPos FocusedCell
		{
			get { return focused; }
			set { if (Valid(value)) { focused = value; EnsureVisible(value); Invalidate(); } }
		}

		public void BeginUpdate() { updating++; }
		public void EndUpdate() { if (updating > 0) updating--; ModelChanged(); }
		public void BeginInit() { BeginUpdate(); }
		public void EndInit() { EndUpdate(); }

		// ---- layout helpers
		int HeaderHeight { get { return HeaderFont.Height + 6; } }
		int RowHeight { get { return tableModel == null ? 15 : tableModel.RowHeight; } }
		int TopRow { get { return vScroll.Visible ? vScroll.Value : 0; } }
		int XOff { get { return hScroll.Visible ? hScroll.Value : 0; } }
		int BodyHeight { get { return ClientSize.Height - HeaderHeight - (hScroll.Visible ? hScroll.Height : 0); } }
		int VisibleRows { get { return Math.Max(1, BodyHeight / RowHeight); } }

		bool Valid(CellPos p) { return p.Row >= 0 && p.Row < RowCount && p.Column >= 0 && p.Column < ColumnCount; }

		/// <summary>X offset (unscrolled) of column index c, or -1 when hidden.</summary>
		int ColumnX(int c)
		{
			int x = 0;
			for (int i = 0; i < c; i++) if (columnModel.Columns[i].Visible) x += columnModel.Columns[i].Width;
			return columnModel.Columns[c].Visible ? x : -1;
		}

		int ColumnAt(int x)
		{
			x += XOff;
			for (int i = 0, cx = 0; i < ColumnCount; i++)
			{
				Column c = columnModel.Columns[i];
				if (!c.Visible) continue;
				if (x >= cx && x < cx + c.Width) return i;
				cx += c.Width;
			}
			return -1;
		}

		internal void ColumnsChanged() { CancelEdit(); ModelChanged(); }

		internal void ModelChanged()
		{
			if (updating > 0) return;
			int total = 0;
			for (int i = 0; i < ColumnCount; i++) if (columnModel.Columns[i].Visible) total += columnModel.Columns[i].Width;
			hScroll.Visible = total > ClientSize.Width;
			int rows = RowCount, vis = VisibleRows;
			vScroll.Visible = rows > vis;
			hScroll.Visible = total > ClientSize.Width - (vScroll.Visible ? vScroll.Width : 0);
			vis = VisibleRows;
			vScroll.Visible = rows > vis;
			vScroll.Maximum = Math.Max(0, rows - 1);
			vScroll.LargeChange = vis;
			vScroll.Value = Math.Max(0, Math.Min(vScroll.Value, rows - vis));
			int w = Math.Max(1, ClientSize.Width - (vScroll.Visible ? vScroll.Width : 0));
			hScroll.Maximum = Math.Max(0, total - 1);
			hScroll.LargeChange = w;
			hScroll.Value = Math.Max(0, Math.Min(hScroll.Value, total - w));
			Invalidate();
		}

		protected override void OnResize(EventArgs e) { base.OnResize(e); ModelChanged(); }
		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
		protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }

		internal void SelectionChangedInternal()
		{
			Invalidate();
			if (SelectionChanged != null) SelectionChanged(this, new SelectionEventArgs());
		}

		/// <summary>Scrolls so that the cell is shown; invalid positions are ignored.</summary>
		public bool EnsureVisible(CellPos pos)
		{
			if (!Valid(pos)) return false;
			if (vScroll.Visible)
			{
				if (pos.Row < vScroll.Value) vScroll.Value = pos.Row;
				else if (pos.Row >= vScroll.Value + VisibleRows) vScroll.Value = Math.Min(vScroll.Maximum, pos.Row - VisibleRows + 1);
			}
			int x = ColumnX(pos.Column);
			if (hScroll.Visible && x >= 0)
			{
				int w = columnModel.Columns[pos.Column].Width, right = hScroll.Value + hScroll.LargeChange;
				if (x < hScroll.Value) hScroll.Value = x;
				else if (x + w > right) hScroll.Value = Math.Min(hScroll.Maximum - hScroll.LargeChange + 1, x + w - hScroll.LargeChange);
			}
			return true;
		}

		/// <summary>Reorders TableModel.Rows in place by the column's cells.</summary>
		public void Sort(int column, SortOrder order, bool stable)
		{
			if (tableModel == null || column < 0 || column >= ColumnCount) return;
			CancelEdit();
			Column col = columnModel.Columns[column];
			Func<Row, Cell> key = r => column < r.Cells.Count ? r.Cells[column] : null;
			IComparer<Cell> cmp = Comparer<Cell>.Create(col.Compare);
			var list = tableModel.Rows.List;
			// LINQ ordering is stable, so it serves both stable and unstable requests.
			Row[] sorted = (order == SortOrder.Descending ? list.OrderByDescending(key, cmp) : list.OrderBy(key, cmp)).ToArray();
			list.Clear();
			list.AddRange(sorted);
			sortCol = column;
			sortOrder = order;
			ModelChanged();
		}

		// ---- painting
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			int hh = HeaderHeight, rh = RowHeight, w = ClientSize.Width - (vScroll.Visible ? vScroll.Width : 0);
			g.Clear(BackColor);
			g.SetClip(new Rectangle(0, 0, w, ClientSize.Height - (hScroll.Visible ? hScroll.Height : 0)));
			if (RowCount == 0 && !string.IsNullOrEmpty(noItemsText))
				TextRenderer.DrawText(g, noItemsText, Font, new Rectangle(0, hh, w, rh * 2), SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			Rectangle header = new Rectangle(0, 0, w, hh);
			if (HeaderRenderer != null) HeaderRenderer.DrawBackground(g, header);
			else g.FillRectangle(SystemBrushes.Control, header);
			for (int c = 0; c < ColumnCount; c++)
			{
				Column col = columnModel.Columns[c];
				int x = ColumnX(c) - XOff;
				if (x < 0 && x + col.Width < 0 || !col.Visible || x > w) continue;
				Rectangle hr = new Rectangle(x, 0, col.Width, hh);
				g.DrawLine(SystemPens.ControlDark, hr.Right - 1, 2, hr.Right - 1, hh - 3);
				DrawText(g, col.Text, HeaderFont, hr, ForeColor, col.Alignment);
				if (c == sortCol)
				{
					int ax = hr.Right - 12, ay = hh / 2, d = sortOrder == SortOrder.Descending ? 1 : -1;
					g.FillPolygon(SystemBrushes.ControlDarkDark, new[] { new Point(ax - 4, ay - 2 * d), new Point(ax + 4, ay - 2 * d), new Point(ax, ay + 2 * d) });
					if (SortedColumnBackColor.A > 0) using (Brush b = new SolidBrush(SortedColumnBackColor)) g.FillRectangle(b, x, hh, col.Width, ClientSize.Height);
				}
				if (GridLines == GridLines.Both) g.DrawLine(SystemPens.ControlLight, hr.Right - 1, hh, hr.Right - 1, ClientSize.Height);
			}
			g.DrawLine(SystemPens.ControlDark, 0, hh - 1, w, hh - 1);
			for (int r = TopRow, y = hh; r < RowCount && y < ClientSize.Height; r++, y += rh)
			{
				Row row = tableModel.Rows[r];
				bool sel = tableModel.Selections.Items.Contains(row);
				Color back = sel ? (Focused ? SystemColors.Highlight : UnfocusedSelectionBackColor)
					: r % 2 == 1 && !AlternatingRowColor.IsEmpty ? AlternatingRowColor : Color.Empty;
				Color fore = sel && Focused ? SystemColors.HighlightText : row.ForeColor.IsEmpty ? ForeColor : row.ForeColor;
				if (!back.IsEmpty) using (Brush b = new SolidBrush(back)) g.FillRectangle(b, 0, y, w, rh);
				for (int c = 0; c < ColumnCount && c < row.Cells.Count; c++)
				{
					Column col = columnModel.Columns[c];
					int x = ColumnX(c) - XOff;
					if (!col.Visible || x > w || x + col.Width < 0) continue;
					Cell cell = row.Cells[c];
					Rectangle cr = new Rectangle(x, y, col.Width, rh);
					if (col is ImageColumn && cell.Image != null)
						g.DrawImage(cell.Image, cr.X + (cr.Width - cell.Image.Width) / 2, cr.Y + (cr.Height - cell.Image.Height) / 2, cell.Image.Width, cell.Image.Height);
					else DrawText(g, col.Display(cell), Font, cr, fore, col.Alignment);
				}
				if (GridLines == GridLines.Both) g.DrawLine(SystemPens.ControlLight, 0, y + rh - 1, w, y + rh - 1);
			}
		}

		static void DrawText(Graphics g, string s, Font f, Rectangle r, Color c, ColumnAlignment a)
		{
			if (string.IsNullOrEmpty(s)) return;
			TextFormatFlags fl = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix
				| (a == ColumnAlignment.Right ? TextFormatFlags.Right : a == ColumnAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left);
			r.Inflate(-3, 0);
			TextRenderer.DrawText(g, s, f, r, c, fl);
		}

		// ---- mouse and keys
		protected override void OnMouseDown(MouseEventArgs e)
		{
			Focus();
			base.OnMouseDown(e);
			int c = ColumnAt(e.X);
			if (e.Y < HeaderHeight)
			{
				if (e.Button == MouseButtons.Left && c >= 0 && HeaderStyle == ColumnHeaderStyle.Clickable && columnModel.Columns[c].Sortable)
					Sort(c, sortCol == c && sortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending, true);
				return;
			}
			int r = TopRow + (e.Y - HeaderHeight) / RowHeight;
			if (r >= RowCount) return;
			tableModel.Selections.SelectCell(r, Math.Max(c, 0));
			if (c >= 0) focused = new CellPos(r, c);
			Invalidate();
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			if (EditStartAction == EditStartAction.DoubleClick) BeginEdit();
			base.OnDoubleClick(e);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (vScroll.Visible) vScroll.Value = Math.Max(0, Math.Min(vScroll.Maximum - vScroll.LargeChange + 1, vScroll.Value - e.Delta / 40));
		}

		protected override bool IsInputKey(Keys keyData)
		{
			Keys k = keyData & Keys.KeyCode;
			return k == Keys.Up || k == Keys.Down || k == Keys.Enter || k == CustomEditKey || base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled || tableModel == null) return;
			if (EditStartAction == EditStartAction.CustomKey && e.KeyCode == CustomEditKey && CustomEditKey != Keys.None)
			{
				if (BeginEdit()) e.Handled = e.SuppressKeyPress = true;
				return;
			}
			if (e.KeyCode != Keys.Up && e.KeyCode != Keys.Down) return;
			int[] sel = SelectedIndicies;
			int r = sel.Length == 0 ? 0 : sel[0] + (e.KeyCode == Keys.Up ? -1 : 1);
			if (r < 0 || r >= RowCount) return;
			int c = focused.Column >= 0 ? focused.Column : 0;
			tableModel.Selections.SelectCell(r, c);
			FocusedCell = new CellPos(r, Math.Min(c, Math.Max(0, ColumnCount - 1)));
			e.Handled = true;
		}

		// ---- editing (only NumberColumn cells have an editor)
		bool Editable(int c) { return c >= 0 && c < ColumnCount && columnModel.Columns[c].Editable && columnModel.Columns[c].Visible && columnModel.Columns[c] is NumberColumn; }

		/// <summary>Edits the focused cell, or else the first editable cell of the selected row.</summary>
		bool BeginEdit()
		{
			int[] sel = SelectedIndicies;
			if (editor != null || sel.Length == 0) return false;
			int r = sel[0], c = focused.Row == r && Editable(focused.Column) ? focused.Column : -1;
			for (int i = 0; c < 0 && i < ColumnCount; i++) if (Editable(i)) c = i;
			if (c < 0 || c >= tableModel.Rows[r].Cells.Count) return false;
			FocusedCell = new CellPos(r, c);
			NumberColumn col = (NumberColumn)columnModel.Columns[c];
			editCell = tableModel.Rows[r].Cells[c];
			editor = new NumericUpDown { Minimum = col.Minimum, Maximum = col.Maximum, DecimalPlaces = 2, TextAlign = HorizontalAlignment.Right };
			editor.Value = Math.Max(col.Minimum, Math.Min(col.Maximum, NumberColumn.Value(editCell)));
			editor.Bounds = new Rectangle(ColumnX(c) - XOff, HeaderHeight + (r - TopRow) * RowHeight, col.Width, RowHeight);
			editor.Leave += (s, e) => EndEdit(true);
			Controls.Add(editor);
			editor.Focus();
			editor.Select(0, editor.Text.Length);
			return true;
		}

		/// <summary>Enter commits, Escape cancels while the editor is open.</summary>
		protected override bool ProcessDialogKey(Keys keyData)
		{
			if (editor != null && (keyData == Keys.Enter || keyData == Keys.Escape))
			{
				EndEdit(keyData == Keys.Enter);
				Focus();
				return true;
			}
			return base.ProcessDialogKey(keyData);
		}

		void CancelEdit() { EndEdit(false); }

		void EndEdit(bool commit)
		{
			NumericUpDown ed = editor;
			if (ed == null) return;
			editor = null;
			if (commit)
			{
				decimal v;
				// via double: drops the editor's trailing zeros (42,00 -> 42)
				editCell.Data = (decimal)(double)(decimal.TryParse(ed.Text, out v) ? Math.Max(ed.Minimum, Math.Min(ed.Maximum, v)) : ed.Value);
			}
			// Removed later: this may run inside the editor's own Leave event.
			Action drop = () => { Controls.Remove(ed); ed.Dispose(); };
			if (IsHandleCreated) BeginInvoke(drop); else drop();
			Invalidate();
			if (commit && EditingStopped != null) EditingStopped(this, new CellEditEventArgs());
		}
	}
}
