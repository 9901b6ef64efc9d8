/*
 * Edits the invoice and storage settings in a modal dialog. On Load, frmInvoiceSettings_Load reads
 * each key through Settings.ReadInvoiceSetting into a spinner, checkbox, radio button or text box.
 * btnSave_Click writes the same keys back through SaveInvoiceSetting: flags as "1"/"0", the
 * product search mode as "CODE"/"NAME", spinner values as decimal strings and text exactly as
 * entered. Two browse buttons fill read-only path boxes from a folder dialog and a file dialog.
 * btnSaveNow starts a database backup that does not depend on the fields. Each handler catches any
 * exception, sets DialogResult back to None and reports the error through
 * ErrorHandler.DisplayError.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CashFlow.BusinessLogic;
using CashFlow.Windows.Controls;

namespace CashFlow
{
	/// <summary>
	/// Summary description for frmSettingsInvStore.
	/// </summary>
	public class frmSettingsInvStore : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panel1;
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// btnCancel has DialogResult.Cancel and no Click handler, so closing with it writes
		/// nothing back to the settings.
		/// </summary>
		private PinkieControls.ButtonXP btnCancel;
		/// <summary>
		/// This button has DialogResult.OK and is wired to btnSave_Click, the only place where the
		/// form's values are written.
		/// </summary>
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
		/// <summary>
		/// This box is read-only in the designer. Its text comes from the stored AutoSavePath or
		/// from the folder dialog in btnAutoSavePath_Click.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtAutoSavePath;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.NumericUpDown numStockInOut;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.NumericUpDown numInvoiceOut;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.CheckBox chkIsItemSum;
		private System.Windows.Forms.CheckBox chkIsTime;
		private CashFlow.Windows.Controls.McTextBox txtEndRowInOut;
		private CashFlow.Windows.Controls.McTextBox txtEndRowCheck1;
		private CashFlow.Windows.Controls.McTextBox txtEndRow1;
		private CashFlow.Windows.Controls.McTextBox txtEndRowCash1;
		private System.Windows.Forms.Button btnAutoSavePath;
		/// <summary>
		/// One dialog instance is reused on every click. btnAutoSavePath_Click sets SelectedPath
		/// before each ShowDialog, so a stale selection never carries over.
		/// </summary>
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Button btnCompanyLogo;
		/// <summary>
		/// This box is read-only and holds a full file path. btnCompanyLogo_Click passes it to
		/// Path.GetDirectoryName to choose the folder the file dialog opens in.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtCompanyLogo;
		private System.Windows.Forms.CheckBox chkShowCoLogo;
		/// <summary>
		/// The designer sets no Title or Filter here. btnCompanyLogo_Click assigns both on every
		/// click.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openFile;
		private PinkieControls.ButtonXP btnSaveNow;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numCarry;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// The designer sets the range to 0..600 with a default of 120. The other spinners keep the
		/// 0..100 range.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numAutoSavePeriod;
		private System.Windows.Forms.Label label7;
		private CashFlow.Windows.Controls.McTextBox txtPrefixInvoiceOut;
		private System.Windows.Forms.Label label9;
		private CashFlow.Windows.Controls.McTextBox txtPrefixCarryOut;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.GroupBox groupBox10;
		/// <summary>
		/// This radio is checked in the designer, so a new form searches by code until the loaded
		/// ProductDefaultSearch value replaces that.
		/// </summary>
		private System.Windows.Forms.RadioButton radProductCode;
		private System.Windows.Forms.RadioButton radProductName;
		private System.Windows.Forms.CheckBox chkTotalInEuro;
		private System.Windows.Forms.Label lblSetCurrency;
		private System.Windows.Forms.Label label23;
		/// <summary>
		/// This box accepts only digits and a comma, up to 8 characters. The rate is kept as text
		/// and is never parsed in this file.
		/// </summary>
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
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numOrder;
		private System.Windows.Forms.CheckBox chkIsUser;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.NumericUpDown numCPOut;
		private System.Windows.Forms.NumericUpDown numCPIn;
		private System.Windows.Forms.GroupBox groupBox17;
		private System.Windows.Forms.Label label13;
		/// <summary>
		/// The opening cash balance, right-aligned, up to 12 characters, with signed-integer
		/// validation set on the control.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtNyito;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.NumericUpDown numActions;
		/// <summary>
		/// Despite its name, this field is the TabControl. Its pages are added in the order
		/// tabPage1, tabPage4, tabPage2, tabPage3, which sets the order of the tabs on screen.
		/// </summary>
		private System.Windows.Forms.TabControl tabPage;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.NumericUpDown numTrSugg;
		private System.Windows.Forms.NumericUpDown numTrAllow;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.Label label37;
		private CashFlow.Windows.Controls.McTextBox txtPrefixTrSugg;
		private CashFlow.Windows.Controls.McTextBox txtPrefixTrAllow;
		private System.Windows.Forms.GroupBox groupBox28;
		private System.Windows.Forms.GroupBox groupBox29;
		private CashFlow.Windows.Controls.McTextBox txtTrSuggFooter;
		private CashFlow.Windows.Controls.McTextBox txtTrAllowFooter;
		private System.Windows.Forms.CheckBox chkIsCommTextVisible;
		private System.Windows.Forms.CheckBox chkIsVATTextVisible;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The constructor only builds the controls. Stored values arrive later, when the Load
		/// event runs frmInvoiceSettings_Load.
		/// </summary>
		public frmSettingsInvStore()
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
			// Disposing is false when called from a finalizer, and then components must not be
			// touched.
			if( disposing )
			{
				// InitializeComponent never assigns components, so this check is what prevents a
				// call on null.
				if(components != null)
				{
					components.Dispose();
				}
			}
			// This runs whether or not disposing is true. The base Form disposes the controls in
			// its Controls collection.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSettingsInvStore));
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
			this.chkIsVATTextVisible = new System.Windows.Forms.CheckBox();
			this.chkIsCommTextVisible = new System.Windows.Forms.CheckBox();
			this.txtPrefixTrAllow = new CashFlow.Windows.Controls.McTextBox();
			this.label37 = new System.Windows.Forms.Label();
			this.txtPrefixTrSugg = new CashFlow.Windows.Controls.McTextBox();
			this.label36 = new System.Windows.Forms.Label();
			this.numTrAllow = new System.Windows.Forms.NumericUpDown();
			this.label35 = new System.Windows.Forms.Label();
			this.numTrSugg = new System.Windows.Forms.NumericUpDown();
			this.label34 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.numActions = new System.Windows.Forms.NumericUpDown();
			this.label14 = new System.Windows.Forms.Label();
			this.numCPIn = new System.Windows.Forms.NumericUpDown();
			this.numCPOut = new System.Windows.Forms.NumericUpDown();
			this.label11 = new System.Windows.Forms.Label();
			this.chkIsUser = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.numOrder = new System.Windows.Forms.NumericUpDown();
			this.chkIsInvItemOneRow = new System.Windows.Forms.CheckBox();
			this.txtEuroRate = new CashFlow.Windows.Controls.McTextBox();
			this.lblSetCurrency = new System.Windows.Forms.Label();
			this.label23 = new System.Windows.Forms.Label();
			this.chkTotalInEuro = new System.Windows.Forms.CheckBox();
			this.txtPrefixCarryOut = new CashFlow.Windows.Controls.McTextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtPrefixInvoiceOut = new CashFlow.Windows.Controls.McTextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.numCarry = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.chkIsTime = new System.Windows.Forms.CheckBox();
			this.chkIsItemSum = new System.Windows.Forms.CheckBox();
			this.label30 = new System.Windows.Forms.Label();
			this.numInvoiceOut = new System.Windows.Forms.NumericUpDown();
			this.numStockInOut = new System.Windows.Forms.NumericUpDown();
			this.chkIsDate = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.groupBox17 = new System.Windows.Forms.GroupBox();
			this.txtNyito = new CashFlow.Windows.Controls.McTextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.radProductName = new System.Windows.Forms.RadioButton();
			this.radProductCode = new System.Windows.Forms.RadioButton();
			this.groupBox28 = new System.Windows.Forms.GroupBox();
			this.txtTrSuggFooter = new CashFlow.Windows.Controls.McTextBox();
			this.groupBox29 = new System.Windows.Forms.GroupBox();
			this.txtTrAllowFooter = new CashFlow.Windows.Controls.McTextBox();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.txtEndRowInOut = new CashFlow.Windows.Controls.McTextBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.txtEndRowCheck1 = new CashFlow.Windows.Controls.McTextBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.txtEndRow1 = new CashFlow.Windows.Controls.McTextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.txtEndRowCash1 = new CashFlow.Windows.Controls.McTextBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.groupBox11 = new System.Windows.Forms.GroupBox();
			this.txtInvoiceFooter4 = new CashFlow.Windows.Controls.McTextBox();
			this.groupBox12 = new System.Windows.Forms.GroupBox();
			this.txtInvoiceFooter3 = new CashFlow.Windows.Controls.McTextBox();
			this.groupBox13 = new System.Windows.Forms.GroupBox();
			this.txtInvoiceFooter2 = new CashFlow.Windows.Controls.McTextBox();
			this.groupBox14 = new System.Windows.Forms.GroupBox();
			this.txtInvoiceFooter1 = new CashFlow.Windows.Controls.McTextBox();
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
			((System.ComponentModel.ISupportInitialize)(this.numTrAllow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numTrSugg)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numActions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCPIn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCPOut)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numOrder)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numCarry)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numInvoiceOut)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numStockInOut)).BeginInit();
			this.tabPage4.SuspendLayout();
			this.groupBox17.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.groupBox28.SuspendLayout();
			this.groupBox29.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.groupBox11.SuspendLayout();
			this.groupBox12.SuspendLayout();
			this.groupBox13.SuspendLayout();
			this.groupBox14.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.tabPage);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 48);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(554, 576);
			this.panel1.TabIndex = 1;
			// 
			// tabPage
			// 
			this.tabPage.Controls.Add(this.tabPage1);
			this.tabPage.Controls.Add(this.tabPage4);
			this.tabPage.Controls.Add(this.tabPage2);
			this.tabPage.Controls.Add(this.tabPage3);
			this.tabPage.HotTrack = true;
			this.tabPage.Location = new System.Drawing.Point(8, 7);
			this.tabPage.Name = "tabPage";
			this.tabPage.SelectedIndex = 0;
			this.tabPage.Size = new System.Drawing.Size(536, 521);
			this.tabPage.TabIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.groupBox8);
			this.tabPage1.Controls.Add(this.groupBox9);
			this.tabPage1.Controls.Add(this.groupBox2);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(528, 495);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Számlázási beállítások";
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.chkShowCoLogo);
			this.groupBox8.Controls.Add(this.btnCompanyLogo);
			this.groupBox8.Controls.Add(this.txtCompanyLogo);
			this.groupBox8.Location = new System.Drawing.Point(16, 432);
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
			this.btnCompanyLogo.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			this.txtCompanyLogo.Validation = CashFlow.Windows.Controls.ValidationType.None;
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
			this.groupBox9.Location = new System.Drawing.Point(16, 344);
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
			this.btnAutoSavePath.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			this.txtAutoSavePath.Validation = CashFlow.Windows.Controls.ValidationType.None;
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
			this.groupBox2.Controls.Add(this.chkIsVATTextVisible);
			this.groupBox2.Controls.Add(this.chkIsCommTextVisible);
			this.groupBox2.Controls.Add(this.txtPrefixTrAllow);
			this.groupBox2.Controls.Add(this.label37);
			this.groupBox2.Controls.Add(this.txtPrefixTrSugg);
			this.groupBox2.Controls.Add(this.label36);
			this.groupBox2.Controls.Add(this.numTrAllow);
			this.groupBox2.Controls.Add(this.label35);
			this.groupBox2.Controls.Add(this.numTrSugg);
			this.groupBox2.Controls.Add(this.label34);
			this.groupBox2.Controls.Add(this.label16);
			this.groupBox2.Controls.Add(this.numActions);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Controls.Add(this.numCPIn);
			this.groupBox2.Controls.Add(this.numCPOut);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.chkIsUser);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.numOrder);
			this.groupBox2.Controls.Add(this.chkIsInvItemOneRow);
			this.groupBox2.Controls.Add(this.txtEuroRate);
			this.groupBox2.Controls.Add(this.lblSetCurrency);
			this.groupBox2.Controls.Add(this.label23);
			this.groupBox2.Controls.Add(this.chkTotalInEuro);
			this.groupBox2.Controls.Add(this.txtPrefixCarryOut);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.txtPrefixInvoiceOut);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.numCarry);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.chkIsTime);
			this.groupBox2.Controls.Add(this.chkIsItemSum);
			this.groupBox2.Controls.Add(this.label30);
			this.groupBox2.Controls.Add(this.numInvoiceOut);
			this.groupBox2.Controls.Add(this.numStockInOut);
			this.groupBox2.Controls.Add(this.chkIsDate);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Location = new System.Drawing.Point(16, 8);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(496, 336);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Megjelenés";
			// 
			// chkIsVATTextVisible
			// 
			this.chkIsVATTextVisible.Location = new System.Drawing.Point(8, 312);
			this.chkIsVATTextVisible.Name = "chkIsVATTextVisible";
			this.chkIsVATTextVisible.Size = new System.Drawing.Size(248, 16);
			this.chkIsVATTextVisible.TabIndex = 25;
			this.chkIsVATTextVisible.Text = "Valutás számlán ÁFA fizetés megjegyzés?";
			// 
			// chkIsCommTextVisible
			// 
			this.chkIsCommTextVisible.Location = new System.Drawing.Point(8, 288);
			this.chkIsCommTextVisible.Name = "chkIsCommTextVisible";
			this.chkIsCommTextVisible.Size = new System.Drawing.Size(264, 16);
			this.chkIsCommTextVisible.TabIndex = 24;
			this.chkIsCommTextVisible.Text = "Valutás számlán értékesítés típus megjegyzés?";
			// 
			// txtPrefixTrAllow
			// 
			this.txtPrefixTrAllow.AllowNull = true;
			this.txtPrefixTrAllow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPrefixTrAllow.InvalidCharSet = "";
			this.txtPrefixTrAllow.Location = new System.Drawing.Point(384, 124);
			this.txtPrefixTrAllow.MaxLength = 4;
			this.txtPrefixTrAllow.Name = "txtPrefixTrAllow";
			this.txtPrefixTrAllow.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtPrefixTrAllow.Size = new System.Drawing.Size(56, 20);
			this.txtPrefixTrAllow.TabIndex = 14;
			this.txtPrefixTrAllow.Text = "";
			this.txtPrefixTrAllow.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtPrefixTrAllow.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtPrefixTrAllow.ValidationMask = "";
			this.txtPrefixTrAllow.ValidCharSet = "";
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(256, 124);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(112, 16);
			this.label37.TabIndex = 0;
			this.label37.Text = "Ut. engedély előtag:";
			// 
			// txtPrefixTrSugg
			// 
			this.txtPrefixTrSugg.AllowNull = true;
			this.txtPrefixTrSugg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPrefixTrSugg.InvalidCharSet = "";
			this.txtPrefixTrSugg.Location = new System.Drawing.Point(384, 102);
			this.txtPrefixTrSugg.MaxLength = 4;
			this.txtPrefixTrSugg.Name = "txtPrefixTrSugg";
			this.txtPrefixTrSugg.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtPrefixTrSugg.Size = new System.Drawing.Size(56, 20);
			this.txtPrefixTrSugg.TabIndex = 12;
			this.txtPrefixTrSugg.Text = "";
			this.txtPrefixTrSugg.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtPrefixTrSugg.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtPrefixTrSugg.ValidationMask = "";
			this.txtPrefixTrSugg.ValidCharSet = "";
			// 
			// label36
			// 
			this.label36.Location = new System.Drawing.Point(256, 102);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(112, 16);
			this.label36.TabIndex = 0;
			this.label36.Text = "Ut. javaslat előtag:";
			// 
			// numTrAllow
			// 
			this.numTrAllow.Location = new System.Drawing.Point(176, 142);
			this.numTrAllow.Name = "numTrAllow";
			this.numTrAllow.Size = new System.Drawing.Size(40, 20);
			this.numTrAllow.TabIndex = 13;
			// 
			// label35
			// 
			this.label35.Location = new System.Drawing.Point(8, 142);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(168, 16);
			this.label35.TabIndex = 0;
			this.label35.Text = "Utalási engedély példányszám :";
			// 
			// numTrSugg
			// 
			this.numTrSugg.Location = new System.Drawing.Point(176, 122);
			this.numTrSugg.Name = "numTrSugg";
			this.numTrSugg.Size = new System.Drawing.Size(40, 20);
			this.numTrSugg.TabIndex = 11;
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(8, 122);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(160, 16);
			this.label34.TabIndex = 0;
			this.label34.Text = "Utalási javaslat példányszám :";
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(256, 38);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(120, 16);
			this.label16.TabIndex = 23;
			this.label16.Text = "Pénztári bevételi biz. :";
			// 
			// numActions
			// 
			this.numActions.Location = new System.Drawing.Point(176, 102);
			this.numActions.Name = "numActions";
			this.numActions.Size = new System.Drawing.Size(40, 20);
			this.numActions.TabIndex = 9;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(8, 102);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(160, 16);
			this.label14.TabIndex = 0;
			this.label14.Text = "Akciós megáll. példányszám :";
			// 
			// numCPIn
			// 
			this.numCPIn.Location = new System.Drawing.Point(384, 36);
			this.numCPIn.Name = "numCPIn";
			this.numCPIn.Size = new System.Drawing.Size(40, 20);
			this.numCPIn.TabIndex = 6;
			// 
			// numCPOut
			// 
			this.numCPOut.Location = new System.Drawing.Point(384, 14);
			this.numCPOut.Name = "numCPOut";
			this.numCPOut.Size = new System.Drawing.Size(40, 20);
			this.numCPOut.TabIndex = 4;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(256, 16);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(120, 16);
			this.label11.TabIndex = 17;
			this.label11.Text = "Pénztári kiadási biz. :";
			// 
			// chkIsUser
			// 
			this.chkIsUser.Location = new System.Drawing.Point(272, 216);
			this.chkIsUser.Name = "chkIsUser";
			this.chkIsUser.Size = new System.Drawing.Size(220, 16);
			this.chkIsUser.TabIndex = 18;
			this.chkIsUser.Text = "A számla alján a készítő megjelenjen ?";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 60);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(144, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Rendelés példányszám :";
			// 
			// numOrder
			// 
			this.numOrder.Location = new System.Drawing.Point(176, 58);
			this.numOrder.Name = "numOrder";
			this.numOrder.Size = new System.Drawing.Size(40, 20);
			this.numOrder.TabIndex = 5;
			// 
			// chkIsInvItemOneRow
			// 
			this.chkIsInvItemOneRow.Location = new System.Drawing.Point(8, 168);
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
			this.txtEuroRate.Location = new System.Drawing.Point(312, 262);
			this.txtEuroRate.MaxLength = 8;
			this.txtEuroRate.Name = "txtEuroRate";
			this.txtEuroRate.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtEuroRate.Size = new System.Drawing.Size(56, 20);
			this.txtEuroRate.TabIndex = 23;
			this.txtEuroRate.Text = "";
			this.txtEuroRate.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtEuroRate.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtEuroRate.ValidationMask = "";
			this.txtEuroRate.ValidCharSet = ",0123456789";
			// 
			// lblSetCurrency
			// 
			this.lblSetCurrency.Location = new System.Drawing.Point(376, 264);
			this.lblSetCurrency.Name = "lblSetCurrency";
			this.lblSetCurrency.Size = new System.Drawing.Size(32, 16);
			this.lblSetCurrency.TabIndex = 0;
			this.lblSetCurrency.Text = "forint";
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(264, 264);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(48, 16);
			this.label23.TabIndex = 0;
			this.label23.Text = "1 euró = ";
			// 
			// chkTotalInEuro
			// 
			this.chkTotalInEuro.Location = new System.Drawing.Point(8, 264);
			this.chkTotalInEuro.Name = "chkTotalInEuro";
			this.chkTotalInEuro.Size = new System.Drawing.Size(248, 16);
			this.chkTotalInEuro.TabIndex = 22;
			this.chkTotalInEuro.Text = "A buttó végösszeg szerepeljen EURÓ-ban is";
			// 
			// txtPrefixCarryOut
			// 
			this.txtPrefixCarryOut.AllowNull = true;
			this.txtPrefixCarryOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPrefixCarryOut.InvalidCharSet = "";
			this.txtPrefixCarryOut.Location = new System.Drawing.Point(384, 80);
			this.txtPrefixCarryOut.MaxLength = 4;
			this.txtPrefixCarryOut.Name = "txtPrefixCarryOut";
			this.txtPrefixCarryOut.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtPrefixCarryOut.Size = new System.Drawing.Size(56, 20);
			this.txtPrefixCarryOut.TabIndex = 10;
			this.txtPrefixCarryOut.Text = "";
			this.txtPrefixCarryOut.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtPrefixCarryOut.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtPrefixCarryOut.ValidationMask = "";
			this.txtPrefixCarryOut.ValidCharSet = "";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(256, 80);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 16);
			this.label9.TabIndex = 0;
			this.label9.Text = "Szállító előtag:";
			// 
			// txtPrefixInvoiceOut
			// 
			this.txtPrefixInvoiceOut.AllowNull = true;
			this.txtPrefixInvoiceOut.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPrefixInvoiceOut.InvalidCharSet = "";
			this.txtPrefixInvoiceOut.Location = new System.Drawing.Point(384, 58);
			this.txtPrefixInvoiceOut.MaxLength = 4;
			this.txtPrefixInvoiceOut.Name = "txtPrefixInvoiceOut";
			this.txtPrefixInvoiceOut.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtPrefixInvoiceOut.Size = new System.Drawing.Size(56, 20);
			this.txtPrefixInvoiceOut.TabIndex = 8;
			this.txtPrefixInvoiceOut.Text = "";
			this.txtPrefixInvoiceOut.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtPrefixInvoiceOut.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtPrefixInvoiceOut.ValidationMask = "";
			this.txtPrefixInvoiceOut.ValidCharSet = "";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(256, 60);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "Számla előtag:";
			// 
			// numCarry
			// 
			this.numCarry.Location = new System.Drawing.Point(176, 36);
			this.numCarry.Name = "numCarry";
			this.numCarry.Size = new System.Drawing.Size(40, 20);
			this.numCarry.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 38);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(144, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "Szállító példányszám :";
			// 
			// chkIsTime
			// 
			this.chkIsTime.Location = new System.Drawing.Point(8, 216);
			this.chkIsTime.Name = "chkIsTime";
			this.chkIsTime.Size = new System.Drawing.Size(248, 16);
			this.chkIsTime.TabIndex = 17;
			this.chkIsTime.Text = "A számla alján az óra/perc megjelenjen ?";
			// 
			// chkIsItemSum
			// 
			this.chkIsItemSum.Location = new System.Drawing.Point(8, 192);
			this.chkIsItemSum.Name = "chkIsItemSum";
			this.chkIsItemSum.Size = new System.Drawing.Size(448, 16);
			this.chkIsItemSum.TabIndex = 16;
			this.chkIsItemSum.Text = "A számlán szereplő tételek mennyiségi összesítő sora megjelenjen ?";
			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(8, 82);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(144, 16);
			this.label30.TabIndex = 0;
			this.label30.Text = "Raktár be/ki példányszám :";
			// 
			// numInvoiceOut
			// 
			this.numInvoiceOut.Location = new System.Drawing.Point(176, 14);
			this.numInvoiceOut.Name = "numInvoiceOut";
			this.numInvoiceOut.Size = new System.Drawing.Size(40, 20);
			this.numInvoiceOut.TabIndex = 1;
			// 
			// numStockInOut
			// 
			this.numStockInOut.Location = new System.Drawing.Point(176, 80);
			this.numStockInOut.Name = "numStockInOut";
			this.numStockInOut.Size = new System.Drawing.Size(40, 20);
			this.numStockInOut.TabIndex = 7;
			// 
			// chkIsDate
			// 
			this.chkIsDate.Location = new System.Drawing.Point(8, 240);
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
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.groupBox17);
			this.tabPage4.Controls.Add(this.groupBox10);
			this.tabPage4.Controls.Add(this.groupBox28);
			this.tabPage4.Controls.Add(this.groupBox29);
			this.tabPage4.Location = new System.Drawing.Point(4, 22);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(528, 495);
			this.tabPage4.TabIndex = 2;
			this.tabPage4.Text = "Egyéb";
			// 
			// groupBox17
			// 
			this.groupBox17.Controls.Add(this.txtNyito);
			this.groupBox17.Controls.Add(this.label13);
			this.groupBox17.Location = new System.Drawing.Point(8, 287);
			this.groupBox17.Name = "groupBox17";
			this.groupBox17.Size = new System.Drawing.Size(504, 48);
			this.groupBox17.TabIndex = 4;
			this.groupBox17.TabStop = false;
			this.groupBox17.Text = "Pénztár nyitó egyenleg";
			// 
			// txtNyito
			// 
			this.txtNyito.AllowNull = true;
			this.txtNyito.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtNyito.InvalidCharSet = "";
			this.txtNyito.Location = new System.Drawing.Point(104, 20);
			this.txtNyito.MaxLength = 12;
			this.txtNyito.Name = "txtNyito";
			this.txtNyito.NullErrorMessage = "Kötelezoen kitöltendo mezo!";
			this.txtNyito.Size = new System.Drawing.Size(144, 20);
			this.txtNyito.TabIndex = 1;
			this.txtNyito.Text = "";
			this.txtNyito.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtNyito.Validation = CashFlow.Windows.Controls.ValidationType.SignedInteger;
			this.txtNyito.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtNyito.ValidationMask = "";
			this.txtNyito.ValidCharSet = ",-0123456789";
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(16, 20);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(88, 16);
			this.label13.TabIndex = 0;
			this.label13.Text = "Nyító egyenleg:";
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.radProductName);
			this.groupBox10.Controls.Add(this.radProductCode);
			this.groupBox10.Location = new System.Drawing.Point(8, 8);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(504, 72);
			this.groupBox10.TabIndex = 1;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Terméktörzsben való keresés";
			// 
			// radProductName
			// 
			this.radProductName.Location = new System.Drawing.Point(16, 40);
			this.radProductName.Name = "radProductName";
			this.radProductName.Size = new System.Drawing.Size(152, 24);
			this.radProductName.TabIndex = 1;
			this.radProductName.Text = "Terméknév szerint";
			// 
			// radProductCode
			// 
			this.radProductCode.Checked = true;
			this.radProductCode.Location = new System.Drawing.Point(16, 16);
			this.radProductCode.Name = "radProductCode";
			this.radProductCode.Size = new System.Drawing.Size(152, 24);
			this.radProductCode.TabIndex = 0;
			this.radProductCode.TabStop = true;
			this.radProductCode.Text = "Termékkód szerint";
			// 
			// groupBox28
			// 
			this.groupBox28.Controls.Add(this.txtTrSuggFooter);
			this.groupBox28.Location = new System.Drawing.Point(8, 85);
			this.groupBox28.Name = "groupBox28";
			this.groupBox28.Size = new System.Drawing.Size(504, 96);
			this.groupBox28.TabIndex = 2;
			this.groupBox28.TabStop = false;
			this.groupBox28.Text = "Utalási javaslat záradék";
			// 
			// txtTrSuggFooter
			// 
			this.txtTrSuggFooter.AllowNull = true;
			this.txtTrSuggFooter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTrSuggFooter.InvalidCharSet = "";
			this.txtTrSuggFooter.Location = new System.Drawing.Point(16, 16);
			this.txtTrSuggFooter.MaxLength = 5000;
			this.txtTrSuggFooter.Multiline = true;
			this.txtTrSuggFooter.Name = "txtTrSuggFooter";
			this.txtTrSuggFooter.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtTrSuggFooter.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtTrSuggFooter.Size = new System.Drawing.Size(464, 70);
			this.txtTrSuggFooter.TabIndex = 0;
			this.txtTrSuggFooter.Text = "";
			this.txtTrSuggFooter.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtTrSuggFooter.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtTrSuggFooter.ValidationMask = "";
			this.txtTrSuggFooter.ValidCharSet = "";
			// 
			// groupBox29
			// 
			this.groupBox29.Controls.Add(this.txtTrAllowFooter);
			this.groupBox29.Location = new System.Drawing.Point(8, 186);
			this.groupBox29.Name = "groupBox29";
			this.groupBox29.Size = new System.Drawing.Size(504, 96);
			this.groupBox29.TabIndex = 3;
			this.groupBox29.TabStop = false;
			this.groupBox29.Text = "Utalási engedély záradék";
			// 
			// txtTrAllowFooter
			// 
			this.txtTrAllowFooter.AllowNull = true;
			this.txtTrAllowFooter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTrAllowFooter.InvalidCharSet = "";
			this.txtTrAllowFooter.Location = new System.Drawing.Point(16, 16);
			this.txtTrAllowFooter.MaxLength = 5000;
			this.txtTrAllowFooter.Multiline = true;
			this.txtTrAllowFooter.Name = "txtTrAllowFooter";
			this.txtTrAllowFooter.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtTrAllowFooter.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtTrAllowFooter.Size = new System.Drawing.Size(464, 70);
			this.txtTrAllowFooter.TabIndex = 0;
			this.txtTrAllowFooter.Text = "";
			this.txtTrAllowFooter.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtTrAllowFooter.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtTrAllowFooter.ValidationMask = "";
			this.txtTrAllowFooter.ValidCharSet = "";
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.groupBox7);
			this.tabPage2.Controls.Add(this.groupBox5);
			this.tabPage2.Controls.Add(this.groupBox4);
			this.tabPage2.Controls.Add(this.groupBox3);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(528, 495);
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
			this.txtEndRowInOut.Validation = CashFlow.Windows.Controls.ValidationType.None;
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
			this.txtEndRowCheck1.Validation = CashFlow.Windows.Controls.ValidationType.None;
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
			this.txtEndRow1.Validation = CashFlow.Windows.Controls.ValidationType.None;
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
			this.txtEndRowCash1.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtEndRowCash1.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtEndRowCash1.ValidationMask = "";
			this.txtEndRowCash1.ValidCharSet = "";
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.groupBox11);
			this.tabPage3.Controls.Add(this.groupBox12);
			this.tabPage3.Controls.Add(this.groupBox13);
			this.tabPage3.Controls.Add(this.groupBox14);
			this.tabPage3.Location = new System.Drawing.Point(4, 22);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(528, 495);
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
			this.txtInvoiceFooter4.Validation = CashFlow.Windows.Controls.ValidationType.None;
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
			this.txtInvoiceFooter3.Validation = CashFlow.Windows.Controls.ValidationType.None;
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
			this.txtInvoiceFooter2.Validation = CashFlow.Windows.Controls.ValidationType.None;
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
			this.txtInvoiceFooter1.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtInvoiceFooter1.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtInvoiceFooter1.ValidationMask = "";
			this.txtInvoiceFooter1.ValidCharSet = "";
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
			this.mcTextBox14.Validation = CashFlow.Windows.Controls.ValidationType.None;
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
			this.mcTextBox11.Validation = CashFlow.Windows.Controls.ValidationType.None;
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
			this.mcTextBox12.Validation = CashFlow.Windows.Controls.ValidationType.None;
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
			this.mcTextBox3.Validation = CashFlow.Windows.Controls.ValidationType.None;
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
			this.mcTextBox2.Validation = CashFlow.Windows.Controls.ValidationType.None;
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
			this.mcTextBox4.Validation = CashFlow.Windows.Controls.ValidationType.None;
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
			this.infoBarLite1.BackStyle = CashFlow.Windows.Controls.BackStyle.Solid;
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
			this.infoBarLite1.Text1 = "Beállítások karbantartása";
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
			this.groupBox1.Location = new System.Drawing.Point(0, 580);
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
			this.panel2.Location = new System.Drawing.Point(0, 584);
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
			// frmSettingsInvStore
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(554, 624);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.infoBarLite1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSettingsInvStore";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Beállítások";
			this.Load += new System.EventHandler(this.frmInvoiceSettings_Load);
			this.panel1.ResumeLayout(false);
			this.tabPage.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numAutoSavePeriod)).EndInit();
			this.groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numTrAllow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numTrSugg)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numActions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numCPIn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numCPOut)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numOrder)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numCarry)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numInvoiceOut)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numStockInOut)).EndInit();
			this.tabPage4.ResumeLayout(false);
			this.groupBox17.ResumeLayout(false);
			this.groupBox10.ResumeLayout(false);
			this.groupBox28.ResumeLayout(false);
			this.groupBox29.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.groupBox11.ResumeLayout(false);
			this.groupBox12.ResumeLayout(false);
			this.groupBox13.ResumeLayout(false);
			this.groupBox14.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// All fields are filled from stored settings in one pass. The first failing read or
		/// conversion ends the pass and leaves the rest at their designer defaults.
		/// </summary>
		private void frmInvoiceSettings_Load(object sender, System.EventArgs e)
		{
			try
			{
				// A single Settings instance serves every read in this handler.
				Settings setting = new Settings();
				// NumericUpDown.Value throws if the stored number is outside Minimum..Maximum.
				// These spinners keep the default range of 0 to 100, and numAutoSavePeriod allows
				// 0 to 600. A stored 150 copies therefore jumps to the catch, and every field
				// after it keeps its designer default.
				this.numInvoiceOut.Value = Helpers.ConvertToInt(setting.ReadInvoiceSetting("InvoiceOutPrintNumber"));
				// The stock in/out spinner reads the key InOutPrintNumber, so the key name does
				// not follow the control name.
				this.numStockInOut.Value = Helpers.ConvertToInt(setting.ReadInvoiceSetting("InOutPrintNumber"));
				this.numCarry.Value = Helpers.ConvertToInt(setting.ReadInvoiceSetting("CarryOutPrintNumber"));
				this.numOrder.Value = Helpers.ConvertToInt(setting.ReadInvoiceSetting("OrderPrintNumber"));
				// The two cash-point spinners use the shorter PrintNo suffix rather than
				// PrintNumber. The save handler must use the same spelling.
				this.numCPOut.Value = Helpers.ConvertToInt(setting.ReadInvoiceSetting("CashPointOutPrintNo"));
				this.numCPIn.Value = Helpers.ConvertToInt(setting.ReadInvoiceSetting("CashPointInPrintNo"));
				this.numActions.Value = Helpers.ConvertToInt(setting.ReadInvoiceSetting("ActionsPrintNo"));
				// numTrSugg uses TransferPrintNo, while its prefix box uses TransferSuggPrefix.
				// The count key and the prefix key are not named alike.
				this.numTrSugg.Value = Helpers.ConvertToInt(setting.ReadInvoiceSetting("TransferPrintNo"));
				this.numTrAllow.Value = Helpers.ConvertToInt(setting.ReadInvoiceSetting("TransferAllowPrintNo"));

				// Flags are stored as "1" or "0". Anything other than "1", including an empty or
				// missing value, loads as unchecked.
				this.chkIsInvItemOneRow.Checked = (setting.ReadInvoiceSetting("InvoiceItemInOneRow") == "1"? true: false);
				this.chkIsItemSum.Checked = (setting.ReadInvoiceSetting("InvoiceIsItemSum") == "1"? true: false);
				this.chkIsTime.Checked = (setting.ReadInvoiceSetting("InvoiceIsTime") == "1"? true: false);
				this.chkIsUser.Checked = (setting.ReadInvoiceSetting("InvoiceIsUser") == "1"? true: false);
				// This caption is worded as a negative, unlike the other checkboxes. The stored
				// "1" still only mirrors Checked.
				this.chkIsDate.Checked = (setting.ReadInvoiceSetting("InvoiceIsDate") == "1"? true: false);
				// The auto-save flag is kept among the invoice settings, through the same
				// ReadInvoiceSetting call as the invoice flags.
				this.chkIsAutoSave.Checked = (setting.ReadInvoiceSetting("AutoSave") == "1"? true: false);

				this.txtAutoSavePath.Text = setting.ReadInvoiceSetting("AutoSavePath");
				// The four closing-row keys match, in order, the Készpénz, Átutalás, Csekk and
				// Bevétel/Kiadás group boxes on the Számla zárósorok tab.
				this.txtEndRowCash1.Text = setting.ReadInvoiceSetting("EndRowCash1");
				this.txtEndRow1.Text = setting.ReadInvoiceSetting("EndRow1");
				this.txtEndRowCheck1.Text = setting.ReadInvoiceSetting("EndRowCheck1");
				this.txtEndRowInOut.Text = setting.ReadInvoiceSetting("EndRowInOut");
				// The footer numbers match the group boxes from top to bottom on the Számla
				// záradék tab. Footer 4 caps typing at 240 characters, and footers 1 to 3 cap it
				// at 650.
				this.txtInvoiceFooter1.Text = setting.ReadInvoiceSetting("InvoiceFooter1");
				this.txtInvoiceFooter2.Text = setting.ReadInvoiceSetting("InvoiceFooter2");
				this.txtInvoiceFooter3.Text = setting.ReadInvoiceSetting("InvoiceFooter3");
				this.txtInvoiceFooter4.Text = setting.ReadInvoiceSetting("InvoiceFooter4");

				// The logo flag and the logo path are independent. The flag can be "1" with an
				// empty path, and no check links them here.
				this.chkShowCoLogo.Checked = (setting.ReadInvoiceSetting("ShowCompanyLogo") == "1"? true: false);
				// The stored path is not checked for existence here. A path to a missing file
				// still shows in the box.
				this.txtCompanyLogo.Text = setting.ReadInvoiceSetting("CompanyLogoPath");
				// This must load within 0..600, the range set in the designer. The designer
				// default of 120 shows only if loading stops before this line.
				this.numAutoSavePeriod.Value = Helpers.ConvertToInt(setting.ReadInvoiceSetting("AutoSavePeriod"));
				// The prefix boxes cap input at 4 characters. A longer stored value still loads in
				// full, because MaxLength limits typing, not assigned Text.
				this.txtPrefixCarryOut.Text = setting.ReadInvoiceSetting("PrefixCarryOut");
				this.txtPrefixInvoiceOut.Text =  setting.ReadInvoiceSetting("PrefixInvoiceOut");
				this.txtPrefixTrSugg.Text = setting.ReadInvoiceSetting("TransferSuggPrefix");
				this.txtPrefixTrAllow.Text =  setting.ReadInvoiceSetting("TransferAllowPrefix");
				// Only the exact values "CODE" and "NAME" check a radio. Any other stored value
				// unchecks both, overriding the designer default on radProductCode. A save then
				// writes "NAME", because radProductCode is not checked.
				this.radProductCode.Checked = (setting.ReadInvoiceSetting("ProductDefaultSearch") == "CODE"? true: false);
				// The same key is read a second time, and each radio compares against its own
				// constant on its own.
				this.radProductName.Checked = (setting.ReadInvoiceSetting("ProductDefaultSearch") == "NAME"? true: false);
				// The euro flag and the rate in txtEuroRate load separately. A checked flag with
				// an empty rate produces no warning.
				this.chkTotalInEuro.Checked = (setting.ReadInvoiceSetting("IsEuroOnInvoice") == "1"? true: false);
				// The rate is loaded and saved as raw text with no parsing. The box accepts only
				// digits and a comma, up to 8 characters, so a value such as "385,5" is stored
				// exactly as typed.
				this.txtEuroRate.Text = setting.ReadInvoiceSetting("EuroRateValue");
				// The opening balance is also kept as text. The box uses signed-integer
				// validation, but its character set also allows a comma.
				this.txtNyito.Text = setting.ReadInvoiceSetting("CashPointOpenValue");

				// These two keys follow the InvoiceEng naming rather than the names of the
				// checkboxes. Match them exactly against btnSave_Click.
				this.chkIsCommTextVisible.Checked = (setting.ReadInvoiceSetting("InvoiceEngIntraCommTextVisible") == "1"? true: false);
				this.chkIsVATTextVisible.Checked = (setting.ReadInvoiceSetting("InvoiceEngPayVATTextVisible") == "1"? true: false);
				// These two footers allow up to 5000 characters, unlike the 240 or 650 limits on
				// the closing rows and invoice footers.
				this.txtTrSuggFooter.Text = setting.ReadInvoiceSetting("TrSuggFooter");
				this.txtTrAllowFooter.Text = setting.ReadInvoiceSetting("TrAllowFooter");
			}
			catch(Exception ex)
			{
				// This keeps the form open after a load failure, showing whatever was filled
				// before the exception.
				this.DialogResult = DialogResult.None;
				// The load message differs from the save message in btnSave_Click, so the text
				// shown tells which path failed.
				ErrorHandler.DisplayError("Nem várt hiba lépett fel a beállítások betöltése során.", ex);
			}
		}

		/// <summary>
		/// btnSave has DialogResult.OK, so the click closes the dialog once this handler returns.
		/// The keys here must match the ones read in frmInvoiceSettings_Load exactly. A key renamed
		/// on only one side loads an unsaved value and saves to a key that is never read.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// The try covers every write. The catch cancels the dialog's OK result instead of
			// letting the form close.
			try
			{
				// Each setting is written separately, in this order. If one write throws, the keys
				// before it are already stored and the ones after it are not.
				Settings setting = new Settings();
				// Values are saved as decimal strings. With zero decimal places, a spinner at 3 is
				// written as "3", which ConvertToInt reads back on load.
				setting.SaveInvoiceSetting("InvoiceOutPrintNumber",this.numInvoiceOut.Value.ToString());
				setting.SaveInvoiceSetting("InOutPrintNumber",this.numStockInOut.Value.ToString());
				setting.SaveInvoiceSetting("CarryOutPrintNumber",this.numCarry.Value.ToString());
				setting.SaveInvoiceSetting("OrderPrintNumber",this.numOrder.Value.ToString());
				// numCPOut and numCPIn are referenced without this., but they are the same fields
				// that the load handler fills.
				setting.SaveInvoiceSetting("CashPointOutPrintNo",numCPOut.Value.ToString());
				setting.SaveInvoiceSetting("CashPointInPrintNo",numCPIn.Value.ToString());
				setting.SaveInvoiceSetting("ActionsPrintNo",this.numActions.Value.ToString());
				setting.SaveInvoiceSetting("TransferPrintNo",this.numTrSugg.Value.ToString());
				setting.SaveInvoiceSetting("TransferAllowPrintNo",this.numTrAllow.Value.ToString());

				// Each flag is written as "1" when checked and "0" otherwise, the exact form that
				// the load handler compares against "1".
				setting.SaveInvoiceSetting("InvoiceItemInOneRow",(this.chkIsInvItemOneRow.Checked)?"1":"0");
				setting.SaveInvoiceSetting("InvoiceIsItemSum",(this.chkIsItemSum.Checked)?"1":"0");
				setting.SaveInvoiceSetting("InvoiceIsTime",(this.chkIsTime.Checked)?"1":"0");
				setting.SaveInvoiceSetting("InvoiceIsUser",(this.chkIsUser.Checked)?"1":"0");
				setting.SaveInvoiceSetting("InvoiceIsDate",(this.chkIsDate.Checked)?"1":"0");
				setting.SaveInvoiceSetting("AutoSave",(this.chkIsAutoSave.Checked)?"1":"0");

				// Text boxes are saved verbatim, with no trimming. An empty box is passed as an
				// empty string.
				setting.SaveInvoiceSetting("AutoSavePath",(this.txtAutoSavePath.Text));
				setting.SaveInvoiceSetting("EndRowCash1",(this.txtEndRowCash1.Text));
				setting.SaveInvoiceSetting("EndRow1",(this.txtEndRow1.Text));
				setting.SaveInvoiceSetting("EndRowCheck1",(this.txtEndRowCheck1.Text));
				setting.SaveInvoiceSetting("EndRowInOut",(this.txtEndRowInOut.Text));
				setting.SaveInvoiceSetting("InvoiceFooter1",(this.txtInvoiceFooter1.Text));
				setting.SaveInvoiceSetting("InvoiceFooter2",(this.txtInvoiceFooter2.Text));
				setting.SaveInvoiceSetting("InvoiceFooter3",(this.txtInvoiceFooter3.Text));
				setting.SaveInvoiceSetting("InvoiceFooter4",(this.txtInvoiceFooter4.Text));
				// The logo flag is saved whether or not CompanyLogoPath holds a path.
				setting.SaveInvoiceSetting("ShowCompanyLogo",(this.chkShowCoLogo.Checked)?"1":"0");
				setting.SaveInvoiceSetting("CompanyLogoPath",(this.txtCompanyLogo.Text));
				// Because the value comes from the spinner, it is always within 0..600 when saved,
				// so the next load cannot go outside the range.
				setting.SaveInvoiceSetting("AutoSavePeriod",(this.numAutoSavePeriod.Value.ToString()));
				setting.SaveInvoiceSetting("PrefixCarryOut",(this.txtPrefixCarryOut.Text));
				setting.SaveInvoiceSetting("PrefixInvoiceOut",(this.txtPrefixInvoiceOut.Text));
				setting.SaveInvoiceSetting("TransferSuggPrefix",(this.txtPrefixTrSugg.Text));
				setting.SaveInvoiceSetting("TransferAllowPrefix",(this.txtPrefixTrAllow.Text));
				// This writes "CODE" when radProductCode is checked and "NAME" otherwise. The two
				// radios are never stored separately.
				setting.SaveInvoiceSetting("ProductDefaultSearch",(this.radProductCode.Checked)?"CODE":"NAME");
				setting.SaveInvoiceSetting("IsEuroOnInvoice",(this.chkTotalInEuro.Checked)?"1":"0");
				// The rate is saved even when chkTotalInEuro is unchecked, so an old rate survives
				// turning the euro total off and on again.
				setting.SaveInvoiceSetting("EuroRateValue",(this.txtEuroRate.Text));
				// The text is not parsed before saving. Whatever the box holds at this moment is
				// stored.
				setting.SaveInvoiceSetting("CashPointOpenValue",(this.txtNyito.Text));

				setting.SaveInvoiceSetting("InvoiceEngIntraCommTextVisible",(this.chkIsCommTextVisible.Checked)?"1":"0");
				setting.SaveInvoiceSetting("InvoiceEngPayVATTextVisible",(this.chkIsVATTextVisible.Checked)?"1":"0");
				setting.SaveInvoiceSetting("TrSuggFooter",(this.txtTrSuggFooter.Text));
				setting.SaveInvoiceSetting("TrAllowFooter",(this.txtTrAllowFooter.Text));
			}
			catch(Exception ex)
			{
				// Resetting to None cancels the OK from btnSave, so the dialog stays open after a
				// failed save and the user can retry.
				this.DialogResult = DialogResult.None;
				// A failed write can leave the earlier keys stored and the later ones unchanged.
				// The message does not say which key failed.
				ErrorHandler.DisplayError("Nem várt hiba lépett fel a beállítások mentése során.", ex);
			}
		}

		/// <summary>
		/// Sets the auto-save folder shown on the form. The path is stored only when the user later
		/// presses Mentés.
		/// </summary>
		private void btnAutoSavePath_Click(object sender, System.EventArgs e)
		{
			try
			{
				// With no saved path, browsing starts in the application's base directory.
				if(this.txtAutoSavePath.Text.Length == 0)
					this.folderBrowser.SelectedPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
				else
					this.folderBrowser.SelectedPath = this.txtAutoSavePath.Text;
                
				// The dialog is shown modally with no owner argument, and the result decides
				// whether the text box changes.
				DialogResult result = this.folderBrowser.ShowDialog();
				// Cancelling the folder dialog leaves the current path untouched. The text box is
				// read-only, so this button is the only way to change the path from this form.
				if(result == DialogResult.OK)
					this.txtAutoSavePath.Text = this.folderBrowser.SelectedPath.ToString();
			}
			catch(Exception ex)
			{
				this.DialogResult = DialogResult.None;
				// The folder and file buttons have no DialogResult of their own. This reset only
				// keeps the dialog open after the error message.
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Sets the logo file path shown on the form. Like the folder picker, it changes only the
		/// form until Mentés saves it.
		/// </summary>
		private void btnCompanyLogo_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only jpg and gif files are offered. The chosen file is not opened or checked
				// here; only its full path is stored.
				this.openFile.Title = "Válassza ki a logo file-t";
				// The filter has two description/pattern pairs. The dialog's default FilterIndex
				// of 1 therefore preselects the jpg entry.
				this.openFile.Filter = "(Jpg kép file)|*.jpg|(Gif kép file)|*.gif";
				// With a stored path, browsing starts in the folder containing that file.
				// GetDirectoryName takes only the part before the last separator.
				if(this.txtCompanyLogo.Text.Length == 0)
					this.openFile.InitialDirectory = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
				else
					this.openFile.InitialDirectory = System.IO.Path.GetDirectoryName(this.txtCompanyLogo.Text);
                
				DialogResult result = this.openFile.ShowDialog();
				// OK replaces the box with the dialog's full file name. Any other result leaves
				// the previous path as it was.
				if(result == DialogResult.OK)
					this.txtCompanyLogo.Text = this.openFile.FileName.ToString();
			}
			catch(Exception ex)
			{
				// An exception from GetDirectoryName on a malformed stored path, or from the
				// dialog, ends up here, and txtCompanyLogo keeps its value.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// This backs up the database immediately. It does not save the fields on this form; edits
		/// still need Mentés.
		/// </summary>
		private void btnSaveNow_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The backup call takes no arguments, so an unsaved change to txtAutoSavePath or
				// numAutoSavePeriod on this form is not passed to it.
				CashFlow.BusinessLogic.Helpers.CreateBackUp();
				// The confirmation appears only if CreateBackUp returns without throwing. A
				// failure skips straight to the catch.
				System.Windows.Forms.MessageBox.Show("Az adatbázist sikeresen kimentettük!", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch(Exception ex)
			{
				// btnSaveNow has DialogResult.None, so the dialog stays open whether or not the
				// backup fails.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel az adatbázis mentése során.", ex);
			}
		}
	}
}
