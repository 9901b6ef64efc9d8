// Stand-in for Crystal Reports (a report renderer that can't be had here): only the members CashFlow calls; the viewer shows the data and parameter values handed to the report.
// Viewer part: a scrolling panel with one read-only grid of "name | value" for the parameters and a
// read-only grid per data table, rebuilt whenever the report's data or parameters change.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
	public class CrystalReportViewer : Control
	{
		const int MaxVisibleRows = 20;
		readonly Panel m_Panel;
		object m_Source;
		bool m_Dirty, m_Pending;
		Font m_Bold;

		public CrystalReportViewer()
		{
			m_Panel = new Panel();
			m_Panel.Dock = DockStyle.Fill;
			m_Panel.AutoScroll = true;
			m_Panel.BackColor = SystemColors.AppWorkspace;
			Controls.Add(m_Panel);
		}

		// Designer-set options; there is no toolbar or group tree, so they are only kept.
		public int ActiveViewIndex { get; set; }
		public bool DisplayGroupTree { get; set; }
		public bool ShowCloseButton { get; set; }
		public bool ShowExportButton { get; set; }
		public bool ShowGotoPageButton { get; set; }
		public bool ShowGroupTreeButton { get; set; }
		public bool ShowPrintButton { get; set; }
		public bool ShowRefreshButton { get; set; }
		public bool ShowTextSearchButton { get; set; }

		public object ReportSource
		{
			get { return m_Source; }
			set
			{
				ReportDocument old = m_Source as ReportDocument;
				if (old != null)
					old.Changed -= OnReportChanged;
				m_Source = value;
				ReportDocument doc = value as ReportDocument;
				if (doc != null)
					doc.Changed += OnReportChanged;
				m_Dirty = true;
				if (IsHandleCreated)
					Rebuild();
			}
		}

		// Sends the shown content to the default printer (nothing when no printer is installed).
		public void PrintReport()
		{
			ReportDocument doc = m_Source as ReportDocument;
			if (doc != null)
				doc.PrintToPrinter(1, false, 0, 0);
		}

		void OnReportChanged(object sender, EventArgs e)
		{
			m_Dirty = true;
			if (IsHandleCreated && !m_Pending)
			{
				m_Pending = true;
				BeginInvoke(new MethodInvoker(Rebuild));
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (m_Dirty)
				Rebuild();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				ReportDocument doc = m_Source as ReportDocument;
				if (doc != null)
					doc.Changed -= OnReportChanged;
				if (m_Bold != null)
					m_Bold.Dispose();
			}
			base.Dispose(disposing);
		}

		void Rebuild()
		{
			m_Pending = false;
			if (!m_Dirty)
				return;
			m_Dirty = false;
			m_Panel.SuspendLayout();
			while (m_Panel.Controls.Count > 0)
			{
				Control c = m_Panel.Controls[0];
				m_Panel.Controls.RemoveAt(0);
				c.Dispose();
			}
			ReportDocument doc = m_Source as ReportDocument;
			if (doc != null)
			{
				// Docked to the top in reverse order, so the parameters come first.
				if (doc.Data != null)
					for (int i = doc.Data.Tables.Count - 1; i >= 0; i--)
						AddTable(doc.Data.Tables[i]);
				DataGridView pg = NewGrid();
				pg.ColumnHeadersVisible = false;
				pg.Columns.Add("name", string.Empty);
				pg.Columns.Add("value", string.Empty);
				pg.Columns[1].DefaultCellStyle.WrapMode = DataGridViewTriState.True;
				pg.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
				foreach (ParameterFieldDefinition p in doc.DataDefinition.ParameterFields.All)
				{
					// Multi-line values keep their lines: the row is made tall enough for them.
					string text = p.ValueText.Replace("\r\n", "\n");
					int row = pg.Rows.Add(p.Name, text);
					int lines = text.Split('\n').Length;
					if (lines > 1)
						pg.Rows[row].Height = lines * pg.Font.Height + 8;
				}
				if (pg.Rows.Count > 0)
				{
					pg.Height = GridHeight(pg, pg.Rows.Count, 0, int.MaxValue);
					m_Panel.Controls.Add(pg);
				}
				else
					pg.Dispose();
				Label title = NewLabel(doc.Title);
				if (m_Bold == null)
					m_Bold = new Font(Font, FontStyle.Bold);
				title.Font = m_Bold;
				m_Panel.Controls.Add(title);
			}
			m_Panel.ResumeLayout(true);
		}

		void AddTable(DataTable table)
		{
			DataGridView g = NewGrid();
			g.AutoGenerateColumns = true;
			g.DataSource = table;
			g.Height = GridHeight(g, Math.Max(table.Rows.Count, 1), g.ColumnHeadersHeight, MaxVisibleRows);
			m_Panel.Controls.Add(g);
			m_Panel.Controls.Add(NewLabel(table.TableName + " (" + table.Rows.Count + ")"));
		}

		// All parameter rows are shown (the panel scrolls); a data grid shows up to MaxVisibleRows.
		static int GridHeight(DataGridView g, int rows, int header, int max)
		{
			int h = header + 4;
			int n = Math.Min(rows, max);
			for (int i = 0; i < n; i++)
				h += i < g.Rows.Count ? g.Rows[i].Height : g.RowTemplate.Height;
			return h + SystemInformation.HorizontalScrollBarHeight;
		}

		static DataGridView NewGrid()
		{
			DataGridView g = new DataGridView();
			g.Dock = DockStyle.Top;
			g.ReadOnly = true;
			g.AllowUserToAddRows = false;
			g.AllowUserToDeleteRows = false;
			g.RowHeadersVisible = false;
			g.BackgroundColor = SystemColors.Window;
			// A report view: no highlighted current cell.
			g.DefaultCellStyle.SelectionBackColor = SystemColors.Window;
			g.DefaultCellStyle.SelectionForeColor = SystemColors.WindowText;
			return g;
		}

		static Label NewLabel(string text)
		{
			Label l = new Label();
			l.Dock = DockStyle.Top;
			l.AutoSize = false;
			l.Height = 22;
			l.TextAlign = ContentAlignment.BottomLeft;
			l.Text = text;
			return l;
		}
	}
}
