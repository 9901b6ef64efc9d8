/*
 * Shows an invoice, order or delivery document as a Crystal report and, depending on the printing
 * type, prints it and may first save or cancel it. The caller sets the public properties (data
 * set, items, printing type, invoice type and flags) before the form loads. frmReportViewer_Load
 * then picks a report class, gathers footer and closing-remark text, lets
 * Helpers.CreateInvoiceReport build the report and fills its label and text parameters.
 * btnPrint_Click reads the same fields plus the report built by Load, so Load must run first; it
 * confirms, saves through the business layer or web service, stamps numbers on the report and
 * prints. The PrintAndSave getter runs both handlers in that order without user clicks.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;

namespace CashFlow
{
	/// <summary>
	/// Summary description for frmReportViewer.
	/// </summary>
	public class frmReportViewer : System.Windows.Forms.Form
	{
		#region Private
		/// <summary>
		/// Items of the document; the slave save path casts each entry to
		/// Helpers.InvoiceProductItem when building XML, and the local path passes the list as a
		/// whole to Invoice.Save.
		/// </summary>
		private ArrayList		m_InvoiceItems		= new ArrayList();
		/// <summary>
		/// Header data; row 0 of table 0 is read for payment mode, buyer, difference flags and
		/// related numbers, and its ClosingRemark column is overwritten during Load.
		/// </summary>
		private System.Data.DataSet	m_InvoiceData		= new System.Data.DataSet();
		/// <summary>
		/// Selects the report class, the print button caption and visibility, whether Print saves
		/// or cancels first, and how many times the report is printed.
		/// </summary>
		private string			m_PrintingType		= string.Empty;
		/// <summary>
		/// Document kind code such as SZLAKI, SZLABE, SZALKI or ORDER; changes labels, the
		/// partner-based footer lookup and the buyer/seller handling during Load.
		/// </summary>
		private string			m_InvoiceType		= string.Empty;
		/// <summary>
		/// Keeps the caller's value until a save in btnPrint_Click assigns the ID returned by the
		/// business layer or web service; that ID is then used to look up the assigned number.
		/// </summary>
		private Guid			m_InvoiceID			= Guid.Empty;
		/// <summary>
		/// Closing text for the report; Load can replace a caller value with a partner-enabled
		/// setting for the payment mode.
		/// </summary>
		private string			m_ClosingRemark		= string.Empty;
		private string			m_PartnerRemark		= string.Empty;
		/// <summary>
		/// Becomes true only after the save or cancel branch of btnPrint_Click runs through
		/// printing without an exception reaching its catch; read back through the PrintAndSave
		/// getter.
		/// </summary>
		private bool			m_PrintAndSave		= false;
		/// <summary>
		/// Footer text placed ahead of the closing remark, separated by a blank line; Load can
		/// replace or extend it from settings.
		/// </summary>
		private string			m_InvoiceFooter		= string.Empty;
		/// <summary>
		/// When true the print button is always shown with a plain print caption, the confirmation
		/// asks about printing, and no save or number lookup happens.
		/// </summary>
		private bool			m_SecretPrint		= false;
		/// <summary>
		/// Built in Load and reused by btnPrint_Click and PrintInvoice, so Load must have run
		/// before printing.
		/// </summary>
		private	ReportClass		m_Report			= null;
		/// <summary>
		/// Switches to the English report class and bilingual labels and page texts, and after a
		/// local save records the currency details through SetEngInvoice.
		/// </summary>
		private bool			m_IsEngInvoice		= false;
		/// <summary>
		/// Passed to SetEngInvoice together with m_CurrShort and m_CurrID after a local (non-slave)
		/// save of an English invoice.
		/// </summary>
		private double			m_actCurrPrice		= 0;
		private string			m_CurrShort			= string.Empty;
		private Guid			m_CurrID			= Guid.Empty;
		private double			m_currNetto			= 0;
		/// <summary>
		/// Its toolbar buttons are hidden in the designer code, so printing goes through btnPrint,
		/// which starts hidden and is shown by Load for the printing types that need it.
		/// </summary>
		private CrystalDecisions.Windows.Forms.CrystalReportViewer reportViewer;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnBack;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Public
		public bool IsEngInvoice
		{
			set { m_IsEngInvoice = value; }
		}
		
		public double ActCurrPrice
		{
			set { m_actCurrPrice = value; }
		}
		
		public Guid CurrID
		{
			set { m_CurrID = value; }
		}
		
		public string CurrShort
		{
			set { m_CurrShort = value; }
		}
		
		public double CurrNetto
		{
			set { m_currNetto = value; }
		}
		
		public bool SecretPrint
		{
			set { m_SecretPrint = value; }
		}
		
		public string InvoiceFooter
		{
			set { m_InvoiceFooter = value; }
		}
		
		public string ClosingRemark
		{
			set { m_ClosingRemark = value; }
		}
		
		public string PartnerRemark
		{
			set { m_PartnerRemark = value; }
		}
		
		public string InvoiceType
		{
			get { return m_InvoiceType; }
			set { m_InvoiceType = value; }
		}
		public string PrintingType
		{
			set { m_PrintingType = value; }
		}
		public ArrayList InvoiceItems
		{
			get { return m_InvoiceItems; }
			set { m_InvoiceItems = value; }
		}
		public System.Data.DataSet InvoiceData
		{
			get { return m_InvoiceData; }
			set { m_InvoiceData = value; }
		}
		public Guid InvoiceID
		{
			get { return m_InvoiceID; }
			set { m_InvoiceID = value; }
		}
		/// <summary>
		/// Reading this property is not a plain getter: each read runs the Load handler and then
		/// the Print handler on this form, so the report is rebuilt, the save or cancel runs with
		/// its confirmation dialog, and printing happens before the flag is returned. Read it once,
		/// after every other property is set.
		/// </summary>
		public bool PrintAndSave
		{
			get
			{
				frmReportViewer_Load(this,null);
				btnPrint_Click(this,null);
				return m_PrintAndSave;
			}
			set { m_PrintAndSave = value; }
		}
		/// <summary>
		/// Lets the caller read the report Load built; a report set here beforehand is replaced,
		/// because Load assigns a new report class whenever table 0 has a row.
		/// </summary>
		public ReportClass Report
		{
			get { return m_Report; }
			set { m_Report = value; }
		}
		#endregion

		#region Show, Dispose, Constructor

		/// <summary>
		/// Only builds the controls; the data-driven work waits for the Load event or the
		/// PrintAndSave getter.
		/// </summary>
		public frmReportViewer()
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
				if (components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Web Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmReportViewer));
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
			this.btnPrint.Size = new System.Drawing.Size(141, 23);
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
			this.btnBack.TabIndex = 2;
			this.btnBack.Text = "Vissza";
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// frmReportViewer
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(712, 477);
			this.Controls.Add(this.btnBack);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.reportViewer);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmReportViewer";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Számla nyomtatási képe";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Load += new System.EventHandler(this.frmReportViewer_Load);
			this.ResumeLayout(false);
		}
		#endregion

		#region Events

		/// <summary>
		/// Builds the report shown in the viewer from the fields the caller set. Order matters: the
		/// report class is chosen first, the footer and closing remark are written into row 0,
		/// Helpers.CreateInvoiceReport receives that row and the chosen report, and only then are
		/// label, page and text parameters set on the result. Any exception is caught and shown,
		/// leaving the viewer without a source.
		/// </summary>
		private void frmReportViewer_Load(object sender, System.EventArgs e)
		{
			try
			{
				// The report choice and the partner-based text lookup need a header row; with no
				// rows they are skipped, and the row access further down then throws into the
				// catch.
				if (m_InvoiceData.Tables.Count > 0 && m_InvoiceData.Tables[0].Rows.Count > 0)
				{
					System.Data.DataRow dr			= m_InvoiceData.Tables[0].Rows[0];
					string				payModeCode	= string.Empty;
					CashFlow.BusinessLogic.Settings	Settings	= new CashFlow.BusinessLogic.Settings();
					payModeCode							= dr["payModeCode"].ToString().Trim();
					int diffError						= Helpers.ConvertToInt(dr["diffError"].ToString());
					// Difference documents use their own report class with an empty diffError
					// parameter; otherwise a nonzero diffError such as 3 picks rptInvoiceDiff and
					// passes "3", and zero falls through to the English or standard invoice.
					if (m_PrintingType == "CARRYDIFF" || m_PrintingType == "INVOICEDIFF")
					{
						m_Report						= new CashFlow.Report.rptInvoiceICDiff();
						Helpers.SetParameter(m_Report, "diffError", "");
					} 
					else if(diffError != 0)
					{
						m_Report						= new CashFlow.Report.rptInvoiceDiff();
						Helpers.SetParameter(m_Report, "diffError", diffError.ToString());
					}
					else
					{
						if (m_IsEngInvoice)
						{
							m_Report								= new CashFlow.Report.rptInvoiceEng();
							// Only the English report receives actCurrInfo and currency from the
							// header row.
							Helpers.SetParameter(m_Report, "actCurrInfo",  dr["actCurrInfo"].ToString());
							Helpers.SetParameter(m_Report, "currency",  dr["currency"].ToString());
						}
						else
							m_Report = new CashFlow.Report.rptInvoice();
						Helpers.SetParameter(m_Report, "diffError", "");
					}
					// For SZLAKI documents the buyer's partner record decides which footer lines
					// and which payment-mode closing remark are added.
					if (m_InvoiceType == "SZLAKI")
					{
						CashFlow.BusinessLogic.Partner prt		= new CashFlow.BusinessLogic.Partner();
						System.Data.DataSet prtDS				= new System.Data.DataSet();
						bool   cEndRemarkTrans					= false;
						bool   cEndRemarkCash					= false;
						bool   cEndRemarkCheck					= false;
						bool   cInvoiceFooter1					= false;
						bool   cInvoiceFooter2					= false;
						bool   cInvoiceFooter3					= false;
						bool   cInvoiceFooter4					= false;
						Guid   BuyerID							= Guid.Empty;
						string InvoiceFooterLine				= string.Empty;
						string remarkCode						= string.Empty;
						// BuyerID is parsed as a Guid from the row's text, so a value that is not
						// a Guid throws into the catch.
						if (m_InvoiceData.Tables.Count > 0 && m_InvoiceData.Tables[0].Rows.Count > 0)
							BuyerID = new Guid(m_InvoiceData.Tables[0].Rows[0]["BuyerID"].ToString());
						// IsSlave chooses the web service over the local business object; the same
						// split is used for every settings read in this block.
						if (CashFlow.BusinessLogic.Helpers.IsSlave())
							prtDS						= Helpers.webSrv.PartnerSelectByID(BuyerID);
						else
							prtDS						= prt.SelectByID(BuyerID);
						// n ends as the partner row count, or 0 when no table came back, so all
						// flags stay false for an unknown buyer.
						int n							= prtDS.Tables.Count;
						if (n > 0)
							n							= prtDS.Tables[0].Rows.Count;
						if (n > 0)
						{
							System.Data.DataRow prtDr	= prtDS.Tables[0].Rows[0];
							// A flag is on only when its text is "true" in any letter case; empty
							// or other values count as false.
							cEndRemarkTrans				= prtDr["cEndRemarkTrans"].ToString().ToLower() == "true" ? true : false;
							cEndRemarkCash				= prtDr["cEndRemarkCash"].ToString().ToLower() == "true" ? true : false;
							cEndRemarkCheck				= prtDr["cEndRemarkCheck"].ToString().ToLower() == "true" ? true : false;
							cInvoiceFooter1				= prtDr["cInvoiceFooter1"].ToString().ToLower() == "true" ? true : false;
							cInvoiceFooter2				= prtDr["cInvoiceFooter2"].ToString().ToLower() == "true" ? true : false;
							cInvoiceFooter3				= prtDr["cInvoiceFooter3"].ToString().ToLower() == "true" ? true : false;
							cInvoiceFooter4				= prtDr["cInvoiceFooter4"].ToString().ToLower() == "true" ? true : false;
						}
						// Footer 1 replaces any footer the caller set, while footers 2 to 4 are
						// appended after a blank line; e.g. footer 1 off, caller footer empty,
						// footer 2 "B" and footer 4 "D" give "B\n\nD".
						if (cInvoiceFooter1)
						{
							if (CashFlow.BusinessLogic.Helpers.IsSlave())
								m_InvoiceFooter			= Helpers.webSrv.ReadInvoiceSetting("InvoiceFooter1");
							else
								m_InvoiceFooter			= Settings.ReadInvoiceSetting("InvoiceFooter1");
						}
						if (cInvoiceFooter2)
						{
							if (CashFlow.BusinessLogic.Helpers.IsSlave())
								InvoiceFooterLine		= Helpers.webSrv.ReadInvoiceSetting("InvoiceFooter2");
							else
								InvoiceFooterLine		= Settings.ReadInvoiceSetting("InvoiceFooter2");
							// An empty setting adds nothing, so no stray separators appear.
							if (InvoiceFooterLine != string.Empty)
							{
								if (m_InvoiceFooter != string.Empty)
									m_InvoiceFooter		= m_InvoiceFooter + "\n\n" + InvoiceFooterLine;
								else
									m_InvoiceFooter		+= InvoiceFooterLine;
							}
						}
						if (cInvoiceFooter3)
						{
							if (CashFlow.BusinessLogic.Helpers.IsSlave())
								InvoiceFooterLine		= Helpers.webSrv.ReadInvoiceSetting("InvoiceFooter3");
							else
								InvoiceFooterLine		= Settings.ReadInvoiceSetting("InvoiceFooter3");
							if (InvoiceFooterLine != string.Empty)
							{
								if (m_InvoiceFooter != string.Empty)
									m_InvoiceFooter		= m_InvoiceFooter + "\n\n" + InvoiceFooterLine;
								else
									m_InvoiceFooter		+= InvoiceFooterLine;
							}
						}
						if (cInvoiceFooter4)
						{
							if (CashFlow.BusinessLogic.Helpers.IsSlave())
								InvoiceFooterLine		= Helpers.webSrv.ReadInvoiceSetting("InvoiceFooter4");
							else
								InvoiceFooterLine		= Settings.ReadInvoiceSetting("InvoiceFooter4");
							if (InvoiceFooterLine != string.Empty)
							{
								if (m_InvoiceFooter != string.Empty)
									m_InvoiceFooter		= m_InvoiceFooter + "\n\n" + InvoiceFooterLine;
								else
									m_InvoiceFooter		+= InvoiceFooterLine;
							}
						}
						// Only the setting matching the payment mode code can set the closing
						// remark, and only when the partner enables that kind; COD reads the same
						// flag and setting as CHECK.
						if (payModeCode == "CASH")
						{
							if(cEndRemarkCash)
							{
								if (CashFlow.BusinessLogic.Helpers.IsSlave())
									m_ClosingRemark		= Helpers.webSrv.ReadInvoiceSetting("EndRowCash1");
								else
									m_ClosingRemark		= Settings.ReadInvoiceSetting("EndRowCash1");
							}
						}
						if (payModeCode == "ATUT")
						{
							if(cEndRemarkTrans)
							{
								if (CashFlow.BusinessLogic.Helpers.IsSlave())
									m_ClosingRemark		= Helpers.webSrv.ReadInvoiceSetting("EndRow1");
								else
									m_ClosingRemark		= Settings.ReadInvoiceSetting("EndRow1");
							}
						}
						if (payModeCode == "CHECK")
						{
							if(cEndRemarkCheck)
							{
								if (CashFlow.BusinessLogic.Helpers.IsSlave())
									m_ClosingRemark		= Helpers.webSrv.ReadInvoiceSetting("EndRowCheck1");
								else
									m_ClosingRemark		= Settings.ReadInvoiceSetting("EndRowCheck1");
							}
						}
						if (payModeCode == "COD")
						{
							if(cEndRemarkCheck)
							{
								if (CashFlow.BusinessLogic.Helpers.IsSlave())
									m_ClosingRemark		= Helpers.webSrv.ReadInvoiceSetting("EndRowCheck1");
								else
									m_ClosingRemark		= Settings.ReadInvoiceSetting("EndRowCheck1");
							}
						}
					}
				}
				// SZLABE data passes through RevertBuyerAndSeller first, so the row written below
				// comes from the returned data set.
				if (m_InvoiceType == "SZLABE")
					m_InvoiceData = Helpers.RevertBuyerAndSeller(m_InvoiceData);
				// A header row is assumed here; with none, this indexer throws and the catch
				// reports the error.
				System.Data.DataRow drc				= m_InvoiceData.Tables[0].Rows[0];
				// The footer and closing remark are joined with a blank line into the row's
				// ClosingRemark column before the data set reaches CreateInvoiceReport; e.g.
				// footer "F" and remark "R" give "F\n\nR", and with no footer the remark alone is
				// stored.
				if (m_InvoiceFooter != string.Empty)
					drc["ClosingRemark"]			= m_InvoiceFooter + "\n\n" + m_ClosingRemark;
				else
					drc["ClosingRemark"]			= m_ClosingRemark;
				// Receives the report chosen above with its parameters already set and returns the
				// report used from here on; every later parameter call targets this returned
				// object.
				m_Report							= Helpers.CreateInvoiceReport(m_InvoiceItems, m_InvoiceData, m_InvoiceType, m_PrintingType, m_Report, m_IsEngInvoice);
				// Copy printing types get the authenticated-copy page texts, English or Hungarian,
				// and show the print button; COPY_ORDER also changes its caption.
				if (m_PrintingType == "COPY" || m_PrintingType == "COPY_STORNO")
				{
					if (m_IsEngInvoice)
					{
						Helpers.SetParameter(m_Report, "pageInfo", "Authenticated copy (Hiteles másolat)");
						Helpers.SetParameter(m_Report, "pageAllInfo", "Total pages: 1 authenticated copy\n(Összesen: 1 hiteles másolati példány)");
					}
					else
					{
						Helpers.SetParameter(m_Report, "pageInfo", "Hiteles másolat");
						Helpers.SetParameter(m_Report, "pageAllInfo", "Összesen: 1 hiteles másolati példány");
					}
					btnPrint.Visible					= true;
				}
				if (m_PrintingType == "COPY_ORDER")
				{
					if (m_IsEngInvoice)
					{
						Helpers.SetParameter(m_Report, "pageInfo", "Authenticated copy (Hiteles másolat)");
						Helpers.SetParameter(m_Report, "pageAllInfo", "Total pages: 1 authenticated copy\n(Összesen: 1 hiteles másolati példány)");
					}
					else
					{
						Helpers.SetParameter(m_Report, "pageInfo", "Hiteles másolat");
						Helpers.SetParameter(m_Report, "pageAllInfo", "Összesen: 1 hiteles másolati példány");
					}
					btnPrint.Text					= "Rendelés nyomtatása";
					btnPrint.Visible				= true;
				}
				// Both branches set the same declaration text; SZALKI differs only by the button
				// caption.
				if (m_InvoiceType == "SZALKI")
				{
					btnPrint.Text					= "Másolat nyomtatása";
					Helpers.SetParameter(m_Report, "invoiceDeclaration",  "A program megfelel a 24/1995.(XI.22.) PM rendeletben előírtaknak!\r\nSAMPLE SOFTWARE LTD. COPYRIGHT 2005.");
				}
				else
					Helpers.SetParameter(m_Report, "invoiceDeclaration",  "A program megfelel a 24/1995.(XI.22.) PM rendeletben előírtaknak!\r\nSAMPLE SOFTWARE LTD. COPYRIGHT 2005.");
				// The closing remark travels in the data row, and this parameter is set empty.
				Helpers.SetParameter(m_Report, "closingRemark",  "");
				// Preview types blank the page texts and keep the button hidden; the chain below
				// sets the caption for each save, cancel or difference type, and types not listed
				// keep what the copy branches set.
				if (m_PrintingType == "PREVIEW" || m_PrintingType == "PREVIEW_STORNO")
				{
					Helpers.SetParameter(m_Report, "pageInfo", "");
					Helpers.SetParameter(m_Report, "pageAllInfo", "");
					btnPrint.Visible				= false;
				}
				else if (m_PrintingType == "ORDER_SAVE" || m_PrintingType == "ORDER_IN_SAVE")
				{
					btnPrint.Text					= "Rendelés rögzítése";
					btnPrint.Visible				= true;
				}
				else if (m_PrintingType == "INVOICE_SAVE")
				{
					btnPrint.Text					= "Számla rögzítése";
					btnPrint.Visible				= true;
				}
				else if (m_PrintingType == "CARRY_SAVE")
				{
					btnPrint.Text = "Szállító rögzítése";
					btnPrint.Visible				= true;
				}
				else if (m_PrintingType == "INVOICE_IN_SAVE")
				{
					btnPrint.Text = "Számla rögzítése";
					btnPrint.Visible				= true;
				}
				else if (m_PrintingType == "INVOICE_OUT_STORNO")
				{
					btnPrint.Text = "Számla sztornózása";
					btnPrint.Visible				= true;
				}
				else if (m_PrintingType == "CARRY_OUT_STORNO")
				{
					btnPrint.Text = "Szállító sztornózása";
					btnPrint.Visible				= true;
				}
				else if (m_PrintingType == "ORDER_IN_STORNO")
				{
					btnPrint.Text = "Rendelés sztornózása";
					btnPrint.Visible				= true;
				}
				else if (m_PrintingType == "CARRYDIFF" || m_PrintingType == "INVOICEDIFF")
				{
					btnPrint.Text					= "Bizonylat nyomtatása";
					btnPrint.Visible				= true;
				}
				else if (m_PrintingType == "CARRYDIFF_STORNO" || m_PrintingType == "INVOICEDIFF_STORNO")
				{
					btnPrint.Text					= "Bizonylat sztornózása";
					btnPrint.Visible				= true;
				}
				// Comes after the chain, so a secret print overrides any caption and visibility
				// set there, including the preview hiding.
				if (m_SecretPrint)
				{
				     btnPrint.Text					= "Nyomtatás";
					 btnPrint.Visible				= true;
				}
				if (m_InvoiceType == "SZLAKI")
				{
					Helpers.SetParameter(m_Report, "labKshOrBarCode", "KSH szám");
				}
				else
				{
					Helpers.SetParameter(m_Report, "labKshOrBarCode", "Vonalkód");
				}
				CashFlow.BusinessLogic.Settings sett	= new CashFlow.BusinessLogic.Settings();
				// A setting of "1" lets the item name field in Section3 grow to several lines; any
				// other value keeps it to one. This read uses the local settings object even on a
				// slave.
				bool multiLines							= sett.ReadInvoiceSetting("InvoiceItemInOneRow") == "1" ? true : false;
				string diffMsg							= string.Empty;
				m_Report.ReportDefinition.Sections["Section3"].ReportObjects["fldName"].ObjectFormat.EnableCanGrow = multiLines;
				// Difference text is built only for non-difference printing types whose bIsDiff is
				// not "0": "1" gives the quantity message, "2" adds a second line for SZLAKI or
				// SZALKI, and every other case leaves diffMsg empty, so the parameter is cleared.
				if (m_InvoiceData.Tables[0].Rows[0]["bIsDiff"].ToString() != "0" && 
					m_PrintingType !="CARRYDIFF" && 
					m_PrintingType !="INVOICEDIFF" &&
					m_PrintingType !="CARRYDIFF_STORNO" &&
					m_PrintingType !="INVOICEDIFF_STORNO")
					if (m_InvoiceData.Tables[0].Rows[0]["bIsDiff"].ToString() == "1")
						diffMsg								= "Mennyiségi eltérés ";
					else if (m_InvoiceData.Tables[0].Rows[0]["bIsDiff"].ToString() == "2")
						if (m_InvoiceType == "SZLAKI")
							diffMsg							= "Mennyiségi eltérés\n" + "Szállító eltérés – új termék";
						else if (m_InvoiceType == "SZALKI")							
							diffMsg							= "Mennyiségi eltérés\n" + "Rendelési eltérés – új termék";
				Helpers.SetParameter(m_Report, "difference",  diffMsg);
				// ORDER gets order wording regardless of language, English invoices get bilingual
				// labels, and the rest get Hungarian labels, with SZALKI using a delivery deadline
				// label in place of a payment deadline.
				if (m_InvoiceType == "ORDER")
				{
					Helpers.SetParameter(m_Report, "labTeljesites", "Rendelés dátuma");
					Helpers.SetParameter(m_Report, "labKelte", "Feldolgozás időpontja");
					Helpers.SetParameter(m_Report, "labFizhatido", "Szállítási határidő");
				}
				else if (m_IsEngInvoice)
				{
					Helpers.SetParameter(m_Report, "labTeljesites", "Date of delivery\n(Teljesítés kelte)");
					Helpers.SetParameter(m_Report, "labKelte", "Date of invoice\n(Kelte)");
					Helpers.SetParameter(m_Report, "labFizhatido", "Deadline of payment\n(Fizetési határidő)");
					// Each optional English text appears only when its Settings row holds "1";
					// otherwise the parameter is set empty.
					string visib			= Helpers.SQLOneValue("cValue", "Settings", "cName = 'InvoiceEngIntraCommTextVisible'");
					if (visib  == "1")
						Helpers.SetParameter(m_Report, "invoiceEngCommText", "Intra-community supply (közösségen belüli értékesítés).");
					else
						Helpers.SetParameter(m_Report, "invoiceEngCommText", string.Empty);
					visib					= Helpers.SQLOneValue("cValue", "Settings", "cName = 'InvoiceEngPayVATTextVisible'");
					if (visib  == "1")
						Helpers.SetParameter(m_Report, "invoiceEngVATText", "The customer is liable to pay VAT (az adó fizetésére a vevő kötelezett).");
					else
						Helpers.SetParameter(m_Report, "invoiceEngVATText", string.Empty);
				}
				else
				{
					Helpers.SetParameter(m_Report, "labTeljesites", "Teljesítés időpontja");
					Helpers.SetParameter(m_Report, "labKelte", "Kelte");
					if (m_InvoiceType == "SZALKI")
						Helpers.SetParameter(m_Report, "labFizhatido", "Szállítási határidő");
					else
						Helpers.SetParameter(m_Report, "labFizhatido", "Fizetési határidő");
				}
				// Assigned last, so the viewer shows the report only after every parameter has
				// been set.
				reportViewer.ReportSource			= m_Report;
			}
			catch(Exception ex)
			{
				// DialogResult stays None, so an exception does not close a modal form; the user
				// sees the error and can go back.
				DialogResult						= DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void AddImageRow(System.Data.DataTable tbl, string filename)
		{
			try
			{
				System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open);
				System.IO.BinaryReader br = new System.IO.BinaryReader(fs);

				System.Data.DataRow image = tbl.NewRow();
				image[0] = br.ReadBytes((int)br.BaseStream.Length);
				tbl.Rows.Add(image);
				br = null;
				fs = null;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Runs the action the printing type calls for. Save, cancel and difference types confirm,
		/// save unless m_SecretPrint is set, stamp the assigned number and related document numbers
		/// on m_Report, then print; other types only print. Only the first group sets
		/// m_PrintAndSave and closes with DialogResult.OK.
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				string message					= string.Empty;
				string relationNr				= string.Empty;
				if (m_PrintingType == "INVOICE_SAVE"
					|| m_PrintingType == "ORDER_IN_SAVE"
					|| m_PrintingType == "INVOICE_IN_SAVE"
					|| m_PrintingType == "INVOICE_OUT_STORNO"
					|| m_PrintingType == "CARRY_SAVE"
					|| m_PrintingType == "CARRY_OUT_STORNO"
					|| m_PrintingType == "ORDER_SAVE"
					|| m_PrintingType == "ORDER_IN_STORNO"
					|| m_PrintingType == "CARRYDIFF"
					|| m_PrintingType == "CARRYDIFF_STORNO"
					|| m_PrintingType == "INVOICEDIFF"
					|| m_PrintingType == "INVOICEDIFF_STORNO")
				{
					// The button is disabled while saving so a second click cannot start another
					// save; it is re-enabled when the user declines or the save fails.
					btnPrint.Enabled			= false;
					if (m_PrintingType == "INVOICE_SAVE"
						|| m_PrintingType == "INVOICE_IN_SAVE"
						|| m_PrintingType == "ORDER_SAVE"
						|| m_PrintingType == "ORDER_IN_SAVE"
						|| m_PrintingType == "CARRY_SAVE")
						message						= "Indulhat a rögzítés ?";
					else if (m_PrintingType == "INVOICE_OUT_STORNO" 
						|| m_PrintingType == "CARRY_OUT_STORNO" 
						|| m_PrintingType == "ORDER_IN_STORNO"
						|| m_PrintingType == "CARRYDIFF_STORNO"
						|| m_PrintingType == "INVOICEDIFF_STORNO")
						message						= "Indulhat a sztornózás ?";
					// Secret prints and the two difference types ask about printing, overriding
					// the save or cancel question; CARRYDIFF and INVOICEDIFF get no message from
					// the chains above, so this line supplies it.
					if (m_SecretPrint || m_PrintingType == "CARRYDIFF" || m_PrintingType == "INVOICEDIFF")
						message						= "Indulhat a nyomtatás ?";
					if (MessageBox.Show(message,"",MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
					{
						btnPrint.Enabled			= true;
						return;
					}
					// Processes pending window messages so the form repaints after the dialog
					// closes, before the save starts.
					Application.DoEvents();
					CashFlow.BusinessLogic.Invoice invoice	= new CashFlow.BusinessLogic.Invoice();
					string invoicetype						= string.Empty;
					// Maps the printing type to the document kind passed to the save and used to
					// pick the related numbers below; save and cancel of the same kind share a
					// code, e.g. INVOICE_SAVE and INVOICE_OUT_STORNO both give SZLAKI.
					if (m_PrintingType == "ORDER_SAVE"
						|| m_PrintingType == "ORDER_IN_SAVE"
						|| m_PrintingType == "ORDER_IN_STORNO")
						invoicetype							= "ORDER";
					else if (m_PrintingType == "INVOICE_IN_SAVE")
						invoicetype							= "SZLABE";
					else if (m_PrintingType == "INVOICE_SAVE"
						|| m_PrintingType == "INVOICE_OUT_STORNO")
						invoicetype							= "SZLAKI";
					else if (m_PrintingType == "CARRY_SAVE"
						|| m_PrintingType == "CARRY_OUT_STORNO")
						invoicetype							= "SZALKI";
					else if (m_PrintingType == "CARRYDIFF"
						|| m_PrintingType == "CARRYDIFF_STORNO")
						invoicetype							= "CARRYDIFF";
					else if (m_PrintingType == "INVOICEDIFF"
						|| m_PrintingType == "INVOICEDIFF_STORNO")
						invoicetype							= "INVOICEDIFF";
					try
					{
						// Secret prints skip saving entirely, so m_InvoiceID keeps the caller's
						// value.
						if (!m_SecretPrint)
						{
							// On a slave the items are sent as an XML string with one Table
							// element per item inside NewDataSet; only the product name is
							// escaped, and the numbers use their default ToString text. With no
							// items the string is an empty NewDataSet element.
							if (CashFlow.BusinessLogic.Helpers.IsSlave())
							{
								string itemsXml					= "";
								CashFlow.BusinessLogic.Helpers.InvoiceProductItem	item	=
									new CashFlow.BusinessLogic.Helpers.InvoiceProductItem();
								itemsXml = "<NewDataSet>";
								for (int i = 0; i < m_InvoiceItems.Count; i++)
								{
									item	= (CashFlow.BusinessLogic.Helpers.InvoiceProductItem)m_InvoiceItems[i];
									itemsXml = string.Format("{0}<Table><ItemID>{1}</ItemID><uProductID>{2}</uProductID><cDescription>{3}</cDescription><nQuantity>{4}</nQuantity><nNettoPrice>{5}</nNettoPrice><nDiscount>{6}</nDiscount></Table>",
										itemsXml,
										item.ItemID.ToString(),
										item.ProductID.ToString(),
										System.Security.SecurityElement.Escape(item.ProductName),
										item.Quantity.ToString(),
										item.SaleNetto.ToString(),
										item.Discount.ToString());
								}
								itemsXml = string.Format("{0}</NewDataSet>",itemsXml);
								m_InvoiceID							= Helpers.webSrv.InvoiceSave(m_InvoiceData,itemsXml, invoicetype);
							}
							else
							{
								// Locally the item list goes to Invoice.Save as is, and English
								// invoices then get their currency price, short name and ID
								// attached to the new ID.
								m_InvoiceID							= invoice.Save(m_InvoiceData, m_InvoiceItems, invoicetype);
								if (m_IsEngInvoice)
									invoice.SetEngInvoice(m_InvoiceID, m_actCurrPrice, m_CurrShort, m_CurrID);
							}
						}
					}
					catch(Exception saveEx)
					{
						// A failed save re-enables the button, reports the error and stops, so
						// nothing is printed and the form stays open.
						btnPrint.Enabled			= true;
						ErrorHandler.DisplayError("Hiba lépett fel a számla mentése során!", saveEx);
						return;
					}
					// The assigned number is read back by ID from the same source that saved it
					// and put in the invoicenumber parameter.
					if (!m_SecretPrint)
					{
						if (CashFlow.BusinessLogic.Helpers.IsSlave())
							Helpers.SetParameter(m_Report, "invoicenumber", Helpers.webSrv.SelectInvoiceNumber(m_InvoiceID).ToString());
						else
							Helpers.SetParameter(m_Report, "invoicenumber", invoice.SelectInvoiceNumber(m_InvoiceID).ToString());
					}
					string invoiceNumber			= string.Empty;
					string whereClause				= string.Empty;
					// relationNr collects related document numbers, one per line, starting from
					// orderCarryNr for every kind but ORDER; each step adds a newline only when
					// relationNr already has text.
					if (invoicetype != "ORDER")
						relationNr					= m_InvoiceData.Tables[0].Rows[0]["orderCarryNr"].ToString();
					// SZALKI adds the number of the invoice whose cDiffInvoiceID is the new ID;
					// e.g. orderCarryNr "A1" and found number "D7" give "A1\nD7".
					if (invoicetype == "SZALKI")
					{
						whereClause					= "cDiffInvoiceID = " + Helpers.SQLstr(m_InvoiceID.ToString());
						invoiceNumber				= Helpers.SQLOneValue("cInvoiceNumber", "Invoice", whereClause);
						if (relationNr != "")
							relationNr				= relationNr + "\n" + invoiceNumber;
						else
							relationNr				= invoiceNumber;
					}
					else if (invoicetype == "CARRYDIFF")
					{
						if (relationNr != "")
							relationNr				= relationNr + "\n" + m_InvoiceData.Tables[0].Rows[0]["diffInvoiceNumber"].ToString();
						else
							relationNr				= m_InvoiceData.Tables[0].Rows[0]["diffInvoiceNumber"].ToString();
					}
					else if (invoicetype == "SZLAKI")
					{
						// SZLAKI appends, in order, carryInvoiceNr, the number of the invoice
						// linked through invoiceCarry, and the number linked to the new ID.
						if (relationNr != "")
							relationNr				= relationNr + "\n" + m_InvoiceData.Tables[0].Rows[0]["carryInvoiceNr"].ToString();
						else
							relationNr				= m_InvoiceData.Tables[0].Rows[0]["carryInvoiceNr"].ToString();
						whereClause					= "cDiffInvoiceID = " + Helpers.SQLstr(m_InvoiceData.Tables[0].Rows[0]["invoiceCarry"].ToString());
						invoiceNumber				= Helpers.SQLOneValue("cInvoiceNumber", "Invoice", whereClause);
						if (relationNr != "")
							relationNr				= relationNr + "\n" + invoiceNumber;
						else
							relationNr				= invoiceNumber;
						whereClause					= "cDiffInvoiceID = " + Helpers.SQLstr(m_InvoiceID.ToString());
						invoiceNumber				= Helpers.SQLOneValue("cInvoiceNumber", "Invoice", whereClause);
						if (relationNr != "")
							relationNr				= relationNr + "\n" + invoiceNumber;
						else
							relationNr				= invoiceNumber;
					}
					else if (invoicetype == "INVOICEDIFF")
					{
						// INVOICEDIFF appends carryInvoiceNr, the number linked through
						// invoiceCarry, then the row's diffInvoiceNumber.
						if (relationNr != "")
							relationNr				= relationNr + "\n" + m_InvoiceData.Tables[0].Rows[0]["carryInvoiceNr"].ToString();
						else
							relationNr				= m_InvoiceData.Tables[0].Rows[0]["carryInvoiceNr"].ToString();
						whereClause					= "cDiffInvoiceID = " + Helpers.SQLstr(m_InvoiceData.Tables[0].Rows[0]["invoiceCarry"].ToString());
						invoiceNumber				= Helpers.SQLOneValue("cInvoiceNumber", "Invoice", whereClause);
						if (relationNr != "")
							relationNr				= relationNr + "\n" + invoiceNumber;
						else
							relationNr				= invoiceNumber;
						if (relationNr != "")
							relationNr				= relationNr + "\n" + m_InvoiceData.Tables[0].Rows[0]["diffInvoiceNumber"].ToString();
						else
							relationNr				= m_InvoiceData.Tables[0].Rows[0]["diffInvoiceNumber"].ToString();
					}
					// Set for every save, cancel and difference type; ORDER kinds do no lookups
					// and get an empty value.
					Helpers.SetParameter(m_Report, "diffNumber", relationNr);
				}
				// Only these four types print a configured number of times through PrintInvoice;
				// cancels, difference types and all other types go through the viewer's
				// PrintReport once.
				if(m_PrintingType == "INVOICE_SAVE" 
					|| m_PrintingType == "INVOICE_IN_SAVE"
					|| m_PrintingType == "CARRY_SAVE"
					|| m_PrintingType == "ORDER_SAVE")
				{
					int	printerNumber						= 0;
					string sysSetting						= string.Empty;
					CashFlow.BusinessLogic.Settings settings	= new CashFlow.BusinessLogic.Settings();
					// The setting name chosen here holds the print count for the type.
					switch(m_PrintingType)
					{
						case "INVOICE_SAVE":
							sysSetting						= "InvoiceOutPrintNumber";
							break;
						case "INVOICE_IN_SAVE":
							sysSetting						= "InvoiceInPrintNumber";
							break;
						case "CARRY_SAVE":
							sysSetting						= "CarryOutPrintNumber";
							break;
						case "ORDER_SAVE":
							sysSetting						= "OrderPrintNumber";
							break;
						case "CARRYDIFF":
							sysSetting						= "OrderCarryDiffNumber";
							break;
						case "INVOICEDIFF":
							sysSetting						= "CarryInvoiceDiffNumber";
							break;
					}
					// The count is converted with Helpers.ConvertToInt; a count of 0 makes
					// PrintInvoice print nothing.
					if(sysSetting != "")
						if (CashFlow.BusinessLogic.Helpers.IsSlave())
							printerNumber					= Helpers.ConvertToInt(Helpers.webSrv.ReadInvoiceSetting(sysSetting));
						else
							printerNumber					= Helpers.ConvertToInt(settings.ReadInvoiceSetting(sysSetting));
					PrintInvoice(m_Report, printerNumber);
				}
				else
					reportViewer.PrintReport();

				// Only after printing returns does the form report success: m_PrintAndSave becomes
				// true and the form closes with OK, which the PrintAndSave getter hands back to
				// its caller.
				if (m_PrintingType == "INVOICE_SAVE"
					|| m_PrintingType == "ORDER_IN_SAVE"
					|| m_PrintingType == "INVOICE_IN_SAVE"
					|| m_PrintingType == "INVOICE_OUT_STORNO"
					|| m_PrintingType == "CARRY_SAVE"
					|| m_PrintingType == "CARRY_OUT_STORNO"
					|| m_PrintingType == "ORDER_SAVE"
					|| m_PrintingType == "ORDER_IN_STORNO"
					|| m_PrintingType == "CARRYDIFF"
					|| m_PrintingType == "CARRYDIFF_STORNO"
					|| m_PrintingType == "INVOICEDIFF"
					|| m_PrintingType == "INVOICEDIFF_STORNO")
				{
					m_PrintAndSave				= true;
					DialogResult				= DialogResult.OK;
					this.Close();
				}
			}
			catch(Exception ex)
			{
				// Failures outside the inner save step land here, leaving DialogResult at None and
				// the flag unchanged.
				DialogResult						= DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel a nyomtatás során !", ex);
			}
		}
		
		/// <summary>
		/// Prints rptInvoice invoicePrinterNumber times, each run using the copies and page range
		/// read once from a new PrintDocument's default printer settings. The first run keeps the
		/// pageInfo text set by Load; from the second run on, pageInfo shows the run's ordinal. For
		/// example, a count of 3 prints the first run as set, then "2. példány" and "3. példány". A
		/// count of 0 or less prints nothing.
		/// </summary>
		private void PrintInvoice(ReportClass rptInvoice,int invoicePrinterNumber)
		{
			try
			{
				System.Drawing.Printing.PrintDocument pd = new System.Drawing.Printing.PrintDocument();
				int	copies		= pd.PrinterSettings.Copies;
				int fromPage	= pd.PrinterSettings.FromPage;
				int toPage		= pd.PrinterSettings.ToPage;
				string prName	= pd.PrinterSettings.PrinterName;
				for (int i = 0; i < invoicePrinterNumber; i++)
				{
					if(invoicePrinterNumber > 0 && i > 0)
						if (m_IsEngInvoice)
							Helpers.SetParameter(rptInvoice, "pageInfo", string.Format("{0}th copy ({0}. példány)",i+1));
						else
							Helpers.SetParameter(rptInvoice, "pageInfo", string.Format("{0}. példány",i+1));
					ReportDocument printDoc = rptInvoice;
					// Printing stays inside the loop so each run picks up the pageInfo set just
					// before it; false asks for uncollated output.
					printDoc.PrintToPrinter(copies, false, fromPage, toPage);
				}
			}
			catch(Exception ex)
			{
				// Errors are shown here and not rethrown, so btnPrint_Click goes on to set
				// m_PrintAndSave and close even if printing failed.
				DialogResult	= DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Closes without setting DialogResult, so a modal caller gets Cancel and m_PrintAndSave
		/// stays false unless a print already set it.
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch(Exception ex)
			{
				DialogResult	= DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion
	}
}
