using CrystalDecisions.CrystalReports.Engine;

namespace CashFlow.Report
{
	/// <summary>
	/// Typed wrapper over the embedded rptInvoiceICDiff.rpt layout: the order and delivery
	/// shortage documents (CARRYDIFF, INVOICEDIFF) that frmReportViewer prints.
	/// Callers set its parameters by name (Helpers.SetParameter) and its data through
	/// SetDataSource, so it exposes no section or parameter accessors.
	/// </summary>
	public class rptInvoiceICDiff : ReportClass
	{
		public rptInvoiceICDiff()
		{
		}

		/// <summary>
		/// Names the embedded layout; it must match the .rpt file name, and assignments are ignored.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "rptInvoiceICDiff.rpt";
			}
			set
			{
			}
		}
	}
}
