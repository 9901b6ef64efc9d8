using System.Data;

namespace CashFlow.Report
{
	/// <summary>
	/// Transfer suggestion / approval list (rptTransfer, rptTransferSugg): one row per invoice, filled
	/// by frmReportViewerTransfer from its grid.
	/// </summary>
	public class dsTransferData : DataSet
	{
		public dsTransferData()
		{
			this.DataSetName = "dsTransferData";
			DataTable table = this.Tables.Add("Table");
			table.Columns.Add("sInvoiceNr", typeof(string));
			table.Columns.Add("sPartnerName", typeof(string));
			table.Columns.Add("dCreateDate", typeof(string));
			table.Columns.Add("dDueDate", typeof(string));
			table.Columns.Add("nNetto", typeof(string));
			table.Columns.Add("nBrutto", typeof(string));
			table.Columns.Add("sRemark", typeof(string));
			table.Columns.Add("nActPayed", typeof(string));
			table.Columns.Add("nRemain", typeof(string));
		}
	}
}
