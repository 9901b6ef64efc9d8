using System;
using System.Data;

namespace CashFlow.Report
{
	/// <summary>
	/// Items of a cash voucher (rptCPBiz), as frmCashPointEdit hands them to frmReportViewerCashPoint;
	/// the columns are those of a saved cash-point entry (CashPoint.GetACashPoint).
	/// </summary>
	public class dsCashPointBiz : DataSet
	{
		public dsCashPointBiz()
		{
			this.DataSetName = "dsCashPointBiz";
			DataTable table = this.Tables.Add("Table");
			table.Columns.Add("cBizInvoice", typeof(string));
			table.Columns.Add("cCashPointNumber", typeof(string));
			table.Columns.Add("PartnerName", typeof(string));
			table.Columns.Add("ExpenseName", typeof(string));
			table.Columns.Add("nBrutto", typeof(double));
			table.Columns.Add("dDate", typeof(DateTime));
			table.Columns.Add("uPartnerID", typeof(Guid));
			table.Columns.Add("uExpenseID", typeof(Guid));
			table.Columns.Add("cRemark", typeof(string));
		}
	}
}
