/*
 * Shows and prints the rptActions report for an action agreement, an offer, or a production or
 * delivery notice, depending on flags the caller sets through set-only properties before the form
 * loads. On load, the data comes from ActionsItems for a new agreement, or is reloaded by
 * ActionsID or WarningsNumber; read_head then overwrites the header fields. The items get a Footer
 * table, set_params pushes seller, partner, date and title parameters into m_Report, and the
 * viewer shows it. For a new agreement or offer, Print asks for confirmation, saves once through
 * SaveData, writes the returned number into the report and prints it repeatedly until the user
 * confirms success. Other modes print through the viewer.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace CashFlow
{
	/// <summary>
	/// Report Viewer form
	/// </summary>
	public partial class frmReportViewerActions : System.Windows.Forms.Form
	{
        /// <summary>
        /// Shows m_Report. Its own toolbar buttons are hidden in InitializeComponent, so btnPrint
        /// is the only print path the form offers.
        /// </summary>
        private CrystalDecisions.Windows.Forms.CrystalReportViewer reportViewer;
        private System.Windows.Forms.Button btnPrint;
        #region Private member variables
        /// <summary>
        /// Mode flags set by the caller before showing the form. Load, set_params and
        /// btnPrint_Click branch on them.
        /// </summary>
        private bool m_IsOffer = false;
        private bool m_IsList = false;
        private bool m_IsView = false;
        private bool m_IsActionsCalendar = false;
        private bool m_IsCommission = false;
        private bool m_IsWarnings = false;
        private bool m_IsCreateWarning = false;
        /// <summary>
        /// Key for loading a notice's header and items when m_IsWarnings is set.
        /// </summary>
        private string m_WarningsNumber = string.Empty;

        /// <summary>
        /// Printed as ActionsNumber. read_head overwrites it from a loaded header, and SaveData
        /// replaces it with the number returned on save.
        /// </summary>
        private string m_ActionsNumber = string.Empty;
        private Guid m_ActionsID = Guid.Empty;
        /// <summary>
        /// Items of a new agreement or offer. It is the data set passed to SaveData, and in that
        /// mode Load adds the Footer table to it.
        /// </summary>
        private DataSet m_ActionsItems;

        private Guid m_OfferID = Guid.Empty;
        private string m_OfferNumber = "";
        private Guid m_CommissionID = Guid.Empty;

        private Guid m_PartnerID = Guid.Empty;
        private string m_PartnerName = string.Empty;
        private string m_PartnerZipCity = string.Empty;
        private string m_PartnerAddress = string.Empty;
        private string m_PartnerTaxNumber = string.Empty;

        /// <summary>
        /// These default to the time the form object was created and stay so when neither the
        /// caller nor read_head sets them.
        /// </summary>
        private DateTime m_ActionsDate = DateTime.Now;
        private DateTime m_ActionsBegin = DateTime.Now;
        private DateTime m_ActionsEnd = DateTime.Now;
        private DateTime m_InvoiceStart = DateTime.Now;
        private DateTime m_InvoiceEnd = DateTime.Now;

        private string m_Felelos = string.Empty;
        private string m_Remark = string.Empty;

        /// <summary>
        /// Created in Load and filled by set_params. The print path reaches it again through
        /// reportViewer.ReportSource.
        /// </summary>
        private ReportClass m_Report = null;
        /// <summary>
        /// Set after the first successful save so that a later Print click in the same form does
        /// not save the agreement again.
        /// </summary>
        private bool m_Saved = false;

        #endregion

        #region -----VALUES------
        /// <summary>
        /// Set-only inputs. Load reads them, so they must be assigned before the form is shown.
        /// </summary>
        public bool IsOffer { set { m_IsOffer = value; } }
        public bool IsList { set { m_IsList = value; } }
        public bool IsView { set { m_IsView = value; } }
        public bool IsCommission { set { m_IsCommission = value; } }
        public bool IsWarnings { set { m_IsWarnings = value; } }
        public bool IsActionsCalendar { set { m_IsActionsCalendar = value; } }
        public bool IsCreateWarning { set { m_IsCreateWarning = value; } }


        //ActionsID az akció ID-je
        public Guid ActionsID { set { m_ActionsID = value; } }
        //ActionsNumber az akció dokumentum száma
        public string ActionsNumber { set { m_ActionsNumber = value; } }
        public DataSet ActionsItems { set { m_ActionsItems = value; } }

        //PartnerID a partner ID-je
        public Guid PartnerID { set { m_PartnerID = value; } }
        //PartnerName a partner neve
        public string PartnerName { set { m_PartnerName = value; } }
        //PartnerZipCity a partner zipje és városa
        public string PartnerZipCity { set { m_PartnerZipCity = value; } }
        //PartnerAddress a partner címe
        public string PartnerAddress { set { m_PartnerAddress = value; } }
        //PartnerTaxNumber a partner adószáma
        public string PartnerTaxNumber { set { m_PartnerTaxNumber = value; } }
        //Felelos a koordinátor neve, aki az eseményt létrehozza
        public string Felelos { set { m_Felelos = value; } }
        //Remark megjegyzés
        public string Remark { set { m_Remark = value; } }

        public DateTime ActionsDate { set { m_ActionsDate = value; } }
        public DateTime ActionsBegin { set { m_ActionsBegin = value; } }
        public DateTime ActionsEnd { set { m_ActionsEnd = value; } }
        public DateTime InvoiceStart { set { m_InvoiceStart = value; } }
        public DateTime InvoiceEnd { set { m_InvoiceEnd = value; } }

        public Guid OfferID { set { m_OfferID = value; } }
        public string OfferNumber { set { m_OfferNumber = value; } }
       
        public string WarningsNumber { set { m_WarningsNumber = value; } }
       
        public Guid CommissionID { set { m_CommissionID = value; } }


        #endregion

        private System.Windows.Forms.Button btnBack;

		private System.ComponentModel.Container components = null;

		public frmReportViewerActions()
		{
			InitializeComponent();
		}

    

		/// <summary>
		/// Disposes the designer component container only on explicit disposal. The base call
		/// releases the controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Creates the viewer and the two buttons, hides the viewer's toolbar buttons, and wires
		/// the Click and Load handlers. The form opens maximized and centred.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmReportViewerActions));
            reportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            btnPrint = new System.Windows.Forms.Button();
            btnBack = new System.Windows.Forms.Button();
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
            // frmReportViewerActions
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(712, 477);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.reportViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmReportViewerActions";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Akciós megállapodás nyomtatási képe";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmReportViewerActions_Load);
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Builds rptActions for the mode the caller set: a new agreement or offer from
        /// ActionsItems (frmActionsEdit), a saved one by ActionsID (IsList), or a stock notice by
        /// WarningsNumber (IsWarnings). The footer text of the settings goes with the items as the
        /// Footer table. IsView shows the report without the print button.
        /// </summary>
        private void frmReportViewerActions_Load(object sender, System.EventArgs e)
        {
            try
            {
                CashFlow.BusinessLogic.Actions actions = new CashFlow.BusinessLogic.Actions();
                // Starts from the caller's items. The notice and list branches replace it with
                // freshly loaded items, so in the remaining mode ActionsItems must have been set.
                DataSet data = m_ActionsItems;

                // Notices are checked first, so a notice load wins when IsList is also set.
                if (m_IsWarnings)
                {
                    this.Text = (m_IsCreateWarning ? "Gyártási" : "Szállítási") + " értesítő nyomtatási képe";
                    read_head(actions.LoadWarningsHeaderData(m_WarningsNumber));
                    data = actions.LoadWarningsItemsData(m_WarningsNumber);
                }
                else if (m_IsList)
                {
                    read_head(actions.LoadHeadData(m_ActionsID));
                    // m_PartnerID here is the partner just read from the header by read_head, not
                    // the caller's value.
                    data = actions.LoadItemsData(m_ActionsID, m_PartnerID);
                }
                // Notices keep their own title set above even if IsOffer is also set.
                if (!m_IsWarnings && m_IsOffer) this.Text = "Akciós ajánlat nyomtatási képe";

                // The table is copied because a DataTable can belong to only one DataSet, and the
                // original is still owned by the set LoadFooter returned.
                DataTable footer = actions.LoadFooter().Tables[0].Copy();
                footer.TableName = "Footer";
                data.Tables.Add(footer);

                m_Report = new CashFlow.Report.rptActions();
                // Parameters are filled from the fields before the data source is attached and the
                // report is handed to the viewer.
                set_params();
                m_Report.SetDataSource(data);
                reportViewer.ReportSource = m_Report;
                // In view-only mode the form offers only Back.
                btnPrint.Visible = !m_IsView;
            }
            catch (Exception ex)
            {
                // Any failure while loading or building the report ends here, and the viewer stays
                // empty.
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Takes the number, partner, dates, responsible person and remark of a saved agreement or
        /// offer (LoadHeadData) or of a notice (LoadWarningsHeaderData: its own number, the
        /// creation date, no remark).
        /// </summary>
        private void read_head(DataSet head)
        {
            // An empty result leaves the caller-supplied or default field values in place.
            if (head.Tables.Count == 0 || head.Tables[0].Rows.Count == 0) return;

            DataRow row = head.Tables[0].Rows[0];
            // A notice header is told apart by its cWarningsNumber column. Its number then goes
            // into m_ActionsNumber, so the report prints it as ActionsNumber.
            bool isWarning = head.Tables[0].Columns.Contains("cWarningsNumber");

            m_ActionsNumber = row[isWarning ? "cWarningsNumber" : "cActionsNumber"].ToString();
            // A DBNull id becomes an empty string, which new Guid rejects with FormatException.
            // The exception reaches Load's catch.
            m_PartnerID = new Guid(row["uPartnerID"].ToString());
            m_PartnerName = row["cName"].ToString();
            // For example, cZip "1234" and cCity "Town" give "1234, Town".
            m_PartnerZipCity = row["cZip"].ToString() + ", " + row["cCity"].ToString();
            m_PartnerAddress = row["cAddress"].ToString();
            m_PartnerTaxNumber = row["cTaxNumber"].ToString();
            m_Felelos = row["cFelelos"].ToString();
            if (!isWarning) m_Remark = row["cRemark"].ToString();
            // Convert.ToDateTime throws InvalidCastException on a DBNull date, which also surfaces
            // in Load's catch.
            m_ActionsDate = Convert.ToDateTime(row[isWarning ? "dCreated" : "dActionsDate"]);
            m_ActionsBegin = Convert.ToDateTime(row["dActionsBegin"]);
            m_ActionsEnd = Convert.ToDateTime(row["dActionsEnd"]);
            m_InvoiceStart = Convert.ToDateTime(row["dInvoiceStart"]);
            m_InvoiceEnd = Convert.ToDateTime(row["dInvoiceEnd"]);
        }

        /// <summary>
        /// Sets report parameters by name through Helpers.SetParameter: seller data from OwnData,
        /// partner fields, dates, number, responsible person, and title texts that depend on the
        /// mode.
        /// </summary>
        private void set_params()
        {
            CashFlow.BusinessLogic.OwnData ownData = new CashFlow.BusinessLogic.OwnData();

            DataSet actionsData;
            string tmp;
            string tpn;
            try
            {

                //Az eladó adat beállítása.
                actionsData = ownData.Read();
                // Without an own-data row the seller parameters are left unset.
                if (actionsData.Tables.Count > 0 && actionsData.Tables[0].Rows.Count > 0)
                {
                    DataRow row = actionsData.Tables[0].Rows[0];

                    Helpers.SetParameter(m_Report, "sellerName", row["cName"].ToString());
                    Helpers.SetParameter(m_Report, "sellerAddress", row["cZip"].ToString() + ", " + row["cCity"].ToString());
                    Helpers.SetParameter(m_Report, "sellerMailAddress", row["cAddress"].ToString());
                    Helpers.SetParameter(m_Report, "sellerPhone", row["cPhone"].ToString());
                    Helpers.SetParameter(m_Report, "sellerBankNumber", row["cBankAccountNumber"].ToString());
                    Helpers.SetParameter(m_Report, "sellerTaxNumber", row["cTaxNumber"].ToString());
                    // The EU tax number label is fixed text. Only its value comes from the row.
                    Helpers.SetParameter(m_Report, "taxNumberUnioName", "Uniós adószám");
                    Helpers.SetParameter(m_Report, "taxNumberUnioValue", row["cTaxNumberUnio"].ToString());
                }

                //A partner adatok beállítása
                Helpers.SetParameter(m_Report, "PartnerName", m_PartnerName);
                Helpers.SetParameter(m_Report, "PartnerZipCity", m_PartnerZipCity);
                Helpers.SetParameter(m_Report, "PartnerAddress", m_PartnerAddress);
                Helpers.SetParameter(m_Report, "PartnerTaxNumber", m_PartnerTaxNumber);

                // Dates go to the report as strings in the current culture's default DateTime
                // format, time part included.
                Helpers.SetParameter(m_Report, "ActionsDate", m_ActionsDate.ToString());
                Helpers.SetParameter(m_Report, "ActionsBegin", m_ActionsBegin.ToString());
                Helpers.SetParameter(m_Report, "ActionsEnd", m_ActionsEnd.ToString());
                Helpers.SetParameter(m_Report, "InvoiceStart", m_InvoiceStart.ToString());
                Helpers.SetParameter(m_Report, "InvoiceEnd", m_InvoiceEnd.ToString());

                Helpers.SetParameter(m_Report, "cFelelos", m_Felelos.ToString());
                Helpers.SetParameter(m_Report, "ActionsNumber", m_ActionsNumber);

            
                // Notices get neither Remark nor TPN.
                if (!m_IsWarnings)
                {
                    Helpers.SetParameter(m_Report, "Remark", m_Remark);
                    //Lekérdezzük a TPN-t.
                    tpn = Helpers.SQLOneValue("cTPN", "Partner", "uID = '" + m_PartnerID.ToString() + "'");
                    //Ha beszerzési partner
                    if (tpn == "")
                    {
                        // The code treats an empty string as no value. A partner without its own
                        // TPN borrows the TPN of the partner named in uPartnerExpenseID. For
                        // example, partner A with an empty cTPN and uPartnerExpenseID B prints B's
                        // cTPN, and if both are empty the fixed fallback text is used.
                        tmp = Helpers.SQLOneValue("uPartnerExpenseID", "Partner", "uID = '" + m_PartnerID.ToString() + "'");
                        if (tmp != "")
                            tpn = Helpers.SQLOneValue("cTPN", "Partner", "uID = '" + tmp + "'");
                    }
                    //Ha van tpn, akkor beállítjuk.
                    if (tpn != "")
                        Helpers.SetParameter(m_Report, "TPN", tpn);
                    else	//Egyébként kitöltjük kódbóllal
                        Helpers.SetParameter(m_Report, "TPN", "Egyedi kód");
                }



                // The first else belongs to the IsCreateWarning test and the second to the
                // IsWarnings test. Notices pick between the two notice titles and share the same
                // LabMissing text. Other modes pick the offer or agreement title by IsOffer.
                if (m_IsWarnings)
                    if (m_IsCreateWarning)
                    {
                        Helpers.SetParameter(m_Report, "Title", "Gyártási értesítő");
                        Helpers.SetParameter(m_Report, "LabMissing", "Hiány");
                    }
                    else
                    {

                        Helpers.SetParameter(m_Report, "Title", "Szállítási értesítő");
                        Helpers.SetParameter(m_Report, "LabMissing", "Hiány");
                    }

                else
                    if (m_IsOffer)
                        Helpers.SetParameter(m_Report, "Title", "Akciós ajánlat");
                    else
                        Helpers.SetParameter(m_Report, "Title", "Akciós megállapodás");


            }
            catch (System.Exception ex)
            {
                // Rethrown so that Load's handler shows the message.
                throw ex;
            }


        }

        /// <summary>
        /// Closes without saving or printing.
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
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            try
            {
                string question = string.Empty;

                // Only a new agreement or offer, with none of the list, notice, calendar or
                // commission flags set, is saved before printing. Every other mode prints through
                // the viewer.
                if (!m_IsList && !m_IsWarnings && !m_IsActionsCalendar && !m_IsCommission)
                {
                    question = "Indulhat a nyomtatás ?";
     
       
                    if (MessageBox.Show(question, "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        // Declining disables Print, so nothing is saved or printed from this form
                        // afterwards.
                        btnPrint.Enabled = false;
                        return;
                    }
                    // Lets the closed message box repaint before the save blocks the UI thread.
                    Application.DoEvents();
                    //mentjük az adatokat
                 
                    string saveMessage = string.Empty;
                    // m_Saved short-circuits the call, so SaveData runs only until it first
                    // succeeds. A failed save has already shown its error, and the form closes
                    // with Cancel.
                    if (!m_Saved && !SaveData())
                    {
                        DialogResult = DialogResult.Cancel;
                        Close();
                        return;
                    }
                    else
                    {
                    
                            // A second Print after a failed print only prints again.
                            m_Saved = true;
                            // Sent again because SaveData replaced m_ActionsNumber with the number
                            // assigned on save.
                            Helpers.SetParameter(m_Report, "ActionsNumber", m_ActionsNumber);

                            int invoicePrinterNumber = 0;
                            CashFlow.BusinessLogic.Settings settings = new CashFlow.BusinessLogic.Settings();
                            // ActionsPrintNo from the invoice settings sets how many times each
                            // round prints. Zero prints nothing, yet the success question is still
                            // asked.
                            invoicePrinterNumber = Helpers.ConvertToInt(settings.ReadInvoiceSetting("ActionsPrintNo"));

                            bool bStop = false;

                            // Repeats the whole round until the user answers Yes, so answering No
                            // reprints every copy.
                            while (!bStop)
                            {
                                PrintActions((CashFlow.Report.rptActions)reportViewer.ReportSource, invoicePrinterNumber);

                                if (MessageBox.Show("Sikerült a nyomtatás?", "Kérdés", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                    bStop = true;
                            }

                    
                    }

                }

                else
                    reportViewer.PrintReport();

                // Reached after either print path. A failed save has already returned with Cancel.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // A print exception keeps the form open with the agreement already saved.
                ErrorHandler.DisplayError("Nem várt hiba lépett fel a bizonylat nyomtatás során.", ex);
            }
        }

       
        /// <summary>
        /// Saves the items and header through the business layer, with the current user and the
        /// offer reference, and keeps the number it returns. An exception is shown to the user and
        /// turned into false instead of propagating.
        /// </summary>
        private bool SaveData()
        {
            try
            {
                CashFlow.BusinessLogic.Actions actions = new CashFlow.BusinessLogic.Actions();

                m_ActionsNumber = actions.SaveData(m_ActionsItems, m_PartnerID, m_ActionsDate, m_ActionsBegin, m_ActionsEnd,
                                                     m_InvoiceStart, m_InvoiceEnd, Helpers.actUser.UserID,
                                                     m_Felelos, m_IsOffer, m_OfferID, m_OfferNumber, m_Remark);


                return true;
            }
            catch (Exception ex)
            {
                ErrorHandler.DisplayError("Kivétel keletkezett az adatok mentése során!", ex);
                return false;
            }
        }

		/// <summary>
		/// Prints the report invoicePrinterNumber times with PrintToPrinter, uncollated, using
		/// copies and page range taken from a new PrintDocument.
		/// </summary>
		private void PrintActions(ReportClass rptStockInOut, int invoicePrinterNumber)
          {
              try
              {
                  ReportDocument r;
                  System.Drawing.Printing.PrintDocument document = new System.Drawing.Printing.PrintDocument();
                  // A freshly created PrintDocument carries the default printer's settings, so
                  // these are that printer's defaults rather than user choices.
                  int copies = document.PrinterSettings.Copies;
                  int fromPage = document.PrinterSettings.FromPage;
                  int toPage = document.PrinterSettings.ToPage;
                  string printer = document.PrinterSettings.PrinterName;

                  for (int i = 0; i < invoicePrinterNumber; i++)
                  {
                      r = rptStockInOut;
                      r.PrintToPrinter(copies, false, fromPage, toPage);
                  }
              }
              catch (Exception ex)
              {
                  throw ex;
              }
          }
    }
}
