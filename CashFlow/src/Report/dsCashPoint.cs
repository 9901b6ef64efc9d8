using System.Data;

namespace CashFlow.Report
{
	/// <summary>
	/// Data set of the cash-point journal and analysis reports (rptCPNaplo, rptCPAnalyze).
	/// frmReportViewerCashPoint replaces it with the table CashPoint.GatNaploData or
	/// CashPoint.GetCashPointAnalizeNaplo returns, so it declares no table of its own.
	/// </summary>
	public class dsCashPoint : DataSet
	{
		public dsCashPoint()
		{
			this.DataSetName = "dsCashPoint";
		}
	}
}
