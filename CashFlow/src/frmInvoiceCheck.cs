/*
 * Shows invoices fetched by Invoice.SelectCheckInvoice so a user can record or decline a price
 * check, a quantity check and a transfer approval for each one. The filter controls (date range,
 * partner, type and status combos) all lead to FillDatagrid, which rebuilds the table's columns
 * and rows and the total label. Every action handler works on the first selected row, reading its
 * cells by fixed column index. It asks for confirmation through frmInvoiceCheckPassword, writes
 * through Invoice and Outbox, and then updates the row's cells and colour in place. Declines also
 * start a notification through frmEmail. m_PartnerID holds the partner filter, and m_updating
 * stops the combo handlers from re-filling the grid while indexes are set from code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.IO;
using System.Windows.Forms;

using PinkieControls;
using XPTable.Models;

namespace CashFlow
{
	/// <summary>
	/// Every handler indexes row.Cells by position, so the column order fixed in FillDatagrid is a
	/// contract shared by the whole class.
	/// </summary>
	public class frmInvoiceCheck : Form
    {
        private MenuItem mnuPrintPreview;
        private MenuItem mnuStorno;
        private MenuItem menuItem25;
        private ControlVault.MenuSuite.VisualStudioMenuPainter visualStudioMenuPainter1;
        private ControlVault.MenuSuite.MenuEx menuEx1;
        private ImageList imageList1;
        private CashFlow.Windows.Controls.InfoBarLite pHeader;
        private Label label3;
        private Label lblTransferSum;
        private TextBox txtPartner;
        private Label lblPartner;
        private LinkLabel lnkPartnerFilterEnd;
        private Label label4;
        private ButtonXP btnPartner;
        private Label label2;
        private DateTimePicker dtpTo;
        private DateTimePicker dtpFrom;
        private Label label1;
        private ContextMenu contextMenuOut;
        private ContextMenu contextMenuIn;
        private MenuItem menuItem1;
        private MenuItem menuItem2;
        private MenuItem menuItem3;
        private MenuItem mnuExcelSaveOut;
        private MenuItem mnuExcelSaveIn;
        private SaveFileDialog saveFileDialog;
        private Label label7;
        private CashFlow.Windows.Controls.TextComboBox cmbType;
        private Label label14;
        private Table table;
        private GroupBox gbChecked;
        private Label label5;
        private Panel pnlTop;
        private Panel pnlTopFill;
        private Panel panel1;
        private ButtonXP btnAllowed;
        private GroupBox groupBox2;
        private DateTimePicker dtpPriceCheckDate;
        private ButtonXP btnIsPriceChecked;
        private DateTimePicker dtpAllowed;
        private DateTimePicker dtpQuantityCheckDate;
        private ButtonXP btnIsQuantityChecked;
        private Label label6;
        private ButtonXP btnIsQuantityDeclined;
        private ButtonXP btnIsPriceDeclined;
        private ButtonXP btnDeclined;
        private Label label8;
        private CashFlow.Windows.Controls.TextComboBox cmbStatus;
        private IContainer components;

        /// <summary>
        /// Partner filter passed to SelectCheckInvoice; Guid.Empty is the state restored by the
        /// clear-filter link and set at construction.
        /// </summary>
        private Guid m_PartnerID = Guid.Empty;
        /// <summary>
        /// Re-entry guard: while true, the two combo SelectedIndexChanged handlers return at once
        /// instead of calling FillDatagrid.
        /// </summary>
        private bool m_updating = false;

		public frmInvoiceCheck()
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
			// Only when called through Dispose() are managed components such as the menu painter
			// and image list released; the finalizer path skips them.
			if( disposing )
			{
				if( components != null )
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmInvoiceCheck));
            this.contextMenuOut = new System.Windows.Forms.ContextMenu();
            this.mnuPrintPreview = new System.Windows.Forms.MenuItem();
            this.mnuStorno = new System.Windows.Forms.MenuItem();
            this.menuItem25 = new System.Windows.Forms.MenuItem();
            this.mnuExcelSaveOut = new System.Windows.Forms.MenuItem();
            this.visualStudioMenuPainter1 = new ControlVault.MenuSuite.VisualStudioMenuPainter(this.components);
            this.menuEx1 = new ControlVault.MenuSuite.MenuEx(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mnuExcelSaveIn = new System.Windows.Forms.MenuItem();
            this.pHeader = new CashFlow.Windows.Controls.InfoBarLite();
            this.table = new XPTable.Models.Table();
            this.contextMenuIn = new System.Windows.Forms.ContextMenu();
            this.label14 = new System.Windows.Forms.Label();
            this.dtpPriceCheckDate = new System.Windows.Forms.DateTimePicker();
            this.btnIsPriceChecked = new PinkieControls.ButtonXP();
            this.cmbType = new CashFlow.Windows.Controls.TextComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.lblTransferSum = new System.Windows.Forms.Label();
            this.txtPartner = new System.Windows.Forms.TextBox();
            this.lblPartner = new System.Windows.Forms.Label();
            this.lnkPartnerFilterEnd = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.btnPartner = new PinkieControls.ButtonXP();
            this.label2 = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.gbChecked = new System.Windows.Forms.GroupBox();
            this.btnIsQuantityDeclined = new PinkieControls.ButtonXP();
            this.btnIsPriceDeclined = new PinkieControls.ButtonXP();
            this.btnDeclined = new PinkieControls.ButtonXP();
            this.dtpQuantityCheckDate = new System.Windows.Forms.DateTimePicker();
            this.btnIsQuantityChecked = new PinkieControls.ButtonXP();
            this.label6 = new System.Windows.Forms.Label();
            this.dtpAllowed = new System.Windows.Forms.DateTimePicker();
            this.btnAllowed = new PinkieControls.ButtonXP();
            this.label5 = new System.Windows.Forms.Label();
            this.pnlTop = new System.Windows.Forms.Panel();
            this.pnlTopFill = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.cmbStatus = new CashFlow.Windows.Controls.TextComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
            this.gbChecked.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlTopFill.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuOut
            // 
            this.contextMenuOut.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                            this.mnuPrintPreview,
                                                                                            this.mnuStorno,
                                                                                            this.menuItem25,
                                                                                            this.mnuExcelSaveOut});
            // 
            // mnuPrintPreview
            // 
            this.menuEx1.SetImageIndex(this.mnuPrintPreview, 2);
            this.mnuPrintPreview.Index = 0;
            this.mnuPrintPreview.OwnerDraw = true;
            this.mnuPrintPreview.Text = "Számla nyomtatási képe";
            this.mnuPrintPreview.Visible = false;
            // 
            // mnuStorno
            // 
            this.menuEx1.SetImageIndex(this.mnuStorno, 3);
            this.mnuStorno.Index = 1;
            this.mnuStorno.OwnerDraw = true;
            this.mnuStorno.Text = "Számla sztornózása";
            this.mnuStorno.Visible = false;
            // 
            // menuItem25
            // 
            this.menuEx1.SetImageIndex(this.menuItem25, -1);
            this.menuItem25.Index = 2;
            this.menuItem25.OwnerDraw = true;
            this.menuItem25.Text = "-";
            this.menuItem25.Visible = false;
            // 
            // mnuExcelSaveOut
            // 
            this.menuEx1.SetImageIndex(this.mnuExcelSaveOut, 1);
            this.mnuExcelSaveOut.Index = 3;
            this.mnuExcelSaveOut.OwnerDraw = true;
            this.mnuExcelSaveOut.Text = "Kimentés Excelben";
            this.mnuExcelSaveOut.Click += new System.EventHandler(this.mnuExcelSaveOut_Click);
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
            // menuItem1
            // 
            this.menuEx1.SetImageIndex(this.menuItem1, 2);
            this.menuItem1.Index = 0;
            this.menuItem1.OwnerDraw = true;
            this.menuItem1.Text = "Számla nyomtatási képe";
            this.menuItem1.Visible = false;
            // 
            // menuItem2
            // 
            this.menuEx1.SetImageIndex(this.menuItem2, 3);
            this.menuItem2.Index = 1;
            this.menuItem2.OwnerDraw = true;
            this.menuItem2.Text = "Számla sztornózása";
            this.menuItem2.Visible = false;
            // 
            // menuItem3
            // 
            this.menuEx1.SetImageIndex(this.menuItem3, -1);
            this.menuItem3.Index = 2;
            this.menuItem3.OwnerDraw = true;
            this.menuItem3.Text = "-";
            this.menuItem3.Visible = false;
            // 
            // mnuExcelSaveIn
            // 
            this.menuEx1.SetImageIndex(this.mnuExcelSaveIn, 1);
            this.mnuExcelSaveIn.Index = 3;
            this.mnuExcelSaveIn.OwnerDraw = true;
            this.mnuExcelSaveIn.Text = "Kimentés Excelben";
            this.mnuExcelSaveIn.Click += new System.EventHandler(this.mnuExcelSaveIn_Click);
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
            this.pHeader.Image = ((System.Drawing.Image)(resources.GetObject("pHeader.Image")));
            this.pHeader.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.MiddleCenter;
            this.pHeader.ImageOffsetX = 2;
            this.pHeader.ImageOffsetY = 0;
            this.pHeader.Location = new System.Drawing.Point(0, 0);
            this.pHeader.Name = "pHeader";
            this.pHeader.Size = new System.Drawing.Size(952, 48);
            this.pHeader.TabIndex = 0;
            this.pHeader.TabStop = false;
            this.pHeader.Text1 = "Számla ellenőrzés és engedélyezés";
            this.pHeader.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pHeader.Text1ForeColor = System.Drawing.SystemColors.ControlText;
            this.pHeader.Text1OffsetX = 0;
            this.pHeader.Text1OffsetY = 0;
            this.pHeader.Text2 = "A listából kiválasztott számlát ellenőrizheti és engedélyezheti.";
            this.pHeader.Text2Font = new System.Drawing.Font("Tahoma", 8F);
            this.pHeader.Text2ForeColor = System.Drawing.SystemColors.ControlText;
            this.pHeader.Text2OffsetX = 20;
            this.pHeader.Text2OffsetY = 0;
            // 
            // table
            // 
            this.table.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
            this.table.ContextMenu = this.contextMenuIn;
            this.table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
            this.table.Location = new System.Drawing.Point(0, 0);
            this.table.Name = "table";
            this.table.NoItemsText = "Üres lista";
            this.table.Size = new System.Drawing.Size(952, 458);
            this.table.TabIndex = 1;
            this.table.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.table_SelectionChanged);
            this.table.DoubleClick += new System.EventHandler(this.table_DoubleClick);
            // 
            // contextMenuIn
            // 
            this.contextMenuIn.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                           this.menuItem1,
                                                                                           this.menuItem2,
                                                                                           this.menuItem3,
                                                                                           this.mnuExcelSaveIn});
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(272, 22);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(112, 16);
            this.label14.TabIndex = 0;
            this.label14.Text = "Ellenőrzés időpontja:";
            // 
            // dtpPriceCheckDate
            // 
            this.dtpPriceCheckDate.Enabled = false;
            this.dtpPriceCheckDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpPriceCheckDate.Location = new System.Drawing.Point(400, 16);
            this.dtpPriceCheckDate.Name = "dtpPriceCheckDate";
            this.dtpPriceCheckDate.Size = new System.Drawing.Size(88, 20);
            this.dtpPriceCheckDate.TabIndex = 3;
            // 
            // btnIsPriceChecked
            // 
            this.btnIsPriceChecked.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(224)), ((System.Byte)(223)), ((System.Byte)(227)));
            this.btnIsPriceChecked.DefaultScheme = true;
            this.btnIsPriceChecked.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnIsPriceChecked.Hint = "";
            this.btnIsPriceChecked.Location = new System.Drawing.Point(8, 16);
            this.btnIsPriceChecked.Name = "btnIsPriceChecked";
            this.btnIsPriceChecked.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnIsPriceChecked.Size = new System.Drawing.Size(120, 24);
            this.btnIsPriceChecked.TabIndex = 1;
            this.btnIsPriceChecked.Text = "Ár ellenőrizve";
            this.btnIsPriceChecked.Click += new System.EventHandler(this.btnIsPriceChecked_Click);
            // 
            // cmbType
            // 
            this.cmbType.AllowNull = false;
            this.cmbType.BreakSort = false;
            this.cmbType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbType.Items.AddRange(new object[] {
                                                         "Minden számla",
                                                         "Átutalásos számlák",
                                                         "Készpénzes számlák",
                                                         "Csekkes",
                                                         "Utánvét"});
            this.cmbType.Location = new System.Drawing.Point(64, 64);
            this.cmbType.Name = "cmbType";
            this.cmbType.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.cmbType.Size = new System.Drawing.Size(232, 21);
            this.cmbType.TabIndex = 4;
            this.cmbType.ToolBarUse = false;
            this.cmbType.ValidationErrorMessage = "Érvénytelen karakter!";
            this.cmbType.SelectedIndexChanged += new System.EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(8, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(48, 16);
            this.label7.TabIndex = 0;
            this.label7.Text = "Típus :";
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.label3.Location = new System.Drawing.Point(64, 92);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(144, 16);
            this.label3.TabIndex = 12;
            this.label3.Text = "Számlák összesen:";
            // 
            // lblTransferSum
            // 
            this.lblTransferSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.lblTransferSum.Location = new System.Drawing.Point(216, 92);
            this.lblTransferSum.Name = "lblTransferSum";
            this.lblTransferSum.Size = new System.Drawing.Size(112, 16);
            this.lblTransferSum.TabIndex = 13;
            this.lblTransferSum.Text = "20 000 000 Ft";
            // 
            // txtPartner
            // 
            this.txtPartner.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.txtPartner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPartner.Location = new System.Drawing.Point(64, 40);
            this.txtPartner.Name = "txtPartner";
            this.txtPartner.ReadOnly = true;
            this.txtPartner.Size = new System.Drawing.Size(232, 20);
            this.txtPartner.TabIndex = 1;
            this.txtPartner.Text = "";
            // 
            // lblPartner
            // 
            this.lblPartner.ForeColor = System.Drawing.Color.Black;
            this.lblPartner.Location = new System.Drawing.Point(8, 44);
            this.lblPartner.Name = "lblPartner";
            this.lblPartner.Size = new System.Drawing.Size(48, 16);
            this.lblPartner.TabIndex = 0;
            this.lblPartner.Text = "Partner :";
            // 
            // lnkPartnerFilterEnd
            // 
            this.lnkPartnerFilterEnd.Location = new System.Drawing.Point(336, 48);
            this.lnkPartnerFilterEnd.Name = "lnkPartnerFilterEnd";
            this.lnkPartnerFilterEnd.Size = new System.Drawing.Size(88, 16);
            this.lnkPartnerFilterEnd.TabIndex = 3;
            this.lnkPartnerFilterEnd.TabStop = true;
            this.lnkPartnerFilterEnd.Text = "Szűrés törlése";
            this.lnkPartnerFilterEnd.Visible = false;
            this.lnkPartnerFilterEnd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPartnerFilterEnd_LinkClicked);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(296, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 16);
            this.label4.TabIndex = 0;
            this.label4.Text = "- ig";
            // 
            // btnPartner
            // 
            this.btnPartner.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(224)), ((System.Byte)(223)), ((System.Byte)(227)));
            this.btnPartner.DefaultScheme = true;
            this.btnPartner.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPartner.Hint = "";
            this.btnPartner.Location = new System.Drawing.Point(304, 40);
            this.btnPartner.Name = "btnPartner";
            this.btnPartner.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnPartner.Size = new System.Drawing.Size(24, 24);
            this.btnPartner.TabIndex = 2;
            this.btnPartner.Text = "...";
            this.btnPartner.Click += new System.EventHandler(this.btnPartner_Click);
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(160, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "- tól";
            // 
            // dtpTo
            // 
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpTo.Location = new System.Drawing.Point(208, 16);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(88, 20);
            this.dtpTo.TabIndex = 1;
            this.dtpTo.ValueChanged += new System.EventHandler(this.dtpTo_ValueChanged);
            // 
            // dtpFrom
            // 
            this.dtpFrom.Checked = false;
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFrom.Location = new System.Drawing.Point(64, 16);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.ShowCheckBox = true;
            this.dtpFrom.Size = new System.Drawing.Size(96, 20);
            this.dtpFrom.TabIndex = 0;
            this.dtpFrom.ValueChanged += new System.EventHandler(this.dtpFrom_ValueChanged);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Időszak :";
            // 
            // gbChecked
            // 
            this.gbChecked.Controls.Add(this.btnIsQuantityDeclined);
            this.gbChecked.Controls.Add(this.btnIsPriceDeclined);
            this.gbChecked.Controls.Add(this.btnDeclined);
            this.gbChecked.Controls.Add(this.dtpQuantityCheckDate);
            this.gbChecked.Controls.Add(this.btnIsQuantityChecked);
            this.gbChecked.Controls.Add(this.label6);
            this.gbChecked.Controls.Add(this.dtpPriceCheckDate);
            this.gbChecked.Controls.Add(this.btnIsPriceChecked);
            this.gbChecked.Controls.Add(this.label14);
            this.gbChecked.Controls.Add(this.dtpAllowed);
            this.gbChecked.Controls.Add(this.btnAllowed);
            this.gbChecked.Controls.Add(this.label5);
            this.gbChecked.Controls.Add(this.cmbStatus);
            this.gbChecked.Controls.Add(this.label8);
            this.gbChecked.Location = new System.Drawing.Point(0, 0);
            this.gbChecked.Name = "gbChecked";
            this.gbChecked.Size = new System.Drawing.Size(520, 144);
            this.gbChecked.TabIndex = 7;
            this.gbChecked.TabStop = false;
            // 
            // btnIsQuantityDeclined
            // 
            this.btnIsQuantityDeclined.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(224)), ((System.Byte)(223)), ((System.Byte)(227)));
            this.btnIsQuantityDeclined.DefaultScheme = true;
            this.btnIsQuantityDeclined.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnIsQuantityDeclined.Hint = "";
            this.btnIsQuantityDeclined.Location = new System.Drawing.Point(136, 48);
            this.btnIsQuantityDeclined.Name = "btnIsQuantityDeclined";
            this.btnIsQuantityDeclined.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnIsQuantityDeclined.Size = new System.Drawing.Size(120, 24);
            this.btnIsQuantityDeclined.TabIndex = 5;
            this.btnIsQuantityDeclined.Text = "Mennyiség elutasítva";
            this.btnIsQuantityDeclined.Click += new System.EventHandler(this.btnIsQuantityDeclined_Click);
            // 
            // btnIsPriceDeclined
            // 
            this.btnIsPriceDeclined.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(224)), ((System.Byte)(223)), ((System.Byte)(227)));
            this.btnIsPriceDeclined.DefaultScheme = true;
            this.btnIsPriceDeclined.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnIsPriceDeclined.Hint = "";
            this.btnIsPriceDeclined.Location = new System.Drawing.Point(136, 16);
            this.btnIsPriceDeclined.Name = "btnIsPriceDeclined";
            this.btnIsPriceDeclined.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnIsPriceDeclined.Size = new System.Drawing.Size(120, 24);
            this.btnIsPriceDeclined.TabIndex = 2;
            this.btnIsPriceDeclined.Text = "Ár elutasítva";
            this.btnIsPriceDeclined.Click += new System.EventHandler(this.btnIsPriceDeclined_Click);
            // 
            // btnDeclined
            // 
            this.btnDeclined.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(224)), ((System.Byte)(223)), ((System.Byte)(227)));
            this.btnDeclined.DefaultScheme = true;
            this.btnDeclined.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDeclined.Hint = "";
            this.btnDeclined.Location = new System.Drawing.Point(136, 80);
            this.btnDeclined.Name = "btnDeclined";
            this.btnDeclined.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnDeclined.Size = new System.Drawing.Size(120, 24);
            this.btnDeclined.TabIndex = 8;
            this.btnDeclined.Text = "Utalás elutasítva";
            this.btnDeclined.Click += new System.EventHandler(this.btnDeclined_Click);
            // 
            // dtpQuantityCheckDate
            // 
            this.dtpQuantityCheckDate.Enabled = false;
            this.dtpQuantityCheckDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpQuantityCheckDate.Location = new System.Drawing.Point(400, 48);
            this.dtpQuantityCheckDate.Name = "dtpQuantityCheckDate";
            this.dtpQuantityCheckDate.Size = new System.Drawing.Size(88, 20);
            this.dtpQuantityCheckDate.TabIndex = 6;
            // 
            // btnIsQuantityChecked
            // 
            this.btnIsQuantityChecked.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(224)), ((System.Byte)(223)), ((System.Byte)(227)));
            this.btnIsQuantityChecked.DefaultScheme = true;
            this.btnIsQuantityChecked.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnIsQuantityChecked.Hint = "";
            this.btnIsQuantityChecked.Location = new System.Drawing.Point(8, 48);
            this.btnIsQuantityChecked.Name = "btnIsQuantityChecked";
            this.btnIsQuantityChecked.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnIsQuantityChecked.Size = new System.Drawing.Size(120, 24);
            this.btnIsQuantityChecked.TabIndex = 4;
            this.btnIsQuantityChecked.Text = "Mennyiség ellenőrizve";
            this.btnIsQuantityChecked.Click += new System.EventHandler(this.btnIsQuantityChecked_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(272, 54);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(128, 16);
            this.label6.TabIndex = 0;
            this.label6.Text = "Engedélyezés időpontja:";
            // 
            // dtpAllowed
            // 
            this.dtpAllowed.Enabled = false;
            this.dtpAllowed.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpAllowed.Location = new System.Drawing.Point(400, 80);
            this.dtpAllowed.Name = "dtpAllowed";
            this.dtpAllowed.Size = new System.Drawing.Size(88, 20);
            this.dtpAllowed.TabIndex = 9;
            // 
            // btnAllowed
            // 
            this.btnAllowed.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(224)), ((System.Byte)(223)), ((System.Byte)(227)));
            this.btnAllowed.DefaultScheme = true;
            this.btnAllowed.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAllowed.Hint = "";
            this.btnAllowed.Location = new System.Drawing.Point(8, 80);
            this.btnAllowed.Name = "btnAllowed";
            this.btnAllowed.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnAllowed.Size = new System.Drawing.Size(120, 24);
            this.btnAllowed.TabIndex = 7;
            this.btnAllowed.Text = "Utalás engedélyezve";
            this.btnAllowed.Click += new System.EventHandler(this.btnAllowed_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(272, 86);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(128, 16);
            this.label5.TabIndex = 0;
            this.label5.Text = "Engedélyezés időpontja:";
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.pnlTopFill);
            this.pnlTop.Controls.Add(this.groupBox2);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 48);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(952, 140);
            this.pnlTop.TabIndex = 2;
            // 
            // pnlTopFill
            // 
            this.pnlTopFill.Controls.Add(this.gbChecked);
            this.pnlTopFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlTopFill.Location = new System.Drawing.Point(432, 0);
            this.pnlTopFill.Name = "pnlTopFill";
            this.pnlTopFill.Size = new System.Drawing.Size(520, 140);
            this.pnlTopFill.TabIndex = 20;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.lblTransferSum);
            this.groupBox2.Controls.Add(this.txtPartner);
            this.groupBox2.Controls.Add(this.cmbType);
            this.groupBox2.Controls.Add(this.lnkPartnerFilterEnd);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.btnPartner);
            this.groupBox2.Controls.Add(this.dtpFrom);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.dtpTo);
            this.groupBox2.Controls.Add(this.lblPartner);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(432, 140);
            this.groupBox2.TabIndex = 18;
            this.groupBox2.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.table);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 188);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(952, 458);
            this.panel1.TabIndex = 3;
            // 
            // label8
            // 
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(16, 112);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(48, 16);
            this.label8.TabIndex = 19;
            this.label8.Text = "Státusz :";
            // 
            // cmbStatus
            // 
            this.cmbStatus.AllowNull = false;
            this.cmbStatus.BreakSort = false;
            this.cmbStatus.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStatus.Items.AddRange(new object[] {
                                                           "Engedélyezésre váró számlák",
                                                           "Elutasított számlák"});
            this.cmbStatus.Location = new System.Drawing.Point(72, 112);
            this.cmbStatus.Name = "cmbStatus";
            this.cmbStatus.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.cmbStatus.Size = new System.Drawing.Size(232, 21);
            this.cmbStatus.TabIndex = 10;
            this.cmbStatus.ToolBarUse = false;
            this.cmbStatus.ValidationErrorMessage = "Érvénytelen karakter!";
            this.cmbStatus.SelectedIndexChanged += new System.EventHandler(this.cmbStatus_SelectedIndexChanged);
            // 
            // frmInvoiceCheck
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(952, 646);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pnlTop);
            this.Controls.Add(this.pHeader);
            this.Name = "frmInvoiceCheck";
            this.Text = "Átutalásos számlák";
            this.Load += new System.EventHandler(this.frmInvoiceCheck_Load);
            this.DoubleClick += new System.EventHandler(this.table_DoubleClick);
            ((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
            this.gbChecked.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTopFill.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false); 
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Private event methods
        /// <summary>
        /// Changing the end date re-queries with all current filters; dtpTo.Value is always used as
        /// the upper bound.
        /// </summary>
        private void dtpTo_ValueChanged(object sender, System.EventArgs e)
        {
            try 
            { 
                FillDatagrid(Guid.Empty);
            }
            catch (System.Exception ex)
            {
                // Setting the form's DialogResult to None keeps a modally shown form open after
                // the error, because any other value would close it.
                DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Fires on value changes and checkbox toggles alike; FillDatagrid reads dtpFrom.Checked to
        /// decide whether this date or the fixed default start applies.
        /// </summary>
        private void dtpFrom_ValueChanged(object sender, System.EventArgs e)
        {
            try 
            { 
                FillDatagrid(Guid.Empty);
            }
            catch (System.Exception ex)
            {
                DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Resets all three pieces of partner-filter state together (ID, display text, link
        /// visibility) before re-querying, so they cannot drift apart.
        /// </summary>
        private void lnkPartnerFilterEnd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            try 
            { 
                m_PartnerID    = Guid.Empty;
                txtPartner.Text = string.Empty;
                lnkPartnerFilterEnd.Visible = false;
                FillDatagrid(Guid.Empty);
            }
            catch (System.Exception ex)
            {
                DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Opens the partner picker modally; the filter changes only when the picker closes with
        /// OK.
        /// </summary>
        private void btnPartner_Click(object sender, System.EventArgs e)
        {
            try 
            {
                frmPartnerSelect sForm = new frmPartnerSelect();
                sForm.SelectMode   = true;
                sForm.ShowDialog();
                if (sForm.DialogResult == DialogResult.OK)
                {
                    m_PartnerID    = sForm.SelectedItemID;
                    txtPartner.Text = sForm.SelectedItemName;
                    lnkPartnerFilterEnd.Visible = true ;
                    // The link is shown even when the picked ID is Guid.Empty, but the grid is
                    // re-filled only for a real partner.
                    if (m_PartnerID != Guid.Empty)FillDatagrid(Guid.Empty);
                }
            }
            catch (System.Exception ex)
            {
                DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Records the price check for the first selected row. Rows with a price-check date are
        /// refused, and the user must pass the password dialog. The database is written before the
        /// row's cells and colour are updated.
        /// </summary>
        private void btnIsPriceChecked_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Only the total row count is checked; if rows exist but none is selected, the
                // loop below does not run and nothing happens.
                if (table.TableModel.Rows.Count <= 0)
                { 
                    MessageBox.Show("A lista üres!","Figyelem",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return;
                }      	
                foreach(Row row in table.TableModel.Selections.SelectedItems)
                {
                    // Cell 8 holds the price-check date text; FillDatagrid blanks it when the
                    // stored date matches its sentinel, so empty means "not yet checked".
                    string Check = row.Cells[8].Text;
                    if (Check != string.Empty || Check.Length > 0)
                    {
                        MessageBox.Show("A számla árellenőrzése már megtörtént!","Figyelem"
                            ,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                        break;
                    }
                    // The password dialog is shown once for the first selected row; cancelling
                    // falls through to the break, so nothing is written.
                    if ( IsPasswordCheckOK("Árellenőrzési kód megadása","Árellenorzés") )
                    {
                        Guid actID = new Guid(row.Cells[0].Text);
                        CashFlow.BusinessLogic.Invoice inv = new CashFlow.BusinessLogic.Invoice();
                        // The recorded date comes from dtpPriceCheckDate, which is disabled in the
                        // designer, so the user cannot edit it on this form.
                        inv.SetPriceCheckDate(actID,dtpPriceCheckDate.Value,Helpers.actUser.UserID);
                        // The row is updated locally instead of re-querying, so the selection and
                        // scroll position survive; the first ten characters of the date text fill
                        // the cell.
                        row.Cells[8].Text = dtpPriceCheckDate.Value.ToString().Substring(0,10);
                        row.Cells[9].Text = Helpers.actUser.UserName;
                        // Recolouring must follow the cell update, because SetRowColor decides
                        // from cells 8, 10 and 12.
                        SetRowColor(row);
                        CashFlow.BusinessLogic.Outbox outBox = new CashFlow.BusinessLogic.Outbox();
                        // The Outbox call is tagged with the same step code ("PRICE") that the
                        // price decline path passes to the Invoice and email calls.
                        outBox.SetInvoiceChecked(actID,"PRICE");
                    }
                    // Every path through the loop body ends in break, so at most one selected row
                    // is ever processed per click.
                    break;
                }
            }
            catch (System.Exception ex)
            {
                DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Same flow as the price check, but on cells 10 and 11, dtpQuantityCheckDate,
        /// SetQuantityCheckDate and the "QUANT" code.
        /// </summary>
        private void btnIsQuantityChecked_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (table.TableModel.Rows.Count <= 0)
                { 
                    MessageBox.Show("A lista üres!","Figyelem",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return;
                }      	
                foreach(Row row in table.TableModel.Selections.SelectedItems)
                {
                    string Check = row.Cells[10].Text;
                    if (Check != string.Empty || Check.Length > 0)
                    {
                        MessageBox.Show("A számla mennyiségi ellenorzése már megtörtént!","Figyelem"
                            ,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                        break;
                    }
                    if ( IsPasswordCheckOK("Mennyiségi ellenorzési kód megadása","Mennyigési ellenorzés") )
                    {
                        Guid actID = new Guid(row.Cells[0].Text);
                        CashFlow.BusinessLogic.Invoice inv = new CashFlow.BusinessLogic.Invoice();
                        inv.SetQuantityCheckDate(actID,dtpQuantityCheckDate.Value,Helpers.actUser.UserID);
                        row.Cells[10].Text = dtpQuantityCheckDate.Value.ToString().Substring(0,10);
                        row.Cells[11].Text = Helpers.actUser.UserName;
                        SetRowColor(row);
                        CashFlow.BusinessLogic.Outbox outBox = new CashFlow.BusinessLogic.Outbox();
                        outBox.SetInvoiceChecked(actID,"QUANT");
                    }
                    break;
                }
            }
            catch (System.Exception ex)
            {
                DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Records transfer approval. It needs an empty approval cell (12) and non-empty price (8)
        /// and quantity (10) cells before the password is asked, then writes dtpAllowed's date with
        /// code "INVTR".
        /// </summary>
        private void btnAllowed_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (table.TableModel.Rows.Count <= 0)
                { 
                    MessageBox.Show("A lista üres!","Figyelem",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                    return;
                }      	
                foreach(Row row in table.TableModel.Selections.SelectedItems)
                {
                    string AllowCheck = row.Cells[12].Text;
                    string PriceCheck = row.Cells[8].Text;
                    string QuantCheck = row.Cells[10].Text;
                    // Checks are in order: already approved wins over missing checks, so an
                    // approved row always reports the first message.
                    if (AllowCheck != string.Empty || AllowCheck.Length > 0)
                    {
                        MessageBox.Show("Az utalás engedélyezése már megtörtént!","Figyelem"
                            ,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                        break;
                    }
                    // Both checks must be present; for example, a row with a price date but an
                    // empty quantity cell is stopped here even though it displays green.
                    if (PriceCheck == string.Empty || PriceCheck.Length <= 0
                        ||QuantCheck == string.Empty || QuantCheck.Length <= 0 )
                    {
                        MessageBox.Show("Az utalás engedélyezéséhez szükséges az ár és mennyiségi ellenorzés!","Figyelem"
                            ,MessageBoxButtons.OK,MessageBoxIcon.Warning);
                        break;
                    }
                    if ( IsPasswordCheckOK("Utalás engedélyezési kód megadása","Utalás engedélyezés") )
                    {
                        Guid actID = new Guid(row.Cells[0].Text);
                        CashFlow.BusinessLogic.Invoice inv = new CashFlow.BusinessLogic.Invoice();
                        inv.SetAllowTransferDate(actID,dtpAllowed.Value,Helpers.actUser.UserID);
                        row.Cells[12].Text = dtpAllowed.Value.ToString().Substring(0,10);
                        row.Cells[13].Text = Helpers.actUser.UserName;
                        SetRowColor(row);
                        CashFlow.BusinessLogic.Outbox outBox = new CashFlow.BusinessLogic.Outbox();
                        outBox.SetInvoiceChecked(actID,"INVTR");
                    }
                    break;
                }
            }
            catch (System.Exception ex)
            {
                DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Returns true only when frmInvoiceCheckPassword closes with OK; closing it any other way
        /// returns false.
        /// </summary>
        private bool IsPasswordCheckOK(string windowInfo, string barInfo)
        {
            try
            {
                bool isCheck = false;
                frmInvoiceCheckPassword sForm = new frmInvoiceCheckPassword();
                sForm.SetWindowInfo  = windowInfo;
                sForm.SetBarInfo     = barInfo;                 
                sForm.ShowDialog();
                if (sForm.DialogResult == DialogResult.OK) isCheck = true;
                return isCheck;
            }
            catch (System.Exception ex)
            {
                // On any failure the error is shown and false is returned, so callers treat it as
                // a cancelled confirmation and write nothing.
                DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
                return false;
            }
        }

        /// <summary>
        /// Declines the price step. It refuses rows whose price check is already recorded. It
        /// records the decline through SetPriceCheckDateDecline, drops the row from the current
        /// view and sends the decline notice.
        /// </summary>
        private void btnIsPriceDeclined_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (table.TableModel.Rows.Count <= 0)
                {
                    MessageBox.Show("A lista üres!", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                foreach (Row row in table.TableModel.Selections.SelectedItems)
                {
                    string Check = row.Cells[8].Text;
                    if (Check != string.Empty || Check.Length > 0)
                    {
                        MessageBox.Show("A számla árellenőrzése már megtörtént!", "Figyelem"
                            , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    if (IsPasswordCheckOK("Árellenőrzési kód megadása", "Árellenőrzés elutasítása"))
                    {
                        Guid actID = new Guid(row.Cells[0].Text);
                        CashFlow.BusinessLogic.Invoice inv = new CashFlow.BusinessLogic.Invoice();
                        inv.SetPriceCheckDateDecline(actID, dtpPriceCheckDate.Value, Helpers.actUser.UserID, "PRICE");
                        // The row is disposed instead of being updated, unlike the approve paths,
                        // so it leaves the table without a re-query.
                        row.Dispose();
                        // The same code string given to the Invoice call selects the subject
                        // suffix in SendEmailDeclined.
                        SendEmailDeclined("PRICE", actID);
                    }
                    break;
                }
            }
            catch (System.Exception ex)
            {
                DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Quantity counterpart of the price decline: guarded by cell 10 and recorded with
        /// SetQuantityCheckDateDecline and the "QUANT" code.
        /// </summary>
        private void btnIsQuantityDeclined_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (table.TableModel.Rows.Count <= 0)
                {
                    MessageBox.Show("A lista üres!", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                foreach (Row row in table.TableModel.Selections.SelectedItems)
                {
                    string Check = row.Cells[10].Text;
                    if (Check != string.Empty || Check.Length > 0)
                    {
                        MessageBox.Show("A számla mennyiségi ellenőrzése már megtörtént!", "Figyelem"
                            , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    if (IsPasswordCheckOK("Mennyiségi ellenőrzési kód megadása", "Mennyigési ellenőrzés elutasítása"))
                    {
                        Guid actID = new Guid(row.Cells[0].Text);
                        CashFlow.BusinessLogic.Invoice inv = new CashFlow.BusinessLogic.Invoice();
                        inv.SetQuantityCheckDateDecline(actID, dtpQuantityCheckDate.Value, Helpers.actUser.UserID, "QUANT");
                        row.Dispose();
                        SendEmailDeclined("QUANT", actID);
                    }
                    break;
                }
            }
            catch (System.Exception ex)
            {
                DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Declines the transfer. The same preconditions as approval apply: not yet approved, and
        /// both price and quantity checks present. It then records the decline with "INVTR",
        /// disposes the row and sends the notice.
        /// </summary>
        private void btnDeclined_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (table.TableModel.Rows.Count <= 0)
                {
                    MessageBox.Show("A lista üres!", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                foreach (Row row in table.TableModel.Selections.SelectedItems)
                {
                    string AllowCheck = row.Cells[12].Text;
                    string PriceCheck = row.Cells[8].Text;
                    string QuantCheck = row.Cells[10].Text;
                    if (AllowCheck != string.Empty || AllowCheck.Length > 0)
                    {
                        MessageBox.Show("Az utalás engedélyezése már megtörtént!", "Figyelem"
                            , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    if (PriceCheck == string.Empty || PriceCheck.Length <= 0
                        || QuantCheck == string.Empty || QuantCheck.Length <= 0)
                    {
                        MessageBox.Show("Az utalás elutasításához szükséges az ár és mennyiségi ellenőrzés!", "Figyelem"
                            , MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                    }
                    if (IsPasswordCheckOK("Utalás engedélyezési kód megadása", "Utalás engedélyezés elutasítása"))
                    {
                        Guid actID = new Guid(row.Cells[0].Text);
                        CashFlow.BusinessLogic.Invoice inv = new CashFlow.BusinessLogic.Invoice();
                        inv.SetAllowTransferDateDecline(actID, dtpAllowed.Value, Helpers.actUser.UserID, "INVTR");
                        row.Dispose();
                        SendEmailDeclined("INVTR", actID);
                    }
                    break;
                }
            }
            catch (System.Exception ex)
            {
                DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Opens frmEmail for the invoice with a decline suffix. It either shows the form or sends
        /// silently, depending on a Settings row.
        /// </summary>
        private void SendEmailDeclined(string declineType, Guid actID)
        {
            try
            {
                // Reads cValue of the Settings row named Email_SendChkEmailSilent through
                // Helpers.SQLOneValue.
                string isSilen = Helpers.SQLOneValue("cValue", "Settings", "cName = 'Email_SendChkEmailSilent'");
                // A missing or empty setting counts as "0", which means the interactive email
                // dialog.
                if ( isSilen == string.Empty)isSilen = "0";
                frmEmail emailForm = new frmEmail(actID);
                emailForm.IsCheckDeclined = true;
                // Maps the step code to a subject suffix; any code other than the three shown gets
                // the generic declined suffix.
                switch (declineType)
                {
                    case "PRICE":
                        emailForm.DeclinedString = " - ÁR ELUTASÍTVA";
                        break;
                    case "QUANT":
                        emailForm.DeclinedString = " - MENNYISÉG ELUTASÍTVA";
                        break;
                    case "INVTR":
                        emailForm.DeclinedString = " - UTALÁS ELUTASÍTVA";
                        break;
                    default:
                        emailForm.DeclinedString = " - ELUTASÍTVA";
                        break;
                }
                // Only the exact value "0" shows the dialog; any other non-empty value, such as
                // "1" or "yes", sends silently.
                if (isSilen == "0")
                    emailForm.ShowDialog();
                else
                    emailForm.SendEmailsInSilentMode();
            }
            catch (System.Exception ex)
            {
                DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Sets both combos to their first entry under the m_updating guard, so their change
        /// handlers do not fill the grid. Refresh(1) then fills it exactly once.
        /// </summary>
        private void frmInvoiceCheck_Load(object sender, System.EventArgs e)
        {
            try
            {
                m_updating = true;
                try
                {
                    if (cmbType.Items.Count >= 0) cmbType.SelectedIndex = 0;
                    if (cmbStatus.Items.Count >= 0) cmbStatus.SelectedIndex = 0;
                }
                finally
                {
                    m_updating = false;
                }
                // Runs after the guard is cleared; Refresh fills the grid and selects cell 1 of
                // row 0.
                Refresh(1);
            }
            catch (System.Exception ex)
            {
                DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Rebuilds the whole table from a fresh query each call: new column model, new TableModel
        /// and a new total. It rethrows errors, so the calling event handler shows them.
        /// </summary>
        private void FillDatagrid(Guid ID)
        {
            try
            {
                // BeginUpdate pairs with EndUpdate at the end; if an exception is thrown in
                // between, the rethrow skips EndUpdate.
                table.BeginUpdate();

                TextColumn txcID = new TextColumn(); 
                txcID.Text       = "ID";
                txcID.Editable    = false;
                txcID.Visible     = false;
                txcID.Width       = 100;

                TextColumn txcInvoiceNumber = new TextColumn(); 
                txcInvoiceNumber.Text       = "Számlaszám";
                txcInvoiceNumber.Editable    = false;
                txcInvoiceNumber.Width       = 110;
                
                TextColumn txcSellerName   = new TextColumn();
                txcSellerName.Text          = "Partner neve";
                txcSellerName.Editable      = false;
                txcSellerName.Width         = 220;

                TextColumn txcCreationDate  = new TextColumn();
                txcCreationDate.Text        = "Kelte";
                txcCreationDate.Editable    = false;
                txcCreationDate.Width       = 80;

                TextColumn txcPaymentEndDate  = new TextColumn();
                txcPaymentEndDate.Text        = "Lejárat";
                txcPaymentEndDate.Editable    = false;
                txcPaymentEndDate.Width       = 80;

                TextColumn txcNettoSum      = new TextColumn();
                txcNettoSum.Text            = "Végösszeg";
                txcNettoSum.Editable        = false;
                txcNettoSum.Width           = 80;
                txcNettoSum.Alignment       = ColumnAlignment.Right;

                TextColumn txcPaid          = new TextColumn();
                txcPaid.Text                = "Befizetés";
                txcPaid.Editable            = false;
                txcPaid.Width               = 80;
                txcPaid.Alignment           = ColumnAlignment.Right;

                TextColumn txcRest          = new TextColumn();
                txcRest.Text                = "Hátralék";
                txcRest.Editable            = false;
                txcRest.Width               = 80;
                txcRest.Alignment           = ColumnAlignment.Right;

                TextColumn txcPriceCheckDate = new TextColumn();
                txcPriceCheckDate.Text       = "Árellenőrzés";
                txcPriceCheckDate.Editable   = false;
                txcPriceCheckDate.Width      = 80;

                TextColumn txcPriceCheckUser = new TextColumn();
                txcPriceCheckUser.Text       = "Árellenőr";
                txcPriceCheckUser.Editable   = false;
                txcPriceCheckUser.Visible    = false;
                txcPriceCheckUser.Width      = 80;
                
                TextColumn txcQuantityCheckDate = new TextColumn();
                txcQuantityCheckDate.Text       = "Mennyiségi ellenőrzés";
                txcQuantityCheckDate.Editable   = false;
                txcQuantityCheckDate.Width      = 80;

                TextColumn txcQuantityCheckUser = new TextColumn();
                txcQuantityCheckUser.Text       = "Mennyiségi ellenőr";
                txcQuantityCheckUser.Editable   = false;
                txcQuantityCheckUser.Visible    = false;
                txcQuantityCheckUser.Width      = 80;

                TextColumn txcAllowTransferDate = new TextColumn();
                txcAllowTransferDate.Text       = "Utalási engedély";
                txcAllowTransferDate.Editable   = false;
                txcAllowTransferDate.Width      = 80;

                TextColumn txcAllowTransferUser = new TextColumn();
                txcAllowTransferUser.Text       = "Utalásengedélyező";
                txcAllowTransferUser.Editable   = false;
                txcAllowTransferUser.Visible    = false;
                txcAllowTransferUser.Width      = 80;

                TextColumn txcRemark = new TextColumn();
                txcRemark.Text       = "Megjegyzés";
                txcRemark.Editable   = false;
                txcRemark.Width      = 120;
                txcRemark.Visible    = false;

                TextColumn txcPartnerID = new TextColumn();
                txcPartnerID.Text       = "partnerID";
                txcPartnerID.Editable   = false;
                txcPartnerID.Visible    = false;
                txcPartnerID.Width      = 100;

                // Fixed column order read by every other method: 0 invoice ID, 8/9 price
                // date/user, 10/11 quantity date/user, 12/13 approval date/user, 14 remark, 15
                // partner ID. Inserting a column shifts all of these indexes.
                table.ColumnModel = new ColumnModel(new Column[] 
                { 
                    txcID,
                    txcInvoiceNumber,txcSellerName,txcCreationDate,
                    txcPaymentEndDate,txcNettoSum,txcPaid,txcRest,
                    txcPriceCheckDate,txcPriceCheckUser,txcQuantityCheckDate,txcQuantityCheckUser,
                    txcAllowTransferDate,txcAllowTransferUser,txcRemark,txcPartnerID
                });
                
                CashFlow.BusinessLogic.Invoice invoice = new CashFlow.BusinessLogic.Invoice();
                DataSet ds = new DataSet();
                string invoiceType = string.Empty;
                int selectedRow = 0;

                // Type combo index to type code: 1 ATUT, 2 CASH, 3 CHECK, 4 COD; index 0 (and any
                // other) leaves invoiceType empty.
                switch (cmbType.SelectedIndex.ToString())
                {
                    case "1":
                        invoiceType = "ATUT";
                        break;
                    case "2":
                        invoiceType = "CASH";
                        break;
                    case "3":
                        invoiceType = "CHECK";
                        break;
                    case "4":
                        invoiceType = "COD";
                        break;
                }

                // When the From picker's checkbox is unchecked, this fixed constant is the start
                // of the range instead of the picker value.
                DateTime fromDate = new DateTime(2006, 1, 1);
                if (dtpFrom.Checked) fromDate = dtpFrom.Value;

                // The two calls differ only in the final flag, which is
                // Helpers.actUser.UserIsAdmin; the user ID is passed either way.
                if (Helpers.actUser.UserIsAdmin)
                    ds = invoice.SelectCheckInvoice("SZLABE", fromDate, dtpTo.Value, Guid.Empty, m_PartnerID, invoiceType,
                        new Guid(Helpers.actUser.UserID), true);
                else
                    ds = invoice.SelectCheckInvoice("SZLABE", fromDate, dtpTo.Value, Guid.Empty, m_PartnerID, invoiceType,
                        new Guid(Helpers.actUser.UserID), false);

                TableModel tx = new TableModel();
                Row RowItems = new Row();

                // intDsCount first holds the table count and is then reused as the row count of
                // table 0, so an empty DataSet or empty table skips the loop.
                int intDsCount = ds.Tables.Count;
                double sumDouble = 0.0;
                if (intDsCount > 0) intDsCount = ds.Tables[0].Rows.Count;
                if (intDsCount > 0)
                {
                    for (int i = 0; i < intDsCount; i++)
                    {
                        string testDate = ds.Tables[0].Rows[i]["dTransferPayDate"].ToString().Replace(" ", "");
                        if (testDate.Length > 10) testDate = testDate.Substring(0, 10);
                        if (ID.ToString() == ds.Tables[0].Rows[i]["uID"].ToString()) selectedRow = i;

                        // Remaining amount is gross minus paid as integers; for example,
                        // nBruttoSum "120000" and pBrutto "45000" give Rest 75000, displayed
                        // through FormatInteger.
                        double Rest = Helpers.ConvertToInt(ds.Tables[0].Rows[i]["nBruttoSum"].ToString())
                                      - Helpers.ConvertToInt(ds.Tables[0].Rows[i]["pBrutto"].ToString());
                        // The total adds every returned row, including rows the status filter
                        // below leaves out of the table.
                        sumDouble += BusinessLogic.Helpers.ConvertToDouble(ds.Tables[0].Rows[i]["nBruttoSum"].ToString());

                        // The sentinel is formatted exactly like the date columns below (spaces
                        // removed, first ten characters), so the string comparison matches only
                        // when both use the same culture format.
                        string zeroDate = new DateTime(1900, 1, 1).ToString().Replace(" ", "").Substring(0, 10);

                        string testPriceDate = ds.Tables[0].Rows[i]["dPriceCheckDate"].ToString().Replace(" ", "").Substring(0, 10);
                        string testQuantityDate = ds.Tables[0].Rows[i]["dQuantityCheckDate"].ToString().Replace(" ", "").Substring(0, 10);
                        string testAllowDate = ds.Tables[0].Rows[i]["dAllowTransferDate"].ToString().Replace(" ", "").Substring(0, 10);

                        // A date equal to the sentinel becomes an empty cell, which is what the
                        // action handlers and SetRowColor treat as "step not done". A value whose
                        // text is shorter than ten characters makes Substring throw above.
                        if (zeroDate.CompareTo(testPriceDate) == 0) testPriceDate = string.Empty;
                        if (zeroDate.CompareTo(testQuantityDate) == 0) testQuantityDate = string.Empty;
                        if (zeroDate.CompareTo(testAllowDate) == 0) testAllowDate = string.Empty;

                        RowItems = new Row(new Cell[] 
                        { 
                            new Cell(ds.Tables[0].Rows[i]["uID"].ToString())
                            ,new Cell(ds.Tables[0].Rows[i]["cInvoiceNumber"].ToString())
                            ,new Cell(ds.Tables[0].Rows[i]["cSellerName"].ToString())
                            ,new Cell(ds.Tables[0].Rows[i]["dCreationDate"].ToString().Replace(" ","").Substring(0,10))
                            ,new Cell(ds.Tables[0].Rows[i]["dPaymentEndDate"].ToString().Replace(" ","").Substring(0,10))
                            ,new Cell(BusinessLogic.Helpers.FormatInteger(BusinessLogic.Helpers.ConvertToInt(ds.Tables[0].Rows[i]["nBruttoSum"].ToString()).ToString()))
                            ,new Cell(BusinessLogic.Helpers.FormatInteger(BusinessLogic.Helpers.ConvertToInt(ds.Tables[0].Rows[i]["pBrutto"].ToString()).ToString()))
                            ,new Cell(BusinessLogic.Helpers.FormatInteger(Rest.ToString()))

                            ,new Cell(testPriceDate)
                            ,new Cell(ds.Tables[0].Rows[i]["PriceCheckUser"].ToString())
                            ,new Cell(testQuantityDate)
                            ,new Cell(ds.Tables[0].Rows[i]["QuCheckUser"].ToString())

                            ,new Cell(testAllowDate)
                            ,new Cell(ds.Tables[0].Rows[i]["TrAllowUser"].ToString())
                            ,new Cell(ds.Tables[0].Rows[i]["cRemark"].ToString())
                            ,new Cell(ds.Tables[0].Rows[i]["uSellerPartnerID"].ToString())
                        });

                        // Colour is set from cells 8, 10 and 12 before the status filter, so the
                        // rows that are kept are already coloured.
                        SetRowColor(RowItems);
                        string declined = ds.Tables[0].Rows[i]["cCheckDeclined"].ToString();

                        // Status 0 keeps rows whose cCheckDeclined is empty and status 1 keeps the
                        // non-empty ones; any other index adds no rows.
                        if (cmbStatus.SelectedIndex.ToString() == "0" && declined == string.Empty)
                            tx.Rows.Add(RowItems);

                        if (cmbStatus.SelectedIndex.ToString() == "1" && declined != string.Empty)
                            tx.Rows.Add(RowItems);
                    }
                }
                // The label shows the sum of gross amounts of all fetched rows, formatted with the
                // " Ft" suffix.
                lblTransferSum.Text = string.Format("{0} Ft", BusinessLogic.Helpers.FormatInteger(sumDouble.ToString()));
                table.TableModel = tx;
                // Selects every cell of row 0 so the first invoice is the selection that the
                // action buttons use.
                table.TableModel.Selections.SelectCells(0, 0, 0, table.ColumnCount);
                table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
                // The fresh TableModel's default row height is raised by 3 pixels on each fill.
                table.TableModel.RowHeight += 3;
                table.FullRowSelect = true;
                table.EndUpdate();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Colours a row from its check cells. Red means neither the price nor the quantity cell is
        /// filled, and black means approval is filled. Everything else is green; for example, a
        /// price date with empty quantity and approval cells gives green.
        /// </summary>
        public void SetRowColor(XPTable.Models.Row row)
        {
            try
            {
                string PriceCheck = row.Cells[8].Text;
                string QuantCheck = row.Cells[10].Text;
                string AllowCheck = row.Cells[12].Text;
                // The red test needs both cells empty, so a row with only one check done never
                // turns red.
                if (PriceCheck == string.Empty && QuantCheck == string.Empty) row.ForeColor = Color.Red;
                else if (AllowCheck != string.Empty) row.ForeColor = Color.Black;
                else row.ForeColor = Color.Green;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Re-fills the grid with the current filters, then selects, in row 0, the cell whose
        /// column index is the argument.
        /// </summary>
        public void Refresh(int selectedItem)
        {
            try
            {
                FillDatagrid(Guid.Empty);
                table.TableModel.Selections.SelectCell(0, selectedItem);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Table fix events
        private void table_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// For non-admin users, enables the price-check, quantity-check and approve buttons only
        /// when the user's ID equals the controller stored on the selected invoice's partner.
        /// Decline buttons and admin users are left as they are.
        /// </summary>
        private void table_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
        {
            try
            {
                Guid   actInvID   = Guid.Empty;
                Guid   actPartID  = Guid.Empty;
                // Takes only the first selected row; with no selection both IDs stay Guid.Empty
                // and the button states do not change.
                foreach(Row row in table.TableModel.Selections.SelectedItems)
                {
                    actInvID   = new Guid(row.Cells[0].Text);
                    actPartID  = new Guid( row.Cells[15].Text);
                    break;
                }
                // Also called directly from cmbStatus_SelectedIndexChanged with null event args,
                // which this body never reads.
                if (!Helpers.actUser.UserIsAdmin && actInvID != Guid.Empty && actPartID != Guid.Empty)
                {
                    string inCharge = Helpers.SQLOneValue("uPriceControllerRef", "Partner", "uID = '" + actPartID.ToString() + "'");
                    // The partner's uPriceControllerRef string is compared with UserID as text; an
                    // empty or different value disables the button.
                    btnIsPriceChecked.Enabled = ( Helpers.actUser.UserID.CompareTo(inCharge)==0 );

                    inCharge = Helpers.SQLOneValue("uQuantControllerRef", "Partner", "uID = '" + actPartID.ToString() + "'");
                    btnIsQuantityChecked.Enabled = (Helpers.actUser.UserID.CompareTo(inCharge) == 0);

                    inCharge = Helpers.SQLOneValue("uInvControllerRef", "Partner", "uID = '" + actPartID.ToString() + "'");
                    btnAllowed.Enabled = (Helpers.actUser.UserID.CompareTo(inCharge) == 0);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// Exports the visible rows to an .xls file chosen by the user through
        /// Helpers.ExportToExcel. Hidden ID and user columns are skipped, and the three amount
        /// columns are written as numbers.
        /// </summary>
        private void mnuExcelSaveIn_Click(object sender, System.EventArgs e)
        {
            try
            {
                XPTable.Models.TableModel tableModel = new XPTable.Models.TableModel();
                tableModel = table.TableModel;
                if (tableModel.Rows.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Nincs mentendő adat!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Eleven output columns map to table cells 1–8, 10, 12 and 14; cells 0, 9, 11, 13
                // and 15 are not exported.
                System.Data.DataColumn column = new System.Data.DataColumn("Számlaszám");
                System.Data.DataRow row = null;
                System.Data.DataTable dt = new System.Data.DataTable();
                dt.Columns.Add(column);
                column = new DataColumn("Vevő neve");
                dt.Columns.Add(column);
                column = new DataColumn("Kelte");
                dt.Columns.Add(column);
                column = new DataColumn("Lejárat");
                dt.Columns.Add(column);
                column = new DataColumn("Végösszeg");
                column.DataType = System.Type.GetType("System.Double");
                dt.Columns.Add(column);
                column = new DataColumn("Befizetés");
                column.DataType = System.Type.GetType("System.Double");
                dt.Columns.Add(column);
                column = new DataColumn("Hátralék");
                column.DataType = System.Type.GetType("System.Double");
                dt.Columns.Add(column);
                column = new DataColumn("Árellenorzés");
                dt.Columns.Add(column);
                column = new DataColumn("Mennyiségi ellenorzés");
                dt.Columns.Add(column);
                column = new DataColumn("Utalás engedélyezése");
                dt.Columns.Add(column);
                column = new DataColumn("Megjegyzés");
                dt.Columns.Add(column);
                // Only rows in the current TableModel are exported, so the type, partner, date and
                // status filters all apply.
                foreach (Row ro in tableModel.Rows)
                {
                    row = dt.NewRow();
                    row[0] = ro.Cells[1].Text;
                    row[1] = ro.Cells[2].Text;
                    row[2] = ro.Cells[3].Text;
                    row[3] = ro.Cells[4].Text;
                    // Spaces from the display formatting are stripped before conversion; for
                    // example, "1 250 000" becomes 1250000 in a Double column.
                    row[4] = Helpers.ConvertToInt(ro.Cells[5].Text.Replace(" ", ""));
                    row[5] = Helpers.ConvertToInt(ro.Cells[6].Text.Replace(" ", ""));
                    row[6] = Helpers.ConvertToInt(ro.Cells[7].Text.Replace(" ", ""));
                    row[7] = ro.Cells[8].Text;
                    row[8] = ro.Cells[10].Text;
                    row[9] = ro.Cells[12].Text;
                    row[10] = ro.Cells[14].Text;

                    dt.Rows.Add(row);
                }
                System.Data.DataSet ds = new DataSet();
                ds.Tables.Add(dt);
                string filePath = string.Empty;
                // Combining "Excel" with the empty string yields "Excel", so the dialog starts in
                // the Excel subfolder of the application base directory.
                filePath = System.IO.Path.Combine("Excel", filePath);
                filePath = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory.ToString(), filePath);
                if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                    Directory.CreateDirectory(Path.GetDirectoryName(filePath));
                saveFileDialog.InitialDirectory = filePath;
                saveFileDialog.Title = "Adja meg a mentendő file nevét";
                saveFileDialog.Filter = "Excel file (*.xls)|*.xls";
                // Nothing is written unless the dialog returns OK; the target file's folder is
                // created if it does not exist.
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    filePath = saveFileDialog.FileName.ToString();
                    if (!Directory.Exists(Path.GetDirectoryName(filePath)))
                        Directory.CreateDirectory(Path.GetDirectoryName(filePath));

                    CashFlow.BusinessLogic.Helpers.ExportToExcel(ds, filePath);
                    System.Windows.Forms.MessageBox.Show("Az adatok sikeresen mentésre kerültek!", "");
                }
            }
            catch (System.Exception ex)
            {
                DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }

        }

        private void mnuExcelSaveOut_Click(object sender, System.EventArgs e)
        {
            try
            {
            }
            catch (System.Exception ex)
            {
                DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }

        }

        /// <summary>
        /// User-driven type change re-fills the grid. The m_updating check skips it when the index
        /// is set from code, and the flag is reset in finally so an exception cannot leave it
        /// stuck.
        /// </summary>
        private void cmbType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (m_updating) return;
                m_updating = true;
                try
                {
                    FillDatagrid(Guid.Empty);
                }
                finally
                {
                    m_updating = false;
                }
            }
            catch (System.Exception ex)
            {
                DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Re-fills the grid for the new status under the same guard as the type combo, then sets
        /// the button states as the comment inside describes.
        /// </summary>
        private void cmbStatus_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (m_updating) return;
                m_updating = true;
                try
                {
                    FillDatagrid(Guid.Empty);
                    // This runs after FillDatagrid. For status 0 it enables all six buttons,
                    // then reapplies the per-partner enabling for the selected row. Declined invoices
                    // can't be checked, approved or declined again.
                    if (cmbStatus.SelectedIndex == 0)
                    {
                        btnIsPriceChecked.Enabled = true;
                        btnIsPriceDeclined.Enabled = true;
                        btnIsQuantityChecked.Enabled = true;
                        btnIsQuantityDeclined.Enabled = true;
                        btnAllowed.Enabled = true;
                        btnDeclined.Enabled = true;
                        table_SelectionChanged(table, null);
                    }
                    else
                    {
                        btnIsPriceChecked.Enabled = false;
                        btnIsPriceDeclined.Enabled = false;
                        btnIsQuantityChecked.Enabled = false;
                        btnIsQuantityDeclined.Enabled = false;
                        btnAllowed.Enabled = false;
                        btnDeclined.Enabled = false;
                    }
                }
                finally
                {
                    m_updating = false;
                }
            }
            catch (System.Exception ex)
            {
                DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }
        #endregion
    }
}
