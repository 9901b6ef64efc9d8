using System.Data;

namespace CashFlow.Report
{
	/// <summary>
	/// Shipping sheet (rptSpeditor): one row per delivery note, filled by frmReportViewerSpeditor.
	/// </summary>
	public class dsSpeditor : DataSet
	{
		public dsSpeditor()
		{
			this.DataSetName = "dsSpeditor";
			DataTable table = this.Tables.Add("Table");
			table.Columns.Add("CarryNumber", typeof(string));
			table.Columns.Add("Partner", typeof(string));
			table.Columns.Add("Address", typeof(string));
			table.Columns.Add("Count", typeof(int));
			table.Columns.Add("Brutto", typeof(double));
			table.Columns.Add("Accomplish", typeof(string));
			table.Columns.Add("BoxNumber", typeof(int));
		}
	}
}
