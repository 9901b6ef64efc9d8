/*
 * A modal dialog for editing invoice settings. On Load it reads each option from a Settings object
 * by string key into the controls. btnSave writes the same keys back, storing checkboxes as "1" or
 * "0" and numbers and text as strings. Two browse buttons fill read-only path boxes from a folder
 * dialog and a file dialog, and a third button runs a database backup at once. Every handler
 * catches all exceptions, sets the form's DialogResult to None and reports the error through
 * ErrorHandler.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CashFlow.BusinessLogic;
using CashFlow.Windows;

namespace CashFlow
{
	/// <summary>
	/// Summary description for frmSettingsInv.
	/// </summary>
	public class frmSettingsInv : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel2;
		private PinkieControls.ButtonXP btnCancel;
		private PinkieControls.ButtonXP btnSave;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkIsDate;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label8;
		private CashFlow.Windows.Controls.McTextBox mcTextBox4;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label22;
		private CashFlow.Windows.Controls.McTextBox mcTextBox2;
		private CashFlow.Windows.Controls.McTextBox mcTextBox3;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private CashFlow.Windows.Controls.McTextBox mcTextBox11;
		private CashFlow.Windows.Controls.McTextBox mcTextBox12;
		private CashFlow.Windows.Controls.McTextBox mcTextBox14;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.CheckBox chkIsAutoSave;
		private CashFlow.Windows.Controls.McTextBox txtAutoSavePath;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		/// <summary>
		/// Number of invoice copies; at runtime it is filled from the "InvoiceOutPrintNumber" key
		/// and keeps the NumericUpDown default range of 0 to 100.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numInvoiceOut;
		private System.Windows.Forms.CheckBox chkIsItemSum;
		private System.Windows.Forms.CheckBox chkIsTime;
		private CashFlow.Windows.Controls.McTextBox txtEndRowInOut;
		private CashFlow.Windows.Controls.McTextBox txtEndRowCheck1;
		private CashFlow.Windows.Controls.McTextBox txtEndRow1;
		private CashFlow.Windows.Controls.McTextBox txtEndRowCash1;
		private System.Windows.Forms.Button btnAutoSavePath;
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Button btnCompanyLogo;
		private CashFlow.Windows.Controls.McTextBox txtCompanyLogo;
		private System.Windows.Forms.CheckBox chkShowCoLogo;
		private System.Windows.Forms.OpenFileDialog openFile;
		private PinkieControls.ButtonXP btnSaveNow;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Auto-save interval, limited by InitializeComponent to 0–600 with a default of 120, and
		/// stored under the "AutoSavePeriod" key.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numAutoSavePeriod;
		private System.Windows.Forms.Label label7;
		private CashFlow.Windows.Controls.McTextBox txtPrefixInvoiceOut;
		private System.Windows.Forms.CheckBox chkTotalInEuro;
		private System.Windows.Forms.Label lblSetCurrency;
		private System.Windows.Forms.Label label23;
		private CashFlow.Windows.Controls.McTextBox txtEuroRate;
		private System.Windows.Forms.CheckBox chkIsInvItemOneRow;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.GroupBox groupBox14;
		private CashFlow.Windows.Controls.McTextBox txtInvoiceFooter4;
		private CashFlow.Windows.Controls.McTextBox txtInvoiceFooter3;
		private CashFlow.Windows.Controls.McTextBox txtInvoiceFooter2;
		private CashFlow.Windows.Controls.McTextBox txtInvoiceFooter1;
		private System.Windows.Forms.CheckBox chkIsUser;
		/// <summary>
		/// The TabControl, despite its name; it holds tabPage1, tabPage3 and tabPage2, in that
		/// order.
		/// </summary>
		private System.Windows.Forms.TabControl tabPage;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the controls; setting values arrive later, when the Load event fires
		/// frmInvoiceSettings_Load, which is wired at the end of InitializeComponent.
		/// </summary>
		public frmSettingsInv()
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
			// Disposes the components container only on an explicit Dispose; InitializeComponent
			// never assigns it, so here it stays null.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSettingsInv));
			this.panel1 = new System.Windows.Forms.Panel();
			this.tabPage = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.chkShowCoLogo = new System.Windows.Forms.CheckBox();
			this.btnCompanyLogo = new System.Windows.Forms.Button();
			this.txtCompanyLogo = new CashFlow.Windows.Controls.McTextBox();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.numAutoSavePeriod = new System.Windows.Forms.NumericUpDown();
			this.btnSaveNow = new PinkieControls.ButtonXP();
			this.btnAutoSavePath = new System.Windows.Forms.Button();
			this.txtAutoSavePath = new CashFlow.Windows.Controls.McTextBox();
			this.chkIsAutoSave = new System.Windows.Forms.CheckBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.chkIsUser = new System.Windows.Forms.CheckBox();
			this.chkIsInvItemOneRow = new System.Windows.Forms.CheckBox();
			this.txtEuroRate = new CashFlow.Windows.Controls.McTextBox();
			this.lblSetCurrency = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.chkTotalInEuro = new System.Windows.Forms.CheckBox();
			this.txtPrefixInvoiceOut = new CashFlow.Windows.Controls.McTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.chkIsTime = new System.Windows.Forms.CheckBox();
			this.chkIsItemSum = new System.Windows.Forms.CheckBox();
			this.numInvoiceOut = new System.Windows.Forms.NumericUpDown();
			this.chkIsDate = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.txtInvoiceFooter4 = new CashFlow.Windows.Controls.McTextBox();
			this.groupBox12 = new System.Windows.Forms.GroupBox();
			this.txtInvoiceFooter3 = new CashFlow.Windows.Controls.McTextBox();
			this.groupBox13 = new System.Windows.Forms.GroupBox();
			this.txtInvoiceFooter2 = new CashFlow.Windows.Controls.McTextBox();
			this.groupBox14 = new System.Windows.Forms.GroupBox();
			this.txtInvoiceFooter1 = new CashFlow.Windows.Controls.McTextBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.txtEndRowInOut = new CashFlow.Windows.Controls.McTextBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.txtEndRowCheck1 = new CashFlow.Windows.Controls.McTextBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.txtEndRow1 = new CashFlow.Windows.Controls.McTextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.txtEndRowCash1 = new CashFlow.Windows.Controls.McTextBox();
			this.label29 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.label24 = new System.Windows.Forms.Label();
			this.mcTextBox14 = new CashFlow.Windows.Controls.McTextBox();
			this.mcTextBox11 = new CashFlow.Windows.Controls.McTextBox();
			this.mcTextBox12 = new CashFlow.Windows.Controls.McTextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.mcTextBox3 = new CashFlow.Windows.Controls.McTextBox();
			this.mcTextBox2 = new CashFlow.Windows.Controls.McTextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.mcTextBox4 = new CashFlow.Windows.Controls.McTextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.infoBarLite1 = new CashFlow.Windows.Controls.InfoBarLite();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnSave = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.openFile = new System.Windows.Forms.OpenFileDialog();
			this.panel1.SuspendLayout();
			this.tabPage.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numAutoSavePeriod)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numInvoiceOut)).BeginInit();
			this.tabPage3.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.groupBox12.SuspendLayout();
			this.groupBox13.SuspendLayout();
			this.groupBox14.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.tabPage);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 48);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(554, 480);
			this.panel1.TabIndex = 1;
			// 
			// tabPage
			// 
			this.tabPage.Controls.Add(this.tabPage1);
			this.tabPage.Controls.Add(this.tabPage3);
			this.tabPage.Controls.Add(this.tabPage2);
			this.tabPage.HotTrack = true;
			this.tabPage.Location = new System.Drawing.Point(8, 7);
			this.tabPage.Name = "tabPage";
			this.tabPage.SelectedIndex = 0;
			this.tabPage.Size = new System.Drawing.Size(536, 425);
			this.tabPage.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox8);
			this.tabPage1.Controls.Add(this.groupBox9);
			this.tabPage1.Controls.Add(this.groupBox2);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(528, 399);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Számlázási beállítások";
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.chkShowCoLogo);
			this.groupBox8.Controls.Add(this.btnCompanyLogo);
			this.groupBox8.Controls.Add(this.txtCompanyLogo);
			this.groupBox8.Location = new System.Drawing.Point(16, 280);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(496, 63);
			this.groupBox8.TabIndex = 2;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Számla logó";
			// 
			// chkShowCoLogo
			// 
			this.chkShowCoLogo.Location = new System.Drawing.Point(16, 16);
			this.chkShowCoLogo.Name = "chkShowCoLogo";
			this.chkShowCoLogo.Size = new System.Drawing.Size(256, 16);
			this.chkShowCoLogo.TabIndex = 0;
			this.chkShowCoLogo.Text = "Legyen logo a számlán ?";
			// 
			// btnCompanyLogo
			// 
			this.btnCompanyLogo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCompanyLogo.Location = new System.Drawing.Point(448, 36);
			this.btnCompanyLogo.Name = "btnCompanyLogo";
			this.btnCompanyLogo.Size = new System.Drawing.Size(32, 20);
			this.btnCompanyLogo.TabIndex = 2;
			this.btnCompanyLogo.Text = "...";
			this.btnCompanyLogo.Click += new System.EventHandler(this.btnCompanyLogo_Click);
			// 
			// txtCompanyLogo
			// 
			this.txtCompanyLogo.AllowNull = true;
			this.txtCompanyLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCompanyLogo.InvalidCharSet = "";
			this.txtCompanyLogo.Location = new System.Drawing.Point(16, 36);
			this.txtCompanyLogo.Name = "txtCompanyLogo";
			this.txtCompanyLogo.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtCompanyLogo.ReadOnly = true;
			this.txtCompanyLogo.Size = new System.Drawing.Size(424, 20);
			this.txtCompanyLogo.TabIndex = 1;
			this.txtCompanyLogo.TabStop = false;
			this.txtCompanyLogo.Text = "";
			this.txtCompanyLogo.Validation = CashFlow.Windows.Controls.ValidationType.NotNull;
			this.txtCompanyLogo.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtCompanyLogo.ValidationMask = "";
			this.txtCompanyLogo.ValidCharSet = "";
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.label5);
			this.groupBox9.Controls.Add(this.label4);
			this.groupBox9.Controls.Add(this.numAutoSavePeriod);
			this.groupBox9.Controls.Add(this.btnSaveNow);
			this.groupBox9.Controls.Add(this.btnAutoSavePath);
			this.groupBox9.Controls.Add(this.txtAutoSavePath);
			this.groupBox9.Controls.Add(this.chkIsAutoSave);
			this.groupBox9.Location = new System.Drawing.Point(16, 184);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(496, 88);
			this.groupBox9.TabIndex = 1;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Mentés";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 41);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(216, 16);
			this.label5.TabIndex = 0;
			this.label5.Text = "A mentés az alábbi könyvtárba történjen :";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(242, 19);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 0;
			this.label4.Text = "percenként .";
			// 
			// numAutoSavePeriod
			// 
			this.numAutoSavePeriod.Location = new System.Drawing.Point(184, 17);
			this.numAutoSavePeriod.Maximum = new System.Decimal(new int[] {
																											  600,
																											  0,
																											  0,
																											  0});
			this.numAutoSavePeriod.Name = "numAutoSavePeriod";
			this.numAutoSavePeriod.Size = new System.Drawing.Size(48, 20);
			this.numAutoSavePeriod.TabIndex = 2;
			this.numAutoSavePeriod.Value = new System.Decimal(new int[] {
																											120,
																											0,
																											0,
																											0});
			// 
			// btnSaveNow
			// 
			this.btnSaveNow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnSaveNow.DefaultScheme = true;
			this.btnSaveNow.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSaveNow.Hint = "";
			this.btnSaveNow.Location = new System.Drawing.Point(368, 17);
			this.btnSaveNow.Name = "btnSaveNow";
			this.btnSaveNow.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnSaveNow.Size = new System.Drawing.Size(112, 24);
			this.btnSaveNow.TabIndex = 3;
			this.btnSaveNow.Text = "Mentés most";
			this.btnSaveNow.Click += new System.EventHandler(this.btnSaveNow_Click);
			// 
			// btnAutoSavePath
			// 
			this.btnAutoSavePath.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnAutoSavePath.Location = new System.Drawing.Point(448, 60);
			this.btnAutoSavePath.Name = "btnAutoSavePath";
			this.btnAutoSavePath.Size = new System.Drawing.Size(32, 20);
			this.btnAutoSavePath.TabIndex = 5;
			this.btnAutoSavePath.Text = "...";
			this.btnAutoSavePath.Click += new System.EventHandler(this.btnAutoSavePath_Click);
			// 
			// txtAutoSavePath
			// 
			this.txtAutoSavePath.AllowNull = true;
			this.txtAutoSavePath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtAutoSavePath.InvalidCharSet = "";
			this.txtAutoSavePath.Location = new System.Drawing.Point(16, 60);
			this.txtAutoSavePath.Name = "txtAutoSavePath";
			this.txtAutoSavePath.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtAutoSavePath.ReadOnly = true;
			this.txtAutoSavePath.Size = new System.Drawing.Size(424, 20);
			this.txtAutoSavePath.TabIndex = 4;
			this.txtAutoSavePath.TabStop = false;
			this.txtAutoSavePath.Text = "";
			this.txtAutoSavePath.Validation = CashFlow.Windows.Controls.ValidationType.NotNull;
			this.txtAutoSavePath.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtAutoSavePath.ValidationMask = "";
			this.txtAutoSavePath.ValidCharSet = "";
			// 
			// chkIsAutoSave
			// 
			this.chkIsAutoSave.Location = new System.Drawing.Point(16, 17);
			this.chkIsAutoSave.Name = "chkIsAutoSave";
			this.chkIsAutoSave.Size = new System.Drawing.Size(168, 16);
			this.chkIsAutoSave.TabIndex = 1;
			this.chkIsAutoSave.Text = "Legyen automatikus mentés";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.chkIsUser);
			this.groupBox2.Controls.Add(this.chkIsInvItemOneRow);
			this.groupBox2.Controls.Add(this.txtEuroRate);
			this.groupBox2.Controls.Add(this.lblSetCurrency);
			this.groupBox2.Controls.Add(this.label23);
			this.groupBox2.Controls.Add(this.chkTotalInEuro);
			this.groupBox2.Controls.Add(this.txtPrefixInvoiceOut);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.chkIsTime);
			this.groupBox2.Controls.Add(this.chkIsItemSum);
			this.groupBox2.Controls.Add(this.numInvoiceOut);
			this.groupBox2.Controls.Add(this.chkIsDate);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Location = new System.Drawing.Point(16, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(496, 168);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Megjelenés";
			// 
			// chkIsUser
			// 
			this.chkIsUser.Location = new System.Drawing.Point(272, 112);
			this.chkIsUser.Name = "chkIsUser";
			this.chkIsUser.Size = new System.Drawing.Size(220, 16);
			this.chkIsUser.TabIndex = 18;
			this.chkIsUser.Text = "A számla alján a készítő megjelenjen ?";
			// 
			// chkIsInvItemOneRow
			// 
			this.chkIsInvItemOneRow.Location = new System.Drawing.Point(8, 40);
			this.chkIsInvItemOneRow.Name = "chkIsInvItemOneRow";
			this.chkIsInvItemOneRow.Size = new System.Drawing.Size(448, 16);
			this.chkIsInvItemOneRow.TabIndex = 15;
			this.chkIsInvItemOneRow.Text = "A számlán a tételek megnevezései lehetnek több sorosak ?";
			// 
			// txtEuroRate
			// 
			this.txtEuroRate.AllowNull = true;
			this.txtEuroRate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtEuroRate.InvalidCharSet = "";
			this.txtEuroRate.Location = new System.Drawing.Point(320, 134);
			this.txtEuroRate.MaxLength = 8;
			this.txtEuroRate.Name = "txtEuroRate";
			this.txtEuroRate.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtEuroRate.Size = new System.Drawing.Size(56, 20);
			this.txtEuroRate.TabIndex = 23;
			this.txtEuroRate.Text = "";
			this.txtEuroRate.Validation = CashFlow.Windows.Controls.ValidationType.NotNull;
			this.txtEuroRate.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtEuroRate.ValidationMask = "";
			this.txtEuroRate.ValidCharSet = ",0123456789";
			// 
			// lblSetCurrency
			// 
			this.lblSetCurrency.Location = new System.Drawing.Point(376, 136);
			this.lblSetCurrency.Name = "lblSetCurrency";
			this.lblSetCurrency.Size = new System.Drawing.Size(32, 16);
			this.lblSetCurrency.TabIndex = 0;
			this.lblSetCurrency.Text = "forint";
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(264, 136);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(48, 16);
			this.label23.TabIndex = 0;
			this.label23.Text = "1 euró = ";
			// 
			// chkTotalInEuro
			// 
			this.chkTotalInEuro.Location = new System.Drawing.Point(8, 136);
			this.chkTotalInEuro.Name = "chkTotalInEuro";
			this.chkTotalInEuro.Size = new System.Drawing.Size(248, 16);
			this.chkTotalInEuro.TabIndex = 22;
			this.chkTotalInEuro.Text = "A buttó végösszeg szerepeljen EURÓ-ban is";
			// 
			// txtPrefixInvoiceOut
			// 
			this.txtPrefixInvoiceOut.AllowNull = true;
			this.txtPrefixInvoiceOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPrefixInvoiceOut.InvalidCharSet = "";
			this.txtPrefixInvoiceOut.Location = new System.Drawing.Point(352, 16);
			this.txtPrefixInvoiceOut.MaxLength = 4;
			this.txtPrefixInvoiceOut.Name = "txtPrefixInvoiceOut";
			this.txtPrefixInvoiceOut.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtPrefixInvoiceOut.Size = new System.Drawing.Size(56, 20);
			this.txtPrefixInvoiceOut.TabIndex = 8;
			this.txtPrefixInvoiceOut.Text = "";
			this.txtPrefixInvoiceOut.Validation = CashFlow.Windows.Controls.ValidationType.NotNull;
			this.txtPrefixInvoiceOut.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtPrefixInvoiceOut.ValidationMask = "";
			this.txtPrefixInvoiceOut.ValidCharSet = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(264, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "Számla előtag:";
			// 
			// chkIsTime
			// 
			this.chkIsTime.Location = new System.Drawing.Point(8, 88);
			this.chkIsTime.Name = "chkIsTime";
			this.chkIsTime.Size = new System.Drawing.Size(248, 16);
			this.chkIsTime.TabIndex = 17;
			this.chkIsTime.Text = "A számla alján az óra/perc megjelenjen ?";
			// 
			// chkIsItemSum
			// 
			this.chkIsItemSum.Location = new System.Drawing.Point(8, 64);
			this.chkIsItemSum.Name = "chkIsItemSum";
			this.chkIsItemSum.Size = new System.Drawing.Size(448, 16);
			this.chkIsItemSum.TabIndex = 16;
			this.chkIsItemSum.Text = "A számlán szereplő tételek mennyiségi összesítő sora megjelenjen ?";
			// 
			// numInvoiceOut
			// 
			this.numInvoiceOut.Location = new System.Drawing.Point(152, 14);
			this.numInvoiceOut.Name = "numInvoiceOut";
			this.numInvoiceOut.Size = new System.Drawing.Size(40, 20);
			this.numInvoiceOut.TabIndex = 1;
			// 
			// chkIsDate
			// 
			this.chkIsDate.Location = new System.Drawing.Point(8, 112);
			this.chkIsDate.Name = "chkIsDate";
			this.chkIsDate.Size = new System.Drawing.Size(376, 16);
			this.chkIsDate.TabIndex = 19;
			this.chkIsDate.Text = "A számla alján levő dátum ne jelenjen meg !";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Számla példányszám :";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.groupBox11);
			this.tabPage3.Controls.Add(this.groupBox12);
			this.tabPage3.Controls.Add(this.groupBox13);
			this.tabPage3.Controls.Add(this.groupBox14);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(528, 399);
			this.tabPage3.TabIndex = 3;
			this.tabPage3.Text = "Számla záradék";
			// 
			// groupBox11
			// 
			this.groupBox11.Controls.Add(this.txtInvoiceFooter4);
			this.groupBox11.Location = new System.Drawing.Point(16, 302);
			this.groupBox11.Name = "groupBox11";
			this.groupBox11.Size = new System.Drawing.Size(496, 96);
			this.groupBox11.TabIndex = 7;
			this.groupBox11.TabStop = false;
			this.groupBox11.Text = "Számla záradék4";
			// 
			// txtInvoiceFooter4
			// 
			this.txtInvoiceFooter4.AllowNull = true;
			this.txtInvoiceFooter4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtInvoiceFooter4.InvalidCharSet = "";
			this.txtInvoiceFooter4.Location = new System.Drawing.Point(16, 16);
			this.txtInvoiceFooter4.MaxLength = 240;
			this.txtInvoiceFooter4.Multiline = true;
			this.txtInvoiceFooter4.Name = "txtInvoiceFooter4";
			this.txtInvoiceFooter4.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtInvoiceFooter4.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtInvoiceFooter4.Size = new System.Drawing.Size(464, 70);
			this.txtInvoiceFooter4.TabIndex = 0;
			this.txtInvoiceFooter4.Text = "";
			this.txtInvoiceFooter4.Validation = CashFlow.Windows.Controls.ValidationType.NotNull;
			this.txtInvoiceFooter4.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtInvoiceFooter4.ValidationMask = "";
			this.txtInvoiceFooter4.ValidCharSet = "";
			// 
			// groupBox12
			// 
			this.groupBox12.Controls.Add(this.txtInvoiceFooter3);
			this.groupBox12.Location = new System.Drawing.Point(16, 204);
			this.groupBox12.Name = "groupBox12";
			this.groupBox12.Size = new System.Drawing.Size(496, 96);
			this.groupBox12.TabIndex = 6;
			this.groupBox12.TabStop = false;
			this.groupBox12.Text = "Számla záradék3";
			// 
			// txtInvoiceFooter3
			// 
			this.txtInvoiceFooter3.AllowNull = true;
			this.txtInvoiceFooter3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtInvoiceFooter3.InvalidCharSet = "";
			this.txtInvoiceFooter3.Location = new System.Drawing.Point(16, 16);
			this.txtInvoiceFooter3.MaxLength = 650;
			this.txtInvoiceFooter3.Multiline = true;
			this.txtInvoiceFooter3.Name = "txtInvoiceFooter3";
			this.txtInvoiceFooter3.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtInvoiceFooter3.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtInvoiceFooter3.Size = new System.Drawing.Size(464, 70);
			this.txtInvoiceFooter3.TabIndex = 0;
			this.txtInvoiceFooter3.Text = "";
			this.txtInvoiceFooter3.Validation = CashFlow.Windows.Controls.ValidationType.NotNull;
			this.txtInvoiceFooter3.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtInvoiceFooter3.ValidationMask = "";
			this.txtInvoiceFooter3.ValidCharSet = "";
			// 
			// groupBox13
			// 
			this.groupBox13.Controls.Add(this.txtInvoiceFooter2);
			this.groupBox13.Location = new System.Drawing.Point(16, 106);
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.Size = new System.Drawing.Size(496, 96);
			this.groupBox13.TabIndex = 5;
			this.groupBox13.TabStop = false;
			this.groupBox13.Text = "Számla záradék2";
			// 
			// txtInvoiceFooter2
			// 
			this.txtInvoiceFooter2.AllowNull = true;
			this.txtInvoiceFooter2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtInvoiceFooter2.InvalidCharSet = "";
			this.txtInvoiceFooter2.Location = new System.Drawing.Point(16, 16);
			this.txtInvoiceFooter2.MaxLength = 650;
			this.txtInvoiceFooter2.Multiline = true;
			this.txtInvoiceFooter2.Name = "txtInvoiceFooter2";
			this.txtInvoiceFooter2.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtInvoiceFooter2.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtInvoiceFooter2.Size = new System.Drawing.Size(464, 70);
			this.txtInvoiceFooter2.TabIndex = 0;
			this.txtInvoiceFooter2.Text = "";
			this.txtInvoiceFooter2.Validation = CashFlow.Windows.Controls.ValidationType.NotNull;
			this.txtInvoiceFooter2.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtInvoiceFooter2.ValidationMask = "";
			this.txtInvoiceFooter2.ValidCharSet = "";
			// 
			// groupBox14
			// 
			this.groupBox14.Controls.Add(this.txtInvoiceFooter1);
			this.groupBox14.Location = new System.Drawing.Point(16, 8);
			this.groupBox14.Name = "groupBox14";
			this.groupBox14.Size = new System.Drawing.Size(496, 96);
			this.groupBox14.TabIndex = 4;
			this.groupBox14.TabStop = false;
			this.groupBox14.Text = "Számla záradék1";
			// 
			// txtInvoiceFooter1
			// 
			this.txtInvoiceFooter1.AllowNull = true;
			this.txtInvoiceFooter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtInvoiceFooter1.InvalidCharSet = "";
			this.txtInvoiceFooter1.Location = new System.Drawing.Point(16, 16);
			this.txtInvoiceFooter1.MaxLength = 650;
			this.txtInvoiceFooter1.Multiline = true;
			this.txtInvoiceFooter1.Name = "txtInvoiceFooter1";
			this.txtInvoiceFooter1.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtInvoiceFooter1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtInvoiceFooter1.Size = new System.Drawing.Size(464, 70);
			this.txtInvoiceFooter1.TabIndex = 0;
			this.txtInvoiceFooter1.Text = "";
			this.txtInvoiceFooter1.Validation = CashFlow.Windows.Controls.ValidationType.NotNull;
			this.txtInvoiceFooter1.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtInvoiceFooter1.ValidationMask = "";
			this.txtInvoiceFooter1.ValidCharSet = "";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBox7);
			this.tabPage2.Controls.Add(this.groupBox5);
			this.tabPage2.Controls.Add(this.groupBox4);
			this.tabPage2.Controls.Add(this.groupBox3);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(528, 399);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Számla zárósorok";
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.txtEndRowInOut);
			this.groupBox7.Location = new System.Drawing.Point(16, 302);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(496, 96);
			this.groupBox7.TabIndex = 3;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Bevétel/Kiadás";
			// 
			// txtEndRowInOut
			// 
			this.txtEndRowInOut.AllowNull = true;
			this.txtEndRowInOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtEndRowInOut.InvalidCharSet = "";
			this.txtEndRowInOut.Location = new System.Drawing.Point(16, 16);
			this.txtEndRowInOut.MaxLength = 240;
			this.txtEndRowInOut.Multiline = true;
			this.txtEndRowInOut.Name = "txtEndRowInOut";
			this.txtEndRowInOut.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtEndRowInOut.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtEndRowInOut.Size = new System.Drawing.Size(464, 70);
			this.txtEndRowInOut.TabIndex = 0;
			this.txtEndRowInOut.Text = "";
			this.txtEndRowInOut.Validation = CashFlow.Windows.Controls.ValidationType.NotNull;
			this.txtEndRowInOut.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtEndRowInOut.ValidationMask = "";
			this.txtEndRowInOut.ValidCharSet = "";
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.txtEndRowCheck1);
			this.groupBox5.Location = new System.Drawing.Point(16, 204);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(496, 96);
			this.groupBox5.TabIndex = 2;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Csekk";
			// 
			// txtEndRowCheck1
			// 
			this.txtEndRowCheck1.AllowNull = true;
			this.txtEndRowCheck1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtEndRowCheck1.InvalidCharSet = "";
			this.txtEndRowCheck1.Location = new System.Drawing.Point(16, 16);
			this.txtEndRowCheck1.MaxLength = 650;
			this.txtEndRowCheck1.Multiline = true;
			this.txtEndRowCheck1.Name = "txtEndRowCheck1";
			this.txtEndRowCheck1.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtEndRowCheck1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtEndRowCheck1.Size = new System.Drawing.Size(464, 70);
			this.txtEndRowCheck1.TabIndex = 0;
			this.txtEndRowCheck1.Text = "";
			this.txtEndRowCheck1.Validation = CashFlow.Windows.Controls.ValidationType.NotNull;
			this.txtEndRowCheck1.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtEndRowCheck1.ValidationMask = "";
			this.txtEndRowCheck1.ValidCharSet = "";
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.txtEndRow1);
			this.groupBox4.Location = new System.Drawing.Point(16, 106);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(496, 96);
			this.groupBox4.TabIndex = 1;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Átutalás";
			// 
			// txtEndRow1
			// 
			this.txtEndRow1.AllowNull = true;
			this.txtEndRow1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtEndRow1.InvalidCharSet = "";
			this.txtEndRow1.Location = new System.Drawing.Point(16, 16);
			this.txtEndRow1.MaxLength = 650;
			this.txtEndRow1.Multiline = true;
			this.txtEndRow1.Name = "txtEndRow1";
			this.txtEndRow1.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtEndRow1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtEndRow1.Size = new System.Drawing.Size(464, 70);
			this.txtEndRow1.TabIndex = 0;
			this.txtEndRow1.Text = "";
			this.txtEndRow1.Validation = CashFlow.Windows.Controls.ValidationType.NotNull;
			this.txtEndRow1.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtEndRow1.ValidationMask = "";
			this.txtEndRow1.ValidCharSet = "";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.txtEndRowCash1);
			this.groupBox3.Location = new System.Drawing.Point(16, 8);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(496, 96);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Készpénz";
			// 
			// txtEndRowCash1
			// 
			this.txtEndRowCash1.AllowNull = true;
			this.txtEndRowCash1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtEndRowCash1.InvalidCharSet = "";
			this.txtEndRowCash1.Location = new System.Drawing.Point(16, 16);
			this.txtEndRowCash1.MaxLength = 650;
			this.txtEndRowCash1.Multiline = true;
			this.txtEndRowCash1.Name = "txtEndRowCash1";
			this.txtEndRowCash1.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtEndRowCash1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtEndRowCash1.Size = new System.Drawing.Size(464, 70);
			this.txtEndRowCash1.TabIndex = 0;
			this.txtEndRowCash1.Text = "";
			this.txtEndRowCash1.Validation = CashFlow.Windows.Controls.ValidationType.NotNull;
			this.txtEndRowCash1.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtEndRowCash1.ValidationMask = "";
			this.txtEndRowCash1.ValidCharSet = "";
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(0, 0);
			this.label29.Name = "label29";
			this.label29.TabIndex = 0;
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(0, 0);
			this.label28.Name = "label28";
			this.label28.TabIndex = 0;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(0, 0);
			this.button1.Name = "button1";
			this.button1.TabIndex = 0;
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(0, 0);
			this.label24.Name = "label24";
			this.label24.TabIndex = 0;
			// 
			// mcTextBox14
			// 
			this.mcTextBox14.AllowNull = true;
			this.mcTextBox14.InvalidCharSet = "";
			this.mcTextBox14.Location = new System.Drawing.Point(0, 0);
			this.mcTextBox14.Name = "mcTextBox14";
			this.mcTextBox14.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.mcTextBox14.TabIndex = 0;
			this.mcTextBox14.Text = "";
			this.mcTextBox14.Validation = CashFlow.Windows.Controls.ValidationType.NotNull;
			this.mcTextBox14.ValidationErrorMessage = "Érvényesítési hiba!";
			this.mcTextBox14.ValidationMask = "";
			this.mcTextBox14.ValidCharSet = "";
			// 
			// mcTextBox11
			// 
			this.mcTextBox11.AllowNull = true;
			this.mcTextBox11.InvalidCharSet = "";
			this.mcTextBox11.Location = new System.Drawing.Point(0, 0);
			this.mcTextBox11.Name = "mcTextBox11";
			this.mcTextBox11.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.mcTextBox11.TabIndex = 0;
			this.mcTextBox11.Text = "";
			this.mcTextBox11.Validation = CashFlow.Windows.Controls.ValidationType.NotNull;
			this.mcTextBox11.ValidationErrorMessage = "Érvényesítési hiba!";
			this.mcTextBox11.ValidationMask = "";
			this.mcTextBox11.ValidCharSet = "";
			// 
			// mcTextBox12
			// 
			this.mcTextBox12.AllowNull = true;
			this.mcTextBox12.InvalidCharSet = "";
			this.mcTextBox12.Location = new System.Drawing.Point(0, 0);
			this.mcTextBox12.Name = "mcTextBox12";
			this.mcTextBox12.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.mcTextBox12.TabIndex = 0;
			this.mcTextBox12.Text = "";
			this.mcTextBox12.Validation = CashFlow.Windows.Controls.ValidationType.NotNull;
			this.mcTextBox12.ValidationErrorMessage = "Érvényesítési hiba!";
			this.mcTextBox12.ValidationMask = "";
			this.mcTextBox12.ValidCharSet = "";
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(0, 0);
			this.label25.Name = "label25";
			this.label25.TabIndex = 0;
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(0, 0);
			this.label26.Name = "label26";
			this.label26.TabIndex = 0;
			// 
			// mcTextBox3
			// 
			this.mcTextBox3.AllowNull = true;
			this.mcTextBox3.InvalidCharSet = "";
			this.mcTextBox3.Location = new System.Drawing.Point(0, 0);
			this.mcTextBox3.Name = "mcTextBox3";
			this.mcTextBox3.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.mcTextBox3.TabIndex = 0;
			this.mcTextBox3.Text = "";
			this.mcTextBox3.Validation = CashFlow.Windows.Controls.ValidationType.NotNull;
			this.mcTextBox3.ValidationErrorMessage = "Érvényesítési hiba!";
			this.mcTextBox3.ValidationMask = "";
			this.mcTextBox3.ValidCharSet = "";
			// 
			// mcTextBox2
			// 
			this.mcTextBox2.AllowNull = true;
			this.mcTextBox2.InvalidCharSet = "";
			this.mcTextBox2.Location = new System.Drawing.Point(0, 0);
			this.mcTextBox2.Name = "mcTextBox2";
			this.mcTextBox2.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.mcTextBox2.TabIndex = 0;
			this.mcTextBox2.Text = "";
			this.mcTextBox2.Validation = CashFlow.Windows.Controls.ValidationType.NotNull;
			this.mcTextBox2.ValidationErrorMessage = "Érvényesítési hiba!";
			this.mcTextBox2.ValidationMask = "";
			this.mcTextBox2.ValidCharSet = "";
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(0, 0);
			this.label22.Name = "label22";
			this.label22.TabIndex = 0;
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(0, 0);
			this.label15.Name = "label15";
			this.label15.TabIndex = 0;
			// 
			// mcTextBox4
			// 
			this.mcTextBox4.AllowNull = true;
			this.mcTextBox4.InvalidCharSet = "";
			this.mcTextBox4.Location = new System.Drawing.Point(0, 0);
			this.mcTextBox4.Name = "mcTextBox4";
			this.mcTextBox4.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.mcTextBox4.TabIndex = 0;
			this.mcTextBox4.Text = "";
			this.mcTextBox4.Validation = CashFlow.Windows.Controls.ValidationType.NotNull;
			this.mcTextBox4.ValidationErrorMessage = "Érvényesítési hiba!";
			this.mcTextBox4.ValidationMask = "";
			this.mcTextBox4.ValidCharSet = "";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(0, 0);
			this.label8.Name = "label8";
			this.label8.TabIndex = 0;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(0, 0);
			this.label6.Name = "label6";
			this.label6.TabIndex = 0;
			// 
			// groupBox6
			// 
			this.groupBox6.Location = new System.Drawing.Point(0, 0);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.TabIndex = 0;
			this.groupBox6.TabStop = false;
			// 
			// infoBarLite1
			// 
			this.infoBarLite1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.infoBarLite1.BackStyle = CashFlow.Windows.Controls.BackStyle.GradientFormStyle;
			this.infoBarLite1.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.infoBarLite1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.infoBarLite1.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBarLite1.GradientEndColor = System.Drawing.Color.White;
			this.infoBarLite1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.infoBarLite1.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
			this.infoBarLite1.Image = ((System.Drawing.Image)(resources.GetObject("infoBarLite1.Image")));
			this.infoBarLite1.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.MiddleRight;
			this.infoBarLite1.ImageOffsetX = 2;
			this.infoBarLite1.ImageOffsetY = 0;
			this.infoBarLite1.Location = new System.Drawing.Point(0, 0);
			this.infoBarLite1.Name = "infoBarLite1";
			this.infoBarLite1.Size = new System.Drawing.Size(554, 48);
			this.infoBarLite1.TabIndex = 0;
			this.infoBarLite1.TabStop = false;
			this.infoBarLite1.Text1 = "Számlázási beállítások karbantartása";
			this.infoBarLite1.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite1.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text1OffsetX = 0;
			this.infoBarLite1.Text1OffsetY = 0;
			this.infoBarLite1.Text2 = "Beállítások, termék, bevétel, mentés";
			this.infoBarLite1.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.infoBarLite1.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text2OffsetX = 20;
			this.infoBarLite1.Text2OffsetY = 0;
			// 
			// groupBox1
			// 
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 484);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(554, 4);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.btnSave);
			this.panel2.Controls.Add(this.btnCancel);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 488);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(554, 40);
			this.panel2.TabIndex = 3;
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnSave.DefaultScheme = true;
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Hint = "";
			this.btnSave.Location = new System.Drawing.Point(394, 8);
			this.btnSave.Name = "btnSave";
			this.btnSave.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnSave.Size = new System.Drawing.Size(72, 24);
			this.btnSave.TabIndex = 0;
			this.btnSave.Text = "Mentés";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(474, 8);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Mégse";
			// 
			// frmSettingsInv
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(554, 528);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.infoBarLite1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSettingsInv";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Számlázás beállításai";
			this.Load += new System.EventHandler(this.frmInvoiceSettings_Load);
			this.panel1.ResumeLayout(false);
			this.tabPage.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numAutoSavePeriod)).EndInit();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numInvoiceOut)).EndInit();
			this.tabPage3.ResumeLayout(false);
			this.groupBox11.ResumeLayout(false);
			this.groupBox12.ResumeLayout(false);
			this.groupBox13.ResumeLayout(false);
			this.groupBox14.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills every control from its settings key, one read per control. The reads run in a
		/// fixed order inside one try block, so the first failing line skips every field after it.
		/// For example, a stored "AutoSavePeriod" of 700 exceeds the maximum of 600, so the
		/// NumericUpDown throws and the prefix and euro fields stay empty.
		/// </summary>
		private void frmInvoiceSettings_Load(object sender, System.EventArgs e)
		{
			try
			{
				Settings settings = new Settings();

				// The converted number must lie within numInvoiceOut's 0–100 range, or setting
				// Value throws and the catch below runs.
				numInvoiceOut.Value =  Helpers.ConvertToInt(settings.ReadInvoiceSetting("InvoiceOutPrintNumber"));
				// A checkbox is ticked only when the stored text is exactly "1"; an empty, missing
				// or any other value leaves it unticked.
				chkIsInvItemOneRow.Checked =  settings.ReadInvoiceSetting("InvoiceItemInOneRow") == "1" ? true : false;
				chkIsItemSum.Checked =  settings.ReadInvoiceSetting("InvoiceIsItemSum") == "1" ? true : false;
				chkIsTime.Checked = settings.ReadInvoiceSetting("InvoiceIsTime") == "1" ? true : false;
				chkIsUser.Checked = settings.ReadInvoiceSetting("InvoiceIsUser") == "1" ? true : false;
				chkIsDate.Checked = settings.ReadInvoiceSetting("InvoiceIsDate")  == "1" ? true : false;
				chkIsAutoSave.Checked = settings.ReadInvoiceSetting("AutoSave") == "1" ? true : false;
				txtAutoSavePath.Text = settings.ReadInvoiceSetting("AutoSavePath");
				txtEndRowCash1.Text = settings.ReadInvoiceSetting("EndRowCash1");
				txtEndRow1.Text = settings.ReadInvoiceSetting("EndRow1");
				txtEndRowCheck1.Text = settings.ReadInvoiceSetting("EndRowCheck1");
				txtEndRowInOut.Text = settings.ReadInvoiceSetting("EndRowInOut");
				txtInvoiceFooter1.Text = settings.ReadInvoiceSetting("InvoiceFooter1");
				txtInvoiceFooter2.Text =  settings.ReadInvoiceSetting("InvoiceFooter2");
				txtInvoiceFooter3.Text =  settings.ReadInvoiceSetting("InvoiceFooter3");
				txtInvoiceFooter4.Text =  settings.ReadInvoiceSetting("InvoiceFooter4");
				chkShowCoLogo.Checked = settings.ReadInvoiceSetting("ShowCompanyLogo") == "1" ? true : false;
				txtCompanyLogo.Text = settings.ReadInvoiceSetting("CompanyLogoPath");
				numAutoSavePeriod.Value = Helpers.ConvertToInt(settings.ReadInvoiceSetting("AutoSavePeriod"));
				txtPrefixInvoiceOut.Text = settings.ReadInvoiceSetting("PrefixInvoiceOut");
				chkTotalInEuro.Checked = settings.ReadInvoiceSetting("IsEuroOnInvoice") == "1" ? true : false;
				txtEuroRate.Text = (string)settings.ReadInvoiceSetting("EuroRateValue");
			}
			catch(Exception ex)
			{
				// Clears the dialog result after a failure, then shows the message together with
				// the exception.
				this.DialogResult = System.Windows.Forms.DialogResult.None ;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel a beállítások betöltése során.",ex);
			}
		}

		/// <summary>
		/// Writes each control back under the same key Load reads, so a value survives a save and
		/// reload unchanged. Every key is saved by its own call, so an exception partway through
		/// leaves the earlier keys already written and the later ones unchanged.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				Settings invSettings = new Settings();
				
				// Decimal.ToString on a whole value gives digits only; for example, 120 is saved
				// as "120", which Load converts back through Helpers.ConvertToInt.
				invSettings.SaveInvoiceSetting("InvoiceOutPrintNumber",numInvoiceOut.Value.ToString());
				// Booleans are stored as "1" or "0", matching the "== \"1\"" tests in Load.
				invSettings.SaveInvoiceSetting("InvoiceItemInOneRow",chkIsInvItemOneRow.Checked ? "1" : "0");
				invSettings.SaveInvoiceSetting("InvoiceIsItemSum",chkIsItemSum.Checked ? "1" : "0");
				invSettings.SaveInvoiceSetting("InvoiceIsTime",chkIsTime.Checked ? "1" : "0");
				invSettings.SaveInvoiceSetting("InvoiceIsUser",chkIsUser.Checked ? "1" : "0");
				invSettings.SaveInvoiceSetting("InvoiceIsDate",chkIsDate.Checked ? "1" : "0");
				invSettings.SaveInvoiceSetting("AutoSave",chkIsAutoSave.Checked ? "1" : "0");
				invSettings.SaveInvoiceSetting("AutoSavePath",txtAutoSavePath.Text);
				invSettings.SaveInvoiceSetting("EndRowCash1",txtEndRowCash1.Text);
				invSettings.SaveInvoiceSetting("EndRow1",txtEndRow1.Text);
				invSettings.SaveInvoiceSetting("EndRowCheck1",txtEndRowCheck1.Text);
				invSettings.SaveInvoiceSetting("EndRowInOut",txtEndRowInOut.Text);
				invSettings.SaveInvoiceSetting("InvoiceFooter1",txtInvoiceFooter1.Text);
				invSettings.SaveInvoiceSetting("InvoiceFooter2",txtInvoiceFooter2.Text);
				invSettings.SaveInvoiceSetting("InvoiceFooter3",txtInvoiceFooter3.Text);
				invSettings.SaveInvoiceSetting("InvoiceFooter4",txtInvoiceFooter4.Text);
				invSettings.SaveInvoiceSetting("ShowCompanyLogo",chkShowCoLogo.Checked ? "1" : "0");
				invSettings.SaveInvoiceSetting("CompanyLogoPath",txtCompanyLogo.Text);
				invSettings.SaveInvoiceSetting("AutoSavePeriod",numAutoSavePeriod.Value.ToString());
				invSettings.SaveInvoiceSetting("PrefixInvoiceOut",txtPrefixInvoiceOut.Text);
				invSettings.SaveInvoiceSetting("IsEuroOnInvoice",chkTotalInEuro.Checked ? "1" : "0");
				// The text is saved as it stands, without parsing it as a number; the box itself
				// is set to digits and comma only, with a maximum length of 8.
				invSettings.SaveInvoiceSetting("EuroRateValue",txtEuroRate.Text);
			}
			catch(Exception ex)
			{
				// Clears the dialog result after a failed save, then shows the message together
				// with the exception.
				this.DialogResult = System.Windows.Forms.DialogResult.None ;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel a beállítások mentése során.",ex);
			}
		
		}

		private void btnAutoSavePath_Click(object sender, System.EventArgs e)
		{
			try
			{
				// With no folder chosen yet, browsing starts in the application's base directory;
				// otherwise it starts in the current auto-save folder.
				if (txtAutoSavePath.Text.Length==0)
					folderBrowser.SelectedPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
				else					
					folderBrowser.SelectedPath = txtAutoSavePath.Text;

				// The path box changes only when the user confirms, so cancelling keeps the
				// previous folder.
				if (folderBrowser.ShowDialog()  == System.Windows.Forms.DialogResult.OK)
					txtAutoSavePath.Text = folderBrowser.SelectedPath.ToString();											                            
			}
			catch (Exception ex)
			{
				// Clears the dialog result after a failure in the folder dialog, then shows the
				// message together with the exception.
				this.DialogResult = System.Windows.Forms.DialogResult.None ;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
        
		}

		private void btnCompanyLogo_Click(object sender, System.EventArgs e)
		{
			try
			{
				openFile.Title = "Válassza ki a logo file-t";
				// Two filter entries, so the dialog lists only .jpg or .gif files, one type at a
				// time.
				openFile.Filter = "(Jpg kép file)|*.jpg|(Gif kép file)|*.gif";
				// The initial directory is the folder of the stored logo path; for example,
				// "C:\logo\firm.jpg" gives "C:\logo". An unusable stored path makes
				// GetDirectoryName throw, and the catch below handles it.
				if (txtCompanyLogo.Text.Length ==0)
					openFile.InitialDirectory = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
				else
					openFile.InitialDirectory =  System.IO.Path.GetDirectoryName(txtCompanyLogo.Text);

				// Only a confirmed choice replaces the stored full file path; cancelling keeps the
				// old one.
				if (this.openFile.ShowDialog() == DialogResult.OK)
				{												
					txtCompanyLogo.Text =  this.openFile.FileName.ToString();
				}
			}
			catch (Exception ex)
			{
				// Clears the dialog result after a failure in the file dialog, then shows the
				// message together with the exception.
				this.DialogResult = System.Windows.Forms.DialogResult.None ;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}		
		}

		/// <summary>
		/// Runs a backup at once through Helpers.CreateBackUp. It does not use the auto-save
		/// checkbox, period or folder shown on the form, nor does it need them to be saved first.
		/// </summary>
		private void btnSaveNow_Click(object sender, System.EventArgs e)
		{
			try
			{
				CashFlow.BusinessLogic.Helpers.CreateBackUp();
				// The success message appears only when CreateBackUp returns without throwing; any
				// exception goes to the catch instead.
				MessageBox.Show("Az adatbázist sikeresen kimentettük!","",System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				// Clears the dialog result after a failed backup, then shows the message together
				// with the exception.
				this.DialogResult = System.Windows.Forms.DialogResult.None ;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.",ex);
			}		
		}


	}
}
