using System.Data;

namespace CashFlow.Report
{
	/// <summary>
	/// Products below their minimum stock (rptStockActList), filled by frmStockActReport.
	/// </summary>
	public class dsStockActList : DataSet
	{
		public dsStockActList()
		{
			this.DataSetName = "dsStockActList";
			DataTable table = this.Tables.Add("Table");
			table.Columns.Add("ProductCode", typeof(string));
			table.Columns.Add("ProductName", typeof(string));
			table.Columns.Add("ProductBarCode", typeof(string));
			table.Columns.Add("MinQuantity", typeof(string));
			table.Columns.Add("ActQuantity", typeof(string));
		}
	}
}
