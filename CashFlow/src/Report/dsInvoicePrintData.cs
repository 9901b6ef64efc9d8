using System.Data;

namespace CashFlow.Report
{
	/// <summary>
	/// Print data that goes with a document's lines: the closing remark and the company logo. Callers
	/// clone its table into the report's own data set, so the table is not named "Table".
	/// </summary>
	public class dsInvoicePrintData : DataSet
	{
		public dsInvoicePrintData()
		{
			this.DataSetName = "dsInvoicePrintData";
			DataTable table = this.Tables.Add("PrintData");
			table.Columns.Add("EndRemark", typeof(string));
			table.Columns.Add("InvoiceImage", typeof(byte[]));
		}
	}
}
