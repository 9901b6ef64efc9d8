using CrystalDecisions.CrystalReports.Engine;

namespace CashFlow.Report
{
	/// <summary>
	/// Typed wrapper over the embedded rptCPAnalyze.rpt layout: the cash-point analysis for a
	/// period, shown by frmReportViewerCashPoint.
	/// Callers set its parameters by name (Helpers.SetParameter) and its data through
	/// SetDataSource, so it exposes no section or parameter accessors.
	/// </summary>
	public class rptCPAnalyze : ReportClass
	{
		public rptCPAnalyze()
		{
		}

		/// <summary>
		/// Names the embedded layout; it must match the .rpt file name, and assignments are ignored.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "rptCPAnalyze.rpt";
			}
			set
			{
			}
		}
	}
}
