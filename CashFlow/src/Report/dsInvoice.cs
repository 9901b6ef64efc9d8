using System.Data;

namespace CashFlow.Report
{
	/// <summary>
	/// Invoice lines of the printed invoice, delivery note, order and stock documents (rptInvoice,
	/// rptInvoiceDiff, rptInvoiceICDiff, rptInvoiceEng, rptStockInOut). Helpers.CreateInvoiceReport adds
	/// one "Table" row per line, with the amounts already formatted, and then the print-data table.
	/// </summary>
	public class dsInvoice : DataSet
	{
		public dsInvoice()
		{
			this.DataSetName = "dsInvoice";
			DataTable table = this.Tables.Add("Table");
			table.Columns.Add("KSH", typeof(string));
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Count", typeof(string));
			table.Columns.Add("ME", typeof(string));
			table.Columns.Add("PriceNetto", typeof(string));
			table.Columns.Add("PriceNettoSum", typeof(string));
			table.Columns.Add("VAT", typeof(string));
			table.Columns.Add("VATValue", typeof(string));
			table.Columns.Add("PriceBruttoSum", typeof(string));
			table.Columns.Add("DiffRemark", typeof(string));
		}
	}
}
