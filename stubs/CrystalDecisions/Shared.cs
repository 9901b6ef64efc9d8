// Stand-in for Crystal Reports (a report renderer that can't be had here): only the members CashFlow calls; the viewer shows the data and parameter values handed to the report.
// Shared and ReportSource parts: parameter values, and what the project's Cachedrpt* classes implement.
using System;
using System.Collections.Generic;
using CrystalDecisions.CrystalReports.Engine;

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
	public interface ICachedReport
	{
		bool IsCacheable { get; set; }
		bool ShareDBLogonInfo { get; set; }
		TimeSpan CacheTimeOut { get; set; }
		ReportDocument CreateReport();
		string GetCustomizedCacheKey(RequestContext request);
	}

	public class RequestContext
	{
	}

	public static class CachedReportConstants
	{
		public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(1);
	}
}
