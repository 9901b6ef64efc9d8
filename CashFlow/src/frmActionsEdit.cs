/*
 * Edits one partner's promotional agreement, or an offer when IsOffer is set. The partner picker
 * fills the header, and products go into the input fields one at a time, where CalcItemPrice keeps
 * the net and gross boxes consistent through their TextChanged handlers. Each added item goes into
 * m_ActionsItems, m_ItemsHash and the grid together, so a list index matches its grid row, and a
 * double-click moves an item back into the input fields. Preview and save both run
 * CreateActionsItem, which checks the header, builds a dsActions data set from m_ActionsItems and
 * hands it to frmReportViewerActions, whose OK also closes this form with OK. The caller sets
 * IsOffer, IsActionsFromOffer and OfferID before showing the form, because Load reads them, and
 * the first activation opens the partner and product pickers unless an offer was loaded.
 */
using System;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Data;
using System.Data.OleDb;

using Microsoft.Win32;
using CashFlow;
using CashFlow.BusinessLogic;
using CashFlow.Report;

namespace CashFlow
{
	public partial class frmActionsEdit : System.Windows.Forms.Form
	{
		#region Windows Controls
		/// <summary>
		/// Controls created, placed and wired to the handlers below by InitializeComponent.
		/// </summary>
		private System.Windows.Forms.GroupBox groupPartner;
		private System.Windows.Forms.Label labAccomplish;
		private CashFlow.Windows.Controls.McTextBox txtInvoiceNumber;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label13;
		private XPTable.Models.Table table;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox groupItem;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.Label label19;
		private CashFlow.Windows.Controls.McTextBox txtProdName;
		private System.Windows.Forms.Button btnProduct;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label17;
		private CashFlow.Windows.Controls.McTextBox txtBrutto;
		private CashFlow.Windows.Controls.McTextBox txtProdQuantity;
		private CashFlow.Windows.Controls.McTextBox txtPartnerName;
		private System.Windows.Forms.Button btnPartner;
		private CashFlow.Windows.Controls.McTextBox txtCity;
		private CashFlow.Windows.Controls.McTextBox txtZipCode;
		private CashFlow.Windows.Controls.McTextBox txtAddress;
		private CashFlow.Windows.Controls.McTextBox txtBruttoPrice;
		private CashFlow.Windows.Controls.TextComboBox cmbActionsType;
		private System.Windows.Forms.Button btnActionsType;
		private System.Windows.Forms.CheckBox cbReturns;
		private CashFlow.Windows.Controls.McTextBox nePayment;
		private System.Windows.Forms.Button btnAddItem;
		private System.Windows.Forms.DateTimePicker dtpActionsBegin;
		private System.Windows.Forms.DateTimePicker dtpActionsDate;
		private System.Windows.Forms.DateTimePicker dtpInvoiceStart;
		private System.Windows.Forms.DateTimePicker dtpActionsEnd;
		private System.Windows.Forms.DateTimePicker dtpInvoiceEnd;
		private System.Windows.Forms.Label label21;
		private CashFlow.Windows.Controls.TextComboBox cmbFelelos;
		private System.Windows.Forms.Label label1;
		private CashFlow.Windows.Controls.McTextBox txtRemark;
		private CashFlow.Windows.Controls.McTextBox cmbNetto;
		private System.Windows.Forms.CheckBox cbShowImage;
		private PinkieControls.ButtonXP btnCalendar;
		private PinkieControls.ButtonXP btnCancel;
		private PinkieControls.ButtonXP btnPrintPreview;
		private PinkieControls.ButtonXP btnSave;

		#endregion

		#region Private Members

		/// <summary>
		/// Load uses it to switch the captions and show the calendar button, and the report viewer
		/// receives it to treat the document as an offer.
		/// </summary>
		private Boolean m_IsOffer = false;
		/// <summary>
		/// When true, Load copies the offer m_OfferID into this form through LoadFromOffer.
		/// </summary>
		private Boolean m_IsActionsFromOffer = false;
		/// <summary>
		/// The offer to copy from. It is also passed to the report viewer, even when it stays
		/// Guid.Empty.
		/// </summary>
		private Guid m_OfferID = Guid.Empty;
		/// <summary>
		/// Filled only by LoadFromOffer. Otherwise it reaches the report viewer as an empty string.
		/// </summary>
		private string m_OfferNumber = "";
		
		/// <summary>
		/// Product currently in the input fields. Guid.Empty means none, and then CalcItemPrice
		/// disables the add button and AddToItemList adds nothing.
		/// </summary>
		private Guid m_ProductID = Guid.Empty;
		/// <summary>
		/// Product code and barcode of the product in the input fields, copied into each new item.
		/// </summary>
		private string m_Imdm = string.Empty;
		private string m_BarCode = string.Empty;
		/// <summary>
		/// Set by the type picker and by ReadInvoiceItem. New items take their type from the
		/// combo's selected value, not from this field.
		/// </summary>
		private Guid m_ActionsType = Guid.Empty;

		/// <summary>
		/// The last net base price. Quantity, "COMBO" and "DISC" recalculations start from it.
		/// </summary>
		private double m_Netto = 0;
		/// <summary>
		/// Last quantity, net and gross values parsed or computed by CalcItemPrice.
		/// </summary>
		private double m_ItemNetto = 0;
		private double m_ItemBrutto = 0;
		private double m_ItemQuantity = 0;
		
		/// <summary>
		/// Maps each list item's ItemID to its ProductID. It is used to find a product that is
		/// already in the list.
		/// </summary>
		private Hashtable m_ItemsHash = new Hashtable();

		/// <summary>
		/// Non-empty while CalcItemPrice writes back to the price boxes.
		/// </summary>
		private string m_EditTextBox = string.Empty;

		/// <summary>
		/// Partner data, filled by the partner picker or by LoadFromOffer. m_PartnerID drives the
		/// partner-specific price and TPN lookups, and the other fields are shown on screen and
		/// passed to the report.
		/// </summary>
		private Guid m_PartnerID = Guid.Empty;
		private string m_PartnerName = string.Empty;
		private string m_PartnerZip = string.Empty;
		private string m_PartnerCity = string.Empty;
		private string m_PartnerAddress = string.Empty;
		private string m_PartnerTaxNumber = string.Empty;

		/// <summary>
		/// Agreement items in the same order as the grid rows.
		/// </summary>
		private ArrayList m_ActionsItems = new ArrayList();
		/// <summary>
		/// Cleared by the first Activated event or by LoadFromOffer, so the pickers open on their
		/// own at most once.
		/// </summary>
		private Boolean m_FirstActivation = true;
		/// <summary>
		/// Set while fields are being filled by code, so CalcItemPrice ignores the TextChanged
		/// events this raises.
		/// </summary>
		private Boolean m_Updating = false;

		/// <summary>
		/// Designer container. Dispose releases it when it is set.
		/// </summary>
		private System.ComponentModel.Container components = null;
		#endregion

		#region Construteur and Destructor
		/// <summary>
		/// Only builds the controls. Partner and product selection start later, from
		/// frmActionsEdit_Activated.
		/// </summary>
		public frmActionsEdit()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Dispose form
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit dispose, not when called with false.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmActionsEdit));
			this.groupPartner = new System.Windows.Forms.GroupBox();
			this.cmbFelelos = new CashFlow.Windows.Controls.TextComboBox();
			this.label21 = new System.Windows.Forms.Label();
			this.dtpInvoiceEnd = new System.Windows.Forms.DateTimePicker();
			this.label13 = new System.Windows.Forms.Label();
			this.dtpInvoiceStart = new System.Windows.Forms.DateTimePicker();
			this.label10 = new System.Windows.Forms.Label();
			this.dtpActionsEnd = new System.Windows.Forms.DateTimePicker();
			this.label12 = new System.Windows.Forms.Label();
			this.txtPartnerName = new CashFlow.Windows.Controls.McTextBox();
			this.btnPartner = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.txtAddress = new CashFlow.Windows.Controls.McTextBox();
			this.txtCity = new CashFlow.Windows.Controls.McTextBox();
			this.txtZipCode = new CashFlow.Windows.Controls.McTextBox();
			this.dtpActionsBegin = new System.Windows.Forms.DateTimePicker();
			this.labAccomplish = new System.Windows.Forms.Label();
			this.txtInvoiceNumber = new CashFlow.Windows.Controls.McTextBox();
			this.dtpActionsDate = new System.Windows.Forms.DateTimePicker();
			this.label9 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.table = new XPTable.Models.Table();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCalendar = new PinkieControls.ButtonXP();
			this.btnSave = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.btnPrintPreview = new PinkieControls.ButtonXP();
			this.groupItem = new System.Windows.Forms.GroupBox();
			this.cbShowImage = new System.Windows.Forms.CheckBox();
			this.cmbNetto = new CashFlow.Windows.Controls.McTextBox();
			this.nePayment = new CashFlow.Windows.Controls.McTextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.cbReturns = new System.Windows.Forms.CheckBox();
			this.btnActionsType = new System.Windows.Forms.Button();
			this.cmbActionsType = new CashFlow.Windows.Controls.TextComboBox();
			this.label16 = new System.Windows.Forms.Label();
			this.btnAddItem = new System.Windows.Forms.Button();
			this.txtBruttoPrice = new CashFlow.Windows.Controls.McTextBox();
			this.txtBrutto = new CashFlow.Windows.Controls.McTextBox();
			this.txtProdQuantity = new CashFlow.Windows.Controls.McTextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.txtProdName = new CashFlow.Windows.Controls.McTextBox();
			this.btnProduct = new System.Windows.Forms.Button();
			this.label20 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtRemark = new CashFlow.Windows.Controls.McTextBox();
			this.groupPartner.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
			this.panel1.SuspendLayout();
			this.groupItem.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupPartner
			// 
			this.groupPartner.Controls.Add(this.cmbFelelos);
			this.groupPartner.Controls.Add(this.label21);
			this.groupPartner.Controls.Add(this.dtpInvoiceEnd);
			this.groupPartner.Controls.Add(this.label13);
			this.groupPartner.Controls.Add(this.dtpInvoiceStart);
			this.groupPartner.Controls.Add(this.label10);
			this.groupPartner.Controls.Add(this.dtpActionsEnd);
			this.groupPartner.Controls.Add(this.label12);
			this.groupPartner.Controls.Add(this.txtPartnerName);
			this.groupPartner.Controls.Add(this.btnPartner);
			this.groupPartner.Controls.Add(this.label5);
			this.groupPartner.Controls.Add(this.label6);
			this.groupPartner.Controls.Add(this.label8);
			this.groupPartner.Controls.Add(this.label11);
			this.groupPartner.Controls.Add(this.txtAddress);
			this.groupPartner.Controls.Add(this.txtCity);
			this.groupPartner.Controls.Add(this.txtZipCode);
			this.groupPartner.Controls.Add(this.dtpActionsBegin);
			this.groupPartner.Controls.Add(this.labAccomplish);
			this.groupPartner.Controls.Add(this.txtInvoiceNumber);
			this.groupPartner.Controls.Add(this.dtpActionsDate);
			this.groupPartner.Controls.Add(this.label9);
			this.groupPartner.Controls.Add(this.label7);
			this.groupPartner.Location = new System.Drawing.Point(5, 3);
			this.groupPartner.Name = "groupPartner";
			this.groupPartner.Size = new System.Drawing.Size(760, 117);
			this.groupPartner.TabIndex = 0;
			this.groupPartner.TabStop = false;
			this.groupPartner.Text = "Ügyfél adatai";
			// 
			// cmbFelelos
			// 
			this.cmbFelelos.AllowNull = true;
			this.cmbFelelos.BreakSort = false;
			this.cmbFelelos.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbFelelos.Location = new System.Drawing.Point(488, 85);
			this.cmbFelelos.MaxLength = 50;
			this.cmbFelelos.Name = "cmbFelelos";
			this.cmbFelelos.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbFelelos.Size = new System.Drawing.Size(155, 21);
			this.cmbFelelos.TabIndex = 10;
			this.cmbFelelos.ToolBarUse = false;
			this.cmbFelelos.ValidationErrorMessage = "Érvénytelen karakter!";
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(488, 69);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(88, 16);
			this.label21.TabIndex = 0;
			this.label21.Text = "Felelős";
			// 
			// dtpInvoiceEnd
			// 
			this.dtpInvoiceEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpInvoiceEnd.Location = new System.Drawing.Point(394, 85);
			this.dtpInvoiceEnd.Name = "dtpInvoiceEnd";
			this.dtpInvoiceEnd.Size = new System.Drawing.Size(90, 20);
			this.dtpInvoiceEnd.TabIndex = 9;
			this.dtpInvoiceEnd.Value = new System.DateTime(2006, 10, 8, 0, 0, 0, 0);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(394, 69);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(100, 16);
			this.label13.TabIndex = 0;
			this.label13.Text = "Számlázás vége :";
			// 
			// dtpInvoiceStart
			// 
			this.dtpInvoiceStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpInvoiceStart.Location = new System.Drawing.Point(296, 85);
			this.dtpInvoiceStart.Name = "dtpInvoiceStart";
			this.dtpInvoiceStart.Size = new System.Drawing.Size(90, 20);
			this.dtpInvoiceStart.TabIndex = 8;
			this.dtpInvoiceStart.Value = new System.DateTime(2006, 10, 8, 0, 0, 0, 0);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(296, 69);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(128, 16);
			this.label10.TabIndex = 0;
			this.label10.Text = "Számlázás kezdete :";
			// 
			// dtpActionsEnd
			// 
			this.dtpActionsEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpActionsEnd.Location = new System.Drawing.Point(202, 85);
			this.dtpActionsEnd.Name = "dtpActionsEnd";
			this.dtpActionsEnd.Size = new System.Drawing.Size(90, 20);
			this.dtpActionsEnd.TabIndex = 7;
			this.dtpActionsEnd.Value = new System.DateTime(2006, 10, 8, 0, 0, 0, 0);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(202, 69);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(100, 16);
			this.label12.TabIndex = 0;
			this.label12.Text = "Akció vége :";
			// 
			// txtPartnerName
			// 
			this.txtPartnerName.AllowNull = true;
			this.txtPartnerName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPartnerName.InvalidCharSet = "";
			this.txtPartnerName.Location = new System.Drawing.Point(16, 38);
			this.txtPartnerName.Name = "txtPartnerName";
			this.txtPartnerName.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtPartnerName.Size = new System.Drawing.Size(264, 20);
			this.txtPartnerName.TabIndex = 3;
			this.txtPartnerName.Text = "";
			this.txtPartnerName.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtPartnerName.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtPartnerName.ValidationMask = "";
			this.txtPartnerName.ValidCharSet = "";
			// 
			// btnPartner
			// 
			this.btnPartner.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnPartner.Location = new System.Drawing.Point(288, 38);
			this.btnPartner.Name = "btnPartner";
			this.btnPartner.Size = new System.Drawing.Size(32, 20);
			this.btnPartner.TabIndex = 4;
			this.btnPartner.Text = "...";
			this.btnPartner.Click += new System.EventHandler(this.btnPartner_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(496, 22);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 16);
			this.label5.TabIndex = 0;
			this.label5.Text = "Utca, házszám";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(384, 22);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(96, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "Város";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(336, 22);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(48, 16);
			this.label8.TabIndex = 0;
			this.label8.Text = "Ir.szám";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(16, 20);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(89, 16);
			this.label11.TabIndex = 0;
			this.label11.Text = "Megrendelő :";
			// 
			// txtAddress
			// 
			this.txtAddress.AllowNull = true;
			this.txtAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAddress.InvalidCharSet = "";
			this.txtAddress.Location = new System.Drawing.Point(496, 38);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtAddress.ReadOnly = true;
			this.txtAddress.Size = new System.Drawing.Size(256, 20);
			this.txtAddress.TabIndex = 0;
			this.txtAddress.TabStop = false;
			this.txtAddress.Text = "";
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
			this.txtCity.Location = new System.Drawing.Point(384, 38);
			this.txtCity.Name = "txtCity";
			this.txtCity.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtCity.ReadOnly = true;
			this.txtCity.TabIndex = 0;
			this.txtCity.TabStop = false;
			this.txtCity.Text = "";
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
			this.txtZipCode.Location = new System.Drawing.Point(336, 38);
			this.txtZipCode.MaxLength = 4;
			this.txtZipCode.Name = "txtZipCode";
			this.txtZipCode.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtZipCode.ReadOnly = true;
			this.txtZipCode.Size = new System.Drawing.Size(40, 20);
			this.txtZipCode.TabIndex = 0;
			this.txtZipCode.TabStop = false;
			this.txtZipCode.Text = "";
			this.txtZipCode.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtZipCode.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtZipCode.ValidationMask = "";
			this.txtZipCode.ValidCharSet = "0123456789";
			// 
			// dtpActionsBegin
			// 
			this.dtpActionsBegin.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpActionsBegin.Location = new System.Drawing.Point(110, 85);
			this.dtpActionsBegin.Name = "dtpActionsBegin";
			this.dtpActionsBegin.Size = new System.Drawing.Size(90, 20);
			this.dtpActionsBegin.TabIndex = 6;
			this.dtpActionsBegin.Value = new System.DateTime(2006, 10, 8, 0, 0, 0, 0);
			// 
			// labAccomplish
			// 
			this.labAccomplish.Location = new System.Drawing.Point(110, 69);
			this.labAccomplish.Name = "labAccomplish";
			this.labAccomplish.Size = new System.Drawing.Size(100, 16);
			this.labAccomplish.TabIndex = 0;
			this.labAccomplish.Text = "Akció kezdete :";
			// 
			// txtInvoiceNumber
			// 
			this.txtInvoiceNumber.AllowNull = true;
			this.txtInvoiceNumber.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.txtInvoiceNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtInvoiceNumber.Enabled = false;
			this.txtInvoiceNumber.InvalidCharSet = "";
			this.txtInvoiceNumber.Location = new System.Drawing.Point(649, 85);
			this.txtInvoiceNumber.Name = "txtInvoiceNumber";
			this.txtInvoiceNumber.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtInvoiceNumber.Size = new System.Drawing.Size(104, 20);
			this.txtInvoiceNumber.TabIndex = 0;
			this.txtInvoiceNumber.TabStop = false;
			this.txtInvoiceNumber.Text = "";
			this.txtInvoiceNumber.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtInvoiceNumber.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtInvoiceNumber.ValidationMask = "";
			this.txtInvoiceNumber.ValidCharSet = "";
			// 
			// dtpActionsDate
			// 
			this.dtpActionsDate.Enabled = false;
			this.dtpActionsDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpActionsDate.Location = new System.Drawing.Point(16, 85);
			this.dtpActionsDate.Name = "dtpActionsDate";
			this.dtpActionsDate.Size = new System.Drawing.Size(90, 20);
			this.dtpActionsDate.TabIndex = 5;
			this.dtpActionsDate.Value = new System.DateTime(2006, 10, 8, 0, 0, 0, 0);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(649, 69);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(88, 16);
			this.label9.TabIndex = 0;
			this.label9.Text = "Bizonylat száma";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 69);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "Megállapodás :";
			// 
			// table
			// 
			this.table.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
			this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
			this.table.FullRowSelect = true;
			this.table.Location = new System.Drawing.Point(5, 126);
			this.table.Name = "table";
			this.table.Size = new System.Drawing.Size(760, 202);
			this.table.TabIndex = 1;
			this.table.DoubleClick += new System.EventHandler(this.table_DoubleClick);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnCalendar);
			this.panel1.Controls.Add(this.btnSave);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnPrintPreview);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 494);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(772, 48);
			this.panel1.TabIndex = 4;
			// 
			// btnCalendar
			// 
			this.btnCalendar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnCalendar.DefaultScheme = true;
			this.btnCalendar.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCalendar.Hint = "";
			this.btnCalendar.Location = new System.Drawing.Point(240, 11);
			this.btnCalendar.Name = "btnCalendar";
			this.btnCalendar.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCalendar.Size = new System.Drawing.Size(100, 24);
			this.btnCalendar.TabIndex = 3;
			this.btnCalendar.Text = "Naptár";
			this.btnCalendar.Visible = false;
			this.btnCalendar.Click += new System.EventHandler(this.btnCalendar_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnSave.DefaultScheme = true;
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSave.Hint = "";
			this.btnSave.Location = new System.Drawing.Point(128, 11);
			this.btnSave.Name = "btnSave";
			this.btnSave.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnSave.Size = new System.Drawing.Size(100, 24);
			this.btnSave.TabIndex = 2;
			this.btnSave.Text = "Rögzít és nyomtat";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(672, 11);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(88, 24);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Mégse";
			// 
			// btnPrintPreview
			// 
			this.btnPrintPreview.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnPrintPreview.DefaultScheme = true;
			this.btnPrintPreview.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnPrintPreview.Hint = "";
			this.btnPrintPreview.Location = new System.Drawing.Point(16, 11);
			this.btnPrintPreview.Name = "btnPrintPreview";
			this.btnPrintPreview.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnPrintPreview.Size = new System.Drawing.Size(96, 24);
			this.btnPrintPreview.TabIndex = 1;
			this.btnPrintPreview.Text = "Nyomtatási kép";
			this.btnPrintPreview.Click += new System.EventHandler(this.btnPrintPreview_Click);
			// 
			// groupItem
			// 
			this.groupItem.Controls.Add(this.cbShowImage);
			this.groupItem.Controls.Add(this.cmbNetto);
			this.groupItem.Controls.Add(this.nePayment);
			this.groupItem.Controls.Add(this.label17);
			this.groupItem.Controls.Add(this.cbReturns);
			this.groupItem.Controls.Add(this.btnActionsType);
			this.groupItem.Controls.Add(this.cmbActionsType);
			this.groupItem.Controls.Add(this.label16);
			this.groupItem.Controls.Add(this.btnAddItem);
			this.groupItem.Controls.Add(this.txtBruttoPrice);
			this.groupItem.Controls.Add(this.txtBrutto);
			this.groupItem.Controls.Add(this.txtProdQuantity);
			this.groupItem.Controls.Add(this.label15);
			this.groupItem.Controls.Add(this.label14);
			this.groupItem.Controls.Add(this.label18);
			this.groupItem.Controls.Add(this.label19);
			this.groupItem.Controls.Add(this.txtProdName);
			this.groupItem.Controls.Add(this.btnProduct);
			this.groupItem.Controls.Add(this.label20);
			this.groupItem.Location = new System.Drawing.Point(5, 333);
			this.groupItem.Name = "groupItem";
			this.groupItem.Size = new System.Drawing.Size(760, 107);
			this.groupItem.TabIndex = 2;
			this.groupItem.TabStop = false;
			// 
			// cbShowImage
			// 
			this.cbShowImage.Location = new System.Drawing.Point(513, 70);
			this.cbShowImage.Name = "cbShowImage";
			this.cbShowImage.Size = new System.Drawing.Size(128, 24);
			this.cbShowImage.TabIndex = 11;
			this.cbShowImage.Text = "Borító megjelenítése";
			this.cbShowImage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbShowImage_KeyPress);
			// 
			// cmbNetto
			// 
			this.cmbNetto.AllowNull = true;
			this.cmbNetto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.cmbNetto.InvalidCharSet = "";
			this.cmbNetto.Location = new System.Drawing.Point(405, 32);
			this.cmbNetto.Name = "cmbNetto";
			this.cmbNetto.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbNetto.TabIndex = 4;
			this.cmbNetto.Text = "";
			this.cmbNetto.Validation = CashFlow.Windows.Controls.ValidationType.Number;
			this.cmbNetto.ValidationErrorMessage = "Érvényesítési hiba!";
			this.cmbNetto.ValidationMask = "";
			this.cmbNetto.ValidCharSet = ",0123456789";
			this.cmbNetto.Leave += new System.EventHandler(this.cmbNetto_Leave);
			this.cmbNetto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbNetto_KeyPress);
			this.cmbNetto.TextChanged += new System.EventHandler(this.mcTextBox1_TextChanged);
			// 
			// nePayment
			// 
			this.nePayment.AllowNull = true;
			this.nePayment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.nePayment.InvalidCharSet = "";
			this.nePayment.Location = new System.Drawing.Point(334, 72);
			this.nePayment.MaxLength = 7;
			this.nePayment.Name = "nePayment";
			this.nePayment.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.nePayment.Size = new System.Drawing.Size(63, 20);
			this.nePayment.TabIndex = 9;
			this.nePayment.Text = "";
			this.nePayment.Validation = CashFlow.Windows.Controls.ValidationType.Number;
			this.nePayment.ValidationErrorMessage = "Érvényesítési hiba!";
			this.nePayment.ValidationMask = "";
			this.nePayment.ValidCharSet = ",-0123456789";
			this.nePayment.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.nePayment_KeyPress);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(334, 56);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(80, 16);
			this.label17.TabIndex = 0;
			this.label17.Text = "Fiz. határido";
			// 
			// cbReturns
			// 
			this.cbReturns.Location = new System.Drawing.Point(408, 70);
			this.cbReturns.Name = "cbReturns";
			this.cbReturns.Size = new System.Drawing.Size(88, 24);
			this.cbReturns.TabIndex = 10;
			this.cbReturns.Text = "Visszárú";
			this.cbReturns.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbReturns_KeyPress);
			// 
			// btnActionsType
			// 
			this.btnActionsType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnActionsType.Location = new System.Drawing.Point(288, 72);
			this.btnActionsType.Name = "btnActionsType";
			this.btnActionsType.Size = new System.Drawing.Size(32, 20);
			this.btnActionsType.TabIndex = 8;
			this.btnActionsType.Text = "...";
			this.btnActionsType.Click += new System.EventHandler(this.btnActionsType_Click);
			// 
			// cmbActionsType
			// 
			this.cmbActionsType.AllowNull = true;
			this.cmbActionsType.BreakSort = false;
			this.cmbActionsType.CausesValidation = false;
			this.cmbActionsType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbActionsType.Location = new System.Drawing.Point(14, 72);
			this.cmbActionsType.MaxLength = 50;
			this.cmbActionsType.Name = "cmbActionsType";
			this.cmbActionsType.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbActionsType.Size = new System.Drawing.Size(264, 21);
			this.cmbActionsType.TabIndex = 7;
			this.cmbActionsType.ToolBarUse = false;
			this.cmbActionsType.ValidationErrorMessage = "Érvénytelen karakter!";
			this.cmbActionsType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbActionsType_KeyPress);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(14, 56);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(120, 16);
			this.label16.TabIndex = 0;
			this.label16.Text = "Akció típusa :";
			// 
			// btnAddItem
			// 
			this.btnAddItem.Enabled = false;
			this.btnAddItem.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnAddItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnAddItem.Location = new System.Drawing.Point(728, 40);
			this.btnAddItem.Name = "btnAddItem";
			this.btnAddItem.Size = new System.Drawing.Size(24, 41);
			this.btnAddItem.TabIndex = 12;
			this.btnAddItem.Text = "+";
			this.btnAddItem.Click += new System.EventHandler(this.btnAddItem_Click);
			// 
			// txtBruttoPrice
			// 
			this.txtBruttoPrice.AllowNull = true;
			this.txtBruttoPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBruttoPrice.InvalidCharSet = "";
			this.txtBruttoPrice.Location = new System.Drawing.Point(621, 32);
			this.txtBruttoPrice.Name = "txtBruttoPrice";
			this.txtBruttoPrice.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtBruttoPrice.TabIndex = 6;
			this.txtBruttoPrice.Text = "";
			this.txtBruttoPrice.Validation = CashFlow.Windows.Controls.ValidationType.Number;
			this.txtBruttoPrice.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtBruttoPrice.ValidationMask = "";
			this.txtBruttoPrice.ValidCharSet = ",0123456789";
			this.txtBruttoPrice.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBruttoPrice_KeyPress);
			// 
			// txtBrutto
			// 
			this.txtBrutto.AllowNull = true;
			this.txtBrutto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBrutto.InvalidCharSet = "";
			this.txtBrutto.Location = new System.Drawing.Point(513, 32);
			this.txtBrutto.Name = "txtBrutto";
			this.txtBrutto.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtBrutto.TabIndex = 5;
			this.txtBrutto.Text = "";
			this.txtBrutto.Validation = CashFlow.Windows.Controls.ValidationType.Number;
			this.txtBrutto.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtBrutto.ValidationMask = "";
			this.txtBrutto.ValidCharSet = ",0123456789";
			this.txtBrutto.TextChanged += new System.EventHandler(this.txtBrutto_TextChanged);
			this.txtBrutto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBrutto_KeyPress);
			// 
			// txtProdQuantity
			// 
			this.txtProdQuantity.AllowNull = true;
			this.txtProdQuantity.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtProdQuantity.InvalidCharSet = "";
			this.txtProdQuantity.Location = new System.Drawing.Point(334, 32);
			this.txtProdQuantity.MaxLength = 7;
			this.txtProdQuantity.Name = "txtProdQuantity";
			this.txtProdQuantity.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtProdQuantity.Size = new System.Drawing.Size(63, 20);
			this.txtProdQuantity.TabIndex = 3;
			this.txtProdQuantity.Text = "";
			this.txtProdQuantity.Validation = CashFlow.Windows.Controls.ValidationType.Number;
			this.txtProdQuantity.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtProdQuantity.ValidationMask = "";
			this.txtProdQuantity.ValidCharSet = ",-0123456789";
			this.txtProdQuantity.TextChanged += new System.EventHandler(this.txtProdQuantity_TextChanged);
			this.txtProdQuantity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProdQuantity_KeyPress);
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(621, 16);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(99, 16);
			this.label15.TabIndex = 0;
			this.label15.Text = "Bruttó akc.fogy. ár";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(513, 16);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(119, 16);
			this.label14.TabIndex = 0;
			this.label14.Text = "Bruttó akciós átad.ár";
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(405, 16);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(112, 16);
			this.label18.TabIndex = 0;
			this.label18.Text = "Nettó akciós átad.ár";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(334, 16);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(64, 16);
			this.label19.TabIndex = 0;
			this.label19.Text = "Mennyiség";
			// 
			// txtProdName
			// 
			this.txtProdName.AllowNull = true;
			this.txtProdName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtProdName.InvalidCharSet = "";
			this.txtProdName.Location = new System.Drawing.Point(14, 32);
			this.txtProdName.Name = "txtProdName";
			this.txtProdName.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtProdName.Size = new System.Drawing.Size(264, 20);
			this.txtProdName.TabIndex = 1;
			this.txtProdName.Text = "";
			this.txtProdName.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtProdName.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtProdName.ValidationMask = "";
			this.txtProdName.ValidCharSet = "";
			this.txtProdName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtProdName_KeyPress);
			// 
			// btnProduct
			// 
			this.btnProduct.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnProduct.Location = new System.Drawing.Point(288, 32);
			this.btnProduct.Name = "btnProduct";
			this.btnProduct.Size = new System.Drawing.Size(32, 20);
			this.btnProduct.TabIndex = 2;
			this.btnProduct.Text = "...";
			this.btnProduct.Click += new System.EventHandler(this.btnProduct_Click);
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(14, 16);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(120, 16);
			this.label20.TabIndex = 0;
			this.label20.Text = "Cikk megnevezése :";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(22, 448);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Megjegyzés :";
			// 
			// txtRemark
			// 
			this.txtRemark.AllowNull = true;
			this.txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRemark.InvalidCharSet = "";
			this.txtRemark.Location = new System.Drawing.Point(22, 464);
			this.txtRemark.MaxLength = 250;
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtRemark.Size = new System.Drawing.Size(706, 20);
			this.txtRemark.TabIndex = 3;
			this.txtRemark.Text = "";
			this.txtRemark.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtRemark.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtRemark.ValidationMask = "";
			this.txtRemark.ValidCharSet = "";
			// 
			// frmActionsEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(772, 542);
			this.Controls.Add(this.txtRemark);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.groupItem);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.table);
			this.Controls.Add(this.groupPartner);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmActionsEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Akciós megállapodás";
			this.Load += new System.EventHandler(this.frmActionsEdit_Load);
			this.Activated += new System.EventHandler(this.frmActionsEdit_Activated);
			this.groupPartner.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.panel1.ResumeLayout(false);
			this.groupItem.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region Public Members

		/// <summary>
		/// Write-only settings for the caller to set before the dialog is shown. IsOffer and
		/// OfferID are handed to the report viewer.
		/// </summary>
		public Boolean IsOffer
		{
			set { m_IsOffer = value; }
		}

		/// <summary>
		/// Read in frmActionsEdit_Load, so it takes effect only when set before the form is shown.
		/// </summary>
		public Boolean IsActionsFromOffer
		{
			set { m_IsActionsFromOffer = value; }
		}

		/// <summary>
		/// LoadFromOffer reads the offer and its items by this ID.
		/// </summary>
		public Guid OfferID
		{
			set { m_OfferID = value; }
		}

		#endregion

		#region frmActionsEdit_Load
		/// <summary>
		/// Fills the action types and the responsible persons (partners of type INCHARGE, as in
		/// frmActionsAnalyze) and sets the five dates to the same moment, which the save refuses
		/// until the user sets them. An offer gets its own captions and the calendar button. An
		/// agreement made from an offer starts from the offer's data.
		/// </summary>
		private void frmActionsEdit_Load(object sender, System.EventArgs e)
		{
			// Any failure, including one from LoadFromOffer, is shown in a message box. The form
			// stays open with whatever was filled so far.
			try
			{
				// Loads the type list used by item entry and by the calendar import.
				ActionsTypeCombo();

				CashFlow.BusinessLogic.Partner proPartner = new CashFlow.BusinessLogic.Partner();
				// Only the cName column is used. The combo holds plain names, and the chosen text
				// is what the report receives.
				DataSet proDs = proPartner.SelectAll("INCHARGE", "");
				if(proDs.Tables.Count > 0)
				{
					foreach(DataRow proRow in proDs.Tables[0].Rows)
						cmbFelelos.Items.Add(proRow["cName"].ToString());
				}

				// One DateTime.Now value for all five pickers makes them exactly equal, which is
				// what the all-equal date check in CreateActionsItem detects.
				DateTime now = DateTime.Now;
				dtpActionsDate.Value = now;
				dtpActionsBegin.Value = now;
				dtpActionsEnd.Value = now;
				dtpInvoiceStart.Value = now;
				dtpInvoiceEnd.Value = now;

				// An offer changes only the captions and shows the calendar button. The validation
				// and the report path stay the same.
				if(m_IsOffer)
				{
					this.Text = "Akciós ajánlat";
					label7.Text = "Ajánlat :";
					labAccomplish.Text = "Ajánlat kezdete :";
					label12.Text = "Ajánlat vége :";
					btnCalendar.Visible = true;
				}

				// Runs after the dates are set to now, so the offer's dates replace them, while
				// the agreement date keeps the current time.
				if(m_IsActionsFromOffer) LoadFromOffer();
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}

		/// <summary>
		/// Takes the partner, dates, responsible person, remark and items of the offer m_OfferID.
		/// Its number goes with the new agreement (m_OfferNumber), and the save then links the
		/// offer to the agreement.
		/// </summary>
		private void LoadFromOffer()
		{
			CashFlow.BusinessLogic.Actions proActions = new CashFlow.BusinessLogic.Actions();
			DataSet proDs = proActions.LoadActions(m_OfferID);
			// If the offer is not found, the form stays blank and m_FirstActivation stays set, so
			// the pickers still open as for a new agreement.
			if(proDs.Tables.Count == 0 || proDs.Tables[0].Rows.Count == 0) return;

			DataRow proRow = proDs.Tables[0].Rows[0];
			m_OfferNumber = proRow["cActionsNumber"].ToString();
			// new Guid throws on an empty or malformed ID. The exception ends the load, and
			// frmActionsEdit_Load shows it.
			m_PartnerID = new Guid(proRow["uPartnerID"].ToString());
			m_PartnerName = proRow["cName"].ToString();
			m_PartnerZip = proRow["cZip"].ToString();
			m_PartnerCity = proRow["cCity"].ToString();
			m_PartnerAddress = proRow["cAddress"].ToString();
			m_PartnerTaxNumber = proRow["cTaxNumber"].ToString();

			txtPartnerName.Text = m_PartnerName;
			txtZipCode.Text = m_PartnerZip;
			txtCity.Text = m_PartnerCity;
			txtAddress.Text = m_PartnerAddress;
			// Only these four dates are copied, and dtpActionsDate keeps the current time.
			dtpActionsBegin.Value = Convert.ToDateTime(proRow["dActionsBegin"]);
			dtpActionsEnd.Value = Convert.ToDateTime(proRow["dActionsEnd"]);
			dtpInvoiceStart.Value = Convert.ToDateTime(proRow["dInvoiceStart"]);
			dtpInvoiceEnd.Value = Convert.ToDateTime(proRow["dInvoiceEnd"]);
			cmbFelelos.Text = proRow["cFelelos"].ToString();
			txtRemark.Text = proRow["cRemark"].ToString();

			DataSet proItems = proActions.LoadActionsItem(m_OfferID);
			if(proItems.Tables.Count > 0)
			{
				foreach(DataRow row in proItems.Tables[0].Rows)
				{
					// cShowImage is stored as True/False, while the list and the print expect Igen/Nem.
					CashFlow.BusinessLogic.Actions.ActionsItem proItem = new CashFlow.BusinessLogic.Actions.ActionsItem(
						new Guid(row["uProductID"].ToString()),
						row["ProductName"].ToString(),
						Helpers.ConvertToDouble(row["nQuantity"].ToString()),
						Helpers.ConvertToDouble(row["nNetto"].ToString()),
						Helpers.ConvertToDouble(row["nBrutto"].ToString()),
						Helpers.ConvertToDouble(row["nBruttoEnd"].ToString()),
						new Guid(row["uActionsType"].ToString()),
						row["ActionsTypeName"].ToString(),
						Helpers.ConvertToInt(row["nPaymentEnd"].ToString()),
						row["cProductReturn"].ToString(),
						row["Imdm"].ToString(),
						row["BarCode"].ToString(),
						(row["cShowImage"].ToString() == "True" ? "Igen" : "Nem"));

					// Appending to the list, the hash and the grid in the same order keeps list
					// index and grid row aligned for later removal.
					m_ActionsItems.Add(proItem);
					m_ItemsHash.Add(proItem.ItemID, proItem.ProductID);
					ActionsItemAdd(proItem);
				}
			}

			// The partner is already set, so the pickers must not open on the first activation:
			// a cancelled partner pick would clear m_PartnerID.
			m_FirstActivation = false;
		}
		#endregion

		#region Actions Type Load
		/// <summary>
		/// Reloads the action types. When the query returns no rows the list is left unchanged.
		/// EndUpdate runs even if loading fails.
		/// </summary>
		private void ActionsTypeCombo()
		{
			try
			{
				CashFlow.BusinessLogic.Actions proAction = new CashFlow.BusinessLogic.Actions();
				DataSet proDs = new DataSet();

				proDs = proAction.GetActionsType();

				DataTable dt = new DataTable();
				// BeginUpdate stops the combo from redrawing while items are loaded.
				cmbActionsType.BeginUpdate();

				try
				{
					if(proDs.Tables.Count > 0 && proDs.Tables[0].Rows.Count > 0)
					{
						dt = proDs.Tables[0];
						cmbActionsType.BreakSort = true;
						cmbActionsType.LoadListItem(dt, "uID", "cActionsName", false);
					}
				}
				finally
				{
					cmbActionsType.EndUpdate();
				}
			}
			catch(Exception vException)
			{
				// Errors go to the caller. Load and btnActionsType_Click call this method.
				throw vException;
			}
		}
		#endregion

		#region Partner
		/// <summary>
		/// Opens the partner picker. An empty ID means nothing was picked, and the fields are left
		/// as they are.
		/// </summary>
		private void btnPartner_Click(object sender, System.EventArgs e)
		{
			try
			{
				CashFlow.BusinessLogic.Partner proPartner = new CashFlow.BusinessLogic.Partner();
				DataSet proDs = new DataSet();

				//Partner selection
				frmPartnerSelect frmPartnerSelect = new frmPartnerSelect();

				// The picker runs in selection mode. SelectedItemID is read after the modal dialog
				// closes.
				frmPartnerSelect.SelectMode = true;
				frmPartnerSelect.ShowDialog();
				Guid selectedPartnerID = frmPartnerSelect.SelectedItemID;

				if(selectedPartnerID == Guid.Empty) return;

				// The ID is kept even if the lookup below finds no row, and then the fields still
				// show the previous partner's data.
				m_PartnerID = selectedPartnerID;

				proDs = proPartner.SelectByID(m_PartnerID);
				if(proDs.Tables.Count > 0 && proDs.Tables[0].Rows.Count > 0)
				{
					DataRow proRow = proDs.Tables[0].Rows[0];

					// The tax number is not shown on screen, but it is passed to the report.
					m_PartnerName = proRow["cName"].ToString();
					m_PartnerZip = proRow["cZip"].ToString();
					m_PartnerCity = proRow["cCity"].ToString();
					m_PartnerAddress = proRow["cAddress"].ToString();
					m_PartnerTaxNumber = proRow["cTaxNumber"].ToString();

					txtPartnerName.Text = m_PartnerName;
					txtZipCode.Text = m_PartnerZip;
					txtCity.Text = m_PartnerCity;
					txtAddress.Text = m_PartnerAddress;
					// Payment days are copied only when positive, so a zero or blank value keeps
					// the current entry.
					if(Helpers.ConvertToInt(proRow["nPayDays"].ToString()) > 0)
						nePayment.Text = proRow["nPayDays"].ToString();
				}
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}
		#endregion

		#region Product
		/// <summary>
		/// The last product and the promotion dates are passed to the picker. A cancelled pick
		/// leaves m_ProductID empty and changes nothing else.
		/// </summary>
		private void btnProduct_Click(object sender, System.EventArgs e)
		{
			try
			{
				CashFlow.BusinessLogic.Product proProduct = new CashFlow.BusinessLogic.Product();
				DataSet proDs = new DataSet();

				//Product selection
				frmProductSelect frmProductSelect = new frmProductSelect();

				frmProductSelect.SelectMode = true;
				// Lets the picker start at the last chosen product.
				frmProductSelect.LastSelectedItemId = m_ProductID;
				// The promotion dates are handed over as they stand when the picker opens.
				frmProductSelect.ActionsStartDate = dtpActionsBegin.Value;
				frmProductSelect.ActionsEndDate = dtpActionsEnd.Value;
				frmProductSelect.ShowDialog();

				Guid selectedProductID = frmProductSelect.SelectedItemID;

				if(selectedProductID == Guid.Empty) return;

				m_ProductID = selectedProductID;

				// Blocks CalcItemPrice while the boxes are filled, so the TextChanged events
				// raised by the assignments below do nothing.
				m_Updating = true;

				try
				{
					proDs = proProduct.SelectByID(m_ProductID);
					if(proDs.Tables.Count > 0 && proDs.Tables[0].Rows.Count > 0)
					{
						DataRow proRow = proDs.Tables[0].Rows[0];

						// The quantity defaults to 1. Select(0,1) marks that digit so the next
						// keystroke replaces it.
						txtProdQuantity.Text = "1";
						// The name box shows the code and the name joined by a hyphen, and this
						// text becomes the item's ProductName.
						txtProdName.Text = string.Format("{0}-{1}",proRow["cProductCode"].ToString(), proRow["cName"].ToString());
						m_Imdm = proRow["cProductCode"].ToString();
						m_BarCode = proRow["cBarCode"].ToString();

						PopulatePriceCombo();
						CalcItemPrice("NETTO");

						txtProdQuantity.Focus();
						txtProdQuantity.Select(0,1);
					}
				}
				finally
				{
					// Released even on error, so later edits of the boxes reach CalcItemPrice
					// again.
					m_Updating = false;
				}
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}
		#endregion

		#region Action Type
		/// <summary>
		/// The combo is reloaded before selecting, so a type just created in the picker is present
		/// in the list.
		/// </summary>
		private void btnActionsType_Click(object sender, System.EventArgs e)
		{
			frmActionsTypeSelect frmActionsType = new frmActionsTypeSelect();

			frmActionsType.IsSelectedMode = true;
			// Modal. SelectedItem is read after it closes and is Guid.Empty when nothing was
			// chosen.
			frmActionsType.ShowDialog();
			m_ActionsType = frmActionsType.SelectedItem;

			if(m_ActionsType != Guid.Empty)
			{
				ActionsTypeCombo();
				// The value is matched as the type ID's string form, which is the value member
				// loaded from uID.
				cmbActionsType.SelectedValue = m_ActionsType.ToString();
				// Focus skips to the payment term, the field after the type in the Enter chain.
				nePayment.Focus();
			}
		}
		#endregion

		#region Calculating prices
		/// <summary>
		/// Recalculates the net or gross box from the one the user edited. The source is "NETTO" or
		/// "BRUTTO" for the price boxes, "QUANT" for the quantity, and "COMBO" or "DISC" for a
		/// recalculation from the stored base m_Netto. Writing a box fires its TextChanged handler,
		/// which calls back in here, so both guards below must stay.
		/// </summary>
		private void CalcItemPrice(string source)
		{
			// Errors go to the calling handler, which displays them.
			try
			{
				// This also returns at once while btnProduct_Click holds m_Updating around its
				// fill.
				if(m_Updating) return;

				// Nested calls raised by the writes below now return at the m_Updating check
				// above.
				m_Updating = true;

				try
				{
					CashFlow.BusinessLogic.Product proSelect = new CashFlow.BusinessLogic.Product();

					double nettoPrice = 0;
					double brutto = 0;
					double discount = 0;
					double vat = 0;

					// m_EditTextBox is non-empty only while the write-back below runs. Any nested
					// call sees it and returns.
					if(m_EditTextBox.Length > 0) return;
					if(source.Length == 0) return;

					// An emptied price box returns before the product check, so clearing only the
					// net or the gross box leaves the add button as it is.
					if(source == "NETTO" && cmbNetto.Text.Length == 0) return;
					if(source == "BRUTTO" && txtBrutto.Text.Length == 0) return;

					// This is the only place the add button is switched on or off. It follows
					// whether a product is chosen.
					if(m_ProductID == Guid.Empty)
					{
						btnAddItem.Enabled = false;
						return;
					}
					else
						btnAddItem.Enabled = true;

					m_EditTextBox = "WORKING";

					// "COMBO" rebuilds the price group rows before the recalculation.
					if(source == "COMBO") PopulatePriceCombo();

					m_ItemQuantity = Helpers.ConvertToDouble(txtProdQuantity.Text);
					m_ItemNetto = Helpers.ConvertToDouble(cmbNetto.Text);
					m_ItemBrutto = Helpers.ConvertToDouble(txtBrutto.Text);

					// ProductVat gives a whole percentage, so 25 becomes the factor 1.25. A net
					// price of 100 then gives a gross price of 125.00.
					vat = (1 + (double)proSelect.ProductVat(m_ProductID) / 100);

					// Order matters. For a gross edit, the base is derived first (gross 125 at 25
					// % VAT gives m_Netto 100). For every source except "NETTO", the net price is
					// then rebuilt from that base. discount is always 0 here, so the net price
					// equals m_Netto.
					if(source == "BRUTTO") m_Netto = m_ItemBrutto / vat;
					if(source != "NETTO") m_ItemNetto = m_Netto * (1 - discount);
					nettoPrice = m_ItemNetto;
					// For a "QUANT" pass with m_Netto 80 and 27 % VAT, net becomes 80 and gross 80
					// × 1.27 = 101.60, whatever the boxes held before.
					brutto = nettoPrice * vat;
					if(source != "BRUTTO") m_ItemBrutto = brutto;
					// A typed net price becomes the new base, so later "QUANT", "COMBO" or "DISC"
					// passes keep it. The quantity is read above but changes neither price.
					if(source == "NETTO") m_Netto = m_ItemNetto;

					// Only the box that was not edited is rewritten, rounded to 2 decimals. This
					// leaves the user's own typing alone mid-entry.
					if(source != "NETTO") cmbNetto.Text = Helpers.FormatDouble(m_ItemNetto,2).ToString();
					// Each write raises that box's TextChanged, and the nested call returns at
					// once through the guards.
					if(source != "BRUTTO") txtBrutto.Text = Helpers.FormatDouble(m_ItemBrutto,2).ToString();

					// Reached only on the normal path. The early returns above all happen before
					// it is set.
					m_EditTextBox = string.Empty;
				}
				finally
				{
					m_Updating = false;
				}
			}
			catch(Exception vException)
			{
				throw vException;
			}
		}

		/// <summary>
		/// Builds price group rows. Group 1 holds the custom price and group 2 the expense-partner
		/// price, each only when it is positive. Group 3 with price "0" is added only when both are
		/// zero, and also when the product row is not found.
		/// </summary>
		private void PopulatePriceCombo()
		{
			try
			{
				CashFlow.BusinessLogic.Product proProduct = new CashFlow.BusinessLogic.Product();
				DataSet proDs = new DataSet();

				// Nothing is built without a product.
				if(m_ProductID != Guid.Empty)
				{
					double customPrice = 0;
					double expCustomPrice = 0;

					proDs = proProduct.SelectByID(m_ProductID);
					if(proDs.Tables.Count > 0 && proDs.Tables[0].Rows.Count > 0)
					{
						DataRow proRow = proDs.Tables[0].Rows[0];

						// Both prices depend on the partner as well as the product, so the same
						// product can give different rows after a partner change.
						customPrice = proProduct.GetCustomProductPrice(m_PartnerID, m_ProductID);
						expCustomPrice = proProduct.GetExpCustomProductPrice(m_PartnerID, m_ProductID);
					}
				
					DataTable dt = new DataTable();
					DataRow newRow = null;

					dt.Columns.Add("nPriceGroup");
					dt.Columns.Add("cSaleNetto");
					if(customPrice > 0)
					{
						newRow = dt.NewRow();

						newRow["nPriceGroup"] = "1";
						newRow["cSaleNetto"] = customPrice.ToString();
						dt.Rows.Add(newRow);
					}
					if(expCustomPrice > 0)
					{
						newRow = dt.NewRow();

						newRow["nPriceGroup"] = "2";
						newRow["cSaleNetto"] = expCustomPrice.ToString();
						dt.Rows.Add(newRow);
					}
					// A negative price counts neither as set nor as zero. With one price negative
					// and the other zero, the table ends up with no rows.
					if(customPrice == 0 && expCustomPrice == 0)
					{
						newRow = dt.NewRow();

						newRow["nPriceGroup"] = "3";
						newRow["cSaleNetto"] = "0";
						dt.Rows.Add(newRow);
					}
				}
			}
			catch (Exception vException)
			{
				throw vException;
			}
		}
		#endregion

		#region textbox & buttons
		/// <summary>
		/// Fires on every keystroke and on every write by code. The "QUANT" pass rebuilds net and
		/// gross from m_Netto.
		/// </summary>
		private void txtProdQuantity_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				CalcItemPrice("QUANT");
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}

		/// <summary>
		/// A gross edit sets a new base m_Netto and rewrites the net box.
		/// </summary>
		private void txtBrutto_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				CalcItemPrice("BRUTTO");
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}

		/// <summary>
		/// Handler of the net box. "NETTO" keeps the typed net price and recomputes the gross.
		/// </summary>
		private void mcTextBox1_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				CalcItemPrice("NETTO");
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}

		/// <summary>
		/// Enter moves through the entry fields in order: name, product button, quantity, net,
		/// gross, consumer price, type, payment term, returns, cover image and finally the add
		/// button.
		/// </summary>
		private void txtProdName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				// The typed name is never used to look up a product. Enter only sends the user to
				// the picker button.
				if(e.KeyChar == '\r') btnProduct.Focus();
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}

		private void txtProdQuantity_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				if(e.KeyChar == '\r') cmbNetto.Focus();
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}

		private void cmbNetto_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				if(e.KeyChar == '\r') txtBrutto.Focus();
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}

		private void txtBrutto_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				if (e.KeyChar == '\r') txtBruttoPrice.Focus();
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}

		private void txtBruttoPrice_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				// The consumer price box has no TextChanged handler, so CalcItemPrice never
				// touches it and its value is stored as typed.
				if(e.KeyChar == '\r') cmbActionsType.Focus();
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}

		private void cmbActionsType_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				if(e.KeyChar == '\r') nePayment.Focus();
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}

		private void nePayment_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				if (e.KeyChar == '\r') cbReturns.Focus();
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}

		private void cbReturns_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				if(e.KeyChar == '\r') cbShowImage.Focus();
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}

		private void cbShowImage_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				if(e.KeyChar == '\r') btnAddItem.Focus();
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}
		#endregion

		#region Item processing
		/// <summary>
		/// Index 0 of the action type list counts as no selection. A net price of 0, or text that
		/// parses to 0, is refused.
		/// </summary>
		private void btnAddItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(cmbActionsType.SelectedIndex <= 0)
				{
					MessageBox.Show("Kérem válassza ki az akció típusát!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					cmbActionsType.Focus();
					return;
				}

				if(Helpers.ConvertToDouble(cmbNetto.Text) == 0)
				{
					MessageBox.Show("Kérem töltse ki az akciós nettó átadási árat!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					cmbNetto.Focus();
					return;
				}

				// Only the type and the net price are checked here. Quantity and gross are taken
				// as they stand.
				AddToItemList();

				// The first ActionsItemAdd creates the model, so it is null only while no item has
				// ever been added.
				if(table.TableModel != null)
				{
					int intInsertedRow = table.TableModel.Rows.Count;
					table.TableModel.Selections.SelectCell(intInsertedRow,1);

					if(table.Scrollable)
					{
						XPTable.Models.CellPos proNewRow = new XPTable.Models.CellPos(intInsertedRow,1);
						table.EnsureVisible(proNewRow);
					}

					XPTable.Models.CellPos proNewFocusedRow = new XPTable.Models.CellPos(intInsertedRow,1);
					table.FocusedCell = proNewFocusedRow;
				}

				// Sends focus back to product selection for entering the next item.
				btnProduct.Focus();
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}

		private void AddToItemList()
		{
			try
			{
				CashFlow.BusinessLogic.Actions.ActionsItem proExist = new CashFlow.BusinessLogic.Actions.ActionsItem();
				CashFlow.BusinessLogic.Product proProduct = new CashFlow.BusinessLogic.Product();

				// Without a product nothing is added, although the caller still moves the grid
				// selection afterwards.
				if(m_ProductID != Guid.Empty)
				{
					int i = m_ActionsItems.Count;

					// Built from the current input fields before the duplicate check. The type ID
					// comes from the combo's selected value.
					CashFlow.BusinessLogic.Actions.ActionsItem proInvoiceItem = new CashFlow.BusinessLogic.Actions.ActionsItem
						(
						m_ProductID,
						txtProdName.Text,
						Helpers.ConvertToDouble(txtProdQuantity.Text),
						Helpers.ConvertToDouble(cmbNetto.Text),
						Helpers.ConvertToDouble(txtBrutto.Text),
						Helpers.ConvertToDouble(txtBruttoPrice.Text),
						new Guid(cmbActionsType.SelectedValue.ToString()),
						cmbActionsType.Text,
						Helpers.ConvertToInt(nePayment.Text),
						(cbReturns.Checked ? "Igen" : "Nem"),
						m_Imdm,
						m_BarCode,
						(cbShowImage.Checked ? "Igen" : "Nem")
						);

					// m_ItemsHash maps ItemID to ProductID, so a duplicate product is found by its
					// value. Answering No still adds the new item beside the existing one.
					if(m_ItemsHash.ContainsValue(m_ProductID)) //instence of this itemid fount in the list
					{
						// Yes removes the first item with this product from the list, the hash and
						// the grid before the new item is added.
						if(MessageBox.Show("A beszúrandó tétel már benne van a listában ? \n Írjuk felül az új értékekkel ?","", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
						{
							for(int j = 0; j < m_ActionsItems.Count; j++)
							{
								proExist = (CashFlow.BusinessLogic.Actions.ActionsItem)m_ActionsItems[j];
								if(proExist.ProductID == m_ProductID)
								{
									m_ActionsItems.RemoveAt(j);
									if(m_ItemsHash.ContainsKey(proExist.ItemID)) m_ItemsHash.Remove(proExist.ItemID);

									XPTable.Models.TableModel proModelForRemove = new XPTable.Models.TableModel();
									proModelForRemove = table.TableModel;

									// Row j is removed on the rule that table rows stay in the
									// same order as m_ActionsItems. Every add appends to both.
									proModelForRemove.Rows.RemoveAt(j);

									// Only the first match is replaced. If the product was added
									// twice earlier by answering No, the other copy stays.
									break;
								}
							}
						}
					}

					// The new item is always appended, so a replaced item moves to the end of both
					// the list and the grid.
					m_ActionsItems.Add(proInvoiceItem);

					// Keeps m_ItemsHash holding one entry per list item, keyed by its ItemID.
					if(!m_ItemsHash.ContainsKey(proInvoiceItem.ItemID)) m_ItemsHash.Add(proInvoiceItem.ItemID, m_ProductID);

					ActionsItemAdd(proInvoiceItem);

					// Resets the input so the next product starts empty.
					ClearProductInput();
				}
			}
			catch(Exception vException)
			{
				throw vException;
			}
		}

		/// <summary>
		/// The product is cleared first. The TextChanged events raised by emptying the boxes then
		/// reach CalcItemPrice with no product, which disables the add button.
		/// </summary>
		private void ClearProductInput()
		{
			try
			{
				m_ProductID = Guid.Empty;

				// Each cleared box raises TextChanged. The quantity box's "QUANT" pass is the one
				// that reaches the product check, because the empty-box checks stop "NETTO" and
				// "BRUTTO".
				txtProdName.Text = "";
				txtProdQuantity.Text = "";
				cmbNetto.Text = "";
				txtBrutto.Text = "";
				txtBruttoPrice.Text = "";
				cmbActionsType.SelectedItem = 0;
				// The payment term and the cover image box are not reset, so they carry over to
				// the next item.
				cbReturns.Checked = false;

			}
			catch(Exception vException)
			{
				throw vException;
			}
		}

		/// <summary>
		/// Appends one item to the grid. The column model is built on the first call, when the grid
		/// has no model yet.
		/// </summary>
		private void ActionsItemAdd(CashFlow.BusinessLogic.Actions.ActionsItem ipi)
		{
			CashFlow.BusinessLogic.Product proSelect = new CashFlow.BusinessLogic.Product();

			double vat = 0;
			int vatPerc = 0;

			// VAT is read for the item's own product, once for each added row.
			vatPerc = proSelect.ProductVat(ipi.ProductID);
			vat = (1 + (double)vatPerc / 100);

			// Paired with the EndUpdate at the end of the method.
			table.BeginUpdate();

			XPTable.Models.TableModel proModel = new XPTable.Models.TableModel();
			XPTable.Models.Row proNewRow = new XPTable.Models.Row();

			double sum = ipi.Netto * ipi.Quantity;

			// Later calls reuse the existing model and only append a row.
			if(table.TableModel != null) 
				proModel = table.TableModel;
			else
			{
				// The hidden columns come first. The visible ones are read-only and not sortable,
				// so the grid order cannot change and stays aligned with m_ActionsItems.
				XPTable.Models.TextColumn proColumn1 = new XPTable.Models.TextColumn();//itemid
				proColumn1.Text = "ItemID";
				proColumn1.Editable = false;
				proColumn1.Visible = false;
				proColumn1.Width = 100;

				XPTable.Models.TextColumn proColumn11 = new XPTable.Models.TextColumn();//ProductID
				proColumn11.Text = "ID";
				proColumn11.Visible = false;

				XPTable.Models.TextColumn proColumn3 = new XPTable.Models.TextColumn();//ActionsType
				proColumn3.Text = "ActionTypeID";
				proColumn3.Visible = false;


				XPTable.Models.TextColumn proColumn4 = new XPTable.Models.TextColumn();//megnevezés
				proColumn4.Text = "Termék megnevezése";
				proColumn4.Editable = false;
				proColumn4.Sortable = false;
				proColumn4.Width = 160;

				XPTable.Models.TextColumn proColumn5 = new XPTable.Models.TextColumn();//mennyiség
				proColumn5.Text = "Mennyiség";
				proColumn5.Editable = false;
				proColumn5.Sortable = false;
				proColumn5.Alignment = XPTable.Models.ColumnAlignment.Right;
				proColumn5.Width = 63;

				XPTable.Models.TextColumn proColumn6 = new XPTable.Models.TextColumn();//egységár
				proColumn6.Text = "Nettó ár";
				proColumn6.Alignment = XPTable.Models.ColumnAlignment.Right;
				proColumn6.Editable = false;
				proColumn6.Sortable = false;
				proColumn6.Width = 60;

				XPTable.Models.TextColumn proColumn16 = new XPTable.Models.TextColumn();//áfa
				proColumn16.Text = "ÁFA";
				proColumn16.Editable = false;
				proColumn16.Sortable = false;
				proColumn16.Alignment = XPTable.Models.ColumnAlignment.Center;
				proColumn16.Width = 40;

				XPTable.Models.TextColumn proColumn7 = new XPTable.Models.TextColumn();//bruttó
				proColumn7.Text = "Bruttó";
				proColumn7.Editable = false;
				proColumn7.Sortable = false;
				proColumn7.Alignment = XPTable.Models.ColumnAlignment.Right;
				proColumn7.Width = 65;

				XPTable.Models.TextColumn proColumn8 = new XPTable.Models.TextColumn();//bruttó akciós ár
				proColumn8.Text = "Br.a.fogy.ár";
				proColumn8.Editable = false;
				proColumn8.Sortable = false;
				proColumn8.Alignment = XPTable.Models.ColumnAlignment.Right;
				proColumn8.Width = 70;

				XPTable.Models.TextColumn proColumn17 = new XPTable.Models.TextColumn();//árrés
				proColumn17.Text = "Árrés";
				proColumn17.Editable = false;
				proColumn17.Sortable = false;
				proColumn17.Alignment = XPTable.Models.ColumnAlignment.Right;
				proColumn17.Width = 45;

				XPTable.Models.TextColumn proColumn10 = new XPTable.Models.TextColumn();//action type
				proColumn10.Text = "Akció típus";
				proColumn10.Editable = false;
				proColumn10.Sortable = false;
				proColumn10.Width = 75;

				XPTable.Models.TextColumn proColumn13 = new XPTable.Models.TextColumn();//fiz.hat
				proColumn13.Text = "Fiz.hat.idő";
				proColumn13.Editable = false;
				proColumn13.Sortable = false;
				proColumn13.Alignment = XPTable.Models.ColumnAlignment.Right;
				proColumn13.Width = 63;

				XPTable.Models.TextColumn proColumn14 = new XPTable.Models.TextColumn();//visszárú
				proColumn14.Text = "Visszárú";
				proColumn14.Editable = false;
				proColumn14.Sortable = false;
				proColumn14.Width = 52;

				XPTable.Models.TextColumn proColumn15 = new XPTable.Models.TextColumn();//Borító
				proColumn15.Text = "Borító";
				proColumn15.Editable = false;
				proColumn15.Sortable = false;
				proColumn15.Width = 45;

				// Cell order must match this column order. The first three hidden columns carry
				// ItemID, ProductID and the action type ID, and GetSelectedItemID reads the ItemID
				// from column 0.
				table.ColumnModel = new XPTable.Models.ColumnModel(new XPTable.Models.Column[]{proColumn1, proColumn11, proColumn3, 
																								   proColumn4, proColumn5, proColumn6, proColumn16, proColumn7, proColumn8, proColumn17, 
																								   proColumn10, proColumn13, proColumn14, proColumn15});
			}

			double acc1 = 0;
			// Margin as the percentage of the consumer price left above the gross transfer price.
			// Gross 80 against a consumer price of 100 gives 20.00. A consumer price of 0 leaves
			// it at 0.
			if(ipi.BruttoEnd != 0) acc1 = (1 - ipi.Brutto / ipi.BruttoEnd) * 100;

			// Quantity and prices are shown with 2 decimals, and the VAT cell shows the whole
			// percentage, such as "25 %".
			proNewRow = new XPTable.Models.Row(new XPTable.Models.Cell[]{	new XPTable.Models.Cell(ipi.ItemID.ToString()),
																			 new XPTable.Models.Cell(ipi.ProductID.ToString()),																																		  
																			 new XPTable.Models.Cell(ipi.ActionsType.ToString()),																																		  
																			 new XPTable.Models.Cell(ipi.ProductName),
																			 new XPTable.Models.Cell(Helpers.FormatDouble(ipi.Quantity,2).ToString()),
																			 new XPTable.Models.Cell(Helpers.FormatDouble(ipi.Netto,2).ToString()),
																			 new XPTable.Models.Cell(string.Format("{0} %", vatPerc.ToString())),
																			 new XPTable.Models.Cell(Helpers.FormatDouble(ipi.Brutto,2).ToString()),
																			 new XPTable.Models.Cell(Helpers.FormatDouble(ipi.BruttoEnd,2).ToString()),
																			 new XPTable.Models.Cell(Helpers.FormatDouble(acc1,2).ToString()),
																			 new XPTable.Models.Cell(ipi.ActionsTypeName),																																		  
																			 new XPTable.Models.Cell(ipi.PaymentEnd.ToString()),
																			 new XPTable.Models.Cell(ipi.ProductReturn),
																			 new XPTable.Models.Cell(ipi.ShowImage)
																		 });

			proModel.Rows.Add(proNewRow);

			// When a model already existed, proModel is that same model, so this assignment leaves
			// the grid's model unchanged.
			if(table.TableModel != null)
				table.TableModel = proModel;
			else
			{
				table.TableModel = proModel;
				//Gradient renderer
				table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();

				// Runs once, together with the model's creation, so row height does not grow with
				// each added item.
				table.TableModel.RowHeight += 3;
				table.FullRowSelect = true;
			}

			table.EndUpdate();
		}

		/// <summary>
		/// Removes the first selected grid row. It does nothing without a selection.
		/// </summary>
		public void RemoveSelectedItemID()
		{
			try
			{
				if(table.SelectedIndicies.Length > 0)
				{
					// Only the first selected index is used, even when several rows are selected.
					int intRow = table.SelectedIndicies[0];

					XPTable.Models.TableModel proModelForRemove = new XPTable.Models.TableModel();
					proModelForRemove = table.TableModel;

					// Removes only the grid row. The caller updates the list and the hash.
					proModelForRemove.Rows.RemoveAt(intRow);
				}
			}
			catch(Exception vException)
			{
				throw vException;
			}
		}

		/// <summary>
		/// Returns the ItemID of the first selected row, or Guid.Empty when nothing is selected.
		/// </summary>
		public Guid GetSelectedItemID()
		{
			try
			{
				Guid selID = Guid.Empty;

				if(table.SelectedIndicies.Length > 0)
				{
					int intRow = table.SelectedIndicies[0];

					XPTable.Models.TableModel proSelModel = new XPTable.Models.TableModel();
					XPTable.Models.Row proSelRow = new XPTable.Models.Row();

					proSelModel = table.TableModel;
					proSelRow = proSelModel.Rows[intRow];

					// Column 0 holds the ItemID text written by ActionsItemAdd. new Guid throws if
					// that text is not a valid Guid.
					selID = new Guid(proSelRow.Cells[0].Text.ToString());
				}

				return selID;
			}
			catch(Exception vException)
			{
				throw vException;
			}
		}

		/// <summary>
		/// A double-click moves the item out of the list and back into the input fields.
		/// </summary>
		private void table_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				Guid selID = Guid.Empty;
				selID = GetSelectedItemID();
				// Nothing happens when no row is selected.
				if(selID != Guid.Empty)
					RemoveFromItemList(selID);
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}

		/// <summary>
		/// Removes the item from the list, the hash and the grid, then loads it for editing. Only
		/// the first item with a matching ItemID is handled.
		/// </summary>
		private void RemoveFromItemList(Guid ID)
		{
			try
			{
				int i = m_ActionsItems.Count;
				if(i > 0)
				{
					CashFlow.BusinessLogic.Actions.ActionsItem proInvoiceItem = new CashFlow.BusinessLogic.Actions.ActionsItem();
					CashFlow.BusinessLogic.Product proProduct = new CashFlow.BusinessLogic.Product();

					// The list is searched by ItemID, not by grid index.
					for(int j = 0; j < m_ActionsItems.Count; j++)
					{
						proInvoiceItem = (CashFlow.BusinessLogic.Actions.ActionsItem)m_ActionsItems[j];
						if(proInvoiceItem.ItemID == ID)
						{
							// Removes the selected grid row rather than row j. The two match
							// because the ID was just read from that selected row.
							RemoveSelectedItemID();
							m_ActionsItems.RemoveAt(j);
							if(m_ItemsHash.ContainsKey(proInvoiceItem.ItemID)) m_ItemsHash.Remove(proInvoiceItem.ItemID);
							// After this the item exists only in the input fields, so it is gone
							// unless it is added again.
							ReadInvoiceItem(proInvoiceItem);
							break;
						}
					}
				}
			}
			catch(Exception vException)
			{
				throw vException;
			}
		}

		/// <summary>
		/// Loads a removed list item back into the input fields so it can be edited and added
		/// again.
		/// </summary>
		private void ReadInvoiceItem(CashFlow.BusinessLogic.Actions.ActionsItem ipi)
		{
			try
			{
				// Runs before the item's product is set, so it works on whatever product the input
				// held. With none, it only disables the add button.
				CalcItemPrice("COMBO");

				// The product is set before the boxes are filled, because CalcItemPrice returns
				// early without one.
				m_ProductID = ipi.ProductID;
				m_ActionsType = ipi.ActionsType;
				m_Imdm = ipi.Imdm;
				m_BarCode = ipi.BarCode;

				// Each assignment fires TextChanged. Filling the gross box derives m_Netto from
				// the stored gross price. The "DISC" pass then rewrites net and gross from that
				// base.
				txtProdName.Text = ipi.ProductName.ToString();
				// Quantity is written first. Its "QUANT" pass briefly rewrites the price boxes
				// from the old base, and the next two lines then replace them.
				txtProdQuantity.Text = Helpers.FormatDouble(ipi.Quantity,2).ToString();
				cmbNetto.Text = Helpers.FormatDouble(ipi.Netto,2).ToString();
				txtBrutto.Text = Helpers.FormatDouble(ipi.Brutto,2).ToString();
				// The consumer price box has no handler, so this only restores the value.
				txtBruttoPrice.Text = Helpers.FormatDouble(ipi.BruttoEnd,2).ToString();
				cmbActionsType.SelectedValue = ipi.ActionsType.ToString();
				nePayment.Text = ipi.PaymentEnd.ToString();
				// Restores the check boxes from the Igen/Nem strings. Any other value leaves them
				// unchecked.
				cbReturns.Checked = (ipi.ProductReturn == "Igen" ? true : false);
				cbShowImage.Checked = (ipi.ShowImage == "Igen" ? true : false);

				// With discount 0, net becomes m_Netto and gross becomes m_Netto times VAT. A
				// stored gross of 125.00 at 25 % gives 100.00 and 125.00.
				CalcItemPrice("DISC");

				// Focus returns to quantity, the first field after the product in the Enter chain.
				txtProdQuantity.Focus();
			}
			catch(Exception vException)
			{
				throw vException;
			}
		}
		#endregion

		#region Print Actions
		/// <summary>
		/// Checks the input, builds the report data set from m_ActionsItems and opens the report
		/// viewer. isview is true for the preview and false for save and print.
		/// </summary>
		private void CreateActionsItem(Boolean isview)
		{
			try
			{
				// Emptiness is checked on the grid, while the report rows come from
				// m_ActionsItems. The two are kept in step by the add and remove paths.
				if(table.RowCount == 0)
				{
					MessageBox.Show("Kérem rögzítse előbb a akciós megállapodás tételeket!", "Figyelmeztetés", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// Checks the name shown on screen, not m_PartnerID.
				if(txtPartnerName.Text == "")
				{
					MessageBox.Show("Kérem válassza ki a megrendelőt!", "Figyelmeztetés", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if(cmbFelelos.Text == "")
				{
					MessageBox.Show("Kérem válassza ki a felelőst!", "Figyelmeztetés", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// Equal begin and end dates pass. Only a begin date later than the end is refused.
				if(dtpActionsBegin.Value > dtpActionsEnd.Value)
				{
					MessageBox.Show("A akció kezdete nem lehet későbbi időpont mint az akció vége!", "Figyelmeztetés", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if(dtpInvoiceStart.Value > dtpInvoiceEnd.Value)
				{
					MessageBox.Show("A számlázás kezdete nem lehet későbbi időpont mint a számlázás vége!", "Figyelmeztetés", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// Rejects the case where all five dates are equal, such as when none was changed.
				if(dtpActionsDate.Value == dtpActionsBegin.Value && dtpActionsDate.Value == dtpActionsEnd.Value && dtpActionsDate.Value == dtpInvoiceStart.Value && dtpActionsDate.Value == dtpInvoiceEnd.Value)
				{
					MessageBox.Show("Kérem ellenorizze a dátumokat!", "Figyelmeztetés", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// The invoicing window must enclose the promotion window. It may start no later
				// than the promotion and end no earlier.
				if(dtpInvoiceStart.Value > dtpActionsBegin.Value)
				{
					MessageBox.Show("A számlázás kezdete nem lehet későbbi időpont az akció kezdeténél!", "Figyelmeztetés", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if(dtpInvoiceEnd.Value < dtpActionsEnd.Value)
				{
					MessageBox.Show("A számlázás vége nem lehet korábbi időpont az akció végénél!", "Figyelmeztetés", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// Typed report data set. Rows go into its "Table" table, and the column names
				// assigned below must match it.
				DataSet proInvoiceItemDs = new CashFlow.Report.dsActions();
				DataRow proRow = null;

				double netto = 0;
				double brutto = 0;

				CashFlow.BusinessLogic.Actions.ActionsItem proItem = new CashFlow.BusinessLogic.Actions.ActionsItem();

				// One report row per list item, in list order.
				for(int i = 0; i < m_ActionsItems.Count; i++)
				{
					proItem = (CashFlow.BusinessLogic.Actions.ActionsItem)m_ActionsItems[i];																			
					proRow = proInvoiceItemDs.Tables["Table"].NewRow();
					proRow["uProductID"] = proItem.ProductID;
					proRow["nQuantity"] = proItem.Quantity;
					proRow["nNetto"] = proItem.Netto;
					proRow["nBrutto"] = proItem.Brutto;
					proRow["nBruttoEnd"] = proItem.BruttoEnd;
					proRow["uActionsType"] = proItem.ActionsType;
					proRow["cProductReturn"] = proItem.ProductReturn;
					proRow["nPaymentEnd"] = proItem.PaymentEnd;
					proRow["ActionsTypeName"] = proItem.ActionsTypeName;
					proRow["ProductName"] = proItem.ProductName;
					proRow["Imdm"] = proItem.Imdm;
					proRow["BarCode"] = proItem.BarCode;
					// Sum and profit come from the item's own properties, not from the grid.
					proRow["nBruttoSum"] = proItem.BruttoSum;
					proRow["nProfit"] = proItem.Profit;

					// The partner's own row is looked up first. An empty result falls back to the
					// row stored for the partner's uPartnerExpenseID.
					proRow["cTPN"] = Helpers.SQLOneValue("cTPN", "ProductTPN",
															"uProductID = " + Helpers.SQLstr(proItem.ProductID.ToString()) +
															" AND uPartnerID = " + Helpers.SQLstr(m_PartnerID.ToString()));
					if(proRow["cTPN"].ToString() == "")
						proRow["cTPN"] = Helpers.SQLOneValue("cTPN", "ProductTPN",
																"uProductID = " + Helpers.SQLstr(proItem.ProductID.ToString()) +
																" AND uPartnerID = " + 
																" ( SELECT uPartnerExpenseID FROM Partner " + 									
																"   WHERE uID = " + Helpers.SQLstr(m_PartnerID.ToString()) + " )");


					// The partner's stored net and normal gross prices for this product feed
					// nNormalBrutto and the two discount columns.
					netto = Helpers.ConvertToDouble(Helpers.SQLOneValue("nCustomNetto", "CustomPrice", "uProductID = " +
						Helpers.SQLstr(proItem.ProductID.ToString()) + " AND uPartnerID = " + Helpers.SQLstr(m_PartnerID.ToString())));
					brutto = Helpers.ConvertToDouble(Helpers.SQLOneValue("nNormalBrutto", "CustomPrice", "uProductID = " +
						Helpers.SQLstr(proItem.ProductID.ToString()) + " AND uPartnerID = " + Helpers.SQLstr(m_PartnerID.ToString())));
						
					proRow["nNormalBrutto"] = brutto;

					// The discount is the percentage below the partner's stored net price. An item
					// net price of 90 against 100 gives 10. A missing or zero stored price gives
					// 0.
					if(netto > 0)
						proRow["nPartnerDiscount"] = (1 - proItem.Netto / netto) * 100;
					else
						proRow["nPartnerDiscount"] = 0;

					// The same rule applies against the stored normal gross price: 80 against 100
					// gives 20.
					if(brutto > 0)
						proRow["nUserDiscount"] = (1 - proItem.Brutto / brutto) * 100;
					else
						proRow["nUserDiscount"] = 0;

				    // The picture path is read for every item, whether or not the cover image is
				    // to be shown. cShowImage carries that choice to the report.
				    proRow["cPicturePath"] = Helpers.SQLOneValue("cPicturePath", "Product", "uID = " + Helpers.SQLstr(proItem.ProductID.ToString()));

					proRow["cShowImage"] = proItem.ShowImage;
					proInvoiceItemDs.Tables["Table"].Rows.Add(proRow);
				}

				frmReportViewerActions frmReportVievers = new frmReportViewerActions();

				frmReportVievers.IsOffer = m_IsOffer;
				frmReportVievers.IsList = false;
				frmReportVievers.IsView = isview;
				// The number comes from the disabled number box.
				frmReportVievers.ActionsNumber = txtInvoiceNumber.Text;

				frmReportVievers.ActionsItems = proInvoiceItemDs;
				frmReportVievers.PartnerID = m_PartnerID;
				frmReportVievers.PartnerName = m_PartnerName;
				// Zip and city are joined with a comma and a space, so zip 1234 and a city give
				// "1234, city".
				frmReportVievers.PartnerZipCity = m_PartnerZip + ", " + m_PartnerCity;
				frmReportVievers.PartnerAddress = m_PartnerAddress;
				frmReportVievers.PartnerTaxNumber = m_PartnerTaxNumber;
				frmReportVievers.Felelos = cmbFelelos.Text;
				frmReportVievers.Remark = txtRemark.Text;
				frmReportVievers.ActionsDate = dtpActionsDate.Value;
				frmReportVievers.ActionsBegin = dtpActionsBegin.Value;
				frmReportVievers.ActionsEnd = dtpActionsEnd.Value;
				frmReportVievers.InvoiceStart = dtpInvoiceStart.Value;
				frmReportVievers.InvoiceEnd = dtpInvoiceEnd.Value;
				// Both offer values are passed even for a new agreement, as Guid.Empty and an
				// empty string.
				frmReportVievers.OfferID = m_OfferID;
				frmReportVievers.OfferNumber = m_OfferNumber;

				// The edit dialog closes with OK only when the viewer returns OK. Otherwise the
				// user stays here with the items intact.
				if(frmReportVievers.ShowDialog() == DialogResult.OK)
				{
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}
		#endregion

		#region btnPrintPreview_Click
		private void btnPrintPreview_Click(object sender, System.EventArgs e)
		{
			CreateActionsItem(true);
		}
		#endregion

		#region btnSave_Click
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			CreateActionsItem(false);
		}
		#endregion

		#region frmActionsEdit_Activated
		/// <summary>
		/// The flag is cleared before the pickers open. Closing a modal picker activates this form
		/// again, and the flag stops the pickers from reopening.
		/// </summary>
		private void frmActionsEdit_Activated(object sender, System.EventArgs e)
		{
			if(m_FirstActivation)
			{
				m_FirstActivation = false;
				// The partner is picked first, so the product prices can use it. The product
				// picker opens even if the partner pick was cancelled.
				btnPartner_Click(null,null);
				btnProduct_Click(null, null);
				
			}
		}		
		#endregion

		#region cmbNetto_Leave
		/// <summary>
		/// Leaving the net box recalculates too, which covers edits that did not change the text.
		/// </summary>
		private void cmbNetto_Leave(object sender, EventArgs e)
		{
			try
			{
				// Same pass as typing in the net box. An empty box returns at once.
				CalcItemPrice("NETTO");
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}
		#endregion

		private void btnCalendar_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmActionsCalendarEdit objfrmActionsCalendarEdit = new frmActionsCalendarEdit();
				// Selection mode. ActionsCalendarID is read only after OK.
				objfrmActionsCalendarEdit.IsSelected = true;
			
				if(objfrmActionsCalendarEdit.ShowDialog() == DialogResult.OK)
				{
					load_from_calendar(objfrmActionsCalendarEdit.ActionsCalendarID);
				}
			}
			catch(Exception vException)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",vException);
			}
		}

		/// <summary>
		/// Adds every product of the chosen calendar entry with quantity 1 and zero prices. It
		/// takes the action type, payment term and check boxes from the current input. The action
		/// type stays Guid.Empty when none is selected.
		/// </summary>
		private void load_from_calendar(Guid ID)
		{
			try
			{
				CashFlow.BusinessLogic.Actions proActions = new CashFlow.BusinessLogic.Actions();
				// Products of the chosen calendar entry. Each row must have uID, cName,
				// cProductCode and cBarCode.
				DataSet prods = proActions.LoadProductClassingByClassing(ID);
				Guid actionstype = Guid.Empty;

				// Index 0 counts as no type, as in btnAddItem_Click.
				if(cmbActionsType.SelectedIndex > 0)
					actionstype = new Guid(cmbActionsType.SelectedValue.ToString());

				if(prods.Tables.Count > 0 && prods.Tables[0].Rows.Count > 0)
				{
					for(int i = 0; i < prods.Tables[0].Rows.Count; i++)
					{
						DataRow row = prods.Tables[0].Rows[i];

						// These items skip the checks in btnAddItem_Click and so enter with zero
						// net and gross. Double-clicking one moves it into the input fields for
						// pricing.
						CashFlow.BusinessLogic.Actions.ActionsItem proItem = new CashFlow.BusinessLogic.Actions.ActionsItem(
							new Guid(row["uID"].ToString()),
							row["cName"].ToString(),
							1,
							0,
							0,
							0,
							actionstype,
							cmbActionsType.Text,
							Helpers.ConvertToInt(nePayment.Text.ToString()),
							(cbReturns.Checked ? "Igen" : "Nem"),
							row["cProductCode"].ToString(),
							row["cBarCode"].ToString(),
							(cbShowImage.Checked ? "Igen" : "Nem")
							);

						// There is no duplicate check against m_ItemsHash here, so a product
						// already in the list gets a second item.
						m_ActionsItems.Add(proItem);
						// Hashtable.Add throws on a key already present, unlike the ContainsKey
						// check used in AddToItemList.
						m_ItemsHash.Add(proItem.ItemID, new Guid(row["uID"].ToString()));
						// The margin for these rows is 0, because their consumer price is 0.
						ActionsItemAdd(proItem);
					}
				}
			}
			catch(Exception vException)
			{
				// Errors reach btnCalendar_Click, which displays them. Items added before the
				// failure stay in the list and the grid.
				throw vException;
			}
		}

	}
}
