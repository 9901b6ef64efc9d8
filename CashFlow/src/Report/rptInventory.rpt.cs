using CrystalDecisions.CrystalReports.Engine;

namespace CashFlow.Report
{
	/// <summary>
	/// Typed wrapper over the embedded rptInventory.rpt layout: the inventory sheet that
	/// frmInventoryEdit prints from the rows it shows (data: dsInventory).
	/// Callers set its parameters by name (Helpers.SetParameter) and its data through
	/// SetDataSource, so it exposes no section or parameter accessors.
	/// </summary>
	public class rptInventory : ReportClass
	{
		public rptInventory()
		{
		}

		/// <summary>
		/// Names the embedded layout; it must match the .rpt file name, and assignments are ignored.
		/// </summary>
		public override string ResourceName
		{
			get
			{
				return "rptInventory.rpt";
			}
			set
			{
			}
		}
	}
}
