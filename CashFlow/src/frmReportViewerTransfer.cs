/*
 * This form shows a transfer report in a viewer and records the transfer when it is printed.
 * Callers set the write-only properties before the form loads. The Load handler then picks the
 * report class by report type, fills seller and header parameters, and builds the report's dataset
 * from the row table. In list mode it first rebuilds that table from stored transfer records.
 * Printing a new transfer first saves it, marks zero-payment invoices paid and advances the
 * last-number setting, then reprints until the user confirms success, and finally marks the
 * transfer printed.
 */
namespace CashFlow
{
	using XPTable;
	using XPTable.Models;
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Data;
	using System.Web.Services;
	using System.Resources;
	using CashFlow.BusinessLogic;
	using CrystalDecisions.CrystalReports.Engine;
	using System.Drawing.Printing;
	/// <summary>
	/// Summary description for frmReportViewerTransfer.
	/// </summary>
	public class frmReportViewerTransfer : System.Windows.Forms.Form
	{
		/// <summary>
		/// Footer text read from Settings in the Load handler; it reaches the report as the
		/// EndRemark value of a one-row extra table.
		/// </summary>
		private string m_reportFooter;
		/// <summary>
		/// "SUGG" selects the suggestion report, its footer, printer-count key and last-number key.
		/// "ALLOW" turns on the paid and remaining computation. Any other value uses rptTransfer
		/// and the allow-side settings keys.
		/// </summary>
		private string m_reportType;
		private DateTime m_InvoiceStart;
		private DateTime m_InvoiceEnd;
		private string m_reportTitle;
		private string m_Remark;
		private string m_TransferNumber;
		/// <summary>
		/// Rows use a fixed nine-cell layout: 0 id, 1 partner name, 2 invoice number, 3 net, 4
		/// gross, 5 current payment, 6 creation date, 7 due date, 8 remark. CreateReportDataSource
		/// and SaveData both read cells by these indexes.
		/// </summary>
		private XPTable.Models.Table m_tableData;
		private CrystalDecisions.CrystalReports.Engine.ReportClass m_Report = null;
		/// <summary>
		/// When true, the table is rebuilt from the database by transfer number, and printing skips
		/// SaveData.
		/// </summary>
		private bool m_IsList = false;
		/// <summary>
		/// When true, the print button is hidden, so the form only displays the report.
		/// </summary>
		private bool m_IsView = false;

		private CrystalDecisions.Windows.Forms.CrystalReportViewer reportViewer;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnBack;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmReportViewerTransfer()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmReportViewerTransfer));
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
			this.btnBack.Location = new System.Drawing.Point(408, 5);
			this.btnBack.Name = "btnBack";
			this.btnBack.TabIndex = 3;
			this.btnBack.Text = "Vissza";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// frmReportViewerTransfer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(712, 477);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.reportViewer);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmReportViewerTransfer";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Utalások nyomtatási képe";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.frmReportViewerTransfer_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// These setters have no getters and are read only in the Load and print handlers, so they
		/// must be set before the form is shown.
		/// </summary>
		public string ReportType
		{
			set	{ m_reportType = value;	}
		}

		public DateTime InvoiceStart
		{
			set	{ m_InvoiceStart = value; }
		}

		public DateTime InvoiceEnd
		{
			set	{ m_InvoiceEnd = value; }
		}

		public string ReportTitle
		{
			set	{ m_reportTitle = value; }
		}

		public string Remark
		{
			set	{ m_Remark = value;	}
		}

		/// <summary>
		/// Key used to read stored rows, to check and set the printed flag, and as the upper bound
		/// when summing earlier ALLOW transfers.
		/// </summary>
		public string TransferNumber
		{
			set	{ m_TransferNumber = value;	}
		}

		/// <summary>
		/// A null table or a null TableModel makes CreateReportDataSource return false, and Load
		/// then shows an error instead of the report.
		/// </summary>
		public XPTable.Models.Table TableData
		{
			set	{ m_tableData = value; }
		}

		public bool IsList
		{
			set	{ m_IsList = value;	}
		}

		public bool IsView
		{
			set	{ m_IsView = value;	}
		}


		private void frmReportViewerTransfer_Load(System.Object sender, System.EventArgs e)
		{
			try
			{
				btnPrint.Visible = !m_IsView;
				// The report object must exist before set_params, because every parameter is
				// written into m_Report.
				if (m_reportType == "SUGG")
				{
					m_Report = new CashFlow.Report.rptTransferSugg();
					m_reportFooter = Helpers.SQLOneValue("cValue", "Settings", "cName = 'TrSuggFooter'");
				}
				else
				{
					m_Report = new CashFlow.Report.rptTransfer();
					m_reportFooter = Helpers.SQLOneValue("cValue", "Settings", "cName = 'TrAllowFooter'");
				}

				this.set_params();

				System.Data.DataSet ds = new CashFlow.Report.dsTransferData();
				// In list mode the caller's table is replaced by stored rows. If none are found,
				// the thrown exception ends in the catch below and the viewer stays empty.
				if (m_IsList)
				{
					if (CreateReportDataSourceCopy())
					{
						// The date range and remark parameters are written again after the
						// rebuild, with the same values set_params used.
						Helpers.SetParameter(m_Report, "InvoiceStart", m_InvoiceStart.ToString());
						Helpers.SetParameter(m_Report, "InvoiceEnd", m_InvoiceEnd.ToString());
						Helpers.SetParameter(m_Report, "Remark", m_Remark);
					}
					else
						throw new Exception();
				}
				if (CreateReportDataSource(ds))
				{
					// Clone copies only the schema of the first invoice-print table. The single
					// row carries just the footer, and the table is added so the report can read
					// EndRemark.
					System.Data.DataSet add = new CashFlow.Report.dsInvoicePrintData();
					DataTable dt = add.Tables[0].Clone();
					DataRow dr = dt.NewRow();
					dr["EndRemark"] = m_reportFooter;
					dt.Rows.Add(dr);
					ds.Tables.Add(dt);
					// The data source is bound only after both tables are in the dataset.
					m_Report.SetDataSource(ds);
				}
				else
					throw new Exception();

				BusinessLogic.Transfer TransferBusiness = new CashFlow.BusinessLogic.Transfer();
				// An already printed transfer gets a fixed label in the Copy parameter; otherwise
				// the parameter is set to an empty string.
				if (TransferBusiness.IsPrinted(m_TransferNumber))
					Helpers.SetParameter(m_Report, "Copy", "Hiteles másolat");
				else
					Helpers.SetParameter(m_Report, "Copy", "");

				// The viewer is assigned last, so any earlier failure leaves it without a report.
				reportViewer.ReportSource = m_Report;
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Only the first row of the own-company data is used. If there is none, the seller
		/// parameters stay unset, but the header parameters below are still written. Errors
		/// propagate to the Load handler.
		/// </summary>
		private void set_params()
		{
			try
			{
				CashFlow.BusinessLogic.OwnData ownBusiness = new CashFlow.BusinessLogic.OwnData();
				System.Data.DataSet ds = ownBusiness.Read();
				if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				{
					System.Data.DataRow dr = ds.Tables[0].Rows[0];
					Helpers.SetParameter(m_Report, "sellerName", dr["cName"].ToString());
					Helpers.SetParameter(m_Report, "sellerAddress", dr["cZip"].ToString() + ", " + dr["cCity"].ToString());
					Helpers.SetParameter(m_Report, "sellerMailAddress", dr["cAddress"].ToString());
					Helpers.SetParameter(m_Report, "sellerPhone", dr["cPhone"].ToString());
					Helpers.SetParameter(m_Report, "sellerBankNumber", dr["cBankAccountNumber"].ToString());
					Helpers.SetParameter(m_Report, "sellerTaxNumber", dr["cTaxNumber"].ToString());
					Helpers.SetParameter(m_Report, "taxNumberUnioName", "Uniós adószám");
					Helpers.SetParameter(m_Report, "taxNumberUnioValue", dr["cTaxNumberUnio"].ToString());
				}

				Helpers.SetParameter(m_Report, "InvoiceStart", m_InvoiceStart.ToString());
				Helpers.SetParameter(m_Report, "InvoiceEnd", m_InvoiceEnd.ToString());
				Helpers.SetParameter(m_Report, "Remark", m_Remark);
				Helpers.SetParameter(m_Report, "transferNumber", m_TransferNumber);
				Helpers.SetParameter(m_Report, "Title", m_reportTitle);
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Appends one row to the dataset's "Table" table per table row and returns true. It
		/// returns false, after showing the error, when the TableModel is null or any step throws.
		/// Rows added before a failure stay in the dataset.
		/// </summary>
		private bool CreateReportDataSource(System.Data.DataSet ds)
		{
			try
			{
				bool retur = true;
				
				if (m_tableData.TableModel == null)
					return false;

				for (int i = 0; i < m_tableData.TableModel.Rows.Count; i++)
				{
					System.Data.DataRow dr;
					XPTable.Models.Row tr = m_tableData.TableModel.Rows[i];

					dr = ds.Tables["Table"].NewRow();
					dr["sInvoiceNr"] = tr.Cells[2].Text;
					dr["sPartnerName"] = tr.Cells[1].Text;
					dr["dCreateDate"] = tr.Cells[6].Text;
					dr["dDueDate"] = tr.Cells[7].Text;
					// Grouping spaces are removed so that a value such as "12 500" is stored as
					// "12500".
					dr["nNetto"] = tr.Cells[3].Text.Replace(" ", "");
					dr["nBrutto"] = tr.Cells[4].Text.Replace(" ", "");
					dr["sRemark"] = tr.Cells[8].Text;
					if(m_reportType == "ALLOW")
					{
						// double.Parse follows the current culture, so the amount text must use
						// its decimal separator.
						double actPay = double.Parse(tr.Cells[5].Text.Replace(" ", ""));
						double prevPay = 0;
						double brutto = double.Parse(tr.Cells[4].Text.Replace(" ", ""));
						System.Data.DataSet dsActPrev = new System.Data.DataSet();
						// Earlier ALLOW transfers for the same id are those whose number sorts
						// lower as a string. Single quotes are doubled before being placed in the
						// SQL text.
						dsActPrev = SqlHelpers.RunSqlReturnDataSet(string.Format("SELECT * FROM Transfer WHERE uTransferID = '{0}' AND cTransferNr < '{1}' AND cTransferType='ALLOW' ",
								(tr.Cells[0].Text ?? string.Empty).Replace("'", "''"), (m_TransferNumber ?? string.Empty).Replace("'", "''")));
						
						if (dsActPrev.Tables.Count > 0 && dsActPrev.Tables[0].Rows.Count > 0)
						{
							for(int j = 0; j < dsActPrev.Tables[0].Rows.Count; j++)
								prevPay += double.Parse(dsActPrev.Tables[0].Rows[j]["nBruttoTr"].ToString());
						}
						dr["nActPayed"] =  actPay.ToString();
						// Remaining is gross minus earlier payments minus the current one. With
						// gross 100000, earlier payments of 30000 and 20000 and a current payment
						// of 25000, it gives 25000.
						dr["nRemain"] = (brutto - prevPay - actPay).ToString();
					}
					else
					{
						dr["nActPayed"] =  "0";
						dr["nRemain"] = "0";
					}
					ds.Tables["Table"].Rows.Add(dr);
				}
				return retur;
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
				return false;
			}
		}

		/// <summary>
		/// Builds a new table in the same nine-cell layout from the rows stored under the transfer
		/// number and assigns it to m_tableData. It returns false when no rows come back or on any
		/// error. All nine columns share one TextColumn instance; cells are read only by index.
		/// </summary>
		private bool CreateReportDataSourceCopy()
		{
			try
			{
				bool retur = true;
				BusinessLogic.Transfer TransferBusiness = new CashFlow.BusinessLogic.Transfer();
				System.Data.DataSet ds = new DataSet();

				ds = TransferBusiness.SelectByTrNrWithInvoice(m_TransferNumber);
				if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				{
					// make datatable
					XPTable.Models.Table tab;
					TextColumn textColumn = new TextColumn();

					tab = new XPTable.Models.Table();
					tab.BeginUpdate();
					tab.ColumnModel = new ColumnModel(new Column[] { 
						textColumn, textColumn, textColumn, textColumn, 
						textColumn, textColumn, textColumn, textColumn, 
						textColumn});
					TableModel tableModel1 = new TableModel();
					XPTable.Models.Row row1 = new XPTable.Models.Row();
					for(int i = 0; i < ds.Tables[0].Rows.Count; i++)
					{
						row1 = new XPTable.Models.Row(new Cell[] { 
							new Cell(ds.Tables[0].Rows[i]["uTransferID"].ToString()),
							new Cell(ds.Tables[0].Rows[i]["cSellerName"].ToString()),
							new Cell(ds.Tables[0].Rows[i]["cInvoiceNumber"].ToString()),
							new Cell((BusinessLogic.Helpers.FormatInteger(BusinessLogic.Helpers.ConvertToInt(ds.Tables[0].Rows[i]["nNetto"].ToString()).ToString()))),
							new Cell((BusinessLogic.Helpers.FormatInteger(BusinessLogic.Helpers.ConvertToInt(ds.Tables[0].Rows[i]["nBrutto"].ToString()).ToString()))),
							new Cell((BusinessLogic.Helpers.FormatInteger(BusinessLogic.Helpers.ConvertToInt(ds.Tables[0].Rows[i]["nBruttoTr"].ToString()).ToString()))),
							new Cell(ds.Tables[0].Rows[i]["dCreationDate"].ToString()),
							new Cell(ds.Tables[0].Rows[i]["dAccomplishDate"].ToString()),
							new Cell(ds.Tables[0].Rows[i]["cRemarkInv"].ToString())});
						tableModel1.Rows.Add(row1);
					}
					tab.TableModel = tableModel1;
					tab.EndUpdate();
					m_tableData = tab;
				}
				else
					retur = false;

				return retur;
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
				return false;
			}
		}


		/// <summary>
		/// Closes without setting DialogResult.
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				string mes = string.Empty;
				// A new transfer, in neither view nor list mode, is saved before any printing. A
				// failed save closes the form with Cancel.
				if(!m_IsView && !m_IsList)
				{
					// First save the data to the DB
					if (!SaveData())
					{
						this.DialogResult = DialogResult.Cancel;
						this.Close();
						return;
					}

					mes = "Indulhat a nyomtatás ?";
					// Answering No leaves the data saved but disables the button, so this click
					// cannot save the same transfer a second time.
					if (MessageBox.Show(mes, "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
					{
						btnPrint.Enabled = false;
						return;
					}
					// Processes pending messages so the dialog is gone before printing starts.
					Application.DoEvents();
					string printerNumber = string.Empty;
					int invoicePrinterNumber = 0;
                    BusinessLogic.Settings settingsBusiness = new BusinessLogic.Settings();
                    if (m_reportType == "SUGG")
                        invoicePrinterNumber = Helpers.ConvertToInt(settingsBusiness.ReadInvoiceSetting("TransferPrintNo"));
                    else
                        invoicePrinterNumber = Helpers.ConvertToInt(settingsBusiness.ReadInvoiceSetting("TransferAllowPrintNo"));

                    // print until OK collected
					bool loop = false;
					// Each pass prints the report the configured number of times, and the passes
					// repeat until the user answers Yes. Only then is the transfer marked printed;
					// there is no other way out of the loop.
					while (!loop)
					{
						if (m_reportType == "SUGG")
							PrintActions((CashFlow.Report.rptTransferSugg)reportViewer.ReportSource, invoicePrinterNumber);
						else
							PrintActions((CashFlow.Report.rptTransfer)reportViewer.ReportSource, invoicePrinterNumber);

						if (System.Windows.Forms.MessageBox.Show("Sikerült a nyomtatás?","Kérdés",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
						{
							BusinessLogic.Transfer TransferBusiness = new CashFlow.BusinessLogic.Transfer();
							TransferBusiness.SetPrinted(m_TransferNumber);
							loop = true;
						}
					}
				}
				else
				{
					// The button is hidden in view mode, so this branch serves list mode. It uses
					// the viewer's own print and then marks the transfer printed.
					reportViewer.PrintReport();
					// make it has been printed
					BusinessLogic.Transfer TransferBusiness = new CashFlow.BusinessLogic.Transfer();
					TransferBusiness.SetPrinted(m_TransferNumber);
				}

				// OK tells the caller the print step finished.
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel a bizonylat nyomtatás során.", ex);
			}
		}

		/// <summary>
		/// Writes one Transfer record per table row. A single DataRow is reused: the shared fields
		/// are set once, and the per-row fields are overwritten before each Insert. It returns
		/// false after showing the error if any step throws; records inserted before that point are
		/// not removed here.
		/// </summary>
		private bool SaveData()
		{
			try
			{
				BusinessLogic.Transfer TransferBusiness = new CashFlow.BusinessLogic.Transfer();

				// header
				DataTable insert = new DataTable();
				insert.Columns.Add("uID");
				insert.Columns.Add("cTransferType");
				insert.Columns.Add("uTransferID");
				insert.Columns.Add("cTransferNr");
				insert.Columns.Add("nNetto");
				insert.Columns.Add("nBrutto");
				insert.Columns.Add("nBruttoTr");
				insert.Columns.Add("dTransferDate");
				insert.Columns.Add("bIsActive");
				insert.Columns.Add("cRemarkInv");
				insert.Columns.Add("cRemark");
				insert.Columns.Add("dRecordingDate");
				insert.Columns.Add("uCreatorID");

				DataRow drIns = insert.NewRow();
				drIns["cTransferType"] = m_reportType;
				drIns["cTransferNr"] = m_TransferNumber;
				drIns["bIsActive"] = "1";
				drIns["cRemark"] = m_Remark;				
				drIns["dRecordingDate"] = DateTime.Now.ToString();
				drIns["uCreatorID"] = Helpers.actUser.UserID;

				for (int i = 0; i < m_tableData.TableModel.Rows.Count; i++)
				{
					// A fresh uID is generated for every inserted record.
					drIns["uID"] = Guid.NewGuid().ToString();
					drIns["uTransferID"] = m_tableData.TableModel.Rows[i].Cells[0].Text;
					drIns["nNetto"] = m_tableData.TableModel.Rows[i].Cells[3].Text;
					drIns["nBrutto"] = m_tableData.TableModel.Rows[i].Cells[4].Text;
					drIns["nBruttoTr"] = m_tableData.TableModel.Rows[i].Cells[5].Text;
					// Every record gets the end of the invoice range as its transfer date.
					drIns["dTransferDate"] = m_InvoiceEnd.ToString();
					drIns["cRemarkInv"] = m_tableData.TableModel.Rows[i].Cells[8].Text;
					TransferBusiness.Insert(drIns);
				}

				// Second pass: a row whose current payment is 0 has its cell 0 parsed as an
				// invoice Guid. The invoice is marked paid when its stored gross sum is not 0. A
				// non-Guid id or a non-integer sum throws and makes the method return false.
				for (int i = 0; i < m_tableData.TableModel.Rows.Count; i++)
				{
					// The current payment must be an integer once grouping spaces are removed; any
					// parse failure ends in the catch and returns false.
					int actPay = int.Parse(m_tableData.TableModel.Rows[i].Cells[5].Text.Replace(" ", ""));
					if(actPay == 0)
					{
						Guid uInvoiceId = new Guid(m_tableData.TableModel.Rows[i].Cells[0].Text);
						int buttoSum = int.Parse(Helpers.SQLOneValue("nBruttoSum", "Invoice", "uID = '" + uInvoiceId.ToString()  + "'"));
						if(buttoSum != 0)
							TransferBusiness.SetPaid(uInvoiceId);
					}
				}

				// ha sikerült mindent rögzíteni el kell tárolni az új számlaszámot
				BusinessLogic.Settings settingsBusiness = new CashFlow.BusinessLogic.Settings();
				// The matching last-number setting is raised by one only after all records are
				// written; for example, 41 becomes 42.
				if (m_reportType == "SUGG")
				{
					int LastTransferNumber = int.Parse(settingsBusiness.ReadInvoiceSetting("TransferLastNumber"));
					LastTransferNumber++;
					settingsBusiness.SaveInvoiceSetting("TransferLastNumber", LastTransferNumber.ToString());
				}
				else
				{
					int LastTransferNumber = int.Parse(settingsBusiness.ReadInvoiceSetting("TransferAllowLastNumber"));
					LastTransferNumber++;
					settingsBusiness.SaveInvoiceSetting("TransferAllowLastNumber", LastTransferNumber.ToString());
				}
				return true;
			}
			catch (Exception e)
			{
				ErrorHandler.DisplayError("Kivétel keletkezett az adatok mentése során!", e);
				return false;
			}
		}

		#region Print
		/// <summary>
		/// Prints the whole report invoicePrinterNumber times, using the copy count and page range
		/// of a new PrintDocument's default printer settings. With a count of zero or less, nothing
		/// is printed. Exceptions pass up to the print button handler.
		/// </summary>
		private void PrintActions (ReportClass rptStockInOut, int invoicePrinterNumber)
		{
			try
			{
				CrystalDecisions.CrystalReports.Engine.ReportDocument myDoc;

				PrintDocument myPrintDocument = new PrintDocument();
				int copies = myPrintDocument.PrinterSettings.Copies;
				int fPage = myPrintDocument.PrinterSettings.FromPage;
				int tPage = myPrintDocument.PrinterSettings.ToPage;
				string pName = myPrintDocument.PrinterSettings.PrinterName;

				//print selected printer
				for(int i = 0; i < invoicePrinterNumber; i++)
				{
					myDoc = rptStockInOut;
					myDoc.PrintToPrinter(copies, false, fPage, tPage);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}		
		}
		#endregion
	}
}
