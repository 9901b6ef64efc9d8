using CrystalDecisions.CrystalReports.Engine;

namespace CashFlow.Report
{
	/// <summary>
	/// Typed wrapper over the embedded rptInvoice.rpt layout: the Hungarian invoice, delivery note,
	/// order and storno print that frmReportViewer builds through Helpers.CreateInvoiceReport (data:
	/// dsInvoice).
	/// Callers set its parameters by name (Helpers.SetParameter) and its data through
	/// SetDataSource, so it exposes no section or parameter accessors.
	/// </summary>
	public class rptInvoice : ReportClass
	{
		public rptInvoice()
		{
		}

		/// <summary>
		/// Names the embedded layout; it must match the .rpt file name, and assignments are ignored.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "rptInvoice.rpt";
			}
			set
			{
			}
		}
	}
}
