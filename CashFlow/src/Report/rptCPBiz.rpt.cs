using CrystalDecisions.CrystalReports.Engine;

namespace CashFlow.Report
{
	/// <summary>
	/// Typed wrapper over the embedded rptCPBiz.rpt layout: the cash-in / cash-out voucher that
	/// frmReportViewerCashPoint shows and prints (data: dsCashPointBiz).
	/// Callers set its parameters by name (Helpers.SetParameter) and its data through
	/// SetDataSource, so it exposes no section or parameter accessors.
	/// </summary>
	public class rptCPBiz : ReportClass
	{
		public rptCPBiz()
		{
		}

		/// <summary>
		/// Names the embedded layout; it must match the .rpt file name, and assignments are ignored.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "rptCPBiz.rpt";
			}
			set
			{
			}
		}
	}
}
