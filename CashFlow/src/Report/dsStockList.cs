using System.Data;

namespace CashFlow.Report
{
	/// <summary>
	/// Stock list (rptStockList): one row per product with its first sale prices, quantity and line
	/// totals, filled by frmStockActReport.
	/// </summary>
	public class dsStockList : DataSet
	{
		public dsStockList()
		{
			this.DataSetName = "dsStockList";
			DataTable table = this.Tables.Add("Table");
			table.Columns.Add("ProductCode", typeof(string));
			table.Columns.Add("ProductName", typeof(string));
			table.Columns.Add("Netto", typeof(string));
			table.Columns.Add("Brutto", typeof(string));
			table.Columns.Add("Quantity", typeof(string));
			table.Columns.Add("NettoSum", typeof(string));
			table.Columns.Add("BruttoSum", typeof(string));
		}
	}
}
