/*
 * Collects the filters for a turnover report: a date range, buyer, product and product code,
 * product group and type, supplier and cost bearer, plus the document kind and the grouping. Each
 * "..." button opens a modal picker, keeps the chosen Guid in a field and shows the name in a
 * read-only text box. The matching "Szűrés törlése" link resets that field, empties the text and
 * hides itself. On load the form sets the start date, rearranges the group boxes for the "INV"
 * application type and fills the product group list. The grouping radio buttons decide whether the
 * totals-only checkbox can be used.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace CashFlow
{
	/// <summary>
	/// Summary description for frmProfit.
	/// </summary>
	public partial class frmProfit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label4;
		private CashFlow.Windows.Controls.TextComboBox cmbProductType;
		private CashFlow.Windows.Controls.TextComboBox cmbProductGroup;
		private CashFlow.Windows.Controls.InfoBarLite pHeader;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.TextBox txtPartner;
		private System.Windows.Forms.LinkLabel lnkPartnerFilterEnd;
		private PinkieControls.ButtonXP btnPartner;
		private System.Windows.Forms.TextBox txtProduct;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private PinkieControls.ButtonXP btnList;
		private PinkieControls.ButtonXP btnCancel;
		private CashFlow.Windows.Controls.McTextBox txtProductCode;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.DateTimePicker dtpTo;
		private System.Windows.Forms.DateTimePicker dtpFrom;
		private System.Windows.Forms.Label label9;
		/// <summary>
		/// Guid.Empty marks a filter as cleared. Every clear link resets its field to Guid.Empty.
		/// </summary>
		private System.Guid m_PartnerID = System.Guid.Empty;
		/// <summary>
		/// Cost bearer chosen in btnPartnerExpense_Click, kept apart from the buyer in m_PartnerID
		/// even though both come from the same partner picker.
		/// </summary>
		private System.Guid m_PartnerExpense = System.Guid.Empty;
		private PinkieControls.ButtonXP btnProduct;
		private System.Windows.Forms.RadioButton radInvoice;
		private System.Windows.Forms.RadioButton radCarry;
		private System.Windows.Forms.LinkLabel lnkProductFilterEnd;
		/// <summary>
		/// The constructor only builds the controls and wires their events. Dates and lists are
		/// filled later, in frmProfit_Load.
		/// </summary>
		public frmProfit()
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
			// Components are disposed only on an explicit Dispose call (disposing true), not from
			// a finalizer, while base.Dispose runs in both cases.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmProfit));
			this.cmbProductType = new CashFlow.Windows.Controls.TextComboBox();
			this.cmbProductGroup = new CashFlow.Windows.Controls.TextComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.pHeader = new CashFlow.Windows.Controls.InfoBarLite();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.btnList = new PinkieControls.ButtonXP();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.txtPartner = new System.Windows.Forms.TextBox();
			this.lnkPartnerFilterEnd = new System.Windows.Forms.LinkLabel();
			this.btnPartner = new PinkieControls.ButtonXP();
			this.txtProduct = new System.Windows.Forms.TextBox();
			this.lnkProductFilterEnd = new System.Windows.Forms.LinkLabel();
			this.btnProduct = new PinkieControls.ButtonXP();
			this.txtProductCode = new CashFlow.Windows.Controls.McTextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.dtpTo = new System.Windows.Forms.DateTimePicker();
			this.dtpFrom = new System.Windows.Forms.DateTimePicker();
			this.label9 = new System.Windows.Forms.Label();
			this.radInvoice = new System.Windows.Forms.RadioButton();
			this.radCarry = new System.Windows.Forms.RadioButton();
			this.grpInvoice = new System.Windows.Forms.GroupBox();
			this.radOrder = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lnkPartnerExpenseFilterEnd = new System.Windows.Forms.LinkLabel();
			this.btnPartnerExpense = new PinkieControls.ButtonXP();
			this.txtPartnerExpense = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.cbSum = new System.Windows.Forms.CheckBox();
			this.cbAccomplish = new System.Windows.Forms.CheckBox();
			this.lnkSupplierFilterEnd = new System.Windows.Forms.LinkLabel();
			this.btnSupplier = new PinkieControls.ButtonXP();
			this.txtSupplier = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.grpGrouping = new System.Windows.Forms.GroupBox();
			this.radTermek = new System.Windows.Forms.RadioButton();
			this.radPartner = new System.Windows.Forms.RadioButton();
			this.radBizonylat = new System.Windows.Forms.RadioButton();
			this.panel2.SuspendLayout();
			this.grpInvoice.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.grpGrouping.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmbProductType
			// 
			this.cmbProductType.AllowNull = true;
			this.cmbProductType.BreakSort = false;
			this.cmbProductType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbProductType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProductType.Location = new System.Drawing.Point(96, 164);
			this.cmbProductType.Name = "cmbProductType";
			this.cmbProductType.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbProductType.Size = new System.Drawing.Size(336, 21);
			this.cmbProductType.TabIndex = 12;
			this.cmbProductType.ToolBarUse = false;
			this.cmbProductType.ValidationErrorMessage = "Érvénytelen karakter!";
			this.cmbProductType.SelectedIndexChanged += new System.EventHandler(this.cmbProductType_SelectedIndexChanged);
			// 
			// cmbProductGroup
			// 
			this.cmbProductGroup.AllowNull = true;
			this.cmbProductGroup.BreakSort = false;
			this.cmbProductGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbProductGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProductGroup.Location = new System.Drawing.Point(96, 136);
			this.cmbProductGroup.Name = "cmbProductGroup";
			this.cmbProductGroup.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbProductGroup.Size = new System.Drawing.Size(336, 21);
			this.cmbProductGroup.TabIndex = 11;
			this.cmbProductGroup.ToolBarUse = false;
			this.cmbProductGroup.ValidationErrorMessage = "Érvénytelen karakter!";
			this.cmbProductGroup.SelectedIndexChanged += new System.EventHandler(this.cmbProductGroup_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 168);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "Termékfajta :";
			// 
			// pHeader
			// 
			this.pHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.pHeader.BackStyle = CashFlow.Windows.Controls.BackStyle.Normal;
			this.pHeader.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.pHeader.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pHeader.GradientEndColor = System.Drawing.Color.White;
			this.pHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.pHeader.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
			this.pHeader.Image = ((System.Drawing.Image)(resources.GetObject("pHeader.Image")));
			this.pHeader.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.East;
			this.pHeader.ImageOffsetX = 2;
			this.pHeader.ImageOffsetY = 0;
			this.pHeader.Location = new System.Drawing.Point(0, 0);
			this.pHeader.Name = "pHeader";
			this.pHeader.Size = new System.Drawing.Size(456, 48);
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
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnList);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 422);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(456, 48);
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
			// groupBox1
			// 
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 418);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(456, 4);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			// 
			// txtPartner
			// 
			this.txtPartner.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.txtPartner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPartner.Location = new System.Drawing.Point(96, 46);
			this.txtPartner.Name = "txtPartner";
			this.txtPartner.ReadOnly = true;
			this.txtPartner.Size = new System.Drawing.Size(232, 20);
			this.txtPartner.TabIndex = 4;
			this.txtPartner.Text = "";
			// 
			// lnkPartnerFilterEnd
			// 
			this.lnkPartnerFilterEnd.Location = new System.Drawing.Point(368, 50);
			this.lnkPartnerFilterEnd.Name = "lnkPartnerFilterEnd";
			this.lnkPartnerFilterEnd.Size = new System.Drawing.Size(77, 16);
			this.lnkPartnerFilterEnd.TabIndex = 6;
			this.lnkPartnerFilterEnd.TabStop = true;
			this.lnkPartnerFilterEnd.Text = "Szűrés törlése";
			this.lnkPartnerFilterEnd.Visible = false;
			this.lnkPartnerFilterEnd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPartnerFilterEnd_LinkClicked);
			// 
			// btnPartner
			// 
			this.btnPartner.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnPartner.DefaultScheme = true;
			this.btnPartner.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnPartner.Hint = "";
			this.btnPartner.Location = new System.Drawing.Point(336, 45);
			this.btnPartner.Name = "btnPartner";
			this.btnPartner.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnPartner.Size = new System.Drawing.Size(24, 24);
			this.btnPartner.TabIndex = 5;
			this.btnPartner.Text = "...";
			this.btnPartner.Click += new System.EventHandler(this.btnPartner_Click);
			// 
			// txtProduct
			// 
			this.txtProduct.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.txtProduct.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtProduct.Location = new System.Drawing.Point(96, 76);
			this.txtProduct.Name = "txtProduct";
			this.txtProduct.ReadOnly = true;
			this.txtProduct.Size = new System.Drawing.Size(232, 20);
			this.txtProduct.TabIndex = 7;
			this.txtProduct.Text = "";
			// 
			// lnkProductFilterEnd
			// 
			this.lnkProductFilterEnd.Location = new System.Drawing.Point(368, 80);
			this.lnkProductFilterEnd.Name = "lnkProductFilterEnd";
			this.lnkProductFilterEnd.Size = new System.Drawing.Size(76, 19);
			this.lnkProductFilterEnd.TabIndex = 9;
			this.lnkProductFilterEnd.TabStop = true;
			this.lnkProductFilterEnd.Tag = "";
			this.lnkProductFilterEnd.Text = "Szűrés törlése";
			this.lnkProductFilterEnd.Visible = false;
			this.lnkProductFilterEnd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkProductFilterEnd_LinkClicked);
			// 
			// btnProduct
			// 
			this.btnProduct.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnProduct.DefaultScheme = true;
			this.btnProduct.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnProduct.Hint = "";
			this.btnProduct.Location = new System.Drawing.Point(336, 75);
			this.btnProduct.Name = "btnProduct";
			this.btnProduct.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnProduct.Size = new System.Drawing.Size(24, 24);
			this.btnProduct.TabIndex = 8;
			this.btnProduct.Text = "...";
			this.btnProduct.Click += new System.EventHandler(this.btnProduct_Click);
			// 
			// txtProductCode
			// 
			this.txtProductCode.AllowNull = true;
			this.txtProductCode.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.txtProductCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtProductCode.InvalidCharSet = "";
			this.txtProductCode.Location = new System.Drawing.Point(96, 106);
			this.txtProductCode.MaxLength = 50;
			this.txtProductCode.Name = "txtProductCode";
			this.txtProductCode.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtProductCode.ReadOnly = true;
			this.txtProductCode.Size = new System.Drawing.Size(336, 20);
			this.txtProductCode.TabIndex = 10;
			this.txtProductCode.Text = "";
			this.txtProductCode.Validation = CashFlow.Windows.Controls.ValidationType.WithOctalNumber;
			this.txtProductCode.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtProductCode.ValidationMask = "";
			this.txtProductCode.ValidCharSet = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(79, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Vásárló :";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 78);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Termék :";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 108);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "Termék kód :";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 138);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(87, 16);
			this.label5.TabIndex = 0;
			this.label5.Text = "Termékcsoport :";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(324, 18);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(32, 16);
			this.label7.TabIndex = 4;
			this.label7.Text = "- ig";
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.Color.Black;
			this.label8.Location = new System.Drawing.Point(180, 18);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(32, 16);
			this.label8.TabIndex = 2;
			this.label8.Text = "- tól";
			// 
			// dtpTo
			// 
			this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpTo.Location = new System.Drawing.Point(240, 16);
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.Size = new System.Drawing.Size(83, 20);
			this.dtpTo.TabIndex = 2;
			// 
			// dtpFrom
			// 
			this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpFrom.Location = new System.Drawing.Point(96, 16);
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.Size = new System.Drawing.Size(83, 20);
			this.dtpFrom.TabIndex = 1;
			// 
			// label9
			// 
			this.label9.ForeColor = System.Drawing.Color.Black;
			this.label9.Location = new System.Drawing.Point(8, 18);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(56, 16);
			this.label9.TabIndex = 0;
			this.label9.Text = "Időszak :";
			// 
			// radInvoice
			// 
			this.radInvoice.Checked = true;
			this.radInvoice.Location = new System.Drawing.Point(24, 18);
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
			// grpInvoice
			// 
			this.grpInvoice.Controls.Add(this.radOrder);
			this.grpInvoice.Controls.Add(this.radInvoice);
			this.grpInvoice.Controls.Add(this.radCarry);
			this.grpInvoice.Location = new System.Drawing.Point(8, 48);
			this.grpInvoice.Name = "grpInvoice";
			this.grpInvoice.Size = new System.Drawing.Size(223, 88);
			this.grpInvoice.TabIndex = 0;
			this.grpInvoice.TabStop = false;
			this.grpInvoice.Text = "Bizonylatok kimutatása";
			// 
			// radOrder
			// 
			this.radOrder.Location = new System.Drawing.Point(24, 62);
			this.radOrder.Name = "radOrder";
			this.radOrder.Size = new System.Drawing.Size(112, 16);
			this.radOrder.TabIndex = 2;
			this.radOrder.Text = "Rendelések";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.lnkPartnerExpenseFilterEnd);
			this.groupBox3.Controls.Add(this.btnPartnerExpense);
			this.groupBox3.Controls.Add(this.txtPartnerExpense);
			this.groupBox3.Controls.Add(this.label10);
			this.groupBox3.Controls.Add(this.cbSum);
			this.groupBox3.Controls.Add(this.cbAccomplish);
			this.groupBox3.Controls.Add(this.lnkSupplierFilterEnd);
			this.groupBox3.Controls.Add(this.btnSupplier);
			this.groupBox3.Controls.Add(this.txtSupplier);
			this.groupBox3.Controls.Add(this.label6);
			this.groupBox3.Controls.Add(this.cmbProductGroup);
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Controls.Add(this.txtPartner);
			this.groupBox3.Controls.Add(this.lnkPartnerFilterEnd);
			this.groupBox3.Controls.Add(this.btnPartner);
			this.groupBox3.Controls.Add(this.txtProduct);
			this.groupBox3.Controls.Add(this.lnkProductFilterEnd);
			this.groupBox3.Controls.Add(this.btnProduct);
			this.groupBox3.Controls.Add(this.txtProductCode);
			this.groupBox3.Controls.Add(this.label1);
			this.groupBox3.Controls.Add(this.label2);
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.label5);
			this.groupBox3.Controls.Add(this.label7);
			this.groupBox3.Controls.Add(this.label8);
			this.groupBox3.Controls.Add(this.dtpTo);
			this.groupBox3.Controls.Add(this.dtpFrom);
			this.groupBox3.Controls.Add(this.label9);
			this.groupBox3.Controls.Add(this.cmbProductType);
			this.groupBox3.Location = new System.Drawing.Point(8, 136);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(448, 280);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			// 
			// lnkPartnerExpenseFilterEnd
			// 
			this.lnkPartnerExpenseFilterEnd.Location = new System.Drawing.Point(368, 228);
			this.lnkPartnerExpenseFilterEnd.Name = "lnkPartnerExpenseFilterEnd";
			this.lnkPartnerExpenseFilterEnd.Size = new System.Drawing.Size(77, 16);
			this.lnkPartnerExpenseFilterEnd.TabIndex = 18;
			this.lnkPartnerExpenseFilterEnd.TabStop = true;
			this.lnkPartnerExpenseFilterEnd.Text = "Szűrés törlése";
			this.lnkPartnerExpenseFilterEnd.Visible = false;
			this.lnkPartnerExpenseFilterEnd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPartnerExpenseFilterEnd_LinkClicked);
			// 
			// btnPartnerExpense
			// 
			this.btnPartnerExpense.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnPartnerExpense.DefaultScheme = true;
			this.btnPartnerExpense.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnPartnerExpense.Hint = "";
			this.btnPartnerExpense.Location = new System.Drawing.Point(336, 224);
			this.btnPartnerExpense.Name = "btnPartnerExpense";
			this.btnPartnerExpense.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnPartnerExpense.Size = new System.Drawing.Size(24, 24);
			this.btnPartnerExpense.TabIndex = 17;
			this.btnPartnerExpense.Text = "...";
			this.btnPartnerExpense.Click += new System.EventHandler(this.btnPartnerExpense_Click);
			// 
			// txtPartnerExpense
			// 
			this.txtPartnerExpense.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.txtPartnerExpense.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPartnerExpense.Location = new System.Drawing.Point(96, 224);
			this.txtPartnerExpense.Name = "txtPartnerExpense";
			this.txtPartnerExpense.ReadOnly = true;
			this.txtPartnerExpense.Size = new System.Drawing.Size(232, 20);
			this.txtPartnerExpense.TabIndex = 16;
			this.txtPartnerExpense.Text = "";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 228);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(80, 16);
			this.label10.TabIndex = 0;
			this.label10.Text = "Költségviselő :";
			// 
			// cbSum
			// 
			this.cbSum.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.cbSum.Enabled = false;
			this.cbSum.Location = new System.Drawing.Point(8, 248);
			this.cbSum.Name = "cbSum";
			this.cbSum.Size = new System.Drawing.Size(224, 24);
			this.cbSum.TabIndex = 19;
			this.cbSum.Text = "Csak az összesen sorok megjelenítése";
			// 
			// cbAccomplish
			// 
			this.cbAccomplish.Location = new System.Drawing.Point(355, 18);
			this.cbAccomplish.Name = "cbAccomplish";
			this.cbAccomplish.Size = new System.Drawing.Size(85, 16);
			this.cbAccomplish.TabIndex = 3;
			this.cbAccomplish.Text = "Teljesítés";
			// 
			// lnkSupplierFilterEnd
			// 
			this.lnkSupplierFilterEnd.Location = new System.Drawing.Point(368, 198);
			this.lnkSupplierFilterEnd.Name = "lnkSupplierFilterEnd";
			this.lnkSupplierFilterEnd.Size = new System.Drawing.Size(77, 16);
			this.lnkSupplierFilterEnd.TabIndex = 15;
			this.lnkSupplierFilterEnd.TabStop = true;
			this.lnkSupplierFilterEnd.Text = "Szűrés törlése";
			this.lnkSupplierFilterEnd.Visible = false;
			this.lnkSupplierFilterEnd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSupplierFilterEnd_LinkClicked);
			// 
			// btnSupplier
			// 
			this.btnSupplier.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnSupplier.DefaultScheme = true;
			this.btnSupplier.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSupplier.Hint = "";
			this.btnSupplier.Location = new System.Drawing.Point(336, 193);
			this.btnSupplier.Name = "btnSupplier";
			this.btnSupplier.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnSupplier.Size = new System.Drawing.Size(24, 24);
			this.btnSupplier.TabIndex = 14;
			this.btnSupplier.Text = "...";
			this.btnSupplier.Click += new System.EventHandler(this.btnSupplier_Click);
			// 
			// txtSupplier
			// 
			this.txtSupplier.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.txtSupplier.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSupplier.Location = new System.Drawing.Point(96, 194);
			this.txtSupplier.Name = "txtSupplier";
			this.txtSupplier.ReadOnly = true;
			this.txtSupplier.Size = new System.Drawing.Size(232, 20);
			this.txtSupplier.TabIndex = 13;
			this.txtSupplier.Text = "";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 198);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "Beszállító :";
			// 
			// grpGrouping
			// 
			this.grpGrouping.Controls.Add(this.radTermek);
			this.grpGrouping.Controls.Add(this.radPartner);
			this.grpGrouping.Controls.Add(this.radBizonylat);
			this.grpGrouping.Location = new System.Drawing.Point(233, 48);
			this.grpGrouping.Name = "grpGrouping";
			this.grpGrouping.Size = new System.Drawing.Size(223, 88);
			this.grpGrouping.TabIndex = 1;
			this.grpGrouping.TabStop = false;
			this.grpGrouping.Text = "Csoportosítás";
			// 
			// radTermek
			// 
			this.radTermek.Location = new System.Drawing.Point(24, 62);
			this.radTermek.Name = "radTermek";
			this.radTermek.TabIndex = 2;
			this.radTermek.Text = "Terméknév";
			this.radTermek.CheckedChanged += new System.EventHandler(this.radPartner_CheckedChanged);
			// 
			// radPartner
			// 
			this.radPartner.Location = new System.Drawing.Point(24, 40);
			this.radPartner.Name = "radPartner";
			this.radPartner.TabIndex = 1;
			this.radPartner.Text = "Partnernév";
			this.radPartner.CheckedChanged += new System.EventHandler(this.radPartner_CheckedChanged);
			// 
			// radBizonylat
			// 
			this.radBizonylat.Checked = true;
			this.radBizonylat.Location = new System.Drawing.Point(24, 18);
			this.radBizonylat.Name = "radBizonylat";
			this.radBizonylat.TabIndex = 0;
			this.radBizonylat.TabStop = true;
			this.radBizonylat.Text = "Bizonylatszám";
			this.radBizonylat.CheckedChanged += new System.EventHandler(this.radBizonylat_CheckedChanged);
			// 
			// frmProfit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(456, 470);
			this.Controls.Add(this.grpGrouping);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.grpInvoice);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.pHeader);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProfit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Forgalmi kimutatás";
			this.Load += new System.EventHandler(this.frmProfit_Load);
			this.panel2.ResumeLayout(false);
			this.grpInvoice.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.grpGrouping.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Lekérdezõ funkciók
		/// <summary>
		/// Runs once when the form first loads, before it is shown. Every step sits in one try, so
		/// a failure shows the message and leaves later steps undone; the form still opens.
		/// </summary>
		private void frmProfit_Load(object sender, System.EventArgs e)
		{
			try
			{
				Helpers.SetShortDateFormat(dtpFrom, dtpTo);
				// The start date defaults to the first day of the current month. dtpTo keeps the
				// picker's default of the current date, so on the 17th the range is the 1st to the
				// 17th.
				dtpFrom.Value = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, 1);
				// When the application type is "INV", the document type choice is hidden. The
				// grouping box then moves to the left edge and takes over its space: with both
				// boxes 223 wide, it becomes 446 wide starting at 8.
				if (CashFlow.BusinessLogic.Helpers.ApplicationType == "INV")
				{
					grpInvoice.Visible = false;
					grpGrouping.Left = 8;
					// grpInvoice.Width is read after Visible is set to false; hiding the box does
					// not change its width.
					grpGrouping.Width = grpInvoice.Width + grpGrouping.Width;
				}
				// Any exception from LoadCombos reaches the catch in this method and is shown
				// there.
				LoadCombos();
			}
			catch (System.Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Fills only cmbProductGroup. Nothing in this method touches cmbProductType.
		/// </summary>
		private void LoadCombos()
		{
			try
			{
				CashFlow.BusinessLogic.ProductGroup pro = new CashFlow.BusinessLogic.ProductGroup();
				System.Data.DataSet dts = new System.Data.DataSet();
				System.Data.DataTable dtb = new System.Data.DataTable();
				// The first table of the returned set is used. If the set has no table, the
				// indexer throws and the exception is rethrown below.
				dts = pro.SelectAll();
				dtb = dts.Tables[0];
				// The product group list shows cName and carries uID as the item value.
				cmbProductGroup.LoadListItem(dtb, "uID", "cName", false);
			}
			catch (System.Exception ex)
			{
				throw ex;
			}
		}
		#endregion 
		
		#region Nyomtatási funkciók
		/// <summary>
		/// Closes the form whether it was opened modally or not. An error while closing is shown,
		/// and the form stays open.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Close();
			}
			catch (System.Exception ex)
			{
				// Setting DialogResult back to None keeps a modal dialog open after an error.
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion

		#region Szûrési funkciók
		/// <summary>
		/// Sets the buyer filter. SelectPartner does the work and fills m_PartnerID and txtPartner.
		/// </summary>
		private void btnPartner_Click(object sender, System.EventArgs e)
		{
			try
			{
				SelectPartner();
				// SelectPartner handles its own errors, so this link is shown even when the dialog
				// returned no partner.
				lnkPartnerFilterEnd.Visible = true;
			}
			catch (System.Exception ex)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Opens frmPartnerSelect modally in select mode and sets no PartnerType, unlike
		/// SelectSupplier. ShowDialog blocks until the picker closes, so SelectedItemID is read
		/// only after the user has finished.
		/// </summary>
		private void SelectPartner()
		{
			try
			{
				CashFlow.BusinessLogic.Partner t = new CashFlow.BusinessLogic.Partner();
				System.Data.DataSet dts = new System.Data.DataSet();
				frmPartnerSelect frm = new frmPartnerSelect();
				frm.SelectMode = true;
				frm.ShowDialog();
				if (frm.SelectedItemID == System.Guid.Empty)
					return;
				// A picked partner replaces m_PartnerID; closing the picker without one keeps the
				// filter. The name is filled only when the lookup returns a row, so the text box
				// can keep an earlier name.
				m_PartnerID = frm.SelectedItemID;
				if (m_PartnerID != System.Guid.Empty)
				{
					// The display name comes from the cName column of the first row returned for
					// the ID.
					dts = t.SelectByID(m_PartnerID);
					if ((dts.Tables.Count > 0) && (dts.Tables[0].Rows.Count > 0))
					{
						System.Data.DataRow dtr = dts.Tables[0].Rows[0];
						txtPartner.Text = dtr["cName"].ToString();
					}
				}
			}
			catch (System.Exception ex)
			{
				// The error is shown here and not rethrown, so btnPartner_Click carries on and
				// shows the clear link.
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void SelectSupplier()
		{
			try
			{
				CashFlow.BusinessLogic.Partner t = new CashFlow.BusinessLogic.Partner();
				System.Data.DataSet dts = new System.Data.DataSet();
				frmPartnerSelect frm = new frmPartnerSelect();
				frm.SelectMode = true;
				// This works like SelectPartner, but the picker gets PartnerType "SUPPLIER" and
				// the result goes to m_SupplierID and txtSupplier.
				frm.PartnerType = "SUPPLIER";
				frm.ShowDialog();
				if (frm.SelectedItemID == System.Guid.Empty)
					return;
				m_SupplierID = frm.SelectedItemID;
				if (m_SupplierID != System.Guid.Empty)
				{
					dts = t.SelectByID(m_SupplierID);
					if ((dts.Tables.Count > 0) && (dts.Tables[0].Rows.Count > 0))
					{
						System.Data.DataRow dtr = dts.Tables[0].Rows[0];
						// If the lookup returns no row, txtSupplier keeps its earlier text while
						// m_SupplierID already holds the new ID.
						txtSupplier.Text = dtr["cName"].ToString();
					}
				}
			}
			catch (System.Exception ex)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void btnProduct_Click(object sender, System.EventArgs e)
		{
			try
			{
				// SelectProduct sets the clear link itself, so nothing follows the call here.
				SelectProduct();
			}
			catch (System.Exception ex)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// One picked product fills two boxes, the name and the product code. Both come from the
		/// same row, so they always describe the same product.
		/// </summary>
		private void SelectProduct()
		{
			try
			{
				CashFlow.BusinessLogic.Product pro = new CashFlow.BusinessLogic.Product();
				System.Data.DataSet dts = new System.Data.DataSet();
				frmProductSelect frm = new frmProductSelect();
				frm.SelectMode = true;
				frm.ShowDialog();
				if (frm.SelectedItemID == System.Guid.Empty)
					return;
				// Example: the picker returns product P, but SelectByID finds no row. m_ProductID
				// becomes P, the text boxes keep their old values and the link stays as it was.
				m_ProductID = frm.SelectedItemID;
				if (m_ProductID != System.Guid.Empty)
				{
					dts = pro.SelectByID(m_ProductID);
					if ((dts.Tables.Count > 0) && (dts.Tables[0].Rows.Count > 0))
					{
						System.Data.DataRow dtr = dts.Tables[0].Rows[0];
						// string.Format with "{0}" gives the same text as the ToString result it
						// wraps.
						txtProduct.Text = string.Format("{0}", dtr["cName"].ToString());
						txtProductCode.Text = string.Format("{0}", dtr["cProductCode"].ToString());
						// Unlike the partner and supplier filters, this clear link appears only
						// when the product lookup found a row.
						lnkProductFilterEnd.Visible = true;
					}
				}
			}
			catch (System.Exception ex)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Clears the ID, the text and the link together, so the three stay in step.
		/// </summary>
		private void lnkPartnerFilterEnd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				m_PartnerID = System.Guid.Empty;
				txtPartner.Text = string.Empty;
				lnkPartnerFilterEnd.Visible = false;
			}
			catch (System.Exception ex)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void lnkProductFilterEnd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				m_ProductID = System.Guid.Empty;
				txtProduct.Text = string.Empty;
				lnkProductFilterEnd.Visible = false;
				// The product code is filled from the chosen product, so it is cleared together
				// with the product.
				txtProductCode.Text = string.Empty;
			}
			catch (System.Exception ex)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Set by SelectProduct and reset by lnkProductFilterEnd_LinkClicked.
		/// </summary>
		private System.Guid m_ProductID = System.Guid.Empty;
		private System.Guid m_ProductGroupID = System.Guid.Empty;
		private System.Guid m_ProductTypeID = System.Guid.Empty;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtSupplier;
		private PinkieControls.ButtonXP btnSupplier;
		private System.Windows.Forms.LinkLabel lnkSupplierFilterEnd;
		/// <summary>
		/// Set by SelectSupplier and reset by lnkSupplierFilterEnd_LinkClicked.
		/// </summary>
		private System.Guid m_SupplierID = System.Guid.Empty;
		private System.Windows.Forms.RadioButton radBizonylat;
		private System.Windows.Forms.RadioButton radPartner;
		private System.Windows.Forms.RadioButton radTermek;
		private System.Windows.Forms.CheckBox cbAccomplish;
		/// <summary>
		/// Starts disabled, which matches radBizonylat being checked when the form opens.
		/// </summary>
		private System.Windows.Forms.CheckBox cbSum;
		private System.Windows.Forms.RadioButton radOrder;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtPartnerExpense;
		private PinkieControls.ButtonXP btnPartnerExpense;
		private System.Windows.Forms.LinkLabel lnkPartnerExpenseFilterEnd;
		private System.Windows.Forms.GroupBox grpInvoice;
		private System.Windows.Forms.GroupBox grpGrouping;

		#endregion
		/// <summary>
		/// The link is shown after the call even when nothing was picked, the same as for the buyer
		/// filter.
		/// </summary>
		private void btnSupplier_Click(object sender, System.EventArgs e)
		{
			try
			{
				SelectSupplier();
				lnkSupplierFilterEnd.Visible = true;
			}
			catch (System.Exception ex)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Clears the supplier ID, its text and the link together.
		/// </summary>
		private void lnkSupplierFilterEnd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				m_SupplierID = System.Guid.Empty;
				txtSupplier.Text = string.Empty;
				lnkSupplierFilterEnd.Visible = false;
			}
			catch (System.Exception ex)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// The "totals only" box makes sense only for partner or product grouping. Grouping by
		/// document number unchecks and disables it.
		/// </summary>
		private void radBizonylat_CheckedChanged(object sender, System.EventArgs e)
		{
			// The box is unchecked before it is disabled, so a disabled box never stays ticked.
			cbSum.Checked = false;
			cbSum.Enabled = false;
		}

		/// <summary>
		/// This handler is shared by radPartner and radTermek. These handlers do not test Checked,
		/// so each one runs both when its button is checked and when it is unchecked.
		/// </summary>
		private void radPartner_CheckedChanged(object sender, System.EventArgs e)
		{
			// Switching between partner and product grouping leaves cbSum.Checked as it was,
			// because this handler changes only Enabled.
			cbSum.Enabled = true;
		}

		/// <summary>
		/// The cost bearer picker sets no PartnerType, unlike SelectSupplier. Unlike the other
		/// handlers, its catch leaves DialogResult untouched.
		/// </summary>
		private void btnPartnerExpense_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmPartnerSelect dlg = new frmPartnerSelect();
				dlg.SelectMode = true;
				dlg.ShowDialog();
				// Only this picker checks for an OK result. It takes the name from the dialog
				// instead of looking the partner up again.
				if (dlg.DialogResult == DialogResult.OK)
				{
					// SelectedItemID and SelectedItemName are read only after an OK result.
					// Cancelling keeps the previous cost bearer and its name.
					m_PartnerExpense = dlg.SelectedItemID;
					txtPartnerExpense.Text = dlg.SelectedItemName;
					lnkPartnerExpenseFilterEnd.Visible = true;
				}
			}
			catch (System.Exception exc)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", exc);
			}
		}

		/// <summary>
		/// Only assigns fields and control properties, so unlike the other clear links it has no
		/// try/catch.
		/// </summary>
		private void lnkPartnerExpenseFilterEnd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			m_PartnerExpense = System.Guid.Empty;
			txtPartnerExpense.Text = string.Empty;
			lnkPartnerExpenseFilterEnd.Visible = false;
		}
    }
}
