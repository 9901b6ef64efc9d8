/*
 * Builds, shows, prints and records a shipping or receiving record for a list of invoice items.
 * Callers fill static fields through the setters: partner data, dates, items, direction and
 * printing mode. Loading the form (frmReportViewerSpeditor_Load) calls CreateSpeditorReport, which
 * fills the report data set and parameters and sums the item totals. The print handler may then
 * call SaveData. SaveData writes the header and item rows in one transaction under an
 * application-level lock, then prints the requested number of copies. Most state lives in static
 * fields, so it is shared by every instance of the form.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Printing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data;
using System.IO;
using System.Threading;

using CashFlow.Report;
using CashFlow.BusinessLogic;
using static CashFlow.BusinessLogic.Speditor;

namespace CashFlow
{
	public class frmReportViewerSpeditor : System.Windows.Forms.Form
	{
        private CrystalDecisions.Windows.Forms.CrystalReportViewer reportViewer;
		/// <summary>
		/// These static fields are shared by all instances, so a value set for one record stays for
		/// the next form unless a caller sets it again.
		/// </summary>
		private static string m_SpeditorNumber = string.Empty;
		private static ArrayList m_SpeditorItems = new ArrayList();
		private static string m_PrintingType = string.Empty;
		private static bool m_PrintAndSave = false;
		private static Guid m_PartnerID = Guid.Empty;
		private static string m_PartnerName = string.Empty;
		private static string m_PartnerZipCity = string.Empty;
		private static string m_PartnerAddress = string.Empty;
		private static string m_PartnerTaxNumber = string.Empty;
		private static DateTime m_Atvetel = DateTime.Now;
		private static DateTime m_Szallhat = DateTime.Now;
		private static DateTime m_Visszaforg = DateTime.Now;
		private static string m_CarRegNumber = string.Empty;
		private static string m_Remark = string.Empty;
		/// <summary>
		/// Net and gross totals are reset and summed in CreateSpeditorReport and later written to
		/// the header row by SaveData, so the form must be loaded before saving.
		/// </summary>
		private static double m_Netto = 0;
		private static double m_Brutto = 0;
		/// <summary>
		/// Stays empty until SaveData creates a new Guid for the header row; callers can read it
		/// through SpeditorID after a successful save.
		/// </summary>
		private Guid m_SpeditorID = Guid.Empty;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnBack;
		/// <summary>
		/// True makes the record outgoing (type OUT, own company as seller); false makes it
		/// incoming (type IN, own company as buyer).
		/// </summary>
		private bool m_SpeditorOut = false;
        /// <summary>
        /// Only used for incoming records, where it picks the separate conditional number sequence
        /// and its settings counter.
        /// </summary>
        private bool m_IsCondition = false;
        private bool m_IsStorno = false;

        public Guid SpeditorID
        {
            get { return m_SpeditorID; }
        }
        public bool SpeditorOut
        {
            set { m_SpeditorOut = value; }
        }
        public bool IsCondition
        {
            set { m_IsCondition = value; }
        }
        public bool IsStorno
        {
            set { m_IsStorno = value; }
        }
        public string SpeditorNumber
		{
			set{ m_SpeditorNumber = value; }
		}
		public string PrintingType
		{
			set{ m_PrintingType = value; }
		}
		public ArrayList SpeditorItems
		{
			set{ m_SpeditorItems = value; }
		}
		/// <summary>
		/// Reading this property does the whole save-and-print run without showing the form. It
		/// loads the report and simulates a click on the print button, then returns whether the
		/// SAVE path finished.
		/// </summary>
		public bool PrintAndSave
		{
			get
			{
				// Load must run first, because it builds the report the print step needs and
				// computes m_Netto and m_Brutto, which SaveData uses.
				this.frmReportViewerSpeditor_Load(this,null);
				this.btnPrint_Click(this, null);
				return m_PrintAndSave;
			}
			set{ m_PrintAndSave = value; }
		}
		public Guid PartnerID
		{
			set{ m_PartnerID = value; }
		}
		public string PartnerName
		{
			set{ m_PartnerName = value; }
		}
		public string PartnerZipCity
		{
			set{ m_PartnerZipCity = value; }
		}
		public string PartnerAddress
		{
			set{ m_PartnerAddress = value; }
		}
		public string PartnerTaxNumber
		{
			set{ m_PartnerTaxNumber = value; }
		}
		public DateTime Atvetel
		{
			set{ m_Atvetel = value; }
		}
		public DateTime Szallhat
		{
			set{ m_Szallhat = value; }
		}
		public DateTime Visszaforg
		{
			set{ m_Visszaforg = value; }
		}
		public string CarRegNumber
		{
			set{ m_CarRegNumber = value; }
		}
		public string Remark
		{
			set{ m_Remark = value; }
		}

		private System.ComponentModel.Container components = null;

		public frmReportViewerSpeditor()
		{
			InitializeComponent();
		}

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

		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmReportViewerSpeditor));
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
            this.btnPrint.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnPrint.Image = ((System.Drawing.Image)(resources.GetObject("btnPrint.Image")));
            this.btnPrint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPrint.Location = new System.Drawing.Point(296, 5);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(96, 23);
            this.btnPrint.TabIndex = 1;
            this.btnPrint.Text = "Nyomtatás";
            this.btnPrint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPrint.Visible = false;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnBack
            // 
            this.btnBack.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnBack.Location = new System.Drawing.Point(404, 5);
            this.btnBack.Name = "btnBack";
            this.btnBack.TabIndex = 3;
            this.btnBack.Text = "Vissza";
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // frmReportViewerSpeditor
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(712, 477);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.reportViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmReportViewerSpeditor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Számla nyomtatási képe";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmReportViewerSpeditor_Load);
            this.ResumeLayout(false);

        }

		/// <summary>
		/// Builds the report, sets the parameters that depend on the printing mode, then hands it
		/// to the viewer; any failure shows a message and leaves the viewer empty.
		/// </summary>
		private void frmReportViewerSpeditor_Load(object sender, System.EventArgs e)
		{
			try
			{
                CashFlow.Report.rptSpeditor rptSpeditor1 = new CashFlow.Report.rptSpeditor();
				// CreateSpeditorReport fills and returns the same instance; the parameters set
				// after it override any of its values with the same name, such as pageAllInfo.
				rptSpeditor1 = (rptSpeditor)this.CreateSpeditorReport(rptSpeditor1);

                if (m_SpeditorOut)
                    Helpers.SetParameter(rptSpeditor1, "Title", "Szállítási jegyzőkönyv");
                else
                    Helpers.SetParameter(rptSpeditor1, "Title", "Áruátvételi jegyzőkönyv");

                // SAVE keeps the copy-count summary from CreateSpeditorReport and shows the button
                // for recording; COPY and PREVIEW replace it. Any other mode leaves the button
                // hidden (its designer default) and pageInfo unset.
                if (m_PrintingType == "SAVE")
				{
					Helpers.SetParameter(rptSpeditor1,"pageInfo","Eredeti 1. példány");
					this.btnPrint.Text = "Rögzít";
					this.btnPrint.Visible = true;
				}
				else if (m_PrintingType == "COPY")
				{
					Helpers.SetParameter(rptSpeditor1,"pageInfo","Hiteles másolat");
					Helpers.SetParameter(rptSpeditor1,"pageAllInfo","Összesen: 1 hiteles másolat");
					this.btnPrint.Text = "Nyomtat";
					this.btnPrint.Visible = true;
				}
				else if (m_PrintingType == "PREVIEW")
				{
					Helpers.SetParameter(rptSpeditor1,"pageInfo","");
					Helpers.SetParameter(rptSpeditor1,"pageAllInfo","");
					this.btnPrint.Visible = false;
				}
				if (m_IsStorno)
					Helpers.SetParameter(rptSpeditor1, "Storno","Sztornózott");
				else
					Helpers.SetParameter(rptSpeditor1, "Storno","");
                
                // The footer text comes from the invoice settings under the key SpeditorFooter.
                CashFlow.BusinessLogic.Settings setting = new CashFlow.BusinessLogic.Settings();
                string str = setting.ReadInvoiceSetting("SpeditorFooter").ToString();
                Helpers.SetParameter(rptSpeditor1, "endRemark", str);

                Helpers.SetParameter(rptSpeditor1, "invoiceDeclaration",
                     "A program megfelel a 24/1995.(XI.22.) PM rendeletben előírtaknak!\r\n" +                     
                     "\t\t\t\t\t\t\t\t\t\t\t\t SAMPLESOFT KFT. COPYRIGHT 2005.");

                // The source is assigned last, so the viewer only ever shows a fully set-up
                // report.
                reportViewer.ReportSource = rptSpeditor1;
            }
			catch(Exception Err)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", Err);
			}
		}

		/// <summary>
		/// Closes the form with Cancel, so the caller can tell it apart from a completed save (OK).
		/// </summary>
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.DialogResult = DialogResult.Cancel;
				Close() ;
			}
			catch(Exception Err)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", Err);
			}		
		}

		/// <summary>
		/// In SAVE mode this confirms, saves, prints the configured copies and closes with OK. In
		/// the other modes it only sends the viewer's report to the printer.
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			try 
			{
                string msg = string.Empty;
				if (m_PrintingType == "SAVE")
				{
					// The button is disabled before the question so it cannot be clicked again
					// while the dialog is open. Answering No leaves it disabled and returns with
					// m_PrintAndSave false.
					this.btnPrint.Enabled = false;
                    msg = "Indulhat a rögzítés ?";
                    if (System.Windows.Forms.MessageBox.Show(msg, "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning) == DialogResult.No)
					{
						this.btnPrint.Enabled = false;
                        m_PrintAndSave = false;
                        return;
					}
					// Lets the form repaint after the message box closes before the database work
					// starts.
					Application.DoEvents();
					string str = string.Empty;
					// SaveData either returns true or throws after rolling back; a throw lands in
					// the catch below and skips the printing.
					if (!this.SaveData())
					{
						this.DialogResult = DialogResult.Cancel;
						Close() ;
					}
				}
				if (m_PrintingType == "SAVE")
				{
					int printNumber = 0;
                    Settings settings = new Settings();
                    // The copy count comes from the SpeditorPrintNumber setting. PrintSpeditor
                    // prints once per count, so 0 prints nothing.
                    printNumber = Helpers.ConvertToInt(settings.ReadInvoiceSetting("SpeditorPrintNumber"));
                    this.PrintSpeditor((CashFlow.Report.rptSpeditor)this.reportViewer.ReportSource, printNumber);
				}
				else
					this.reportViewer.PrintReport();
				// m_PrintAndSave becomes true only here, after both the save and the print
				// succeeded in SAVE mode.
				if (m_PrintingType == "SAVE")
				{
					m_PrintAndSave = true;
					this.DialogResult = DialogResult.OK;
					Close(); 
				}
			}
			catch (Exception Err)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel a bizonylat nyomtatás során.", Err);
			}
		}

		/// <summary>
		/// Writes one Speditor header row and one SpeditorItem row per item in a single
		/// transaction. It also takes the next number from the matching sequence, bumps that
		/// sequence's counter, and closes records whose items are all settled.
		/// </summary>
		private bool SaveData()
		{
			bool success = false;
			string cmdSql = string.Empty;
			// Outgoing records start open. Incoming ones start closed and are reopened below if
			// any item has status 4.
			bool IsAllClosed = m_SpeditorOut ? false : true;

			SpeditorItem item = new SpeditorItem();
			Invoice invoice = new Invoice();
			m_SpeditorID = Guid.NewGuid();

			// Polls the shared INVOICE lock every five seconds until it is free. There is no
			// timeout, so a lock that is never released blocks this thread forever.
			while (invoice.IsLocked("INVOICE"))
				Thread.Sleep(5000);
			SqlHelpers.BeginTransaction();
			try
			{
				// The lock flag is set inside the transaction and cleared on both the commit and
				// the rollback path, so number allocation is serialized between users.
				invoice.Lock("INVOICE", "1");
				string invoiceNumber = string.Empty;
                // Three separate number sequences: outgoing, conditional incoming, and plain
                // incoming. The same three-way choice selects the settings counter bumped later.
                if (m_SpeditorOut)
                    invoiceNumber = invoice.GetNextSpeditorOutNumber();
                else if (m_IsCondition)
                    invoiceNumber = invoice.GetNextSpeditorCondInNumber();
                else
                    invoiceNumber = invoice.GetNextSpeditorInNumber();
                // The allocated number is written into the report shown on screen, so the printed
                // copies carry the saved number rather than m_SpeditorNumber.
                Helpers.SetParameter((ReportClass)this.reportViewer.ReportSource, "invoiceNumber", invoiceNumber);

				for (int i = 0; i < m_SpeditorItems.Count; i++)
				{
					item = (SpeditorItem)m_SpeditorItems[i];
					if (!m_SpeditorOut && item.Status == 4)
						IsAllClosed = false;

					// Each item row gets a fresh Guid. Outgoing items are always stored with
					// status 1, incoming ones with their own status. Amounts are formatted with
					// the invariant culture so the decimal separator is a dot.
					cmdSql = @"INSERT INTO SpeditorItem ( uID," +
                        @" uSpeditorID     , " +
                        @" nStatus         , " +
                        @" uInvoiceID      , " +
                        @" cInvoiceNumber  , " +
                        @" uPartnerID      , " +
                        @" cMissingRemark  , " +
                        @" cInspector      , " +
                        @" nInvoiceCount   , " +
                        @" nBoxNumber      , " +
                        @" nNettoSum       , " +
                        @" nBruttoSum      , " +
                        @" dRecordingDate  , " +
                        @" cUserName       , " +
                        @" cType		      , " +
                        @" bIsDeleted      ) " +
                        @" VALUES ( " +
                        Helpers.SQLstr(System.Guid.NewGuid().ToString()) + ", " +
                        Helpers.SQLstr(m_SpeditorID.ToString()) + ", " +
                        (m_SpeditorOut ? "1" : item.Status.ToString()) + ", " +
                        Helpers.SQLstr(item.InvoiceID.ToString()) + ", " +
                        Helpers.SQLstr(item.InvoiceNumber) + ", " +
                        Helpers.SQLstr(item.PartnerID.ToString()) + ", " +
                        Helpers.SQLstr(item.MissingRemark.ToString()) + ", " +
                        Helpers.SQLstr(item.Inspector) + ", " +
                        Helpers.ConvertToInt(item.Count.ToString()) +", " +
                        Helpers.ConvertToInt(item.BoxNumber.ToString()) +", " +
                        Helpers.ConvertToDouble(item.Netto.ToString()).ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " +
				        Helpers.ConvertToDouble(item.Brutto.ToString()).ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " +
                        Helpers.dSQLstr(System.DateTime.Now.ToString()) + ", " +
                        Helpers.SQLstr(Helpers.actUser.UserName) + ", " +
                        Helpers.SQLstr(m_SpeditorOut ? "OUT" : "IN") + ", " +
                        "'False'" +
						" )";
					SqlHelpers.RunSql(cmdSql);

					// For an incoming item, the status is copied onto the undeleted outgoing item
					// rows of the same invoice. Returns received later thus update the status on
					// the original shipment.
					if(!m_SpeditorOut)
					{
						cmdSql = " UPDATE SpeditorItem SET" +
							" nStatus = " + item.Status.ToString() +
							" WHERE uInvoiceID = " + Helpers.SQLstr(item.InvoiceID.ToString()) + 
							" AND bIsDeleted = 'False'" +
							" AND cType = 'OUT'";
						SqlHelpers.RunSql(cmdSql);
					}
				}

				// The header uses the same Guid the item rows reference in uSpeditorID. Its totals
				// come from the sums computed when the report was built.
				cmdSql = @"INSERT INTO Speditor ( uID, " +
                    @" cSpeditorNumber , " +
                    @" uPartnerID      , " +
                    @" dCargoDate      , " + 
                    @" dAccomplishDate , " +
                    @" dReturnDate     , " + 
                    @" bClosed         , " +
                    @" nNettoSum       , " +
                    @" nBruttoSum      , " +
                    @" cCarRegNumber   , " +
                    @" cRemark         , " +
                    @" dRecordingDate  , " +
                    @" cUserName       , " +
                    @" cType           , " +
                    @" bIsDeleted      ) " +
                    " VALUES ( " + 
					Helpers.SQLstr(m_SpeditorID.ToString()) + ", " +
					Helpers.SQLstr(invoiceNumber) + ", " +
					Helpers.SQLstr(m_PartnerID.ToString()) + ", " +
					Helpers.dSQLstr(m_Atvetel.ToString()) + ", " +
                    Helpers.dSQLstr(m_Szallhat.ToString()) + ", " +
                    Helpers.dSQLstr(m_Visszaforg.ToString()) + ", " +
                    Helpers.SQLstr(IsAllClosed ? "True" : "False") + ", " +
                    Helpers.ConvertToDouble(m_Netto.ToString()) + ", " +
                    Helpers.ConvertToDouble(m_Brutto.ToString()) + ", " +
                    Helpers.SQLstr(m_CarRegNumber.ToString()) + ", " +
                    Helpers.SQLstr(m_Remark) + ", " +
                    Helpers.dSQLstr(System.DateTime.Now.ToString()) + ", " +
                    Helpers.SQLstr(Helpers.actUser.UserName) + ", " +
					Helpers.SQLstr(m_SpeditorOut ? "OUT" : "IN") + ", " +
					"'False'" +
					" )";				
				SqlHelpers.RunSql(cmdSql);

				// Increments the stored counter of the sequence the number was taken from. This
				// happens in the same transaction as the inserts, so a rollback also undoes the
				// increment.
				if(m_SpeditorOut)
					cmdSql = " UPDATE Settings SET" +
						" cValue = cValue + 1" +
						" WHERE cName = 'SpeditorLastNumber'";
                else if(m_IsCondition)
                    cmdSql = " UPDATE Settings SET" +
                        " cValue = cValue + 1" +
                        " WHERE cName = 'SpeditorCondInLastNumber'";
                else
					cmdSql = " UPDATE Settings SET" +
						" cValue = cValue + 1" +
						" WHERE cName = 'SpeditorInLastNumber'";
				SqlHelpers.RunSql(cmdSql); 

				// Closes every open, undeleted record whose undeleted item count equals its count
				// of items with status 2 or 3. For example, a record with 4 items of which 4 are
				// status 2 or 3 gets closed; one with 3 of 4 stays open.
				cmdSql = " UPDATE Speditor SET bClosed = 'True' WHERE uID IN (" +
						" SELECT S.uID FROM Speditor S," +
						" (SELECT uSpeditorID, COUNT(uSpeditorID) AS CNT FROM SpeditorItem" +
						" WHERE bIsDeleted = 'False' AND nStatus IN (2,3)" +
						" GROUP BY uSpeditorID ) A," +
						" (SELECT uSpeditorID, COUNT(uSpeditorID) AS CNT FROM SpeditorItem" +
						" WHERE bIsDeleted = 'False'" +
						" GROUP BY uSpeditorID ) B" +
						" WHERE A.uSpeditorID = S.uID" +
						" AND B.uSpeditorID = S.uID" +
						" AND S.bClosed = 'False'" +
						" AND S.bIsDeleted = 'False'" +
						" AND A.CNT = B.CNT )";
				SqlHelpers.RunSql(cmdSql);

				invoice.Lock("INVOICE", "0");
				SqlHelpers.CommitTransaction();
				success = true;
			}
			catch (Exception Err)
			{
				success = false;
				// Rolls back, releases the lock, shows the error, then rethrows, so the caller's
				// catch also sees the failure.
				SqlHelpers.RollbackTransaction();
				invoice.Lock("INVOICE", "0");
                ErrorHandler.DisplayError("Nem várt hiba lépett fel a bizonylat nyomtatás során.", Err);
                throw Err;
			}
			return success;
		}

		/// <summary>
		/// Reads the whole file into a byte array, stores it in the first column of a new row and
		/// appends the row to tbl. The length is cast to int, so files of 2 GB or more do not fit.
		/// </summary>
		private void AddImageRow(DataTable tbl, string filename)
		{
			try
			{
				FileStream fs = new FileStream(filename, FileMode.Open);
				BinaryReader reader = new BinaryReader(fs);
				DataRow newRow = tbl.NewRow();
				newRow[0] = reader.ReadBytes((int)reader.BaseStream.Length);
				tbl.Rows.Add(newRow);
				reader = null;
				fs = null;
			}
			catch(Exception Err)
			{ throw Err; }
		}

		/// <summary>
		/// Prints the report invoicePrinterNumber times to the default printer, using the copy
		/// count and page range of a freshly created PrintDocument's settings.
		/// </summary>
		private void PrintSpeditor(ReportClass rptStockInOut, int invoicePrinterNumber)
		{
			try
			{
				System.Drawing.Printing.PrintDocument print = new System.Drawing.Printing.PrintDocument();
				int copys = print.PrinterSettings.Copies;
				int FromPage = print.PrinterSettings.FromPage;
				int ToPage = print.PrinterSettings.ToPage;
				string printName = print.PrinterSettings.PrinterName;

                ReportDocument reportDocument;
				for (int count = 0; count < invoicePrinterNumber; count++)
				{
					// The first pass keeps the pageInfo set in Load. Later passes relabel it by
					// ordinal; with 3, the passes print the original label, then "2. példány",
					// then "3. példány".
					if (invoicePrinterNumber > 0 && count > 0)
						Helpers.SetParameter(rptStockInOut, "pageInfo", string.Format("{0}. példány", (count + 1)));

					reportDocument = rptStockInOut;
					reportDocument.PrintToPrinter(copys, false, FromPage, ToPage);
				}
			}
			catch(Exception Err)
			{ throw Err; }
		}

        /// <summary>
        /// Fills the dsSpeditor data set from m_SpeditorItems, recomputes the net and gross totals,
        /// and sets the party, date, count and footer parameters on the given report. It returns
        /// the same report instance.
        /// </summary>
        private ReportClass CreateSpeditorReport(ReportClass rptSpeditor)
        {
            try
            {
                Settings settings = new Settings();
                int invoicePrinterNumber = 0;
                bool IsInvoiceDate = false;
                bool IsInvoiceTime = false;
                bool IsInvoiceUser = false;
                bool IsInvoiceItemSum = false;

                m_Netto = 0;
                m_Brutto = 0;
                string date_diff = string.Empty;

				DataSet ds = new dsSpeditor();

                DataRow itemRow;
                SpeditorItem item = new SpeditorItem();
                // With no items the data set stays empty and both totals stay 0.
                int itemNumber = m_SpeditorItems.Count;
                if (itemNumber > 0)
                {
                    for (int i = 0; i < m_SpeditorItems.Count; i++)
                    {
                        item = (SpeditorItem)m_SpeditorItems[i];
                        itemRow = ds.Tables["Table"].NewRow();
                        itemRow["CarryNumber"] = item.InvoiceNumber;
                        itemRow["Partner"] = item.PartnerName;
                        itemRow["Address"] = item.FullAddress;
                        itemRow["Count"] = item.Count;
                        itemRow["Brutto"] = item.Brutto;
                        // Outgoing rows show the item's accomplish value and box count. Incoming
                        // rows show the status name, and the box column holds a day count instead.
                        if (m_SpeditorOut)
                        {
                            itemRow["Accomplish"] = item.Accomplish;
                            itemRow["BoxNumber"] = item.BoxNumber;
                        }
                        else
                        {
                            itemRow["Accomplish"] = item.StatusName;
                            // The day count is the database's current date minus the cargo date of
                            // the undeleted incoming record that holds this invoice. The report
                            // labels that column with "Nap".
                            date_diff = Helpers.SQLOneValue("Date() - S.dCargoDate AS dt", "Speditor S" +
                                " INNER JOIN SpeditorItem I ON I.uSpeditorID = S.uID", " I.uInvoiceID = " + Helpers.SQLstr(item.InvoiceID.ToString()) +
                                " AND I.cType = 'IN'" +
                                " AND I.bIsDeleted = 'False'");
                            itemRow["BoxNumber"] = Helpers.ConvertToInt(date_diff);
                        }

                        m_Netto = m_Netto + item.Netto;
                        m_Brutto = m_Brutto + item.Brutto;

                        ds.Tables["Table"].Rows.Add(itemRow);
                    }
                }

                rptSpeditor.SetDataSource(ds);

                OwnData ownData = new OwnData();
                DataSet dsOwn = new DataSet();
                dsOwn = ownData.Read();
                DataRow rwOwn;
                // If no own-company row exists, none of the party or label parameters below are
                // set.
                if (dsOwn.Tables.Count > 0 && dsOwn.Tables[0].Rows.Count > 0)
                {
                    rwOwn = dsOwn.Tables[0].Rows[0];
                    // Outgoing: own company is the seller and the partner the buyer. Incoming: the
                    // roles are swapped and the contract and EU tax number fields are blanked.
                    if (m_SpeditorOut)
                    {
                        Helpers.SetParameter(rptSpeditor, "sellerName", rwOwn["cName"].ToString());
                        Helpers.SetParameter(rptSpeditor, "sellerAddress", rwOwn["cZip"].ToString() + " " + rwOwn["cCity"].ToString());
                        Helpers.SetParameter(rptSpeditor, "sellerMailAddress", rwOwn["cAddress"].ToString());
                        Helpers.SetParameter(rptSpeditor, "sellerPhone", rwOwn["cPhone"].ToString());
                        Helpers.SetParameter(rptSpeditor, "sellerBankNumber", rwOwn["cBankAccountNumber"].ToString());
                        Helpers.SetParameter(rptSpeditor, "sellerTaxNumber", rwOwn["cTaxNumber"].ToString());
                        Helpers.SetParameter(rptSpeditor, "contractPermName", "Vállalkozói eng. szám:");
                        Helpers.SetParameter(rptSpeditor, "contractPermValue", rwOwn["cContractPermission"].ToString());
                        Helpers.SetParameter(rptSpeditor, "taxNumberUnioName", "Uniós adószám:");
                        Helpers.SetParameter(rptSpeditor, "taxNumberUnioValue", rwOwn["cTaxNumberUnio"].ToString());
                        Helpers.SetParameter(rptSpeditor, "buyerName", m_PartnerName);
                        Helpers.SetParameter(rptSpeditor, "buyerCityZip", m_PartnerZipCity);
                        Helpers.SetParameter(rptSpeditor, "buyerAddress", m_PartnerAddress);
                        Helpers.SetParameter(rptSpeditor, "buyerTaxNumber", m_PartnerTaxNumber);
                        Helpers.SetParameter(rptSpeditor, "labAccomplish", "Száll. hat.");
                        Helpers.SetParameter(rptSpeditor, "labBoxNumber", "Doboz");
                    }
                    else
                    {
                        Helpers.SetParameter(rptSpeditor, "buyerName", rwOwn["cName"].ToString());
                        Helpers.SetParameter(rptSpeditor, "buyerCityZip", rwOwn["cZip"].ToString() + " " + rwOwn["cCity"].ToString());
                        Helpers.SetParameter(rptSpeditor, "buyerAddress", rwOwn["cAddress"].ToString());
                        Helpers.SetParameter(rptSpeditor, "sellerPhone", "");
                        Helpers.SetParameter(rptSpeditor, "sellerBankNumber", "");
                        Helpers.SetParameter(rptSpeditor, "buyerTaxNumber", rwOwn["cTaxNumber"].ToString());
                        Helpers.SetParameter(rptSpeditor, "contractPermName", "");
                        Helpers.SetParameter(rptSpeditor, "contractPermValue", "");
                        Helpers.SetParameter(rptSpeditor, "taxNumberUnioName", "");
                        Helpers.SetParameter(rptSpeditor, "taxNumberUnioValue", "");
                        Helpers.SetParameter(rptSpeditor, "sellerName", m_PartnerName);
                        Helpers.SetParameter(rptSpeditor, "sellerAddress", m_PartnerZipCity);
                        Helpers.SetParameter(rptSpeditor, "sellerMailAddress", m_PartnerAddress);
                        Helpers.SetParameter(rptSpeditor, "sellerTaxNumber", m_PartnerTaxNumber);
                        Helpers.SetParameter(rptSpeditor, "labAccomplish", "Állapot");
                        Helpers.SetParameter(rptSpeditor, "labBoxNumber", "Nap");
                    }
                }

                // Each date is turned into text with the current culture, all spaces are removed
                // and the first ten characters are kept. The result depends on the culture's date
                // format, and a shorter string would throw. Incoming records leave the accomplish
                // and pay-end dates empty.
                Helpers.SetParameter(rptSpeditor, "creation", m_Atvetel.ToString().Replace(" ", "").Substring(0, 10));
                Helpers.SetParameter(rptSpeditor, "accomplish", m_SpeditorOut ? m_Szallhat.ToString().Replace(" ", "").Substring(0, 10) : "");
                Helpers.SetParameter(rptSpeditor, "payEnd", m_SpeditorOut ? m_Visszaforg.ToString().Replace(" ", "").Substring(0, 10) : "");
                Helpers.SetParameter(rptSpeditor, "invoiceNumber", m_SpeditorNumber);
                Helpers.SetParameter(rptSpeditor, "carRegNumber", m_CarRegNumber);
                Helpers.SetParameter(rptSpeditor, "partnerRemark", m_SpeditorOut ? m_Remark : "");

                invoicePrinterNumber = Helpers.ConvertToInt(settings.ReadInvoiceSetting("SpeditorPrintNumber"));
                IsInvoiceDate = settings.ReadInvoiceSetting("InvoiceIsDate") == "1";
                IsInvoiceTime = settings.ReadInvoiceSetting("InvoiceIsTime") == "1";
                IsInvoiceUser = settings.ReadInvoiceSetting("InvoiceIsUser") == "1";
                IsInvoiceItemSum = settings.ReadInvoiceSetting("InvoiceIsItemSum") == "1";

                // With SpeditorPrintNumber 3 this reads "1 eredeti és 2 másolat"; any value of 1
                // or less gives the single-original text.
                if (invoicePrinterNumber > 1)
                    Helpers.SetParameter(rptSpeditor, "pageAllInfo", string.Format("Összesen: 1 eredeti és {0} másolat", (invoicePrinterNumber - 1).ToString()));
                else
                    Helpers.SetParameter(rptSpeditor, "pageAllInfo", "Összesen: 1 eredeti példány");

                Helpers.SetParameter(rptSpeditor, "invoiceItemNumber", m_SpeditorItems.Count.ToString());

                // The current date is printed only when InvoiceIsDate is not "1". The parts are
                // not zero-padded.
                if (!IsInvoiceDate)
                {
                    string invoiceCreatedDate = string.Format("{0}.{1}.{2}", System.DateTime.Now.Year.ToString(), System.DateTime.Now.Month.ToString(), System.DateTime.Now.Day.ToString());

                    Helpers.SetParameter(rptSpeditor, "invoiceCreatedDate", invoiceCreatedDate);
                }
                else
                    Helpers.SetParameter(rptSpeditor, "invoiceCreatedDate", "");

                if (IsInvoiceTime)
                {
                    // Hour and minute are not zero-padded, so 9:05 prints as "9:5".
                    string invoiceCreatedTime = string.Format("{0}:{1}", System.DateTime.Now.Hour.ToString(), System.DateTime.Now.Minute.ToString());

                    Helpers.SetParameter(rptSpeditor, "invoiceCreatedTime", invoiceCreatedTime);
                }
                else
                    Helpers.SetParameter(rptSpeditor, "invoiceCreatedTime", "");

                if (IsInvoiceUser)
                    Helpers.SetParameter(rptSpeditor, "userName", "Készítette: " + Helpers.actUser.UserName);
                else
                    Helpers.SetParameter(rptSpeditor, "userName", "");

                return rptSpeditor;
            }
            catch (Exception Err)
            {
                throw Err;
            }
        }
	}
}
