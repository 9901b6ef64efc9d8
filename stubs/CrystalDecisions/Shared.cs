// Stand-in for Crystal Reports (a report renderer that can't be had here): only the members CashFlow calls; the viewer shows the data and parameter values handed to the report.
// Shared and ReportSource parts: parameter values, and the types the project's Cachedrpt* classes name.
using System;
using System.Collections.Generic;

namespace CrystalDecisions.Shared
{
	// Implemented by ParameterFieldDefinition; the rpt* classes only return it.
	public interface IParameterField
	{
	}

	public class ParameterDiscreteValue
	{
		public object Value { get; set; }
	}

	public class ParameterValues
	{
		readonly List<ParameterDiscreteValue> m_Items = new List<ParameterDiscreteValue>();

		internal List<ParameterDiscreteValue> Items { get { return m_Items; } }

		public void Add(ParameterDiscreteValue value)
		{
			m_Items.Add(value);
		}
	}

	// Only named in the Cachedrpt* classes' [ToolboxBitmap(typeof(ExportOptions), ...)].
	public class ExportOptions
	{
	}
}

namespace CrystalDecisions.ReportSource
{
	// Named by the Cachedrpt* classes; nothing creates or caches reports through it here, so it declares no members.
	public interface ICachedReport
	{
	}

	// Only the parameter type of the Cachedrpt* classes' GetCustomizedCacheKey.
	public class RequestContext
	{
	}

	public static class CachedReportConstants
	{
		public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(1);
	}
}
