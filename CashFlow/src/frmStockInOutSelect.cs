/*
 * Lists stock movement documents in a filterable grid and lets the user open a print preview of
 * one, or, in select mode, return the chosen document's ID to the caller. The incoming/outgoing
 * radio pair, the date pickers, the partner picker and chkNoInCost each end in FillDatagrid.
 * FillDatagrid rebuilds the columns, fetches rows through either the web service or the local
 * Invoice business object, and copies them into the XPTable grid. The hidden first grid column
 * holds each document's ID as text, and selection, preview and Excel export all read their data
 * back from the grid cells rather than from the dataset. Callers set InvoiceType and SelectMode
 * before the form loads, because Load reads both, and read SelectedItemID after the dialog returns
 * OK.
 */
namespace CashFlow
{
    using System;
    using System.IO;
    using System.Drawing;
    using System.Data;
    using System.Windows.Forms;
    using PinkieControls;
    using XPTable.Models;
    using XPTable.Renderers;
    using CashFlow.BusinessLogic;
    using System.Resources;

    public class frmStockInOutSelect : System.Windows.Forms.Form
    {
        #region "--- Private declarations ---"

        /// <summary>
        /// Store to the Select mode state
        /// </summary>
        private bool m_IsSelectMode = false;
        /// <summary>
        /// Store to the Selected item's ID
        /// </summary>
        private Guid m_SelectedItemID = Guid.Empty;
        /// <summary>
        /// Partner filter applied by FillDatagrid; Guid.Empty means no partner filter. It is set by
        /// btnPartner_Click and reset by lnkPartnerFilterEnd_LinkClicked.
        /// </summary>
        private Guid m_PartnerID = Guid.Empty;
        private System.Windows.Forms.MenuItem mnuPrintPreview;
        private System.Windows.Forms.MenuItem menuItem25;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.TextBox txtPartner;
        private System.Windows.Forms.Label lblPartner;
        private System.Windows.Forms.LinkLabel lnkPartnerFilterEnd;
        private System.Windows.Forms.Label label4;
        private ButtonXP btnPartner;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dtpTo;
        private System.Windows.Forms.DateTimePicker dtpFrom;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblSearch;
        private CashFlow.Windows.Controls.InfoBarLite pHeader;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem mnuExcelSave;
        private System.Windows.Forms.Panel panel1;
        private ButtonXP btnPrintPreview;
        private ControlVault.MenuSuite.MenuEx menuEx1;
        private System.Windows.Forms.ImageList imageList1;
        private ControlVault.MenuSuite.VisualStudioMenuPainter visualStudioMenuPainter1;
        private Table table;
        private System.Windows.Forms.RadioButton radOut;
        private System.Windows.Forms.RadioButton radIn;
        private ButtonXP btnSelect;
        private System.Windows.Forms.CheckBox chkNoInCost;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        /// <summary>
        /// Read only by Refresh: the value "RAKKI" starts the list on outgoing movements, and any
        /// other value, including the empty default, starts it on incoming ones.
        /// </summary>
        private string m_InvoiceType = string.Empty;

        #endregion

        #region "--- Public member declarations ---"

        /// <summary>
        /// Write-only; it has effect only if set before Load, because Refresh is the only reader of
        /// the backing field.
        /// </summary>
        public string InvoiceType
        {
            set { this.m_InvoiceType = value; }
        }

        /// <summary>
        /// Gets or sets the value indicating whether the Select operation.
        /// </summary>
        /// <value>
        /// <c>true</c> if to select mode; otherwise, <c>false</c>.
        /// </value>
        public bool SelectMode
        {
            get { return this.m_IsSelectMode; }
            set { this.m_IsSelectMode = value; }
        }

        /// <summary>
        /// Gets or sets the selected item's ID.
        /// </summary>
        /// <value>the selected item's ID.</value>
        public Guid SelectedItemID
        {
            // Stays Guid.Empty until SelectItem() finds a non-empty ID in the selected row, so
            // callers should check the dialog result before using it.
            get { return this.m_SelectedItemID; }
            set { this.m_SelectedItemID = value; }
        }

        #endregion

        private System.ComponentModel.IContainer components;

        #region "--- Constructors ---"

        /// <summary>
        /// Initializes a new instance of the <see cref="frmStockInOutSelect"/> class.
        /// </summary>
        public frmStockInOutSelect()
        {
            // Only builds and wires the controls; the grid is first filled from the Load handler,
            // not here.
            InitializeComponent();
        }

        #endregion

        #region "--- Windows Designed code ---"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmStockInOutSelect));
            this.mnuPrintPreview = new System.Windows.Forms.MenuItem();
            this.menuItem25 = new System.Windows.Forms.MenuItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkNoInCost = new System.Windows.Forms.CheckBox();
            this.txtPartner = new System.Windows.Forms.TextBox();
            this.lblPartner = new System.Windows.Forms.Label();
            this.lnkPartnerFilterEnd = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.radOut = new System.Windows.Forms.RadioButton();
            this.btnPartner = new PinkieControls.ButtonXP();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.radIn = new System.Windows.Forms.RadioButton();
            this.lblSearch = new System.Windows.Forms.Label();
            this.pHeader = new CashFlow.Windows.Controls.InfoBarLite();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.mnuExcelSave = new System.Windows.Forms.MenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSelect = new PinkieControls.ButtonXP();
            this.btnPrintPreview = new PinkieControls.ButtonXP();
            this.menuEx1 = new ControlVault.MenuSuite.MenuEx(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.visualStudioMenuPainter1 = new ControlVault.MenuSuite.VisualStudioMenuPainter(this.components);
            this.table = new XPTable.Models.Table();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
            this.SuspendLayout();
            // 
            // mnuPrintPreview
            // 
            this.menuEx1.SetImageIndex(this.mnuPrintPreview, 2);
            this.mnuPrintPreview.Index = 0;
            this.mnuPrintPreview.OwnerDraw = true;
            this.mnuPrintPreview.Text = "Számla nyomtatási képe";
            this.mnuPrintPreview.Click += new System.EventHandler(this.mnuPrintPreview_Click);
            // 
            // menuItem25
            // 
            this.menuEx1.SetImageIndex(this.menuItem25, -1);
            this.menuItem25.Index = 1;
            this.menuItem25.OwnerDraw = true;
            this.menuItem25.Text = "-";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.chkNoInCost);
            this.panel2.Controls.Add(this.txtPartner);
            this.panel2.Controls.Add(this.lblPartner);
            this.panel2.Controls.Add(this.lnkPartnerFilterEnd);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.radOut);
            this.panel2.Controls.Add(this.btnPartner);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.dtpTo);
            this.panel2.Controls.Add(this.dtpFrom);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.radIn);
            this.panel2.Controls.Add(this.lblSearch);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 48);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(728, 80);
            this.panel2.TabIndex = 1;
            // 
            // chkNoInCost
            // 
            this.chkNoInCost.Checked = true;
            this.chkNoInCost.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkNoInCost.Location = new System.Drawing.Point(16, 56);
            this.chkNoInCost.Name = "chkNoInCost";
            this.chkNoInCost.Size = new System.Drawing.Size(240, 16);
            this.chkNoInCost.TabIndex = 12;
            this.chkNoInCost.Text = "Nem szerepelnek még költség bizonylaton";
            this.chkNoInCost.CheckedChanged += new System.EventHandler(this.chkNoInCost_CheckedChanged);
            // 
            // txtPartner
            // 
            this.txtPartner.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.txtPartner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPartner.Location = new System.Drawing.Point(361, 34);
            this.txtPartner.Name = "txtPartner";
            this.txtPartner.ReadOnly = true;
            this.txtPartner.Size = new System.Drawing.Size(232, 20);
            this.txtPartner.TabIndex = 8;
            this.txtPartner.Text = "";
            // 
            // lblPartner
            // 
            this.lblPartner.ForeColor = System.Drawing.Color.Black;
            this.lblPartner.Location = new System.Drawing.Point(305, 38);
            this.lblPartner.Name = "lblPartner";
            this.lblPartner.Size = new System.Drawing.Size(48, 16);
            this.lblPartner.TabIndex = 9;
            this.lblPartner.Text = "Partner :";
            // 
            // lnkPartnerFilterEnd
            // 
            this.lnkPartnerFilterEnd.Location = new System.Drawing.Point(632, 40);
            this.lnkPartnerFilterEnd.Name = "lnkPartnerFilterEnd";
            this.lnkPartnerFilterEnd.Size = new System.Drawing.Size(80, 16);
            this.lnkPartnerFilterEnd.TabIndex = 11;
            this.lnkPartnerFilterEnd.TabStop = true;
            this.lnkPartnerFilterEnd.Text = "Szűrés törlése";
            this.lnkPartnerFilterEnd.Visible = false;
            this.lnkPartnerFilterEnd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPartnerFilterEnd_LinkClicked);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(601, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 16);
            this.label4.TabIndex = 4;
            this.label4.Text = "- ig";
            // 
            // radOut
            // 
            this.radOut.Location = new System.Drawing.Point(144, 32);
            this.radOut.Name = "radOut";
            this.radOut.Size = new System.Drawing.Size(120, 19);
            this.radOut.TabIndex = 7;
            this.radOut.Text = "Raktárból kimenő";
            this.radOut.CheckedChanged += new System.EventHandler(this.radOut_CheckedChanged);
            // 
            // btnPartner
            // 
            this.btnPartner.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnPartner.DefaultScheme = true;
            this.btnPartner.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPartner.Hint = "";
            this.btnPartner.Location = new System.Drawing.Point(601, 32);
            this.btnPartner.Name = "btnPartner";
            this.btnPartner.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnPartner.Size = new System.Drawing.Size(24, 24);
            this.btnPartner.TabIndex = 10;
            this.btnPartner.Text = "...";
            this.btnPartner.Click += new System.EventHandler(this.btnPartner_Click);
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(455, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 16);
            this.label2.TabIndex = 6;
            this.label2.Text = "- tól";
            // 
            // dtpTo
            // 
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Location = new System.Drawing.Point(505, 8);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(88, 20);
            this.dtpTo.TabIndex = 3;
            this.dtpTo.ValueChanged += new System.EventHandler(this.dtpTo_ValueChanged);
            // 
            // dtpFrom
            // 
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new System.Drawing.Point(361, 8);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(88, 20);
            this.dtpFrom.TabIndex = 2;
            this.dtpFrom.ValueChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(305, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 5;
            this.label1.Text = "Időszak :";
            // 
            // radIn
            // 
            this.radIn.Checked = true;
            this.radIn.ForeColor = System.Drawing.Color.Black;
            this.radIn.Location = new System.Drawing.Point(144, 8);
            this.radIn.Name = "radIn";
            this.radIn.Size = new System.Drawing.Size(136, 19);
            this.radIn.TabIndex = 1;
            this.radIn.TabStop = true;
            this.radIn.Text = "Raktárba bejövő";
            this.radIn.CheckedChanged += new System.EventHandler(this.radIn_CheckedChanged);
            // 
            // lblSearch
            // 
            this.lblSearch.ForeColor = System.Drawing.Color.Black;
            this.lblSearch.Location = new System.Drawing.Point(16, 8);
            this.lblSearch.Name = "lblSearch";
            this.lblSearch.Size = new System.Drawing.Size(104, 16);
            this.lblSearch.TabIndex = 0;
            this.lblSearch.Text = "Szűrési feltételek :";
            // 
            // pHeader
            // 
            this.pHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
            this.pHeader.BackStyle = CashFlow.Windows.Controls.BackStyle.Gradient;
            this.pHeader.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
            this.pHeader.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pHeader.GradientEndColor = System.Drawing.Color.White;
            this.pHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.pHeader.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
            this.pHeader.Image = ((System.Drawing.Bitmap)(resources.GetObject("pHeader.Image")));
            this.pHeader.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.BottomRight;
            this.pHeader.ImageOffsetX = 2;
            this.pHeader.ImageOffsetY = 0;
            this.pHeader.Location = new System.Drawing.Point(0, 0);
            this.pHeader.Name = "pHeader";
            this.pHeader.Size = new System.Drawing.Size(728, 48);
            this.pHeader.TabIndex = 0;
            this.pHeader.TabStop = false;
            this.pHeader.Text1 = "Raktári mozgások listája";
            this.pHeader.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pHeader.Text1ForeColor = System.Drawing.SystemColors.ControlText;
            this.pHeader.Text1OffsetX = 0;
            this.pHeader.Text1OffsetY = 0;
            this.pHeader.Text2 = "A listából kiválasztott bizonylatott megtekintheti .";
            this.pHeader.Text2Font = new System.Drawing.Font("Tahoma", 8F);
            this.pHeader.Text2ForeColor = System.Drawing.SystemColors.ControlText;
            this.pHeader.Text2OffsetX = 20;
            this.pHeader.Text2OffsetY = 0;
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuPrintPreview,
            this.menuItem25,
            this.mnuExcelSave});
            // 
            // mnuExcelSave
            // 
            this.menuEx1.SetImageIndex(this.mnuExcelSave, 1);
            this.mnuExcelSave.Index = 2;
            this.mnuExcelSave.OwnerDraw = true;
            this.mnuExcelSave.Text = "Kimentés Excelben";
            this.mnuExcelSave.Click += new System.EventHandler(this.mnuExcelSave_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.btnSelect);
            this.panel1.Controls.Add(this.btnPrintPreview);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 405);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(728, 56);
            this.panel1.TabIndex = 3;
            // 
            // btnSelect
            // 
            this.btnSelect.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnSelect.DefaultScheme = true;
            this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSelect.Hint = "";
            this.btnSelect.Location = new System.Drawing.Point(136, 16);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnSelect.Size = new System.Drawing.Size(80, 24);
            this.btnSelect.TabIndex = 1;
            this.btnSelect.Text = "Kiválasztás";
            this.btnSelect.Visible = false;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // btnPrintPreview
            // 
            this.btnPrintPreview.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnPrintPreview.DefaultScheme = true;
            this.btnPrintPreview.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPrintPreview.Hint = "";
            this.btnPrintPreview.Location = new System.Drawing.Point(16, 16);
            this.btnPrintPreview.Name = "btnPrintPreview";
            this.btnPrintPreview.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnPrintPreview.Size = new System.Drawing.Size(104, 24);
            this.btnPrintPreview.TabIndex = 0;
            this.btnPrintPreview.Text = "Nyomtatási kép";
            this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
            // 
            // menuEx1
            // 
            this.menuEx1.ImageList = this.imageList1;
            this.menuEx1.MenuPainter = this.visualStudioMenuPainter1;
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // table
            // 
            this.table.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(192)), ((System.Byte)(255)));
            this.table.ContextMenu = this.contextMenu1;
            this.table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
            this.table.Location = new System.Drawing.Point(0, 128);
            this.table.Name = "table";
            this.table.NoItemsText = "Üres lista";
            this.table.Size = new System.Drawing.Size(728, 277);
            this.table.TabIndex = 2;
            this.table.DoubleClick += new System.EventHandler(this.table_DoubleClick);
            // 
            // frmStockInOutSelect
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(728, 461);
            this.Controls.Add(this.table);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pHeader);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStockInOutSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Raktári mozgások";
            this.Load += new System.EventHandler(this.frmStockInOutSelect_Load);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region "--- Form's Event handlers ---"

        /// <summary>
        /// Handles the Load event of the <see cref="frmStockInOutSelect"/> control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void frmStockInOutSelect_Load(object sender, System.EventArgs e)
        {
            try
            {
                // The date format is set before any value is assigned, so the dates shown and
                // passed to the query use the short format from the start.
                Helpers.SetShortDateFormat(dtpFrom, dtpTo);
                // Moves the start of the period to the first day of the current month; for
                // example, any day in a month gives the 1st of that month. This raises
                // dtpFrom_ValueChanged, which already fills the grid once before Refresh runs.
                dtpFrom.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
                // Passes 1 as the column argument of Refresh's SelectCell call; Refresh also sets
                // the radio buttons from m_InvoiceType, which can trigger further refills.
                this.Refresh(1);

                // btnSelect is hidden by the designer, so only select mode shows it;
                // table_DoubleClick makes the same choice between selecting and previewing.
                if (this.m_IsSelectMode == true)
                    btnSelect.Visible = true;
                else
                    btnSelect.Visible = false;

            }
            catch (Exception ex)
            {
                // Every handler in this form catches any exception, keeps the form's DialogResult
                // at None and shows the error instead of letting it escape the event.
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        #endregion

        #region "--- Datagrid's Event handlers ---"

        /// <summary>
        /// Handles the Click event of the btnStockIn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStockIn_Click(object sender, System.EventArgs e)
        {
            try
            {
                frmStockInOutEdit frm = new frmStockInOutEdit();
                frm.InvoiceType = "RAKBE";
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Handles the Click event of the btnStockOut control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnStockOut_Click(object sender, System.EventArgs e)
        {
            try
            {
                frmStockInOutEdit frm = new frmStockInOutEdit();
                frm.InvoiceType = "RAKKI";
                frm.ShowDialog();
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }

        }


        /// <summary>
        /// Handles the Click event of the btnPrintPreview control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnPrintPreview_Click(object sender, System.EventArgs e)
        {
            try
            {
                CashFlow.BusinessLogic.Invoice _Invoice = new CashFlow.BusinessLogic.Invoice();
                Guid _SelectedID = Guid.Empty;
                DataSet _ds = new DataSet();

                frmReportViewerStockInOut frm = new frmReportViewerStockInOut();
                frm.FormBorderStyle = FormBorderStyle.Sizable;

                //Load SelectedID
                _SelectedID = Helpers.GetSelectedID(table);
                // With no row selected the helper returns Guid.Empty and nothing is opened, so an
                // empty grid never reaches the report viewer.
                if (_SelectedID != Guid.Empty)
                {
                    // Header data and line items are loaded separately by the business object
                    // before the viewer is shown.
                    frm.InvoiceData = _Invoice.CreateInvoiceData(_SelectedID);
                    frm.InvoiceItems = _Invoice.CreateInvoiceItems(_SelectedID);
                    _ds = _Invoice.SelectByID(_SelectedID);
                    // The document type comes from the cType column of the first row only; if
                    // SelectByID returns no table or no rows, the viewer is shown without
                    // InvoiceType being set.
                    if (_ds.Tables.Count > 0 && _ds.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = _ds.Tables[0].Rows[0];
                        frm.InvoiceType = dr["cType"].ToString();
                    }
                    frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        #endregion

        /// <summary>
        /// Refreshes this instance.
        /// </summary>
        public void Refresh(int selectedItem)
        {
            // Sets the radio button from m_InvoiceType, refills the grid with no ID to reselect,
            // then calls SelectCell with row 0 and the given value as the column. Setting a radio
            // that is already checked raises no CheckedChanged, so the explicit fill runs in every
            // case, while a change of direction refills the grid through the radio handlers as
            // well. Exceptions are passed to the caller, which in Load shows them.
            try
            {
                //Check the rable type
                if (m_InvoiceType == "RAKKI")
                    radOut.Checked = true;
                else
                    radIn.Checked = true;

                //Fill the source table
                this.FillDatagrid(Guid.Empty);
                //Select the first table row
                table.TableModel.Selections.SelectCell(0, selectedItem);
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        #region "--- Private functions ---"

        /// <summary>
        /// Fills the datagrid.
        /// </summary>
        /// <param name="ID">The ID.</param>
        private void FillDatagrid(Guid ID)
        {
            try
            {
                // BeginUpdate and the EndUpdate further down enclose the rebuild of columns and
                // rows so the table is repainted once at the end.
                table.BeginUpdate();

                // Column order here fixes the cell indexes used elsewhere: 0 is the hidden ID read
                // by GetSelectedID and SelectItem(Guid), 1 to 6 are copied by the Excel export,
                // and 4 holds the formatted total.
                TextColumn col_ID = new TextColumn("ID");
                col_ID.Editable = false;
                col_ID.Visible = false;
                col_ID.Width = 100;
                TextColumn col_sSerial = new TextColumn("Számlaszám");
                col_sSerial.Editable = false;
                col_sSerial.Width = 120;
                TextColumn col_MethView = new TextColumn("Vevo neve");
                col_MethView.Editable = false;
                col_MethView.Width = 240;
                TextColumn col_pRecDate = new TextColumn("Dátum");
                col_pRecDate.Editable = false;
                col_pRecDate.Width = 120;
                TextColumn col_pInitialCost = new TextColumn("Végösszeg");
                col_pInitialCost.Editable = false;
                col_pInitialCost.Width = 100;
                col_pInitialCost.Alignment = ColumnAlignment.Right;
                TextColumn col_nDisMakingCost = new TextColumn("Fiz. mód");
                col_nDisMakingCost.Editable = false;
                col_nDisMakingCost.Width = 100;
                TextColumn col_nEnvidentCost = new TextColumn("Költség számla");
                col_nEnvidentCost.Editable = false;
                col_nEnvidentCost.Width = 80;

                // A new column model replaces the old one on every fill, so the header text of the
                // name column can follow the current direction.
                table.ColumnModel = new ColumnModel(new Column[] { col_ID, col_sSerial, col_MethView, col_pRecDate, col_pInitialCost, col_nDisMakingCost, col_nEnvidentCost });

                //Fill the datable with the invoice data
                CashFlow.BusinessLogic.Invoice _InvoiceBL = new CashFlow.BusinessLogic.Invoice();
                DataSet _ds = new DataSet();
                string _Serial = string.Empty;
                string _InvoiceType = string.Empty;

                // Each direction runs its query only when its radio button is checked; if neither
                // were checked, _ds would stay an empty DataSet and the grid would be emptied.
                if (radIn.Checked == true)
                {
                    _InvoiceType = "RAKBE";
                    col_MethView.Text = "Eladó";
                    // IsSlave selects the source: the web service proxy when true, otherwise the
                    // local Invoice object. Both take the same arguments. For incoming documents
                    // the partner goes in the second Guid argument and Guid.Empty in the first.
                    if (CashFlow.BusinessLogic.Helpers.IsSlave() == true)
                        _ds = Helpers.webSrv.SelectAllCost(_InvoiceType, _Serial, dtpFrom.Value, dtpTo.Value, Guid.Empty, m_PartnerID, chkNoInCost.Checked);
                    else
                        _ds = _InvoiceBL.SelectAllCost(_InvoiceType, _Serial, dtpFrom.Value, dtpTo.Value, Guid.Empty, m_PartnerID, chkNoInCost.Checked);
                }
                // For outgoing documents the two Guid arguments swap: the partner goes first and
                // Guid.Empty second, so the same partner filter is matched on the other side of
                // the document.
                if (radOut.Checked == true)
                {
                    _InvoiceType = "RAKKI";
                    col_MethView.Text = "Vásárló";
                    if (CashFlow.BusinessLogic.Helpers.IsSlave() == true)
                        _ds = Helpers.webSrv.SelectAllCost(_InvoiceType, _Serial, dtpFrom.Value, dtpTo.Value, m_PartnerID, Guid.Empty, chkNoInCost.Checked);
                    else
                        _ds = _InvoiceBL.SelectAllCost(_InvoiceType, _Serial, dtpFrom.Value, dtpTo.Value, m_PartnerID, Guid.Empty, chkNoInCost.Checked);
                }

                TableModel _sourceTable = new TableModel();
                Row row = new Row();
                // Counts rows in two steps so a DataSet with no tables gives 0 instead of failing
                // on Tables[0]; a table with no rows also gives 0 and disables print preview.
                int _rows = _ds.Tables.Count;
                if (_rows > 0)
                    _rows = _ds.Tables[0].Rows.Count;

                if (_rows > 0)
                {
                    for (int i = 0; i < _rows; i++)
                    {
                        string _customerName = string.Empty;
                        // The name column shows the seller for incoming documents and the buyer
                        // for outgoing ones, matching the header text set above.
                        if (_InvoiceType == "RAKBE")
                            _customerName = _ds.Tables[0].Rows[i]["cSellerName"].ToString();
                        else
                            _customerName = _ds.Tables[0].Rows[i]["cBuyerName"].ToString();

                        // nBruttoSum goes through ConvertToInt and then FormatInteger, so the
                        // total cell holds display text, and mnuExcelSave removes spaces from it
                        // before converting back to a number.
                        row = new Row(new Cell[] { new Cell(_ds.Tables[0].Rows[i]["uID"].ToString()),
                                                       new Cell(_ds.Tables[0].Rows[i]["cInvoiceNumber"].ToString()), 
                                                       new Cell(_customerName), 
                                                       new Cell(_ds.Tables[0].Rows[i]["dRecordingDate"].ToString()), 
                                                       new Cell(CashFlow.BusinessLogic.Helpers.FormatInteger(CashFlow.BusinessLogic.Helpers.ConvertToInt(_ds.Tables[0].Rows[i]["nBruttoSum"].ToString()).ToString())),
                                                       new Cell(_ds.Tables[0].Rows[i]["cPaymentModeName"].ToString()) ,
                                                       new Cell(_ds.Tables[0].Rows[i]["cCostAdded"].ToString())
                                                   });
                        // Any non-empty cCostAdded value colours the row green; the same text is
                        // also shown in the last column.
                        if (_ds.Tables[0].Rows[i]["cCostAdded"].ToString().Length > 0) 
                            row.ForeColor = Color.Green;
                        _sourceTable.Rows.Add(row);
                    }
                    // Print preview is enabled only when at least one row was loaded, so the
                    // button cannot run against an empty grid.
                    btnPrintPreview.Enabled = true;
                }
                else
                    btnPrintPreview.Enabled = false;

                // The new model replaces the old one, so rows from a previous fill never remain,
                // and the previous selection is reset to row 0, column 1.
                table.TableModel = _sourceTable;
                table.TableModel.Selections.SelectCell(0, 1);
                table.HeaderRenderer = new GradientHeaderRenderer();
                // Adds 3 pixels to the model's row height on each fill; the model is new each
                // time, so the height does not grow across fills.
                table.TableModel.RowHeight += 3;
                table.FullRowSelect = true;

                // EndUpdate runs before SelectItem so that the ID search works on the finished
                // model.
                table.EndUpdate();

                //Select the item
                SelectItem(ID);

            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        /// <summary>
        /// Selects the item.
        /// </summary>
        /// <param name="ID">The ID.</param>
        private void SelectItem(Guid ID)
        {
            try
            {
                // The new TableModel is only a placeholder; the loop reads the grid's current
                // model, and i tracks each row's index.
                TableModel model = new TableModel();
                model = table.TableModel;

                int i = 0;
                foreach (Row _row in model.Rows)
                {
                    // Compares the hidden ID cell with the Guid's string form; every matching row
                    // is passed to SelectCell in turn, and if nothing matches the selection stays
                    // at row 0 as set by FillDatagrid.
                    if (_row.Cells[0].Text.ToString() == ID.ToString())
                        table.TableModel.Selections.SelectCell(i, 1);
                    i += 1;
                }
            }
            catch (Exception ex)
            {
                throw (ex);
            }
        }

        #endregion

        #region "--- Radio btn evnet handlers ---"

        /// <summary>
        /// Handles the CheckedChanged event of the radAll control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void radAll_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.FillDatagrid(Guid.Empty);
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the radIn control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void radIn_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Switching direction unchecks the other radio button, so both CheckedChanged
                // handlers run and the grid is filled by each of them.
                this.FillDatagrid(Guid.Empty);
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Handles the CheckedChanged event of the radOut control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void radOut_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.FillDatagrid(Guid.Empty);
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        #endregion

        #region "--- Controls event hanlders ---"

        /// <summary>
        /// Handles the Click event of the btnPartner control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnPartner_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The partner list opens in its own select mode so it returns an ID and a name
                // instead of only listing partners.
                frmPartnerSelect _SelectPartnerForm = new frmPartnerSelect();
                _SelectPartnerForm.SelectMode = true;
                _SelectPartnerForm.ShowDialog();
                // Cancelling the partner dialog leaves the current filter and grid unchanged.
                if (_SelectPartnerForm.DialogResult == DialogResult.OK)
                {
                    this.m_PartnerID = _SelectPartnerForm.SelectedItemID;
                    txtPartner.Text = _SelectPartnerForm.SelectedItemName;
                    this.lnkPartnerFilterEnd.Visible = true;
                    // The clear link is shown for any OK result, but the grid is refilled only
                    // when a non-empty partner ID came back.
                    if (m_PartnerID != Guid.Empty)
                        this.FillDatagrid(Guid.Empty);
                }
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Handles the ValueChanged event of the dtpFrom control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void dtpFrom_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                // Each date change refills at once with both picker values, with no check that the
                // start is before the end.
                this.FillDatagrid(Guid.Empty);
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Handles the ValueChanged event of the dtpTo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void dtpTo_ValueChanged(object sender, System.EventArgs e)
        {
            try
            {
                this.FillDatagrid(Guid.Empty);
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Handles the LinkClicked event of the lnkPartnerFilterEnd control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void lnkPartnerFilterEnd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The ID is reset before the refill, so FillDatagrid passes Guid.Empty in both
                // partner positions and the list is no longer limited to one partner.
                this.m_PartnerID = Guid.Empty;
                txtPartner.Text = string.Empty;
                lnkPartnerFilterEnd.Visible = false;
                this.FillDatagrid(Guid.Empty);
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Handles the Click event of the mnuPrintPreview control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mnuPrintPreview_Click(object sender, System.EventArgs e)
        {
            // The context menu item reuses the button handler with null arguments; that handler
            // reads neither argument.
            this.btnPrintPreview_Click(null, null);
        }

        /// <summary>
        /// Handles the DoubleClick event of the table control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void table_DoubleClick(object sender, System.EventArgs e)
        {
            // Double-click follows the mode: it returns the row in select mode and otherwise opens
            // the print preview.
            if (m_IsSelectMode == true)
                btnSelect_Click(null, null);
            else
                btnPrintPreview_Click(null, null);
        }

        /// <summary>
        /// Handles the Click event of the btnSelect control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            try
            {
                // SelectItem handles its own exceptions, so this outer catch is reached only by
                // errors raised outside it.
                SelectItem();
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Selects the item.
        /// </summary>
        private void SelectItem()
        {
            try
            {
                // Reads the ID from the current grid selection; with no row selected this gives
                // Guid.Empty and the form stays open.
                this.m_SelectedItemID = GetSelectedID();
                if (this.m_SelectedItemID != Guid.Empty)
                {
                    // The form is closed and then given an OK result, which the caller uses to
                    // know that SelectedItemID holds a document ID.
                    this.Close();
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Gets the selected ID.
        /// </summary>
        /// <returns></returns>
        private Guid GetSelectedID()
        {
            try
            {
                // Returns Guid.Empty when no row is selected; only the first selected index is
                // used when there are several.
                Guid _SelectedID = Guid.Empty;
                //Set selected ID
                if (table.SelectedIndicies.Length > 0)
                {
                    int _SelectedIndex = table.SelectedIndicies[0];

                    TableModel model = new TableModel();
                    Row row = new Row();
                    model = table.TableModel;

                    row = model.Rows[_SelectedIndex];
                    // The hidden cell text must parse as a Guid; any other text makes the
                    // constructor throw, and the exception goes back to SelectItem.
                    _SelectedID = new Guid(row.Cells[0].Text.ToString());
                }
                return _SelectedID;
            }
            catch (Exception  ex)
            {
                throw ex;
            }

        }

        #endregion

        /// <summary>
        /// Handles the CheckedChanged event of the chkNoInCost control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void chkNoInCost_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The checkbox value goes to SelectAllCost as its last argument, so each toggle
                // runs a new query.
                this.FillDatagrid(Guid.Empty);
            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Exports the rows shown in the grid, not a new query, to an .xls file chosen by the user,
        /// omitting the hidden ID column.
        /// </summary>
        private void mnuExcelSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                TableModel _sourceTable = new TableModel();
                _sourceTable = this.table.TableModel;
                // An empty grid ends the export with a warning before any file dialog opens.
                if (_sourceTable.Rows.Count == 0)
                {
                    MessageBox.Show("Nincs mentendo adat!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Builds a six-column table whose order matches grid cells 1 to 6; the second
                // header follows the current direction as in FillDatagrid.
                DataColumn _col = new DataColumn("Számlaszám");
                DataRow _newRow = null;
                DataTable _toExcell = new DataTable();
                _toExcell.Columns.Add(_col);
                if (radIn.Checked == true)
                    _col = new DataColumn("Eladó");
                else
                    _col = new DataColumn("Vásárló");
                _toExcell.Columns.Add(_col);
                _col = new DataColumn("Dátum");
                _toExcell.Columns.Add(_col);
                _col = new DataColumn("Végösszeg");
                // Only the total column is numeric, so the export receives a number rather than
                // the formatted text shown in the grid.
                _col.DataType = System.Type.GetType("System.Double");
                _toExcell.Columns.Add(_col);
                _col = new DataColumn("Fizetési mód");
                _toExcell.Columns.Add(_col);
                _col = new DataColumn("Költség számla");
                _toExcell.Columns.Add(_col);

                foreach (Row _currRow in _sourceTable.Rows)
                {
                    _newRow = _toExcell.NewRow();
                    _newRow[0] = _currRow.Cells[1].Text;
                    _newRow[1] = _currRow.Cells[2].Text;
                    _newRow[2] = _currRow.Cells[3].Text;
                    // Spaces are removed from the displayed total before ConvertToInt, reversing
                    // the formatting done in FillDatagrid.
                    _newRow[3] = Helpers.ConvertToInt(_currRow.Cells[4].Text.Replace(" ", ""));
                    _newRow[4] = _currRow.Cells[5].Text;
                    _newRow[5] = _currRow.Cells[6].Text;
                    _toExcell.Rows.Add(_newRow);
                }

                DataSet _result = new DataSet();
                _result.Tables.Add(_toExcell);
                //Save the file with saveFileDialog
                string _path = string.Empty;
                // Combining "Excel" with an empty string gives just "Excel", which is then placed
                // under the application base directory to form the dialog's starting folder.
                _path = Path.Combine("Excel", _path);
                _path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory.ToString(), _path);
                if (!Directory.Exists(Path.GetDirectoryName(_path)))
                    Directory.CreateDirectory(Path.GetDirectoryName(_path));
                // The dialog only proposes this folder; the user may save anywhere, which is why
                // the chosen path's directory is checked again below.
                saveFileDialog.InitialDirectory = _path;
                saveFileDialog.Title = "Adja meg a mentendo file nevét";
                saveFileDialog.Filter = "Excel file (*.xls)|*.xls";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {

                    _path = saveFileDialog.FileName.ToString();
                    // Creates the folder of the chosen file if it does not exist before the export
                    // writes into it.
                    if (!Directory.Exists(Path.GetDirectoryName(_path)))
                        Directory.CreateDirectory(Path.GetDirectoryName(_path));
                    // The success message is shown only if ExportToExcel returns without an
                    // exception; any failure goes to the catch block.
                    Helpers.ExportToExcel(_result, _path);
                    MessageBox.Show("Az adatok sikeresen mentésre kerültek!", "");
                }

            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }

        }

    }
}
