/*
 * Builds a speditor sheet: a list of delivery notes (carries) for one partner, which is then
 * printed or saved through a report viewer. The caller sets SpeditorOut and IsCondition before the
 * form loads. Load then switches between outgoing and incoming mode and fetches the next sheet
 * number and the user names. The first activation opens the partner picker and then the carry
 * picker. A picked carry fills the input fields, and "+" validates them and stores a SpeditorItem
 * in m_SpeditorItems. Every change to that list rebuilds the grid and the totals and re-enables or
 * disables the output buttons. Double-clicking a row takes the item back into the inputs, and
 * PrintAndSave passes the list to frmReportViewerSpeditor.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using XPTable.Models;
using XPTable.Renderers;
using CashFlow.BusinessLogic;
using static CashFlow.BusinessLogic.Speditor;

namespace CashFlow
{
	/// <summary>
	/// Szállító levelek vezetése
	/// </summary>
	public partial class frmSpeditorEdit : System.Windows.Forms.Form
	{
		#region Controls

		private System.Windows.Forms.GroupBox groupPartner;
		private System.Windows.Forms.Label label19;
		private CashFlow.Windows.Controls.McTextBox txtBruttoSum;
		private CashFlow.Windows.Controls.McTextBox txtPartnerName;
		private System.Windows.Forms.Button btnPartner;
		private CashFlow.Windows.Controls.McTextBox txtInvoiceNumber;
		private System.Windows.Forms.DateTimePicker dtpCreation;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private CashFlow.Windows.Controls.McTextBox txtAddress;
		private CashFlow.Windows.Controls.McTextBox txtCity;
		private CashFlow.Windows.Controls.McTextBox txtZipCode;
		private XPTable.Models.Table table;
		private System.Windows.Forms.GroupBox groupItem;
		private CashFlow.Windows.Controls.McTextBox txtBrutto;

		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnSave;
		private PinkieControls.ButtonXP btnCancel;
		private PinkieControls.ButtonXP btnPrint;
		private PinkieControls.ButtonXP btnPrintPreview;
		private CashFlow.Windows.Controls.McTextBox txtCarryNumber;
		/// <summary>
		/// Read-only. In incoming mode it is hidden, because cmbType occupies the same position.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtNetto;
		private System.Windows.Forms.Button btnAddCarryItem;
		private CashFlow.Windows.Controls.McTextBox txtBoxNumber;
		private System.Windows.Forms.Button btnCarry;
		private CashFlow.Windows.Controls.TextComboBox cmbInspector;
		private System.Windows.Forms.Label label22;
		private CashFlow.Windows.Controls.McTextBox txtRemark;
		private CashFlow.Windows.Controls.McTextBox txtCarRegNumber;
		private System.Windows.Forms.Label label10;
		private CashFlow.Windows.Controls.McTextBox txtNettoSum;
		private System.Windows.Forms.DateTimePicker dtpAccomplish;
		private System.Windows.Forms.Label labBoxNumber;
		private System.Windows.Forms.Label labInspector;
		private System.Windows.Forms.Label labCarRegNymber;
		private System.Windows.Forms.Label labBrutto;
		private System.Windows.Forms.Label labNetto;
		/// <summary>
		/// Shown only in incoming mode. The index of the chosen entry, plus 2, becomes the stored
		/// item status.
		/// </summary>
		private CashFlow.Windows.Controls.TextComboBox cmbType;
		private System.Windows.Forms.Label labAccomplish;
		
		#endregion 
	
		/// <summary>
		/// Private members
		/// </summary>
		#region Private member
		private bool m_SpeditorOut = false;
		/// <summary>
		/// Read only when m_SpeditorOut is false. It chooses the conditional number series and
		/// title, and leaves out the third status entry.
		/// </summary>
		private bool m_IsCondition = false;
		/// <summary>
		/// ID of the carry currently loaded into the input fields. Guid.Empty means none is loaded,
		/// and AddToCarryItemList then adds nothing.
		/// </summary>
		private Guid m_InvoiceID = Guid.Empty;
		private bool m_FirstActivation = true;
		/// <summary>
		/// nStatus of the picked carry's live outgoing item, or 0 when it has none.
		/// btnAddCarryItem_Click uses it both for the status-4 rights check and for the same-status
		/// confirmation.
		/// </summary>
		private int m_SelectedCarryStatus = 0;
			
		/// <summary>
		/// Buyer data of the picked carry, copied into each new SpeditorItem. These fields are not
		/// cleared after an add, so they keep the last picked carry.
		/// </summary>
		private Guid m_CarryPartnerID = Guid.Empty;
		private string m_CarryPartnerName = string.Empty;
		private string m_CarryFullAddress = string.Empty;
		/// <summary>
		/// Number of InvoiceItem rows belonging to the picked carry.
		/// </summary>
		private int m_Count = 0;
		
		/// <summary>
		/// The sheet's own partner, set by btnPartner_Click. Its ID also filters the carry picker,
		/// and all of these fields go to the report viewer.
		/// </summary>
		private	Guid		m_PartnerID		    = Guid.Empty;
		private	string		m_PartnerName	    = string.Empty;
		private	string		m_PartnerZip	    = string.Empty;
		private	string		m_PartnerCity 	  = string.Empty;
		private	string		m_PartnerAddress  = string.Empty;
		private	string 		m_PartnerTaxNumber = string.Empty;
		
		/// <summary>
		/// Holds only SpeditorItem objects, at most one per InvoiceID. The grid, the totals and the
		/// button states are all rebuilt from it.
		/// </summary>
		private ArrayList 		m_SpeditorItems = new ArrayList();

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		#region Constructors
		
		public frmSpeditorEdit()
		{
			InitializeComponent();
		}
		
		#endregion

		/// <summary>
		/// Dependency property declarations
		/// </summary>
		#region Dependency properties
		
		/// <summary>
		/// Sets bool value read from calling application
		/// </summary>
		public bool SpeditorOut
		{
			// Write-only. It must be set before the form loads, because Load reads it to lay out
			// the controls and pick the number series.
			set { m_SpeditorOut = value; }
		}
		
		/// <summary>
		/// Sets bool value read from calling application
		/// </summary>
		public bool IsCondition
		{
			// Also read in Load, so it has to be set before the form is shown.
			set { m_IsCondition = value; }
		}

		#endregion

		/// <summary>
		/// Dispose method
		/// </summary>
		#region Dispose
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
		#endregion
		
		#region Windows Form Designer generated code

		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Initialize method
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSpeditorEdit));
			this.groupPartner = new System.Windows.Forms.GroupBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtNettoSum = new CashFlow.Windows.Controls.McTextBox();
			this.dtpAccomplish = new System.Windows.Forms.DateTimePicker();
			this.labAccomplish = new System.Windows.Forms.Label();
			this.txtCarRegNumber = new CashFlow.Windows.Controls.McTextBox();
			this.labCarRegNymber = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.txtBruttoSum = new CashFlow.Windows.Controls.McTextBox();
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
			this.table = new XPTable.Models.Table();
			this.groupItem = new System.Windows.Forms.GroupBox();
			this.cmbType = new CashFlow.Windows.Controls.TextComboBox();
			this.cmbInspector = new CashFlow.Windows.Controls.TextComboBox();
			this.labInspector = new System.Windows.Forms.Label();
			this.txtNetto = new CashFlow.Windows.Controls.McTextBox();
			this.txtBrutto = new CashFlow.Windows.Controls.McTextBox();
			this.btnAddCarryItem = new System.Windows.Forms.Button();
			this.txtBoxNumber = new CashFlow.Windows.Controls.McTextBox();
			this.labBrutto = new System.Windows.Forms.Label();
			this.labNetto = new System.Windows.Forms.Label();
			this.labBoxNumber = new System.Windows.Forms.Label();
			this.txtCarryNumber = new CashFlow.Windows.Controls.McTextBox();
			this.btnCarry = new System.Windows.Forms.Button();
			this.label11 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSave = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.btnPrint = new PinkieControls.ButtonXP();
			this.btnPrintPreview = new PinkieControls.ButtonXP();
			this.label22 = new System.Windows.Forms.Label();
			this.txtRemark = new CashFlow.Windows.Controls.McTextBox();
			this.groupPartner.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
			this.groupItem.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupPartner
			// 
			this.groupPartner.Controls.Add(this.label10);
			this.groupPartner.Controls.Add(this.txtNettoSum);
			this.groupPartner.Controls.Add(this.dtpAccomplish);
			this.groupPartner.Controls.Add(this.labAccomplish);
			this.groupPartner.Controls.Add(this.txtCarRegNumber);
			this.groupPartner.Controls.Add(this.labCarRegNymber);
			this.groupPartner.Controls.Add(this.label19);
			this.groupPartner.Controls.Add(this.txtBruttoSum);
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
			this.groupPartner.TabIndex = 1;
			this.groupPartner.TabStop = false;
			this.groupPartner.Text = "Ügyfél adatai";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(352, 64);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(50, 16);
			this.label10.TabIndex = 8;
			this.label10.Text = "Nettó :";
			// 
			// txtNettoSum
			// 
			this.txtNettoSum.AllowNull = true;
			this.txtNettoSum.AutoSize = false;
			this.txtNettoSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtNettoSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.txtNettoSum.InvalidCharSet = "";
			this.txtNettoSum.Location = new System.Drawing.Point(352, 80);
			this.txtNettoSum.Name = "txtNettoSum";
			this.txtNettoSum.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtNettoSum.ReadOnly = true;
			this.txtNettoSum.Size = new System.Drawing.Size(100, 20);
			this.txtNettoSum.TabIndex = 0;
			this.txtNettoSum.TabStop = false;
			this.txtNettoSum.Text = "";
			this.txtNettoSum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtNettoSum.Validation = CashFlow.Windows.Controls.ValidationType.Decimal;
			this.txtNettoSum.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtNettoSum.ValidationMask = "";
			this.txtNettoSum.ValidCharSet = ",0123456789";
			// 
			// dtpAccomplish
			// 
			this.dtpAccomplish.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpAccomplish.Location = new System.Drawing.Point(120, 80);
			this.dtpAccomplish.Name = "dtpAccomplish";
			this.dtpAccomplish.Size = new System.Drawing.Size(90, 20);
			this.dtpAccomplish.TabIndex = 4;
			this.dtpAccomplish.Value = new System.DateTime(2006, 10, 8, 0, 0, 0, 0);
			// 
			// labAccomplish
			// 
			this.labAccomplish.Location = new System.Drawing.Point(120, 64);
			this.labAccomplish.Name = "labAccomplish";
			this.labAccomplish.Size = new System.Drawing.Size(100, 16);
			this.labAccomplish.TabIndex = 5;
			this.labAccomplish.Text = "Szállítási határidő :";
			// 
			// txtCarRegNumber
			// 
			this.txtCarRegNumber.AllowNull = false;
			this.txtCarRegNumber.AutoSize = false;
			this.txtCarRegNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCarRegNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.txtCarRegNumber.InvalidCharSet = "";
			this.txtCarRegNumber.Location = new System.Drawing.Point(220, 80);
			this.txtCarRegNumber.MaxLength = 20;
			this.txtCarRegNumber.Name = "txtCarRegNumber";
			this.txtCarRegNumber.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtCarRegNumber.Size = new System.Drawing.Size(120, 20);
			this.txtCarRegNumber.TabIndex = 5;
			this.txtCarRegNumber.Text = "";
			this.txtCarRegNumber.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtCarRegNumber.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtCarRegNumber.ValidationMask = "";
			this.txtCarRegNumber.ValidCharSet = "";
			// 
			// labCarRegNymber
			// 
			this.labCarRegNymber.Location = new System.Drawing.Point(220, 64);
			this.labCarRegNymber.Name = "labCarRegNymber";
			this.labCarRegNymber.Size = new System.Drawing.Size(64, 16);
			this.labCarRegNymber.TabIndex = 0;
			this.labCarRegNymber.Text = "Rendszám :";
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(456, 64);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(50, 16);
			this.label19.TabIndex = 0;
			this.label19.Text = "Bruttó :";
			// 
			// txtBruttoSum
			// 
			this.txtBruttoSum.AllowNull = true;
			this.txtBruttoSum.AutoSize = false;
			this.txtBruttoSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBruttoSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.txtBruttoSum.InvalidCharSet = "";
			this.txtBruttoSum.Location = new System.Drawing.Point(456, 80);
			this.txtBruttoSum.Name = "txtBruttoSum";
			this.txtBruttoSum.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtBruttoSum.ReadOnly = true;
			this.txtBruttoSum.Size = new System.Drawing.Size(100, 20);
			this.txtBruttoSum.TabIndex = 0;
			this.txtBruttoSum.TabStop = false;
			this.txtBruttoSum.Text = "";
			this.txtBruttoSum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtBruttoSum.Validation = CashFlow.Windows.Controls.ValidationType.Decimal;
			this.txtBruttoSum.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtBruttoSum.ValidationMask = "";
			this.txtBruttoSum.ValidCharSet = ",0123456789";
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
			this.txtPartnerName.TabIndex = 1;
			this.txtPartnerName.Text = "";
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
			this.btnPartner.TabIndex = 2;
			this.btnPartner.Text = "...";
			this.btnPartner.Click += new System.EventHandler(this.btnPartner_Click);
			// 
			// txtInvoiceNumber
			// 
			this.txtInvoiceNumber.AllowNull = true;
			this.txtInvoiceNumber.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.txtInvoiceNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtInvoiceNumber.Enabled = false;
			this.txtInvoiceNumber.InvalidCharSet = "";
			this.txtInvoiceNumber.Location = new System.Drawing.Point(564, 80);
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
			// dtpCreation
			// 
			this.dtpCreation.Enabled = false;
			this.dtpCreation.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpCreation.Location = new System.Drawing.Point(16, 80);
			this.dtpCreation.Name = "dtpCreation";
			this.dtpCreation.Size = new System.Drawing.Size(90, 20);
			this.dtpCreation.TabIndex = 3;
			this.dtpCreation.Value = new System.DateTime(2006, 10, 8, 0, 0, 0, 0);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(564, 64);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(88, 16);
			this.label9.TabIndex = 0;
			this.label9.Text = "Bizonylat száma";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 64);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "Kelte :";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(415, 20);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "Utca, házszám";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(310, 20);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "Város";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(256, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Ir.szám";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 20);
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
			this.txtCity.Location = new System.Drawing.Point(304, 38);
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
			this.txtZipCode.Location = new System.Drawing.Point(256, 38);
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
			// table
			// 
			this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
			this.table.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.table.Location = new System.Drawing.Point(12, 133);
			this.table.Name = "table";
			this.table.NoItemsText = "Üres lista";
			this.table.Size = new System.Drawing.Size(684, 152);
			this.table.TabIndex = 2;
			this.table.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.table_SelectionChanged);
			this.table.DoubleClick += new System.EventHandler(this.table_DoubleClick);
			// 
			// groupItem
			// 
			this.groupItem.Controls.Add(this.cmbType);
			this.groupItem.Controls.Add(this.cmbInspector);
			this.groupItem.Controls.Add(this.labInspector);
			this.groupItem.Controls.Add(this.txtNetto);
			this.groupItem.Controls.Add(this.txtBrutto);
			this.groupItem.Controls.Add(this.btnAddCarryItem);
			this.groupItem.Controls.Add(this.txtBoxNumber);
			this.groupItem.Controls.Add(this.labBrutto);
			this.groupItem.Controls.Add(this.labNetto);
			this.groupItem.Controls.Add(this.labBoxNumber);
			this.groupItem.Controls.Add(this.txtCarryNumber);
			this.groupItem.Controls.Add(this.btnCarry);
			this.groupItem.Controls.Add(this.label11);
			this.groupItem.Location = new System.Drawing.Point(12, 290);
			this.groupItem.Name = "groupItem";
			this.groupItem.Size = new System.Drawing.Size(684, 72);
			this.groupItem.TabIndex = 3;
			this.groupItem.TabStop = false;
			// 
			// cmbType
			// 
			this.cmbType.AllowNull = true;
			this.cmbType.BreakSort = false;
			this.cmbType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbType.Items.AddRange(new object[] {
														 "Kiszállított szállító",
														 "Visszavett szállító",
														 "Feltételesen átvett"});
			this.cmbType.Location = new System.Drawing.Point(472, 32);
			this.cmbType.Name = "cmbType";
			this.cmbType.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbType.Size = new System.Drawing.Size(168, 21);
			this.cmbType.TabIndex = 5;
			this.cmbType.ToolBarUse = false;
			this.cmbType.ValidationErrorMessage = "Érvénytelen karakter!";
			this.cmbType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbType_KeyPress);
			// 
			// cmbInspector
			// 
			this.cmbInspector.AllowNull = true;
			this.cmbInspector.BreakSort = false;
			this.cmbInspector.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbInspector.Location = new System.Drawing.Point(240, 32);
			this.cmbInspector.MaxLength = 50;
			this.cmbInspector.Name = "cmbInspector";
			this.cmbInspector.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbInspector.Size = new System.Drawing.Size(224, 21);
			this.cmbInspector.TabIndex = 4;
			this.cmbInspector.ToolBarUse = false;
			this.cmbInspector.ValidationErrorMessage = "Érvénytelen karakter!";
			this.cmbInspector.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbInspector_KeyPress);
			// 
			// labInspector
			// 
			this.labInspector.Location = new System.Drawing.Point(240, 16);
			this.labInspector.Name = "labInspector";
			this.labInspector.Size = new System.Drawing.Size(80, 16);
			this.labInspector.TabIndex = 0;
			this.labInspector.Text = "Ellenőr";
			// 
			// txtNetto
			// 
			this.txtNetto.AllowNull = true;
			this.txtNetto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtNetto.InvalidCharSet = "";
			this.txtNetto.Location = new System.Drawing.Point(472, 32);
			this.txtNetto.MaxLength = 8;
			this.txtNetto.Name = "txtNetto";
			this.txtNetto.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtNetto.ReadOnly = true;
			this.txtNetto.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtNetto.Size = new System.Drawing.Size(80, 20);
			this.txtNetto.TabIndex = 0;
			this.txtNetto.TabStop = false;
			this.txtNetto.Text = "";
			this.txtNetto.Validation = CashFlow.Windows.Controls.ValidationType.Integer;
			this.txtNetto.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtNetto.ValidationMask = "";
			this.txtNetto.ValidCharSet = ",-0123456789";
			// 
			// txtBrutto
			// 
			this.txtBrutto.AllowNull = true;
			this.txtBrutto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBrutto.InvalidCharSet = "";
			this.txtBrutto.Location = new System.Drawing.Point(560, 32);
			this.txtBrutto.MaxLength = 8;
			this.txtBrutto.Name = "txtBrutto";
			this.txtBrutto.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtBrutto.ReadOnly = true;
			this.txtBrutto.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.txtBrutto.Size = new System.Drawing.Size(80, 20);
			this.txtBrutto.TabIndex = 0;
			this.txtBrutto.TabStop = false;
			this.txtBrutto.Text = "";
			this.txtBrutto.Validation = CashFlow.Windows.Controls.ValidationType.Integer;
			this.txtBrutto.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtBrutto.ValidationMask = "";
			this.txtBrutto.ValidCharSet = ",-0123456789";
			// 
			// btnAddCarryItem
			// 
			this.btnAddCarryItem.Enabled = false;
			this.btnAddCarryItem.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnAddCarryItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.btnAddCarryItem.Location = new System.Drawing.Point(648, 15);
			this.btnAddCarryItem.Name = "btnAddCarryItem";
			this.btnAddCarryItem.Size = new System.Drawing.Size(24, 48);
			this.btnAddCarryItem.TabIndex = 6;
			this.btnAddCarryItem.Text = "+";
			this.btnAddCarryItem.Click += new System.EventHandler(this.btnAddCarryItem_Click);
			// 
			// txtBoxNumber
			// 
			this.txtBoxNumber.AllowNull = true;
			this.txtBoxNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBoxNumber.InvalidCharSet = "";
			this.txtBoxNumber.Location = new System.Drawing.Point(192, 32);
			this.txtBoxNumber.MaxLength = 3;
			this.txtBoxNumber.Name = "txtBoxNumber";
			this.txtBoxNumber.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtBoxNumber.Size = new System.Drawing.Size(40, 20);
			this.txtBoxNumber.TabIndex = 3;
			this.txtBoxNumber.Text = "";
			this.txtBoxNumber.Validation = CashFlow.Windows.Controls.ValidationType.Integer;
			this.txtBoxNumber.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtBoxNumber.ValidationMask = "";
			this.txtBoxNumber.ValidCharSet = ",-0123456789";
			this.txtBoxNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBoxNumber_KeyPress);
			// 
			// labBrutto
			// 
			this.labBrutto.Location = new System.Drawing.Point(560, 16);
			this.labBrutto.Name = "labBrutto";
			this.labBrutto.Size = new System.Drawing.Size(80, 16);
			this.labBrutto.TabIndex = 0;
			this.labBrutto.Text = "Bruttó ár";
			// 
			// labNetto
			// 
			this.labNetto.Location = new System.Drawing.Point(472, 16);
			this.labNetto.Name = "labNetto";
			this.labNetto.Size = new System.Drawing.Size(128, 16);
			this.labNetto.TabIndex = 0;
			this.labNetto.Text = "Nettó ár";
			// 
			// labBoxNumber
			// 
			this.labBoxNumber.Location = new System.Drawing.Point(192, 16);
			this.labBoxNumber.Name = "labBoxNumber";
			this.labBoxNumber.Size = new System.Drawing.Size(64, 16);
			this.labBoxNumber.TabIndex = 0;
			this.labBoxNumber.Text = "Doboz";
			// 
			// txtCarryNumber
			// 
			this.txtCarryNumber.AllowNull = true;
			this.txtCarryNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCarryNumber.InvalidCharSet = "";
			this.txtCarryNumber.Location = new System.Drawing.Point(14, 32);
			this.txtCarryNumber.Name = "txtCarryNumber";
			this.txtCarryNumber.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtCarryNumber.Size = new System.Drawing.Size(130, 20);
			this.txtCarryNumber.TabIndex = 1;
			this.txtCarryNumber.Text = "";
			this.txtCarryNumber.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtCarryNumber.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtCarryNumber.ValidationMask = "";
			this.txtCarryNumber.ValidCharSet = "";
			// 
			// btnCarry
			// 
			this.btnCarry.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCarry.Location = new System.Drawing.Point(152, 32);
			this.btnCarry.Name = "btnCarry";
			this.btnCarry.Size = new System.Drawing.Size(32, 20);
			this.btnCarry.TabIndex = 2;
			this.btnCarry.Text = "...";
			this.btnCarry.Click += new System.EventHandler(this.btnProduct_Click);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(14, 16);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(120, 16);
			this.label11.TabIndex = 0;
			this.label11.Text = "Szállító szám :";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnSave);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnPrint);
			this.panel1.Controls.Add(this.btnPrintPreview);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 406);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(706, 56);
			this.panel1.TabIndex = 5;
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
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
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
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
			this.btnPrint.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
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
			this.btnPrintPreview.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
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
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(12, 376);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(72, 16);
			this.label22.TabIndex = 6;
			this.label22.Text = "Megjegyzés :";
			// 
			// txtRemark
			// 
			this.txtRemark.AllowNull = true;
			this.txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRemark.InvalidCharSet = "";
			this.txtRemark.Location = new System.Drawing.Point(88, 374);
			this.txtRemark.MaxLength = 200;
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtRemark.Size = new System.Drawing.Size(608, 20);
			this.txtRemark.TabIndex = 7;
			this.txtRemark.Text = "";
			this.txtRemark.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtRemark.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtRemark.ValidationMask = "";
			this.txtRemark.ValidCharSet = "";
			// 
			// frmSpeditorEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(706, 462);
			this.ControlBox = false;
			this.Controls.Add(this.label22);
			this.Controls.Add(this.txtRemark);
			this.Controls.Add(this.table);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.groupItem);
			this.Controls.Add(this.groupPartner);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSpeditorEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Szállítási jegyzőkönyvek";
			this.Load += new System.EventHandler(this.frmSpeditorEdit_Load);
			this.Activated += new System.EventHandler(this.frmSpeditorEdit_Activated);
			this.groupPartner.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.groupItem.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Load
		/// <summary>
		/// Runs once before the form is first shown, so everything it sets depends on the two flags
		/// already being in place.
		/// </summary>
		private void frmSpeditorEdit_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Both incoming variants reshape the item row. Outgoing mode only hides the status
				// combo.
				if(!m_SpeditorOut)
				{
					// The items are rebuilt in incoming mode. Conditional mode leaves out
					// "Feltételesen átvett", so status 4 cannot be chosen there.
					cmbType.Items.Clear();
					cmbType.Items.Add("Kiszállított szállító");
					cmbType.Items.Add("Visszavett szállító");
				
					if(m_IsCondition)
						this.Text = "Feltételesen átvett szállítási jegyzokönyvek teljesítése";
					else
					{
						this.Text = "Áruátvételi jegyzőkönyvek";
						cmbType.Items.Add("Feltételesen átvett");
					}

					labNetto.Text = "Szállító állapot";

					labBrutto.Visible = false;
					// cmbType and txtNetto sit at the same spot, so only one of them may be
					// visible. The label above them is renamed to match.
					txtNetto.Visible = false;
					txtBrutto.Visible = false;
					// Status becomes required. The plate number, now hidden, is made optional,
					// whereas the designer marks it as required.
					cmbType.AllowNull = false;
					txtCarRegNumber.AllowNull = true;

					labInspector.Text = "Átvevő";
					labAccomplish.Visible = false;
					dtpAccomplish.Visible = false;
					labCarRegNymber.Visible = false;
					txtCarRegNumber.Visible = false;
					labBoxNumber.Visible = false;
					txtBoxNumber.Visible = false;
					
					labInspector.Left = labBoxNumber.Left;
					cmbInspector.Left = txtBoxNumber.Left;
					// The inspector combo takes over the hidden box field's slot. With the
					// designer sizes this is 224 + 40 + 8 = 272 pixels.
					cmbInspector.Width = cmbInspector.Width + txtBoxNumber.Width + 8;
				}
				else
					cmbType.Visible = false;

				// This instance is used only to draw the next sheet number.
				Invoice invoice = new Invoice();
				// Both dates start at today. The creation picker is disabled in the designer, so
				// it keeps the moment the form was opened.
				dtpCreation.Value = DateTime.Now;
				dtpAccomplish.Value = DateTime.Now;
				// Outgoing, conditional and ordinary incoming notes each draw from their own
				// number series.
				if(m_SpeditorOut)
					txtInvoiceNumber.Text = invoice.GetNextSpeditorOutNumber();
				else
					if(m_IsCondition)
						txtInvoiceNumber.Text = invoice.GetNextSpeditorCondInNumber();
					else
						txtInvoiceNumber.Text = invoice.GetNextSpeditorInNumber();
				// Zero totals are shown until the first item is added and FillDatagrid
				// recalculates them.
				txtNettoSum.Text = "0";
				txtBruttoSum.Text = "0";

				//fill Inspector combo
				User user = new User();
				DataSet dsUsers = new DataSet();
				// Only the first table is read, one cUserName per row. An empty result leaves the
				// inspector combo with no names.
				dsUsers = user.SelectAll();
				
				// EndUpdate sits in finally so redrawing resumes even if filling fails.
				cmbInspector.BeginUpdate();
				try 
				{
					if(dsUsers.Tables.Count>0)
					{
						for(int i=0; i<dsUsers.Tables[0].Rows.Count; i++)
						{
							DataRow dr = dsUsers.Tables[0].Rows[i];
							cmbInspector.Items.Add(dr["cUserName"].ToString());
						}
						// No name is preselected, so the inspector check in btnAddCarryItem_Click
						// forces a choice.
						cmbInspector.Text = "";
					}
				}
				finally 
				{
					cmbInspector.EndUpdate();				
				}			
			}
			catch(Exception exc)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",exc);
			}
		}
		#endregion

		#region Activated
		private void frmSpeditorEdit_Activated(object sender, System.EventArgs e)
		{
			// Activated fires every time the form regains focus, including after the pickers
			// close. The flag makes the partner and carry pickers open only on first display.
			if(m_FirstActivation)
			{
				m_FirstActivation = false;
				// Both handlers ignore sender and e, so passing null is enough here.
				btnPartner_Click(null,null);
				btnProduct_Click(null,null);
			}
		}
		#endregion

		#region button click events
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch(Exception exc)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",exc);
			}
		}		
		#endregion

		#region Partner select
		/// <summary>
		/// Opens the partner picker modally, then loads the picked partner's row into the m_Partner
		/// fields and the read-only header boxes.
		/// </summary>
		private void btnPartner_Click(object sender, System.EventArgs e)
		{
			try
			{
				Partner partner = new Partner();
				DataSet partners = new DataSet();

				frmPartnerSelect pselform = new frmPartnerSelect();
				pselform.SelectMode = true;
				pselform.ShowDialog();
				
				Guid selectedPartnerID = pselform.SelectedItemID;
				// An empty ID means nothing was picked, and the displayed partner fields are left
				// as they were.
				if(selectedPartnerID == Guid.Empty)
					return;
				m_PartnerID = selectedPartnerID;

				// If the ID returns no row, m_PartnerID is still updated but the displayed partner
				// and the name fields keep their old values.
				partners = partner.SelectByID(m_PartnerID);
				if(partners.Tables.Count>0 && partners.Tables[0].Rows.Count>0)
				{
					DataRow dr = partners.Tables[0].Rows[0];
					m_PartnerName = dr["cName"].ToString();
					m_PartnerZip = dr["cZip"].ToString();
					m_PartnerCity = dr["cCity"].ToString();
					m_PartnerAddress = dr["cAddress"].ToString();
					m_PartnerTaxNumber = dr["cTaxNumber"].ToString();
					
					txtPartnerName.Text = m_PartnerName;
					txtZipCode.Text = m_PartnerZip;
					txtCity.Text = m_PartnerCity;
					txtAddress.Text = m_PartnerAddress;
				}
			}
			catch(Exception exc)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",exc);
			}
		}
		#endregion

		#region Carry select
		/// <summary>
		/// Picks a delivery note in the invoice list's select mode and fills the carry fields
		/// that AddToCarryItemList reads: number, buyer, address, item count, sums and the status
		/// of its live outgoing sheet item (0 when it has none). Nothing changes when no note is
		/// picked.
		/// </summary>
		private void btnProduct_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmInvoiceSelect form = new frmInvoiceSelect();
				form.IsSelect = true;
				form.IsCarry = true;
				// The picker receives the mode flags and the sheet partner, so the list it offers
				// depends on all three.
				form.SpeditorOut = m_SpeditorOut;
				form.IsCondition = m_IsCondition;
				form.SpeditorPartnerID = m_PartnerID;
				form.ShowDialog();

				if(form.InvoiceID == Guid.Empty)
					return;

				Invoice invoice = new Invoice();
				DataSet ds = invoice.SelectByID(form.InvoiceID);
				// A picked ID with no Invoice row is ignored, and any previously loaded carry
				// stays in the fields.
				if(ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
					return;
				DataRow dr = ds.Tables[0].Rows[0];

				m_InvoiceID = form.InvoiceID;
				txtCarryNumber.Text = dr["cInvoiceNumber"].ToString();
				// An empty buyer ID column yields Guid.Empty rather than a parse exception.
				m_CarryPartnerID = dr["uBuyerPartnerID"].ToString().Length > 0 ? new Guid(dr["uBuyerPartnerID"].ToString()) : Guid.Empty;
				m_CarryPartnerName = dr["cBuyerName"].ToString();
				// Zip, city and street are joined with single spaces. For example, Z, C and S give
				// "Z C S".
				m_CarryFullAddress = dr["cBuyerZip"].ToString() + " " + dr["cBuyerCity"].ToString() + " " + dr["cBuyerAddress"].ToString();
				// The carry ID is the query's single parameter, and the count comes from CNT in
				// the first row.
				DataSet dsCount = SqlHelpers.RunSqlReturnDataSet("SELECT COUNT(*) AS CNT FROM InvoiceItem WHERE uInvoiceID = ?", m_InvoiceID.ToString());
				m_Count = Helpers.ConvertToInt(dsCount.Tables[0].Rows[0]["CNT"].ToString());
				txtNetto.Text = dr["nNettoSum"].ToString();
				txtBrutto.Text = dr["nBruttoSum"].ToString();

				// Reset before the lookup, so a carry without a live outgoing item never inherits
				// the previous carry's status.
				m_SelectedCarryStatus = 0;
				// When several rows match, only the first row's status is used.
				DataSet dsStatus = SqlHelpers.RunSqlReturnDataSet("SELECT nStatus FROM SpeditorItem WHERE uInvoiceID = ? AND cType = 'OUT' AND bIsDeleted = 'False'", m_InvoiceID.ToString());
				if(dsStatus.Tables.Count > 0 && dsStatus.Tables[0].Rows.Count > 0)
					m_SelectedCarryStatus = Helpers.ConvertToInt(dsStatus.Tables[0].Rows[0]["nStatus"].ToString());
				// the "+" (disabled in the designer) takes the picked note
				btnAddCarryItem.Enabled = true;

				// Focus goes to the first input the current mode still shows: the box count when
				// outgoing, the receiver when incoming.
				if(m_SpeditorOut)
				{
					if(txtBoxNumber.CanFocus)
						txtBoxNumber.Focus();
				}
				else if(cmbInspector.CanFocus)
					cmbInspector.Focus();
			}
			catch(Exception exc)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",exc);
			}
		}
		#endregion

		#region SpeditorNumber KeyPress
		private void txtBoxNumber_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				// Enter (13) moves focus to the next input instead of being typed.
				if(e.KeyChar == 13)
				{
					if(cmbInspector.CanFocus)
						cmbInspector.Focus();
				}
			}
			catch(Exception exc)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",exc);
			}
		}
		#endregion

		#region cmbInspector KeyPress
		private void cmbInspector_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				// After the inspector comes the add button when outgoing, or the state combo when
				// incoming.
				if(m_SpeditorOut)
				{
					if(e.KeyChar == 13)
					{
						if(btnAddCarryItem.CanFocus)
							btnAddCarryItem.Focus();
					}
				}
				else
				{
					if(e.KeyChar == 13)
					{
						if(cmbType.CanFocus)
							cmbType.Focus();
					}
				}
			}
			catch(Exception exc)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",exc);
			}
		}
		#endregion
		
		#region ClearInvoiceInput
		/// <summary>
		/// Clears only the carry fields. The inspector and status combos keep their values, so
		/// consecutive items can share them.
		/// </summary>
		private void ClearInvoiceInput()
		{
			try
			{
				// Resetting the ID is what stops a repeated add.
				m_InvoiceID = Guid.Empty;
				txtCarryNumber.Text = "";
				txtBoxNumber.Text="";
				txtNetto.Text = "";
				txtBrutto.Text = "";
			}
			catch(Exception exc)
			{
				// Passed back to the calling handler, whose catch displays it.
				throw exc;
			}
		}
		#endregion
		
		#region FillDatagrid
		/// <summary>
		/// Rebuilds the columns, rows and both totals from m_SpeditorItems on every call, replacing
		/// the previous models.
		/// </summary>
		private void FillDatagrid(Guid ID)
		{
			try
			{
				// EndUpdate sits in the inner finally, so drawing resumes even when building the
				// rows fails.
				table.BeginUpdate();
				try
				{
					TextColumn tcId = new TextColumn();
					tcId.Visible = false;

					// The header reads as the carry number, and the rows fill this column with
					// si.InvoiceNumber.
					TextColumn tcStatus = new TextColumn();
					tcStatus.Text = "Szállítószám";
					tcStatus.Editable = false;
					tcStatus.Sortable = false;
					tcStatus.Width = 140;

					TextColumn tcPartner = new TextColumn();
					tcPartner.Text = "Partner";
					tcPartner.Editable = false;
					tcPartner.Sortable = false;
					tcPartner.Width = 190;

					TextColumn tcnetto = new TextColumn();
					tcnetto.Text = "Szállító állapot";
					tcnetto.Editable = false;
					tcnetto.Width = 150;

					TextColumn tcbrutto = new TextColumn();
					tcbrutto.Text = "Nettó";
					tcbrutto.Alignment = ColumnAlignment.Right;
					tcbrutto.Editable = false;
					tcbrutto.Sortable = false;
					tcbrutto.Width = 70;

					TextColumn tcAFA = new TextColumn();
					tcAFA.Text = "ÁFA";
					tcAFA.Editable = false;
					tcAFA.Sortable = false;
					tcAFA.Alignment = ColumnAlignment.Right;
					tcAFA.Width = 70;

					TextColumn tcInspector = new TextColumn();
					if(m_SpeditorOut)
						tcInspector.Text = "Ellenőr";
					else
						tcInspector.Text = "Átvevő";
					tcInspector.Editable = false;
					tcInspector.Sortable = false;
					tcInspector.Alignment = ColumnAlignment.Center;
					tcInspector.Width = 140;
				
					TextColumn tcBoxNumber = new TextColumn();
					tcBoxNumber.Text = "Doboz";
					tcBoxNumber.Editable = false;
					tcBoxNumber.Sortable = false;
					tcBoxNumber.Alignment = ColumnAlignment.Right;
					tcBoxNumber.Width = 50;

					// The column set depends on the mode. Incoming notes show the status name in
					// place of the amount and box columns.
					if(m_SpeditorOut)
						table.ColumnModel = new ColumnModel(new Column[] {tcId, tcStatus, tcPartner, tcbrutto, tcAFA, tcInspector, tcBoxNumber});	
					else
						table.ColumnModel = new ColumnModel(new Column[] {tcId, tcStatus, tcPartner, tcnetto, tcInspector});	

					TableModel tm = new TableModel();
					Row row = new Row();
					if(m_SpeditorItems.Count>0)
					{
						SpeditorItem si = new SpeditorItem();

						// The totals are accumulated in the same loop that builds the rows, so
						// each item is counted exactly once.
						double Netto = 0.0;
						double Brutto = 0.0;

						for(int i=0;  i<m_SpeditorItems.Count; i++)
						{
							si = (SpeditorItem)m_SpeditorItems[i];
							Netto += si.Netto;
							Brutto += si.Brutto;

							if(m_SpeditorOut)
							{
                                // The cells must follow the outgoing column order: hidden ID,
                                // number, partner, Netto, Brutto, inspector, box.
                                row = new Row(new Cell[]{new Cell(si.InvoiceID.ToString()),
															new XPTable.Models.Cell(si.InvoiceNumber),
															new XPTable.Models.Cell(si.PartnerName),
															new XPTable.Models.Cell(si.Netto.ToString()),
															new XPTable.Models.Cell(si.Brutto.ToString()),
															new XPTable.Models.Cell(si.Inspector),
															new XPTable.Models.Cell(si.BoxNumber.ToString())});	
							}
							else
							{
                                // The hidden first cell carries the InvoiceID string that
                                // identifies the row when it is selected.
                                row = new Row(new Cell[]{new Cell(si.InvoiceID.ToString()),
															new XPTable.Models.Cell(si.InvoiceNumber),
															new XPTable.Models.Cell(si.PartnerName),
															new XPTable.Models.Cell(si.StatusName),
															new XPTable.Models.Cell(si.Inspector),
															new XPTable.Models.Cell(si.BoxNumber.ToString())});
							}
							tm.Rows.Add(row);
						}

						// The totals are sums over every item in the list. For example, Netto
						// values 100 and 250 give 350. The value is formatted by double.ToString
						// in the current culture.
						txtNettoSum.Text = Netto.ToString();
						txtBruttoSum.Text = Brutto.ToString();
					}
					else
					{
						// An empty list resets both totals to "0", which happens after the last
						// item is removed by double-click.
						txtNettoSum.Text = "0";
						txtBruttoSum.Text = "0";
					}
					table.TableModel = tm;
					table.HeaderRenderer = new GradientHeaderRenderer();
					// Each fill builds a new TableModel, so the 3 is added to a fresh default
					// height and does not build up across refills.
					table.TableModel.RowHeight = table.TableModel.RowHeight + 3;
					table.FullRowSelect = true;
				}
				finally
				{
					table.EndUpdate();
				}
				// The buttons are rechecked after every refill, because the refill can empty the
				// list.
				CheckInvoicePrint();
			}
			catch(Exception exc)
			{
				throw exc;
			}	
		}
		#endregion
		
		#region AddToCarryItemList
		/// <summary>
		/// mRemark is the remark chosen in btnAddCarryItem_Click, or empty. Everything else comes
		/// from the input fields and the m_Carry fields.
		/// </summary>
		private void AddToCarryItemList(string mRemark)
		{
			try
			{
				// Nothing is added until a carry has been picked. ClearInvoiceInput empties the ID
				// again, so pressing "+" twice does not add the same carry twice.
				if(m_InvoiceID != Guid.Empty)
				{
					SpeditorItem si = new SpeditorItem();
					
					bool itemexist = false;

					DateTime mAccomplishdate = DateTime.Now;
					string sql = string.Empty;
					// The due date comes from the invoice linked to this carry. If the query
					// returns an empty string, the current time is used. A value DateTime.Parse
					// cannot read throws, and the catch below reports it.
					sql = Helpers.SQLOneValue("dAccomplishDate","Invoice","uOrderCarryID = " + Helpers.SQLstr(m_InvoiceID.ToString()));
					if(sql != "")
						mAccomplishdate = DateTime.Parse(sql);					
					
					// The status is the combo index plus 2, so the three entries map to 2, 3 and 4
					// in list order, while outgoing notes always store 0. Reordering the combo
					// items in the designer or in Load changes which status gets saved.
					SpeditorItem newSi = new SpeditorItem(m_InvoiceID,txtCarryNumber.Text, m_CarryPartnerID, m_CarryPartnerName, m_CarryFullAddress, cmbInspector.Text, m_Count,
											Helpers.ConvertToInt(txtBoxNumber.Text), Helpers.ConvertToDouble(txtNetto.Text), Helpers.ConvertToDouble(txtBrutto.Text), mAccomplishdate, (m_SpeditorOut?0:cmbType.SelectedIndex+2),cmbType.Text,mRemark);
					
					// InvoiceIDs stay unique in the list. A match either replaces the entry in
					// place or aborts the add, and on abort the input fields keep their values.
					for(int k=0;k<m_SpeditorItems.Count;k++)
					{
						si = (SpeditorItem)m_SpeditorItems[k];
						if(si.InvoiceID == m_InvoiceID)
						{							
							itemexist = true;
							if(MessageBox.Show("A beszúrandó tétel már benne van a listában ? \n Írjuk felül az új értékekkel ?","",
								MessageBoxButtons.YesNo,MessageBoxIcon.Warning)==DialogResult.Yes)
										m_SpeditorItems[k] = newSi; 
							else
								return;
						}
					}

					if(!itemexist)
						m_SpeditorItems.Add(newSi);

					// The grid is rebuilt before the inputs are cleared. The rebuild reads only
					// the list, not the fields.
					FillDatagrid(Guid.Empty);
					ClearInvoiceInput();
					// Focus returns to the carry picker, ready for the next note.
					if(btnCarry.CanFocus)
						btnCarry.Focus();
				}
			}
			catch(Exception exc)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",exc);
			}
		}
		#endregion

		#region btnAddCarryItem_Click
		/// <summary>
		/// The checks run in this order: carry picked, box count, inspector, status, rights,
		/// same-status confirmation. The first one that fails shows its message and returns before
		/// anything is added.
		/// </summary>
		private void btnAddCarryItem_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only a picked carry sets this name, so a carry whose buyer name is empty is also
				// rejected here.
				if(m_CarryPartnerName == string.Empty)
				{
					MessageBox.Show("Kérem válasszon szállítót!","",MessageBoxButtons.OK,MessageBoxIcon.Information);
					if(btnCarry.CanFocus)
						btnCarry.Focus();
					return;
				}
				// The box count is required only for outgoing notes.
				if(txtBoxNumber.Text == "" && m_SpeditorOut)
				{
					MessageBox.Show("Kérem adja meg a doboz számot!","",MessageBoxButtons.OK,MessageBoxIcon.Information);
					if(txtBoxNumber.CanFocus)
						txtBoxNumber.Focus();
					return;
				}
				if(cmbInspector.Text == "")
				{
					if(m_SpeditorOut)
						MessageBox.Show("Kérem adja meg az ellenőr nevét!","",
									MessageBoxButtons.OK,MessageBoxIcon.Information);
					else
						MessageBox.Show("Kérem adja meg az átvevő nevét!","",
									MessageBoxButtons.OK,MessageBoxIcon.Information);

					if(cmbInspector.CanFocus)
						cmbInspector.Focus();
					return;
				}
				// The state is required only for incoming notes, where cmbType is visible.
				if(cmbType.SelectedIndex == -1 && !m_SpeditorOut)
				{
					MessageBox.Show("Kérem adja meg a szállító állapotát!","",
										MessageBoxButtons.OK,MessageBoxIcon.Information);
					return;
				}

				// Only super admins may act on a carry whose status is 4.
				if(!Helpers.actUser.UserIsSAdmin)
				{
					if(m_SelectedCarryStatus == 4) //end status, cannot change
					{
						MessageBox.Show("Önnek nincs jogosúltsága hogy ezt a szállítót teljesítse!","Művelet végrehajtási hiba"
										,MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}

				// Reapplying the carry's current status is allowed, but only after the user
				// confirms.
				if(m_SelectedCarryStatus == cmbType.SelectedIndex+2)
				{
					// For example, a carry whose outgoing item has status 3, combined with the
					// second combo entry (index 1, which also gives status 3), leads to this
					// question.
					string mMessage = "A szállító állapota ugyanaz mint amivel teljesíteni szeretné!" + "\n" + 
										"Biztos szeretné teljesíteni?";
					if(MessageBox.Show(mMessage,"Művelet végrehajtási hiba" ,MessageBoxButtons.YesNo,MessageBoxIcon.Question)==DialogResult.No)
						return;
				}

				// If select Partially carried item, we need to know which product has not arrived
				// so we show a dialog to select proper remark				

				string mRemark = string.Empty;
				bool mBreak = false;

				// A remark is asked for only for the first two states. For delivered, answering
				// Yes (delivered in full) skips the remark dialog. For returned, the dialog always
				// opens. Cancelling the dialog leaves the remark empty.
				if(!m_SpeditorOut && cmbType.SelectedIndex < 2)
				{
					if(cmbType.SelectedIndex == 0) //delivered
					{
						string mmsg = "A " + txtCarryNumber.Text + " szállító levelet hiánytalanul leszállították?";
						mBreak = (MessageBox.Show(mmsg,"",
							MessageBoxButtons.YesNo,MessageBoxIcon.Warning)==DialogResult.Yes?true:false);
					}

					if(!mBreak)
					{
						// The remark list opens in select mode, and its SelectedRemark is used
						// only on OK.
						frmRemarkSelect rsform = new frmRemarkSelect();
						rsform.IsSelectedMode = true;
						if(rsform.ShowDialog()==DialogResult.OK)
							mRemark = rsform.SelectedRemark;
					}
				}

				// Even when the add does nothing, the selection steps below still run.
				AddToCarryItemList(mRemark);
				// Selection, scrolling and focus all use the same position: row index Rows.Count,
				// column 1, taken after the rebuild.
				int lastRow = table.TableModel.Rows.Count;
				
				table.TableModel.Selections.SelectCell(lastRow,1);
				if(table.Scrollable)
				{
					CellPos cp = new CellPos(lastRow,1);
					table.EnsureVisible(cp);
				}
				CellPos vonalKod = new CellPos(lastRow,1);
				table.FocusedCell = vonalKod;
			}
			catch(Exception exc)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",exc);
			}
		}
		#endregion
		
		#region ReadInvoiceItem
		/// <summary>
		/// Puts an item back into the inputs and sets m_InvoiceID to its ID, so pressing "+" adds
		/// it again with the edited values.
		/// </summary>
		private void ReadInvoiceItem(SpeditorItem ipi)
		{
			try
			{
				txtCarryNumber.Text = ipi.InvoiceNumber;
				txtBoxNumber.Text = ipi.BoxNumber.ToString();
				cmbInspector.Text = ipi.Inspector;
				txtNetto.Text = ipi.Netto.ToString();
				txtBrutto.Text = ipi.Brutto.ToString();
				m_InvoiceID = ipi.InvoiceID;
				
				if(!m_SpeditorOut)
				{
					// This undoes the plus-2 mapping used in AddToCarryItemList. It only holds for
					// items added in incoming mode, whose status came from a combo index.
					cmbType.SelectedIndex = ipi.Status - 2;
					cmbInspector.Focus();
				}
				else
					txtBoxNumber.Focus();

				// Selecting the box text lets the next keystrokes replace it.
				txtBoxNumber.Select(0, txtBoxNumber.Text.Length);
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}
		#endregion
		
		#region RemoveFromInvoiceItemList
		/// <summary>
		/// Called from the double-click with the ID of the selected row. When no item has that ID,
		/// nothing changes.
		/// </summary>
		private void RemoveFromInvoiceItemList(Guid ID)
		{
			try
			{
				int ics = m_SpeditorItems.Count;
				if(ics>0)
				{
					SpeditorItem si = new SpeditorItem();
					for(int i=0;  i<m_SpeditorItems.Count; i++)
					{
						si = (SpeditorItem)m_SpeditorItems[i];
						if(si.InvoiceID == ID)
						{
							// A double-click takes the item out of the list and loads it back into
							// the input fields for editing. Since IDs are unique, at most one
							// entry matches.
							m_SpeditorItems.RemoveAt(i);
							ReadInvoiceItem(si);
						}
					}
				}
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}
		#endregion
		
		#region Enable/Disable Save and Print buttons
		/// <summary>
		/// All three output buttons are always switched together.
		/// </summary>
		private void CheckInvoicePrint()
		{
			try
			{
				// Saving and printing need both a partner name and at least one item.
				if(txtPartnerName.Text.Length>0 && m_SpeditorItems.Count>0)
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
			catch(Exception exc)
			{
				throw exc;
			}
		}
		#endregion
		
		#region table_DoubleClick
		private void table_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				Guid mItemID = Guid.Empty;
				// Guid.Empty comes back when no row ID can be read, and then only the button check
				// runs.
				mItemID = Helpers.GetSelectedID(table);
				
				if(mItemID != Guid.Empty)
				{
					RemoveFromInvoiceItemList(mItemID);
					// A rebuild is needed so the removed row disappears and the totals drop by its
					// amounts.
					FillDatagrid(Guid.Empty);
				}
				CheckInvoicePrint();
			}
			catch(Exception exc)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",exc);
			}
		}
		#endregion
		
		#region btnPrint_Click
		/// <summary>
		/// save sets the viewer's printing type to SAVE or PREVIEW. printsave chooses between
		/// closing without showing the viewer and showing it modally.
		/// </summary>
		private void PrintAndSave(bool save, bool printsave)
		{
			try
			{
				// The whole form goes to Helpers.CheckData. When it returns false, nothing is
				// printed or saved.
				if(!Helpers.CheckData(this))
					return;

				frmReportViewerSpeditor rv = new frmReportViewerSpeditor();
				
				rv.SpeditorNumber = txtInvoiceNumber.Text;
				// The viewer gets a reference to the form's own ArrayList, not a copy.
				rv.SpeditorItems = m_SpeditorItems;
				rv.PrintingType = (save?"SAVE":"PREVIEW");
				rv.PartnerID = m_PartnerID;
				rv.PartnerName = m_PartnerName;
				rv.PartnerZipCity = m_PartnerZip + " " + m_PartnerCity;
				rv.PartnerAddress = m_PartnerAddress;
				rv.PartnerTaxNumber = m_PartnerTaxNumber;
				// Only the date part of both pickers is passed, with no time of day.
				rv.Atvetel = dtpCreation.Value.Date;
				rv.Szallhat = dtpAccomplish.Value.Date;
				// The partner's nReturnDateNumber comes back as a string, and Helpers.ConvertToInt
				// turns it into the number of days added below.
				string Returndays = Helpers.SQLOneValue("nReturnDateNumber","Partner","uID = " + Helpers.SQLstr(m_PartnerID.ToString()));
				// The return date is the creation date plus the partner's nReturnDateNumber days.
				// For example, a note created on the 10th with 15 days gives the 25th.
				rv.Visszaforg = dtpCreation.Value.AddDays(Helpers.ConvertToInt(Returndays));
				rv.CarRegNumber = txtCarRegNumber.Text;
				rv.Remark = txtRemark.Text;
				rv.SpeditorOut = m_SpeditorOut;
				rv.IsCondition = m_IsCondition;

				// In the print-and-save path the viewer is not shown. The form closes with OK when
				// rv.PrintAndSave is true or rv's DialogResult is OK.
				if(printsave)
				{
					if(rv.PrintAndSave)
					{
						// DialogResult OK signals to the caller that showed this form modally that
						// the sheet has gone through.
						this.DialogResult = DialogResult.OK;
						this.Close();
					}
					
					if(rv.DialogResult == DialogResult.OK)
					{
						this.DialogResult = DialogResult.OK;
						this.Close();
					}
				}
				else
				{
					rv.ShowDialog();
					
					// A preview never closes this form. A save closes it only when the viewer
					// reports OK.
					if(save && rv.DialogResult == DialogResult.OK)
					{
						this.DialogResult = DialogResult.OK;
						this.Close();
					}
				}
			}
			catch(Exception exc)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",exc);
			}	
		}


		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			// Saves through the viewer, which is shown modally.
			PrintAndSave(true, false);
		}
		#endregion
		
		#region btnPrintPreview_Click
		private void btnPrintPreview_Click(object sender, System.EventArgs e)
		{
			// Only a preview: the viewer is shown and this form stays open whatever it returns.
			PrintAndSave(false, false);
		}
		#endregion
		
		#region btnSave_Click
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// The save path that skips showing the viewer.
			PrintAndSave(true, true);
		}
		#endregion
		
		#region table_SelectionChanged
		private void table_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			try
			{
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}
		#endregion

		#region cmbType_KeyPress
		/// <summary>
		/// Enter on the status combo moves to "+", completing the incoming Enter chain of receiver,
		/// status, add.
		/// </summary>
		private void cmbType_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				if(e.KeyChar == 13)
				{
					if(btnAddCarryItem.CanFocus)
						btnAddCarryItem.Focus();
				}
			}
			catch(Exception exc)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",exc);
			}
		}
		#endregion
	}
}
