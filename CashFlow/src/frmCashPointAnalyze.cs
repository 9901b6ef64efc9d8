/*
 * A form that lists cash-point vouchers for a chosen period in two tables, expenses and income,
 * and shows a total for each. Filters are the date range, the category list, a partner, a
 * recipient (m_AtvevoID) and, for the FF type, the cbFF checkbox. Every filter change ends in
 * FillDatagrid, which asks CashPoint.GetCashPointAnalize for both lists and rebuilds both tables
 * from the form's shared filter fields. The context menu on either table opens a report with the
 * same filters, or exports the current tab's table to an Excel file. IsFFType has to be set before
 * the form loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.IO; 
using CashFlow.BusinessLogic;

namespace CashFlow
{
	/// <summary>
	/// Summary description for frmCashPointAnalyze.
	/// </summary>
	public class frmCashPointAnalyze : System.Windows.Forms.Form
	{
		/// <summary>
		/// Controls created in InitializeComponent. pnlHeader and pnlFooter are both docked at the
		/// top, so the filter panel sits directly under the header and pnlCenter fills the rest
		/// with the tab control.
		/// </summary>
		private CashFlow.Windows.Controls.InfoBarLite pnlHeader;
		private System.Windows.Forms.Panel pnlFooter;
		private System.Windows.Forms.Panel pnlCenter;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabKiadasok;
		private System.Windows.Forms.Panel pnlKiadasok;
		/// <summary>
		/// Expense list. FillDatagrid gives it a new row model on every call, and
		/// mnuExcelSave_Click reads its cells back by position.
		/// </summary>
		private XPTable.Models.Table tableOut;
		private System.Windows.Forms.TabPage tabBevetelek;
		private System.Windows.Forms.Panel pnlBevetelek;
		/// <summary>
		/// Income list. It has the same nine-column layout and life cycle as tableOut.
		/// </summary>
		private XPTable.Models.Table tableIn;
		/// <summary>
		/// Set to the expense total by FillDatagrid; lblBevetelek holds the income total the same
		/// way.
		/// </summary>
		private System.Windows.Forms.Label lblKiadasok;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblBevetelek;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Shows only the chosen partner's name; the value used for filtering is m_PartnerID.
		/// </summary>
		private System.Windows.Forms.TextBox txtPartner;
		private System.Windows.Forms.Label lblPartner;
		private System.Windows.Forms.LinkLabel lnkPartnerFilterEnd;
		private System.Windows.Forms.Label labIg;
		private PinkieControls.ButtonXP btnPartner;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.DateTimePicker dtpTo;
		private System.Windows.Forms.DateTimePicker dtpFrom;
		private System.Windows.Forms.Label label5;
		private PinkieControls.ButtonXP btnExpense;
		/// <summary>
		/// Category list, loaded with uID as value and cName as text. Its SelectedIndexChanged goes
		/// to ReloadDataEvent, and index 0 or -1 means no category filter.
		/// </summary>
		private CashFlow.Windows.Controls.TextComboBox cmbExpense;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.LinkLabel lnkExpenseFilterEnd;
		/// <summary>
		/// Starts checked. It is shown only when m_IsFFType is true at load, and toggling it
		/// overwrites m_IsFFType.
		/// </summary>
		private System.Windows.Forms.CheckBox cbFF;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.MenuItem mnuPrintPreview;
		private System.Windows.Forms.MenuItem menuItem25;
		private System.Windows.Forms.MenuItem mnuExcelSave;
		/// <summary>
		/// Shared by tableOut and tableIn, so print preview and Excel export can be opened from
		/// either list.
		/// </summary>
		private System.Windows.Forms.ContextMenu cMenu;
		private ControlVault.MenuSuite.MenuEx menuEx1;
		private ControlVault.MenuSuite.VisualStudioMenuPainter visualStudioMenuPainter1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		/// <summary>
		/// The recipient's name is shown here and passed to the report as AtvevoName; the lists
		/// filter on m_AtvevoID instead.
		/// </summary>
		private System.Windows.Forms.TextBox txtAtvevo;
		private PinkieControls.ButtonXP btnAtvevo;
		private System.Windows.Forms.LinkLabel lnkAtvevoFilterEnd;
		/// <summary>
		/// Owns imageList1, menuEx1 and visualStudioMenuPainter1, which are created with it and
		/// disposed through it in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		#region Properties

		/// <summary>
		/// Sent to GetCashPointAnalize and to the report viewer. It is set through IsFFType before
		/// load and later by cbFF.
		/// </summary>
		private bool m_IsFFType = false;

		/// <summary>
		/// Set-only. A value set after Load neither reloads the lists nor changes cbFF's
		/// visibility.
		/// </summary>
		public bool IsFFType
		{
			set {m_IsFFType = value;}
		}
		
		#endregion

	
		#region Constructor

		/// <summary>
		/// Builds the controls only; data is loaded when the Load event runs.
		/// </summary>
		public frmCashPointAnalyze()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Only the components container is disposed here. The controls themselves go through
		/// base.Dispose.
		/// </summary>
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

		/// <summary>
		/// Designer layout. It wires dtpFrom, dtpTo and cmbExpense to ReloadDataEvent, the pickers
		/// and links to their handlers, the context-menu items, and Load to
		/// frmCashPointAnalyze_Load.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCashPointAnalyze));
			this.pnlHeader = new CashFlow.Windows.Controls.InfoBarLite();
			this.pnlFooter = new System.Windows.Forms.Panel();
			this.txtAtvevo = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.lnkExpenseFilterEnd = new System.Windows.Forms.LinkLabel();
			this.btnExpense = new PinkieControls.ButtonXP();
			this.cmbExpense = new CashFlow.Windows.Controls.TextComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtPartner = new System.Windows.Forms.TextBox();
			this.lblPartner = new System.Windows.Forms.Label();
			this.lnkPartnerFilterEnd = new System.Windows.Forms.LinkLabel();
			this.labIg = new System.Windows.Forms.Label();
			this.btnPartner = new PinkieControls.ButtonXP();
			this.label4 = new System.Windows.Forms.Label();
			this.dtpTo = new System.Windows.Forms.DateTimePicker();
			this.dtpFrom = new System.Windows.Forms.DateTimePicker();
			this.label5 = new System.Windows.Forms.Label();
			this.lblBevetelek = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblKiadasok = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cbFF = new System.Windows.Forms.CheckBox();
			this.pnlCenter = new System.Windows.Forms.Panel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabKiadasok = new System.Windows.Forms.TabPage();
			this.pnlKiadasok = new System.Windows.Forms.Panel();
			this.tableOut = new XPTable.Models.Table();
			this.cMenu = new System.Windows.Forms.ContextMenu();
			this.mnuPrintPreview = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.mnuExcelSave = new System.Windows.Forms.MenuItem();
			this.tabBevetelek = new System.Windows.Forms.TabPage();
			this.pnlBevetelek = new System.Windows.Forms.Panel();
			this.tableIn = new XPTable.Models.Table();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.menuEx1 = new ControlVault.MenuSuite.MenuEx(this.components);
			this.visualStudioMenuPainter1 = new ControlVault.MenuSuite.VisualStudioMenuPainter(this.components);
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.btnAtvevo = new PinkieControls.ButtonXP();
			this.lnkAtvevoFilterEnd = new System.Windows.Forms.LinkLabel();
			this.pnlFooter.SuspendLayout();
			this.pnlCenter.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabKiadasok.SuspendLayout();
			this.pnlKiadasok.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tableOut)).BeginInit();
			this.tabBevetelek.SuspendLayout();
			this.pnlBevetelek.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tableIn)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlHeader
			// 
			this.pnlHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.pnlHeader.BackStyle = CashFlow.Windows.Controls.BackStyle.Gradient;
			this.pnlHeader.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.pnlHeader.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHeader.GradientEndColor = System.Drawing.Color.White;
			this.pnlHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.pnlHeader.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
			this.pnlHeader.Image = ((System.Drawing.Image)(resources.GetObject("pnlHeader.Image")));
			this.pnlHeader.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.MiddleLeft;
			this.pnlHeader.ImageOffsetX = 2;
			this.pnlHeader.ImageOffsetY = 0;
			this.pnlHeader.Location = new System.Drawing.Point(0, 0);
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new System.Drawing.Size(840, 48);
			this.pnlHeader.TabIndex = 3;
			this.pnlHeader.TabStop = false;
			this.pnlHeader.Text1 = "Pénztár analitika";
			this.pnlHeader.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.pnlHeader.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.pnlHeader.Text1OffsetX = 0;
			this.pnlHeader.Text1OffsetY = 0;
			this.pnlHeader.Text2 = "";
			this.pnlHeader.Text2Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
			this.pnlHeader.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.pnlHeader.Text2OffsetX = 20;
			this.pnlHeader.Text2OffsetY = 0;
			// 
			// pnlFooter
			// 
			this.pnlFooter.BackColor = System.Drawing.SystemColors.Control;
			this.pnlFooter.Controls.Add(this.lnkAtvevoFilterEnd);
			this.pnlFooter.Controls.Add(this.btnAtvevo);
			this.pnlFooter.Controls.Add(this.txtAtvevo);
			this.pnlFooter.Controls.Add(this.label6);
			this.pnlFooter.Controls.Add(this.lnkExpenseFilterEnd);
			this.pnlFooter.Controls.Add(this.btnExpense);
			this.pnlFooter.Controls.Add(this.cmbExpense);
			this.pnlFooter.Controls.Add(this.label3);
			this.pnlFooter.Controls.Add(this.txtPartner);
			this.pnlFooter.Controls.Add(this.lblPartner);
			this.pnlFooter.Controls.Add(this.lnkPartnerFilterEnd);
			this.pnlFooter.Controls.Add(this.labIg);
			this.pnlFooter.Controls.Add(this.btnPartner);
			this.pnlFooter.Controls.Add(this.label4);
			this.pnlFooter.Controls.Add(this.dtpTo);
			this.pnlFooter.Controls.Add(this.dtpFrom);
			this.pnlFooter.Controls.Add(this.label5);
			this.pnlFooter.Controls.Add(this.lblBevetelek);
			this.pnlFooter.Controls.Add(this.label2);
			this.pnlFooter.Controls.Add(this.lblKiadasok);
			this.pnlFooter.Controls.Add(this.label1);
			this.pnlFooter.Controls.Add(this.cbFF);
			this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlFooter.Location = new System.Drawing.Point(0, 48);
			this.pnlFooter.Name = "pnlFooter";
			this.pnlFooter.Size = new System.Drawing.Size(840, 104);
			this.pnlFooter.TabIndex = 15;
			// 
			// txtAtvevo
			// 
			this.txtAtvevo.BackColor = System.Drawing.SystemColors.ControlLight;
			this.txtAtvevo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAtvevo.Enabled = false;
			this.txtAtvevo.Location = new System.Drawing.Point(64, 80);
			this.txtAtvevo.MaxLength = 100;
			this.txtAtvevo.Name = "txtAtvevo";
			this.txtAtvevo.Size = new System.Drawing.Size(232, 20);
			this.txtAtvevo.TabIndex = 8;
			this.txtAtvevo.Text = "";
			this.txtAtvevo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBizAtvevo_KeyPress);
			// 
			// label6
			// 
			this.label6.ForeColor = System.Drawing.Color.Black;
			this.label6.Location = new System.Drawing.Point(8, 81);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 16);
			this.label6.TabIndex = 0;
			this.label6.Text = "Átvevő :";
			// 
			// lnkExpenseFilterEnd
			// 
			this.lnkExpenseFilterEnd.Location = new System.Drawing.Point(336, 62);
			this.lnkExpenseFilterEnd.Name = "lnkExpenseFilterEnd";
			this.lnkExpenseFilterEnd.Size = new System.Drawing.Size(88, 16);
			this.lnkExpenseFilterEnd.TabIndex = 0;
			this.lnkExpenseFilterEnd.TabStop = true;
			this.lnkExpenseFilterEnd.Text = "Szűrés törlése";
			this.lnkExpenseFilterEnd.Visible = false;
			this.lnkExpenseFilterEnd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkExpenseFilterEnd_LinkClicked);
			// 
			// btnExpense
			// 
			this.btnExpense.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnExpense.DefaultScheme = true;
			this.btnExpense.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnExpense.Hint = "";
			this.btnExpense.Location = new System.Drawing.Point(304, 54);
			this.btnExpense.Name = "btnExpense";
			this.btnExpense.Size = new System.Drawing.Size(24, 24);
			this.btnExpense.TabIndex = 7;
			this.btnExpense.Text = "...";
			this.btnExpense.Click += new System.EventHandler(this.btnExpense_Click);
			// 
			// cmbExpense
			// 
			this.cmbExpense.AllowNull = true;
			this.cmbExpense.BreakSort = false;
			this.cmbExpense.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbExpense.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbExpense.Location = new System.Drawing.Point(64, 56);
			this.cmbExpense.Name = "cmbExpense";
			this.cmbExpense.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbExpense.Size = new System.Drawing.Size(232, 21);
			this.cmbExpense.TabIndex = 6;
			this.cmbExpense.ToolBarUse = false;
			this.cmbExpense.ValidationErrorMessage = "Érvénytelen karakter!";
			this.cmbExpense.SelectedIndexChanged += new System.EventHandler(this.ReloadDataEvent);
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.Black;
			this.label3.Location = new System.Drawing.Point(8, 57);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(48, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "Jogcím :";
			// 
			// txtPartner
			// 
			this.txtPartner.BackColor = System.Drawing.SystemColors.ControlLight;
			this.txtPartner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPartner.Enabled = false;
			this.txtPartner.Location = new System.Drawing.Point(64, 32);
			this.txtPartner.Name = "txtPartner";
			this.txtPartner.ReadOnly = true;
			this.txtPartner.Size = new System.Drawing.Size(232, 20);
			this.txtPartner.TabIndex = 4;
			this.txtPartner.Text = "";
			// 
			// lblPartner
			// 
			this.lblPartner.ForeColor = System.Drawing.Color.Black;
			this.lblPartner.Location = new System.Drawing.Point(8, 33);
			this.lblPartner.Name = "lblPartner";
			this.lblPartner.Size = new System.Drawing.Size(48, 16);
			this.lblPartner.TabIndex = 0;
			this.lblPartner.Text = "Partner :";
			// 
			// lnkPartnerFilterEnd
			// 
			this.lnkPartnerFilterEnd.Location = new System.Drawing.Point(336, 38);
			this.lnkPartnerFilterEnd.Name = "lnkPartnerFilterEnd";
			this.lnkPartnerFilterEnd.Size = new System.Drawing.Size(88, 16);
			this.lnkPartnerFilterEnd.TabIndex = 0;
			this.lnkPartnerFilterEnd.TabStop = true;
			this.lnkPartnerFilterEnd.Text = "Szűrés törlése";
			this.lnkPartnerFilterEnd.Visible = false;
			this.lnkPartnerFilterEnd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkPartnerFilterEnd_LinkClicked);
			// 
			// labIg
			// 
			this.labIg.Location = new System.Drawing.Point(304, 9);
			this.labIg.Name = "labIg";
			this.labIg.Size = new System.Drawing.Size(32, 16);
			this.labIg.TabIndex = 0;
			this.labIg.Text = "- ig";
			// 
			// btnPartner
			// 
			this.btnPartner.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnPartner.DefaultScheme = true;
			this.btnPartner.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnPartner.Hint = "";
			this.btnPartner.Location = new System.Drawing.Point(304, 30);
			this.btnPartner.Name = "btnPartner";
			this.btnPartner.Size = new System.Drawing.Size(24, 24);
			this.btnPartner.TabIndex = 5;
			this.btnPartner.Text = "...";
			this.btnPartner.Click += new System.EventHandler(this.btnPartner_Click);
			// 
			// label4
			// 
			this.label4.ForeColor = System.Drawing.Color.Black;
			this.label4.Location = new System.Drawing.Point(160, 9);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "- tól";
			// 
			// dtpTo
			// 
			this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpTo.Location = new System.Drawing.Point(208, 8);
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.Size = new System.Drawing.Size(88, 20);
			this.dtpTo.TabIndex = 2;
			this.dtpTo.ValueChanged += new System.EventHandler(this.ReloadDataEvent);
			// 
			// dtpFrom
			// 
			this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpFrom.Location = new System.Drawing.Point(64, 8);
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.Size = new System.Drawing.Size(88, 20);
			this.dtpFrom.TabIndex = 1;
			this.dtpFrom.ValueChanged += new System.EventHandler(this.ReloadDataEvent);
			// 
			// label5
			// 
			this.label5.ForeColor = System.Drawing.Color.Black;
			this.label5.Location = new System.Drawing.Point(8, 9);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 16);
			this.label5.TabIndex = 0;
			this.label5.Text = "Időszak :";
			// 
			// lblBevetelek
			// 
			this.lblBevetelek.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblBevetelek.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblBevetelek.Location = new System.Drawing.Point(718, 33);
			this.lblBevetelek.Name = "lblBevetelek";
			this.lblBevetelek.Size = new System.Drawing.Size(112, 13);
			this.lblBevetelek.TabIndex = 0;
			this.lblBevetelek.Text = "8 888 000 000 Ft";
			this.lblBevetelek.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(576, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(136, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Bevételek összesen:";
			// 
			// lblKiadasok
			// 
			this.lblKiadasok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblKiadasok.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblKiadasok.Location = new System.Drawing.Point(718, 9);
			this.lblKiadasok.Name = "lblKiadasok";
			this.lblKiadasok.Size = new System.Drawing.Size(112, 13);
			this.lblKiadasok.TabIndex = 0;
			this.lblKiadasok.Text = "8 888 000 000 Ft";
			this.lblKiadasok.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Location = new System.Drawing.Point(576, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(136, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Kiadások összesen:";
			// 
			// cbFF
			// 
			this.cbFF.Checked = true;
			this.cbFF.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbFF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cbFF.Location = new System.Drawing.Point(344, 8);
			this.cbFF.Name = "cbFF";
			this.cbFF.Size = new System.Drawing.Size(40, 24);
			this.cbFF.TabIndex = 3;
			this.cbFF.Text = "FF";
			this.cbFF.CheckedChanged += new System.EventHandler(this.cbFF_CheckedChanged);
			// 
			// pnlCenter
			// 
			this.pnlCenter.Controls.Add(this.tabControl);
			this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCenter.Location = new System.Drawing.Point(0, 152);
			this.pnlCenter.Name = "pnlCenter";
			this.pnlCenter.Size = new System.Drawing.Size(840, 398);
			this.pnlCenter.TabIndex = 16;
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabKiadasok);
			this.tabControl.Controls.Add(this.tabBevetelek);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(840, 398);
			this.tabControl.TabIndex = 15;
			// 
			// tabKiadasok
			// 
			this.tabKiadasok.Controls.Add(this.pnlKiadasok);
			this.tabKiadasok.Location = new System.Drawing.Point(4, 22);
			this.tabKiadasok.Name = "tabKiadasok";
			this.tabKiadasok.Size = new System.Drawing.Size(832, 372);
			this.tabKiadasok.TabIndex = 0;
			this.tabKiadasok.Text = "Kiadások";
			// 
			// pnlKiadasok
			// 
			this.pnlKiadasok.Controls.Add(this.tableOut);
			this.pnlKiadasok.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlKiadasok.Location = new System.Drawing.Point(0, 0);
			this.pnlKiadasok.Name = "pnlKiadasok";
			this.pnlKiadasok.Size = new System.Drawing.Size(832, 372);
			this.pnlKiadasok.TabIndex = 12;
			// 
			// tableOut
			// 
			this.tableOut.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
			this.tableOut.ContextMenu = this.cMenu;
			this.tableOut.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableOut.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
			this.tableOut.Location = new System.Drawing.Point(0, 0);
			this.tableOut.Name = "tableOut";
			this.tableOut.NoItemsText = "Üres lista";
			this.tableOut.Size = new System.Drawing.Size(832, 372);
			this.tableOut.TabIndex = 12;
			// 
			// cMenu
			// 
			this.cMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				  this.mnuPrintPreview,
																				  this.menuItem25,
																				  this.mnuExcelSave});
			// 
			// mnuPrintPreview
			// 
			this.menuEx1.SetImageIndex(this.mnuPrintPreview, 2);
			this.mnuPrintPreview.Index = 0;
			this.mnuPrintPreview.OwnerDraw = true;
			this.mnuPrintPreview.Text = "Analitika nyomtatási képe";
			this.mnuPrintPreview.Click += new System.EventHandler(this.mnuPrintPreview_Click);
			// 
			// menuItem25
			// 
			this.menuEx1.SetImageIndex(this.menuItem25, -1);
			this.menuItem25.Index = 1;
			this.menuItem25.OwnerDraw = true;
			this.menuItem25.Text = "-";
			// 
			// mnuExcelSave
			// 
			this.menuEx1.SetImageIndex(this.mnuExcelSave, 1);
			this.mnuExcelSave.Index = 2;
			this.mnuExcelSave.OwnerDraw = true;
			this.mnuExcelSave.Text = "Kimentés Excelben";
			this.mnuExcelSave.Click += new System.EventHandler(this.mnuExcelSave_Click);
			// 
			// tabBevetelek
			// 
			this.tabBevetelek.Controls.Add(this.pnlBevetelek);
			this.tabBevetelek.Location = new System.Drawing.Point(4, 22);
			this.tabBevetelek.Name = "tabBevetelek";
			this.tabBevetelek.Size = new System.Drawing.Size(832, 372);
			this.tabBevetelek.TabIndex = 1;
			this.tabBevetelek.Text = "Bevételek";
			this.tabBevetelek.Visible = false;
			// 
			// pnlBevetelek
			// 
			this.pnlBevetelek.Controls.Add(this.tableIn);
			this.pnlBevetelek.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBevetelek.Location = new System.Drawing.Point(0, 0);
			this.pnlBevetelek.Name = "pnlBevetelek";
			this.pnlBevetelek.Size = new System.Drawing.Size(832, 372);
			this.pnlBevetelek.TabIndex = 13;
			// 
			// tableIn
			// 
			this.tableIn.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
			this.tableIn.ContextMenu = this.cMenu;
			this.tableIn.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableIn.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
			this.tableIn.Location = new System.Drawing.Point(0, 0);
			this.tableIn.Name = "tableIn";
			this.tableIn.NoItemsText = "Üres lista";
			this.tableIn.Size = new System.Drawing.Size(832, 372);
			this.tableIn.TabIndex = 12;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// menuEx1
			// 
			this.menuEx1.ImageList = this.imageList1;
			this.menuEx1.MenuPainter = this.visualStudioMenuPainter1;
			// 
			// btnAtvevo
			// 
			this.btnAtvevo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnAtvevo.DefaultScheme = true;
			this.btnAtvevo.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnAtvevo.Hint = "";
			this.btnAtvevo.Location = new System.Drawing.Point(304, 78);
			this.btnAtvevo.Name = "btnAtvevo";
			this.btnAtvevo.Size = new System.Drawing.Size(24, 24);
			this.btnAtvevo.TabIndex = 9;
			this.btnAtvevo.Text = "...";
			this.btnAtvevo.Click += new System.EventHandler(this.btnAtvevo_Click);
			// 
			// lnkAtvevoFilterEnd
			// 
			this.lnkAtvevoFilterEnd.Location = new System.Drawing.Point(336, 86);
			this.lnkAtvevoFilterEnd.Name = "lnkAtvevoFilterEnd";
			this.lnkAtvevoFilterEnd.Size = new System.Drawing.Size(88, 16);
			this.lnkAtvevoFilterEnd.TabIndex = 10;
			this.lnkAtvevoFilterEnd.TabStop = true;
			this.lnkAtvevoFilterEnd.Text = "Szűrés törlése";
			this.lnkAtvevoFilterEnd.Visible = false;
			this.lnkAtvevoFilterEnd.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkAtvevoFilterEnd_LinkClicked);
			// 
			// frmCashPointAnalyze
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(840, 550);
			this.Controls.Add(this.pnlCenter);
			this.Controls.Add(this.pnlFooter);
			this.Controls.Add(this.pnlHeader);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmCashPointAnalyze";
			this.Text = "Pénztár analitika";
			this.Load += new System.EventHandler(this.frmCashPointAnalyze_Load);
			this.pnlFooter.ResumeLayout(false);
			this.pnlCenter.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabKiadasok.ResumeLayout(false);
			this.pnlKiadasok.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tableOut)).EndInit();
			this.tabBevetelek.ResumeLayout(false);
			this.pnlBevetelek.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tableIn)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	
		#region Form handling

		/// <summary>
		/// Runs once the form opens, so IsFFType must be set before Show. m_Updating stays true
		/// while the date pickers and category list are filled, so their change events don't reload
		/// the grid each time; a single load follows at the end.
		/// </summary>
		private void frmCashPointAnalyze_Load(object sender, System.EventArgs e)
		{
			m_Updating = true;
			try
			{
				// m_IsFFType is not taken from cbFF here. For a non-FF form the box stays hidden
				// and checked, while m_IsFFType stays false.
				cbFF.Visible = m_IsFFType;				
				// The default period runs from the first day of the current month to now, e.g. 1st
				// to 17th when opened on the 17th.
				dtpFrom.Value = new DateTime(DateTime.Now.Year,DateTime.Now.Month,1);
				// DateTime.Now keeps the current time of day, so the end of the period is this
				// moment, not midnight.
				dtpTo.Value = DateTime.Now;


				// With no table or no rows, the list stays empty with index -1, which FillDatagrid
				// reads as no category filter.
				DataSet ds =  CashPoint.GetExpense();
				if (ds.Tables.Count>0 && ds.Tables[0].Rows.Count>0) 
				{
					DataTable tbl = ds.Tables[0];
					cmbExpense.BreakSort = true;
					cmbExpense.LoadListItem(tbl, "uID","cName",false);
				}
			}
			finally
			{
				// Cleared in finally, so the change handlers work again even if GetExpense throws.
				m_Updating = false;
			}

			// Guid.Empty matches no row here, so each table selects its first row.
			FillDatagrid(Guid.Empty);
		}

		/// <summary>
		/// Rebuilds both tables from scratch: columns, rows, totals and selection. Selects the row
		/// whose uID equals ID, or the first row when none matches. Errors are shown, not rethrown.
		/// </summary>
		private void FillDatagrid(Guid ID)
		{
			
			
			try
			{
				// The matching EndUpdate calls are in the finally below, so the tables repaint
				// even if loading fails.
				tableOut.BeginUpdate();
				tableIn.BeginUpdate();
				try
				{
					// Column models are rebuilt on every call. The nine columns stand in the same
					// order as the cells added below, and the Excel export reads those cells by
					// index.
					XPTable.Models.TextColumn column1 = new XPTable.Models.TextColumn();
					column1.Text = "ID";
					column1.Editable = false;
					// Holds the voucher uID; hidden, so the selection below goes to column 1.
					column1.Visible = false;
					column1.Width = 100;

					XPTable.Models.TextColumn column2 = new XPTable.Models.TextColumn();
					column2.Text = "Bizonylat";
					column2.Editable = false;
					column2.Width = 90;

					XPTable.Models.TextColumn column3 = new XPTable.Models.TextColumn();
					column3.Text = "Pénztári dátum";
					column3.Editable = false;
					column3.Width = 90;

					XPTable.Models.TextColumn column4 = new XPTable.Models.TextColumn();
					column4.Text = "Dátum";
					column4.Editable = false;
					column4.Width = 70;

					XPTable.Models.TextColumn column5 = new XPTable.Models.TextColumn();
					column5.Text = "Átvevő";
					column5.Editable = false;
					column5.Width = 150;

					XPTable.Models.TextColumn column6 = new XPTable.Models.TextColumn();
					column6.Text = "Jogcím";
					column6.Editable = false;
					column6.Width = 120;

					XPTable.Models.TextColumn column7 = new XPTable.Models.TextColumn();
					column7.Text = "Végösszeg";
					column7.Editable = false;
					column7.Width = 100;
					column7.Alignment = XPTable.Models.ColumnAlignment.Right;


					XPTable.Models.TextColumn column8 = new XPTable.Models.TextColumn();
					column8.Text = "Partner";
					column8.Editable = false;
					column8.Width = 150;

					XPTable.Models.TextColumn column9 = new XPTable.Models.TextColumn();
					column9.Text = "Megjegyzés";
					column9.Editable = false;
					column9.Width = 200;

					this.tableOut.ColumnModel = new XPTable.Models.ColumnModel(new
						XPTable.Models.Column[] {column1,column2,column3,column4,column5,column6,column7,column8,column9});


					// Same layout as the expense columns. Only the header of the fifth column
					// differs.
					XPTable.Models.TextColumn column1In = new XPTable.Models.TextColumn();
					column1In.Text = "ID";
					column1In.Editable = false;
					column1In.Visible = false;
					column1In.Width = 100;

					XPTable.Models.TextColumn column2In = new XPTable.Models.TextColumn();
					column2In.Text = "Bizonylat";
					column2In.Editable = false;
					column2In.Width = 90;

					XPTable.Models.TextColumn column3In = new XPTable.Models.TextColumn();
					column3In.Text = "Pénztári dátum";
					column3In.Editable = false;
					column3In.Width = 90;

					XPTable.Models.TextColumn column4In = new XPTable.Models.TextColumn();
					column4In.Text = "Dátum";
					column4In.Editable = false;
					column4In.Width = 70;

					XPTable.Models.TextColumn column5In = new XPTable.Models.TextColumn();
					column5In.Text = "Befizető";
					column5In.Editable = false;
					column5In.Width = 150;

					XPTable.Models.TextColumn column6In = new XPTable.Models.TextColumn();
					column6In.Text = "Jogcím";
					column6In.Editable = false;
					column6In.Width = 120;

					XPTable.Models.TextColumn column7In = new XPTable.Models.TextColumn();
					column7In.Text = "Végösszeg";
					column7In.Editable = false;
					column7In.Width = 100;
					column7In.Alignment = XPTable.Models.ColumnAlignment.Right;


					XPTable.Models.TextColumn column8In = new XPTable.Models.TextColumn();
					column8In.Text = "Partner";
					column8In.Editable = false;
					column8In.Width = 150;

					XPTable.Models.TextColumn column9In = new XPTable.Models.TextColumn();
					column9In.Text = "Megjegyzés";
					column9In.Editable = false;
					column9In.Width = 200;

					this.tableIn.ColumnModel = new XPTable.Models.ColumnModel(new
						XPTable.Models.Column[] {column1In,column2In,column3In,column4In,column5In,column6In,column7In,column8In,column9In});


					Guid expenseID = Guid.Empty;
					// Only positions from 1 up count as a category filter; index 0 and -1 both
					// mean no filter, sent as Guid.Empty.
					if (cmbExpense.SelectedIndex>0) expenseID = new Guid(cmbExpense.SelectedValue.ToString());

					// "K" fills the expense table and "B" the income table, both with the same
					// filters. Empty partner and recipient IDs mean no filter.
					DataSet dsOut = CashPoint.GetCashPointAnalize("K",m_IsFFType,dtpFrom.Value,dtpTo.Value,m_PartnerID,expenseID,m_AtvevoID);//KIADAS
					DataSet dsIn = CashPoint.GetCashPointAnalize("B",m_IsFFType,dtpFrom.Value,dtpTo.Value,m_PartnerID,expenseID,m_AtvevoID);//BEVETEL

					XPTable.Models.TableModel tModel = new XPTable.Models.TableModel();
					XPTable.Models.Row row = new XPTable.Models.Row();
				

					// Holds the number of result tables, not rows; only the first table is read.
					int Row = dsOut.Tables.Count;
					double dOsszeg = 0;
					int nRowPosition = 0;
					// With no result table the list stays empty and the total is 0.
					if(Row > 0)
					{
						for(int i = 0; i < dsOut.Tables[0].Rows.Count; i++)
						{
							// Amounts are read as integers and added up, e.g. 1500 and 2300 give
							// 3800 for the total label.
							dOsszeg = dOsszeg + Helpers.ConvertToInt(dsOut.Tables[0].Rows[i]["nBrutto"].ToString());
							
							// A uID that is not a valid Guid throws, and the outer catch reports
							// it. If several rows match, the last one wins.
							if (new Guid(dsOut.Tables[0].Rows[i]["uID"].ToString()) == ID) nRowPosition = i;

							// Dates keep their first ten characters. A shorter value throws and is
							// reported by the catch at the end.
							row = new XPTable.Models.Row(new XPTable.Models.Cell[]{new XPTable.Models.Cell(dsOut.Tables[0].Rows[i]["uID"].ToString()),
																					  new XPTable.Models.Cell(dsOut.Tables[0].Rows[i]["cCashPointNumber"].ToString()),
																					  new XPTable.Models.Cell(dsOut.Tables[0].Rows[i]["dCashPointDate"].ToString().Substring(0,10)),
																					  new XPTable.Models.Cell(dsOut.Tables[0].Rows[i]["dDate"].ToString().Substring(0,10)),
																					  new XPTable.Models.Cell(dsOut.Tables[0].Rows[i]["cBizAtvevo"].ToString()),
																					  new XPTable.Models.Cell(dsOut.Tables[0].Rows[i]["ExpenseName"].ToString()),
																					  new XPTable.Models.Cell(Helpers.FormatInteger(Helpers.ConvertToInt(dsOut.Tables[0].Rows[i]["nBrutto"].ToString()).ToString())),
																					  new XPTable.Models.Cell(dsOut.Tables[0].Rows[i]["cPartnerName"].ToString()),
																					  new XPTable.Models.Cell(dsOut.Tables[0].Rows[i]["cRemark"].ToString())});
							tModel.Rows.Add(row);
						}
					}

					// The model is attached only after all rows are built. A failure in the loop
					// leaves the previous rows shown under the new columns.
					tableOut.TableModel = tModel;
					// Row 0 is selected when ID matches nothing, so a table with rows always has a
					// selection.
					tableOut.TableModel.Selections.SelectCell(nRowPosition,1);

					// Zero decimals are requested, so with the 3800 example the label shows the
					// formatted 3800 followed by " Ft.".
					this.lblKiadasok.Text = Helpers.FormatDoubleStr(dOsszeg,0) + " Ft.";
					tableOut.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
					// The model is new on every call, so the +3 does not build up across reloads.
					tableOut.TableModel.RowHeight = tableOut.TableModel.RowHeight + 3;
					tableOut.FullRowSelect = true;


					///////////////////
					/// BEVETELEK

					XPTable.Models.TableModel tModelIn = new XPTable.Models.TableModel();
					XPTable.Models.Row rowIn = new XPTable.Models.Row();

					// The total and selected position are reset so income figures don't include
					// expenses.
					Row = dsIn.Tables.Count;
					dOsszeg = 0;
					nRowPosition = 0;
					if(Row > 0)
					{
						for(int i = 0; i < dsIn.Tables[0].Rows.Count; i++)
						{
							// Same summing as for expenses, on the income rows' nBrutto.
							dOsszeg = dOsszeg + Helpers.ConvertToInt(dsIn.Tables[0].Rows[i]["nBrutto"].ToString());
							
							if (new Guid(dsIn.Tables[0].Rows[i]["uID"].ToString()) == ID) nRowPosition = i;

							// The cells stand in the order of the columns, as in the expense table.
							rowIn = new XPTable.Models.Row(new XPTable.Models.Cell[]{new XPTable.Models.Cell(dsIn.Tables[0].Rows[i]["uID"].ToString()),
																				   new XPTable.Models.Cell(dsIn.Tables[0].Rows[i]["cCashPointNumber"].ToString()),
																				   new XPTable.Models.Cell(dsIn.Tables[0].Rows[i]["dCashPointDate"].ToString().Substring(0,10)),
																				   new XPTable.Models.Cell(dsIn.Tables[0].Rows[i]["dDate"].ToString().Substring(0,10)),
																				   new XPTable.Models.Cell(dsIn.Tables[0].Rows[i]["cBizAtvevo"].ToString()),
																				   new XPTable.Models.Cell(dsIn.Tables[0].Rows[i]["ExpenseName"].ToString()),
																				   new XPTable.Models.Cell(Helpers.FormatInteger(Helpers.ConvertToInt(dsIn.Tables[0].Rows[i]["nBrutto"].ToString()).ToString())),
																				   new XPTable.Models.Cell(dsIn.Tables[0].Rows[i]["cPartnerName"].ToString()),
																				   new XPTable.Models.Cell(dsIn.Tables[0].Rows[i]["cRemark"].ToString())});
							tModelIn.Rows.Add(rowIn);
						}
					}

					// The income table gets its own model and selection, chosen by the same ID
					// rule as the expense table.
					tableIn.TableModel = tModelIn;
					tableIn.TableModel.Selections.SelectCell(nRowPosition,1);

					this.lblBevetelek.Text = Helpers.FormatDoubleStr(dOsszeg,0) + " Ft.";
					tableIn.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
					tableIn.TableModel.RowHeight = tableIn.TableModel.RowHeight + 3;
					tableIn.FullRowSelect = true;

				}
				finally
				{
					tableOut.EndUpdate();
					tableIn.EndUpdate();
				}
			}
			catch (Exception ex)
			{
				// Handles anything thrown above, including Guid and Substring failures on a single
				// bad row, with one message.
				ErrorHandler.DisplayError("Kivétel keletkezett a adatok betöltése során.", ex);
			}
		}
		#endregion
	
		#region Buttons
		
		/// <summary>
		/// Partner picker. The text and clear link update on OK, but the grid reloads only when a
		/// non-empty ID comes back.
		/// </summary>
		private void btnPartner_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmPartnerSelect frm = new frmPartnerSelect();
				frm.SelectMode = true;
				frm.ShowDialog();

				// The dialog's result is read after ShowDialog returns. Cancel leaves the current
				// partner filter and text unchanged.
				if (frm.DialogResult == DialogResult.OK)
				{
					m_PartnerID = frm.SelectedItemID;
					txtPartner.Text = frm.SelectedItemName;
					lnkPartnerFilterEnd.Visible = true;
					
					if (m_PartnerID!=Guid.Empty) FillDatagrid(Guid.Empty);
				}
			}
			catch (Exception ex)
			{
				// Keeps a modal host from closing the form when the picker fails.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Clears the partner filter, hides this link and reloads both lists without a partner.
		/// </summary>
		private void lnkPartnerFilterEnd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				m_PartnerID = Guid.Empty;
				txtPartner.Text = string.Empty;
				lnkPartnerFilterEnd.Visible = false;

				FillDatagrid(Guid.Empty);
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Lets the user pick a category in frmExpense and applies it as the filter.
		/// </summary>
		private void btnExpense_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmExpense frm = new frmExpense();
				frm.IsSelected = true;
				
				// The category list is reloaded before the returned ID is selected in it. The
				// clear link is shown only when the list has items.
				if (frm.ShowDialog() == DialogResult.OK)
				{	
					DataSet ds =  CashPoint.GetExpense();
					if (ds.Tables.Count>0 && ds.Tables[0].Rows.Count>0) 
					{
						DataTable tbl = ds.Tables[0];
						cmbExpense.BreakSort = true;
						cmbExpense.LoadListItem(tbl, "uID","cName",false);
						lnkExpenseFilterEnd.Visible = true;
					}

					// The selected value is matched as the Guid's string form against the uID
					// values loaded above. If this changes the index, ReloadDataEvent reloads too,
					// because m_Updating is false; the explicit call below then reloads once more.
					cmbExpense.SelectedValue = frm.SelectedExpense.ToString();
					FillDatagrid(Guid.Empty);
				}
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Removes the category filter and hides its link.
		/// </summary>
		private void lnkExpenseFilterEnd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Index -1 means no category filter when the grid is built.
				cmbExpense.SelectedIndex = -1;
				// Text is cleared as well as the index, so no previous category name stays in the
				// box.
				cmbExpense.Text = string.Empty;
				lnkExpenseFilterEnd.Visible = false;
				FillDatagrid(Guid.Empty);
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Shared by both date pickers and the category list; skipped while Load sets them up.
		/// </summary>
		private void ReloadDataEvent(object sender, System.EventArgs e)
		{
			// m_Updating is true only inside frmCashPointAnalyze_Load.
			if (m_Updating) return;
			FillDatagrid(Guid.Empty);
		}

		/// <summary>
		/// Enter in the recipient box reloads the lists.
		/// </summary>
		private void txtBizAtvevo_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// '\r' is the Enter key. The reload still uses m_AtvevoID, not the typed text.
			if ((e.KeyChar=='\r'))
				FillDatagrid(Guid.Empty);
		}
		#endregion

		/// <summary>
		/// Set only during Load to stop the change handlers reloading.
		/// </summary>
		private bool m_Updating = false;
		/// <summary>
		/// Guid.Empty means no partner filter; the same holds for m_AtvevoID.
		/// </summary>
		private Guid m_PartnerID = Guid.Empty;
		/// <summary>
		/// Set by btnAtvevo_Click and cleared by lnkAtvevoFilterEnd_LinkClicked; sent to
		/// GetCashPointAnalize as the last filter argument.
		/// </summary>
		private Guid m_AtvevoID = Guid.Empty;
	
		/// <summary>
		/// The checkbox replaces the value given through IsFFType, for both the lists and the
		/// report.
		/// </summary>
		private void cbFF_CheckedChanged(object sender, System.EventArgs e)
		{
			// Reloads at once, so the lists match the box's new state.
			m_IsFFType = cbFF.Checked;		
			FillDatagrid(Guid.Empty);
		}

		/// <summary>
		/// Opens the report viewer with the same period, FF flag, partner and category as the
		/// lists.
		/// </summary>
		private void mnuPrintPreview_Click(object sender, System.EventArgs e)
		{
			try
			{
				// No selected ID in either table is taken to mean the analysis is empty.
				Guid ID = Helpers.GetSelectedID(tableOut);
				Guid IDIn = Helpers.GetSelectedID(tableIn);
				if (ID == Guid.Empty && IDIn == Guid.Empty)
				{
					MessageBox.Show("A pénztár analitika nem tartalmaz adatokat.",
						"Figyelmeztetés",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
				else
				{	
					frmReportViewerCashPoint frmViewer = new frmReportViewerCashPoint();
					
					// Puts the viewer in analysis mode, using the filter values set below.
					frmViewer.IsAnalyze = true;
					frmViewer.IsFFType = m_IsFFType;					
					frmViewer.DateFrom = dtpFrom.Value;
					frmViewer.DateTo = dtpTo.Value;					
					frmViewer.PartnerID = m_PartnerID;
					// The report gets the recipient's name from the text box, while the lists
					// filter on m_AtvevoID.
					frmViewer.AtvevoName = txtAtvevo.Text;
					// ExpenseID is set only for index 1 and up, matching FillDatagrid's rule;
					// otherwise it keeps the viewer's own default.
					if (cmbExpense.SelectedIndex>0) frmViewer.ExpenseID = new Guid(cmbExpense.SelectedValue.ToString());


					// Modal, so the form waits until the report is closed.
					frmViewer.ShowDialog();
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Kivétel keletkezett a napló nyomtatása során.", ex);
			}
		}

		/// <summary>
		/// Exports the table on the current tab, where tab 0 is expenses and anything else is
		/// income.
		/// </summary>
		private void mnuExcelSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The new model is only a placeholder; one of the two tables' models always
				// replaces it.
				XPTable.Models.TableModel tablemodel =  new XPTable.Models.TableModel();
				if (tabControl.SelectedIndex == 0) tablemodel = tableOut.TableModel;
				else tablemodel = tableIn.TableModel;

				// Nothing is written when the current table has no rows.
				if (tablemodel.Rows.Count == 0)
				{
					MessageBox.Show("Nincs mentheto adat!",""
						,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
		
				DataRow dr = null;	
				DataTable dtAccount = new DataTable();
				// The export column order differs from the table's. Partner comes fourth and
				// Átvevő last, as the assignments below show.
				DataColumn dc = new DataColumn("Bizonylat");
				dtAccount.Columns.Add(dc);
				
				dc = new DataColumn("Pénztári dátum");
				dtAccount.Columns.Add(dc);
				
				dc = new DataColumn("Datum");
				dtAccount.Columns.Add(dc);

				dc = new DataColumn("Partner");
				dtAccount.Columns.Add(dc);

				dc = new DataColumn("Tétel típusa");
				dtAccount.Columns.Add(dc);
				
				dc= new DataColumn("Végösszeg");
				// Typed as Double so the amounts export as numbers, not text.
				dc.DataType = System.Type.GetType("System.Double");
				dtAccount.Columns.Add(dc);

				dc = new DataColumn("Megjegyzés");
				dtAccount.Columns.Add(dc);

				dc = new DataColumn("Átvevő");
				dtAccount.Columns.Add(dc);
			
				// Cells are read by position 1–8, and cell 0, the hidden ID, is left out. Any
				// change to the cell order in FillDatagrid must match these columns.
				foreach (XPTable.Models.Row row in tablemodel.Rows)
				{
					dr = dtAccount.NewRow();			
					// For example, dr[3] takes cell 7 (Partner) and dr[7] takes cell 4 (the
					// recipient column).
					dr[0] = row.Cells[1].Text;					
					dr[1] = row.Cells[2].Text;					
					dr[2] = row.Cells[3].Text;					
					dr[3] = row.Cells[7].Text;					
					dr[4] = row.Cells[5].Text;					
					// Spaces are removed from the displayed amount before converting it back, e.g.
					// "12 500" becomes 12500.
					dr[5] = Helpers.ConvertToInt(row.Cells[6].Text.Replace(" ",""));					
					dr[6] = row.Cells[8].Text;					
					dr[7] = row.Cells[4].Text;					
					dtAccount.Rows.Add(dr);
				}
				
				DataSet dsExcelOutPut = new DataSet();
				dsExcelOutPut.Tables.Add(dtAccount);

				String sFile = string.Empty;
				// With sFile empty, this yields just "Excel", which is then joined to the base
				// directory.
				sFile = Path.Combine("Excel", sFile);
				// Points the dialog at an Excel folder under the application's base directory.
				sFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory.ToString(), sFile);
				if (!Directory.Exists(Path.GetDirectoryName(sFile)))
					Directory.CreateDirectory(Path.GetDirectoryName(sFile));

				saveFileDialog.InitialDirectory = sFile;
				saveFileDialog.Title = "Adja meg a mentendo file nevét";
				// Offers only .xls, and the chosen name is passed unchanged to ExportToExcel.
				saveFileDialog.Filter = "Excel file (*.xls)|*.xls";
				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					sFile = saveFileDialog.FileName.ToString();
					// Creates the chosen folder if it doesn't exist before writing the file.
					if (!Directory.Exists(Path.GetDirectoryName(sFile)))
						Directory.CreateDirectory(Path.GetDirectoryName(sFile));				
					// Writes the single table in dsExcelOutPut to the chosen path.
					Helpers.ExportToExcel(dsExcelOutPut, sFile);
					// The success message appears only when ExportToExcel returns without
					// throwing.
					MessageBox.Show("Az adatok sikeresen mentésre kerültek!","");
				}
			}
			catch (Exception ex)
			{
				// Resets DialogResult so that, when shown modally, the form is not closed by the
				// error.
				this.DialogResult = DialogResult.None;
				// Any failure while building or writing the file ends here, and no file name is
				// reported.
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Recipient picker, using the partner list. As with the partner filter, it reloads only
		/// for a non-empty ID.
		/// </summary>
		private void btnAtvevo_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Uses the same partner-selection dialog in select mode. The chosen ID goes to
				// m_AtvevoID and its name to txtAtvevo.
				frmPartnerSelect frm = new frmPartnerSelect();
				frm.SelectMode = true;
				frm.ShowDialog();

				if (frm.DialogResult == DialogResult.OK)
				{
					m_AtvevoID = frm.SelectedItemID;
					txtAtvevo.Text = frm.SelectedItemName;
					lnkAtvevoFilterEnd.Visible = true;
					
					if (m_AtvevoID!=Guid.Empty) FillDatagrid(Guid.Empty);
				}
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Clears the recipient filter and its text, hides the link and reloads both lists.
		/// </summary>
		private void lnkAtvevoFilterEnd_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				m_AtvevoID = Guid.Empty;
				txtAtvevo.Text = string.Empty;
				lnkAtvevoFilterEnd.Visible = false;

				FillDatagrid(Guid.Empty);
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
	
	}
}
