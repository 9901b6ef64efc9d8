using CrystalDecisions.CrystalReports.Engine;

namespace CashFlow.Report
{
	/// <summary>
	/// Typed wrapper over the embedded rptActions.rpt layout: the actions offer / agreement and
	/// its notices, shown and printed by frmReportViewerActions (data: dsActions).
	/// Callers set its parameters by name (Helpers.SetParameter) and its data through
	/// SetDataSource, so it exposes no section or parameter accessors.
	/// </summary>
	public class rptActions : ReportClass
	{
		public rptActions()
		{
		}

		/// <summary>
		/// Names the embedded layout; it must match the .rpt file name, and assignments are ignored.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "rptActions.rpt";
			}
			set
			{
			}
		}
	}
}
