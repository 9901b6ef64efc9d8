using CrystalDecisions.CrystalReports.Engine;

namespace CashFlow.Report
{
	/// <summary>
	/// Typed wrapper over the embedded rptInvoiceDiff.rpt layout: the invoice print that
	/// frmReportViewer uses when the document carries a difference (diffError, data: dsInvoice).
	/// Callers set its parameters by name (Helpers.SetParameter) and its data through
	/// SetDataSource, so it exposes no section or parameter accessors.
	/// </summary>
	public class rptInvoiceDiff : ReportClass
	{
		public rptInvoiceDiff()
		{
		}

		/// <summary>
		/// Names the embedded layout; it must match the .rpt file name, and assignments are ignored.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "rptInvoiceDiff.rpt";
			}
			set
			{
			}
		}
	}
}
