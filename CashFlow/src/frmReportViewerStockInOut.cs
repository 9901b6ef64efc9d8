/*
 * Displays a Crystal stock in/out report built from the invoice items and dataset placed on the
 * form's properties, and either prints it or, in INVOICE_SAVE mode, records the document before
 * printing. The Load handler builds the report through Helpers, fills its text parameters from the
 * invoice and printing types, and decides whether the print button shows. The print handler reads
 * the same fields: it asks for confirmation, saves through the web service or locally, prints the
 * configured number of copies and closes with OK. The properties must be set before the form
 * loads.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data;

using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

namespace CashFlow
{
	/// <summary>
	/// Summary description for frmReportViewer.
	/// </summary>
	public class frmReportViewerStockInOut : System.Windows.Forms.Form
	{
		private CrystalDecisions.Windows.Forms.CrystalReportViewer reportViewer;

		/// <summary>
		/// Each element is cast to BusinessLogic.Helpers.InvoiceProductItem when the slave-mode
		/// save builds its XML.
		/// </summary>
		private System.Collections.ArrayList m_InvoiceItems = new ArrayList();
		public ArrayList InvoiceItems 
		{
			get { return m_InvoiceItems; }
			set { m_InvoiceItems = value; }
		}

		private System.Data.DataSet m_InvoiceData = new DataSet();
		public System.Data.DataSet InvoiceData 
		{
			get { return m_InvoiceData; }
			set { m_InvoiceData = value; }
		}

		/// <summary>
		/// Write-only; the code compares it with COPY, PREVIEW and INVOICE_SAVE, and any other
		/// value simply prints through the viewer.
		/// </summary>
		private string m_PrintingType = String.Empty;
		public string PrintingType 
		{
			set { m_PrintingType = value; }
		}

		private string m_InvoiceType = String.Empty;
		public string InvoiceType 
		{
			get { return m_InvoiceType; }
			set { m_InvoiceType = value; }
		}

		/// <summary>
		/// Only the local save path in btnPrint_Click assigns this; the web service path leaves it
		/// unchanged.
		/// </summary>
		private Guid m_InvoiceID = Guid.Empty;
		public Guid InvoiceID 
		{
			get { return m_InvoiceID; }
			set { m_InvoiceID = value; }
		}

		private bool m_PrintAndSave = false;
		public bool PrintAndSave 
		{
			// Reading this property builds the report and runs the print handler, then returns the
			// flag, which is true only after a completed INVOICE_SAVE.
			get 
			{
				frmReportViewerStockInOut_Load(this,null);
				btnPrint_Click(this,null);
				return m_PrintAndSave;
			}
			set { m_PrintAndSave = value; }
		}

		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnBack;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmReportViewerStockInOut()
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
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmReportViewerStockInOut));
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
			this.btnPrint.Location = new System.Drawing.Point(259, 5);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(128, 23);
			this.btnPrint.TabIndex = 1;
			this.btnPrint.Text = "Számla nyomtatása";
			this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnPrint.Visible = false;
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
			// frmReportViewerStockInOut
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(712, 477);

			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.reportViewer);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmReportViewerStockInOut";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Számla nyomtatási képe";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.frmReportViewerStockInOut_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void frmReportViewerStockInOut_Load(object sender, System.EventArgs e)
		{
			try
			{
				CashFlow.Report.rptStockInOut rptStockInOut = new CashFlow.Report.rptStockInOut();

				// The field itself is reassigned, so a later save in btnPrint_Click receives the
				// dataset returned here, not the one the caller passed.
				if (m_InvoiceType == "RAKBE")
					m_InvoiceData = Helpers.RevertBuyerAndSeller(m_InvoiceData);

				// The same report instance is passed in and the returned report is cast back; the
				// printing type is handed on as well.
				rptStockInOut = (CashFlow.Report.rptStockInOut)Helpers.CreateInvoiceReport(m_InvoiceItems,
					m_InvoiceData,
					m_InvoiceType,
					m_PrintingType,
					rptStockInOut,
					false);

				if (m_InvoiceType == "RAKKI")
					Helpers.SetParameter(rptStockInOut,"invoiceType","Raktári kivét");

				if (m_InvoiceType == "RAKBE")
					Helpers.SetParameter(rptStockInOut,"invoiceType","Raktári bevét");

				// The designer hides the print button, so it appears only for COPY and
				// INVOICE_SAVE.
				if (m_PrintingType == "COPY")
				{
					Helpers.SetParameter(rptStockInOut,"pageInfo","Hiteles másolat");
					Helpers.SetParameter(rptStockInOut,"pageAllInfo","Összesen: 1 hiteles másolati példány");
					this.btnPrint.Visible = true;
				}
				Helpers.SetParameter(rptStockInOut,"invoiceDeclaration","A program megfelel a 24/1995.(XI.22.) PM rendeletben előírtaknak!\r\nSAMPLE SOFTWARE KFT. COPYRIGHT 2005.");
				
				if (m_PrintingType == "PREVIEW")
				{
					Helpers.SetParameter(rptStockInOut,"pageInfo","");
					Helpers.SetParameter(rptStockInOut,"pageAllInfo","");
					this.btnPrint.Visible = false;
				}
				// In save mode the button's caption changes and clicking it both records and
				// prints.
				if (m_PrintingType == "INVOICE_SAVE")
				{
					// Visible 
					this.btnPrint.Text = "Bizonylat rögzítése";
					this.btnPrint.Visible = true;
				}
				this.reportViewer.ReportSource = rptStockInOut;
			}
			catch(Exception Err)
			{
				// Keeps a modal caller from treating the failed load as a closing result.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", Err);
			}
		}

		private void AddImageRow(DataTable tbl, string filename)
		{
			try
			{
				System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open);
				System.IO.BinaryReader br = new System.IO.BinaryReader(fs);
				DataRow row = tbl.NewRow();
				row[0] = br.ReadBytes((int) br.BaseStream.Length);
				tbl.Rows.Add(row);
				br = null;
				fs = null;
			}
			catch(Exception Err)
			{
				throw Err;
			}
		}

		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				string strMessage = String.Empty;

				if (m_PrintingType == "INVOICE_SAVE")
				{
					// Disabled while the confirmation is open so a second click cannot start
					// another save; a No answer re-enables it.
					this.btnPrint.Enabled = false;
					if (m_PrintingType == "INVOICE_SAVE")
						strMessage = "Indulhat a rögzítés ?";
					if (MessageBox.Show(strMessage, "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
					{
						this.btnPrint.Enabled = true;
						return;
					}
					// Lets the form repaint after the message box closes, before the possibly slow
					// save.
					System.Windows.Forms.Application.DoEvents();
					BusinessLogic.Invoice invoice = new BusinessLogic.Invoice();
					string strPrefix = String.Empty;
					strPrefix	= m_InvoiceType;

					// Slave mode sends the header dataset plus the items serialised as XML to the
					// web service; otherwise the local business layer saves and returns the new
					// ID.
					if (BusinessLogic.Helpers.IsSlave())
					{
						// XML OSSZERAKAS
						string strInvoiceXml = "";
						BusinessLogic.Helpers.InvoiceProductItem objInvoiceProductItem = new BusinessLogic.Helpers.InvoiceProductItem();
						strInvoiceXml = "<NewDataSet>";
						for (int i=0; i<m_InvoiceItems.Count; i++)
						{
							objInvoiceProductItem = (BusinessLogic.Helpers.InvoiceProductItem)m_InvoiceItems[i];
							// Each item is appended as one Table element; only the product name is
							// escaped, the numbers use their default ToString form.
							strInvoiceXml = String.Format("{0}<Table><ItemID>{1}</ItemID><uProductID>{2}</uProductID><cDescription>{3}</cDescription><nQuantity>{4}</nQuantity><nNettoPrice>{5}</nNettoPrice><nDiscount>{6}</nDiscount></Table>",
								strInvoiceXml,
								objInvoiceProductItem.ItemID.ToString(),
								objInvoiceProductItem.ProductID.ToString(),
								System.Security.SecurityElement.Escape(objInvoiceProductItem.ProductName),
								objInvoiceProductItem.Quantity.ToString(),
								objInvoiceProductItem.SaleNetto.ToString(),
								objInvoiceProductItem.Discount.ToString()
								);
						}
						strInvoiceXml = String.Format("{0}</NewDataSet>",strInvoiceXml);
						Helpers.webSrv.InvoiceSave(m_InvoiceData, strInvoiceXml, strPrefix);
					}
					else
					{
						m_InvoiceID = invoice.Save(m_InvoiceData, m_InvoiceItems, strPrefix);
					}
				}

				// The copy count comes from the InOutPrintNumber setting, read from the same
				// source the save used; other printing types use the viewer's own PrintReport.
				if (m_PrintingType == "INVOICE_SAVE")
				{
					int invoicePrinterNumber = 0;
					BusinessLogic.Settings Settings = new BusinessLogic.Settings();
					if (BusinessLogic.Helpers.IsSlave())
						invoicePrinterNumber = Helpers.ConvertToInt(Helpers.webSrv.ReadInvoiceSetting("InOutPrintNumber"));
					else
						invoicePrinterNumber = Helpers.ConvertToInt(Settings.ReadInvoiceSetting("InOutPrintNumber"));
					PrintInvoice((CashFlow.Report.rptStockInOut)this.reportViewer.ReportSource, invoicePrinterNumber);

				}
				else
					this.reportViewer.PrintReport();

				// Closing with OK and setting the flag tells both a modal caller and a
				// PrintAndSave reader that the save and print finished.
				if (m_PrintingType == "INVOICE_SAVE")
				{
					m_PrintAndSave = true;
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
			catch(Exception Err)
			{
				// The form stays open so the user can see the error and retry or go back.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel a számla nyomtatás során.", Err);
			}
		}

		private void PrintInvoice(CrystalDecisions.CrystalReports.Engine.ReportClass rptStockInOut, int invoicePrinterNumber)
		{
			try
			{
                System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
				// Copies and page range come from a fresh PrintDocument, that is, the default
				// printer settings, and are reused for every pass.
				int intCopies = pd.PrinterSettings.Copies;
				int intFromPage = pd.PrinterSettings.FromPage;
				int intToPage = pd.PrinterSettings.ToPage;
				string strPrinterName = pd.PrinterSettings.PrinterName;
				CrystalDecisions.CrystalReports.Engine.ReportDocument rd;
				// Prints the report invoicePrinterNumber times; zero or a negative count prints
				// nothing.
				for(int i=0;i<invoicePrinterNumber ;i++)
				{
					// From the second pass on, the pageInfo parameter is overwritten with the copy
					// number: for a count of 3, the first pass keeps the text set in Load, then
					// passes print with 2 and 3.
					if (invoicePrinterNumber > 0 && i > 0)
						Helpers.SetParameter(rptStockInOut,"pageInfo",String.Format("{0}. példány",i+1));
					rd = (CrystalDecisions.CrystalReports.Engine.ReportDocument)rptStockInOut;
					rd.PrintToPrinter(intCopies,false,intFromPage,intToPage);
				}
			}
			catch(Exception Err)
			{
				throw Err;
			}
		}

		private void btnBack_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch(Exception Err)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", Err);
			}
		}
	}
}
