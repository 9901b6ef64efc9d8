using System.Data;

namespace CashFlow.Report
{
	/// <summary>
	/// Inventory sheet (rptInventory): the rows shown in frmInventoryEdit with stock, counted quantity
	/// and difference.
	/// </summary>
	public class dsInventory : DataSet
	{
		public dsInventory()
		{
			this.DataSetName = "dsInventory";
			DataTable table = this.Tables.Add("Table");
			table.Columns.Add("ProductCode", typeof(string));
			table.Columns.Add("ProductName", typeof(string));
			table.Columns.Add("Netto", typeof(string));
			table.Columns.Add("Brutto", typeof(string));
			table.Columns.Add("InStock", typeof(string));
			table.Columns.Add("InventoryResult", typeof(string));
			table.Columns.Add("Diff", typeof(string));
		}
	}
}
