using CrystalDecisions.CrystalReports.Engine;

namespace CashFlow.Report
{
	/// <summary>
	/// Typed wrapper over the embedded rptStockInOut.rpt layout: the stock receipt and issue
	/// slips (RAKBE, RAKKI) that frmReportViewerStockInOut builds through Helpers.CreateInvoiceReport.
	/// Callers set its parameters by name (Helpers.SetParameter) and its data through
	/// SetDataSource, so it exposes no section or parameter accessors.
	/// </summary>
	public class rptStockInOut : ReportClass
	{
		public rptStockInOut()
		{
		}

		/// <summary>
		/// Names the embedded layout; it must match the .rpt file name, and assignments are ignored.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "rptStockInOut.rpt";
			}
			set
			{
			}
		}
	}
}
