/*
 * Runs a modal dialog that builds one stock-in or stock-out document. The user picks a partner,
 * then picks products one at a time. Each product is priced in an entry row, either net to gross
 * or gross to net, and added with "+" to an in-memory item list. After every change the grid and
 * the two document sums are rebuilt from that list. A shared guard flag stops the quantity, net
 * and gross handlers from recomputing one another while code writes those fields. Preview, record
 * and save all validate the page, build the document data through the web service or the local
 * Invoice logic, and hand it to the report viewer; the form closes with OK only when the viewer
 * reports success.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CashFlow.BusinessLogic;

namespace CashFlow
{

	/// <summary>
	/// Edits one stock-in or stock-out document. The partner fields and the item list feed the
	/// totals. Print, preview and save become possible only when CheckInvoicePrint finds all of
	/// them filled. InvoiceType must be set before the form loads.
	/// </summary>
	public class frmStockInOutEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Load only recognises "RAKBE" and "RAKKI". Any other value leaves the title and the
		/// document number untouched.
		/// </summary>
		string m_InvoiceType = String.Empty;
		/// <summary>
		/// Context menu attached to the grid. Its first three entries route to the product picker,
		/// the double-click edit path and the delete path. The last two are hidden and have no
		/// click handler.
		/// </summary>
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnuNewItem;
		private System.Windows.Forms.MenuItem mnuModItem;
		private System.Windows.Forms.MenuItem mnuDelItem;
		private System.Windows.Forms.MenuItem menuItem25;
		private System.Windows.Forms.MenuItem menuItem24;
		/// <summary>
		/// Shows m_InvoiceItems and is never edited in place. FillDatagrid replaces both its column
		/// model and its table model on every refresh, so any grid setting made elsewhere is lost
		/// at the next refresh.
		/// </summary>
		private XPTable.Models.Table table;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnCancel;
		/// <summary>
		/// btnPrint, btnPrintPreview and btnSave all start disabled in InitializeComponent, and
		/// CheckInvoicePrint switches the three on and off together.
		/// </summary>
		private PinkieControls.ButtonXP btnPrint;
		private PinkieControls.ButtonXP btnSave;
		private PinkieControls.ButtonXP btnPrintPreview;
		/// <summary>
		/// Supplies per-item icon indexes into imageList1 for the owner-drawn menu items and paints
		/// them with visualStudioMenuPainter1.
		/// </summary>
		private ControlVault.MenuSuite.MenuEx menuEx1;
		private System.Windows.Forms.ImageList imageList1;
		private ControlVault.MenuSuite.VisualStudioMenuPainter visualStudioMenuPainter1;
		private System.Windows.Forms.GroupBox groupPartner;
		private CashFlow.Windows.Controls.McTextBox txtPartnerName;
		private System.Windows.Forms.Button btnPartner;
		/// <summary>
		/// Disabled and filled only by Load. Its text goes unchanged into CreateInvoiceData as the
		/// document number.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtInvoiceNumber;
		/// <summary>
		/// Disabled, so the user cannot change it. Its Value is passed to CreateInvoiceData between
		/// two DateTime.Now arguments.
		/// </summary>
		private System.Windows.Forms.DateTimePicker dtpCreation;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private CashFlow.Windows.Controls.McTextBox txtAddress;
		private CashFlow.Windows.Controls.McTextBox txtCity;
		/// <summary>
		/// Limited to four characters and to digits by its ValidCharSet.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtZipCode;
		private System.Windows.Forms.GroupBox groupItem;
		private System.Windows.Forms.LinkLabel lnkDeleteProduct;
		private System.Windows.Forms.Button btnAddInvoiceItem;
		/// <summary>
		/// Read-only line total written by both Calc methods. It is shown only and not stored in
		/// the item; the grid recomputes its own totals from the stored net and quantity.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtBruttoTotal;
		/// <summary>
		/// Typed text is parsed with ConvertToDouble wherever a quantity is needed, both in the
		/// Calc methods and when the item is built.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtProdQuantity;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.Label label12;
		private CashFlow.Windows.Controls.McTextBox txtProdName;
		private System.Windows.Forms.Button btnProduct;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label18;
		/// <summary>
		/// Read-only document gross sum, set by Load and by FillDatagrid and passed as text to
		/// CreateInvoiceData.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtBruttoSum;
		private CashFlow.Windows.Controls.McTextBox txtNettoSum;
		private CashFlow.Windows.Controls.McTextBox txtBrutto;
		/// <summary>
		/// Net unit price. It may hold the four price-group rows loaded by PopulatePriceCombo or
		/// plain typed text. The item's SaleNetto is always parsed from Text, never from the
		/// selected row's value.
		/// </summary>
		private CashFlow.Windows.Controls.TextComboBox cmbNetto;
		/// <summary>
		/// Hidden item with the Ctrl+S shortcut, placed in the form's context menu cmSave and wired
		/// to btnSave_Click.
		/// </summary>
		private System.Windows.Forms.MenuItem miSave;
		private System.Windows.Forms.ContextMenu cmSave;
		/// <summary>
		/// Created first in InitializeComponent and passed to menuEx1, imageList1 and the menu
		/// painter, so disposing it in Dispose releases all three.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Guard flag that is raised while code writes into the quantity and price fields. cmbNetto
		/// writes txtBrutto and txtBrutto writes cmbNetto, so without it each TextChanged would
		/// recompute the other and feed back.
		/// </summary>
		private bool m_updating = false;

		/// <summary>
		/// Activated fires again every time a picker dialog closes and focus returns. This flag
		/// makes the automatic partner and product pickers run only on the first activation.
		/// </summary>
		bool m_FirstActivation = true;

		/// <summary>
		/// Handed to the product picker as its starting selection. Unlike m_ProductID,
		/// ClearProductInput never resets it, so it survives from item to item.
		/// </summary>
		Guid m_LastProductID = Guid.Empty;
		/// <summary>
		/// Set only in btnPartner_Click, and only when the picker returns an ID. Typing into the
		/// partner fields leaves it unchanged. It is passed to CreateInvoiceData and decides in
		/// TryToClose whether to ask before closing.
		/// </summary>
		Guid m_PartnerID = Guid.Empty;
		/// <summary>
		/// Product in the item entry row. Guid.Empty means the row is empty, and CalcItemNettoPrice
		/// then disables the add button.
		/// </summary>
		Guid m_ProductID = Guid.Empty;

		/// <summary>
		/// These four are cached from the product row in btnProduct_Click and copied into the next
		/// item built by AddToInvoiceItemList.
		/// </summary>
		string m_quantityunit = String.Empty;
		/// <summary>
		/// Copied into each new item. The entry-row and grid calculations call ProductVat instead
		/// of reading this value.
		/// </summary>
		double m_vat = 0;
		/// <summary>
		/// m_ksh and m_barcode keep the product row's text as read, and ReadInvoiceItem restores
		/// them from an item being edited.
		/// </summary>
		string m_ksh = String.Empty;
		string m_barcode = String.Empty;

		/// <summary>
		/// Holds InvoiceProductItem entries. AddToInvoiceItemList replaces rather than appends when
		/// a ProductID is already present.
		/// </summary>
		ArrayList m_InvoiceItems = new ArrayList();

		/// <summary>
		/// Only builds the controls. InvoiceType is applied later in Load, so it may be set after
		/// construction as long as that happens before the form is shown.
		/// </summary>
		public frmStockInOutEdit()
		{
			InitializeComponent();
		}
		/// <summary>
		/// When disposing is true, releases the designer container and its components before the
		/// base form disposes its controls.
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
		/// Designer-built layout that also wires every event handler, so renaming a handler needs
		/// the matching += here as well.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmStockInOutEdit));
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnuNewItem = new System.Windows.Forms.MenuItem();
			this.mnuModItem = new System.Windows.Forms.MenuItem();
			this.mnuDelItem = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.menuItem24 = new System.Windows.Forms.MenuItem();
			this.table = new XPTable.Models.Table();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSave = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.btnPrint = new PinkieControls.ButtonXP();
			this.btnPrintPreview = new PinkieControls.ButtonXP();
			this.menuEx1 = new ControlVault.MenuSuite.MenuEx(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.visualStudioMenuPainter1 = new ControlVault.MenuSuite.VisualStudioMenuPainter(this.components);
			this.miSave = new System.Windows.Forms.MenuItem();
			this.groupPartner = new System.Windows.Forms.GroupBox();
			this.label19 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.txtBruttoSum = new CashFlow.Windows.Controls.McTextBox();
			this.txtNettoSum = new CashFlow.Windows.Controls.McTextBox();
			this.txtPartnerName = new CashFlow.Windows.Controls.McTextBox();
			this.btnPartner = new System.Windows.Forms.Button();
			this.txtInvoiceNumber = new CashFlow.Windows.Controls.McTextBox();
			this.dtpCreation = new System.Windows.Forms.DateTimePicker();
			this.label9 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtAddress = new CashFlow.Windows.Controls.McTextBox();
			this.txtCity = new CashFlow.Windows.Controls.McTextBox();
			this.txtZipCode = new CashFlow.Windows.Controls.McTextBox();
			this.groupItem = new System.Windows.Forms.GroupBox();
			this.txtBrutto = new CashFlow.Windows.Controls.McTextBox();
			this.lnkDeleteProduct = new System.Windows.Forms.LinkLabel();
			this.btnAddInvoiceItem = new System.Windows.Forms.Button();
			this.txtBruttoTotal = new CashFlow.Windows.Controls.McTextBox();
			this.cmbNetto = new CashFlow.Windows.Controls.TextComboBox();
			this.txtProdQuantity = new CashFlow.Windows.Controls.McTextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.txtProdName = new CashFlow.Windows.Controls.McTextBox();
			this.btnProduct = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.cmSave = new System.Windows.Forms.ContextMenu();
			((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
			this.panel1.SuspendLayout();
			this.groupPartner.SuspendLayout();
			this.groupItem.SuspendLayout();
			this.SuspendLayout();
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuNewItem,
            this.mnuModItem,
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
			// mnuModItem
			// 
			this.menuEx1.SetImageIndex(this.mnuModItem, 2);
			this.mnuModItem.Index = 1;
			this.mnuModItem.OwnerDraw = true;
			this.mnuModItem.Text = "Kijelölt tétel módosítása";
			this.mnuModItem.Click += new System.EventHandler(this.mnuModItem_Click);
			// 
			// mnuDelItem
			// 
			this.menuEx1.SetImageIndex(this.mnuDelItem, 3);
			this.mnuDelItem.Index = 2;
			this.mnuDelItem.OwnerDraw = true;
			this.mnuDelItem.Text = "Kijelölt tétel törlése";
			this.mnuDelItem.Click += new System.EventHandler(this.mnuDelItem_Click);
			// 
			// menuItem25
			// 
			this.menuEx1.SetImageIndex(this.menuItem25, -1);
			this.menuItem25.Index = 3;
			this.menuItem25.OwnerDraw = true;
			this.menuItem25.Text = "-";
			this.menuItem25.Visible = false;
			// 
			// menuItem24
			// 
			this.menuEx1.SetImageIndex(this.menuItem24, 1);
			this.menuItem24.Index = 4;
			this.menuItem24.OwnerDraw = true;
			this.menuItem24.Text = "Kimentés Excelben";
			this.menuItem24.Visible = false;
			// 
			// table
			// 
			this.table.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(255)));
			this.table.ContextMenu = this.contextMenu1;
			this.table.ForeColor = System.Drawing.Color.FromArgb(((byte)(14)), ((byte)(66)), ((byte)(121)));
			this.table.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.table.Location = new System.Drawing.Point(12, 133);
			this.table.Name = "table";
			this.table.NoItemsText = "Üres lista";
			this.table.Size = new System.Drawing.Size(684, 152);
			this.table.TabIndex = 1;
			this.table.DoubleClick += new System.EventHandler(this.table_DoubleClick);
			// 
			// groupBox4
			// 
			this.groupBox4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox4.Location = new System.Drawing.Point(0, 369);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(706, 4);
			this.groupBox4.TabIndex = 3;
			this.groupBox4.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnSave);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnPrint);
			this.panel1.Controls.Add(this.btnPrintPreview);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 373);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(706, 56);
			this.panel1.TabIndex = 4;
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			this.btnSave.DefaultScheme = true;
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSave.Enabled = false;
			this.btnSave.Hint = "";
			this.btnSave.Location = new System.Drawing.Point(232, 16);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(100, 24);
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "Rögzít és nyomtat";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(616, 16);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(88, 24);
			this.btnCancel.TabIndex = 2;
			this.btnCancel.Text = "Mégse";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			this.btnPrint.DefaultScheme = true;
			this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnPrint.Enabled = false;
			this.btnPrint.Hint = "";
			this.btnPrint.Location = new System.Drawing.Point(16, 16);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(88, 24);
			this.btnPrint.TabIndex = 0;
			this.btnPrint.Text = "Rögzítés";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnPrintPreview
			// 
			this.btnPrintPreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			this.btnPrintPreview.DefaultScheme = true;
			this.btnPrintPreview.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnPrintPreview.Enabled = false;
			this.btnPrintPreview.Hint = "";
			this.btnPrintPreview.Location = new System.Drawing.Point(120, 16);
			this.btnPrintPreview.Name = "btnPrintPreview";
			this.btnPrintPreview.Size = new System.Drawing.Size(96, 24);
			this.btnPrintPreview.TabIndex = 1;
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
			// groupPartner
			// 
			this.groupPartner.Controls.Add(this.label19);
			this.groupPartner.Controls.Add(this.label18);
			this.groupPartner.Controls.Add(this.txtBruttoSum);
			this.groupPartner.Controls.Add(this.txtNettoSum);
			this.groupPartner.Controls.Add(this.txtPartnerName);
			this.groupPartner.Controls.Add(this.btnPartner);
			this.groupPartner.Controls.Add(this.txtInvoiceNumber);
			this.groupPartner.Controls.Add(this.dtpCreation);
			this.groupPartner.Controls.Add(this.label9);
			this.groupPartner.Controls.Add(this.label7);
			this.groupPartner.Controls.Add(this.label4);
			this.groupPartner.Controls.Add(this.label3);
			this.groupPartner.Controls.Add(this.label2);
			this.groupPartner.Controls.Add(this.label1);
			this.groupPartner.Controls.Add(this.txtAddress);
			this.groupPartner.Controls.Add(this.txtCity);
			this.groupPartner.Controls.Add(this.txtZipCode);
			this.groupPartner.Location = new System.Drawing.Point(12, 3);
			this.groupPartner.Name = "groupPartner";
			this.groupPartner.Size = new System.Drawing.Size(684, 115);
			this.groupPartner.TabIndex = 0;
			this.groupPartner.TabStop = false;
			this.groupPartner.Text = "Ügyfél adatai";
			this.groupPartner.Enter += new System.EventHandler(this.groupPartner_Enter);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(344, 81);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(88, 16);
			this.label19.TabIndex = 14;
			this.label19.Text = "Bruttó összesen";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(146, 81);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(72, 16);
			this.label18.TabIndex = 12;
			this.label18.Text = "Nettó összes";
			// 
			// txtBruttoSum
			// 
			this.txtBruttoSum.AllowNull = true;
			this.txtBruttoSum.AutoSize = false;
			this.txtBruttoSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBruttoSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtBruttoSum.InvalidCharSet = "";
			this.txtBruttoSum.Location = new System.Drawing.Point(440, 81);
			this.txtBruttoSum.Name = "txtBruttoSum";
			this.txtBruttoSum.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtBruttoSum.ReadOnly = true;
			this.txtBruttoSum.Size = new System.Drawing.Size(104, 20);
			this.txtBruttoSum.TabIndex = 15;
			this.txtBruttoSum.TabStop = false;
			this.txtBruttoSum.Text = "";
			this.txtBruttoSum.Validation = CashFlow.Windows.Controls.ValidationType.Decimal;
			this.txtBruttoSum.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtBruttoSum.ValidationMask = "";
			this.txtBruttoSum.ValidCharSet = ",0123456789";
			// 
			// txtNettoSum
			// 
			this.txtNettoSum.AllowNull = true;
			this.txtNettoSum.AutoSize = false;
			this.txtNettoSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtNettoSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtNettoSum.InvalidCharSet = "";
			this.txtNettoSum.Location = new System.Drawing.Point(226, 81);
			this.txtNettoSum.Name = "txtNettoSum";
			this.txtNettoSum.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtNettoSum.ReadOnly = true;
			this.txtNettoSum.Size = new System.Drawing.Size(104, 20);
			this.txtNettoSum.TabIndex = 13;
			this.txtNettoSum.TabStop = false;
			this.txtNettoSum.Text = "";
			this.txtNettoSum.Validation = CashFlow.Windows.Controls.ValidationType.Decimal;
			this.txtNettoSum.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtNettoSum.ValidationMask = "";
			this.txtNettoSum.ValidCharSet = ",0123456789";
			// 
			// txtPartnerName
			// 
			this.txtPartnerName.AllowNull = true;
			this.txtPartnerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPartnerName.InvalidCharSet = "";
			this.txtPartnerName.Location = new System.Drawing.Point(16, 38);
			this.txtPartnerName.Name = "txtPartnerName";
			this.txtPartnerName.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtPartnerName.Size = new System.Drawing.Size(188, 20);
			this.txtPartnerName.TabIndex = 4;
			this.txtPartnerName.Text = "";
			this.txtPartnerName.TextChanged += new System.EventHandler(this.txtPartnerName_TextChanged);
			this.txtPartnerName.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtPartnerName.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtPartnerName.ValidationMask = "";
			this.txtPartnerName.ValidCharSet = "";
			// 
			// btnPartner
			// 
			this.btnPartner.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnPartner.Location = new System.Drawing.Point(210, 38);
			this.btnPartner.Name = "btnPartner";
			this.btnPartner.Size = new System.Drawing.Size(32, 20);
			this.btnPartner.TabIndex = 5;
			this.btnPartner.Text = "...";
			this.btnPartner.Click += new System.EventHandler(this.btnPartner_Click);
			// 
			// txtInvoiceNumber
			// 
			this.txtInvoiceNumber.AllowNull = false;
			this.txtInvoiceNumber.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.txtInvoiceNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtInvoiceNumber.Enabled = false;
			this.txtInvoiceNumber.InvalidCharSet = "";
			this.txtInvoiceNumber.Location = new System.Drawing.Point(564, 82);
			this.txtInvoiceNumber.Name = "txtInvoiceNumber";
			this.txtInvoiceNumber.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtInvoiceNumber.Size = new System.Drawing.Size(104, 20);
			this.txtInvoiceNumber.TabIndex = 16;
			this.txtInvoiceNumber.TabStop = false;
			this.txtInvoiceNumber.Text = "";
			this.txtInvoiceNumber.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtInvoiceNumber.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtInvoiceNumber.ValidationMask = "";
			this.txtInvoiceNumber.ValidCharSet = "";
			// 
			// dtpCreation
			// 
			this.dtpCreation.Enabled = false;
			this.dtpCreation.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpCreation.Location = new System.Drawing.Point(16, 80);
			this.dtpCreation.Name = "dtpCreation";
			this.dtpCreation.Size = new System.Drawing.Size(96, 20);
			this.dtpCreation.TabIndex = 11;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(564, 66);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(88, 16);
			this.label9.TabIndex = 10;
			this.label9.Text = "Bizonylat száma";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 64);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 16);
			this.label7.TabIndex = 9;
			this.label7.Text = "Kelte :";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(415, 17);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "Utca, házszám";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(310, 17);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.TabIndex = 2;
			this.label3.Text = "Város";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(256, 17);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 1;
			this.label2.Text = "Ir.szám";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Név :";
			// 
			// txtAddress
			// 
			this.txtAddress.AllowNull = true;
			this.txtAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAddress.InvalidCharSet = "";
			this.txtAddress.Location = new System.Drawing.Point(415, 38);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtAddress.Size = new System.Drawing.Size(256, 20);
			this.txtAddress.TabIndex = 8;
			this.txtAddress.Text = "";
			this.txtAddress.TextChanged += new System.EventHandler(this.txtAddress_TextChanged);
			this.txtAddress.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtAddress.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtAddress.ValidationMask = "";
			this.txtAddress.ValidCharSet = "";
			// 
			// txtCity
			// 
			this.txtCity.AllowNull = true;
			this.txtCity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCity.InvalidCharSet = "";
			this.txtCity.Location = new System.Drawing.Point(304, 38);
			this.txtCity.Name = "txtCity";
			this.txtCity.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtCity.TabIndex = 7;
			this.txtCity.Text = "";
			this.txtCity.TextChanged += new System.EventHandler(this.txtCity_TextChanged);
			this.txtCity.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtCity.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtCity.ValidationMask = "";
			this.txtCity.ValidCharSet = "";
			// 
			// txtZipCode
			// 
			this.txtZipCode.AllowNull = true;
			this.txtZipCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtZipCode.InvalidCharSet = "";
			this.txtZipCode.Location = new System.Drawing.Point(256, 38);
			this.txtZipCode.MaxLength = 4;
			this.txtZipCode.Name = "txtZipCode";
			this.txtZipCode.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtZipCode.Size = new System.Drawing.Size(40, 20);
			this.txtZipCode.TabIndex = 6;
			this.txtZipCode.Text = "";
			this.txtZipCode.TextChanged += new System.EventHandler(this.txtZipCode_TextChanged);
			this.txtZipCode.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtZipCode.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtZipCode.ValidationMask = "";
			this.txtZipCode.ValidCharSet = "0123456789";
			// 
			// groupItem
			// 
			this.groupItem.Controls.Add(this.txtBrutto);
			this.groupItem.Controls.Add(this.lnkDeleteProduct);
			this.groupItem.Controls.Add(this.btnAddInvoiceItem);
			this.groupItem.Controls.Add(this.txtBruttoTotal);
			this.groupItem.Controls.Add(this.cmbNetto);
			this.groupItem.Controls.Add(this.txtProdQuantity);
			this.groupItem.Controls.Add(this.label15);
			this.groupItem.Controls.Add(this.label14);
			this.groupItem.Controls.Add(this.label13);
			this.groupItem.Controls.Add(this.label12);
			this.groupItem.Controls.Add(this.txtProdName);
			this.groupItem.Controls.Add(this.btnProduct);
			this.groupItem.Controls.Add(this.label11);
			this.groupItem.Location = new System.Drawing.Point(12, 290);
			this.groupItem.Name = "groupItem";
			this.groupItem.Size = new System.Drawing.Size(684, 72);
			this.groupItem.TabIndex = 2;
			this.groupItem.TabStop = false;
			// 
			// txtBrutto
			// 
			this.txtBrutto.AllowNull = true;
			this.txtBrutto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBrutto.InvalidCharSet = "";
			this.txtBrutto.Location = new System.Drawing.Point(464, 32);
			this.txtBrutto.MaxLength = 8;
			this.txtBrutto.Name = "txtBrutto";
			this.txtBrutto.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtBrutto.Size = new System.Drawing.Size(80, 20);
			this.txtBrutto.TabIndex = 10;
			this.txtBrutto.Text = "";
			this.txtBrutto.TextChanged += new System.EventHandler(this.txtBrutto_TextChanged);
			this.txtBrutto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBrutto_KeyPress);
			this.txtBrutto.Validation = CashFlow.Windows.Controls.ValidationType.Numeric;
			this.txtBrutto.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtBrutto.ValidationMask = "";
			this.txtBrutto.ValidCharSet = ",-0123456789";
			// 
			// lnkDeleteProduct
			// 
			this.lnkDeleteProduct.Location = new System.Drawing.Point(184, 16);
			this.lnkDeleteProduct.Name = "lnkDeleteProduct";
			this.lnkDeleteProduct.Size = new System.Drawing.Size(72, 16);
			this.lnkDeleteProduct.TabIndex = 1;
			this.lnkDeleteProduct.TabStop = true;
			this.lnkDeleteProduct.Text = "Tétel törlése";
			this.lnkDeleteProduct.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.lnkDeleteProduct.Visible = false;
			// 
			// btnAddInvoiceItem
			// 
			this.btnAddInvoiceItem.Enabled = false;
			this.btnAddInvoiceItem.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnAddInvoiceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.btnAddInvoiceItem.Location = new System.Drawing.Point(648, 15);
			this.btnAddInvoiceItem.Name = "btnAddInvoiceItem";
			this.btnAddInvoiceItem.Size = new System.Drawing.Size(24, 48);
			this.btnAddInvoiceItem.TabIndex = 12;
			this.btnAddInvoiceItem.Text = "+";
			this.btnAddInvoiceItem.Click += new System.EventHandler(this.btnAddInvoiceItem_Click);
			// 
			// txtBruttoTotal
			// 
			this.txtBruttoTotal.AllowNull = true;
			this.txtBruttoTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBruttoTotal.InvalidCharSet = "";
			this.txtBruttoTotal.Location = new System.Drawing.Point(552, 32);
			this.txtBruttoTotal.Name = "txtBruttoTotal";
			this.txtBruttoTotal.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtBruttoTotal.ReadOnly = true;
			this.txtBruttoTotal.Size = new System.Drawing.Size(88, 20);
			this.txtBruttoTotal.TabIndex = 11;
			this.txtBruttoTotal.TabStop = false;
			this.txtBruttoTotal.Text = "";
			this.txtBruttoTotal.Validation = CashFlow.Windows.Controls.ValidationType.Numeric;
			this.txtBruttoTotal.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtBruttoTotal.ValidationMask = "";
			this.txtBruttoTotal.ValidCharSet = "0123456789";
			// 
			// cmbNetto
			// 
			this.cmbNetto.AllowNull = true;
			this.cmbNetto.BreakSort = false;
			this.cmbNetto.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbNetto.Location = new System.Drawing.Point(378, 32);
			this.cmbNetto.Name = "cmbNetto";
			this.cmbNetto.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbNetto.Size = new System.Drawing.Size(80, 21);
			this.cmbNetto.TabIndex = 9;
			this.cmbNetto.ToolBarUse = false;
			this.cmbNetto.ValidationErrorMessage = "Érvénytelen karakter!";
			this.cmbNetto.SelectedIndexChanged += new System.EventHandler(this.cmbNetto_SelectedIndexChanged);
			this.cmbNetto.TextChanged += new System.EventHandler(this.cmbNetto_TextChanged);
			this.cmbNetto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbNetto_KeyPress);
			// 
			// txtProdQuantity
			// 
			this.txtProdQuantity.AllowNull = true;
			this.txtProdQuantity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtProdQuantity.InvalidCharSet = "";
			this.txtProdQuantity.Location = new System.Drawing.Point(304, 32);
			this.txtProdQuantity.MaxLength = 8;
			this.txtProdQuantity.Name = "txtProdQuantity";
			this.txtProdQuantity.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtProdQuantity.Size = new System.Drawing.Size(64, 20);
			this.txtProdQuantity.TabIndex = 8;
			this.txtProdQuantity.Text = "";
			this.txtProdQuantity.TextChanged += new System.EventHandler(this.txtProdQuantity_TextChanged);
			this.txtProdQuantity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProdQuantity_KeyPress);
			this.txtProdQuantity.Validation = CashFlow.Windows.Controls.ValidationType.Numeric;
			this.txtProdQuantity.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtProdQuantity.ValidationMask = "";
			this.txtProdQuantity.ValidCharSet = ",-0123456789";
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(552, 16);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(80, 16);
			this.label15.TabIndex = 5;
			this.label15.Text = "Összesen";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(464, 16);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(80, 16);
			this.label14.TabIndex = 4;
			this.label14.Text = "Bruttó ár";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(378, 16);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(64, 16);
			this.label13.TabIndex = 3;
			this.label13.Text = "Nettó ár";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(304, 16);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(64, 16);
			this.label12.TabIndex = 2;
			this.label12.Text = "Mennyiség";
			// 
			// txtProdName
			// 
			this.txtProdName.AllowNull = true;
			this.txtProdName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtProdName.InvalidCharSet = "";
			this.txtProdName.Location = new System.Drawing.Point(14, 32);
			this.txtProdName.Name = "txtProdName";
			this.txtProdName.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtProdName.Size = new System.Drawing.Size(242, 20);
			this.txtProdName.TabIndex = 6;
			this.txtProdName.Text = "";
			this.txtProdName.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtProdName.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtProdName.ValidationMask = "";
			this.txtProdName.ValidCharSet = "";
			// 
			// btnProduct
			// 
			this.btnProduct.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnProduct.Location = new System.Drawing.Point(264, 32);
			this.btnProduct.Name = "btnProduct";
			this.btnProduct.Size = new System.Drawing.Size(32, 20);
			this.btnProduct.TabIndex = 7;
			this.btnProduct.Text = "...";
			this.btnProduct.Click += new System.EventHandler(this.btnProduct_Click);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(14, 16);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(120, 16);
			this.label11.TabIndex = 0;
			this.label11.Text = "Cikk megnevezése :";
			// 
			// cmSave
			// 
			this.cmSave.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.miSave});
			// 
			// frmStockInOutEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(706, 429);
			this.ContextMenu = this.cmSave;
			this.ControlBox = false;
			this.Controls.Add(this.groupPartner);
			this.Controls.Add(this.groupItem);
			this.Controls.Add(this.table);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmStockInOutEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Raktár ki/be";
			this.Load += new System.EventHandler(this.frmStockInOutEdit_Load);
			this.Activated += new System.EventHandler(this.frmStockInOutEdit_Activated);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.panel1.ResumeLayout(false);
			this.groupPartner.ResumeLayout(false);
			this.groupItem.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region "SetupSupplierInterface"

		/// <summary>
		/// Wired to groupPartner.Enter but has an empty body, so entering the partner group does
		/// nothing.
		/// </summary>
		private void groupPartner_Enter(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// TryToClose asks for confirmation and keeps the form open if the user answers No.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The boolean result is ignored. When the user answers No, TryToClose does not
				// call Close, so the form simply stays open.
				TryToClose();
			}
			catch (Exception ex)
			{
				// Setting DialogResult to None keeps a modal form from closing because of the
				// error. Every handler's catch in this form uses the same pair of lines.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// The next document number comes from the web service when IsSlave is true, otherwise from
		/// the local Invoice logic.
		/// </summary>
		private void frmStockInOutEdit_Load(object sender, System.EventArgs e)
		{
			try
			{
				Helpers.SetShortDateFormat(dtpCreation);
				// Created up front, although only the two non-slave branches use it.
				Invoice InvoiceBL = new Invoice();

				// Two independent checks. m_InvoiceType holds a single value, so at most one
				// branch runs.
				if (m_InvoiceType == "RAKBE")
				{
					this.Text = "Raktári bevétel";
					if (CashFlow.BusinessLogic.Helpers.IsSlave()) 
						txtInvoiceNumber.Text = CashFlow.BusinessLogic.Helpers.webSrv.GetNextStockInNumber(); 
					else 
						txtInvoiceNumber.Text = InvoiceBL.GetNextStockInNumber();
				}
				
				if (m_InvoiceType == "RAKKI")
				{
					this.Text = "Raktári kiadás";
					if (CashFlow.BusinessLogic.Helpers.IsSlave()) 
						txtInvoiceNumber.Text = CashFlow.BusinessLogic.Helpers.webSrv.GetNextStockOutNumber(); 
					else 
						txtInvoiceNumber.Text = InvoiceBL.GetNextStockOutNumber();
				}
			
				// Sums start as "0" so they are never blank before the first item is added.
				txtNettoSum.Text = "0";
				txtBruttoSum.Text = "0";
	
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}


		#region "PartnerSelection"

		private void btnPartner_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The dataset read here is used only when the picker returns a non-empty ID.
				Partner PartnerBL = new Partner();
				DataSet dsPartner = new DataSet();

				frmPartnerSelect frmClient = new frmPartnerSelect();

				// SelectMode is set before ShowDialog, and the result is read from SelectedItemID
				// once the dialog returns. Guid.Empty is treated as no selection, which leaves the
				// partner fields and m_PartnerID as they were.
				frmClient.SelectMode = true;
				frmClient.ShowDialog();
				Guid selectedPartnerID = frmClient.SelectedItemID;

				if (selectedPartnerID != Guid.Empty)
				{
					m_PartnerID = selectedPartnerID;
					bool IsSlave = CashFlow.BusinessLogic.Helpers.IsSlave();

					// Partner details are read through the local Partner logic on both the slave
					// and the non-slave path.
					dsPartner = PartnerBL.SelectByID(m_PartnerID);

					if (dsPartner.Tables.Count > 0 && dsPartner.Tables[0].Rows.Count > 0)
					{
						DataRow dr = dsPartner.Tables[0].Rows[0];

						// Each of these four writes raises TextChanged, and each TextChanged
						// handler runs CheckInvoicePrint again. The explicit call after this block
						// covers the case where no text changed.
						txtPartnerName.Text = dr["cName"].ToString();
						txtZipCode.Text = dr["cZip"].ToString();
						txtCity.Text = dr["cCity"].ToString();
						txtAddress.Text = dr["cAddress"].ToString();
					}
				}
				// Runs even when the picker returned nothing, so the buttons follow whatever the
				// partner fields currently hold.
				this.CheckInvoicePrint();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		#endregion

		/// <summary>
		/// Loads the product's four sale net prices into cmbNetto, one row per price group 1 to 4.
		/// Only stock-out uses this list.
		/// </summary>
		private void PopulatePriceCombo()
		{
			try
			{
				Product ProductBL = new Product();
				DataSet dsProduct = new DataSet();

				// With no product chosen the combo is left untouched and nothing is read.
				if (m_ProductID != Guid.Empty)
				{
					dsProduct = ProductBL.SelectByID(m_ProductID);
					if (dsProduct.Tables.Count > 0 && dsProduct.Tables[0].Rows.Count > 0)
					{
						DataRow dr = dsProduct.Tables[0].Rows[0];
						double dPrice1 = 0;
						double dPrice2 = 0;
						double dPrice3 = 0;
						double dPrice4 = 0;

						// Overwrites the product name in the same code-name format that
						// btnProduct_Click writes, so both callers end up with the same entry
						// text.
						txtProdName.Text = String.Format("{0}-{1}", dr["cProductCode"].ToString(), dr["cName"].ToString());

						// Each price is parsed from the column's string form and written back with
						// double.ToString, so the combo texts follow the current culture's number
						// format.
						dPrice1 = Helpers.ConvertToDouble(dr["nSalePriceNetto1"].ToString());
						dPrice2 = Helpers.ConvertToDouble(dr["nSalePriceNetto2"].ToString());
						dPrice3 = Helpers.ConvertToDouble(dr["nSalePriceNetto3"].ToString());
						dPrice4 = Helpers.ConvertToDouble(dr["nSalePriceNetto4"].ToString());

						DataTable dt = new DataTable();
						DataRow dr1 = null;

						// The table is built in memory with two untyped columns and one row per
						// price group, added in the order 1 to 4.
						dt.Columns.Add("nPriceGroup");
						dt.Columns.Add("cSaleNetto");

						dr1 = dt.NewRow();
						dr1["nPriceGroup"] = "1";
						dr1["cSaleNetto"] = dPrice1.ToString();
						dt.Rows.Add(dr1);

						dr1 = dt.NewRow();
						dr1["nPriceGroup"] = "2";
						dr1["cSaleNetto"] = dPrice2.ToString();
						dt.Rows.Add(dr1);

						dr1 = dt.NewRow();
						dr1["nPriceGroup"] = "3";
						dr1["cSaleNetto"] = dPrice3.ToString();
						dt.Rows.Add(dr1);

						dr1 = dt.NewRow();
						dr1["nPriceGroup"] = "4";
						dr1["cSaleNetto"] = dPrice4.ToString();
						dt.Rows.Add(dr1);

						cmbNetto.BreakSort = true;
						cmbNetto.LoadListItem(dt, "nPriceGroup", "cSaleNetto", false);

					}
				}
			}
			catch (Exception ex)
			{
				// Rethrown so that the calling handler's catch reports the error. Every helper
				// method below follows the same pattern and leaves reporting to the event handler
				// that called it.
				throw ex;
			}
		}

		#endregion

		#region "ItemSelection"

		private void btnProduct_Click(object sender, System.EventArgs e)
		{
            // Raised for the whole fill-in so the quantity and price handlers do not fire on
            // half-set fields. CalcItemNettoPrice is then called once at the end.
            m_updating = true;
            try
            {
                Product ProductBL = new Product();
                DataSet dsProduct = new DataSet();

                frmProductSelect frmProduct = new frmProductSelect();

                frmProduct.SelectMode = true;
                frmProduct.LastSelectedItemId = m_LastProductID;

                frmProduct.ShowDialog();
                Guid selectedProductID = frmProduct.SelectedItemID;

                // A dismissed picker leaves m_ProductID, m_LastProductID and the entry row exactly
                // as they were.
                if (selectedProductID != Guid.Empty)
                {
                    m_ProductID = selectedProductID;
                    m_LastProductID = m_ProductID;

                    dsProduct = ProductBL.SelectByID(m_ProductID);
                    if (dsProduct.Tables.Count > 0 && dsProduct.Tables[0].Rows.Count > 0)
                    {
                        DataRow dr = dsProduct.Tables[0].Rows[0];
                        double dPrice = 0;

                        m_quantityunit = dr["cQuantitativeUnit"].ToString();
                        m_vat = Helpers.ConvertToDouble(dr["nVat"].ToString());
                        m_ksh = dr["cVtszSzj"].ToString();
                        m_barcode = dr["cBarCode"].ToString();


                        // Quantity defaults to 1, so the line total starts equal to the unit gross
                        // price.
                        txtProdQuantity.Text = "1";
                        txtProdName.Text = String.Format("{0}-{1}", dr["cProductCode"].ToString(), dr["cName"].ToString());

                        // Stock-in prices from the buy net price. Stock-out prices from the sale
                        // price list.
                        if (m_InvoiceType == "RAKBE")
                        {
                            // No price-group list is loaded for stock-in, so in this mode the
                            // combo only ever carries the buy net price as text.
                            dPrice = Helpers.ConvertToDouble(dr["nBuyPriceNetto"].ToString());
                            cmbNetto.Text = dPrice.ToString();

                        }
                        else
                            if (m_InvoiceType == "RAKKI")
                        {

                            this.PopulatePriceCombo();
                            // The entry at index 1 supplies the default net price, and its
                            // ToString is parsed, so the result depends on how LoadListItem fills
                            // Items. With fewer than two entries the net text stays as it was.
                            if (cmbNetto.Items.Count > 1)
                            {
                                dPrice = Helpers.ConvertToDouble(cmbNetto.Items[1].ToString());
                                cmbNetto.Text = dPrice.ToString();
                            }
                        }

                        // With quantity 1 and a net of 1000 at 27 % VAT, this call leaves a gross
                        // of 1270 and a line total of 1270.
                        this.CalcItemNettoPrice();

                        txtProdQuantity.Focus();
                        // Selects the default "1" so the first keystroke replaces it.
                        txtProdQuantity.Select(0, 1);
                    }
                }

            }
            catch (Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
            finally
            {
                // Cleared in finally, so an exception from the picker or the data layer cannot
                // leave all the price handlers blocked.
                m_updating = false;
            }
		}

		/// <summary>
		/// Computes net to gross for the entry row. Example: net 1000 with 27 % VAT gives a factor
		/// of 1.27 and a gross of 1270; quantity 3 gives a total of 3810. An empty cmbNetto leaves
		/// the gross fields as they were.
		/// </summary>
		private void CalcItemNettoPrice()
		{
			try
			{
				// ProductVat is called on every recalculation, which means on each keystroke in
				// the quantity or net price field.
				Product ProductBL = new Product();
				double dNettoPrice = 0;
				double dBruttoPrice = 0;
				double dDiscount = 0;
				double dTaxAmount = 0;
				if (m_ProductID == Guid.Empty)
				{
					btnAddInvoiceItem.Enabled = false;
					return;
				}

				// The add button is enabled as soon as a product is chosen, even before a price is
				// entered.
				btnAddInvoiceItem.Enabled = true;

				if (cmbNetto.Text.Length > 0)
				{
					// VAT is read fresh from the product, not taken from m_vat.
					dTaxAmount = 1 + (ProductBL.ProductVat(m_ProductID) / 100d);
					lnkDeleteProduct.Visible = true;

					dNettoPrice = Helpers.ConvertToDouble(cmbNetto.Text);
					// The discount is fixed at 0, so the factor (1 - dDiscount) is always 1 here.
					dDiscount = 0;
					dBruttoPrice = dNettoPrice * dTaxAmount * (1 - dDiscount);
					// The line total multiplies the unrounded gross by the quantity, so it can
					// differ from the displayed gross times the quantity. A net of 333.33 at 27 %
					// gives a gross of 423.3291, and quantity 3 gives 1269.9873; each value is
					// passed to Helpers.Round separately.
					txtBrutto.Text = CashFlow.BusinessLogic.Helpers.Round(dBruttoPrice).ToString();
					txtBruttoTotal.Text = CashFlow.BusinessLogic.Helpers.Round(dBruttoPrice * Helpers.ConvertToDouble(txtProdQuantity.Text)).ToString();


				}

			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Computes gross to net for the entry row. Example: gross 1270 with 27 % VAT gives 1270 /
		/// 1.27 = 1000 net. The line total uses the typed gross times the quantity.
		/// </summary>
		private void CalcItemBruttoPrice()
		{
			try
			{
				Product ProductBL = new Product();
				double dNettoPrice = 0;
				double dBruttoPrice = 0;
				double dDiscount = 0;
				double dTaxAmount = 0;
				if (m_ProductID == Guid.Empty)
				{
					btnAddInvoiceItem.Enabled = false;
					return;
				}

				btnAddInvoiceItem.Enabled = true;

				if (txtBrutto.Text.Length > 0)
				{
					dTaxAmount = 1 + (ProductBL.ProductVat(m_ProductID) / 100d);
					lnkDeleteProduct.Visible = true;

					dBruttoPrice = Helpers.ConvertToDouble(txtBrutto.Text);
					dDiscount = 0;

					if (dTaxAmount == 0)
						dNettoPrice = 0;
					else
						dNettoPrice = (dBruttoPrice / dTaxAmount) / (1 - dDiscount);

					// The price-group list is detached so the computed net can stand as free text.
					// The list comes back only when a product is picked again.
					if (cmbNetto.DataSource != null)
						cmbNetto.DataSource = null;

					// FormatDouble is called with 0, and its result becomes the new net text.
					// Because the flag is raised, this write does not trigger CalcItemNettoPrice.
					cmbNetto.Text = CashFlow.BusinessLogic.Helpers.FormatDouble(dNettoPrice, 0).ToString();
					// The total uses the typed gross, not a gross rebuilt from the formatted net,
					// so going one way and then the other can give slightly different figures.
					txtBruttoTotal.Text = CashFlow.BusinessLogic.Helpers.Round(dBruttoPrice * Helpers.ConvertToDouble(txtProdQuantity.Text)).ToString();


				}

			}
			catch (Exception ex)
			{
				throw ex;
			}
		}


		private void btnAddInvoiceItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				// CheckInvoicePrint runs after the add, so print, preview and save become
				// available as soon as the first item exists and the partner fields are filled.
				this.AddToInvoiceItemList();
				this.CheckInvoicePrint();

				int i = this.table.TableModel.Rows.Count;
				this.table.TableModel.Selections.SelectCell(i, 1);
				if (this.table.Scrollable)
				{
					XPTable.Models.CellPos cPos = new XPTable.Models.CellPos(i, 1);
					this.table.EnsureVisible(cPos);
				}

				XPTable.Models.CellPos cp = new XPTable.Models.CellPos(i, 1);
				this.table.FocusedCell = (XPTable.Models.CellPos)cp;

				// Focus returns to the product picker button, ready for the next item.
				btnProduct.Focus();

			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}

		}

		/// <summary>
		/// Builds an item from the entry row with discount 0 and adds it to m_InvoiceItems. For a
		/// product already in the list, Yes replaces it at its position. No returns before the grid
		/// refresh and the clear, so the entry row keeps its values for editing.
		/// </summary>
		private void AddToInvoiceItemList()
		{
			try
			{
				if (m_ProductID != Guid.Empty)
				{
					int i = m_InvoiceItems.Count;
					CashFlow.BusinessLogic.Helpers.InvoiceProductItem ipi =
						new CashFlow.BusinessLogic.Helpers.InvoiceProductItem();
					CashFlow.BusinessLogic.Product ProductBL = new Product();

					bool bFind = false;

					// The item captures the entry row as it stands now. The net comes from
					// cmbNetto.Text, not from the gross field, and the unit, VAT, ksh and barcode
					// come from the fields last set by a product pick or by ReadInvoiceItem.
					CashFlow.BusinessLogic.Helpers.InvoiceProductItem IPI =
						new CashFlow.BusinessLogic.Helpers.InvoiceProductItem(
						txtProdName.Text,
						Helpers.ConvertToDouble(txtProdQuantity.Text),
						0,
						Helpers.ConvertToDouble(cmbNetto.Text),
						0,
						m_ProductID, "", m_quantityunit, m_vat, m_ksh, m_barcode
						);

					// Ha egy tétel bent van a listában, akkor azt csak felül lehet írni az új értekkel
					for (int j=0;j<m_InvoiceItems.Count;j++)
					{
						ipi = (CashFlow.BusinessLogic.Helpers.InvoiceProductItem)m_InvoiceItems[j];
						// Items are matched by ProductID only, so the same product at a different
						// price or quantity still counts as a duplicate.
						if (ipi.ProductID == m_ProductID)
						{
							bFind = true;
							if (MessageBox.Show("A beszúrandó tétel már benne van a listában ? \n Írjuk felül az új értékekkel ?","",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes)
							{
								// Replacing in place keeps the item's index, so its row stays
								// where it was in the grid.
								m_InvoiceItems[j] = IPI;
							}
							else
								return;
						}
					}

					if (!bFind)
						m_InvoiceItems.Add(IPI);

					// Refresh and clear come after the item is built, because ClearProductInput
					// resets m_ProductID.
					this.FillDatagrid(Guid.Empty);
					this.ClearProductInput();


				}

			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Empties the entry row under the guard flag so no recalculation runs on the blanked
		/// fields. m_LastProductID is kept.
		/// </summary>
		private void ClearProductInput()
		{
			m_updating = true;
			try
			{
				// btnAddInvoiceItem keeps its enabled state here because the flag blocks the Calc
				// methods. AddToInvoiceItemList ignores an empty m_ProductID, so pressing "+" in
				// this state adds nothing.
				m_ProductID = Guid.Empty;
				txtProdName.Text = "";
				txtProdQuantity.Text = "";

				// DataSource must be detached first, because a WinForms combo refuses Items.Clear
				// while a data source is set.
				cmbNetto.DataSource = null;
				cmbNetto.Items.Clear();

				cmbNetto.Text = "";
				txtBrutto.Text = "";
				txtBruttoTotal.Text = "";
				lnkDeleteProduct.Visible = false;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				m_updating = false;
			}
		}

		#region "ItemListOperations"

		/// <summary>
		/// Rebuilds the columns and the model from m_InvoiceItems on every call. It also sets the
		/// two document sums, "0" when the list is empty.
		/// </summary>
		private void FillDatagrid(Guid ID)
		{
			try
			{
				// BeginUpdate pairs with EndUpdate at the end, so the grid repaints once after
				// both models have been swapped.
				table.BeginUpdate();

				// Hidden first column holding the ProductID. Rows are matched back to items by
				// this value in RemoveFromInvoiceItemList.
				XPTable.Models.TextColumn ItemID = new XPTable.Models.TextColumn();
				ItemID.Text = "ID";
				ItemID.Editable = false;
				ItemID.Visible = false;
				ItemID.Width = 100;

				XPTable.Models.TextColumn ItemDescription = new XPTable.Models.TextColumn();
				ItemDescription.Text = "Termék megnevezése";
				ItemDescription.Editable = false;
				ItemDescription.Sortable = false;
				ItemDescription.Width = 320;

				XPTable.Models.TextColumn ItemQuantity = new XPTable.Models.TextColumn();
				ItemQuantity.Text = "Mennyiség";
				ItemQuantity.Editable = false;
				ItemQuantity.Sortable = false;
				ItemQuantity.Alignment = XPTable.Models.ColumnAlignment.Right;
				ItemQuantity.Width = 60;

				XPTable.Models.TextColumn ItemNetto = new XPTable.Models.TextColumn();
				ItemNetto.Text = "Nettó ár";
				ItemNetto.Alignment = XPTable.Models.ColumnAlignment.Right;
				ItemNetto.Editable = false;
				ItemNetto.Sortable = false;
				ItemNetto.Width = 60;

				XPTable.Models.TextColumn ItemTax = new XPTable.Models.TextColumn();
				ItemTax.Text = "ÁFA";
				ItemTax.Editable = false;
				ItemTax.Sortable = false;
				ItemTax.Alignment = XPTable.Models.ColumnAlignment.Center;
				ItemTax.Width = 40;

				XPTable.Models.TextColumn ItemDiscount = new XPTable.Models.TextColumn();
				ItemDiscount.Text = "Kedv.";
				ItemDiscount.Editable = false;
				ItemDiscount.Sortable = false;
				ItemDiscount.Alignment = XPTable.Models.ColumnAlignment.Center;
				ItemDiscount.Width = 40;

				XPTable.Models.TextColumn Price = new XPTable.Models.TextColumn();
				Price.Text = "Nettó össz.";
				Price.Editable = false;
				Price.Sortable = false;
				Price.Alignment = XPTable.Models.ColumnAlignment.Right;
				Price.Width = 70;

				XPTable.Models.TextColumn MoneyValue = new XPTable.Models.TextColumn();
				MoneyValue.Text = "Bruttó össz.";
				MoneyValue.Editable = false;
				MoneyValue.Sortable = false;
				MoneyValue.Alignment = XPTable.Models.ColumnAlignment.Right;
				MoneyValue.Width = 70;

				// This column order fixes the cell positions, so the cell array built for each row
				// must list its values in the same order.
				this.table.ColumnModel = new XPTable.Models.ColumnModel(new XPTable.Models.Column[] 
					{ItemID,ItemDescription,ItemQuantity,ItemNetto,ItemTax,ItemDiscount,Price,MoneyValue});

				XPTable.Models.TableModel tmProducts = new XPTable.Models.TableModel();
				XPTable.Models.Row row = new XPTable.Models.Row();

				int Count = m_InvoiceItems.Count;

				if (Count > 0)
				{
					CashFlow.BusinessLogic.Helpers.InvoiceProductItem ipi =
						new CashFlow.BusinessLogic.Helpers.InvoiceProductItem();

					CashFlow.BusinessLogic.Product ProductBL = new Product();

					double dNetto = 0;
					double dDiscountSum = 0;
					double dNettoSum = 0;
					double dMoneyValue = 0;
					double dBrutto = 0;
					double dBruttoSum = 0;
					double dDiscount = 0;
					double dVat = 0;

					double dTaxAmount = 0;

					for(int i=0;i<m_InvoiceItems.Count;i++)
					{
						dTaxAmount = 0;

						ipi = (CashFlow.BusinessLogic.Helpers.InvoiceProductItem)m_InvoiceItems[i];
						// VAT is looked up from the product for each row on each refresh, so the
						// grid follows the current product data rather than the Vat stored in the
						// item.
						dTaxAmount = ProductBL.ProductVat(ipi.ProductID);

						// Per item, SaleNetto / (1 - Discount/100) is the price before discount.
						// Example: SaleNetto 900 at 10 % gives 1000; with quantity 2 and 27 % VAT
						// this yields a net of 2000 and a gross of 2540. Items added on this form
						// carry discount 0, so these reduce to net × quantity and net × quantity ×
						// 1.27. A 100 % discount makes the divisor zero, and double division then
						// yields Infinity, not an exception.
						dVat = 1 + (dTaxAmount / 100);
						// Nettó ár
						dMoneyValue = ipi.SaleNetto * ipi.Quantity;
						// Kedv össz
						dDiscountSum = (ipi.SaleNetto / (1 - ipi.Discount/100)) * ipi.Quantity;
						// Bruttó ár
						dBrutto = (ipi.SaleNetto / (1 - ipi.Discount/100)) * dVat * ipi.Quantity;

						dDiscount += (ipi.SaleNetto / (1 - ipi.Discount / 100)) * (ipi.Discount / 100) * ipi.Quantity * dVat;

						dNetto = dMoneyValue*dVat;
						// The net sum adds the pre-discount net, which equals dMoneyValue when the
						// discount is 0. Items of 2 × 1000 and 1 × 500 at 27 % give a net sum of
						// 2500 and a gross sum of 3175.
						dNettoSum += dDiscountSum;
						dBruttoSum += dBrutto;

						// The gross column is rounded with Math.Round, which uses banker's
						// rounding (2.5 becomes 2). The document sums below are written unrounded.
						XPTable.Models.Cell[] cells = {new XPTable.Models.Cell(ipi.ProductID.ToString()),
													  new XPTable.Models.Cell(ipi.ProductName),
													  new XPTable.Models.Cell(ipi.Quantity.ToString()),
													  new XPTable.Models.Cell(ipi.SaleNetto.ToString()),
													  new XPTable.Models.Cell(String.Format("{0} %",dTaxAmount.ToString())),
													  new XPTable.Models.Cell(String.Format("{0} %",ipi.Discount.ToString())),
													  new XPTable.Models.Cell(dMoneyValue.ToString()),
													  new XPTable.Models.Cell(Math.Round(dMoneyValue*dVat).ToString()),
													  };

						row = new XPTable.Models.Row(cells);

						tmProducts.Rows.Add(row);
					}
					// These strings are passed as they are to CreateInvoiceData, formatted in the
					// current culture.
					txtNettoSum.Text = dNettoSum.ToString();
					txtBruttoSum.Text = dBruttoSum.ToString();
				}
				else
				{
					txtNettoSum.Text = "0";
					txtBruttoSum.Text = "0";
				}

				table.TableModel = tmProducts;
				table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
				// Each call gets a fresh TableModel, so the extra 3 pixels apply once and do not
				// accumulate.
				table.TableModel.RowHeight += 3;
				table.FullRowSelect = true;

				table.EndUpdate();

			}
			catch (Exception ex)
			{
				throw ex;
			}
		}


		/// <summary>
		/// Editing a line means taking it out of the list and loading it into the entry row. If it
		/// is not added back with "+", it stays removed.
		/// </summary>
		private void table_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{

				Guid ID = Guid.Empty;
				// A Guid.Empty from GetSelectedID is treated as no row selected, and the list is
				// left untouched.
				ID = Helpers.GetSelectedID(table);

				if (ID != Guid.Empty)
				{
					this.RemoveFromInvoiceItemList(ID);
					// The grid is refreshed straight after removal, so the row and its share of
					// the sums disappear before the user re-adds the item.
					this.FillDatagrid(Guid.Empty);
				}
				// Checked again because removing the only item must disable print, preview and
				// save.
				this.CheckInvoicePrint();

			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}

		}


		private void RemoveFromInvoiceItemList(Guid ID)
		{
			try
			{
				int i = m_InvoiceItems.Count;
				if (i > 0)
				{
					CashFlow.BusinessLogic.Helpers.InvoiceProductItem ipi =
						new CashFlow.BusinessLogic.Helpers.InvoiceProductItem();
					CashFlow.BusinessLogic.Product ProductBL = new Product();

					for (int j=0;j<m_InvoiceItems.Count;j++)
					{
						ipi = (CashFlow.BusinessLogic.Helpers.InvoiceProductItem)m_InvoiceItems[j];
						// AddToInvoiceItemList keeps each ProductID unique in the list, so one
						// match is expected.
						if (ipi.ProductID == ID)
						{
							m_InvoiceItems.RemoveAt(j);
							// The removed item is loaded into the entry fields so it can be edited
							// and re-added.
							this.ReadInvoiceItem(ipi);
						}
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Loads an item into the entry row under the guard flag.
		/// </summary>
		private void ReadInvoiceItem(CashFlow.BusinessLogic.Helpers.InvoiceProductItem ipi)
		{
			m_updating = true;
			try
			{
				txtProdName.Text = ipi.ProductName.ToString();
				txtProdQuantity.Text = ipi.Quantity.ToString();
				// These writes happen while the flag is raised, so no TextChanged handler
				// recomputes. CalcItemNettoPrice below then computes once from this net.
				cmbNetto.Text = ipi.SaleNetto.ToString();
				// Must be set before CalcItemNettoPrice, which returns early and disables the add
				// button on an empty product ID.
				m_ProductID = ipi.ProductID;

				// Restoring the cached values means that re-adding the item with "+" carries the
				// same unit, VAT, ksh and barcode it had before.
				m_quantityunit = ipi.QuantitativeUnit;
				m_vat = ipi.Vat;
				m_ksh = ipi.Ksh;
				m_barcode = ipi.Barcode;

				this.CalcItemNettoPrice();

				txtProdQuantity.Focus();
				// Selects the whole quantity, so typing replaces it rather than appending to it.
				txtProdQuantity.Select(0,txtProdQuantity.Text.Length);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			finally
			{
				m_updating = false;
			}
		}
		#endregion

		#endregion

		/// <summary>
		/// Uses the same conditions as ValidatePage: all four partner fields non-empty and at least
		/// one item. The fields accept typed text, so m_PartnerID may still be empty here.
		/// </summary>
		private void CheckInvoicePrint()
		{
			try
			{
				if (txtPartnerName.Text.Length>0 &&
					txtZipCode.Text.Length>0  &&
					txtCity.Text.Length>0  &&
					txtAddress.Text.Length>0  &&
					m_InvoiceItems.Count>0 )
				{
					btnPrint.Enabled = true;
					btnPrintPreview.Enabled = true;
					btnSave.Enabled = true;
				}
				else
				{
					btnPrint.Enabled = false;
					btnPrintPreview.Enabled = false;
					btnSave.Enabled = false;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#region "TextboxValidations"


		/// <summary>
		/// Each of the four partner fields re-checks the button state on every keystroke, so
		/// clearing any one of them disables print, preview and save at once.
		/// </summary>
		private void txtPartnerName_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.CheckInvoicePrint();

			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void txtZipCode_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.CheckInvoicePrint();

			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void txtCity_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.CheckInvoicePrint();

			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void txtAddress_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				this.CheckInvoicePrint();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		#endregion

		#region "ContextMenu"


		private void mnuNewItem_Click(object sender, System.EventArgs e)
		{
			// The handlers called here ignore sender and e, so passing null is enough.
			btnProduct_Click(null,null);
		}

		/// <summary>
		/// Uses the same remove-and-load path as a double-click on the grid.
		/// </summary>
		private void mnuModItem_Click(object sender, System.EventArgs e)
		{
			table_DoubleClick(null,null);
		}

		private void mnuDelItem_Click(object sender, System.EventArgs e)
		{
			// Unlike a double-click, deleting also clears the entry row, so the removed item is
			// discarded rather than offered for editing.
			m_updating = true;
			try
			{

				Guid ID = Guid.Empty;
				ID = Helpers.GetSelectedID(table);

				if (ID != Guid.Empty)
				{
					// RemoveFromInvoiceItemList first loads the removed item into the entry row,
					// and ClearProductInput below then empties it again.
					this.RemoveFromInvoiceItemList(ID);
					this.FillDatagrid(Guid.Empty);
					// ClearProductInput sets the flag to false in its own finally, so the flag is
					// already down before this handler's finally runs.
					ClearProductInput();
				}
				this.CheckInvoicePrint();

			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
			finally
			{
				m_updating = false;
			}
		}


		#endregion

		#region "Validation"

		/// <summary>
		/// Checks the fields in screen order. It focuses the first field that fails, shows one
		/// message, and stops there.
		/// </summary>
		private bool ValidatePage()
		{
			try
			{
				// Focus moves before the message box opens, so once the box is closed the user is
				// on the field that failed.
				if (txtPartnerName.Text.Length==0)
				{
				txtPartnerName.Focus();
					MessageBox.Show("A vásárló neve nincs megadva.\nVálasszon vásárlót a partnerek közül.","Bevételezés - Számlázó és raktárkezelő",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					return false;
				}

				if (txtZipCode.Text.Length==0)
				{
				txtZipCode.Focus();
					MessageBox.Show("Az irányítószám nincs megadva.\nAdja meg az írányítószámot a beviteli mezőben vagy válasszon újra beszállítót a partnerek közül.","Bevételezés - Számlázó és raktárkezelő",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					return false;
				}

				if (txtCity.Text.Length==0)
				{
					txtCity.Focus();
					MessageBox.Show("A város nincs megadva.\nAdjon meg várost a beviteli mezőben vagy válasszon újra beszállítót a partnerek közül.","Bevételezés - Számlázó és raktárkezelő",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					return false;
				}
	
				if (txtAddress.Text.Length==0)
				{
					txtAddress.Focus();
					MessageBox.Show("A cím nincs megadva.\nAdjon meg címet a beviteli mezőben vagy válasszon újra beszállítót a partnerek közül.","Bevételezés - Számlázó és raktárkezelő",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					return false;
				}

				if (m_InvoiceItems.Count<=0)
				{
				txtProdName.Focus();
					MessageBox.Show("A számlához nincs tétel rendelve.\nVálasszon tételt a termékek közül majd rendelje a számlához a \"+\" gombbal.","Bevételezés - Számlázó és raktárkezelő",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information);
					return false;
				}

				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion

		#region "PrintingAndSaving"

		/// <summary>
		/// Builds the document data and shows it with PrintingType "PREVIEW". Nothing closes this
		/// form afterwards.
		/// </summary>
		private void btnPrintPreview_Click(object sender, System.EventArgs e)
		{
			try
			{

				// A failed check shows its own message, so the handler just returns with nothing
				// built.
				if (!ValidatePage()) return;

				CashFlow.BusinessLogic.Invoice InvoiceBL = new Invoice();
				frmReportViewerStockInOut frmPrint = new frmReportViewerStockInOut();
				frmPrint.FormBorderStyle = FormBorderStyle.Sizable;
				frmPrint.InvoiceItems = m_InvoiceItems;

				// In slave mode the items travel to the web service as a NewDataSet XML string.
				// Product names are XML-escaped; numbers are written with ToString in the current
				// culture.
				if (CashFlow.BusinessLogic.Helpers.IsSlave()) 
				{
					string sInvoiceItems = "";
					CashFlow.BusinessLogic.Helpers.InvoiceProductItem ipi = new CashFlow.BusinessLogic.Helpers.InvoiceProductItem();
					sInvoiceItems = "<NewDataSet>";
					for (int i=0;i<m_InvoiceItems.Count;i++) 
					{
						ipi = (CashFlow.BusinessLogic.Helpers.InvoiceProductItem)m_InvoiceItems[i];
						// Each item is appended by reformatting the whole string built so far, one
						// Table element per item. Two items give
						// <NewDataSet><Table>…</Table><Table>…</Table></NewDataSet>.
						sInvoiceItems = String.Format("{0}<Table><ItemID>{1}</ItemID><uProductID>{2}</uProductID><cDescription>{3}</cDescription><nQuantity>{4}</nQuantity><nNettoPrice>{5}</nNettoPrice><nDiscount>{6}</nDiscount></Table>", sInvoiceItems, ipi.ItemID.ToString(), ipi.ProductID.ToString(), System.Security.SecurityElement.Escape(ipi.ProductName), ipi.Quantity.ToString(), ipi.SaleNetto.ToString(), ipi.Discount.ToString()); 
					}
					sInvoiceItems = String.Format("{0}</NewDataSet>", sInvoiceItems); 
 
 					// The web-service overload takes the items as the XML string and has far fewer
 					// parameters than the local CreateInvoiceData, which takes the item list
 					// itself.
 					frmPrint.InvoiceData = CashFlow.BusinessLogic.Helpers.webSrv.CreateInvoiceData(
						m_PartnerID,
						txtPartnerName.Text,
						txtZipCode.Text,
						txtCity.Text,
						txtAddress.Text,
						"",
						"",
						DateTime.Now,
						dtpCreation.Value,
						DateTime.Now,
						this.txtNettoSum.Text,
						this.txtBruttoSum.Text,
						txtInvoiceNumber.Text,
						"",
						sInvoiceItems);
 				}
				else
					frmPrint.InvoiceData = InvoiceBL.CreateInvoiceData(
						m_PartnerID,
						txtPartnerName.Text,
						txtZipCode.Text,
						txtCity.Text,
						txtAddress.Text,
						"",
						"",
						DateTime.Now,
						dtpCreation.Value,
						DateTime.Now,
						this.txtNettoSum.Text,
						this.txtBruttoSum.Text,
						txtInvoiceNumber.Text,
						"",
						m_InvoiceItems,
						Guid.Empty,
						"",
						Guid.Empty,
						"",
						false,
						false,
						Helpers.actUser.UserName,
						"",
						"",
						false,
						Guid.Empty,
						"",
						"",
						"",
						0,
						0,
						false,
						"",
						"");

				// Both type settings are made after InvoiceData and before ShowDialog.
				frmPrint.InvoiceType = this.m_InvoiceType;
				frmPrint.PrintingType = "PREVIEW";
				// Modal, and its result is not read here, so the preview never changes this form's
				// state.
				frmPrint.ShowDialog();

			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Same data as the preview, but with "INVOICE_SAVE". This form closes with OK only when
		/// the viewer itself returns OK.
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			try
			{

				if (!ValidatePage()) return;

				CashFlow.BusinessLogic.Invoice InvoiceBL = new Invoice();
				frmReportViewerStockInOut frmPrint = new frmReportViewerStockInOut();
				frmPrint.FormBorderStyle = FormBorderStyle.Sizable;
				frmPrint.InvoiceItems = m_InvoiceItems;

				// Builds the same XML item string as the preview and save handlers, so a change to
				// the item format has to be made in all three.
				if (CashFlow.BusinessLogic.Helpers.IsSlave()) 
				{
					string sInvoiceItems = "";
					CashFlow.BusinessLogic.Helpers.InvoiceProductItem ipi = new CashFlow.BusinessLogic.Helpers.InvoiceProductItem();
					sInvoiceItems = "<NewDataSet>";
					for (int i=0;i<m_InvoiceItems.Count;i++) 
					{
						ipi = (CashFlow.BusinessLogic.Helpers.InvoiceProductItem)m_InvoiceItems[i];
						sInvoiceItems = String.Format("{0}<Table><ItemID>{1}</ItemID><uProductID>{2}</uProductID><cDescription>{3}</cDescription><nQuantity>{4}</nQuantity><nNettoPrice>{5}</nNettoPrice><nDiscount>{6}</nDiscount></Table>", sInvoiceItems, ipi.ItemID.ToString(), ipi.ProductID.ToString(), System.Security.SecurityElement.Escape(ipi.ProductName), ipi.Quantity.ToString(), ipi.SaleNetto.ToString(), ipi.Discount.ToString()); 
					}
					sInvoiceItems = String.Format("{0}</NewDataSet>", sInvoiceItems); 
 
 					frmPrint.InvoiceData = CashFlow.BusinessLogic.Helpers.webSrv.CreateInvoiceData(
						m_PartnerID,
						txtPartnerName.Text,
						txtZipCode.Text,
						txtCity.Text,
						txtAddress.Text,
						"",
						"",
						DateTime.Now,
						dtpCreation.Value,
						DateTime.Now,
						this.txtNettoSum.Text,
						this.txtBruttoSum.Text,
						txtInvoiceNumber.Text,
						"",
						sInvoiceItems);
 				}
				else
					frmPrint.InvoiceData = InvoiceBL.CreateInvoiceData(
						m_PartnerID,
						txtPartnerName.Text,
						txtZipCode.Text,
						txtCity.Text,
						txtAddress.Text,
						"",
						"",
						DateTime.Now,
						dtpCreation.Value,
						DateTime.Now,
						this.txtNettoSum.Text,
						this.txtBruttoSum.Text,
						txtInvoiceNumber.Text,
						"",
						m_InvoiceItems,
						Guid.Empty,
						"",
						Guid.Empty,
						"",
						false,
						false,
						Helpers.actUser.UserName,
						"",
						"",
						false,
						Guid.Empty,
						"",
						"",
						"",
						0,
						0,
						false,
						"",
						"");

				frmPrint.InvoiceType = this.m_InvoiceType;
				frmPrint.PrintingType = "INVOICE_SAVE";
				frmPrint.ShowDialog();

				if (frmPrint.DialogResult == DialogResult.OK)
				{
					// Setting DialogResult before Close makes the caller's ShowDialog return OK.
					this.DialogResult =DialogResult.OK;
					this.Close();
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
		/// Returns true only when the user declined to leave. Confirmation is asked only if a
		/// partner was picked and there are items or a product in the entry row. A disabled partner
		/// group closes at once.
		/// </summary>
		private bool TryToClose()
		{
			try
			{

				if (!groupPartner.Enabled)
				{
					this.Close();
					return false;
				}

				// Without a picked partner the form closes without asking, even when items exist,
				// because typed partner fields leave m_PartnerID empty.
				if (m_PartnerID != Guid.Empty)
				{
					if (m_ProductID != Guid.Empty || m_InvoiceItems.Count>0)
					{
						if (MessageBox.Show("Biztosan ki akar lépni ? Kilépéskor a bizonylat tartalma elvész!","Figyelem",MessageBoxButtons.YesNo,MessageBoxIcon.Warning) == DialogResult.Yes)
						{
							this.Close();
							return false;
						}
						return true;
					}
				}

				this.Close();
				return false;
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
				return false;
			}

		}

		private void cmbNetto_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Writing txtBrutto inside CalcItemNettoPrice would otherwise trigger
			// CalcItemBruttoPrice and overwrite this net price.
			if (m_updating) return;

			m_updating = true;
			try
			{
				// With a net of 1000 at 27 % and quantity 2, this gives a gross of 1270 and a
				// total of 2540.
				this.CalcItemNettoPrice();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
			finally
			{
				m_updating = false;
			}
		}

		/// <summary>
		/// A quantity change recomputes the line total from the net price.
		/// </summary>
		private void txtProdQuantity_TextChanged(object sender, System.EventArgs e)
		{
			if (m_updating) return;

			m_updating = true;
			try
			{
				// A quantity change always recomputes from the net side, never from the gross, so
				// a gross typed earlier is replaced by the net times the VAT factor.
				CalcItemNettoPrice();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
			finally
			{
				m_updating = false;
			}
		}

		private void cmbNetto_TextChanged(object sender, System.EventArgs e)
		{

			if (m_updating) return;

			m_updating = true;
			try
			{
				// Fires both on typing and on text changes caused by a selection. Both routes end
				// in CalcItemNettoPrice, and the flag stops the txtBrutto write from coming back
				// here.
				this.CalcItemNettoPrice();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
			finally
			{
				m_updating = false;
			}
		}

		/// <summary>
		/// Prepares the same data as btnPrint_Click, also wired to miSave. It does not show the
		/// viewer; it reads PrintAndSave and closes with OK when that returns true.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{

				if (!ValidatePage()) return;

				CashFlow.BusinessLogic.Invoice InvoiceBL = new Invoice();
				// The viewer form is created and configured but never shown by this handler.
				frmReportViewerStockInOut frmPrint = new frmReportViewerStockInOut();
				frmPrint.FormBorderStyle = FormBorderStyle.Sizable;
				frmPrint.InvoiceItems = m_InvoiceItems;

				if (CashFlow.BusinessLogic.Helpers.IsSlave()) 
				{
					string sInvoiceItems = "";
					CashFlow.BusinessLogic.Helpers.InvoiceProductItem ipi = new CashFlow.BusinessLogic.Helpers.InvoiceProductItem();
					sInvoiceItems = "<NewDataSet>";
					for (int i=0;i<m_InvoiceItems.Count;i++) 
					{
						ipi = (CashFlow.BusinessLogic.Helpers.InvoiceProductItem)m_InvoiceItems[i];
						sInvoiceItems = String.Format("{0}<Table><ItemID>{1}</ItemID><uProductID>{2}</uProductID><cDescription>{3}</cDescription><nQuantity>{4}</nQuantity><nNettoPrice>{5}</nNettoPrice><nDiscount>{6}</nDiscount></Table>", sInvoiceItems, ipi.ItemID.ToString(), ipi.ProductID.ToString(), System.Security.SecurityElement.Escape(ipi.ProductName), ipi.Quantity.ToString(), ipi.SaleNetto.ToString(), ipi.Discount.ToString()); 
					}
					sInvoiceItems = String.Format("{0}</NewDataSet>", sInvoiceItems); 
 
 					frmPrint.InvoiceData = CashFlow.BusinessLogic.Helpers.webSrv.CreateInvoiceData(
						m_PartnerID,
						txtPartnerName.Text,
						txtZipCode.Text,
						txtCity.Text,
						txtAddress.Text,
						"",
						"",
						DateTime.Now,
						dtpCreation.Value,
						DateTime.Now,
						this.txtNettoSum.Text,
						this.txtBruttoSum.Text,
						txtInvoiceNumber.Text,
						"",
						sInvoiceItems);
 				}
				else
					frmPrint.InvoiceData = InvoiceBL.CreateInvoiceData(
						m_PartnerID,
						txtPartnerName.Text,
						txtZipCode.Text,
						txtCity.Text,
						txtAddress.Text,
						"",
						"",
						DateTime.Now,
						dtpCreation.Value,
						DateTime.Now,
						this.txtNettoSum.Text,
						this.txtBruttoSum.Text,
						txtInvoiceNumber.Text,
						"",
						m_InvoiceItems,
						Guid.Empty,
						"",
						Guid.Empty,
						"",
						false,
						false,
						Helpers.actUser.UserName,
						"",
						"",
						false,
						Guid.Empty,
						"",
						"",
						"",
						0,
						0,
						false,
						"",
						"");

				frmPrint.InvoiceType = this.m_InvoiceType;
				frmPrint.PrintingType = "INVOICE_SAVE";

				// A false result leaves this form open with the item list and the entry row
				// intact.
				if (frmPrint.PrintAndSave)
				{
					this.DialogResult =DialogResult.OK;
					this.Close();
				}
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Drives the gross-to-net direction. The cmbNetto.Text write inside it re-enters
		/// cmbNetto_TextChanged, which returns at once because of the flag.
		/// </summary>
		private void txtBrutto_TextChanged(object sender, System.EventArgs e)
		{
			if (m_updating) return;

			m_updating = true;
			try
			{
				// With a gross of 1270 at 27 % and quantity 2, this sets the net to the formatted
				// 1000 and the total to 2540.
				this.CalcItemBruttoPrice();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
			finally
			{
				m_updating = false;
			}
		}

		private void frmStockInOutEdit_Activated(object sender, System.EventArgs e)
		{
			// Partner first, then product, so an opening form walks the user straight through both
			// pickers.
			if (m_FirstActivation) 
			{
				// Cleared before the first picker opens. If it were cleared afterwards, the
				// reactivation caused by the picker closing would enter this block again.
				m_FirstActivation = false;
				btnPartner_Click(null,null);
				// The product picker opens even when the partner picker was closed without a
				// choice.
				btnProduct_Click(null,null);
			}
		}

		/// <summary>
		/// Enter moves focus along quantity, net price, gross price and the add button.
		/// </summary>
		private void txtProdQuantity_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				// '\r' is the Enter key. e.Handled is not set, so the key still reaches the
				// control as usual.
				if (e.KeyChar == '\r')
					cmbNetto.Focus();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void cmbNetto_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				if (e.KeyChar == '\r')
					txtBrutto.Focus();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void txtBrutto_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				// Moving focus to the add button lets the next Enter press it, which completes
				// keyboard-only item entry.
				if (e.KeyChar == '\r')
					btnAddInvoiceItem.Focus();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Write-only. It has to be set before Show, because Load picks the title and the number
		/// sequence from it.
		/// </summary>
		public string InvoiceType
		{
			set
			{
				// Only stored here. Load reads it, and the print handlers pass it on to the viewer
				// as its InvoiceType.
				m_InvoiceType = value;
			}
		}


	}
}
