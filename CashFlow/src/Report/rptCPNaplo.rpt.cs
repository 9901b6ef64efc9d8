using CrystalDecisions.CrystalReports.Engine;

namespace CashFlow.Report
{
	/// <summary>
	/// Typed wrapper over the embedded rptCPNaplo.rpt layout: the daily cash-point journal and
	/// period report, with the denomination counts, shown by frmReportViewerCashPoint.
	/// Callers set its parameters by name (Helpers.SetParameter) and its data through
	/// SetDataSource, so it exposes no section or parameter accessors.
	/// </summary>
	public class rptCPNaplo : ReportClass
	{
		public rptCPNaplo()
		{
		}

		/// <summary>
		/// Names the embedded layout; it must match the .rpt file name, and assignments are ignored.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "rptCPNaplo.rpt";
			}
			set
			{
			}
		}
	}
}
