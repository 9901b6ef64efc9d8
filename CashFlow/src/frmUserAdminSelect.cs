/*
 * Manages user groups, users and the rights each group holds. On load, two XPTable grids are
 * filled from the UserGroup and User business objects. Selecting a group row reloads the right
 * checkboxes from UserGroupRight, and Save replaces that group's stored rights with the checked
 * boxes. Insert, modify and delete go through modal edit forms or confirmation boxes, then refill
 * the affected grid and reselect the edited row by its ID. Each checkbox panel has one untagged
 * header box that sets every tagged box in its panel at once.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Data;

// Egyéni könyvtárak
using CashFlow.Windows.Controls;
using CashFlow.BusinessLogic;
using XPTable.Models;
using XPTable.Renderers;

namespace CashFlow
{
  public class frmUserAdminSelect : System.Windows.Forms.Form
  {
    private PinkieControls.ButtonXP btnSave;
		private CashFlow.Windows.Controls.InfoBarLite pHeader;
    private PinkieControls.ButtonXP btnCancel;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Panel panel2;
    private XPTable.Models.Table tableGroups;
    private XPTable.Models.Table tableUsers;
    private PinkieControls.ButtonXP btnGroupModify;
    private PinkieControls.ButtonXP btnGroupInsert;
    private PinkieControls.ButtonXP btnUserModify;
    private PinkieControls.ButtonXP btnUserInsert;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.GroupBox groupBox3;
    private PinkieControls.ButtonXP btnDelete;
    private PinkieControls.ButtonXP btnDeleteUser;
    private System.Windows.Forms.GroupBox gbRights;
    /// <summary>
    /// The checkboxes are grouped into five panels. A box's Tag string is the right name written on
    /// save and matched on load. A box with a null Tag is a panel header and is never stored.
    /// </summary>
    private System.Windows.Forms.CheckBox chkInvoiceInProgress;
    private System.Windows.Forms.CheckBox chkInvoiceTransfer;
    private System.Windows.Forms.CheckBox chkCostSelect;
    private System.Windows.Forms.CheckBox chkCostEdit;
    private System.Windows.Forms.CheckBox chkInvoiceSelectCarry;
    /// <summary>
    /// This is a checkbox despite its prefix; its Tag drives save and load like the others.
    /// </summary>
    private System.Windows.Forms.CheckBox frmInvoiceEditCarry;
    private System.Windows.Forms.CheckBox chkInvoiceSelect;
    private System.Windows.Forms.CheckBox chkInvoiceEdit;
    private System.Windows.Forms.CheckBox chkInvoice;
    private System.Windows.Forms.CheckBox chkInventorySelect;
    private System.Windows.Forms.CheckBox chkStockInEdit;
    private System.Windows.Forms.CheckBox chkStockOutEdit;
    private System.Windows.Forms.CheckBox chkStockInOutSelect;
    private System.Windows.Forms.CheckBox chkProductMoving;
    private System.Windows.Forms.CheckBox chkStockSelect;
    private System.Windows.Forms.CheckBox chkAgentSelect;
    private System.Windows.Forms.CheckBox chkVtszKshSelect;
    private System.Windows.Forms.CheckBox chkQuantitativeUnitSelect;
    private System.Windows.Forms.CheckBox chkProductGroupSelect;
    private System.Windows.Forms.CheckBox chkPartnerSelect;
    private System.Windows.Forms.CheckBox chkProductSelect;
    private System.Windows.Forms.CheckBox chkCodeTable;
    private System.Windows.Forms.CheckBox chkOwnData;
    private System.Windows.Forms.CheckBox chkInvoiceSettings;
    private System.Windows.Forms.CheckBox chkLoginSetPassword;
    private System.Windows.Forms.CheckBox chkUserAdminSelect;
    private System.Windows.Forms.CheckBox chkExport;
    private System.Windows.Forms.CheckBox chkImportData;
    private System.Windows.Forms.CheckBox chkImportFromDB;
    private System.Windows.Forms.CheckBox chkDBRestore;
    private System.Windows.Forms.CheckBox chkDBSave;
    private System.Windows.Forms.CheckBox chkSettings;
    private System.Windows.Forms.CheckBox chkReports;
    private System.Windows.Forms.CheckBox chkStockReport;
    private System.Windows.Forms.CheckBox chkProfit;
    private System.Windows.Forms.CheckBox chkTrade;
    private System.Windows.Forms.CheckBox chkReport;
    /// <summary>
    /// The loops over gbRights.Controls cast every child to Panel and every panel child to
    /// CheckBox. Adding any other control type there would throw InvalidCastException.
    /// </summary>
    private System.Windows.Forms.Panel pnlInvoice;
    private System.Windows.Forms.Panel pnlProductMoving;
    private System.Windows.Forms.Panel pnlCodeTable;
    private System.Windows.Forms.Panel pnlSettings;
    private System.Windows.Forms.Panel pnlReport;
    private System.Windows.Forms.CheckBox chkOrderEdit;
    private System.Windows.Forms.CheckBox chkOrderSelect;
		/// <summary>
		/// Nothing in InitializeComponent assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmUserAdminSelect()
		{
			// Form elemek létrehozása
			InitializeComponent();
		}

		/// <summary>
		/// Releases the component container when disposing, then lets the base form release its
		/// controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmUserAdminSelect));
      this.btnSave = new PinkieControls.ButtonXP();
			this.pHeader = new CashFlow.Windows.Controls.InfoBarLite();
      this.btnCancel = new PinkieControls.ButtonXP();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.panel2 = new System.Windows.Forms.Panel();
      this.tableGroups = new XPTable.Models.Table();
      this.tableUsers = new XPTable.Models.Table();
      this.btnGroupModify = new PinkieControls.ButtonXP();
      this.btnGroupInsert = new PinkieControls.ButtonXP();
      this.btnUserModify = new PinkieControls.ButtonXP();
      this.btnUserInsert = new PinkieControls.ButtonXP();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.btnDelete = new PinkieControls.ButtonXP();
      this.groupBox3 = new System.Windows.Forms.GroupBox();
      this.btnDeleteUser = new PinkieControls.ButtonXP();
      this.gbRights = new System.Windows.Forms.GroupBox();
      this.pnlReport = new System.Windows.Forms.Panel();
      this.chkReports = new System.Windows.Forms.CheckBox();
      this.chkStockReport = new System.Windows.Forms.CheckBox();
      this.chkProfit = new System.Windows.Forms.CheckBox();
      this.chkTrade = new System.Windows.Forms.CheckBox();
      this.chkReport = new System.Windows.Forms.CheckBox();
      this.pnlSettings = new System.Windows.Forms.Panel();
      this.chkOwnData = new System.Windows.Forms.CheckBox();
      this.chkInvoiceSettings = new System.Windows.Forms.CheckBox();
      this.chkLoginSetPassword = new System.Windows.Forms.CheckBox();
      this.chkUserAdminSelect = new System.Windows.Forms.CheckBox();
      this.chkExport = new System.Windows.Forms.CheckBox();
      this.chkImportData = new System.Windows.Forms.CheckBox();
      this.chkImportFromDB = new System.Windows.Forms.CheckBox();
      this.chkDBRestore = new System.Windows.Forms.CheckBox();
      this.chkDBSave = new System.Windows.Forms.CheckBox();
      this.chkSettings = new System.Windows.Forms.CheckBox();
      this.pnlCodeTable = new System.Windows.Forms.Panel();
      this.chkStockSelect = new System.Windows.Forms.CheckBox();
      this.chkAgentSelect = new System.Windows.Forms.CheckBox();
      this.chkVtszKshSelect = new System.Windows.Forms.CheckBox();
      this.chkQuantitativeUnitSelect = new System.Windows.Forms.CheckBox();
      this.chkProductGroupSelect = new System.Windows.Forms.CheckBox();
      this.chkPartnerSelect = new System.Windows.Forms.CheckBox();
      this.chkProductSelect = new System.Windows.Forms.CheckBox();
      this.chkCodeTable = new System.Windows.Forms.CheckBox();
      this.pnlProductMoving = new System.Windows.Forms.Panel();
      this.chkInventorySelect = new System.Windows.Forms.CheckBox();
      this.chkStockInEdit = new System.Windows.Forms.CheckBox();
      this.chkStockOutEdit = new System.Windows.Forms.CheckBox();
      this.chkStockInOutSelect = new System.Windows.Forms.CheckBox();
      this.chkProductMoving = new System.Windows.Forms.CheckBox();
      this.pnlInvoice = new System.Windows.Forms.Panel();
      this.chkOrderSelect = new System.Windows.Forms.CheckBox();
      this.chkInvoiceInProgress = new System.Windows.Forms.CheckBox();
      this.chkInvoiceTransfer = new System.Windows.Forms.CheckBox();
      this.chkCostSelect = new System.Windows.Forms.CheckBox();
      this.chkCostEdit = new System.Windows.Forms.CheckBox();
      this.chkInvoiceSelectCarry = new System.Windows.Forms.CheckBox();
      this.frmInvoiceEditCarry = new System.Windows.Forms.CheckBox();
      this.chkInvoiceSelect = new System.Windows.Forms.CheckBox();
      this.chkInvoiceEdit = new System.Windows.Forms.CheckBox();
      this.chkInvoice = new System.Windows.Forms.CheckBox();
      this.chkOrderEdit = new System.Windows.Forms.CheckBox();
      this.panel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tableGroups)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.tableUsers)).BeginInit();
      this.groupBox2.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.gbRights.SuspendLayout();
      this.pnlReport.SuspendLayout();
      this.pnlSettings.SuspendLayout();
      this.pnlCodeTable.SuspendLayout();
      this.pnlProductMoving.SuspendLayout();
      this.pnlInvoice.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnSave
      // 
      this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.btnSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
      this.btnSave.DefaultScheme = true;
      this.btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSave.Hint = "";
			this.btnSave.Location = new System.Drawing.Point(8, 8);
      this.btnSave.Name = "btnSave";
      this.btnSave.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
      this.btnSave.Size = new System.Drawing.Size(72, 24);
      this.btnSave.TabIndex = 0;
      this.btnSave.Text = "Mentés";
      this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
      // 
      // pHeader
			// 
			this.pHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.pHeader.BackStyle = CashFlow.Windows.Controls.BackStyle.Solid;
			this.pHeader.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.pHeader.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pHeader.GradientEndColor = System.Drawing.Color.White;
			this.pHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.pHeader.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
			this.pHeader.Image = ((System.Drawing.Image)(resources.GetObject("pHeader.Image")));
			this.pHeader.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.MiddleLeft;
			this.pHeader.ImageOffsetX = 2;
			this.pHeader.ImageOffsetY = 0;
			this.pHeader.Location = new System.Drawing.Point(0, 0);
			this.pHeader.Name = "pHeader";
			this.pHeader.Size = new System.Drawing.Size(808, 48);
			this.pHeader.TabIndex = 9;
			this.pHeader.TabStop = false;
			this.pHeader.Text1 = "Felhasználók karbantartása";
			this.pHeader.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.pHeader.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.pHeader.Text1OffsetX = 0;
			this.pHeader.Text1OffsetY = 0;
			this.pHeader.Text2 = "Felhasználók és felhasználói csoportok szerkesztése, jogosúltsági szintek meghatáro" +
    "zása";
			this.pHeader.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.pHeader.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.pHeader.Text2OffsetX = 20;
			this.pHeader.Text2OffsetY = 0;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(728, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Bezár";
			// 
			// groupBox1
			// 
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 561);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(808, 4);
			this.groupBox1.TabIndex = 14;
			this.groupBox1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Controls.Add(this.btnSave);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 565);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(808, 48);
			this.panel2.TabIndex = 15;
			// 
			// tableGroups
			// 
			this.tableGroups.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
			this.tableGroups.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
			this.tableGroups.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.tableGroups.Location = new System.Drawing.Point(6, 69);
			this.tableGroups.Name = "tableGroups";
			this.tableGroups.NoItemsText = "Üres lista";
			this.tableGroups.Size = new System.Drawing.Size(382, 131);
			this.tableGroups.TabIndex = 16;
			this.tableGroups.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.tableGroups_SelectionChanged);
			this.tableGroups.DoubleClick += new System.EventHandler(this.tableGroups_DoubleClick);
			// 
			// tableUsers
			// 
			this.tableUsers.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
			this.tableUsers.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
			this.tableUsers.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.tableUsers.Location = new System.Drawing.Point(400, 69);
			this.tableUsers.Name = "tableUsers";
			this.tableUsers.NoItemsText = "Üres lista";
			this.tableUsers.Size = new System.Drawing.Size(400, 131);
			this.tableUsers.TabIndex = 17;
			this.tableUsers.DoubleClick += new System.EventHandler(this.tableUsers_DoubleClick);
			// 
			// btnGroupModify
			// 
			this.btnGroupModify.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnGroupModify.DefaultScheme = true;
			this.btnGroupModify.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnGroupModify.Hint = "";
			this.btnGroupModify.Location = new System.Drawing.Point(88, 16);
			this.btnGroupModify.Name = "btnGroupModify";
			this.btnGroupModify.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnGroupModify.Size = new System.Drawing.Size(72, 24);
			this.btnGroupModify.TabIndex = 1;
			this.btnGroupModify.Text = "Szerkesztés";
			this.btnGroupModify.Click += new System.EventHandler(this.btnGroupModify_Click);
			// 
			// btnGroupInsert
			// 
			this.btnGroupInsert.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnGroupInsert.DefaultScheme = true;
			this.btnGroupInsert.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnGroupInsert.Hint = "";
			this.btnGroupInsert.Location = new System.Drawing.Point(8, 16);
			this.btnGroupInsert.Name = "btnGroupInsert";
			this.btnGroupInsert.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnGroupInsert.Size = new System.Drawing.Size(72, 24);
			this.btnGroupInsert.TabIndex = 0;
			this.btnGroupInsert.Text = "Új csoport";
			this.btnGroupInsert.Click += new System.EventHandler(this.btnGroupInsert_Click);
			// 
			// btnUserModify
			// 
			this.btnUserModify.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnUserModify.DefaultScheme = true;
			this.btnUserModify.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnUserModify.Hint = "";
			this.btnUserModify.Location = new System.Drawing.Point(112, 16);
			this.btnUserModify.Name = "btnUserModify";
			this.btnUserModify.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnUserModify.Size = new System.Drawing.Size(72, 24);
			this.btnUserModify.TabIndex = 1;
			this.btnUserModify.Text = "Szerkesztés";
			this.btnUserModify.Click += new System.EventHandler(this.btnUserModify_Click);
			// 
			// btnUserInsert
			// 
			this.btnUserInsert.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnUserInsert.DefaultScheme = true;
			this.btnUserInsert.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnUserInsert.Hint = "";
			this.btnUserInsert.Location = new System.Drawing.Point(8, 16);
			this.btnUserInsert.Name = "btnUserInsert";
			this.btnUserInsert.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnUserInsert.Size = new System.Drawing.Size(88, 24);
			this.btnUserInsert.TabIndex = 0;
			this.btnUserInsert.Text = "Új felhasználó";
			this.btnUserInsert.Click += new System.EventHandler(this.btnUserInsert_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(4, 52);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 21;
			this.label1.Text = "Csoportok";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(400, 52);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 17);
			this.label2.TabIndex = 22;
			this.label2.Text = "Felhasználók";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btnDelete);
			this.groupBox2.Controls.Add(this.btnGroupModify);
			this.groupBox2.Controls.Add(this.btnGroupInsert);
			this.groupBox2.Location = new System.Drawing.Point(4, 205);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(388, 52);
			this.groupBox2.TabIndex = 24;
			this.groupBox2.TabStop = false;
			// 
			// btnDelete
			// 
			this.btnDelete.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnDelete.DefaultScheme = true;
			this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnDelete.Hint = "";
			this.btnDelete.Location = new System.Drawing.Point(304, 16);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnDelete.Size = new System.Drawing.Size(72, 24);
			this.btnDelete.TabIndex = 2;
			this.btnDelete.Text = "Törlés";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.btnDeleteUser);
			this.groupBox3.Controls.Add(this.btnUserInsert);
			this.groupBox3.Controls.Add(this.btnUserModify);
			this.groupBox3.Location = new System.Drawing.Point(400, 205);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(399, 52);
			this.groupBox3.TabIndex = 25;
			this.groupBox3.TabStop = false;
			// 
			// btnDeleteUser
			// 
			this.btnDeleteUser.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnDeleteUser.DefaultScheme = true;
			this.btnDeleteUser.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnDeleteUser.Hint = "";
			this.btnDeleteUser.Location = new System.Drawing.Point(312, 16);
			this.btnDeleteUser.Name = "btnDeleteUser";
			this.btnDeleteUser.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnDeleteUser.Size = new System.Drawing.Size(72, 24);
			this.btnDeleteUser.TabIndex = 3;
			this.btnDeleteUser.Text = "Törlés";
			this.btnDeleteUser.Click += new System.EventHandler(this.btnDeleteUser_Click);
			// 
			// gbRights
			// 
			this.gbRights.Controls.Add(this.pnlReport);
			this.gbRights.Controls.Add(this.pnlSettings);
			this.gbRights.Controls.Add(this.pnlCodeTable);
			this.gbRights.Controls.Add(this.pnlProductMoving);
			this.gbRights.Controls.Add(this.pnlInvoice);
			this.gbRights.Location = new System.Drawing.Point(8, 265);
			this.gbRights.Name = "gbRights";
			this.gbRights.Size = new System.Drawing.Size(800, 295);
			this.gbRights.TabIndex = 26;
			this.gbRights.TabStop = false;
			this.gbRights.Text = "Jogosúltsági fa";
			// 
			// pnlReport
			// 
			this.pnlReport.Controls.Add(this.chkReports);
			this.pnlReport.Controls.Add(this.chkStockReport);
			this.pnlReport.Controls.Add(this.chkProfit);
			this.pnlReport.Controls.Add(this.chkTrade);
			this.pnlReport.Controls.Add(this.chkReport);
			this.pnlReport.Location = new System.Drawing.Point(616, 16);
			this.pnlReport.Name = "pnlReport";
			this.pnlReport.Size = new System.Drawing.Size(176, 144);
			this.pnlReport.TabIndex = 44;
			// 
			// chkReports
			// 
			this.chkReports.Location = new System.Drawing.Point(24, 104);
			this.chkReports.Name = "chkReports";
			this.chkReports.Size = new System.Drawing.Size(164, 24);
			this.chkReports.TabIndex = 32;
			this.chkReports.Tag = "StockReport";
			this.chkReports.Text = "Raktárkészlet";
			// 
			// chkStockReport
			// 
			this.chkStockReport.Location = new System.Drawing.Point(24, 80);
			this.chkStockReport.Name = "chkStockReport";
			this.chkStockReport.Size = new System.Drawing.Size(164, 24);
			this.chkStockReport.TabIndex = 31;
			this.chkStockReport.Tag = "StockMovingReport";
			this.chkStockReport.Text = "Raktári mozgások";
			// 
			// chkProfit
			// 
			this.chkProfit.Location = new System.Drawing.Point(24, 56);
			this.chkProfit.Name = "chkProfit";
			this.chkProfit.Size = new System.Drawing.Size(164, 24);
			this.chkProfit.TabIndex = 30;
			this.chkProfit.Tag = "InvoiceReportExtended";
			this.chkProfit.Text = "Számla forgalom (részletes)";
			// 
			// chkTrade
			// 
			this.chkTrade.Location = new System.Drawing.Point(24, 32);
			this.chkTrade.Name = "chkTrade";
			this.chkTrade.Size = new System.Drawing.Size(164, 24);
			this.chkTrade.TabIndex = 29;
			this.chkTrade.Tag = "InvoiceReport";
			this.chkTrade.Text = "Számla forgalom";
			// 
			// chkReport
			// 
			this.chkReport.Location = new System.Drawing.Point(8, 8);
			this.chkReport.Name = "chkReport";
			this.chkReport.Size = new System.Drawing.Size(164, 24);
			this.chkReport.TabIndex = 28;
			this.chkReport.Text = "Kimutatások";
			this.chkReport.CheckedChanged += new System.EventHandler(this.chkReport_CheckedChanged);
			// 
			// pnlSettings
			// 
			this.pnlSettings.Controls.Add(this.chkOwnData);
			this.pnlSettings.Controls.Add(this.chkInvoiceSettings);
			this.pnlSettings.Controls.Add(this.chkLoginSetPassword);
			this.pnlSettings.Controls.Add(this.chkUserAdminSelect);
			this.pnlSettings.Controls.Add(this.chkExport);
			this.pnlSettings.Controls.Add(this.chkImportData);
			this.pnlSettings.Controls.Add(this.chkImportFromDB);
			this.pnlSettings.Controls.Add(this.chkDBRestore);
			this.pnlSettings.Controls.Add(this.chkDBSave);
			this.pnlSettings.Controls.Add(this.chkSettings);
			this.pnlSettings.Location = new System.Drawing.Point(448, 16);
			this.pnlSettings.Name = "pnlSettings";
			this.pnlSettings.Size = new System.Drawing.Size(160, 248);
			this.pnlSettings.TabIndex = 43;
			// 
			// chkOwnData
			// 
			this.chkOwnData.Location = new System.Drawing.Point(24, 200);
			this.chkOwnData.Name = "chkOwnData";
			this.chkOwnData.Size = new System.Drawing.Size(148, 24);
			this.chkOwnData.TabIndex = 49;
			this.chkOwnData.Tag = "OwnData";
			this.chkOwnData.Text = "Saját adatok";
			// 
			// chkInvoiceSettings
			// 
			this.chkInvoiceSettings.Location = new System.Drawing.Point(24, 224);
			this.chkInvoiceSettings.Name = "chkInvoiceSettings";
			this.chkInvoiceSettings.Size = new System.Drawing.Size(148, 24);
			this.chkInvoiceSettings.TabIndex = 48;
			this.chkInvoiceSettings.Tag = "InvoiceSettings";
			this.chkInvoiceSettings.Text = "Számlázás beállításai";
			// 
			// chkLoginSetPassword
			// 
			this.chkLoginSetPassword.Location = new System.Drawing.Point(24, 152);
			this.chkLoginSetPassword.Name = "chkLoginSetPassword";
			this.chkLoginSetPassword.Size = new System.Drawing.Size(148, 24);
			this.chkLoginSetPassword.TabIndex = 47;
			this.chkLoginSetPassword.Tag = "LoginSetPassword";
			this.chkLoginSetPassword.Text = "Jelszó változtatás";
			// 
			// chkUserAdminSelect
			// 
			this.chkUserAdminSelect.Location = new System.Drawing.Point(24, 176);
			this.chkUserAdminSelect.Name = "chkUserAdminSelect";
			this.chkUserAdminSelect.Size = new System.Drawing.Size(148, 24);
			this.chkUserAdminSelect.TabIndex = 46;
			this.chkUserAdminSelect.Tag = "UserAdminSelect";
			this.chkUserAdminSelect.Text = "Felhasználók";
			// 
			// chkExport
			// 
			this.chkExport.Location = new System.Drawing.Point(24, 128);
			this.chkExport.Name = "chkExport";
			this.chkExport.Size = new System.Drawing.Size(148, 24);
			this.chkExport.TabIndex = 45;
			this.chkExport.Tag = "Export";
			this.chkExport.Text = "Számlák kimentése";
			// 
			// chkImportData
			// 
			this.chkImportData.Location = new System.Drawing.Point(24, 104);
			this.chkImportData.Name = "chkImportData";
			this.chkImportData.Size = new System.Drawing.Size(148, 24);
			this.chkImportData.TabIndex = 44;
			this.chkImportData.Tag = "ImportData";
			this.chkImportData.Text = "Adatok importálása";
			// 
			// chkImportFromDB
			// 
			this.chkImportFromDB.Location = new System.Drawing.Point(24, 80);
			this.chkImportFromDB.Name = "chkImportFromDB";
			this.chkImportFromDB.Size = new System.Drawing.Size(148, 24);
			this.chkImportFromDB.TabIndex = 43;
			this.chkImportFromDB.Tag = "ImportFromDB";
			this.chkImportFromDB.Text = "Adatbázis szinkronizáció";
			// 
			// chkDBRestore
			// 
			this.chkDBRestore.Location = new System.Drawing.Point(24, 56);
			this.chkDBRestore.Name = "chkDBRestore";
			this.chkDBRestore.Size = new System.Drawing.Size(148, 24);
			this.chkDBRestore.TabIndex = 42;
			this.chkDBRestore.Tag = "DBRestore";
			this.chkDBRestore.Text = "Adatbázis visszaállítás";
			// 
			// chkDBSave
			// 
			this.chkDBSave.Location = new System.Drawing.Point(24, 32);
			this.chkDBSave.Name = "chkDBSave";
			this.chkDBSave.Size = new System.Drawing.Size(148, 24);
			this.chkDBSave.TabIndex = 41;
			this.chkDBSave.Tag = "DBSave";
			this.chkDBSave.Text = "Adatbázis mentés";
			// 
			// chkSettings
			// 
			this.chkSettings.Location = new System.Drawing.Point(8, 8);
			this.chkSettings.Name = "chkSettings";
			this.chkSettings.Size = new System.Drawing.Size(148, 24);
			this.chkSettings.TabIndex = 40;
			this.chkSettings.Text = "Beállítás";
			this.chkSettings.CheckedChanged += new System.EventHandler(this.chkSettings_CheckedChanged);
			// 
			// pnlCodeTable
			// 
			this.pnlCodeTable.Controls.Add(this.chkStockSelect);
			this.pnlCodeTable.Controls.Add(this.chkAgentSelect);
			this.pnlCodeTable.Controls.Add(this.chkVtszKshSelect);
			this.pnlCodeTable.Controls.Add(this.chkQuantitativeUnitSelect);
			this.pnlCodeTable.Controls.Add(this.chkProductGroupSelect);
			this.pnlCodeTable.Controls.Add(this.chkPartnerSelect);
			this.pnlCodeTable.Controls.Add(this.chkProductSelect);
			this.pnlCodeTable.Controls.Add(this.chkCodeTable);
			this.pnlCodeTable.Location = new System.Drawing.Point(296, 16);
			this.pnlCodeTable.Name = "pnlCodeTable";
			this.pnlCodeTable.Size = new System.Drawing.Size(152, 248);
			this.pnlCodeTable.TabIndex = 42;
			// 
			// chkStockSelect
			// 
			this.chkStockSelect.Location = new System.Drawing.Point(24, 152);
			this.chkStockSelect.Name = "chkStockSelect";
			this.chkStockSelect.Size = new System.Drawing.Size(136, 24);
			this.chkStockSelect.TabIndex = 31;
			this.chkStockSelect.Tag = "StockSelect";
			this.chkStockSelect.Text = "Raktárak";
			// 
			// chkAgentSelect
			// 
			this.chkAgentSelect.Location = new System.Drawing.Point(24, 176);
			this.chkAgentSelect.Name = "chkAgentSelect";
			this.chkAgentSelect.Size = new System.Drawing.Size(136, 24);
			this.chkAgentSelect.TabIndex = 30;
			this.chkAgentSelect.Tag = "AgentSelect";
			this.chkAgentSelect.Text = "Ügynökök";
			// 
			// chkVtszKshSelect
			// 
			this.chkVtszKshSelect.Location = new System.Drawing.Point(24, 128);
			this.chkVtszKshSelect.Name = "chkVtszKshSelect";
			this.chkVtszKshSelect.Size = new System.Drawing.Size(136, 24);
			this.chkVtszKshSelect.TabIndex = 29;
			this.chkVtszKshSelect.Tag = "VtszKshSelect";
			this.chkVtszKshSelect.Text = "KSH besorolás";
			// 
			// chkQuantitativeUnitSelect
			// 
			this.chkQuantitativeUnitSelect.Location = new System.Drawing.Point(24, 104);
			this.chkQuantitativeUnitSelect.Name = "chkQuantitativeUnitSelect";
			this.chkQuantitativeUnitSelect.Size = new System.Drawing.Size(136, 24);
			this.chkQuantitativeUnitSelect.TabIndex = 28;
			this.chkQuantitativeUnitSelect.Tag = "QuantitativeUnitSelect";
			this.chkQuantitativeUnitSelect.Text = "Mennyiségi egységek";
			// 
			// chkProductGroupSelect
			// 
			this.chkProductGroupSelect.Location = new System.Drawing.Point(24, 80);
			this.chkProductGroupSelect.Name = "chkProductGroupSelect";
			this.chkProductGroupSelect.Size = new System.Drawing.Size(136, 24);
			this.chkProductGroupSelect.TabIndex = 27;
			this.chkProductGroupSelect.Tag = "ProductGroupSelect";
			this.chkProductGroupSelect.Text = "Termékcsoport";
			this.chkProductGroupSelect.CheckedChanged += new System.EventHandler(this.chkProductGroupSelect_CheckedChanged);
			// 
			// chkPartnerSelect
			// 
			this.chkPartnerSelect.Location = new System.Drawing.Point(24, 55);
			this.chkPartnerSelect.Name = "chkPartnerSelect";
			this.chkPartnerSelect.Size = new System.Drawing.Size(136, 24);
			this.chkPartnerSelect.TabIndex = 26;
			this.chkPartnerSelect.Tag = "PartnerSelect";
			this.chkPartnerSelect.Text = "Ügyféltörzs";
			// 
			// chkProductSelect
			// 
			this.chkProductSelect.Location = new System.Drawing.Point(24, 31);
			this.chkProductSelect.Name = "chkProductSelect";
			this.chkProductSelect.Size = new System.Drawing.Size(136, 24);
			this.chkProductSelect.TabIndex = 25;
			this.chkProductSelect.Tag = "ProductSelect";
			this.chkProductSelect.Text = "Terméktörzs";
			// 
			// chkCodeTable
			// 
			this.chkCodeTable.Location = new System.Drawing.Point(8, 7);
			this.chkCodeTable.Name = "chkCodeTable";
			this.chkCodeTable.Size = new System.Drawing.Size(136, 24);
			this.chkCodeTable.TabIndex = 24;
			this.chkCodeTable.Text = "Törzsadatok";
			this.chkCodeTable.CheckedChanged += new System.EventHandler(this.chkCodeTable_CheckedChanged);
			// 
			// pnlProductMoving
			// 
			this.pnlProductMoving.Controls.Add(this.chkInventorySelect);
			this.pnlProductMoving.Controls.Add(this.chkStockInEdit);
			this.pnlProductMoving.Controls.Add(this.chkStockOutEdit);
			this.pnlProductMoving.Controls.Add(this.chkStockInOutSelect);
			this.pnlProductMoving.Controls.Add(this.chkProductMoving);
			this.pnlProductMoving.Location = new System.Drawing.Point(160, 16);
			this.pnlProductMoving.Name = "pnlProductMoving";
			this.pnlProductMoving.Size = new System.Drawing.Size(128, 192);
			this.pnlProductMoving.TabIndex = 41;
			// 
			// chkInventorySelect
			// 
			this.chkInventorySelect.Location = new System.Drawing.Point(24, 104);
			this.chkInventorySelect.Name = "chkInventorySelect";
			this.chkInventorySelect.Size = new System.Drawing.Size(122, 24);
			this.chkInventorySelect.TabIndex = 21;
			this.chkInventorySelect.Tag = "InventorySelect";
			this.chkInventorySelect.Text = "Leltározás";
			// 
			// chkStockInEdit
			// 
			this.chkStockInEdit.Location = new System.Drawing.Point(24, 80);
			this.chkStockInEdit.Name = "chkStockInEdit";
			this.chkStockInEdit.Size = new System.Drawing.Size(122, 24);
			this.chkStockInEdit.TabIndex = 20;
			this.chkStockInEdit.Tag = "StockInEdit";
			this.chkStockInEdit.Text = "Raktárba felvesz";
			// 
			// chkStockOutEdit
			// 
			this.chkStockOutEdit.Location = new System.Drawing.Point(24, 56);
			this.chkStockOutEdit.Name = "chkStockOutEdit";
			this.chkStockOutEdit.Size = new System.Drawing.Size(122, 24);
			this.chkStockOutEdit.TabIndex = 19;
			this.chkStockOutEdit.Tag = "StockOutEdit";
			this.chkStockOutEdit.Text = "Raktárból kiad";
			// 
			// chkStockInOutSelect
			// 
			this.chkStockInOutSelect.Location = new System.Drawing.Point(24, 32);
			this.chkStockInOutSelect.Name = "chkStockInOutSelect";
			this.chkStockInOutSelect.Size = new System.Drawing.Size(122, 24);
			this.chkStockInOutSelect.TabIndex = 18;
			this.chkStockInOutSelect.Tag = "StockInOutSelect";
			this.chkStockInOutSelect.Text = "Raktári mozgások";
			// 
			// chkProductMoving
			// 
			this.chkProductMoving.Location = new System.Drawing.Point(8, 8);
			this.chkProductMoving.Name = "chkProductMoving";
			this.chkProductMoving.Size = new System.Drawing.Size(122, 24);
			this.chkProductMoving.TabIndex = 17;
			this.chkProductMoving.Tag = "";
			this.chkProductMoving.Text = "Készlet mozgások";
			this.chkProductMoving.CheckedChanged += new System.EventHandler(this.chkProductMoving_CheckedChanged);
			// 
			// pnlInvoice
			// 
			this.pnlInvoice.Controls.Add(this.chkOrderSelect);
			this.pnlInvoice.Controls.Add(this.chkInvoiceInProgress);
			this.pnlInvoice.Controls.Add(this.chkInvoiceTransfer);
			this.pnlInvoice.Controls.Add(this.chkCostSelect);
			this.pnlInvoice.Controls.Add(this.chkCostEdit);
			this.pnlInvoice.Controls.Add(this.chkInvoiceSelectCarry);
			this.pnlInvoice.Controls.Add(this.frmInvoiceEditCarry);
			this.pnlInvoice.Controls.Add(this.chkInvoiceSelect);
			this.pnlInvoice.Controls.Add(this.chkInvoiceEdit);
			this.pnlInvoice.Controls.Add(this.chkInvoice);
			this.pnlInvoice.Controls.Add(this.chkOrderEdit);
			this.pnlInvoice.Location = new System.Drawing.Point(8, 16);
			this.pnlInvoice.Name = "pnlInvoice";
			this.pnlInvoice.Size = new System.Drawing.Size(160, 272);
			this.pnlInvoice.TabIndex = 40;
			// 
			// chkOrderSelect
			// 
			this.chkOrderSelect.Location = new System.Drawing.Point(24, 152);
			this.chkOrderSelect.Name = "chkOrderSelect";
			this.chkOrderSelect.TabIndex = 46;
			this.chkOrderSelect.Tag = "OrderSelect";
			this.chkOrderSelect.Text = "Rendelés lista";
			// 
			// chkInvoiceInProgress
			// 
			this.chkInvoiceInProgress.Location = new System.Drawing.Point(24, 224);
			this.chkInvoiceInProgress.Name = "chkInvoiceInProgress";
			this.chkInvoiceInProgress.Size = new System.Drawing.Size(144, 24);
			this.chkInvoiceInProgress.TabIndex = 21;
			this.chkInvoiceInProgress.Tag = "InvoiceInProgress";
			this.chkInvoiceInProgress.Text = "Felfüggesztett bizony.";
			// 
			// chkInvoiceTransfer
			// 
			this.chkInvoiceTransfer.Location = new System.Drawing.Point(24, 248);
			this.chkInvoiceTransfer.Name = "chkInvoiceTransfer";
			this.chkInvoiceTransfer.Size = new System.Drawing.Size(144, 24);
			this.chkInvoiceTransfer.TabIndex = 20;
			this.chkInvoiceTransfer.Tag = "InvoiceTransfer";
			this.chkInvoiceTransfer.Text = "Számla likvidálció";
			// 
			// chkCostSelect
			// 
			this.chkCostSelect.Location = new System.Drawing.Point(24, 200);
			this.chkCostSelect.Name = "chkCostSelect";
			this.chkCostSelect.Size = new System.Drawing.Size(144, 24);
			this.chkCostSelect.TabIndex = 19;
			this.chkCostSelect.Tag = "CostSelect";
			this.chkCostSelect.Text = "Költség lista";
			// 
			// chkCostEdit
			// 
			this.chkCostEdit.Location = new System.Drawing.Point(24, 176);
			this.chkCostEdit.Name = "chkCostEdit";
			this.chkCostEdit.Size = new System.Drawing.Size(144, 24);
			this.chkCostEdit.TabIndex = 18;
			this.chkCostEdit.Tag = "CostEdit";
			this.chkCostEdit.Text = "Költség készítése";
			// 
			// chkInvoiceSelectCarry
			// 
			this.chkInvoiceSelectCarry.Location = new System.Drawing.Point(24, 104);
			this.chkInvoiceSelectCarry.Name = "chkInvoiceSelectCarry";
			this.chkInvoiceSelectCarry.Size = new System.Drawing.Size(144, 24);
			this.chkInvoiceSelectCarry.TabIndex = 17;
			this.chkInvoiceSelectCarry.Tag = "CarrySelect";
			this.chkInvoiceSelectCarry.Text = "Szállító lista";
			// 
			// frmInvoiceEditCarry
			// 
			this.frmInvoiceEditCarry.Location = new System.Drawing.Point(24, 80);
			this.frmInvoiceEditCarry.Name = "frmInvoiceEditCarry";
			this.frmInvoiceEditCarry.Size = new System.Drawing.Size(144, 24);
			this.frmInvoiceEditCarry.TabIndex = 16;
			this.frmInvoiceEditCarry.Tag = "CarryEdit";
			this.frmInvoiceEditCarry.Text = "Szállító készítése";
			// 
			// chkInvoiceSelect
			// 
			this.chkInvoiceSelect.Location = new System.Drawing.Point(24, 56);
			this.chkInvoiceSelect.Name = "chkInvoiceSelect";
			this.chkInvoiceSelect.Size = new System.Drawing.Size(144, 24);
			this.chkInvoiceSelect.TabIndex = 15;
			this.chkInvoiceSelect.Tag = "InvoiceSelect";
			this.chkInvoiceSelect.Text = "Számla lista";
			// 
			// chkInvoiceEdit
			// 
			this.chkInvoiceEdit.Location = new System.Drawing.Point(24, 32);
			this.chkInvoiceEdit.Name = "chkInvoiceEdit";
			this.chkInvoiceEdit.Size = new System.Drawing.Size(144, 24);
			this.chkInvoiceEdit.TabIndex = 14;
			this.chkInvoiceEdit.Tag = "InvoiceEdit";
			this.chkInvoiceEdit.Text = "Számla kiállítása";
			// 
			// chkInvoice
			// 
			this.chkInvoice.Location = new System.Drawing.Point(8, 8);
			this.chkInvoice.Name = "chkInvoice";
			this.chkInvoice.Size = new System.Drawing.Size(144, 24);
			this.chkInvoice.TabIndex = 13;
			this.chkInvoice.Text = "Bizonylatkészítés";
			this.chkInvoice.CheckedChanged += new System.EventHandler(this.chkInvoice_CheckedChanged);
			// 
			// chkOrderEdit
			// 
			this.chkOrderEdit.Location = new System.Drawing.Point(24, 128);
			this.chkOrderEdit.Name = "chkOrderEdit";
			this.chkOrderEdit.Size = new System.Drawing.Size(128, 24);
			this.chkOrderEdit.TabIndex = 45;
			this.chkOrderEdit.Tag = "OrderEdit";
			this.chkOrderEdit.Text = "Rendelés készítése";
			// 
			// frmUserAdminSelect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(808, 613);
			this.Controls.Add(this.gbRights);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.tableUsers);
			this.Controls.Add(this.tableGroups);
			this.Controls.Add(this.pHeader);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel2);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmUserAdminSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Felhasználói jogosultságok";
			this.Load += new System.EventHandler(this.frmUserAdminEdit_Load);
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tableGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tableUsers)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.gbRights.ResumeLayout(false);
			this.pnlReport.ResumeLayout(false);
			this.pnlSettings.ResumeLayout(false);
			this.pnlCodeTable.ResumeLayout(false);
			this.pnlProductMoving.ResumeLayout(false);
			this.pnlInvoice.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmUserAdminEdit_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Both grids are refilled with Guid.Empty, so neither reselects a row; the first
				// group row is selected explicitly below.
				FillUserGroupDatagrid(Guid.Empty);
				FillUserDatagrid(Guid.Empty);

				// Selects row 0, column 1 of the groups table. The tableGroups_SelectionChanged
				// handler is wired to this event and loads the rights for the selected group.
				tableGroups.TableModel.Selections.SelectCell(0,1); 
				CellPos tmpCell = new CellPos(0,1);
				tableGroups.FocusedCell = tmpCell;
			}
			catch (Exception ex)
			{
				// Setting DialogResult to None keeps a modal form open after the error is shown.
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Rebuilds the group grid from scratch on every call. Column 0 holds the hidden uID that
		/// SelectItem and row lookups compare against. After the new model is swapped in, the row
		/// whose ID equals the argument is selected.
		/// </summary>
		private void FillUserGroupDatagrid(Guid ID)
		{
			try
			{
				tableGroups.BeginUpdate();
				TextColumn textCol0 = new TextColumn("ID");
				textCol0.Editable = false;
				textCol0.Visible = false;
				textCol0.Width = 100;

				TextColumn textCol1 = new TextColumn("Csoport neve");
				textCol1.Editable = false;
				textCol1.Width = 120;

				TextColumn textCol2 = new TextColumn("Irodai");
				textCol2.Editable = false;
				textCol2.Width = 80;

				TextColumn textCol3 = new TextColumn("Raktár");
				textCol3.Editable = false;
				textCol3.Width = 80;

				// Replacing the column model on each refill keeps the four columns fixed at ID,
				// name, office flag and stock flag.
				tableGroups.ColumnModel = new ColumnModel(new Column[] {textCol0, textCol1, textCol2, textCol3});

				UserGroup UserGroupX = new UserGroup();
				DataSet TempDataSetX = new DataSet();
				TempDataSetX = UserGroupX.SelectAll();
				
				this.Cursor = Cursors.WaitCursor;
				Application.DoEvents();

				TableModel tableModelX = new TableModel();
				Row RowData = new Row();  
                
				// A DataSet with no tables leaves Count at 0. Otherwise Count becomes the row
				// count of the first table, so an empty result adds no rows.
				int Count = TempDataSetX.Tables.Count;
				if(Count > 0)
					Count = TempDataSetX.Tables[0].Rows.Count;
				
				if (Count > 0)
				{
					for (int i = 0; i < Count; i++)
					{
						// Lets the UI process pending messages between rows, so other handlers can
						// run while the model is half built.
						Application.DoEvents();
						// Boolean columns turn into "True" through ToString, shown as "Igen".
						// False or a DBNull value shows "-".
						Cell[] CellData ={
										 new Cell(TempDataSetX.Tables[0].Rows[i]["uID"].ToString()),
										 new Cell(TempDataSetX.Tables[0].Rows[i]["cName"].ToString()),
										 new Cell((TempDataSetX.Tables[0].Rows[i]["bIsOffice"].ToString() == "True") ? "Igen" : "-"),
										 new Cell((TempDataSetX.Tables[0].Rows[i]["bIsStock"].ToString()== "True") ? "Igen" : "-")
										 };                                               
						RowData = new Row(CellData);
						tableModelX.Rows.Add(RowData);   
					}
				}

				tableGroups.TableModel = tableModelX;
				this.Cursor = Cursors.Default;

				tableGroups.HeaderRenderer = new GradientHeaderRenderer();
				// The height is raised by 3 on a model that was just created, so it does not grow
				// with repeated refills.
				tableGroups.TableModel.RowHeight = tableGroups.TableModel.RowHeight + 3;
				tableGroups.FullRowSelect = true;
				tableGroups.EndUpdate();
				 
				SelectItem(ID, tableGroups);							
			}
			catch (Exception ex)
			{
				// Passes the error to the calling handler, which shows it.
				throw ex;
			}
		}

		/// <summary>
		/// Works the same way as FillUserGroupDatagrid, but for users. Column 0 again holds the
		/// hidden uID, and the visible columns are login, full name and group name.
		/// </summary>
		private void FillUserDatagrid(Guid ID)
		{
			try
			{
				tableUsers.BeginUpdate();
				TextColumn textCol0 = new TextColumn("ID");
				textCol0.Editable = false;
				textCol0.Visible = false;
				textCol0.Width = 100;

				TextColumn textCol1 = new TextColumn("Login");
				textCol1.Editable = false;
				textCol1.Width = 120;

				TextColumn textCol2 = new TextColumn("Teljes név");
				textCol2.Editable = false;
				textCol2.Width = 140;

				TextColumn textCol3 = new TextColumn("Jogosultság");
				textCol3.Editable = false;
				textCol3.Width = 100;

				tableUsers.ColumnModel = new ColumnModel(new Column[] {textCol0, textCol1, textCol2, textCol3});

				User UserX = new User();
				DataSet TempDataSetX = new DataSet();
				TempDataSetX = UserX.SelectAll();
				
				this.Cursor = Cursors.WaitCursor;
				Application.DoEvents();

				TableModel tableModelX = new TableModel();
				Row RowData = new Row();  
                
				int Count = TempDataSetX.Tables.Count;
				if(Count > 0)
					Count = TempDataSetX.Tables[0].Rows.Count;
				
				if (Count > 0)
				{
					for (int i = 0; i < Count; i++)
					{
						Application.DoEvents();
						Cell[] CellData ={
										 new Cell(TempDataSetX.Tables[0].Rows[i]["uID"].ToString()),
										 new Cell(TempDataSetX.Tables[0].Rows[i]["cName"].ToString()),
										 new Cell(TempDataSetX.Tables[0].Rows[i]["cUserName"].ToString()),
										 new Cell(TempDataSetX.Tables[0].Rows[i]["cUserGroupName"].ToString())
										 };                                               
						RowData = new Row(CellData);
						tableModelX.Rows.Add(RowData);   
					}
				}

				tableUsers.TableModel = tableModelX;
				this.Cursor = Cursors.Default;

				tableUsers.HeaderRenderer = new GradientHeaderRenderer();
				tableUsers.TableModel.RowHeight = tableUsers.TableModel.RowHeight + 3;
				tableUsers.FullRowSelect = true;
				tableUsers.EndUpdate();
				 
				SelectItem(ID, tableUsers);							
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		 
		/// <summary>
		/// Walks every row and compares the hidden column 0 text with the Guid's string form. A
		/// matching row gets its column 1 selected and focused. With no match, nothing changes.
		/// </summary>
		private void SelectItem(Guid ID, Table table)
		{
			try
			{
				TableModel tableModelX = new TableModel();
				tableModelX = table.TableModel;
				int Counter = 0;
				CellPos tmpCell;
					
				foreach(Row TempRow in tableModelX.Rows)
				{
					if( TempRow.Cells[0].Text.ToString() == ID.ToString() )
					{
						// With at least eleven rows after the match, focus first jumps eleven rows
						// ahead, then returns to the match. Example: a match at row 3 of 20 gives
						// 20 > 14, so row 14 is focused before row 3.
						if( tableModelX.Rows.Count > Counter + 11 )
						{
							tmpCell = new CellPos(Counter+11,1);
							table.FocusedCell = tmpCell;
						}
						else
							tmpCell = new CellPos(Counter,1);

						table.TableModel.Selections.SelectCell(Counter,1); 
						tmpCell = new CellPos(Counter,1);
						table.FocusedCell = tmpCell;
					}
					// The loop does not stop at a match, so Counter always equals the index of the
					// current row.
					Counter++;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		private void btnGroupInsert_Click(object sender, System.EventArgs e)
		{
			try 
			{
				Insert();
			}
			catch (Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}	
		}

		/// <summary>
		/// Opens the group editor empty. On OK the grid is refilled and the editor's CurrentID is
		/// selected, so the new group becomes the selected row.
		/// </summary>
		private void Insert()
		{
			try
			{
				frmUserAdminGroupEdit frmUserAdminGroupEditX = new frmUserAdminGroupEdit();
				DialogResult DialogResultX = new DialogResult();
				DialogResultX = frmUserAdminGroupEditX.ShowDialog();
				if (DialogResultX == DialogResult.OK)
					FillUserGroupDatagrid(frmUserAdminGroupEditX.CurrentID);
			}
			catch (Exception ex)
			{	
				throw ex;
			}
		}

		private void Modify()
		{
			try
			{
				Guid ID = Guid.Empty;
				// A Guid.Empty result is treated as "no row selected", and no editor opens.
				ID = Helpers.GetSelectedID(tableGroups);
						
				if ( ID != Guid.Empty )
				{
					frmUserAdminGroupEdit frmUserAdminGroupEditX = new frmUserAdminGroupEdit(ID);
					DialogResult DialogResultX = new DialogResult();
					DialogResultX = frmUserAdminGroupEditX.ShowDialog();
					if (DialogResultX == DialogResult.OK)
						FillUserGroupDatagrid(frmUserAdminGroupEditX.CurrentID);
				}
			}
			catch (Exception ex)
			{	
				throw ex;
			}
		}
	
		private void btnGroupModify_Click(object sender, System.EventArgs e)
		{
			try
			{
				Modify();
			}
			catch (Exception ex)
			{	
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void btnUserInsert_Click(object sender, System.EventArgs e)
		{
			// This handler has no try/catch of its own. After OK, the grid is refilled with
			// Guid.Empty, so the new user is not reselected.
			frmUserAdminEdit frmUserAdminEditX = new frmUserAdminEdit();
			DialogResult DialogResultX = new DialogResult();
			DialogResultX = frmUserAdminEditX.ShowDialog();
			if (DialogResultX == DialogResult.OK)
				FillUserDatagrid(Guid.Empty);
		}

		private void btnUserModify_Click(object sender, System.EventArgs e)
		{
			try
			{
				ModifyUser();
			}
			catch (Exception ex)
			{	
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Mirrors Modify for users: opens the editor for the selected user's ID, and on OK refills
		/// and reselects CurrentID.
		/// </summary>
		private void ModifyUser()
		{
			try
			{
				Guid ID = Guid.Empty;
				ID = Helpers.GetSelectedID(tableUsers);
						
				if ( ID != Guid.Empty )
				{
					frmUserAdminEdit frmUserAdminEditX = new frmUserAdminEdit(ID);
					DialogResult DialogResultX = new DialogResult();
					DialogResultX = frmUserAdminEditX.ShowDialog();
					if (DialogResultX == DialogResult.OK)
						FillUserDatagrid(frmUserAdminEditX.CurrentID);
				}
			}
			catch (Exception ex)
			{	
				throw ex;
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				Delete();
			}
			catch (Exception ex)
			{	
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Deletes the selected group only after the Yes answer. It then refills with Guid.Empty,
		/// so no group row stays selected.
		/// </summary>
		private void Delete()
		{
			try
			{
				Guid ID = Guid.Empty;
				ID = Helpers.GetSelectedID(tableGroups);
						
				if ( ID != Guid.Empty )
				{
					UserGroup UserGroupX = new UserGroup();
					if (MessageBox.Show("Biztos, hogy törölni akarja a csoportot ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						UserGroupX.Delete(ID);
						FillUserGroupDatagrid(Guid.Empty);
					}
				}
			}
			catch (Exception ex)
			{	
				throw ex;
			}
		}

		private void btnDeleteUser_Click(object sender, System.EventArgs e)
		{
			try
			{
				DeleteUser();
			}
			catch (Exception ex)
			{	
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Same confirm-delete-refill sequence as Delete, against the users grid and the User
		/// object.
		/// </summary>
		private void DeleteUser()
		{
			try
			{
				Guid ID = Guid.Empty;
				ID = Helpers.GetSelectedID(tableUsers);
						
				if ( ID != Guid.Empty )
				{
					User UserX = new User();
					if (MessageBox.Show("Biztos, hogy törölni akarja a felhasználót ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
					{
						UserX.Delete(ID);
						FillUserDatagrid(Guid.Empty);
					}
				}
			}
			catch (Exception ex)
			{	
				throw ex;
			}
		}

		private void tableGroups_DoubleClick(object sender, System.EventArgs e)
		{
			// Reuses the button handler, which ignores its sender and arguments, so passing nulls
			// is harmless.
			btnGroupModify_Click(null,null);
		}

		private void tableUsers_DoubleClick(object sender, System.EventArgs e)
		{
			btnUserModify_Click(null,null);
		}

		/// <summary>
		/// Stores the rights of the selected group. Requires a selected group; otherwise only a
		/// message is shown.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			
			Guid GroupID = Helpers.GetSelectedID(tableGroups);
			UserGroupRight CheckBoxData =  new UserGroupRight();

			if (GroupID != Guid.Empty)
			{
				// All existing rights of the group are removed first, then one row per checked box
				// is inserted. The result mirrors the screen exactly. If an Insert throws, only
				// the rights inserted before it remain, because the delete is not undone here.
				CheckBoxData.DeleteByGroupID(GroupID);

				foreach (Panel panelX in gbRights.Controls)
				{
					foreach (CheckBox CheckBoxX in panelX.Controls)
					{
						// The length test skips boxes whose Tag is an empty string, such as
						// chkProductMoving. Checked headers with a null Tag are skipped by the
						// first test.
						if (CheckBoxX.Tag != null && CheckBoxX.Checked == true && CheckBoxX.Tag.ToString().Length > 0)
							CheckBoxData.Insert( GroupID.ToString(), CheckBoxX.Tag.ToString());
					}
				}
				MessageBox.Show("A módosításokat sikeresen elmentettük!","",MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
				MessageBox.Show("Nincs kiválasztva csoport!","",MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Shows the stored rights of the newly selected group. Every box is cleared first, then
		/// each cRightName row checks the box whose Tag equals it.
		/// </summary>
		private void tableGroups_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			Guid GroupID = Helpers.GetSelectedID(tableGroups);

			UserGroupRight CheckBoxData =  new UserGroupRight();
			DataSet CheckBoxDataSet = CheckBoxData.SelectByGroupID(GroupID);

			// Clearing must come before setting. Unchecking a header fires its handler, which
			// unchecks every tagged box in that panel and would wipe rights set earlier.
			ClearAllCheckBoxValue();

			if (CheckBoxDataSet.Tables.Count > 0 && CheckBoxDataSet.Tables[0].Rows.Count > 0)
			{
				for (int i = 0;i < CheckBoxDataSet.Tables[0].Rows.Count; i++)
					SetCheckBoxValue(CheckBoxDataSet.Tables[0].Rows[i]["cRightName"].ToString());
			}
		}

		/// <summary>
		/// Attaches CheckedChanged to every tagged box, so changing a single right updates its
		/// panel header.
		/// </summary>
		private void SetAllCheckedEvent()
		{
			foreach (Panel panelX in gbRights.Controls)
			{
				foreach (CheckBox CheckBoxX in panelX.Controls)
				{
					if (CheckBoxX.Tag != null)
						CheckBoxX.CheckedChanged += new System.EventHandler(this.CheckedChanged);
				}
			}
		}

		/// <summary>
		/// Checks the first box whose Tag equals the right name, then returns. An unknown name
		/// checks nothing.
		/// </summary>
		private void SetCheckBoxValue( string RightName )
		{
			foreach (Panel panelX in gbRights.Controls)
			{
				foreach (CheckBox CheckBoxX in panelX.Controls)
				{
					if (CheckBoxX.Tag != null && CheckBoxX.Tag.ToString() == RightName)
					{
						CheckBoxX.Checked = true;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Unchecks every box, headers included, panel by panel.
		/// </summary>
		private void ClearAllCheckBoxValue()
		{
			foreach (Panel panelX in gbRights.Controls)
			{
				foreach (CheckBox CheckBoxX in panelX.Controls)
					CheckBoxX.Checked = false;
			}
		}

		private void chkInvoice_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCheckBoxValueByPanel(pnlInvoice, chkInvoice.Checked);
		}

		/// <summary>
		/// Sets every box with a non-null Tag in the panel to the given value. Checkbox events fire
		/// only on an actual change, so the value that was already set does not trigger the header
		/// handler again.
		/// </summary>
		private void SetCheckBoxValueByPanel( Panel p, bool CheckBoxValue )
		{
			foreach (CheckBox CheckBoxX in p.Controls)
			{
				if (CheckBoxX.Tag != null)
					CheckBoxX.Checked = CheckBoxValue;
			}
		}

		private void chkProductMoving_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCheckBoxValueByPanel(pnlProductMoving, chkProductMoving.Checked);
		}

		private void chkCodeTable_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCheckBoxValueByPanel(pnlCodeTable, chkCodeTable.Checked);
		}

		private void chkSettings_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCheckBoxValueByPanel(pnlSettings, chkSettings.Checked);
		}

		private void chkReport_CheckedChanged(object sender, System.EventArgs e)
		{
			SetCheckBoxValueByPanel(pnlReport, chkReport.Checked);
		}

		/// <summary>
		/// Sets the panel's untagged header box to true only when every tagged box in the sender's
		/// panel is checked. Example: in pnlReport, with three of four tagged boxes checked,
		/// AllChecked ends false and chkReport is unchecked.
		/// </summary>
		private void CheckedChanged(object sender, System.EventArgs e)
		{
			bool AllChecked = true;
			// With no untagged box in the panel, the result goes to this detached checkbox and has
			// no visible effect.
			CheckBox Parent = new CheckBox();

			string eventLog = sender.ToString();
			Panel ParentSelectBox = FindCheckBoxPanel(((System.Windows.Forms.CheckBox)sender).Name);
			
			foreach (CheckBox CheckBoxX in ParentSelectBox.Controls)
			{
				if (CheckBoxX.Tag != null)
				{
					if (CheckBoxX.Checked == false)
						AllChecked = false;
				}
				else
					Parent = CheckBoxX;
			}
			Parent.Checked = AllChecked;
		}

		/// <summary>
		/// Returns the panel that contains a tagged checkbox with the given name. If there is no
		/// match, it returns a new empty Panel, so the caller's loop does nothing. The break only
		/// ends the inner loop, so the search continues through the remaining panels.
		/// </summary>
		private Panel FindCheckBoxPanel(string CheckBoxName)
		{
			Panel returnValue = new Panel();
			foreach(Panel panelX in this.gbRights.Controls)
			{
				foreach (CheckBox CheckBoxX in panelX.Controls)
				{
					if (CheckBoxX.Tag != null && CheckBoxX.Name == CheckBoxName)
					{
						returnValue = panelX;
						break;
					}
				}
			}
			return returnValue;
		}

		private void chkProductGroupSelect_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}
	}
}
