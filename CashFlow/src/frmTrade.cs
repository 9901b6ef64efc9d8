/*
 * Collects a document type, a date period, an optional partner, a sort order and a remark option,
 * then fetches turnover rows through Invoice.ReportInvoiceTrade and shows them in a Crystal
 * Reports form. The load handler sets up the date pickers and, when the application type is "INV",
 * hides the document-type group. The partner handlers share m_PartnerID with the list handler:
 * selecting a partner sets it and clearing the filter resets it. The list handler converts each
 * row's sums, adds up the totals, fills the report parameters and shows the report modally. Errors
 * in each handler go to ErrorHandler.DisplayError.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CashFlow.BusinessLogic;

namespace CashFlow
{
    /// <summary>
    /// Holds the report options in its controls and the partner filter in m_PartnerID; nothing is
    /// read back from the form after it closes.
    /// </summary>
    public class frmTrade : System.Windows.Forms.Form
    {
        private CashFlow.Windows.Controls.InfoBarLite pHeader;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel2;
        private PinkieControls.ButtonXP btnCancel;
        private PinkieControls.ButtonXP btnList;
        private System.Windows.Forms.RadioButton radInvoice;
        private System.Windows.Forms.RadioButton radCarry;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RadioButton radCreation;
        private System.Windows.Forms.RadioButton radAccomplish;
        private System.Windows.Forms.CheckBox chkIsRemark;
        private System.Windows.Forms.RadioButton radOrder;
        private System.Windows.Forms.RadioButton radInvoiceDiff;
        private System.Windows.Forms.RadioButton radCarryDiff;
        private System.Windows.Forms.TextBox txtPartner;
        private System.Windows.Forms.Label label3;
        private PinkieControls.ButtonXP btnPartner;
        private System.Windows.Forms.LinkLabel lnkPartnerFilterEnd;
        private System.Windows.Forms.GroupBox grpInvoice;

        /// <summary>
        /// Guid.Empty means no partner filter. It is passed to ReportInvoiceTrade as it stands.
        /// </summary>
        private Guid m_PartnerID = Guid.Empty;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// All controls, their defaults (radInvoice and radCreation checked, partner link hidden)
        /// and the event wiring come from InitializeComponent.
        /// </summary>
        public frmTrade()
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
                if(components != null)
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmTrade));
            this.pHeader = new CashFlow.Windows.Controls.InfoBarLite();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new PinkieControls.ButtonXP();
            this.btnList = new PinkieControls.ButtonXP();
            this.grpInvoice = new System.Windows.Forms.GroupBox();
            this.radCarryDiff = new System.Windows.Forms.RadioButton();
            this.radInvoiceDiff = new System.Windows.Forms.RadioButton();
            this.radOrder = new System.Windows.Forms.RadioButton();
            this.radInvoice = new System.Windows.Forms.RadioButton();
            this.radCarry = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtPartner = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnPartner = new PinkieControls.ButtonXP();
            this.lnkPartnerFilterEnd = new System.Windows.Forms.LinkLabel();
            this.chkIsRemark = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.radCreation = new System.Windows.Forms.RadioButton();
            this.radAccomplish = new System.Windows.Forms.RadioButton();
            this.panel2.SuspendLayout();
            this.grpInvoice.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pHeader
            // 
            this.pHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
            this.pHeader.BackStyle = CashFlow.Windows.Controls.BackStyle.Standard;
            this.pHeader.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
            this.pHeader.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pHeader.GradientEndColor = System.Drawing.Color.White;
            this.pHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.pHeader.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
            this.pHeader.Image = ((System.Drawing.Image)(resources.GetObject("pHeader.Image")));
            this.pHeader.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.RightBottom;
            this.pHeader.ImageOffsetX = 2;
            this.pHeader.ImageOffsetY = 0;
            this.pHeader.Location = new System.Drawing.Point(0, 0);
            this.pHeader.Name = "pHeader";
            this.pHeader.Size = new System.Drawing.Size(474, 48);
            this.pHeader.TabIndex = 0;
            this.pHeader.TabStop = false;
            this.pHeader.Text1 = "Forgalom";
            this.pHeader.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pHeader.Text1ForeColor = System.Drawing.SystemColors.ControlText;
            this.pHeader.Text1OffsetX = 0;
            this.pHeader.Text1OffsetY = 0;
            this.pHeader.Text2 = "Forgalmi kimutatás készítése számlákra vagy szállítólevelekre";
            this.pHeader.Text2Font = new System.Drawing.Font("Tahoma", 8F);
            this.pHeader.Text2ForeColor = System.Drawing.SystemColors.ControlText;
            this.pHeader.Text2OffsetX = 20;
            this.pHeader.Text2OffsetY = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 268);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(474, 4);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Controls.Add(this.btnList);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 272);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(474, 48);
            this.panel2.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnCancel.DefaultScheme = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Hint = "";
            this.btnCancel.Location = new System.Drawing.Point(387, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnCancel.Size = new System.Drawing.Size(64, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Mégse";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnList
            // 
            this.btnList.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnList.DefaultScheme = true;
            this.btnList.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnList.Hint = "";
            this.btnList.Location = new System.Drawing.Point(300, 11);
            this.btnList.Name = "btnList";
            this.btnList.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnList.Size = new System.Drawing.Size(72, 24);
            this.btnList.TabIndex = 0;
            this.btnList.Text = "Lista";
            this.btnList.Click += new System.EventHandler(this.btnList_Click);
            // 
            // grpInvoice
            // 
            this.grpInvoice.Controls.Add(this.radCarryDiff);
            this.grpInvoice.Controls.Add(this.radInvoiceDiff);
            this.grpInvoice.Controls.Add(this.radOrder);
            this.grpInvoice.Controls.Add(this.radInvoice);
            this.grpInvoice.Controls.Add(this.radCarry);
            this.grpInvoice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpInvoice.Location = new System.Drawing.Point(0, 192);
            this.grpInvoice.Name = "grpInvoice";
            this.grpInvoice.Size = new System.Drawing.Size(474, 128);
            this.grpInvoice.TabIndex = 2;
            this.grpInvoice.TabStop = false;
            this.grpInvoice.Text = "Milyen bizonylatokra szeretné a kimutatást elvégezni ?";
            // 
            // radCarryDiff
            // 
            this.radCarryDiff.Location = new System.Drawing.Point(170, 40);
            this.radCarryDiff.Name = "radCarryDiff";
            this.radCarryDiff.Size = new System.Drawing.Size(112, 16);
            this.radCarryDiff.TabIndex = 4;
            this.radCarryDiff.Text = "Rendelési hiány";
            // 
            // radInvoiceDiff
            // 
            this.radInvoiceDiff.Location = new System.Drawing.Point(170, 20);
            this.radInvoiceDiff.Name = "radInvoiceDiff";
            this.radInvoiceDiff.Size = new System.Drawing.Size(112, 16);
            this.radInvoiceDiff.TabIndex = 3;
            this.radInvoiceDiff.Text = "Szállítási hiány";
            // 
            // radOrder
            // 
            this.radOrder.Location = new System.Drawing.Point(24, 60);
            this.radOrder.Name = "radOrder";
            this.radOrder.Size = new System.Drawing.Size(112, 16);
            this.radOrder.TabIndex = 2;
            this.radOrder.Text = "Rendelések";
            // 
            // radInvoice
            // 
            this.radInvoice.Checked = true;
            this.radInvoice.Location = new System.Drawing.Point(24, 20);
            this.radInvoice.Name = "radInvoice";
            this.radInvoice.Size = new System.Drawing.Size(80, 16);
            this.radInvoice.TabIndex = 0;
            this.radInvoice.TabStop = true;
            this.radInvoice.Text = "Számlák";
            // 
            // radCarry
            // 
            this.radCarry.Location = new System.Drawing.Point(24, 40);
            this.radCarry.Name = "radCarry";
            this.radCarry.Size = new System.Drawing.Size(112, 16);
            this.radCarry.TabIndex = 1;
            this.radCarry.Text = "Szállítók";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.txtPartner);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.btnPartner);
            this.groupBox3.Controls.Add(this.lnkPartnerFilterEnd);
            this.groupBox3.Controls.Add(this.chkIsRemark);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.dtpTo);
            this.groupBox3.Controls.Add(this.dtpFrom);
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.radCreation);
            this.groupBox3.Controls.Add(this.radAccomplish);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox3.Location = new System.Drawing.Point(0, 48);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(474, 144);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            // 
            // txtPartner
            // 
            this.txtPartner.BackColor = System.Drawing.SystemColors.ControlLight;
            this.txtPartner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPartner.Enabled = false;
            this.txtPartner.Location = new System.Drawing.Point(80, 43);
            this.txtPartner.Name = "txtPartner";
            this.txtPartner.ReadOnly = true;
            this.txtPartner.Size = new System.Drawing.Size(232, 20);
            this.txtPartner.TabIndex = 3;
            this.txtPartner.Text = "";
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(16, 43);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 16);
            this.label3.TabIndex = 0;
            this.label3.Text = "Partner :";
            // 
            // btnPartner
            // 
            this.btnPartner.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnPartner.DefaultScheme = true;
            this.btnPartner.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPartner.Hint = "";
            this.btnPartner.Location = new System.Drawing.Point(320, 42);
            this.btnPartner.Name = "btnPartner";
            this.btnPartner.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnPartner.Size = new System.Drawing.Size(24, 24);
            this.btnPartner.TabIndex = 4;
            this.btnPartner.Text = "...";
            this.btnPartner.Click += new System.EventHandler(this.btnPartner_Click);
            // 
            // lnkPartnerFilterEnd
            // 
            this.lnkPartnerFilterEnd.Location = new System.Drawing.Point(352, 46);
            this.lnkPartnerFilterEnd.Name = "lnkPartnerFilterEnd";
            this.lnkPartnerFilterEnd.Size = new System.Drawing.Size(88, 16);
            this.lnkPartnerFilterEnd.TabIndex = 5;
            this.lnkPartnerFilterEnd.TabStop = true;
            this.lnkPartnerFilterEnd.Text = "Szűrés törlése";
            this.lnkPartnerFilterEnd.Visible = false;
            this.lnkPartnerFilterEnd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPartnerFilterEnd_LinkClicked);
            // 
            // chkIsRemark
            // 
            this.chkIsRemark.Location = new System.Drawing.Point(16, 118);
            this.chkIsRemark.Name = "chkIsRemark";
            this.chkIsRemark.Size = new System.Drawing.Size(440, 24);
            this.chkIsRemark.TabIndex = 8;
            this.chkIsRemark.Text = "A számlán szereplő megjegyzés is szerepeljen a kimutatásban";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(320, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 16);
            this.label7.TabIndex = 0;
            this.label7.Text = "- ig";
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(168, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(32, 16);
            this.label8.TabIndex = 0;
            this.label8.Text = "- tól";
            // 
            // dtpTo
            // 
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Location = new System.Drawing.Point(224, 15);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(88, 20);
            this.dtpTo.TabIndex = 2;
            // 
            // dtpFrom
            // 
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new System.Drawing.Point(80, 15);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(88, 20);
            this.dtpFrom.TabIndex = 1;
            // 
            // label9
            // 
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Location = new System.Drawing.Point(16, 17);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(56, 16);
            this.label9.TabIndex = 0;
            this.label9.Text = "Időszak :";
            // 
            // radCreation
            // 
            this.radCreation.Checked = true;
            this.radCreation.Location = new System.Drawing.Point(16, 72);
            this.radCreation.Name = "radCreation";
            this.radCreation.Size = new System.Drawing.Size(232, 16);
            this.radCreation.TabIndex = 6;
            this.radCreation.TabStop = true;
            this.radCreation.Text = "Rendezés kiállítás dátuma szerint";
            // 
            // radAccomplish
            // 
            this.radAccomplish.Location = new System.Drawing.Point(16, 96);
            this.radAccomplish.Name = "radAccomplish";
            this.radAccomplish.Size = new System.Drawing.Size(240, 16);
            this.radAccomplish.TabIndex = 7;
            this.radAccomplish.Text = "Rendezés teljesítés dátuma szerint";
            // 
            // frmTrade
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(474, 320);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.grpInvoice);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.pHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTrade";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Forgalmi kimutatás";
            this.Load += new System.EventHandler(this.frmTrade_Load);
            this.panel2.ResumeLayout(false);
            this.grpInvoice.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        private void frmTrade_Load(object sender, System.EventArgs e)
        {
            // Both pickers use the Custom format in the designer, so what they display depends on
            // this call.
            Helpers.SetShortDateFormat(dtpFrom, dtpTo);
            // The period starts at midnight on the first day of the current month. dtpTo keeps its
            // designer default.
            dtpFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            // The string comparison is exact and case-sensitive, so only the value "INV" hides the
            // group.
            if (CashFlow.BusinessLogic.Helpers.ApplicationType == "INV")
            {
                grpInvoice.Visible = false;
                // The hidden group is Fill-docked, so shrinking the form by its height removes the
                // empty gap above the bottom-docked buttons.
                this.Height -= grpInvoice.Height;
            }
        }
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Builds the turnover report for the chosen document type, period and partner, then shows
        /// it in frmReports.
        /// </summary>
        private void btnList_Click(object sender, System.EventArgs e)
        {
            // One try block covers data access, conversion and report setup, so a failure at any
            // step ends in the catch below and no report is shown.
            try
            {
                // The viewer form is created before the data is known, but it is only shown when
                // the first table has rows.
                frmReports newForm = new frmReports();
                ReportClass cr = null;
                Invoice invoice = new Invoice();
                DataSet dsData = new DataSet();
                string invoiceType = string.Empty;
                string invoiceTitle = string.Empty;
                string filter = "";
                #region Choose the case
                // radInvoice starts checked, so one branch always runs. This still holds when
                // grpInvoice is hidden, and in that case the report covers invoices.
                if (radInvoice.Checked)
                {
                    // Each branch sets a code passed to ReportInvoiceTrade and a title that is
                    // later printed through the invoiceType report parameter.
                    invoiceType = "SZLAKI";
                    invoiceTitle = "Számla";
                }
                else if (radCarry.Checked)
                {
                    invoiceType = "SZALKI";
                    invoiceTitle = "Szállító";
                }
                else if (radOrder.Checked)
                {
                    invoiceType = "ORDER";
                    invoiceTitle = "Rendelés";
                }
                else if (radInvoiceDiff.Checked)
                {
                    invoiceType = "INVOICEDIFF";
                    invoiceTitle = "Szállítási hiány";
                }
                else if (radCarryDiff.Checked)
                {
                    invoiceType = "CARRYDIFF";
                    invoiceTitle = "Rendelési hiány";
                }
                #endregion
                #region Choose the report type
                // The remark option only picks which report class is used. The data call and the
                // parameters are the same for both.
                if (chkIsRemark.Checked) cr = new CashFlow.Report.rptTradeWithRemark();
                else cr = new CashFlow.Report.rptTrade();
                #endregion

                // Both radio buttons sit in groupBox3 and radCreation starts checked, so exactly
                // one of them sets the filter.
                if (radAccomplish.Checked) filter = "ACC";
                if (radCreation.Checked) filter = "CRE";
                #region Get data
                // Both picker values are passed with their time of day. m_PartnerID is Guid.Empty
                // unless a partner was chosen through btnPartner_Click.
                dsData = invoice.ReportInvoiceTrade(invoiceType, m_PartnerID, dtpFrom.Value, dtpTo.Value, filter);
                #endregion

                #region Fill report
                // The report opens only if the first table has rows. An empty table shows the "no
                // results" warning, but a DataSet with no tables shows nothing at all.
                if (dsData.Tables.Count > 0)
                    if (dsData.Tables[0].Rows.Count > 0)
                    {
                        #region Round the sums and compute the totals

                        // These accumulate the converted per-row values, not the raw column
                        // values.
                        double nettoSumTotal = 0;
                        double bruttoSumTotal = 0;

                        string nettoSum;
                        string bruttoSum;

                        // For each row, the two sum cells are turned into integer text by
                        // ConvertToInt and parsed back by ConvertToDouble for the totals. For
                        // example, if two rows convert to 100 and 250, nettoSumTotal goes 0, 100,
                        // 350.
                        for (int index = 0; index < dsData.Tables[0].Rows.Count; index++)
                        {
                            DataRow row = dsData.Tables[0].Rows[index];
                            // Totals are summed from the converted values rather than the raw
                            // column values, so the footer totals match the sum of the rows as
                            // printed.
                            nettoSum = Helpers.ConvertToInt(row["NettoSum"].ToString()).ToString();
                            bruttoSum = Helpers.ConvertToInt(row["BruttoSum"].ToString()).ToString();
                            nettoSumTotal += Helpers.ConvertToDouble(nettoSum);
                            bruttoSumTotal += Helpers.ConvertToDouble(bruttoSum);
                            // The converted strings are written back into the row, so the report
                            // shows the same figures that make up the totals.
                            row["NettoSum"] = nettoSum;
                            row["BruttoSum"] = bruttoSum;
                        }
                        #endregion

                        // The DataSet is bound only after the loop, so the report reads the
                        // rewritten sum cells and not the values returned by the query.
                        cr.SetDataSource(dsData);
                        newForm.Report = cr;

                        // The date parts are not zero-padded, so the third month and first day
                        // appear as ".3.1".
                        string period = string.Format("{0}.{1}.{2}", dtpFrom.Value.Year, dtpFrom.Value.Month, dtpFrom.Value.Day)
                                        + " - " + string.Format("{0}.{1}.{2}", dtpTo.Value.Year, dtpTo.Value.Month, dtpTo.Value.Day);

                        // These parameter names must match the parameters defined in both rptTrade
                        // and rptTradeWithRemark.
                        Helpers.SetParameter(cr, "dateInterval", period);

                        // The orderBy text follows the same radio button that chose the filter
                        // code, so the printed heading matches the order that was requested from
                        // the data layer.
                        if (radAccomplish.Checked) Helpers.SetParameter(cr, "orderBy", "Teljesítés dátuma szerint");
                        else Helpers.SetParameter(cr, "orderBy", "Kiállítás dátuma szerint");
                        // This prints the title chosen in the document-type branches.
                        Helpers.SetParameter(cr, "invoiceType", invoiceTitle);

                        // Each total is turned into text and then formatted by FormatInteger
                        // before it goes to the report. The totals are not a column in the
                        // DataSet.
                        Helpers.SetParameter(cr, "nettoSumTotal", CashFlow.BusinessLogic.Helpers.FormatInteger(nettoSumTotal.ToString()));
                        Helpers.SetParameter(cr, "bruttoSumTotal", CashFlow.BusinessLogic.Helpers.FormatInteger(bruttoSumTotal.ToString()));

                        newForm.Caption = "Forgalom kimutatás";
                        // The viewer is modal, so this handler and the form stay blocked until the
                        // report window closes.
                        newForm.ShowDialog();
                    }
                    else MessageBox.Show("Nincs találat.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                #endregion
            }
            catch (Exception ex)
            {
                // Setting None keeps the dialog open after an error when it is shown modally.
                this.DialogResult = DialogResult.None;
                // The exception is passed along with a general message. After this, the form stays
                // open and its options are kept.
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Opens the partner picker in selection mode and, if an ID comes back, stores it as the
        /// report filter and shows the partner's name.
        /// </summary>
        private void btnPartner_Click(object sender, System.EventArgs e)
        {
            try
            {
                Partner partner = new Partner();
                frmPartnerSelect newForm;
                newForm = new frmPartnerSelect();
                newForm.SelectMode = true;
                // The dialog's own result is not checked. Whether a partner was picked is judged
                // only from SelectedItemID.
                newForm.ShowDialog();
                // An empty ID means nothing was selected, so no lookup is made.
                if (newForm.SelectedItemID == Guid.Empty) return;
                // This stored ID is what btnList_Click passes on. The lookup below only fills the
                // display text and reveals the clear link.
                m_PartnerID = newForm.SelectedItemID;
                DataSet dsTemp = partner.SelectByID(m_PartnerID);
                // Both checks must pass before the name and link change. With no tables or no
                // rows, the text box keeps its previous content.
                if (dsTemp.Tables.Count > 0)
                    if (dsTemp.Tables[0].Rows.Count > 0)
                    {
                        // The partner name shown comes from the cName column of the first row
                        // returned.
                        txtPartner.Text = dsTemp.Tables[0].Rows[0]["cName"].ToString();
                        lnkPartnerFilterEnd.Visible = true;
                    }
            }
            catch (Exception ex)
            {
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// The link is made visible only by btnPartner_Click after a partner name was found, and it
        /// hides itself here.
        /// </summary>
        private void lnkPartnerFilterEnd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // This puts the form back to reporting over all partners.
                lnkPartnerFilterEnd.Visible = false;
                m_PartnerID = Guid.Empty;
                // The text box is disabled and read-only, so it is changed only from code, here
                // and in btnPartner_Click.
                txtPartner.Text = "";
            }
            catch (Exception ex)
            {
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }
    }
}
