/*
 * Builds, shows and prints one of three Crystal reports, chosen by flags the caller sets through
 * write-only properties before the form loads. A period analysis is built when IsAnalyze is set,
 * otherwise a daily cash journal when IsNaplo is set, and otherwise a single cash voucher. The
 * journal adds counted banknotes and coins, a surplus or shortage, and the day's entry range.
 * Printing a voucher first stores it through SaveData: a new voucher number is assigned and the
 * entries are updated or inserted, with invoice payments recorded. The voucher is then rebuilt and
 * printed until the user confirms success. Journal and analysis reports print through the viewer.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Drawing.Printing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using CashFlow.BusinessLogic;
using CashFlow.Report;


namespace CashFlow
{
	/// <summary>
	/// Summary description for frmReportViewerCashPoint.
	/// </summary>
	public partial class frmReportViewerCashPoint : System.Windows.Forms.Form
	{
		/// <summary>
		/// Identifies the single CashPoint row that is read for the voucher and updated on save; in
		/// edit mode it is also the row passed to UpdateAdvance.
		/// </summary>
		private System.Guid m_CashPointID = System.Guid.Empty;
		private bool m_IsNaplo = false;
		/// <summary>
		/// Analysis takes precedence over the journal in the Load handler; with neither flag set
		/// the voucher report is built.
		/// </summary>
		private bool m_IsAnalyze = false;
		private System.Guid m_PartnerID = System.Guid.Empty;
		private System.Guid m_ExpenseID = System.Guid.Empty;
		/// <summary>
		/// When set, the voucher's rows come from m_CashPointItems instead of the database, and
		/// saving writes one cash entry per row.
		/// </summary>
		private bool m_IsMultipleData = false;
		private bool m_IsView = false;
		/// <summary>
		/// In edit mode the existing m_CashPointNumber is kept instead of drawing a new one, and
		/// rows are updated rather than inserted.
		/// </summary>
		private bool m_IsEdit = false;
		private String m_AtvevoName = string.Empty;
		private String m_AtvevoSzemIg = string.Empty;
		private System.Guid m_AtvevoID = System.Guid.Empty;
		/// <summary>
		/// Selects income or expense throughout: the voucher title, the B or K number prefix and
		/// counter key, the printer-count setting, and whether PayOut rows are recorded.
		/// </summary>
		private bool m_IsInCash = false;
		private bool m_IsClosed = false;
		/// <summary>
		/// Passed to every query and save so the two kinds of cash book stay apart; it also adds
		/// the FF flag to reports and FF_ to the counter key.
		/// </summary>
		private bool m_IsFFType = false;
		/// <summary>
		/// The date range is read only by the analysis report.
		/// </summary>
		private System.DateTime m_DateFrom;
		private System.DateTime m_DateTo;
		private DataSet m_CashPointItems;
		private double m_Brutto = 0;
		/// <summary>
		/// The cash-book day used by the journal queries, as the year for new voucher numbers and
		/// as the default voucher date.
		/// </summary>
		private System.DateTime m_CashPointDate;
		private System.DateTime m_Date;
		/// <summary>
		/// Created in the Load handler; set_base_data and set_base_ptarbiz_data write parameters
		/// into it, so it must exist before either runs.
		/// </summary>
		ReportClass m_Report = null;	
		/// <summary>
		/// The setters only store values, and the Load handler reads them, so they must be set
		/// before the form is shown.
		/// </summary>
		public System.Guid CashPointID{set{m_CashPointID = value;}}
		public bool IsNaplo{set{m_IsNaplo = value;}}
		public bool IsAnalyze{set{m_IsAnalyze = value;}}
		public bool IsInCash{set{m_IsInCash = value;}}
		public DataSet CashPointItems{set{m_CashPointItems = value;}}
		public bool IsMultipleData{set{m_IsMultipleData = value;}}
		public bool IsView{set{m_IsView = value;}}
		public System.Guid AtvevoID{set{m_AtvevoID = value;}}
		public string AtvevoName{set{m_AtvevoName = value;}}
		public string AtvevoSzemIg{set{m_AtvevoSzemIg = value;}}
		public DateTime CashPointDate{set{m_CashPointDate = value;}}
		public bool IsFFType{set{m_IsFFType = value;}}
		public bool IsClosed{set{m_IsClosed = value;}}
		public DateTime DateFrom{set{m_DateFrom = value;}}
		public DateTime DateTo{set{m_DateTo = value;}}
		public Guid PartnerID{set{m_PartnerID = value;}}
		public Guid ExpenseID{set{m_ExpenseID = value;}}
		public bool IsEdit{set{m_IsEdit = value;}}
		public string CashPointNumber{set{m_CashPointNumber = value;}}


		private CrystalDecisions.Windows.Forms.CrystalReportViewer reportViewer;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnBack;
		/// <summary>
		/// Empty for a new voucher until SaveData assigns a number, so the first preview of a new
		/// voucher shows no number.
		/// </summary>
		private string m_CashPointNumber = "";
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmReportViewerCashPoint()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmReportViewerCashPoint));
			this.reportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnBack = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// reportViewer
			// 
			this.reportViewer.ActiveViewIndex = -1;
			this.reportViewer.DisplayGroupTree = false;
			this.reportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportViewer.Location = new System.Drawing.Point(0, 0);
			this.reportViewer.Name = "reportViewer";
			this.reportViewer.ReportSource = null;
			this.reportViewer.ShowCloseButton = false;
			this.reportViewer.ShowExportButton = false;
			this.reportViewer.ShowGotoPageButton = false;
			this.reportViewer.ShowGroupTreeButton = false;
			this.reportViewer.ShowPrintButton = false;
			this.reportViewer.ShowRefreshButton = false;
			this.reportViewer.ShowTextSearchButton = false;
			this.reportViewer.Size = new System.Drawing.Size(712, 477);
			this.reportViewer.TabIndex = 0;
			// 
			// btnPrint
			// 
			this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
			this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnPrint.Location = new System.Drawing.Point(296, 5);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(96, 23);
			this.btnPrint.TabIndex = 1;
			this.btnPrint.Text = "Nyomtatás";
			this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnBack
			// 
			this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnBack.Location = new System.Drawing.Point(404, 5);
			this.btnBack.Name = "btnBack";
			this.btnBack.TabIndex = 3;
			this.btnBack.Text = "Vissza";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// frmReportViewerCashPoint
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(712, 477);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.reportViewer);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmReportViewerCashPoint";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Nyomtatási kép";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.frmReportViewerSpeditor_Load);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// An exception in any branch is shown in a message instead of being propagated;
		/// ReportSource is then never assigned and the viewer stays empty.
		/// </summary>
		private void frmReportViewerSpeditor_Load(object sender, System.EventArgs e)
		{
			try 
			{			
				if (m_IsAnalyze)
				{
					m_Report = new rptCPAnalyze();
					Helpers.SetParameter(m_Report, "ffFlag", m_IsFFType ? "FF" : "");
					DataSet cashPointData = new dsCashPoint();
					// Filters the analysis by date range, FF type, partner, expense and receiver
					// name; set_base_data then adds the seller fields.
					cashPointData = CashFlow.BusinessLogic.CashPoint.GetCashPointAnalizeNaplo(m_IsFFType, m_DateFrom, m_DateTo, m_PartnerID, m_ExpenseID, m_AtvevoName);
					set_base_data();
					m_Report.SetDataSource(cashPointData);
				} 
				else if (m_IsNaplo)
				{
					m_Report = new rptCPNaplo();

					DataSet cashPointData = new dsCashPoint();
					cashPointData = CashFlow.BusinessLogic.CashPoint.GatNaploData(m_CashPointDate, m_IsFFType);
					double CashPointOpenValue = CashFlow.BusinessLogic.CashPoint.GetCashPointOpenValue(m_CashPointDate, m_IsFFType);
					double CashPointCloseValue = CashFlow.BusinessLogic.CashPoint.GetCashPointCloseValue(m_CashPointDate, m_IsFFType);
					Helpers.SetParameter(m_Report, "CashPointOpenValue", CashPointOpenValue.ToString());
					// The closing value is the opening value plus GetCashPointCloseValue: for
					// example, 10000 opening and 2500 gives 12500.
					Helpers.SetParameter(m_Report, "CashPointCloseValue", (CashPointOpenValue + CashPointCloseValue).ToString());
					// A closed day gets the period-report title and its journal number; an open
					// day shows "-" as the number.
					if (m_IsClosed)
					{
						Helpers.SetParameter(m_Report, "Title", "Időszaki pénztárjelentés");
						Helpers.SetParameter(m_Report, "Closed", "Lezárt");
						string naploNumber = CashFlow.BusinessLogic.CashPoint.GetNaploNumber(m_CashPointDate);
						Helpers.SetParameter(m_Report, "NaploNumber", naploNumber);
					}
					else
					{
						Helpers.SetParameter(m_Report, "Title", "Pénztárnapló");
						Helpers.SetParameter(m_Report, "Closed", "");
						Helpers.SetParameter(m_Report, "NaploNumber", "-");
					}
					Helpers.SetParameter(m_Report, "ffFlag", m_IsFFType ? "FF" : "");
					// Every denomination starts at zero so that notes missing from the query still
					// print a count.
					Helpers.SetParameter(m_Report, "c1", "0 db.");
					Helpers.SetParameter(m_Report, "c2", "0 db.");
					Helpers.SetParameter(m_Report, "c5", "0 db.");
					Helpers.SetParameter(m_Report, "c10", "0 db.");
					Helpers.SetParameter(m_Report, "c20", "0 db.");
					Helpers.SetParameter(m_Report, "c50", "0 db.");
					Helpers.SetParameter(m_Report, "c100", "0 db.");
					Helpers.SetParameter(m_Report, "c200", "0 db.");
					Helpers.SetParameter(m_Report, "c500", "0 db.");
					Helpers.SetParameter(m_Report, "c1000", "0 db.");
					Helpers.SetParameter(m_Report, "c2000", "0 db.");
					Helpers.SetParameter(m_Report, "c5000", "0 db.");
					Helpers.SetParameter(m_Report, "c10000", "0 db.");
					Helpers.SetParameter(m_Report, "c20000", "0 db.");
					double sumDenom = 0;
					string denomVal = string.Empty;
					// Reads the counted pieces per note for the day; the day is the first ten
					// characters of the culture-formatted date.
					string sql = @"SELECT D.nValue, N.nValue As Bill" +
						@" FROM Denomination D" +
						@" INNER JOIN Notes N ON N.nID = D.nNotesID" +
						@" WHERE D.dCashPointDate =" +
						Helpers.dSQLstr(m_CashPointDate.ToString().Substring(0,10)) +						
						@" AND D.uValuta = 0" +
						@" AND D.bFFType = " + Helpers.SQLstr(m_IsFFType.ToString());
					DataSet denData = CashFlow.BusinessLogic.SqlHelpers.RunSqlReturnDataSet(sql);
					if (denData.Tables.Count > 0 && denData.Tables[0].Rows.Count > 0)
					{
						for (int i = 0; i<denData.Tables[0].Rows.Count;i++)
						{
							DataRow row = denData.Tables[0].Rows[i]; 
							// Adds face value times count, so Bill 5000 with nValue 3 adds 15000
							// and prints "3 db.".
							sumDenom = sumDenom + Helpers.ConvertToDouble(row["Bill"].ToString())* Helpers.ConvertToDouble(row["nValue"].ToString());
							denomVal = row["nValue"].ToString() + " db.";
							// Only the listed face values fill a report field; any other value
							// still counts toward sumDenom.
							switch (row["Bill"].ToString())
							{
								case "1":
									Helpers.SetParameter(m_Report, "c1", denomVal);
									break;
								case "2":
									Helpers.SetParameter(m_Report, "c2", denomVal);
									break;
								case "5":
									Helpers.SetParameter(m_Report, "c5", denomVal);
									break;
								case "10":
									Helpers.SetParameter(m_Report, "c10", denomVal);
									break;
								case "20":
									Helpers.SetParameter(m_Report, "c20", denomVal);
									break;
								case "50":
									Helpers.SetParameter(m_Report, "c50", denomVal);
									break;
								case "100":
									Helpers.SetParameter(m_Report, "c100", denomVal);
									break;
								case "200":
									Helpers.SetParameter(m_Report, "c200", denomVal);
									break;
								case "500":
									Helpers.SetParameter(m_Report, "c500", denomVal);
									break;
								case "1000":
									Helpers.SetParameter(m_Report, "c1000", denomVal);
									break;
								case "2000":
									Helpers.SetParameter(m_Report, "c2000", denomVal);
									break;
								case "5000":
									Helpers.SetParameter(m_Report, "c5000", denomVal);
									break;
								case "10000":
									Helpers.SetParameter(m_Report, "c10000", denomVal);
									break;
								case "20000":
									Helpers.SetParameter(m_Report, "c20000", denomVal);
									break;
							}
						}
					}	
					Helpers.SetParameter(m_Report, "sumDenom", sumDenom.ToString());
					double diff = 0;
					// For a negative expected balance the counted cash is added, otherwise
					// subtracted: expected 12500 against counted 12000 gives 500 surplus, and
					// against 13000 gives 500 in sumMinus.
					if (CashPointOpenValue + CashPointCloseValue < 0)
						diff = CashPointOpenValue + CashPointCloseValue + sumDenom;
					else
						diff = CashPointOpenValue + CashPointCloseValue - sumDenom;

					// At most one of sumPlus and sumMinus is non-zero, and both are zero when the
					// count matches.
					if (diff > 0)
					{
						Helpers.SetParameter(m_Report, "sumPlus", diff.ToString());
						Helpers.SetParameter(m_Report, "sumMinus", "0");
					}
					else if (diff < 0)
					{
						Helpers.SetParameter(m_Report, "sumPlus", "0");
						Helpers.SetParameter(m_Report, "sumMinus", Math.Abs(diff).ToString());
					}
					else
					{
						Helpers.SetParameter(m_Report, "sumPlus", "0");
						Helpers.SetParameter(m_Report, "sumMinus", "0");
					}	
					string minmaxDate = "";
					string ClosedDate = "";
					// An aggregate without GROUP BY returns one row even when the day has no
					// entries; its NULL fields become empty strings, so both parameters stay
					// empty.
					sql = @"SELECT MIN(dDate) AS MinDate, MAX(dDate) AS MaxDate, MAX(dClosedDate) As ClosedDate" +
						@" FROM CashPoint" +
						@" WHERE dCashPointDate =" +						
						Helpers.dSQLstr(m_CashPointDate.ToString().Substring(0,10)) +
						@" AND bFFType = " + Helpers.SQLstr(m_IsFFType.ToString());
					denData = CashFlow.BusinessLogic.SqlHelpers.RunSqlReturnDataSet(sql);
					if (denData.Tables.Count > 0 && denData.Tables[0].Rows.Count > 0)
					{
						DataRow row = denData.Tables[0].Rows[0]; 
						if (row["MinDate"].ToString() != "")
						minmaxDate = 
							row["MinDate"].ToString().Substring(0,10)
							+ " - " +
							row["MaxDate"].ToString().Substring(0,10);
						if (row["ClosedDate"].ToString() != "")
							ClosedDate = row["ClosedDate"].ToString().Substring(0,10);
					}
					Helpers.SetParameter(m_Report, "minmaxDate", minmaxDate);
					Helpers.SetParameter(m_Report, "ClosedDate", ClosedDate);
					set_base_data();
					m_Report.SetDataSource(cashPointData);
				} 
				else 
				{
					// The voucher binds its own data source inside set_base_ptarbiz_data.
					m_Report = new rptCPBiz();
					set_base_ptarbiz_data();
				} // else
				// Assigned last so the viewer only receives a report whose parameters are all set.
				reportViewer.ReportSource = m_Report;
			}
			catch (Exception ex) 
			{				
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}		  
		} // End of frmReportViewerSpeditor_Load
		/// <summary>
		/// Only the first registration row is used. If there is none, a warning is shown and
		/// DialogResult is set to Cancel, which closes a modally shown form; no seller fields are
		/// set.
		/// </summary>
		private void set_base_data()
		{
			OwnData data = new OwnData();
			try
			{
				DataSet dataSet = data.Read();
				if (dataSet.Tables.Count == 0 || dataSet.Tables[0].Rows.Count == 0)
				{
					MessageBox.Show("Kérem regisztrálja a programot.", "Figyelmeztetés", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					DialogResult = DialogResult.Cancel;
					return;						
				}
				else
				{
					DataRow row = dataSet.Tables[0].Rows[0]; 
					Helpers.SetParameter(m_Report, "sellerName", row["cName"].ToString());
					// The address is zip, city and street joined by single spaces.
					Helpers.SetParameter(m_Report, "sellerAddress", row["cZip"].ToString() +" "+row["cCity"].ToString() +" "+row["cAddress"].ToString());
					Helpers.SetParameter(m_Report, "sellerTaxNumber", row["cTaxNumber"].ToString());
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		} // End of set_base_data
		/// <summary>
		/// Fills the cash voucher (rptCPBiz): the items handed over in CashPointItems
		/// (IsMultipleData), or else the saved entry CashPointID read again (so the print after
		/// SaveData shows its voucher number); then the seller, the title, the voucher number, date,
		/// receiver and total. A preview (IsView) cannot be saved and printed from here.
		/// </summary>
		private void set_base_ptarbiz_data()
		{
			try
			{
				DataSet bizData;
				if (m_IsMultipleData)
					bizData = m_CashPointItems;
				else
					bizData = CashFlow.BusinessLogic.CashPoint.GetACashPoint(m_CashPointID);
				// Reset on every call, because printing rebuilds the voucher and would otherwise
				// add the total twice: rows of 1500 and 2500 give 4000.
				m_Brutto = 0;
				m_Date = m_CashPointDate;
				if (bizData.Tables.Count > 0)
				{
					foreach (DataRow row in bizData.Tables[0].Rows)
						m_Brutto = m_Brutto + Helpers.ConvertToDouble(row["nBrutto"].ToString());
					// A stored entry prints its own saved date; multi-item vouchers keep
					// m_CashPointDate.
					if (!m_IsMultipleData && bizData.Tables[0].Rows.Count > 0)
						m_Date = Convert.ToDateTime(bizData.Tables[0].Rows[0]["dDate"]);
				}
				m_Report.SetDataSource(bizData);
				set_base_data();
				Helpers.SetParameter(m_Report, "Title", m_IsInCash ? "Bevételi pénztárbizonylat" : "Kiadási pénztárbizonylat");
				Helpers.SetParameter(m_Report, "ffFlag", m_IsFFType ? "FF" : "");
				Helpers.SetParameter(m_Report, "CashPointNumber", m_CashPointNumber);
				// Prints the first ten characters of the culture-formatted date.
				Helpers.SetParameter(m_Report, "Date", m_Date.ToString().Substring(0,10));
				Helpers.SetParameter(m_Report, "Atvevo", m_AtvevoName);
				Helpers.SetParameter(m_Report, "AtvevoSzemIg", m_AtvevoSzemIg);
				Helpers.SetParameter(m_Report, "Brutto", m_Brutto.ToString());
				btnPrint.Visible = !m_IsView;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		} // End of set_base_ptarbiz_data
		/// <summary>
		/// Closes the form without saving or printing.
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			try
			{
				Close();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}		
		} // End of btnBack_Click
		/// <summary>
		/// The voucher path asks for confirmation, saves, prints and loops; journal and analysis
		/// reports go to the viewer's own print. Both paths end with OK and close the form.
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				string message = String.Empty;
				if (!m_IsNaplo && !m_IsAnalyze)
				{
					message = "Indulhat a nyomtatás ?";
					if (MessageBox.Show(message, "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
					{
						// Answering No disables printing, so from then on this voucher can only be
						// closed from this form and is never saved here.
						btnPrint.Enabled = false;
						return;					
					} // if end
					// Processes pending window messages so the form repaints after the message box
					// before saving starts.
					Application.DoEvents();		
					string val = string.Empty;
					if (!SaveData())
					{					
						DialogResult = DialogResult.Cancel;
						Close();
					}
					// The number of print runs comes from separate income and expense settings.
					int CashPointPrinterNumber = 0;
					Settings settings = new Settings();
					if (m_IsInCash)
						CashPointPrinterNumber = Helpers.ConvertToInt(settings.ReadInvoiceSetting("CashPointInPrintNo"));
					else
						CashPointPrinterNumber = Helpers.ConvertToInt(settings.ReadInvoiceSetting("CashPointOutPrintNo"));
					// The rebuild picks up the voucher number and the per-row cCashPointNumber
					// values written by SaveData.
					if (m_IsMultipleData)
					{
						m_Report.SetDataSource(m_CashPointItems);
						m_Report.Refresh();
						set_base_ptarbiz_data();
					}
					else
					{
						m_Report.Refresh();
						set_base_ptarbiz_data();
					}
					bool isOk = false;
					// Answering No repeats the whole print run, every copy included.
					while(!isOk)
					{
					// The cast holds because only the voucher path, which loaded rptCPBiz, reaches
					// this line.
					PrintCashPoint((rptCPBiz)reportViewer.ReportSource, CashPointPrinterNumber);
					if(MessageBox.Show("Sikerült a nyomtatás?", "Kérdés", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						isOk = true;
					}
				} 
				else
					reportViewer.PrintReport();
				
				DialogResult = DialogResult.OK;
				Close();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel a bizonylat nyomtatás során.", ex);
			}		
		} // End of btnPrint_Click
		/// <summary>
		/// The counter key combines FF type, direction and year, so each kind of voucher is
		/// numbered separately per year. A value of 42 is padded to 00042, giving year/B00042.
		/// Longer values are kept as they are.
		/// </summary>
		private string get_ptar_biz()
		{
			try
			{
				string cPrintName = "";
				String FFType = "";
				if (m_IsFFType)
					FFType = "FF_";

				if (m_IsInCash)
				{
					cPrintName = Helpers.NewID("CASHPOINT_" + FFType + "PTAR_IN_" + m_CashPointDate.Year.ToString()).ToString();
					for (int i = cPrintName.Length; i < 5; i++) cPrintName = "0" + cPrintName;
					cPrintName = m_CashPointDate.Year.ToString() + "/B" + cPrintName;
				}
				else
				{
					cPrintName = Helpers.NewID("CASHPOINT_" + FFType + "PTAR_OUT_" + m_CashPointDate.Year.ToString()).ToString();
					for (int i = cPrintName.Length; i < 5; i++) cPrintName = "0" + cPrintName;
					cPrintName = m_CashPointDate.Year.ToString() + "/K" + cPrintName;		
				} // else
				return cPrintName;
			}
			catch (Exception ex)
			{
				throw ex;
			}

		} // End of get_ptar_biz
		/// <summary>
		/// A new voucher draws its number once before any row is written, so every row of a
		/// multi-item voucher shares it. Errors propagate to the print handler's message.
		/// </summary>
		private bool SaveData()
		{
			try
			{		
				String sqlStr = "";
				int bruttoInv = 0;
				int advanceInv = 0;
				CashFlow.BusinessLogic.Invoice invData = new CashFlow.BusinessLogic.Invoice();
				if (!m_IsEdit)
					m_CashPointNumber = get_ptar_biz();
				if (!m_IsMultipleData)
				{
					// A single entry already exists, so only its printed flag, receiver and
					// voucher number are updated.
					sqlStr = "UPDATE CashPoint SET" +
						" bIsPrinted = 'True'," + 
						" cBizAtvevo = " + Helpers.SQLstr(m_AtvevoName) +  "," +
						" uBiz = " + Helpers.SQLstr(m_CashPointNumber) +  "," +
						" cBizAtvevoSzemIg = " + Helpers.SQLstr(m_AtvevoSzemIg) +
						" WHERE uID = " + Helpers.SQLstr(m_CashPointID.ToString());
					CashFlow.BusinessLogic.SqlHelpers.RunSql(sqlStr);
				} 
				else 
				{
					for (int i = 0; i < m_CashPointItems.Tables[0].Rows.Count;i++)
					{
						DataRow row = m_CashPointItems.Tables[0].Rows[i];
						System.Guid uTemp = System.Guid.Empty;
						if (!m_IsEdit)
							uTemp = CashFlow.BusinessLogic.CashPoint.SaveAdvance(m_IsInCash, false, false,
								m_CashPointDate, new System.Guid(row["uPartnerID"].ToString()), 
								new System.Guid(row["uExpenseID"].ToString()), System.DateTime.Parse(row["dDate"].ToString()),
								Double.Parse(row["nBrutto"].ToString()), row["cRemark"].ToString(), 
								Helpers.actUser.UserName, System.Guid.Empty, false, m_IsFFType, 
								row["cBizInvoice"].ToString(), m_CashPointNumber, m_AtvevoName,
								m_AtvevoSzemIg, true, m_AtvevoID);
						else
							uTemp = CashFlow.BusinessLogic.CashPoint.UpdateAdvance(m_CashPointID, 
								new System.Guid(row["uPartnerID"].ToString()), new System.Guid(row["uExpenseID"].ToString()), 
								 Double.Parse(row["nBrutto"].ToString()), row["cRemark"].ToString(),
								Helpers.actUser.UserName, row["cBizInvoice"].ToString(), m_CashPointNumber,
								m_AtvevoName, m_AtvevoSzemIg, true, m_AtvevoID);

						// EndEdit runs in finally so the row leaves edit mode even if the lookup
						// throws.
						row.BeginEdit();
						try
						{
							// Copies the stored voucher number of the written entry back into the
							// item row so the reprinted voucher shows it.
							row["cCashPointNumber"] = Helpers.SQLOneValue("cCashPointNumber", "CashPoint", "uID = " +  Helpers.SQLstr(uTemp.ToString()));
						}
						finally
						{
							row.EndEdit();
						}
						// Only income rows whose cBizInvoice matches an invoice number create a
						// payment; an empty lookup result skips it.
						if (m_IsInCash)
						{
							string invoiceID = Helpers.SQLOneValue("uID", "Invoice", "cInvoiceNumber =" + Helpers.SQLstr(row["cBizInvoice"].ToString()));
							if (invoiceID != "")
							{
								sqlStr = 
									@"INSERT INTO PayOut ( uID" +
									@", uInvoiceID" +
									@", nBrutto" +
									@", dTransferPayDate" +
									@", dRecordingDate" +
									@", uCreatorID )" +
									@" VALUES (" +
									Helpers.SQLstr(System.Guid.NewGuid().ToString()) 
									+ ", " +
									Helpers.SQLstr(invoiceID.ToString()) 
									+ ", " +
									row["nBrutto"].ToString()
									+ ", " +
									Helpers.dSQLstr(row["dDate"].ToString())
									+ ", " +
									Helpers.dSQLstr(System.DateTime.Now.ToString())
									+ ", " +
									Helpers.SQLstr(Helpers.actUser.UserName) +
									" )";
								CashFlow.BusinessLogic.SqlHelpers.RunSql(sqlStr);
								bruttoInv = invData.SelectBruttoByID(new System.Guid(invoiceID));
								advanceInv = invData.SelectBruttoPayOutByID(new System.Guid(invoiceID));
								// The invoice is marked paid once its payouts reach its gross:
								// 10000 gross with 6000 paid earlier plus this 4000 row marks it
								// paid.
								if (advanceInv >= bruttoInv)
								{
									sqlStr = String.Format("UPDATE Invoice SET" +
										" bIsPaid = '1'" +
										" WHERE uID = '{0}'", invoiceID);
									CashFlow.BusinessLogic.SqlHelpers.RunSql(sqlStr);
								}
							}									
						}
					}

				}
				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// Reads the whole file into the first column of a new row and appends that row to the
		/// table.
		/// </summary>
		private void AddImageRow(DataTable tbl, string filename)
		{
			try
			{
				FileStream fs = new FileStream(filename, FileMode.Open);
				BinaryReader br = new BinaryReader(fs);
				DataRow myRow = tbl.NewRow();
				myRow[0] = br.ReadBytes((int) br.BaseStream.Length);
				tbl.Rows.Add(myRow);
				br = null;
				fs = null;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		} // End of AddImageRow
		/// <summary>
		/// Takes the copy count and page range from a new PrintDocument's default printer settings,
		/// then sends the report invoicePrinterNumber times; zero or a negative count prints
		/// nothing.
		/// </summary>
		private void PrintCashPoint(ReportClass rptStockInOut, int invoicePrinterNumber)
		{
			try
			{
				PrintDocument pd = new PrintDocument();

				int copynum = pd.PrinterSettings.Copies;
				int frompg = pd.PrinterSettings.FromPage;
				int topg = pd.PrinterSettings.ToPage;
				string printername = pd.PrinterSettings.PrinterName;

				for (int i = 0; i < invoicePrinterNumber; i++) 
				{
					ReportDocument repDoc = rptStockInOut;
					// PrintToPrinter is called uncollated with the default settings' copy count
					// and page range.
					repDoc.PrintToPrinter(copynum,false,frompg,topg);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}  // End of PrintCashPoint
	} // End of frmReportViewerCashPoint
} // End of Namespace
