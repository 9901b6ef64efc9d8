using CrystalDecisions.CrystalReports.Engine;

namespace CashFlow.Report
{
	/// <summary>
	/// Typed wrapper over the embedded rptStockList.rpt layout: the full stock list of
	/// frmStockActReport (data: dsStockList; parameters nettoSum, bruttoSum).
	/// Callers set its parameters by name (Helpers.SetParameter) and its data through
	/// SetDataSource, so it exposes no section or parameter accessors.
	/// </summary>
	public class rptStockList : ReportClass
	{
		public rptStockList()
		{
		}

		/// <summary>
		/// Names the embedded layout; it must match the .rpt file name, and assignments are ignored.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "rptStockList.rpt";
			}
			set
			{
			}
		}
	}
}
