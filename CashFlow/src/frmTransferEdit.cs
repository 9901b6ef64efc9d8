/*
 * Implements a modal dialog that builds a list of invoices for a transfer document and hands it to
 * a report viewer for preview or saving. The document is either a SUGG proposal or another type,
 * and ALLOW gets its own captions. Callers set TransferType, DateFrom and DateTo before showing
 * the form. Load then builds the empty nine-column grid and the document number, and the first
 * Activated event opens the invoice picker. A picked or double-clicked invoice is held as a
 * pending row in m_actRow and shown in the edit boxes; pressing + moves it into the grid and
 * recomputes the net and gross totals.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Data.SqlClient;
using CashFlow.BusinessLogic;

namespace CashFlow
{
	/// <summary>
	/// Summary description for frmTransferEdit.
	/// </summary>
	public class frmTransferEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Load and the grid setup compare this against "SUGG" and "ALLOW", so it must be set
		/// before the form is shown.
		/// </summary>
		private string m_TransferType;
		/// <summary>
		/// Both fields default to DateTime.MinValue when the caller sets neither property, and the
		/// picker then receives that value.
		/// </summary>
		private DateTime m_dtFrom, m_dtTo;

		/// <summary>
		/// DateFrom and DateTo are only forwarded to the invoice picker.
		/// </summary>
		public DateTime DateFrom
		{
			get { return m_dtFrom; }
			set { m_dtFrom = value; }
		}

		public DateTime DateTo
		{
			get { return m_dtTo; }
			set { m_dtTo = value; }
		}

		/// <summary>
		/// Only the exact strings "SUGG" and "ALLOW" are tested. Null or any other value gets no
		/// ALLOW captions, a hidden transfer-amount box, a visible payment column, the ALLOW
		/// counter settings and the authorisation report title.
		/// </summary>
		public string TransferType
		{
			get { return m_TransferType; }
			set { m_TransferType = value; }
		}

		private string m_InvoiceRemark = string.Empty;
		/// <summary>
		/// Starts true and is cleared only in the Activated handler, so each form instance opens
		/// the picker automatically just once.
		/// </summary>
		private bool m_firstActivating = true;
		/// <summary>
		/// The pending invoice row shown in the edit boxes, with cells in the FillDatagrid column
		/// order. It is null when nothing is pending, and then btnAddItem_Click does nothing.
		/// </summary>
		private XPTable.Models.Row m_actRow = null;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox4;
        private XPTable.Models.Table table;
        private ControlVault.MenuSuite.VisualStudioMenuPainter visualStudioMenuPainter1;
        private ControlVault.MenuSuite.MenuEx menuEx1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.MenuItem menuItem25;
        private System.Windows.Forms.MenuItem menuItem24;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private PinkieControls.ButtonXP btnCancel;
        private System.Windows.Forms.DateTimePicker dtpPaymentEnd;
        private System.Windows.Forms.DateTimePicker dtpCreation;
        private CashFlow.Windows.Controls.McTextBox txtBruttoSum;
        private CashFlow.Windows.Controls.McTextBox txtNettoSum;
        private System.Windows.Forms.GroupBox groupPartner;
        private System.Windows.Forms.MenuItem mnuNewItem;
        private System.Windows.Forms.MenuItem mnuDelItem;
        private CashFlow.Windows.Controls.McTextBox txtInvoiceRemark;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.ContextMenu cmSave;
        private System.Windows.Forms.MenuItem miSave;
        private PinkieControls.ButtonXP btnSave;
        private System.Windows.Forms.Label labFizhatido;
        private System.Windows.Forms.Label labKelte;
        private System.Windows.Forms.Button btnInvoice;
        private CashFlow.Windows.Controls.McTextBox txtTrNumber;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnAddItem;
        private CashFlow.Windows.Controls.McTextBox txtBrutto;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label20;
        private CashFlow.Windows.Controls.McTextBox txtInvoiceNr;
        private CashFlow.Windows.Controls.McTextBox txtNetto;
        private CashFlow.Windows.Controls.McTextBox txtBruttoTr;
        private CashFlow.Windows.Controls.McTextBox txtItemRemark;
        private System.Windows.Forms.Label label2;
        private PinkieControls.ButtonXP btnPreview;
        private CashFlow.Windows.Controls.McTextBox txtPartnerName;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// The designer container that owns the menu painter, menu extender and image list, which
        /// are created with it in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public frmTransferEdit()
		{
			// Only the controls are built here. The grid columns, the document number and the
			// type-specific captions wait for Load, so TransferType and the dates set after
			// construction still take effect.
			InitializeComponent();
		}
		
        /// <summary>
        /// Disposes the designer container and its components. Child controls are disposed by the
        /// base Form.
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
        /// Designer layout. It wires the buttons, menus and table to the handlers below and sets
        /// the proposal captions that Load replaces for ALLOW. btnAddItem starts disabled, and
        /// txtTrNumber and dtpCreation are disabled, so the number and creation date are
        /// display-only. The form's own context menu carries the hidden miSave item.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmTransferEdit));
            this.groupPartner = new System.Windows.Forms.GroupBox();
            this.txtTrNumber = new CashFlow.Windows.Controls.McTextBox();
            this.dtpPaymentEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpCreation = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.labFizhatido = new System.Windows.Forms.Label();
            this.labKelte = new System.Windows.Forms.Label();
            this.btnInvoice = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtBruttoSum = new CashFlow.Windows.Controls.McTextBox();
            this.txtNettoSum = new CashFlow.Windows.Controls.McTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnPreview = new PinkieControls.ButtonXP();
            this.btnSave = new PinkieControls.ButtonXP();
            this.btnCancel = new PinkieControls.ButtonXP();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.table = new XPTable.Models.Table();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.mnuNewItem = new System.Windows.Forms.MenuItem();
            this.mnuDelItem = new System.Windows.Forms.MenuItem();
            this.menuItem25 = new System.Windows.Forms.MenuItem();
            this.menuItem24 = new System.Windows.Forms.MenuItem();
            this.visualStudioMenuPainter1 = new ControlVault.MenuSuite.VisualStudioMenuPainter(this.components);
            this.menuEx1 = new ControlVault.MenuSuite.MenuEx(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.miSave = new System.Windows.Forms.MenuItem();
            this.txtInvoiceRemark = new CashFlow.Windows.Controls.McTextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.cmSave = new System.Windows.Forms.ContextMenu();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtPartnerName = new CashFlow.Windows.Controls.McTextBox();
            this.txtInvoiceNr = new CashFlow.Windows.Controls.McTextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.txtNetto = new CashFlow.Windows.Controls.McTextBox();
            this.btnAddItem = new System.Windows.Forms.Button();
            this.txtBruttoTr = new CashFlow.Windows.Controls.McTextBox();
            this.txtBrutto = new CashFlow.Windows.Controls.McTextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtItemRemark = new CashFlow.Windows.Controls.McTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupPartner.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPartner
            // 
            this.groupPartner.Controls.Add(this.txtTrNumber);
            this.groupPartner.Controls.Add(this.dtpPaymentEnd);
            this.groupPartner.Controls.Add(this.dtpCreation);
            this.groupPartner.Controls.Add(this.label9);
            this.groupPartner.Controls.Add(this.labFizhatido);
            this.groupPartner.Controls.Add(this.labKelte);
            this.groupPartner.Location = new System.Drawing.Point(16, 4);
            this.groupPartner.Name = "groupPartner";
            this.groupPartner.Size = new System.Drawing.Size(696, 68);
            this.groupPartner.TabIndex = 0;
            this.groupPartner.TabStop = false;
            this.groupPartner.Text = "Utalási javaslat adatai";
            // 
            // txtTrNumber
            // 
            this.txtTrNumber.AllowNull = false;
            this.txtTrNumber.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
            this.txtTrNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTrNumber.Enabled = false;
            this.txtTrNumber.InvalidCharSet = "";
            this.txtTrNumber.Location = new System.Drawing.Point(416, 32);
            this.txtTrNumber.Name = "txtTrNumber";
            this.txtTrNumber.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtTrNumber.Size = new System.Drawing.Size(130, 20);
            this.txtTrNumber.TabIndex = 20;
            this.txtTrNumber.TabStop = false;
            this.txtTrNumber.Text = "";
            this.txtTrNumber.Validation = CashFlow.Windows.Controls.ValidationType.None;
            this.txtTrNumber.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtTrNumber.ValidationMask = "";
            this.txtTrNumber.ValidCharSet = "";
            // 
            // dtpPaymentEnd
            // 
            this.dtpPaymentEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPaymentEnd.Location = new System.Drawing.Point(144, 32);
            this.dtpPaymentEnd.Name = "dtpPaymentEnd";
            this.dtpPaymentEnd.Size = new System.Drawing.Size(110, 20);
            this.dtpPaymentEnd.TabIndex = 19;
            // 
            // dtpCreation
            // 
            this.dtpCreation.Enabled = false;
            this.dtpCreation.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCreation.Location = new System.Drawing.Point(16, 32);
            this.dtpCreation.Name = "dtpCreation";
            this.dtpCreation.Size = new System.Drawing.Size(110, 20);
            this.dtpCreation.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(272, 32);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(152, 16);
            this.label9.TabIndex = 0;
            this.label9.Text = "Utalási javaslat száma :";
            // 
            // labFizhatido
            // 
            this.labFizhatido.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.labFizhatido.Location = new System.Drawing.Point(144, 16);
            this.labFizhatido.Name = "labFizhatido";
            this.labFizhatido.Size = new System.Drawing.Size(96, 16);
            this.labFizhatido.TabIndex = 13;
            this.labFizhatido.Text = "Utalás határidő :";
            // 
            // labKelte
            // 
            this.labKelte.Location = new System.Drawing.Point(16, 16);
            this.labKelte.Name = "labKelte";
            this.labKelte.Size = new System.Drawing.Size(100, 16);
            this.labKelte.TabIndex = 12;
            this.labKelte.Text = "Kelte :";
            // 
            // btnInvoice
            // 
            this.btnInvoice.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnInvoice.Location = new System.Drawing.Point(168, 32);
            this.btnInvoice.Name = "btnInvoice";
            this.btnInvoice.Size = new System.Drawing.Size(32, 20);
            this.btnInvoice.TabIndex = 2;
            this.btnInvoice.Text = "...";
            this.btnInvoice.Click += new System.EventHandler(this.btnInvoice_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.txtBruttoSum);
            this.groupBox3.Controls.Add(this.txtNettoSum);
            this.groupBox3.Location = new System.Drawing.Point(16, 352);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(696, 70);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Összesítő";
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(216, 12);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(100, 16);
            this.label19.TabIndex = 0;
            this.label19.Text = "Bruttó összesen";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(72, 12);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(100, 16);
            this.label18.TabIndex = 0;
            this.label18.Text = "Nettó összes";
            // 
            // txtBruttoSum
            // 
            this.txtBruttoSum.AllowNull = true;
            this.txtBruttoSum.AutoSize = false;
            this.txtBruttoSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBruttoSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.txtBruttoSum.InvalidCharSet = "";
            this.txtBruttoSum.Location = new System.Drawing.Point(216, 30);
            this.txtBruttoSum.Name = "txtBruttoSum";
            this.txtBruttoSum.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtBruttoSum.ReadOnly = true;
            this.txtBruttoSum.Size = new System.Drawing.Size(120, 32);
            this.txtBruttoSum.TabIndex = 2;
            this.txtBruttoSum.TabStop = false;
            this.txtBruttoSum.Text = "";
            this.txtBruttoSum.Validation = CashFlow.Windows.Controls.ValidationType.Number;
            this.txtBruttoSum.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtBruttoSum.ValidationMask = "";
            this.txtBruttoSum.ValidCharSet = "";
            // 
            // txtNettoSum
            // 
            this.txtNettoSum.AllowNull = true;
            this.txtNettoSum.AutoSize = false;
            this.txtNettoSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNettoSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.txtNettoSum.InvalidCharSet = "";
            this.txtNettoSum.Location = new System.Drawing.Point(72, 30);
            this.txtNettoSum.Name = "txtNettoSum";
            this.txtNettoSum.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtNettoSum.ReadOnly = true;
            this.txtNettoSum.Size = new System.Drawing.Size(120, 32);
            this.txtNettoSum.TabIndex = 1;
            this.txtNettoSum.TabStop = false;
            this.txtNettoSum.Text = "";
            this.txtNettoSum.Validation = CashFlow.Windows.Controls.ValidationType.Number;
            this.txtNettoSum.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtNettoSum.ValidationMask = "";
            this.txtNettoSum.ValidCharSet = "";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnPreview);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 472);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(728, 48);
            this.panel1.TabIndex = 7;
            // 
            // btnPreview
            // 
            this.btnPreview.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(224)), ((System.Byte)(223)), ((System.Byte)(227)));
            this.btnPreview.DefaultScheme = true;
            this.btnPreview.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnPreview.Hint = "";
            this.btnPreview.Location = new System.Drawing.Point(16, 8);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnPreview.Size = new System.Drawing.Size(100, 24);
            this.btnPreview.TabIndex = 0;
            this.btnPreview.Text = "Nyomtatási kép";
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(224)), ((System.Byte)(223)), ((System.Byte)(227)));
            this.btnSave.DefaultScheme = true;
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnSave.Hint = "";
            this.btnSave.Location = new System.Drawing.Point(128, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnSave.Size = new System.Drawing.Size(100, 24);
            this.btnSave.TabIndex = 1;
            this.btnSave.Text = "Rögzít és nyomtat";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(224)), ((System.Byte)(223)), ((System.Byte)(227)));
            this.btnCancel.DefaultScheme = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCancel.Hint = "";
            this.btnCancel.Location = new System.Drawing.Point(616, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnCancel.Size = new System.Drawing.Size(88, 24);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Mégse";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox4.Location = new System.Drawing.Point(0, 464);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(728, 8);
            this.groupBox4.TabIndex = 6;
            this.groupBox4.TabStop = false;
            // 
            // table
            // 
            this.table.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
            this.table.ContextMenu = this.contextMenu1;
            this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
            this.table.FullRowSelect = true;
            this.table.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.table.Location = new System.Drawing.Point(16, 80);
            this.table.Name = "table";
            this.table.NoItemsText = "Üres lista";
            this.table.Size = new System.Drawing.Size(696, 160);
            this.table.TabIndex = 1;
            this.table.DoubleClick += new System.EventHandler(this.table_DoubleClick);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuNewItem,
            this.mnuDelItem,
            this.menuItem25,
            this.menuItem24});
            // 
            // mnuNewItem
            // 
            this.menuEx1.SetImageIndex(this.mnuNewItem, 0);
            this.mnuNewItem.Index = 0;
            this.mnuNewItem.OwnerDraw = true;
            this.mnuNewItem.Text = "Új tétel beszúrása";
            this.mnuNewItem.Click += new System.EventHandler(this.mnuNewItem_Click);
            // 
            // mnuDelItem
            // 
            this.menuEx1.SetImageIndex(this.mnuDelItem, 3);
            this.mnuDelItem.Index = 1;
            this.mnuDelItem.OwnerDraw = true;
            this.mnuDelItem.Text = "Kijelölt tétel törlése";
            this.mnuDelItem.Click += new System.EventHandler(this.mnuDelItem_Click);
            // 
            // menuItem25
            // 
            this.menuEx1.SetImageIndex(this.menuItem25, -1);
            this.menuItem25.Index = 2;
            this.menuItem25.OwnerDraw = true;
            this.menuItem25.Text = "-";
            this.menuItem25.Visible = false;
            // 
            // menuItem24
            // 
            this.menuEx1.SetImageIndex(this.menuItem24, 1);
            this.menuItem24.Index = 3;
            this.menuItem24.OwnerDraw = true;
            this.menuItem24.Text = "Kimentés Excelben";
            this.menuItem24.Visible = false;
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
            // miSave
            // 
            this.menuEx1.SetImageIndex(this.miSave, -1);
            this.miSave.Index = 0;
            this.miSave.OwnerDraw = true;
            this.miSave.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            this.miSave.Text = "Rögzít";
            this.miSave.Visible = false;
            this.miSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // txtInvoiceRemark
            // 
            this.txtInvoiceRemark.AllowNull = true;
            this.txtInvoiceRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtInvoiceRemark.InvalidCharSet = "";
            this.txtInvoiceRemark.Location = new System.Drawing.Point(88, 432);
            this.txtInvoiceRemark.MaxLength = 150;
            this.txtInvoiceRemark.Name = "txtInvoiceRemark";
            this.txtInvoiceRemark.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtInvoiceRemark.Size = new System.Drawing.Size(624, 20);
            this.txtInvoiceRemark.TabIndex = 1;
            this.txtInvoiceRemark.Text = "";
            this.txtInvoiceRemark.Validation = CashFlow.Windows.Controls.ValidationType.None;
            this.txtInvoiceRemark.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtInvoiceRemark.ValidationMask = "";
            this.txtInvoiceRemark.ValidCharSet = "";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(16, 432);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(72, 16);
            this.label22.TabIndex = 0;
            this.label22.Text = "Megjegyzés :";
            // 
            // cmSave
            // 
            this.cmSave.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miSave});
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txtPartnerName);
            this.groupBox1.Controls.Add(this.txtInvoiceNr);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.txtNetto);
            this.groupBox1.Controls.Add(this.btnAddItem);
            this.groupBox1.Controls.Add(this.txtBruttoTr);
            this.groupBox1.Controls.Add(this.txtBrutto);
            this.groupBox1.Controls.Add(this.label15);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.btnInvoice);
            this.groupBox1.Controls.Add(this.txtItemRemark);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(16, 248);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(696, 96);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Számla adatai";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(216, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 16);
            this.label3.TabIndex = 10;
            this.label3.Text = "Partner";
            // 
            // txtPartnerName
            // 
            this.txtPartnerName.AllowNull = true;
            this.txtPartnerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPartnerName.InvalidCharSet = "";
            this.txtPartnerName.Location = new System.Drawing.Point(216, 32);
            this.txtPartnerName.Name = "txtPartnerName";
            this.txtPartnerName.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtPartnerName.ReadOnly = true;
            this.txtPartnerName.Size = new System.Drawing.Size(152, 20);
            this.txtPartnerName.TabIndex = 9;
            this.txtPartnerName.Text = "";
            this.txtPartnerName.Validation = CashFlow.Windows.Controls.ValidationType.None;
            this.txtPartnerName.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtPartnerName.ValidationMask = "";
            this.txtPartnerName.ValidCharSet = "";
            // 
            // txtInvoiceNr
            // 
            this.txtInvoiceNr.AllowNull = true;
            this.txtInvoiceNr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtInvoiceNr.InvalidCharSet = "";
            this.txtInvoiceNr.Location = new System.Drawing.Point(16, 32);
            this.txtInvoiceNr.Name = "txtInvoiceNr";
            this.txtInvoiceNr.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtInvoiceNr.ReadOnly = true;
            this.txtInvoiceNr.Size = new System.Drawing.Size(144, 20);
            this.txtInvoiceNr.TabIndex = 1;
            this.txtInvoiceNr.Text = "";
            this.txtInvoiceNr.Validation = CashFlow.Windows.Controls.ValidationType.None;
            this.txtInvoiceNr.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtInvoiceNr.ValidationMask = "";
            this.txtInvoiceNr.ValidCharSet = "";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(16, 16);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(120, 16);
            this.label20.TabIndex = 0;
            this.label20.Text = "Számlaszám";
            // 
            // txtNetto
            // 
            this.txtNetto.AllowNull = true;
            this.txtNetto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNetto.InvalidCharSet = "";
            this.txtNetto.Location = new System.Drawing.Point(376, 32);
            this.txtNetto.Name = "txtNetto";
            this.txtNetto.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtNetto.ReadOnly = true;
            this.txtNetto.Size = new System.Drawing.Size(80, 20);
            this.txtNetto.TabIndex = 3;
            this.txtNetto.Text = "";
            this.txtNetto.Validation = CashFlow.Windows.Controls.ValidationType.Money;
            this.txtNetto.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtNetto.ValidationMask = "";
            this.txtNetto.ValidCharSet = ",0123456789";
            // 
            // btnAddItem
            // 
            this.btnAddItem.Enabled = false;
            this.btnAddItem.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnAddItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.btnAddItem.Location = new System.Drawing.Point(656, 16);
            this.btnAddItem.Name = "btnAddItem";
            this.btnAddItem.Size = new System.Drawing.Size(24, 41);
            this.btnAddItem.TabIndex = 8;
            this.btnAddItem.Text = "+";
            this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
            // 
            // txtBruttoTr
            // 
            this.txtBruttoTr.AllowNull = true;
            this.txtBruttoTr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBruttoTr.InvalidCharSet = "";
            this.txtBruttoTr.Location = new System.Drawing.Point(552, 32);
            this.txtBruttoTr.Name = "txtBruttoTr";
            this.txtBruttoTr.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtBruttoTr.Size = new System.Drawing.Size(80, 20);
            this.txtBruttoTr.TabIndex = 5;
            this.txtBruttoTr.Text = "";
            this.txtBruttoTr.Validation = CashFlow.Windows.Controls.ValidationType.Money;
            this.txtBruttoTr.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtBruttoTr.ValidationMask = "";
            this.txtBruttoTr.ValidCharSet = ",-0123456789";
            // 
            // txtBrutto
            // 
            this.txtBrutto.AllowNull = true;
            this.txtBrutto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBrutto.InvalidCharSet = "";
            this.txtBrutto.Location = new System.Drawing.Point(464, 32);
            this.txtBrutto.Name = "txtBrutto";
            this.txtBrutto.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtBrutto.ReadOnly = true;
            this.txtBrutto.Size = new System.Drawing.Size(80, 20);
            this.txtBrutto.TabIndex = 4;
            this.txtBrutto.Text = "";
            this.txtBrutto.Validation = CashFlow.Windows.Controls.ValidationType.Money;
            this.txtBrutto.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtBrutto.ValidationMask = "";
            this.txtBrutto.ValidCharSet = ",0123456789";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(552, 16);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(88, 16);
            this.label15.TabIndex = 0;
            this.label15.Text = "Teljesítés";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(464, 16);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(88, 16);
            this.label14.TabIndex = 0;
            this.label14.Text = "Bruttó";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(376, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Nettó ";
            // 
            // txtItemRemark
            // 
            this.txtItemRemark.AllowNull = true;
            this.txtItemRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtItemRemark.InvalidCharSet = "";
            this.txtItemRemark.Location = new System.Drawing.Point(96, 64);
            this.txtItemRemark.MaxLength = 50;
            this.txtItemRemark.Name = "txtItemRemark";
            this.txtItemRemark.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtItemRemark.Size = new System.Drawing.Size(584, 20);
            this.txtItemRemark.TabIndex = 7;
            this.txtItemRemark.Text = "";
            this.txtItemRemark.Validation = CashFlow.Windows.Controls.ValidationType.None;
            this.txtItemRemark.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtItemRemark.ValidationMask = "";
            this.txtItemRemark.ValidCharSet = "";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.TabIndex = 0;
            this.label2.Text = "Megjegyzés :";
            // 
            // frmTransferEdit
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(728, 520);
            this.ContextMenu = this.cmSave;
            this.ControlBox = false;
            this.Controls.Add(this.label22);
            this.Controls.Add(this.txtInvoiceRemark);
            this.Controls.Add(this.table);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupPartner);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTransferEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Számla kiállítása";
            this.Load += new System.EventHandler(this.frmTransferEdit_Load);
            this.Activated += new System.EventHandler(this.frmTransferEdit_Activated);
            this.groupPartner.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Events...
        private void frmTransferEdit_Load(object sender, EventArgs e)
		{
			try
			{
				// Both pickers are declared with Custom format and get their display format here.
				// dtpCreation is disabled, so only the payment deadline can be changed by the
				// user.
				Helpers.SetShortDateFormat(dtpPaymentEnd, dtpCreation);
				//Form beállítása
				txtNettoSum.Text = "0";
				// The totals start at zero so the summary shows a number before any invoice is
				// added. RecalculateSums overwrites both.
				txtBruttoSum.Text = "0";
				if (m_TransferType == "ALLOW")
				{
					groupPartner.Text = "Utalási engedély adatai";
					label9.Text = "Utalási engedély száma :";
					labFizhatido.Text = "Utalás dátuma :";
				}
				else
				{
					// The hidden box still receives the computed remaining amount in
					// btnInvoice_Click, and btnAddItem_Click still copies it into cell 5 of the
					// row.
					txtBruttoTr.Visible = false;
					label15.Visible = false;
				}

				//Datagrid feltöltése
				FillDatagrid();
				
				// Utalási szám generálása
				GenerateTrNumber();
			}
			catch ( Exception ex )
			{
				// Setting DialogResult to None keeps a modal dialog open after the error is shown.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void frmTransferEdit_Activated(object sender, EventArgs e)
		{
			try
			{
				// Activated fires every time the form regains focus. The flag limits the automatic
				// invoice picker to the first activation, when the form is already visible and
				// Load has built the grid.
				if (m_firstActivating)
				{
					m_firstActivating = false;
					// Passes null sender and args, which btnInvoice_Click does not read.
					btnInvoice_Click(null, null);
				}
			}
			catch ( Exception ex )
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion

		#region Methods
		private void FillDatagrid()
		{
			try
			{
				//Oszlopok hozzáadása
				table.BeginUpdate();

                // Holds the invoice uID as text. The duplicate check, deletion and double-click
                // all parse or compare this cell as a Guid, so it must stay at index 0.
                XPTable.Models.TextColumn columnID = new XPTable.Models.TextColumn();
                columnID.Text = "ID";
                columnID.Editable = false;
                columnID.Visible = false;
                columnID.Width = 100;

				XPTable.Models.TextColumn columnPartner = new XPTable.Models.TextColumn();
				columnPartner.Text = "Partner";
				columnPartner.Editable = false;
				columnPartner.Sortable = false;
				columnPartner.Width = 150;

				XPTable.Models.TextColumn columnNumber = new XPTable.Models.TextColumn();
				columnNumber.Text = "Számlaszám";
				columnNumber.Editable = false;
				columnNumber.Sortable = false;
				columnNumber.Width = 120;

				XPTable.Models.TextColumn columnNetto = new XPTable.Models.TextColumn();
				columnNetto.Text = "Nettó";
				columnNetto.Editable = false;
				columnNetto.Sortable = false;
				columnNetto.Alignment = XPTable.Models.ColumnAlignment.Right;
				columnNetto.Width = 70;

				XPTable.Models.TextColumn columnBrutto = new XPTable.Models.TextColumn();
				columnBrutto.Text = "Bruttó";
				columnBrutto.Editable = false;
				columnBrutto.Sortable = false;
				columnBrutto.Alignment = XPTable.Models.ColumnAlignment.Right;
				columnBrutto.Width = 70;

				XPTable.Models.TextColumn columnBef = new XPTable.Models.TextColumn();
				columnBef.Text = "Befizetés";
				columnBef.Editable = false;
				columnBef.Sortable = false;
				// The payment column is hidden only for SUGG. Load hides the transfer-amount box
				// for anything other than ALLOW.
				if (m_TransferType == "SUGG") columnBef.Visible = false;
				columnBef.Alignment = XPTable.Models.ColumnAlignment.Right;
				columnBef.Width = 70;

				XPTable.Models.TextColumn columnCreationDate = new XPTable.Models.TextColumn();
				columnCreationDate.Text = "Létrehozás dátuma";
				columnCreationDate.Editable = false;
				columnCreationDate.Sortable = false;
				columnCreationDate.Alignment = XPTable.Models.ColumnAlignment.Right;
				columnCreationDate.Width = 70;
				// The two date columns are hidden but still carry the invoice dates in each row,
				// and so into the table object given to the report viewer.
				columnCreationDate.Visible = false;

				XPTable.Models.TextColumn columnPaymentEndDate = new XPTable.Models.TextColumn();
				columnPaymentEndDate.Text = "Lejárat dátuma";
				columnPaymentEndDate.Editable = false;
				columnPaymentEndDate.Sortable = false;
				columnPaymentEndDate.Alignment = XPTable.Models.ColumnAlignment.Right;
				columnPaymentEndDate.Width = 70;
				columnPaymentEndDate.Visible = false;

				XPTable.Models.TextColumn columnRemark = new XPTable.Models.TextColumn();
				columnRemark.Text = "Megjegyzés";
				columnRemark.Editable = false;
				columnRemark.Sortable = false;
				columnRemark.Width = 150;

				// This column order fixes the cell indices used across the form: 0 ID, 1 partner,
				// 2 invoice number, 3 net, 4 gross, 5 transfer amount, 6 creation date, 7 payment
				// end date, 8 remark. Reordering here means updating every Cells[n] access.
				table.ColumnModel = new XPTable.Models.ColumnModel(new XPTable.Models.Column[]
					{ columnID, columnPartner, columnNumber, columnNetto, columnBrutto, columnBef, columnCreationDate, columnPaymentEndDate, columnRemark });

				// A fresh empty model replaces any earlier one, so running this again would drop
				// all rows already in the grid.
				XPTable.Models.TableModel tableModel = new XPTable.Models.TableModel();
				table.TableModel = tableModel;

				table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
				// Three pixels are added to the default row height, and btnAddItem repeats this
				// for each new model.
				table.TableModel.RowHeight = table.TableModel.RowHeight + 3;
				table.FullRowSelect = true;
				table.EndUpdate();
			}
			catch ( Exception ex )
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion

		#region Buttons...
		
		private void btnInvoice_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The picker receives this form's type and date range. Its result is read from
				// SelectedItemID after it closes.
				frmTransferSelect frm = new frmTransferSelect();
				frm.TransferType = m_TransferType;
				frm.DateFrom = DateFrom;
				frm.DateTo = DateTo;
				frm.ShowDialog();
				// ShowDialog returns the same value that the picker's DialogResult property holds,
				// so the check reads the property after the call.
				if (frm.DialogResult == DialogResult.OK)
				{
					Guid idSelectedID = frm.SelectedItemID;
					// Guid.Empty means the picker closed with OK but nothing was selected, so
					// nothing changes.
					if (idSelectedID == Guid.Empty) return;
					
					// Stays true unless a grid row already carries the picked ID.
					bool isOK = true;
					// An invoice may appear only once in the list, so the picked ID is compared
					// against column 0 of every row.
					for (int i = 0; i < table.RowCount; i++)
					{
						// Column 0 must hold a Guid string; anything else makes the constructor
						// throw.
						Guid idT = new Guid(table.TableModel.Rows[i].Cells[0].Text);
						if (idSelectedID == idT) 
						{	
							isOK = false;
							break; 
						}
					}

					if (isOK)
					{					
						//Számla tábla adatainak kiolvasása
						CashFlow.BusinessLogic.Invoice businesslogic = new CashFlow.BusinessLogic.Invoice();
						System.Data.DataSet ds = new System.Data.DataSet();
						ds = businesslogic.SelectByID(idSelectedID);
						// If the invoice is not found, the edit fields keep their previous content
						// and the + button keeps its previous state.
						if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
						{
							//Mezők feltöltése
							txtInvoiceNr.Text = ds.Tables[0].Rows[0]["cInvoiceNumber"].ToString();
							// Amounts go through ConvertToInt and then FormatInteger, which gives
							// the spaced text that RecalculateSums and the remaining-amount
							// calculation strip again before parsing.
							txtNetto.Text = CashFlow.BusinessLogic.Helpers.FormatInteger(
								CashFlow.BusinessLogic.Helpers.ConvertToInt(ds.Tables[0].Rows[0]["nNettoSum"].ToString()).ToString());
							txtBrutto.Text = CashFlow.BusinessLogic.Helpers.FormatInteger(
								CashFlow.BusinessLogic.Helpers.ConvertToInt(ds.Tables[0].Rows[0]["nBruttoSum"].ToString()).ToString());

							//Korábbi számla utalások vizsgálata
							string sSum = Helpers.SQLOneValue("sum(nBrutto)", "Payout", "uInvoiceID='" + idSelectedID.ToString() + "'");
							// The proposed transfer amount is the invoice gross minus everything
							// already paid out against it. A gross of 100000 with 30000 in Payout
							// gives 70000. An empty sum means no earlier payouts, so the full
							// gross is proposed.
							int iNetto = int.Parse(txtBrutto.Text.Replace(" ", ""));
							// Both operands go through int.Parse, so sSum must be an integer
							// string. Otherwise the outer catch reports the error after the
							// invoice number and amounts have been filled but before the pending
							// row is built.
							if (sSum.Length > 0) iNetto = int.Parse(txtBrutto.Text.Replace(" ", "")) - int.Parse(sSum);
							// Written unformatted, for example 70000. The user may overwrite it,
							// and whatever is left here when + is pressed becomes cell 5.
							txtBruttoTr.Text = iNetto.ToString();
							// The transfer amount and item remark are editable only while an
							// invoice is pending.
							txtBruttoTr.ReadOnly = false;

							//Tétel megjegyzés
							if (m_TransferType == "SUGG")
								txtItemRemark.Text = Helpers.SQLOneValue("cRemark", "Invoice", "uID='" + idSelectedID.ToString() + "'");
							else
							{
								// For an authorisation, the remark of the active proposal for this
								// ID is preferred. The invoice remark is the fallback when none
								// exists.
								string sRemark = Helpers.SQLOneValue("cRemarkInv", "Transfer", "uTransferID='" + 
																		idSelectedID.ToString() + "' AND bIsActive = '1' AND cTransferType = 'SUGG'");
								// An empty result from the proposal lookup counts as "no
								// proposal", even when a proposal exists with an empty remark.
								if (sRemark.Length > 0)
									txtItemRemark.Text = sRemark;
								else
									txtItemRemark.Text = Helpers.SQLOneValue("cRemark", "Invoice", "uID='" + idSelectedID.ToString() + "'");
							}
							// The remark becomes editable together with the transfer amount. Both
							// return to read-only when + is pressed.
							txtItemRemark.ReadOnly = false;

							//Partner alapban majd overrideolhaó
							txtPartnerName.Text = ds.Tables[0].Rows[0]["cSellerName"].ToString();
							
							// +gomb engedélyezése
							btnAddItem.Enabled = true;

							//Aktuális sor felvétele
							m_actRow = new XPTable.Models.Row(new XPTable.Models.Cell[] {
									new XPTable.Models.Cell(ds.Tables[0].Rows[0]["uID"].ToString()),
									new XPTable.Models.Cell(ds.Tables[0].Rows[0]["cSellerName"].ToString()),
									new XPTable.Models.Cell(ds.Tables[0].Rows[0]["cInvoiceNumber"].ToString()),
									new XPTable.Models.Cell(CashFlow.BusinessLogic.Helpers.FormatInteger(
									CashFlow.BusinessLogic.Helpers.ConvertToInt(ds.Tables[0].Rows[0]["nNettoSum"].ToString()).ToString())),
									new XPTable.Models.Cell(CashFlow.BusinessLogic.Helpers.FormatInteger(
									CashFlow.BusinessLogic.Helpers.ConvertToInt(ds.Tables[0].Rows[0]["nBruttoSum"].ToString()).ToString())), 
									new XPTable.Models.Cell(" "),
									new XPTable.Models.Cell(ds.Tables[0].Rows[0]["dCreationDate"].ToString()),
									new XPTable.Models.Cell(ds.Tables[0].Rows[0]["dPaymentEndDate"].ToString()),
									new XPTable.Models.Cell(" ")});
						}
						// The focus moves to the remark box even when the invoice lookup returned
						// no rows.
						txtItemRemark.Focus();
					}
					else
					{
						// The duplicate invoice is rejected, and any pending row and the edit
						// boxes are left as they were.
						MessageBox.Show("A kiválasztott számla már szerepel a listában!", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						btnInvoice.Focus();
					}
				}
				else
					btnInvoice.Focus();
			}
			catch ( Exception ex )
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The control box is off, so this button and an OK from the report viewer are the
				// visible ways out. With DialogResult still None, a modal caller sees Cancel.
				this.Close();
			}
			catch ( Exception ex )
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void btnAddItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (m_actRow != null)
				{
					// BeginUpdate and EndUpdate bracket the model swap so the grid repaints once,
					// after the header and row height are restored.
					table.BeginUpdate();
					// The rows are copied into a fresh TableModel, which is then swapped in.
					// Because the new model starts with default settings, the row height increase
					// and header renderer are applied again below.
					XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
					for (int i = 0; i < table.TableModel.Rows.Count; i++) tm.Rows.Add(table.TableModel.Rows[i]);
					// Amount and remark are taken from the edit boxes at the moment + is pressed,
					// so edits made after picking the invoice are kept.
					m_actRow.Cells[5].Text = txtBruttoTr.Text;
					m_actRow.Cells[8].Text = txtItemRemark.Text;
					// The row is appended at the end. A row taken out by double-click and added
					// back therefore moves to the bottom of the list.
					tm.Rows.Add(m_actRow);
					table.TableModel = tm;

					table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
					table.TableModel.RowHeight = table.TableModel.RowHeight + 3;
					table.FullRowSelect = true;
					table.EndUpdate();
					// Runs after the new model is in place, so the totals include the row just
					// added.
					RecalculateSums();

					// Clears the edit area and locks it again. A new invoice must be picked or a
					// row double-clicked before + is enabled once more.
					txtInvoiceNr.Text = string.Empty;
					txtNetto.Text = string.Empty;
					txtBrutto.Text = string.Empty;
					txtBruttoTr.Text = string.Empty;
					txtBruttoTr.ReadOnly = true;
					txtItemRemark.ReadOnly = true;
					txtItemRemark.Text = string.Empty;
					txtPartnerName.Text = string.Empty;
					btnAddItem.Enabled = false;
					// Clearing the pending row stops a second click from adding the same invoice
					// twice.
					m_actRow = null;
					btnInvoice.Focus();
				}
			}
			catch ( Exception ex )
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion

		#region Context menu buttons ...
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// The hidden miSave menu item, with its Ctrl+S shortcut, is wired to this handler too.
			CreateReport(false);
		}
		
		private void btnPreview_Click(object sender, System.EventArgs e)
		{
			// Same path as saving, but the viewer is told it is a preview through IsView.
			CreateReport(true);
		}

		private void CreateReport(bool isView)
		{
			try
			{
				// Formkitöltöttség vizsgálata
				if (!Helpers.CheckData(this)) return;

				//Van-e rögzítve számla 
				if (table.TableModel.Rows.Count <= 0)
				{
					// Only rows already in the grid count. An invoice still pending in the edit
					// boxes is neither counted here nor passed to the report.
					MessageBox.Show("A javaslat készításéhez válasszon számlát!", "Figyelem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				CashFlow.BusinessLogic.Invoice businesslogic = new CashFlow.BusinessLogic.Invoice();

				//Gombok tiltása
				btnSave.Enabled = false;
				btnCancel.Enabled = false;
				// The wait cursor and disabled buttons cover the whole time the viewer dialog is
				// open.
				this.Cursor = Cursors.WaitCursor;

				// Save and Cancel stay disabled while the report viewer is open. The finally block
				// re-enables them whether the viewer returns OK, is cancelled, or throws.
				try
				{
					//Nyomtatás
					frmReportViewerTransfer frm = new frmReportViewerTransfer();
					frm.FormBorderStyle = FormBorderStyle.Sizable;
					// The viewer gets the raw type string. The title below is chosen separately:
					// "Utalási javaslat" for SUGG and the authorisation title for any other value.
					frm.ReportType = m_TransferType;

					frm.InvoiceStart = dtpCreation.Value;
					frm.InvoiceEnd = dtpPaymentEnd.Value;

					if (m_TransferType == "SUGG")
						frm.ReportTitle = "Utalási javaslat";
					else
						frm.ReportTitle = "Utalási engedély";

					frm.IsView = isView;
					frm.Remark = txtInvoiceRemark.Text;
					// The number passed is the one GenerateTrNumber built during Load, as shown in
					// the disabled box.
					frm.TransferNumber = txtTrNumber.Text;
					// Passes the table control itself, so the viewer reads the grid's rows, hidden
					// ID and date columns included.
					frm.TableData = table;

					frm.ShowDialog();
					// Only an OK from the viewer closes this dialog with OK; otherwise the user
					// can keep editing.
					if (frm.DialogResult == DialogResult.OK)
					{
						this.DialogResult = DialogResult.OK;
						// The OK result set on the previous line is what the code that opened this
						// form receives.
						this.Close();
					}
				}
				finally
				{
					this.Cursor = Cursors.Default;
					btnSave.Enabled = true;
					btnCancel.Enabled = true;
				}
			}
			catch ( Exception ex )
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		
		private void mnuNewItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Shares every step of the button path, including the duplicate check and the
				// replacement of any pending row.
				btnInvoice_Click(null, null);
			}
			catch ( Exception ex )
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		
		private void mnuDelItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				Guid gId = Guid.Empty;
                // An empty Guid here means no usable selection, and nothing is removed.
                gId = Helpers.GetSelectedID(table);
				if (gId != Guid.Empty)
				{
					for (int i = 0; i < table.TableModel.Rows.Count; i++)
					{
						// The match is textual, so cell 0 must use the same format that
						// Guid.ToString() produces. Only the first match is removed, then the
						// totals are recomputed.
						if (gId.ToString() == table.TableModel.Rows[i].Cells[0].Text)
						{
							// The row is removed from the current model in place, unlike
							// btnAddItem_Click, which builds a new model.
							table.TableModel.Rows.RemoveAt(i);
							RecalculateSums();
							break;
						}
					}
				}
			}
			catch ( Exception ex )
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion

		#region Datgrid events ...
		private void table_DoubleClick(object sender, System.EventArgs e)
		{
			// Table sor kijelölése
			try
			{
				Guid gId = Guid.Empty;
				// Throws if cell 0 of the selected row is not a Guid string. The catch below
				// reports it, and the edit area is left unchanged.
				gId = GetSelectedItemID();
				if (gId != Guid.Empty)
				{
					// m_actRow now refers to the grid's own Row object. btnAddItem_Click later
					// overwrites cells 5 and 8 on this same object and adds it back.
					m_actRow = GetSelectedRow();
					txtInvoiceNr.Text = m_actRow.Cells[2].Text;
					txtNetto.Text = m_actRow.Cells[3].Text;
					txtBrutto.Text = m_actRow.Cells[4].Text;
					txtBruttoTr.Text = m_actRow.Cells[5].Text;
					txtBruttoTr.ReadOnly = false;
					txtItemRemark.Text = m_actRow.Cells[8].Text;
					txtItemRemark.ReadOnly = false;
					// The partner cell was taken from the invoice's seller name when the row was
					// first built.
					txtPartnerName.Text = m_actRow.Cells[1].Text;
					btnAddItem.Enabled = true;					
					// The row is loaded into the edit area and removed from the grid, and it comes
					// back only when + is pressed. Until then it lives only in m_actRow, and
					// picking another invoice replaces it.
					mnuDelItem_Click(null, null);
				}
			}
			catch ( Exception ex )
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		public Guid GetSelectedItemID()
		{
			try
			{
				Guid id = Guid.Empty;
				// Only the first selected row is used.
				if (table.SelectedIndicies.Length > 0)
				{
					// The first selected index points into the current TableModel. That model is
					// replaced on every + press, but the selection is read again on each call.
					int index = ((int)(table.SelectedIndicies[0]));
					XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
					XPTable.Models.Row rw = new XPTable.Models.Row();
					tm = table.TableModel;
					rw = tm.Rows[index];
					// Cell 0 holds the uID text written when the row was built in
					// btnInvoice_Click.
					id = new Guid(rw.Cells[0].Text.ToString());
				}
				// Returns Guid.Empty when no row is selected. Callers use it as the "nothing
				// selected" marker.
				return id;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public XPTable.Models.Row GetSelectedRow()
		{
			try
			{
				// With no selection an empty Row is returned rather than null. The double-click
				// handler calls this only after a non-empty ID was found.
				XPTable.Models.Row row = new XPTable.Models.Row();
				if (table.SelectedIndicies.Length > 0)
				{
					int index = ((int)(table.SelectedIndicies[0]));
					XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
					tm = table.TableModel;
					// Returns the model's own Row object, so changes made to it affect the grid
					// row directly.
					row = tm.Rows[index];
				}
				return row;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		private void RecalculateSums()
		{
			try
			{
				// With an empty table the loop does not run and both totals stay 0, which is how
				// deleting the last row resets the summary.
				int iNetto = 0, iBrutto = 0;
				for (int i = 0; i < table.TableModel.Rows.Count; i++)
				{
					// Cells 3 and 4 hold FormatInteger output, so spaces are stripped before
					// parsing: "1 250 000" becomes 1250000. The totals cover invoice net and
					// gross, not the transfer amounts in cell 5.
					iNetto += int.Parse(table.TableModel.Rows[i].Cells[3].Text.Replace(" ", ""));
					iBrutto += int.Parse(table.TableModel.Rows[i].Cells[4].Text.Replace(" ", ""));
				}
				// The totals are written unformatted, for example 1250000, unlike the spaced
				// amounts in the grid cells.
				txtNettoSum.Text = iNetto.ToString();
				txtBruttoSum.Text = iBrutto.ToString();
			}
			catch ( Exception ex )
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion

		/// <summary>
		/// Builds the displayed document number as "&lt;current year&gt;/" + prefix + a five-digit
		/// sequence. SUGG and the other type each have their own counter and prefix. With a stored
		/// last number of 41 and prefix "P", the result is "&lt;year&gt;/P00042". The counter
		/// setting is only read here.
		/// </summary>
		private void GenerateTrNumber()
		{
			int num = 0;
			string prefix = string.Empty;
			// SUGG reads the proposal counter and prefix. Every other type, including null, reads
			// the ALLOW settings.
			if (m_TransferType == "SUGG")
			{
				// int.Parse throws if the setting is empty or not numeric, and the exception
				// surfaces in the Load handler's catch.
				num = int.Parse(Helpers.SQLOneValue("cValue", "Settings", "cName = 'TransferLastNumber'"));
				prefix = Helpers.SQLOneValue("cValue", "Settings", "cName = 'TransferSuggPrefix'");
			}
			else
			{
				num = int.Parse(Helpers.SQLOneValue("cValue", "Settings", "cName = 'TransferAllowLastNumber'"));
				prefix = Helpers.SQLOneValue("cValue", "Settings", "cName = 'TransferAllowPrefix'");
			}
			// The displayed number is one past the stored last number. The stored value is not
			// changed by this form.
			num = num + 1;
			string snum = num.ToString();
			// Left-pads to at least five digits, so 7 becomes "00007" while 123456 keeps all six
			// digits.
			for (int i = snum.Length; i < 5; i++) snum = "0" + snum;

            // Both branches build the same layout, year then slash, prefix and sequence; only the
            // settings read above differ. The year comes from today's local date.
            if (m_TransferType == "SUGG")
                txtTrNumber.Text = System.DateTime.Today.Year.ToString() + "/" + prefix + snum;
            else
                txtTrNumber.Text = System.DateTime.Today.Year.ToString() + "/" + prefix + snum;
		}
	}
}
