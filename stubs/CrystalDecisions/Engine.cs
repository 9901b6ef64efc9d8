// Stand-in for Crystal Reports (a report renderer that can't be had here): only the members CashFlow calls; the viewer shows the data and parameter values handed to the report.
// Engine part: report documents hold the DataSet and the parameter values the code hands them,
// sections and report objects are made on first use (there is no .rpt layout behind them), and
// printing sends the same content as text lines to the default printer.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
	public class ReportDocument : Component
	{
		DataSet m_Data;
		readonly DataDefinition m_DataDefinition;
		readonly ReportDefinition m_ReportDefinition = new ReportDefinition();

		public ReportDocument()
		{
			m_DataDefinition = new DataDefinition(this);
		}

		// Raised when the data, a parameter value or Refresh changes what the report shows.
		internal event EventHandler Changed;

		internal void OnChanged()
		{
			EventHandler h = Changed;
			if (h != null)
				h(this, EventArgs.Empty);
		}

		internal DataSet Data { get { return m_Data; } }

		public DataDefinition DataDefinition { get { return m_DataDefinition; } }

		public ReportDefinition ReportDefinition { get { return m_ReportDefinition; } }

		// The report keeps the data as it was when handed over (a copy), as a renderer would.
		public void SetDataSource(DataSet dataSet)
		{
			DataSet copy = dataSet;
			if (dataSet != null)
			{
				try { copy = dataSet.Copy(); }
				catch (Exception) { copy = dataSet; }
			}
			m_Data = copy;
			OnChanged();
		}

		public virtual void Refresh()
		{
			OnChanged();
		}

		internal virtual string Title { get { return GetType().Name; } }

		// The content as plain lines: the report name, "name = value" per parameter, then each table
		// with its column names and rows.
		internal List<string> TextLines()
		{
			List<string> lines = new List<string>();
			lines.Add(Title);
			foreach (ParameterFieldDefinition p in m_DataDefinition.ParameterFields.All)
			{
				string[] parts = p.ValueText.Replace("\r\n", "\n").Split('\n');
				lines.Add(p.Name + " = " + parts[0]);
				for (int i = 1; i < parts.Length; i++)
					lines.Add(new string(' ', p.Name.Length + 3) + parts[i]);
			}
			if (m_Data != null)
			{
				foreach (DataTable t in m_Data.Tables)
				{
					lines.Add(string.Empty);
					lines.Add(t.TableName);
					List<string> cells = new List<string>();
					foreach (DataColumn c in t.Columns)
						cells.Add(c.ColumnName);
					lines.Add(string.Join(" | ", cells.ToArray()));
					foreach (DataRow r in t.Rows)
					{
						if (r.RowState == DataRowState.Deleted)
							continue;
						cells.Clear();
						foreach (object v in r.ItemArray)
							cells.Add(v == null || v is DBNull ? string.Empty : Convert.ToString(v, CultureInfo.CurrentCulture).Replace("\n", " ").Replace("\r", ""));
						lines.Add(string.Join(" | ", cells.ToArray()));
					}
				}
			}
			return lines;
		}

		static bool PrinterInstalled()
		{
			try { return PrinterSettings.InstalledPrinters.Count > 0; }
			catch (Exception) { return false; }
		}

		// Prints TextLines() on the default printer; pages are counted in printed text pages.
		// startPageN/endPageN of 0 (PrinterSettings defaults) print everything. No printer: nothing.
		public virtual void PrintToPrinter(int nCopies, bool collated, int startPageN, int endPageN)
		{
			if (!PrinterInstalled())
				return;
			List<string> lines = TextLines();
			int first = startPageN > 0 ? startPageN : 1;
			int last = endPageN >= first ? endPageN : int.MaxValue;
			using (PrintDocument pd = new PrintDocument())
			using (Font font = new Font(FontFamily.GenericMonospace, 9f))
			{
				pd.DocumentName = Title;
				if (nCopies > 0)
					pd.PrinterSettings.Copies = (short)Math.Min(nCopies, (int)short.MaxValue);
				pd.PrinterSettings.Collate = collated;
				int page = 0, next = 0;
				pd.BeginPrint += delegate { page = 0; next = 0; };
				pd.PrintPage += delegate(object sender, PrintPageEventArgs e)
				{
					Rectangle m = e.MarginBounds;
					float h = font.GetHeight(e.Graphics);
					int perPage = Math.Max(1, (int)(m.Height / h));
					while (page + 1 < first && next < lines.Count)
					{
						page++;
						next += perPage;
					}
					page++;
					float y = m.Top;
					for (int i = 0; i < perPage && next < lines.Count; i++, next++, y += h)
						e.Graphics.DrawString(lines[next], font, Brushes.Black, new RectangleF(m.Left, y, m.Width, h));
					e.HasMorePages = next < lines.Count && page < last;
				};
				pd.Print();
			}
		}
	}

	public class ReportClass : ReportDocument
	{
		string m_ResourceName;

		public virtual string ResourceName
		{
			get { return m_ResourceName; }
			set { m_ResourceName = value; }
		}

		internal override string Title
		{
			get { return string.IsNullOrEmpty(ResourceName) ? base.Title : ResourceName; }
		}
	}

	public class DataDefinition
	{
		readonly ParameterFieldDefinitions m_Fields;

		internal DataDefinition(ReportDocument owner)
		{
			m_Fields = new ParameterFieldDefinitions(owner);
		}

		public ParameterFieldDefinitions ParameterFields { get { return m_Fields; } }
	}

	// Parameters are made on first use by name, in that order (no layout declares them here).
	public class ParameterFieldDefinitions
	{
		readonly ReportDocument m_Owner;
		readonly List<ParameterFieldDefinition> m_List = new List<ParameterFieldDefinition>();
		readonly Dictionary<string, ParameterFieldDefinition> m_ByName = new Dictionary<string, ParameterFieldDefinition>(StringComparer.OrdinalIgnoreCase);

		internal ParameterFieldDefinitions(ReportDocument owner)
		{
			m_Owner = owner;
		}

		internal List<ParameterFieldDefinition> All { get { return m_List; } }

		public ParameterFieldDefinition this[int index] { get { return m_List[index]; } }

		public ParameterFieldDefinition this[string name]
		{
			get
			{
				ParameterFieldDefinition p;
				if (!m_ByName.TryGetValue(name, out p))
				{
					p = new ParameterFieldDefinition(m_Owner, name);
					m_ByName.Add(name, p);
					m_List.Add(p);
				}
				return p;
			}
		}
	}

	public class ParameterFieldDefinition : IParameterField
	{
		readonly ReportDocument m_Owner;
		readonly string m_Name;
		ParameterDiscreteValue m_Value;

		internal ParameterFieldDefinition(ReportDocument owner, string name)
		{
			m_Owner = owner;
			m_Name = name;
		}

		internal string Name { get { return m_Name; } }

		internal string ValueText
		{
			get { return m_Value == null || m_Value.Value == null ? string.Empty : Convert.ToString(m_Value.Value, CultureInfo.CurrentCulture); }
		}

		// A copy of the current value(s); the caller adds to it and applies it.
		public ParameterValues CurrentValues
		{
			get
			{
				ParameterValues v = new ParameterValues();
				if (m_Value != null)
					v.Add(m_Value);
				return v;
			}
		}

		// Single-value parameters: the last value in the list is the current value.
		public void ApplyCurrentValues(ParameterValues currentValues)
		{
			m_Value = currentValues == null || currentValues.Items.Count == 0 ? null : currentValues.Items[currentValues.Items.Count - 1];
			m_Owner.OnChanged();
		}
	}

	public class ReportDefinition
	{
		readonly Sections m_Sections = new Sections();

		public Sections Sections { get { return m_Sections; } }
	}

	// Sections and report objects only keep what the code sets on them (nothing is laid out).
	public class Sections
	{
		readonly List<Section> m_List = new List<Section>();
		readonly Dictionary<string, Section> m_ByName = new Dictionary<string, Section>(StringComparer.OrdinalIgnoreCase);

		public Section this[int index]
		{
			get
			{
				while (m_List.Count <= index)
					Add("Section" + (m_List.Count + 1).ToString(CultureInfo.InvariantCulture));
				return m_List[index];
			}
		}

		public Section this[string name]
		{
			get
			{
				Section s;
				return m_ByName.TryGetValue(name, out s) ? s : Add(name);
			}
		}

		Section Add(string name)
		{
			Section s = new Section();
			m_List.Add(s);
			if (!m_ByName.ContainsKey(name))
				m_ByName.Add(name, s);
			return s;
		}
	}

	public class Section
	{
		readonly ReportObjects m_Objects = new ReportObjects();

		public ReportObjects ReportObjects { get { return m_Objects; } }
	}

	public class ReportObjects
	{
		readonly Dictionary<string, ReportObject> m_ByName = new Dictionary<string, ReportObject>(StringComparer.OrdinalIgnoreCase);

		public ReportObject this[string name]
		{
			get
			{
				ReportObject o;
				if (!m_ByName.TryGetValue(name, out o))
				{
					o = new ReportObject();
					m_ByName.Add(name, o);
				}
				return o;
			}
		}
	}

	public class ReportObject
	{
		readonly ObjectFormat m_Format = new ObjectFormat();

		public ObjectFormat ObjectFormat { get { return m_Format; } }
	}

	public class ObjectFormat
	{
		public bool EnableCanGrow { get; set; }
	}
}
