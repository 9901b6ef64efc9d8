/*
 * Builds one document from a buyer, payment data and the item list in m_InvoiceItems. The entry
 * row (product, quantity, net price and discount) is recalculated on every text change, with
 * m_updating stopping handlers from re-entering while code writes the fields. "+" moves the entry
 * row into the list, and FillDatagrid redraws the grid and both sums from that list. Print and
 * save hand the list, together with a data set from CreateInvoiceData, to frmReportViewer, while
 * Suspend saves straight through Invoice.Save. Finish removes a reopened suspended document and
 * closes with OK. CheckInvoicePrint re-enables the action buttons after every change to the
 * partner fields or the items.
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
	/// Edits one outgoing invoice (SZLAKI), delivery note (SZALKI) or order (ORDER): partner,
	/// payment mode and dates, and the item list with quantity, price, discount and the product's
	/// VAT. The document is saved by frmReportViewer when it is printed. The flags must be set
	/// before the form loads. InProgressID names the document the form starts from: a suspended
	/// document, the order of a new delivery note (ItemFromOrder), the delivery note of a new
	/// invoice (ItemFromCarry) or the document a correction refers to (IsCorrection). An incoming
	/// invoice (IsInvoiceIn) keeps the supplier's own number.
	/// </summary>
	public class frmInvoiceEdit : System.Windows.Forms.Form
	{
		#region Private
		private bool	m_IsOrder			= false;
		private bool	m_IsCarry			= false;
		private bool	m_IsInvoiceIn		= false;
		private bool	m_IsEngInvoice		= false;
		private bool	m_IsCorrection		= false;
		private bool	m_ItemFromOrder		= false;
		private bool	m_ItemFromCarry		= false;
		/// <summary>
		/// Guid.Empty means a fresh document: Load then skips LoadDocument, CreateInvoiceData links
		/// no source and Finish deletes nothing.
		/// </summary>
		private Guid	m_InProgressID		= Guid.Empty;
		/// <summary>
		/// Both numbers are passed unchanged to CreateInvoiceData.
		/// </summary>
		private string	m_OrderInvoiceNr	= string.Empty;
		private string	m_CarryInvoiceNr	= string.Empty;
		/// <summary>
		/// Set in Load from the flags: SZLAKI, SZALKI, ORDER or SZLABE, and the save printing type of
		/// frmReportViewer that belongs to it.
		/// </summary>
		private string	m_InvoiceType		= "SZLAKI";
		private string	m_PrintingType		= "INVOICE_SAVE";
		/// <summary>
		/// The number of the corrected document, printed as the related document.
		/// </summary>
		private string	m_StornoInvoiceNumber	= string.Empty;
		/// <summary>
		/// Stays Guid.Empty until a partner is picked or loaded; SetPaymentEnd then skips the
		/// partner's own days, and SetProduct's discount query runs with the empty ID.
		/// </summary>
		private Guid	m_PartnerID			= Guid.Empty;
		/// <summary>
		/// Used by SetProduct as a 1-based index into the four sale prices: group 3 selects the
		/// third row.
		/// </summary>
		private int		m_PriceGroup		= 1;
		/// <summary>
		/// Overwrites txtRemark in SetPartner and is also passed to the viewer.
		/// </summary>
		private string	m_PartnerRemark		= string.Empty;
		/// <summary>
		/// The product of the entry row and the product data cached when it was picked.
		/// </summary>
		private Guid	m_ProductID			= Guid.Empty;
		/// <summary>
		/// Outlives ClearProductInput and is handed to the product selector as LastSelectedItemId.
		/// </summary>
		private Guid	m_LastProductID		= Guid.Empty;
		/// <summary>
		/// These four values are copied into each item built from the entry row and restored from
		/// an item in table_DoubleClick.
		/// </summary>
		private string	m_quantityunit		= string.Empty;
		private double	m_vat				= 0;
		private string	m_ksh				= string.Empty;
		private string	m_barcode			= string.Empty;
		/// <summary>
		/// Guard flag raised while code writes the entry row, so the TextChanged handlers do not
		/// feed back into each other.
		/// </summary>
		private bool	m_updating			= false;
		/// <summary>
		/// Holds BusinessLogic.Helpers.InvoiceProductItem entries; one per product.
		/// </summary>
		private ArrayList m_InvoiceItems	= new ArrayList();
		/// <summary>
		/// The items of the order or delivery note the document is made from, to tell whether it
		/// differs from them.
		/// </summary>
		private ArrayList m_SourceItems		= new ArrayList();

		private System.Windows.Forms.GroupBox groupPartner;
		private System.Windows.Forms.Label label1;
		private CashFlow.Windows.Controls.McTextBox txtPartnerName;
		private System.Windows.Forms.Button btnPartner;
		private System.Windows.Forms.Label label2;
		private CashFlow.Windows.Controls.McTextBox txtZipCode;
		private CashFlow.Windows.Controls.McTextBox txtCity;
		private System.Windows.Forms.Label label4;
		private CashFlow.Windows.Controls.McTextBox txtAddress;
		private System.Windows.Forms.Label label5;
		private CashFlow.Windows.Controls.McTextBox txtTaxNumber;
		private System.Windows.Forms.Label label6;
		private CashFlow.Windows.Controls.McTextBox txtRemark;
		private System.Windows.Forms.Label label7;
		private CashFlow.Windows.Controls.McTextBox txtExtOrder1;
		private CashFlow.Windows.Controls.McTextBox txtExtOrder2;
		private System.Windows.Forms.Label labInvoiceNumber;
		private CashFlow.Windows.Controls.McTextBox txtInvoiceNumber;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.DateTimePicker dtpCreation;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.DateTimePicker dtpAccomplish;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.DateTimePicker dtpPaymentEnd;
		private System.Windows.Forms.Label label11;
		private CashFlow.Windows.Controls.TextComboBox cmbPaymentMode;
		private System.Windows.Forms.Label labCurrency;
		private CashFlow.Windows.Controls.TextComboBox cmbCurrency;
		private CashFlow.Windows.Controls.McTextBox txtCurrPrice;
		private System.Windows.Forms.GroupBox groupItem;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button btnProduct;
		private CashFlow.Windows.Controls.McTextBox txtProdName;
		private System.Windows.Forms.Label label13;
		private CashFlow.Windows.Controls.McTextBox txtProdQuantity;
		private System.Windows.Forms.Label label14;
		private CashFlow.Windows.Controls.TextComboBox cmbNetto;
		private System.Windows.Forms.Label label15;
		private CashFlow.Windows.Controls.McTextBox txtDiscount;
		private System.Windows.Forms.Label label16;
		private CashFlow.Windows.Controls.McTextBox txtBrutto;
		private System.Windows.Forms.Label label17;
		private CashFlow.Windows.Controls.McTextBox txtBruttoTotal;
		private System.Windows.Forms.Button btnAddInvoiceItem;
		private XPTable.Models.Table table;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnuNewItem;
		private System.Windows.Forms.MenuItem mnuModItem;
		private System.Windows.Forms.MenuItem mnuDelItem;
		private System.Windows.Forms.Label label18;
		private CashFlow.Windows.Controls.McTextBox txtNettoSum;
		private System.Windows.Forms.Label label19;
		private CashFlow.Windows.Controls.McTextBox txtBruttoSum;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnSuspend;
		private PinkieControls.ButtonXP btnPrintPreview;
		private PinkieControls.ButtonXP btnPrint;
		private PinkieControls.ButtonXP btnSave;
		private PinkieControls.ButtonXP btnCancel;
		private System.ComponentModel.Container components = null;
		#endregion

		#region Public
		/// <summary>
		/// Write-only inputs, read in Load. IsOrder, IsCarry and IsInvoiceIn choose the document type; without
		/// them the form makes an invoice.
		/// </summary>
		public bool IsOrder
		{
			set { m_IsOrder = value; }
		}
		public bool IsCarry
		{
			set { m_IsCarry = value; }
		}
		public bool IsInvoiceIn
		{
			set { m_IsInvoiceIn = value; }
		}
		/// <summary>
		/// Shows the currency fields and makes Amount and the VAT sums use two decimals instead of
		/// whole forints.
		/// </summary>
		public bool IsEngInvoice
		{
			set { m_IsEngInvoice = value; }
		}
		public bool IsCorrection
		{
			set { m_IsCorrection = value; }
		}
		/// <summary>
		/// ItemFromOrder and ItemFromCarry load m_SourceItems, hide Suspend, and leave the source
		/// document alone in Finish.
		/// </summary>
		public bool ItemFromOrder
		{
			set { m_ItemFromOrder = value; }
		}
		public bool ItemFromCarry
		{
			set { m_ItemFromCarry = value; }
		}
		public Guid InProgressID
		{
			set { m_InProgressID = value; }
		}
		/// <summary>
		/// Number of the order the document comes from (ItemFromOrder, ItemFromCarry).
		/// </summary>
		public string OrderInvoiceNr
		{
			set { m_OrderInvoiceNr = value; }
		}
		/// <summary>
		/// Number of the delivery note the invoice comes from (ItemFromCarry).
		/// </summary>
		public string CarryInvoiceNr
		{
			set { m_CarryInvoiceNr = value; }
		}
		#endregion

		#region Constructor, Dispose
		public frmInvoiceEdit()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) components.Dispose();
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupPartner = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtPartnerName = new CashFlow.Windows.Controls.McTextBox();
			this.btnPartner = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.txtZipCode = new CashFlow.Windows.Controls.McTextBox();
			this.txtCity = new CashFlow.Windows.Controls.McTextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtAddress = new CashFlow.Windows.Controls.McTextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtTaxNumber = new CashFlow.Windows.Controls.McTextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtRemark = new CashFlow.Windows.Controls.McTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtExtOrder1 = new CashFlow.Windows.Controls.McTextBox();
			this.txtExtOrder2 = new CashFlow.Windows.Controls.McTextBox();
			this.labInvoiceNumber = new System.Windows.Forms.Label();
			this.txtInvoiceNumber = new CashFlow.Windows.Controls.McTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.dtpCreation = new System.Windows.Forms.DateTimePicker();
			this.label9 = new System.Windows.Forms.Label();
			this.dtpAccomplish = new System.Windows.Forms.DateTimePicker();
			this.label10 = new System.Windows.Forms.Label();
			this.dtpPaymentEnd = new System.Windows.Forms.DateTimePicker();
			this.label11 = new System.Windows.Forms.Label();
			this.cmbPaymentMode = new CashFlow.Windows.Controls.TextComboBox();
			this.labCurrency = new System.Windows.Forms.Label();
			this.cmbCurrency = new CashFlow.Windows.Controls.TextComboBox();
			this.txtCurrPrice = new CashFlow.Windows.Controls.McTextBox();
			this.groupItem = new System.Windows.Forms.GroupBox();
			this.label12 = new System.Windows.Forms.Label();
			this.btnProduct = new System.Windows.Forms.Button();
			this.txtProdName = new CashFlow.Windows.Controls.McTextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtProdQuantity = new CashFlow.Windows.Controls.McTextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.cmbNetto = new CashFlow.Windows.Controls.TextComboBox();
			this.label15 = new System.Windows.Forms.Label();
			this.txtDiscount = new CashFlow.Windows.Controls.McTextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.txtBrutto = new CashFlow.Windows.Controls.McTextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.txtBruttoTotal = new CashFlow.Windows.Controls.McTextBox();
			this.btnAddInvoiceItem = new System.Windows.Forms.Button();
			this.table = new XPTable.Models.Table();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnuNewItem = new System.Windows.Forms.MenuItem();
			this.mnuModItem = new System.Windows.Forms.MenuItem();
			this.mnuDelItem = new System.Windows.Forms.MenuItem();
			this.label18 = new System.Windows.Forms.Label();
			this.txtNettoSum = new CashFlow.Windows.Controls.McTextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.txtBruttoSum = new CashFlow.Windows.Controls.McTextBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSuspend = new PinkieControls.ButtonXP();
			this.btnPrintPreview = new PinkieControls.ButtonXP();
			this.btnPrint = new PinkieControls.ButtonXP();
			this.btnSave = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
			this.groupPartner.SuspendLayout();
			this.groupItem.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupPartner
			// 
			this.groupPartner.Controls.Add(this.label1);
			this.groupPartner.Controls.Add(this.txtPartnerName);
			this.groupPartner.Controls.Add(this.btnPartner);
			this.groupPartner.Controls.Add(this.label2);
			this.groupPartner.Controls.Add(this.txtZipCode);
			this.groupPartner.Controls.Add(this.txtCity);
			this.groupPartner.Controls.Add(this.label4);
			this.groupPartner.Controls.Add(this.txtAddress);
			this.groupPartner.Controls.Add(this.label5);
			this.groupPartner.Controls.Add(this.txtTaxNumber);
			this.groupPartner.Controls.Add(this.label6);
			this.groupPartner.Controls.Add(this.txtRemark);
			this.groupPartner.Controls.Add(this.label7);
			this.groupPartner.Controls.Add(this.txtExtOrder1);
			this.groupPartner.Controls.Add(this.txtExtOrder2);
			this.groupPartner.Controls.Add(this.labInvoiceNumber);
			this.groupPartner.Controls.Add(this.txtInvoiceNumber);
			this.groupPartner.Controls.Add(this.label8);
			this.groupPartner.Controls.Add(this.dtpCreation);
			this.groupPartner.Controls.Add(this.label9);
			this.groupPartner.Controls.Add(this.dtpAccomplish);
			this.groupPartner.Controls.Add(this.label10);
			this.groupPartner.Controls.Add(this.dtpPaymentEnd);
			this.groupPartner.Controls.Add(this.label11);
			this.groupPartner.Controls.Add(this.cmbPaymentMode);
			this.groupPartner.Controls.Add(this.labCurrency);
			this.groupPartner.Controls.Add(this.cmbCurrency);
			this.groupPartner.Controls.Add(this.txtCurrPrice);
			this.groupPartner.Location = new System.Drawing.Point(8, 4);
			this.groupPartner.Name = "groupPartner";
			this.groupPartner.Size = new System.Drawing.Size(712, 188);
			this.groupPartner.TabIndex = 0;
			this.groupPartner.TabStop = false;
			this.groupPartner.Text = "Ügyfél adatai";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(84, 16);
			this.label1.Text = "Név :";
			// 
			// txtPartnerName
			// 
			this.txtPartnerName.AllowNull = false;
			this.txtPartnerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPartnerName.Location = new System.Drawing.Point(100, 22);
			this.txtPartnerName.Name = "txtPartnerName";
			this.txtPartnerName.Size = new System.Drawing.Size(300, 20);
			this.txtPartnerName.TabIndex = 1;
			this.txtPartnerName.TextChanged += new System.EventHandler(this.txtPartner_TextChanged);
			// 
			// btnPartner
			// 
			this.btnPartner.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnPartner.Location = new System.Drawing.Point(404, 21);
			this.btnPartner.Name = "btnPartner";
			this.btnPartner.Size = new System.Drawing.Size(24, 22);
			this.btnPartner.TabIndex = 0;
			this.btnPartner.Text = "...";
			this.btnPartner.Click += new System.EventHandler(this.btnPartner_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(84, 16);
			this.label2.Text = "Ir.szám, város :";
			// 
			// txtZipCode
			// 
			this.txtZipCode.AllowNull = false;
			this.txtZipCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtZipCode.Location = new System.Drawing.Point(100, 48);
			this.txtZipCode.MaxLength = 10;
			this.txtZipCode.Name = "txtZipCode";
			this.txtZipCode.Size = new System.Drawing.Size(56, 20);
			this.txtZipCode.TabIndex = 2;
			this.txtZipCode.TextChanged += new System.EventHandler(this.txtPartner_TextChanged);
			// 
			// txtCity
			// 
			this.txtCity.AllowNull = false;
			this.txtCity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCity.Location = new System.Drawing.Point(160, 48);
			this.txtCity.Name = "txtCity";
			this.txtCity.Size = new System.Drawing.Size(240, 20);
			this.txtCity.TabIndex = 3;
			this.txtCity.TextChanged += new System.EventHandler(this.txtPartner_TextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(12, 76);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(84, 16);
			this.label4.Text = "Utca, házszám :";
			// 
			// txtAddress
			// 
			this.txtAddress.AllowNull = false;
			this.txtAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAddress.Location = new System.Drawing.Point(100, 74);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Size = new System.Drawing.Size(300, 20);
			this.txtAddress.TabIndex = 4;
			this.txtAddress.TextChanged += new System.EventHandler(this.txtPartner_TextChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(12, 102);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(84, 16);
			this.label5.Text = "Adószám :";
			// 
			// txtTaxNumber
			// 
			this.txtTaxNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTaxNumber.Location = new System.Drawing.Point(100, 100);
			this.txtTaxNumber.MaxLength = 20;
			this.txtTaxNumber.Name = "txtTaxNumber";
			this.txtTaxNumber.Size = new System.Drawing.Size(150, 20);
			this.txtTaxNumber.TabIndex = 5;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(12, 128);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(84, 16);
			this.label6.Text = "Megjegyzés :";
			// 
			// txtRemark
			// 
			this.txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRemark.Location = new System.Drawing.Point(100, 126);
			this.txtRemark.MaxLength = 255;
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.Size = new System.Drawing.Size(328, 20);
			this.txtRemark.TabIndex = 6;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(12, 154);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(84, 16);
			this.label7.Text = "Megrendelés :";
			// 
			// txtExtOrder1
			// 
			this.txtExtOrder1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtExtOrder1.Location = new System.Drawing.Point(100, 152);
			this.txtExtOrder1.MaxLength = 50;
			this.txtExtOrder1.Name = "txtExtOrder1";
			this.txtExtOrder1.Size = new System.Drawing.Size(160, 20);
			this.txtExtOrder1.TabIndex = 7;
			// 
			// txtExtOrder2
			// 
			this.txtExtOrder2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtExtOrder2.Location = new System.Drawing.Point(268, 152);
			this.txtExtOrder2.MaxLength = 50;
			this.txtExtOrder2.Name = "txtExtOrder2";
			this.txtExtOrder2.Size = new System.Drawing.Size(160, 20);
			this.txtExtOrder2.TabIndex = 8;
			// 
			// labInvoiceNumber
			// 
			this.labInvoiceNumber.Location = new System.Drawing.Point(448, 154);
			this.labInvoiceNumber.Name = "labInvoiceNumber";
			this.labInvoiceNumber.Size = new System.Drawing.Size(104, 16);
			this.labInvoiceNumber.Text = "Számlaszám :";
			this.labInvoiceNumber.Visible = false;
			// 
			// txtInvoiceNumber
			// 
			this.txtInvoiceNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtInvoiceNumber.Location = new System.Drawing.Point(556, 152);
			this.txtInvoiceNumber.MaxLength = 50;
			this.txtInvoiceNumber.Name = "txtInvoiceNumber";
			this.txtInvoiceNumber.Size = new System.Drawing.Size(144, 20);
			this.txtInvoiceNumber.TabIndex = 15;
			this.txtInvoiceNumber.Visible = false;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(448, 24);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(104, 16);
			this.label8.Text = "Kelte :";
			// 
			// dtpCreation
			// 
			this.dtpCreation.Enabled = false;
			this.dtpCreation.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpCreation.Location = new System.Drawing.Point(556, 22);
			this.dtpCreation.Name = "dtpCreation";
			this.dtpCreation.Size = new System.Drawing.Size(144, 20);
			this.dtpCreation.TabIndex = 9;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(448, 50);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(104, 16);
			this.label9.Text = "Teljesítés :";
			// 
			// dtpAccomplish
			// 
			this.dtpAccomplish.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpAccomplish.Location = new System.Drawing.Point(556, 48);
			this.dtpAccomplish.Name = "dtpAccomplish";
			this.dtpAccomplish.Size = new System.Drawing.Size(144, 20);
			this.dtpAccomplish.TabIndex = 10;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(448, 102);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(104, 16);
			this.label10.Text = "Fizetési határidő :";
			// 
			// dtpPaymentEnd
			// 
			this.dtpPaymentEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpPaymentEnd.Location = new System.Drawing.Point(556, 100);
			this.dtpPaymentEnd.Name = "dtpPaymentEnd";
			this.dtpPaymentEnd.Size = new System.Drawing.Size(144, 20);
			this.dtpPaymentEnd.TabIndex = 12;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(448, 76);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(104, 16);
			this.label11.Text = "Fizetési mód :";
			// 
			// cmbPaymentMode
			// 
			this.cmbPaymentMode.AllowNull = false;
			this.cmbPaymentMode.BreakSort = true;
			this.cmbPaymentMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbPaymentMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPaymentMode.Location = new System.Drawing.Point(556, 74);
			this.cmbPaymentMode.Name = "cmbPaymentMode";
			this.cmbPaymentMode.Size = new System.Drawing.Size(144, 21);
			this.cmbPaymentMode.TabIndex = 11;
			this.cmbPaymentMode.SelectedIndexChanged += new System.EventHandler(this.cmbPaymentMode_SelectedIndexChanged);
			// 
			// labCurrency
			// 
			this.labCurrency.Location = new System.Drawing.Point(448, 128);
			this.labCurrency.Name = "labCurrency";
			this.labCurrency.Size = new System.Drawing.Size(104, 16);
			this.labCurrency.Text = "Pénznem, árfolyam :";
			this.labCurrency.Visible = false;
			// 
			// cmbCurrency
			// 
			this.cmbCurrency.BreakSort = false;
			this.cmbCurrency.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbCurrency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCurrency.Location = new System.Drawing.Point(556, 126);
			this.cmbCurrency.Name = "cmbCurrency";
			this.cmbCurrency.Size = new System.Drawing.Size(72, 21);
			this.cmbCurrency.TabIndex = 13;
			this.cmbCurrency.Visible = false;
			this.cmbCurrency.SelectedIndexChanged += new System.EventHandler(this.cmbCurrency_SelectedIndexChanged);
			// 
			// txtCurrPrice
			// 
			this.txtCurrPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCurrPrice.Location = new System.Drawing.Point(632, 126);
			this.txtCurrPrice.Name = "txtCurrPrice";
			this.txtCurrPrice.Size = new System.Drawing.Size(68, 20);
			this.txtCurrPrice.TabIndex = 14;
			this.txtCurrPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtCurrPrice.Validation = CashFlow.Windows.Controls.ValidationType.Decimal;
			this.txtCurrPrice.ValidCharSet = ",0123456789";
			this.txtCurrPrice.Visible = false;
			// 
			// groupItem
			// 
			this.groupItem.Controls.Add(this.label12);
			this.groupItem.Controls.Add(this.btnProduct);
			this.groupItem.Controls.Add(this.txtProdName);
			this.groupItem.Controls.Add(this.label13);
			this.groupItem.Controls.Add(this.txtProdQuantity);
			this.groupItem.Controls.Add(this.label14);
			this.groupItem.Controls.Add(this.cmbNetto);
			this.groupItem.Controls.Add(this.label15);
			this.groupItem.Controls.Add(this.txtDiscount);
			this.groupItem.Controls.Add(this.label16);
			this.groupItem.Controls.Add(this.txtBrutto);
			this.groupItem.Controls.Add(this.label17);
			this.groupItem.Controls.Add(this.txtBruttoTotal);
			this.groupItem.Controls.Add(this.btnAddInvoiceItem);
			this.groupItem.Location = new System.Drawing.Point(8, 196);
			this.groupItem.Name = "groupItem";
			this.groupItem.Size = new System.Drawing.Size(712, 68);
			this.groupItem.TabIndex = 1;
			this.groupItem.TabStop = false;
			this.groupItem.Text = "Tétel";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(40, 18);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(200, 16);
			this.label12.Text = "Termék";
			// 
			// btnProduct
			// 
			this.btnProduct.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnProduct.Location = new System.Drawing.Point(12, 35);
			this.btnProduct.Name = "btnProduct";
			this.btnProduct.Size = new System.Drawing.Size(24, 22);
			this.btnProduct.TabIndex = 0;
			this.btnProduct.Text = "...";
			this.btnProduct.Click += new System.EventHandler(this.btnProduct_Click);
			// 
			// txtProdName
			// 
			this.txtProdName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtProdName.Location = new System.Drawing.Point(40, 36);
			this.txtProdName.Name = "txtProdName";
			this.txtProdName.ReadOnly = true;
			this.txtProdName.Size = new System.Drawing.Size(256, 20);
			this.txtProdName.TabIndex = 1;
			this.txtProdName.TabStop = false;
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(300, 18);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(64, 16);
			this.label13.Text = "Mennyiség";
			// 
			// txtProdQuantity
			// 
			this.txtProdQuantity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtProdQuantity.Location = new System.Drawing.Point(300, 36);
			this.txtProdQuantity.MaxLength = 8;
			this.txtProdQuantity.Name = "txtProdQuantity";
			this.txtProdQuantity.Size = new System.Drawing.Size(64, 20);
			this.txtProdQuantity.TabIndex = 2;
			this.txtProdQuantity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtProdQuantity.Validation = CashFlow.Windows.Controls.ValidationType.Numeric;
			this.txtProdQuantity.ValidCharSet = ",-0123456789";
			this.txtProdQuantity.TextChanged += new System.EventHandler(this.txtItem_TextChanged);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(368, 18);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(84, 16);
			this.label14.Text = "Nettó egységár";
			// 
			// cmbNetto
			// 
			this.cmbNetto.BreakSort = true;
			this.cmbNetto.Location = new System.Drawing.Point(368, 36);
			this.cmbNetto.MaxLength = 10;
			this.cmbNetto.Name = "cmbNetto";
			this.cmbNetto.Size = new System.Drawing.Size(84, 21);
			this.cmbNetto.TabIndex = 3;
			this.cmbNetto.TextChanged += new System.EventHandler(this.txtItem_TextChanged);
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(456, 18);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(48, 16);
			this.label15.Text = "Kedv. %";
			// 
			// txtDiscount
			// 
			this.txtDiscount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDiscount.Location = new System.Drawing.Point(456, 36);
			this.txtDiscount.MaxLength = 5;
			this.txtDiscount.Name = "txtDiscount";
			this.txtDiscount.Size = new System.Drawing.Size(48, 20);
			this.txtDiscount.TabIndex = 4;
			this.txtDiscount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtDiscount.Validation = CashFlow.Windows.Controls.ValidationType.Decimal;
			this.txtDiscount.ValidCharSet = ",0123456789";
			this.txtDiscount.TextChanged += new System.EventHandler(this.txtItem_TextChanged);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(508, 18);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(84, 16);
			this.label16.Text = "Bruttó egységár";
			// 
			// txtBrutto
			// 
			this.txtBrutto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBrutto.Location = new System.Drawing.Point(508, 36);
			this.txtBrutto.Name = "txtBrutto";
			this.txtBrutto.ReadOnly = true;
			this.txtBrutto.Size = new System.Drawing.Size(80, 20);
			this.txtBrutto.TabIndex = 5;
			this.txtBrutto.TabStop = false;
			this.txtBrutto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(592, 18);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(80, 16);
			this.label17.Text = "Bruttó össz.";
			// 
			// txtBruttoTotal
			// 
			this.txtBruttoTotal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBruttoTotal.Location = new System.Drawing.Point(592, 36);
			this.txtBruttoTotal.Name = "txtBruttoTotal";
			this.txtBruttoTotal.ReadOnly = true;
			this.txtBruttoTotal.Size = new System.Drawing.Size(80, 20);
			this.txtBruttoTotal.TabIndex = 6;
			this.txtBruttoTotal.TabStop = false;
			this.txtBruttoTotal.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnAddInvoiceItem
			// 
			this.btnAddInvoiceItem.Enabled = false;
			this.btnAddInvoiceItem.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnAddInvoiceItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.btnAddInvoiceItem.Location = new System.Drawing.Point(676, 35);
			this.btnAddInvoiceItem.Name = "btnAddInvoiceItem";
			this.btnAddInvoiceItem.Size = new System.Drawing.Size(28, 22);
			this.btnAddInvoiceItem.TabIndex = 7;
			this.btnAddInvoiceItem.Text = "+";
			this.btnAddInvoiceItem.Click += new System.EventHandler(this.btnAddInvoiceItem_Click);
			// 
			// table
			// 
			this.table.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(255)));
			this.table.ContextMenu = this.contextMenu1;
			this.table.ForeColor = System.Drawing.Color.FromArgb(((byte)(14)), ((byte)(66)), ((byte)(121)));
			this.table.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.table.Location = new System.Drawing.Point(8, 270);
			this.table.Name = "table";
			this.table.NoItemsText = "Üres lista";
			this.table.Size = new System.Drawing.Size(712, 208);
			this.table.TabIndex = 2;
			this.table.DoubleClick += new System.EventHandler(this.table_DoubleClick);
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuNewItem,
			this.mnuModItem,
			this.mnuDelItem});
			// 
			// mnuNewItem
			// 
			this.mnuNewItem.Index = 0;
			this.mnuNewItem.Text = "Új tétel beszúrása";
			this.mnuNewItem.Click += new System.EventHandler(this.btnProduct_Click);
			// 
			// mnuModItem
			// 
			this.mnuModItem.Index = 1;
			this.mnuModItem.Text = "Kijelölt tétel módosítása";
			this.mnuModItem.Click += new System.EventHandler(this.table_DoubleClick);
			// 
			// mnuDelItem
			// 
			this.mnuDelItem.Index = 2;
			this.mnuDelItem.Text = "Kijelölt tétel törlése";
			this.mnuDelItem.Click += new System.EventHandler(this.mnuDelItem_Click);
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(300, 488);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(76, 16);
			this.label18.Text = "Nettó összes";
			// 
			// txtNettoSum
			// 
			this.txtNettoSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtNettoSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtNettoSum.Location = new System.Drawing.Point(376, 484);
			this.txtNettoSum.Name = "txtNettoSum";
			this.txtNettoSum.ReadOnly = true;
			this.txtNettoSum.Size = new System.Drawing.Size(112, 26);
			this.txtNettoSum.TabStop = false;
			this.txtNettoSum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(500, 488);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(92, 16);
			this.label19.Text = "Bruttó összesen";
			// 
			// txtBruttoSum
			// 
			this.txtBruttoSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBruttoSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.txtBruttoSum.Location = new System.Drawing.Point(592, 484);
			this.txtBruttoSum.Name = "txtBruttoSum";
			this.txtBruttoSum.ReadOnly = true;
			this.txtBruttoSum.Size = new System.Drawing.Size(128, 26);
			this.txtBruttoSum.TabStop = false;
			this.txtBruttoSum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// groupBox4
			// 
			this.groupBox4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox4.Location = new System.Drawing.Point(0, 516);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(728, 4);
			this.groupBox4.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnSuspend);
			this.panel1.Controls.Add(this.btnPrintPreview);
			this.panel1.Controls.Add(this.btnPrint);
			this.panel1.Controls.Add(this.btnSave);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 520);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(728, 44);
			this.panel1.TabIndex = 3;
			// 
			// btnSuspend
			// 
			this.btnSuspend.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			this.btnSuspend.DefaultScheme = true;
			this.btnSuspend.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSuspend.Enabled = false;
			this.btnSuspend.Hint = "";
			this.btnSuspend.Location = new System.Drawing.Point(8, 10);
			this.btnSuspend.Name = "btnSuspend";
			this.btnSuspend.Size = new System.Drawing.Size(104, 24);
			this.btnSuspend.TabIndex = 0;
			this.btnSuspend.Text = "Felfüggeszt";
			this.btnSuspend.Click += new System.EventHandler(this.btnSuspend_Click);
			// 
			// btnPrintPreview
			// 
			this.btnPrintPreview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			this.btnPrintPreview.DefaultScheme = true;
			this.btnPrintPreview.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnPrintPreview.Enabled = false;
			this.btnPrintPreview.Hint = "";
			this.btnPrintPreview.Location = new System.Drawing.Point(272, 10);
			this.btnPrintPreview.Name = "btnPrintPreview";
			this.btnPrintPreview.Size = new System.Drawing.Size(104, 24);
			this.btnPrintPreview.TabIndex = 1;
			this.btnPrintPreview.Text = "Nyomtatási kép";
			this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			this.btnPrint.DefaultScheme = true;
			this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnPrint.Enabled = false;
			this.btnPrint.Hint = "";
			this.btnPrint.Location = new System.Drawing.Point(384, 10);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(104, 24);
			this.btnPrint.TabIndex = 2;
			this.btnPrint.Text = "Rögzítés";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			this.btnSave.DefaultScheme = true;
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSave.Enabled = false;
			this.btnSave.Hint = "";
			this.btnSave.Location = new System.Drawing.Point(496, 10);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(120, 24);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "Rögzít és nyomtat";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(236)))), ((int)(((byte)(233)))), ((int)(((byte)(216)))));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(624, 10);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(96, 24);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Mégse";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmInvoiceEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(728, 564);
			this.ControlBox = false;
			this.Controls.Add(this.groupPartner);
			this.Controls.Add(this.groupItem);
			this.Controls.Add(this.table);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.txtNettoSum);
			this.Controls.Add(this.label19);
			this.Controls.Add(this.txtBruttoSum);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInvoiceEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Számla készítése";
			this.Load += new System.EventHandler(this.frmInvoiceEdit_Load);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.groupPartner.ResumeLayout(false);
			this.groupItem.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Load
		/// <summary>
		/// Chooses the document type from the flags, loads the payment modes (and currencies for
		/// an English invoice) and, when InProgressID is set, the document the form starts from.
		/// The demo limit is checked here for every new document.
		/// </summary>
		private void frmInvoiceEdit_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Only the first flag that is set picks the type. A correction or an English
				// invoice stays SZLAKI and only gets its own title.
				if (m_IsOrder)
				{
					m_InvoiceType	= "ORDER";
					m_PrintingType	= "ORDER_SAVE";
					this.Text		= "Rendelés felvétele";
				}
				else if (m_IsCarry)
				{
					m_InvoiceType	= "SZALKI";
					m_PrintingType	= "CARRY_SAVE";
					this.Text		= "Szállítólevél készítése";
				}
				else if (m_IsInvoiceIn)
				{
					m_InvoiceType	= "SZLABE";
					m_PrintingType	= "INVOICE_IN_SAVE";
					this.Text		= "Bejövő számla rögzítése";
					labInvoiceNumber.Visible	= true;
					txtInvoiceNumber.Visible	= true;
					// The supplier's number becomes a required field for the CheckData call in
					// ValidatePage.
					txtInvoiceNumber.AllowNull	= false;
				}
				else if (m_IsCorrection)
					this.Text		= "Helyesbítő számla készítése";
				else if (m_IsEngInvoice)
					this.Text		= "Devizás számla készítése";

				// Runs after the type is chosen so the demo limit is checked for the right
				// document type; a refused demo closes with Cancel.
				if (CashFlow.BusinessLogic.Helpers.IsDEMO && !Helpers.DemoInvoiceAccess(m_InvoiceType))
				{
					this.DialogResult = DialogResult.Cancel;
					this.Close();
					return;
				}

				// Orders and the delivery notes made from them use the payment modes kept for
				// orders; invoices use their own.
				DataSet dsPayMode = SqlHelpers.RunSqlReturnDataSet("SELECT cCode, cName FROM PaymentMode WHERE cInvoiceType = ? ORDER BY nRank",
					m_InvoiceType == "SZLAKI" || m_InvoiceType == "SZLABE" ? "SZLAKI" : "ORDER");
				if (dsPayMode.Tables.Count > 0)
					cmbPaymentMode.LoadListItem(dsPayMode.Tables[0], "cCode", "cName", true);

				if (m_IsEngInvoice)
				{
					labCurrency.Visible		= true;
					cmbCurrency.Visible		= true;
					txtCurrPrice.Visible	= true;
					// Currency and rate become required, so PrepareViewer can parse the currency
					// as a GUID once ValidatePage has passed.
					cmbCurrency.AllowNull	= false;
					txtCurrPrice.AllowNull	= false;
					Currency currency = new Currency();
					DataSet dsCurrency = currency.SelectAll();
					if (dsCurrency.Tables.Count > 0)
						cmbCurrency.LoadListItem(dsCurrency.Tables[0], "uID", "cCurrencyShort", false);
				}

				// A conversion or a correction cannot be parked, because the list of suspended
				// documents reopens a document without its origin; nor can an incoming invoice,
				// which that list does not show.
				btnSuspend.Visible = !(m_IsCorrection || m_ItemFromOrder || m_ItemFromCarry || m_IsInvoiceIn);

				// LoadDocument must run before FillDatagrid so the loaded items show, and
				// CheckInvoicePrint comes last so the buttons reflect them.
				if (m_InProgressID != Guid.Empty)
					LoadDocument();

				FillDatagrid();
				CheckInvoicePrint();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Takes partner, payment mode, currency and rate, remarks and items of the InProgressID
		/// document. A suspended document also keeps its accomplish date; a correction remembers
		/// the number of the document it corrects.
		/// </summary>
		private void LoadDocument()
		{
			Invoice InvoiceBL = new Invoice();
			DataSet ds = InvoiceBL.SelectByID(m_InProgressID);
			if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
				return;
			DataRow dr = ds.Tables[0].Rows[0];
			// An empty partner column keeps m_PartnerID at Guid.Empty.
			if (dr["uBuyerPartnerID"].ToString().Length > 0)
				m_PartnerID			= new Guid(dr["uBuyerPartnerID"].ToString());
			// Called here only for the price group and remark. The buyer fields are then taken
			// from the document row, so the document keeps the address it was made with even if
			// the partner's data has since changed.
			ReadPartnerData();
			txtPartnerName.Text		= dr["cBuyerName"].ToString();
			txtZipCode.Text			= dr["cBuyerZip"].ToString();
			txtCity.Text			= dr["cBuyerCity"].ToString();
			txtAddress.Text			= dr["cBuyerAddress"].ToString();
			txtTaxNumber.Text		= dr["cBuyerTaxNumber"].ToString();
			txtRemark.Text			= dr["cRemark"].ToString();
			txtExtOrder1.Text		= dr["cExtOrder1"].ToString();
			txtExtOrder2.Text		= dr["cExtOrder2"].ToString();
			// This may raise SelectedIndexChanged and so SetPaymentEnd, but that does not happen
			// when the selection stays the same; hence the explicit call at the end.
			cmbPaymentMode.SelectedValue = dr["cPaymentModeCode"].ToString();
			if (m_IsEngInvoice && dr["uCurrencyRef"].ToString().Length > 0)
			{
				cmbCurrency.SelectedValue = dr["uCurrencyRef"].ToString();
				txtCurrPrice.Text	= dr["nCurrActPrice"].ToString();
			}
			// Conversions and corrections keep the picker's initial accomplish date instead of the
			// source's date.
			if (!m_IsCorrection && !m_ItemFromOrder && !m_ItemFromCarry && dr["dAccomplishDate"] != DBNull.Value)
				dtpAccomplish.Value	= Convert.ToDateTime(dr["dAccomplishDate"]);
			if (m_IsCorrection)
				m_StornoInvoiceNumber = dr["cInvoiceNumber"].ToString();
			m_InvoiceItems			= InvoiceBL.CreateInvoiceItems(m_InProgressID);
			// m_SourceItems must not be the same list object as m_InvoiceItems, which is edited in
			// place by add, replace and remove; hence the second call instead of an assignment.
			if (m_ItemFromOrder || m_ItemFromCarry)
				m_SourceItems		= InvoiceBL.CreateInvoiceItems(m_InProgressID);
			SetPaymentEnd();
		}
		#endregion

		#region Partner
		private void btnPartner_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmPartnerSelect frmClient = new frmPartnerSelect();
				frmClient.SelectMode = true;
				frmClient.ShowDialog();
				// A cancelled selection returns Guid.Empty and leaves the current partner in
				// place.
				if (frmClient.SelectedItemID != Guid.Empty)
					SetPartner(frmClient.SelectedItemID);
				this.CheckInvoicePrint();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Fills the buyer fields from the partner and takes its price group, discount and invoice
		/// remark for the next items.
		/// </summary>
		private void SetPartner(Guid partnerID)
		{
			// Set first because ReadPartnerData reads by m_PartnerID. If no row is found, the ID
			// stays changed while the fields keep their old text.
			m_PartnerID = partnerID;
			DataRow dr = ReadPartnerData();
			if (dr == null)
				return;
			txtPartnerName.Text		= dr["cName"].ToString();
			txtZipCode.Text			= dr["cZip"].ToString();
			txtCity.Text			= dr["cCity"].ToString();
			txtAddress.Text			= dr["cAddress"].ToString();
			txtTaxNumber.Text		= dr["cTaxNumber"].ToString();
			// Replaces whatever remark was typed with the partner's invoice remark, even when that
			// remark is empty.
			txtRemark.Text			= m_PartnerRemark;
			SetPaymentEnd();
		}

		/// <summary>
		/// Reads the partner row and keeps its price group (1 to 4) and invoice remark. Returns
		/// null when there is no such partner.
		/// </summary>
		private DataRow ReadPartnerData()
		{
			Partner PartnerBL = new Partner();
			DataSet dsPartner = PartnerBL.SelectByID(m_PartnerID);
			if (dsPartner.Tables.Count == 0 || dsPartner.Tables[0].Rows.Count == 0)
				return null;
			DataRow dr			= dsPartner.Tables[0].Rows[0];
			m_PriceGroup		= Helpers.ConvertToInt(dr["nPriceGroup"].ToString());
			// Any group outside 1 to 4 falls back to 1, for example 0 or 5, so SetProduct's index
			// stays within the four prices.
			if (m_PriceGroup < 1 || m_PriceGroup > 4)
				m_PriceGroup	= 1;
			m_PartnerRemark		= dr["cInvoiceRemark"].ToString();
			return dr;
		}

		/// <summary>
		/// Payment deadline: the creation date plus the time limit of the payment mode. A partner
		/// with its own payment days gets those instead, unless the mode is paid on the spot.
		/// </summary>
		private void SetPaymentEnd()
		{
			// With no payment mode selected the lookup runs with an empty code.
			string code = cmbPaymentMode.SelectedValue == null ? "" : cmbPaymentMode.SelectedValue.ToString();
			int days = Helpers.ConvertToInt(SqlHelpers.RunSqlReturnValue("SELECT nTimeLimit FROM PaymentMode WHERE cCode = ?", code));
			// A mode with no time limit (0 days) ignores the partner's days. Example: a mode of 8
			// days and a partner with 30 gives 30, a mode of 0 with that partner gives 0, and a
			// partner with 0 keeps the mode's 8.
			if (days > 0 && m_PartnerID != Guid.Empty)
			{
				int partnerDays = Helpers.ConvertToInt(SqlHelpers.RunSqlReturnValue("SELECT nPayDays FROM Partner WHERE uID = ?", m_PartnerID.ToString()));
				if (partnerDays > 0)
					days = partnerDays;
			}
			// Counted from the creation date's Date, so the time of day is dropped.
			dtpPaymentEnd.Value = dtpCreation.Value.Date.AddDays(days);
		}

		private void cmbPaymentMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				SetPaymentEnd();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Offers the rate of the chosen currency that is valid today.
		/// </summary>
		private void cmbCurrency_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				// Cleared first, so the rate of the previous currency never stays when the new one
				// has no valid rate.
				txtCurrPrice.Text = string.Empty;
				if (cmbCurrency.SelectedValue == null || cmbCurrency.SelectedValue.ToString().Length == 0)
					return;
				// dFrom is compared with the current time and dTo with today's midnight, so a rate
				// whose dTo is today still counts for the whole day; the newest start comes first.
				DataSet ds = SqlHelpers.RunSqlReturnDataSet("SELECT nCurrPrice FROM CurrencyItem WHERE uCurrencyRef = ? AND bIsActive = '1' AND dFrom <= ? AND dTo >= ? ORDER BY dFrom DESC",
					cmbCurrency.SelectedValue.ToString(), DateTime.Now, DateTime.Now.Date);
				if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
					txtCurrPrice.Text = ds.Tables[0].Rows[0]["nCurrPrice"].ToString();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion

		#region Items
		private void btnProduct_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmProductSelect frmProduct = new frmProductSelect();
				frmProduct.SelectMode = true;
				frmProduct.LastSelectedItemId = m_LastProductID;
				frmProduct.ShowDialog();
				// A cancelled selection leaves the entry row untouched.
				if (frmProduct.SelectedItemID != Guid.Empty)
				{
					SetProduct(frmProduct.SelectedItemID);
					txtProdQuantity.Focus();
					txtProdQuantity.SelectAll();
				}
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Loads the product into the entry row: quantity 1, the four sale prices in the price
		/// list with the partner's price group chosen, the partner's discount and the product's
		/// VAT.
		/// </summary>
		private void SetProduct(Guid productID)
		{
			// Raised so that writing quantity, price and discount does not run CalcItemPrice on
			// half-filled fields. The finally block lowers it even on the early return, which then
			// skips CalcItemPrice and leaves the entry row as it was.
			m_updating = true;
			try
			{
				Product ProductBL = new Product();
				DataSet dsProduct = ProductBL.SelectByID(productID);
				if (dsProduct.Tables.Count == 0 || dsProduct.Tables[0].Rows.Count == 0)
					return;
				DataRow dr			= dsProduct.Tables[0].Rows[0];
				// The product becomes current only once its row is found.
				m_ProductID			= productID;
				m_LastProductID		= productID;
				m_quantityunit		= dr["cQuantitativeUnit"].ToString();
				// May be a fraction or a percentage; VatRate reads both.
				m_vat				= ProductBL.ProductVat(productID);
				m_ksh				= dr["cVtszSzj"].ToString();
				m_barcode			= dr["cBarCode"].ToString();
				txtProdName.Text	= String.Format("{0}-{1}", dr["cProductCode"].ToString(), dr["cName"].ToString());
				txtProdQuantity.Text = "1";

				DataTable dt = new DataTable();
				dt.Columns.Add("nPriceGroup");
				dt.Columns.Add("cSaleNetto");
				// On a foreign-currency invoice the forint prices are offered at the given rate.
				double rate = m_IsEngInvoice ? Helpers.ConvertToDouble(txtCurrPrice.Text) : 0;
				for (int i = 1; i <= 4; i++)
				{
					double price = Helpers.ConvertToDouble(dr["nSalePriceNetto" + i.ToString()].ToString());
					// The rate is 0 for a forint invoice or an empty rate field, and prices then
					// stay in forints. Example: 10000 at a rate of 400 gives 25.
					if (rate > 0)
						price = CashFlow.BusinessLogic.Helpers.FormatDouble(price / rate, 2);
					dt.Rows.Add(new object[] { i.ToString(), price.ToString() });
				}
				cmbNetto.LoadListItem(dt, "nPriceGroup", "cSaleNetto", true);
				cmbNetto.SelectedIndex = m_PriceGroup - 1;
				// Sets the editable text as well, because CalcItemPrice and AddToInvoiceItemList
				// read the price from Text, not from the selection.
				cmbNetto.Text		= dt.Rows[m_PriceGroup - 1]["cSaleNetto"].ToString();
				txtDiscount.Text	= Helpers.ConvertToDouble(SqlHelpers.RunSqlReturnValue("SELECT nDiscount FROM Partner WHERE uID = ?", m_PartnerID.ToString())).ToString();
			}
			finally
			{
				m_updating = false;
			}
			CalcItemPrice();
		}

		/// <summary>
		/// Net price after discount, gross unit price and line total of the entry row. Example:
		/// net 1000, discount 10 %, VAT 27 % and quantity 2 give 900 net, 1143 gross and 2286.
		/// </summary>
		private void CalcItemPrice()
		{
			// "+" is enabled only while a product sits in the entry row.
			btnAddInvoiceItem.Enabled = (m_ProductID != Guid.Empty);
			if (m_ProductID == Guid.Empty)
				return;
			double netto	= Helpers.ConvertToDouble(cmbNetto.Text) * (1 - Helpers.ConvertToDouble(txtDiscount.Text) / 100);
			double brutto	= netto * (1 + VatRate(m_vat));
			m_updating = true;
			try
			{
				txtBrutto.Text		= Amount(brutto);
				// Multiplies the unrounded gross unit price, so the line total can differ from the
				// shown unit price times the quantity: 13.081 times 10 is 130.81, not 13 times 10.
				txtBruttoTotal.Text	= Amount(brutto * Helpers.ConvertToDouble(txtProdQuantity.Text));
			}
			finally
			{
				m_updating = false;
			}
		}

		/// <summary>
		/// The VAT of an item as a fraction. As in Helpers.CreateInvoiceReport, a value above 1 is
		/// a percentage: 27 gives 0.27.
		/// </summary>
		private double VatRate(double vat)
		{
			// Exactly 1 is taken as a fraction, so it means 100 %.
			return vat > 1 ? vat / 100 : vat;
		}

		private void txtItem_TextChanged(object sender, System.EventArgs e)
		{
			// Ignores changes written by code while m_updating is raised.
			if (m_updating) return;
			try
			{
				CalcItemPrice();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void btnAddInvoiceItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				AddToInvoiceItemList();
				CheckInvoicePrint();
				btnProduct.Focus();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Builds the item of the entry row; its SaleNetto is the price after discount. An empty
		/// or zero quantity is refused. A product already in the list is replaced at its place
		/// when the user agrees.
		/// </summary>
		private void AddToInvoiceItemList()
		{
			if (m_ProductID == Guid.Empty)
				return;
			double quantity = Helpers.ConvertToDouble(txtProdQuantity.Text);
			// A negative quantity passes, since the quantity field's character set allows a minus
			// sign.
			if (quantity == 0)
			{
				MessageBox.Show("A mennyiség nincs megadva.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
				txtProdQuantity.Focus();
				return;
			}
			double discount = Helpers.ConvertToDouble(txtDiscount.Text);
			// SaleNetto holds the discounted price: a list price of 1000 with a 10 % discount
			// stores 900.
			CashFlow.BusinessLogic.Helpers.InvoiceProductItem IPI =
				new CashFlow.BusinessLogic.Helpers.InvoiceProductItem(
				txtProdName.Text,
				quantity,
				discount,
				Helpers.ConvertToDouble(cmbNetto.Text) * (1 - discount / 100),
				0,
				m_ProductID, "", m_quantityunit, m_vat, m_ksh, m_barcode);

			bool bFind = false;
			for (int j = 0; j < m_InvoiceItems.Count; j++)
			{
				CashFlow.BusinessLogic.Helpers.InvoiceProductItem ipi = (CashFlow.BusinessLogic.Helpers.InvoiceProductItem)m_InvoiceItems[j];
				if (ipi.ProductID == m_ProductID)
				{
					bFind = true;
					// Answering No returns before the grid is redrawn and the entry row cleared,
					// so the user can still change the row.
					if (MessageBox.Show("A beszúrandó tétel már benne van a listában ? \n Írjuk felül az új értékekkel ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
						m_InvoiceItems[j] = IPI;
					else
						return;
				}
			}
			if (!bFind)
				m_InvoiceItems.Add(IPI);

			// The grid is redrawn from the list before the entry row is cleared.
			FillDatagrid();
			ClearProductInput();
		}

		private void ClearProductInput()
		{
			// Raised so that clearing the fields does not trigger recalculation; m_LastProductID
			// is kept.
			m_updating = true;
			try
			{
				m_ProductID = Guid.Empty;
				txtProdName.Text = "";
				txtProdQuantity.Text = "";
				// A data-bound ComboBox does not allow its Items to be changed, so the binding is
				// dropped before Items.Clear.
				cmbNetto.DataSource = null;
				cmbNetto.Items.Clear();
				cmbNetto.Text = "";
				txtDiscount.Text = "";
				txtBrutto.Text = "";
				txtBruttoTotal.Text = "";
				btnAddInvoiceItem.Enabled = false;
			}
			finally
			{
				m_updating = false;
			}
		}

		/// <summary>
		/// Rebuilds the item grid and the two document sums, after discount. As on the printed
		/// document, the VAT is computed per VAT rate on the rate's net total and rounded (to
		/// whole forints; to cents on a foreign-currency invoice).
		/// </summary>
		private void FillDatagrid()
		{
			table.BeginUpdate();

			// The hidden first column holds ProductID, which the delete and edit handlers match
			// against the list.
			XPTable.Models.TextColumn ItemID = new XPTable.Models.TextColumn();
			ItemID.Text = "ID";
			ItemID.Editable = false;
			ItemID.Visible = false;
			XPTable.Models.TextColumn ItemDescription = new XPTable.Models.TextColumn();
			ItemDescription.Text = "Termék megnevezése";
			ItemDescription.Editable = false;
			ItemDescription.Width = 290;
			XPTable.Models.TextColumn ItemQuantity = new XPTable.Models.TextColumn();
			ItemQuantity.Text = "Mennyiség";
			ItemQuantity.Editable = false;
			ItemQuantity.Alignment = XPTable.Models.ColumnAlignment.Right;
			ItemQuantity.Width = 70;
			XPTable.Models.TextColumn ItemNetto = new XPTable.Models.TextColumn();
			ItemNetto.Text = "Nettó ár";
			ItemNetto.Editable = false;
			ItemNetto.Alignment = XPTable.Models.ColumnAlignment.Right;
			ItemNetto.Width = 70;
			XPTable.Models.TextColumn ItemTax = new XPTable.Models.TextColumn();
			ItemTax.Text = "ÁFA";
			ItemTax.Editable = false;
			ItemTax.Alignment = XPTable.Models.ColumnAlignment.Center;
			ItemTax.Width = 45;
			XPTable.Models.TextColumn ItemDiscount = new XPTable.Models.TextColumn();
			ItemDiscount.Text = "Kedv.";
			ItemDiscount.Editable = false;
			ItemDiscount.Alignment = XPTable.Models.ColumnAlignment.Center;
			ItemDiscount.Width = 45;
			XPTable.Models.TextColumn Price = new XPTable.Models.TextColumn();
			Price.Text = "Nettó össz.";
			Price.Editable = false;
			Price.Alignment = XPTable.Models.ColumnAlignment.Right;
			Price.Width = 80;
			XPTable.Models.TextColumn MoneyValue = new XPTable.Models.TextColumn();
			MoneyValue.Text = "Bruttó össz.";
			MoneyValue.Editable = false;
			MoneyValue.Alignment = XPTable.Models.ColumnAlignment.Right;
			MoneyValue.Width = 80;
			this.table.ColumnModel = new XPTable.Models.ColumnModel(new XPTable.Models.Column[]
				{ItemID,ItemDescription,ItemQuantity,ItemNetto,ItemTax,ItemDiscount,Price,MoneyValue});

			XPTable.Models.TableModel tmProducts = new XPTable.Models.TableModel();
			double dNettoSum = 0;
			double dBruttoSum = 0;
			Hashtable vatBases = new Hashtable();
			for (int i = 0; i < m_InvoiceItems.Count; i++)
			{
				CashFlow.BusinessLogic.Helpers.InvoiceProductItem ipi = (CashFlow.BusinessLogic.Helpers.InvoiceProductItem)m_InvoiceItems[i];
				// The line net is rounded to two decimals: 900 times 3 gives 2700.
				double dNetto	= CashFlow.BusinessLogic.Helpers.FormatDouble(ipi.SaleNetto * ipi.Quantity, 2);
				double dBrutto	= dNetto * (1 + VatRate(ipi.Vat));
				dNettoSum		+= dNetto;
				// Keyed by the fraction, so a VAT of 27 and of 0.27 fall into the same group. Two
				// 27 % lines of 10.5 net give one VAT of 5.67 before rounding, not two of 2.835.
				vatBases[VatRate(ipi.Vat)] = (vatBases[VatRate(ipi.Vat)] == null ? 0 : (double)vatBases[VatRate(ipi.Vat)]) + dNetto;
				XPTable.Models.Cell[] cells = {new XPTable.Models.Cell(ipi.ProductID.ToString()),
											  new XPTable.Models.Cell(ipi.ProductName),
											  new XPTable.Models.Cell(ipi.Quantity.ToString()),
											  new XPTable.Models.Cell(CashFlow.BusinessLogic.Helpers.FormatDouble(ipi.SaleNetto, 2).ToString()),
											  new XPTable.Models.Cell(String.Format("{0} %", (VatRate(ipi.Vat) * 100).ToString())),
											  new XPTable.Models.Cell(String.Format("{0} %", ipi.Discount.ToString())),
											  new XPTable.Models.Cell(Amount(dNetto)),
											  new XPTable.Models.Cell(Amount(dBrutto))};
				tmProducts.Rows.Add(new XPTable.Models.Row(cells));
			}
			// The gross sum is the net sum plus the rounded VAT of each rate, so it can differ
			// from the sum of the row gross cells.
			dBruttoSum = dNettoSum;
			foreach (double rate in vatBases.Keys)
				dBruttoSum += m_IsEngInvoice ? CashFlow.BusinessLogic.Helpers.FormatDouble((double)vatBases[rate] * rate, 2)
					: CashFlow.BusinessLogic.Helpers.Round((double)vatBases[rate] * rate);
			txtNettoSum.Text	= Amount(dNettoSum);
			txtBruttoSum.Text	= Amount(dBruttoSum);

			table.TableModel = tmProducts;
			table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
			table.TableModel.RowHeight += 3;
			table.FullRowSelect = true;
			table.EndUpdate();
		}

		/// <summary>
		/// An amount as the document shows it: whole forints, or cents on a foreign-currency
		/// invoice.
		/// </summary>
		private string Amount(double value)
		{
			return (m_IsEngInvoice ? CashFlow.BusinessLogic.Helpers.FormatDouble(value, 2) : CashFlow.BusinessLogic.Helpers.Round(value)).ToString();
		}

		/// <summary>
		/// Takes the selected item out of the list into the entry row, to be changed and added
		/// again with "+".
		/// </summary>
		private void table_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				// With no row selected only the buttons are re-checked.
				Guid ID = Helpers.GetSelectedID(table);
				if (ID != Guid.Empty)
				{
					// The item leaves the list at once and comes back only when "+" is pressed
					// again.
					CashFlow.BusinessLogic.Helpers.InvoiceProductItem ipi = RemoveFromInvoiceItemList(ID);
					if (ipi != null)
					{
						m_updating = true;
						try
						{
							m_ProductID				= ipi.ProductID;
							m_quantityunit			= ipi.QuantitativeUnit;
							m_vat					= ipi.Vat;
							m_ksh					= ipi.Ksh;
							m_barcode				= ipi.Barcode;
							txtProdName.Text		= ipi.ProductName;
							txtProdQuantity.Text	= ipi.Quantity.ToString();
							txtDiscount.Text		= ipi.Discount.ToString();
							// The price list is unbound, so only the recovered price shows.
							cmbNetto.DataSource		= null;
							// Undoes the discount: a SaleNetto of 900 at 10 % gives back 1000. A
							// 100 % discount cannot be inverted (division by zero), so 0 is shown.
							cmbNetto.Text			= (ipi.Discount == 100 ? 0 : ipi.SaleNetto / (1 - ipi.Discount / 100)).ToString();
						}
						finally
						{
							m_updating = false;
						}
						CalcItemPrice();
					}
					FillDatagrid();
				}
				CheckInvoicePrint();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void mnuDelItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				Guid ID = Helpers.GetSelectedID(table);
				if (ID != Guid.Empty)
				{
					RemoveFromInvoiceItemList(ID);
					FillDatagrid();
				}
				CheckInvoicePrint();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private CashFlow.BusinessLogic.Helpers.InvoiceProductItem RemoveFromInvoiceItemList(Guid productID)
		{
			for (int j = 0; j < m_InvoiceItems.Count; j++)
			{
				CashFlow.BusinessLogic.Helpers.InvoiceProductItem ipi = (CashFlow.BusinessLogic.Helpers.InvoiceProductItem)m_InvoiceItems[j];
				// Only the first match is removed; null is returned when the product is not in the
				// list.
				if (ipi.ProductID == productID)
				{
					m_InvoiceItems.RemoveAt(j);
					return ipi;
				}
			}
			return null;
		}
		#endregion

		#region Validation
		/// <summary>
		/// The print and save buttons need a buyer name and address and at least one item.
		/// </summary>
		private void CheckInvoicePrint()
		{
			// The tax number is not required. Suspend is enabled too but may be hidden.
			bool enabled = txtPartnerName.Text.Length > 0
				&& txtZipCode.Text.Length > 0
				&& txtCity.Text.Length > 0
				&& txtAddress.Text.Length > 0
				&& m_InvoiceItems.Count > 0;
			btnPrint.Enabled		= enabled;
			btnPrintPreview.Enabled	= enabled;
			btnSave.Enabled			= enabled;
			btnSuspend.Enabled		= enabled;
		}

		private void txtPartner_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				CheckInvoicePrint();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// The required fields (buyer, payment mode, currency of an English invoice) are checked
		/// by CheckData; a document without items is refused with a message.
		/// </summary>
		private bool ValidatePage()
		{
			if (!Helpers.CheckData(this))
				return false;
			if (m_InvoiceItems.Count <= 0)
			{
				txtProdName.Focus();
				MessageBox.Show("A számlához nincs tétel rendelve.\nVálasszon tételt a termékek közül majd rendelje a számlához a \"+\" gombbal.", "",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			return true;
		}
		#endregion

		#region Printing and saving
		/// <summary>
		/// Builds the document data of frmReportViewer from the form, with the given printing
		/// type. An English invoice also passes the currency, its rate and the net sum (its prices
		/// are in the currency).
		/// </summary>
		private void PrepareViewer(frmReportViewer frmPrint, string printingType)
		{
			frmPrint.FormBorderStyle	= FormBorderStyle.Sizable;
			frmPrint.InvoiceItems		= m_InvoiceItems;
			frmPrint.InvoiceData		= CreateInvoiceData();
			frmPrint.InvoiceType		= m_InvoiceType;
			frmPrint.PrintingType		= printingType;
			frmPrint.PartnerRemark		= m_PartnerRemark;
			if (m_IsEngInvoice)
			{
				frmPrint.IsEngInvoice	= true;
				// Safe to parse here only because ValidatePage has already required a currency.
				frmPrint.CurrID			= new Guid(cmbCurrency.SelectedValue.ToString());
				frmPrint.CurrShort		= cmbCurrency.Text;
				frmPrint.ActCurrPrice	= Helpers.ConvertToDouble(txtCurrPrice.Text);
				// Taken from the shown text, so it is the sum as displayed with two decimals.
				frmPrint.CurrNetto		= Helpers.ConvertToDouble(txtNettoSum.Text);
			}
		}

		/// <summary>
		/// The one-row document data, made by the business logic from the form's fields and items.
		/// </summary>
		private DataSet CreateInvoiceData()
		{
			Invoice InvoiceBL = new Invoice();
			string payMode = cmbPaymentMode.SelectedValue == null ? "" : cmbPaymentMode.SelectedValue.ToString();
			// InProgressID becomes the order, delivery note or corrected document ID depending on
			// the flag; a reopened suspended document links none of them.
			Guid orderID = m_ItemFromOrder ? m_InProgressID : Guid.Empty;
			Guid carryID = m_ItemFromCarry ? m_InProgressID : Guid.Empty;
			Guid correctedID = m_IsCorrection ? m_InProgressID : Guid.Empty;
			string currency = m_IsEngInvoice ? cmbCurrency.Text : "";
			// Built from the rate as typed, for example "1 EUR = 400 HUF".
			string actCurrInfo = m_IsEngInvoice ? String.Format("1 {0} = {1} HUF", currency, txtCurrPrice.Text) : "";
			// Against the source: a product it did not have, or a source product in another
			// quantity (none at all included).
			bool isNewProduct = false;
			bool isQuantityDiff = false;
			// For every source product, the total quantities are compared. A product dropped from
			// the list counts as 0, so a source quantity of 5 against 3 or against nothing sets
			// the flag.
			foreach (CashFlow.BusinessLogic.Helpers.InvoiceProductItem source in m_SourceItems)
				if (ItemQuantity(m_InvoiceItems, source.ProductID) != ItemQuantity(m_SourceItems, source.ProductID))
					isQuantityDiff = true;
			// Skipped when there is no source, since otherwise every item would count as new.
			if (m_SourceItems.Count > 0)
				foreach (CashFlow.BusinessLogic.Helpers.InvoiceProductItem item in m_InvoiceItems)
					if (ItemQuantity(m_SourceItems, item.ProductID) == 0)
						isNewProduct = true;
			// The sums go as their displayed strings.
			return InvoiceBL.CreateInvoiceData(
				m_PartnerID,
				txtPartnerName.Text,
				txtZipCode.Text,
				txtCity.Text,
				txtAddress.Text,
				txtTaxNumber.Text,
				payMode,
				dtpAccomplish.Value,
				dtpCreation.Value,
				dtpPaymentEnd.Value,
				txtNettoSum.Text,
				txtBruttoSum.Text,
				txtInvoiceNumber.Text,
				txtRemark.Text,
				m_InvoiceItems,
				orderID,
				m_OrderInvoiceNr,
				carryID,
				m_CarryInvoiceNr,
				isQuantityDiff,
				m_IsCorrection,
				Helpers.actUser.UserName,
				txtExtOrder1.Text,
				txtExtOrder2.Text,
				m_IsEngInvoice,
				correctedID,
				m_StornoInvoiceNumber,
				"",
				"",
				0,
				0,
				isNewProduct,
				actCurrInfo,
				currency);
		}

		/// <summary>
		/// The quantity of a product in an item list, 0 when it is not there.
		/// </summary>
		private double ItemQuantity(ArrayList items, Guid productID)
		{
			double quantity = 0;
			foreach (CashFlow.BusinessLogic.Helpers.InvoiceProductItem item in items)
				if (item.ProductID == productID)
					quantity += item.Quantity;
			return quantity;
		}

		private void btnPrintPreview_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!ValidatePage()) return;
				frmReportViewer frmPrint = new frmReportViewer();
				// The result is ignored and the form stays open.
				PrepareViewer(frmPrint, "PREVIEW");
				frmPrint.ShowDialog();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Shows the document with the save printing type of its kind; the viewer saves it when
		/// it is printed. This form closes with OK only when the viewer does.
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!ValidatePage()) return;
				frmReportViewer frmPrint = new frmReportViewer();
				PrepareViewer(frmPrint, m_PrintingType);
				frmPrint.ShowDialog();
				if (frmPrint.DialogResult == DialogResult.OK)
					Finish();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Saves and prints without showing the viewer (PrintAndSave).
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!ValidatePage()) return;
				frmReportViewer frmPrint = new frmReportViewer();
				PrepareViewer(frmPrint, m_PrintingType);
				// Reading the property prints and saves; true means the document was saved.
				if (frmPrint.PrintAndSave)
					Finish();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Parks the document as SZLAKI_TMP, SZALKI_TMP or ORDER_TMP, which frmInvoiceInProgress
		/// lists. A reopened suspended document is replaced by the new one.
		/// </summary>
		private void btnSuspend_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!ValidatePage()) return;
				Invoice InvoiceBL = new Invoice();
				// Saved here directly with the type plus "_TMP", without the viewer.
				InvoiceBL.Save(CreateInvoiceData(), m_InvoiceItems, m_InvoiceType + "_TMP");
				Finish();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// A document reopened from the suspended list is deleted there once it is saved or
		/// suspended again; then the form closes with OK.
		/// </summary>
		private void Finish()
		{
			// For a conversion or a correction, InProgressID is the source document, which must
			// not be deleted.
			if (m_InProgressID != Guid.Empty && !m_IsCorrection && !m_ItemFromOrder && !m_ItemFromCarry)
			{
				// A slave installation deletes through the web service; otherwise the local
				// business logic does it.
				if (CashFlow.BusinessLogic.Helpers.IsSlave())
					Helpers.webSrv.DeleteInvoiceInProgress(m_InProgressID);
				else
					new Invoice().DeleteInvoiceInProgress(m_InProgressID);
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				// With an empty list the form closes without asking.
				if (m_InvoiceItems.Count > 0
					&& MessageBox.Show("Biztosan ki akar lépni ? Kilépéskor a bizonylat tartalma elvész!", "Figyelem", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
					return;
				// Closing a modal form this way gives the caller DialogResult.Cancel.
				this.Close();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion
	}
}
