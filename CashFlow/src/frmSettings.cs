/*
 * Builds the settings dialog. The constructor calls InitializeComponent, which creates every
 * control, nests them into seven tab pages of one TabControl inside panel1, and adds a header bar
 * and a Save/Cancel strip to the form. It also wires Click, KeyPress, DoubleClick and Load events
 * to the form's handler methods. The four checker message boxes share one context menu, and items
 * such as [NO] and [KD] insert their tag at the caret of whichever box has focus. Dispose releases
 * the optional component container before the base form is disposed.
 */
namespace CashFlow
{
	using System.Windows.Forms;
	using PinkieControls;
	using CashFlow.Windows.Controls;

	public partial class frmSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every control field below is null until InitializeComponent runs in the constructor. No
		/// member may touch them before that call.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		/// <summary>
		/// Header strip docked to the top and 48 pixels high, which matches panel1 starting at y
		/// 48. Its image and the form icon are loaded from the form's resources through the
		/// ResourceManager created in InitializeComponent.
		/// </summary>
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Carries DialogResult Cancel and has no Click handler wired in InitializeComponent, so
		/// clicking it only sets the dialog result.
		/// </summary>
		private PinkieControls.ButtonXP btnCancel;
		/// <summary>
		/// Carries DialogResult OK and runs btnSave_Click. A handler can keep the dialog open by
		/// setting the form's DialogResult back to None, as the menu handlers do on error.
		/// </summary>
		private PinkieControls.ButtonXP btnSave;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// The check box text is phrased as a negative: the date at the bottom should not appear. A
		/// checked box therefore means the date is hidden, unlike the other show or hide boxes in
		/// this group.
		/// </summary>
		private System.Windows.Forms.CheckBox chkIsDate;
		private System.Windows.Forms.CheckBox chkIsDiscount;
		/// <summary>
		/// Visible is false, so the user cannot change this box here, and its Checked value changes
		/// only from code.
		/// </summary>
		private System.Windows.Forms.CheckBox chkIsDecimal;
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
		/// ReadOnly with TabStop off, so the user cannot type a path. The text is set from code,
		/// such as the handler behind btnAutoSavePath.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtAutoSavePath;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label label28;
		/// <summary>
		/// The numbering and limit values in this form are NumericUpDown controls, so Value is a
		/// decimal bounded by Minimum and Maximum. Assigning a stored value outside that range
		/// throws ArgumentOutOfRangeException instead of clamping. Convert the value and keep it in
		/// range before assigning.
		/// </summary>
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
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Button btnCompanyLogo;
		private CashFlow.Windows.Controls.McTextBox txtCompanyLogo;
		private System.Windows.Forms.CheckBox chkShowCoLogo;
		private System.Windows.Forms.OpenFileDialog openFile;
		/// <summary>
		/// Its DialogResult is None, so unlike btnSave, clicking it runs btnSaveNow_Click without
		/// closing the dialog.
		/// </summary>
		private PinkieControls.ButtonXP btnSaveNow;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numCarry;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Maximum is 600, the designer value is 120 and Minimum keeps the default 0. The int array
		/// holds the decimal's lo, mid, hi and flags words, so {600, 0, 0, 0} is simply 600. label4
		/// beside the box gives the unit as minutes.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numAutoSavePeriod;
		private System.Windows.Forms.Label label7;
		/// <summary>
		/// Each prefix box takes at most four typed characters, the same limit as
		/// txtPrefixCarryOut, txtPrefixTrSugg and txtPrefixTrAllow.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtPrefixInvoiceOut;
		private System.Windows.Forms.Label label9;
		private CashFlow.Windows.Controls.McTextBox txtPrefixCarryOut;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.GroupBox groupBox10;
		/// <summary>
		/// radProductCode and radProductName are the only radio buttons in groupBox10, so they
		/// exclude only each other, and radProductCode starts checked.
		/// </summary>
		private System.Windows.Forms.RadioButton radProductCode;
		private System.Windows.Forms.RadioButton radProductName;
		private System.Windows.Forms.CheckBox chkTotalInEuro;
		/// <summary>
		/// Reads together with label23 and txtEuroRate as "1 euró = [rate] forint".
		/// </summary>
		private System.Windows.Forms.Label lblSetCurrency;
		private System.Windows.Forms.Label label23;
		/// <summary>
		/// ValidCharSet is digits plus a comma and MaxLength is 8, so a rate is written with a
		/// comma decimal separator, like 385,5, and has no minus sign.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtEuroRate;
		/// <summary>
		/// Despite the name, the check box text asks whether item names on the invoice may span
		/// several rows.
		/// </summary>
		private System.Windows.Forms.CheckBox chkIsInvItemOneRow;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.GroupBox groupBox11;
		private System.Windows.Forms.GroupBox groupBox12;
		private System.Windows.Forms.GroupBox groupBox13;
		private System.Windows.Forms.GroupBox groupBox14;
		/// <summary>
		/// This fourth footer allows 240 typed characters while footers 1 to 3 allow 650. The
		/// end-row boxes follow the same split, with txtEndRowInOut at 240 and the other three at
		/// 650.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtInvoiceFooter4;
		private CashFlow.Windows.Controls.McTextBox txtInvoiceFooter3;
		private CashFlow.Windows.Controls.McTextBox txtInvoiceFooter2;
		private CashFlow.Windows.Controls.McTextBox txtInvoiceFooter1;
		private System.Windows.Forms.GroupBox groupBox15;
		/// <summary>
		/// radOffice, radGeneral and radWareHouse share groupBox15, so they form one exclusive
		/// group separate from the product search pair, and radGeneral starts checked.
		/// </summary>
		private System.Windows.Forms.RadioButton radOffice;
		private System.Windows.Forms.RadioButton radGeneral;
		private System.Windows.Forms.RadioButton radWareHouse;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Count boxes that set no Maximum keep the NumericUpDown defaults of 0 to 100 with no
		/// decimals. These are numInvoiceOut, numCarry, numOrder, numStockInOut, numSpeditor,
		/// numCPOut, numCPIn, numActions, numTrSugg, numTrAllow, numActionsCreate and
		/// numActionsCarry.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numOrder;
		private System.Windows.Forms.CheckBox chkIsUser;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown numSpeditor;
		private System.Windows.Forms.GroupBox groupBox16;
		private CashFlow.Windows.Controls.McTextBox txtSpeditorFooter;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.NumericUpDown numCPOut;
		private System.Windows.Forms.NumericUpDown numCPIn;
		private System.Windows.Forms.GroupBox groupBox17;
		private System.Windows.Forms.Label label13;
		/// <summary>
		/// Validation is Double, ValidCharSet is ",-0123456789" and MaxLength is 12, so a negative
		/// opening balance such as -1500,25 can be typed. The text is right-aligned.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtNyito;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.NumericUpDown numActions;
		private System.Windows.Forms.GroupBox groupBox18;
		/// <summary>
		/// Multiline with a 5000-character typing limit, the same as txtTrSuggFooter and
		/// txtTrAllowFooter, while txtSpeditorFooter allows 253.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtActionsFooter;
		/// <summary>
		/// Despite its name, this field holds the TabControl itself. The TabPage fields (tabPage1
		/// to tabPage4, tabEmail, tabControllerEmail, tabControllerEmailSettings) are separate
		/// fields of type TabPage.
		/// </summary>
		private System.Windows.Forms.TabControl tabPage;
		/// <summary>
		/// TabIndex does not set where a page appears. The TabControl shows pages in the order they
		/// are added, so this page, with TabIndex 4, comes last, after tabPage3.
		/// </summary>
		private System.Windows.Forms.TabPage tabEmail;
		private System.Windows.Forms.GroupBox groupBox20;
		private System.Windows.Forms.Label labEmail;
		private System.Windows.Forms.GroupBox groupBox19;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label18;
		/// <summary>
		/// Both minimum-value boxes raise Maximum to 100000, so they accept 0 to 100000 while the
		/// count boxes stop at 100.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numCarryMinValue;
		private System.Windows.Forms.NumericUpDown numOrderMinValue;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.GroupBox groupBox21;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.GroupBox groupBox22;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.GroupBox groupBox23;
		private System.Windows.Forms.Label label27;
		private CashFlow.Windows.Controls.McTextBox txtEmail1;
		private PinkieControls.ButtonXP btnAddEmail1;
		private PinkieControls.ButtonXP btnAddEmail2;
		private CashFlow.Windows.Controls.McTextBox txtEmail2;
		private PinkieControls.ButtonXP btnAddEmail3;
		private CashFlow.Windows.Controls.McTextBox txtEmail3;
		private PinkieControls.ButtonXP btnAddEmail4;
		private CashFlow.Windows.Controls.McTextBox txtEmail4;
		/// <summary>
		/// The five email groups repeat one pattern linked by their number: txtEmailN has a
		/// KeyPress handler, btnAddEmailN a Click handler and lbEmailN a DoubleClick handler.
		/// </summary>
		private System.Windows.Forms.ListBox lbEmail1;
		private System.Windows.Forms.ListBox lbEmail2;
		private System.Windows.Forms.ListBox lbEmail3;
		private System.Windows.Forms.ListBox lbEmail4;
		private System.Windows.Forms.NumericUpDown numActionsCarry;
		private System.Windows.Forms.NumericUpDown numActionsCreate;
		private System.Windows.Forms.TabPage tabControllerEmail;
		/// <summary>
		/// A System.Windows.Forms.ContextMenu, not a ContextMenuStrip. Its items are MenuItem
		/// objects, so handlers must use the MenuItem Click event rather than ToolStripItem events.
		/// </summary>
		private System.Windows.Forms.ContextMenu cmCheckerMenu;
		/// <summary>
		/// The menu items carry Index 0 to 6 in the order of AddRange. For the handlers shown, the
		/// tag inserted matches the bracketed code in the item text, for example [NO] for
		/// mnuInsertNetto.
		/// </summary>
		private System.Windows.Forms.MenuItem mnuInsertPartnerData;
		private System.Windows.Forms.MenuItem mnuInsertInvNo;
		private System.Windows.Forms.MenuItem mnuInsertBrutto;
		private System.Windows.Forms.MenuItem mnuInsertDueDate;
		/// <summary>
		/// Enabled is false, so choosing this item from the menu raises no Click.
		/// </summary>
		private System.Windows.Forms.MenuItem mnuInsertInvPDF;
		private System.Windows.Forms.GroupBox groupBox27;
		private System.Windows.Forms.ListBox lbEmail5;
		private PinkieControls.ButtonXP btnAddEmail5;
		private CashFlow.Windows.Controls.McTextBox txtEmail5;
		private System.Windows.Forms.Label label33;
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
		private System.Windows.Forms.GroupBox groupBox30;
		private System.Windows.Forms.Label label38;
		private CashFlow.Windows.Controls.McTextBox txtActionsDayLimit;
		private System.Windows.Forms.GroupBox groupBox24;
		private System.Windows.Forms.Label label39;
		/// <summary>
		/// RightToLeft Yes puts the box to the right of its text, as for the other Active boxes and
		/// the checker grid.
		/// </summary>
		private System.Windows.Forms.CheckBox cbxPriceControllerMailActive;
		/// <summary>
		/// The four resend counters allow 0 to 8, and the labels beside them give the unit as days.
		/// </summary>
		private System.Windows.Forms.NumericUpDown numPriceControllerMailResend;
		private System.Windows.Forms.Label label40;
		/// <summary>
		/// ReadOnly blocks typing and pasting, so text reaches this box only through code, such as
		/// the context menu's tag inserts, which assign Text directly. MaxLength 1000 limits typing
		/// only and does not cut text assigned by code.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtPriceControllerMailTxt;
		private System.Windows.Forms.GroupBox groupBox25;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.CheckBox cbxQuantityControllerMailActive;
		private System.Windows.Forms.NumericUpDown numQuantityControllerMailResend;
		private System.Windows.Forms.Label label42;
		private CashFlow.Windows.Controls.McTextBox txtQuantityControllerMailTxt;
		private System.Windows.Forms.GroupBox groupBox26;
		private CashFlow.Windows.Controls.McTextBox txtInvoiceControllerMailTxt;
		private System.Windows.Forms.Label label43;
		private System.Windows.Forms.NumericUpDown numInvoiceControllerMailResend;
		private System.Windows.Forms.Label label44;
		private System.Windows.Forms.CheckBox cbxInvoiceControllerMailActive;
		private System.Windows.Forms.GroupBox groupBox31;
		private System.Windows.Forms.CheckBox cbxCostCheckDueMessageActive;
		/// <summary>
		/// Shares cmCheckerMenu and the same ReadOnly and 1000-character settings as the three
		/// controller mail boxes, so the tag menu works the same here.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtCostCheckDueMessage;
		private System.Windows.Forms.MenuItem mnuInsertNetto;
		private System.Windows.Forms.MenuItem mnuInsertCreateDate;
		private System.Windows.Forms.TabPage tabControllerEmailSettings;
		private System.Windows.Forms.GroupBox groupBox32;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.Label label52;
		/// <summary>
		/// From here on the fields use short type names. They compile only because of the using
		/// directives for System.Windows.Forms and CashFlow.Windows.Controls at the top of the
		/// file. Removing either directive breaks these declarations.
		/// </summary>
		private GroupBox groupBox33;
		/// <summary>
		/// Like txtCompanyLogo, this path box is ReadOnly with TabStop off and is filled by code,
		/// such as the handler for btnActionsImg.
		/// </summary>
		private McTextBox txtActionsImg;
		private Button btnActionsImg;
		private Label label53;
		private Label label54;
		/// <summary>
		/// Same 0 to 8 range as the resend counters, but label53 names it the cost check period,
		/// and label54 gives the unit as days.
		/// </summary>
		private NumericUpDown numCostCheckDueMessageResend;
		/// <summary>
		/// The sixteen checker boxes form a 4 by 4 grid with no text. Rows follow label45 to
		/// label48 at y 56, 80, 104 and 128, and columns follow label49 to label52 at x 176, 248,
		/// 344 and 448. The number is (row - 1) * 4 + column. For example, cbxCheckerSettings07
		/// sits at (344, 80), which is row 2, column 3, so 4 + 3 = 7, under label51.
		/// </summary>
		private CheckBox cbxCheckerSettings16;
		private CheckBox cbxCheckerSettings15;
		private CheckBox cbxCheckerSettings14;
		private CheckBox cbxCheckerSettings13;
		private CheckBox cbxCheckerSettings12;
		private CheckBox cbxCheckerSettings11;
		private CheckBox cbxCheckerSettings10;
		private CheckBox cbxCheckerSettings09;
		private CheckBox cbxCheckerSettings08;
		private CheckBox cbxCheckerSettings07;
		private CheckBox cbxCheckerSettings06;
		private CheckBox cbxCheckerSettings05;
		private CheckBox cbxCheckerSettings04;
		private CheckBox cbxCheckerSettings03;
		private CheckBox cbxCheckerSettings02;
		private CheckBox cbxCheckerSettings01;
		/// <summary>
		/// These two boxes sit at the bottom of groupBox2, at y 296 and 312, below the euro rate
		/// row.
		/// </summary>
		private CheckBox chkIsCommTextVisible;
		private CheckBox chkIsVATTextVisible;
		/// <summary>
		/// Stays null until something assigns it. The Dispose override checks for null before using
		/// it, so a form with no container components still closes cleanly.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// InitializeComponent must stay the first call. Any setup that reads or fills the controls
		/// has to come after it, or it will hit null fields.
		/// </summary>
		public frmSettings()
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
			// disposing is true only on an explicit Dispose or Close. When it is false the call
			// comes from the finalizer, and managed objects such as the container may already be
			// finalized, so they are left alone.
			if( disposing )
			{
				// A null container means no components were registered with it, so there is
				// nothing extra to release.
				if (components != null) 
				{
					// Releases the non-visual components held by the container. This happens
					// before the base call so they go before the form's own handle.
					components.Dispose();
				}
			}
			// The base call must run on both paths. It releases the window handle and the child
			// controls, and skipping it would leak them even when disposing is false.
			base.Dispose( disposing );
		}
	
		/// <summary>
		/// Order matters here. Every control is created first, then each container gets
		/// SuspendLayout and each NumericUpDown gets BeginInit, then properties and Controls.Add
		/// calls run, and finally EndInit and ResumeLayout(false) apply them. BeginInit lets Value
		/// be set before the range is final, so Maximum and Value can be assigned in either order
		/// without an out-of-range error.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSettings));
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
            this.label10 = new System.Windows.Forms.Label();
            this.numSpeditor = new System.Windows.Forms.NumericUpDown();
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
            this.chkIsDecimal = new System.Windows.Forms.CheckBox();
            this.chkIsDiscount = new System.Windows.Forms.CheckBox();
            this.chkIsDate = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.groupBox33 = new System.Windows.Forms.GroupBox();
            this.btnActionsImg = new System.Windows.Forms.Button();
            this.txtActionsImg = new CashFlow.Windows.Controls.McTextBox();
            this.groupBox30 = new System.Windows.Forms.GroupBox();
            this.txtActionsDayLimit = new CashFlow.Windows.Controls.McTextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.groupBox19 = new System.Windows.Forms.GroupBox();
            this.numActionsCarry = new System.Windows.Forms.NumericUpDown();
            this.label19 = new System.Windows.Forms.Label();
            this.numActionsCreate = new System.Windows.Forms.NumericUpDown();
            this.label18 = new System.Windows.Forms.Label();
            this.numCarryMinValue = new System.Windows.Forms.NumericUpDown();
            this.numOrderMinValue = new System.Windows.Forms.NumericUpDown();
            this.label17 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.groupBox18 = new System.Windows.Forms.GroupBox();
            this.txtActionsFooter = new CashFlow.Windows.Controls.McTextBox();
            this.groupBox17 = new System.Windows.Forms.GroupBox();
            this.txtNyito = new CashFlow.Windows.Controls.McTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.txtSpeditorFooter = new CashFlow.Windows.Controls.McTextBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.radWareHouse = new System.Windows.Forms.RadioButton();
            this.radOffice = new System.Windows.Forms.RadioButton();
            this.radGeneral = new System.Windows.Forms.RadioButton();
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
            this.tabControllerEmail = new System.Windows.Forms.TabPage();
            this.groupBox24 = new System.Windows.Forms.GroupBox();
            this.label39 = new System.Windows.Forms.Label();
            this.cbxPriceControllerMailActive = new System.Windows.Forms.CheckBox();
            this.numPriceControllerMailResend = new System.Windows.Forms.NumericUpDown();
            this.label40 = new System.Windows.Forms.Label();
            this.txtPriceControllerMailTxt = new CashFlow.Windows.Controls.McTextBox();
            this.cmCheckerMenu = new System.Windows.Forms.ContextMenu();
            this.mnuInsertPartnerData = new System.Windows.Forms.MenuItem();
            this.mnuInsertInvNo = new System.Windows.Forms.MenuItem();
            this.mnuInsertNetto = new System.Windows.Forms.MenuItem();
            this.mnuInsertBrutto = new System.Windows.Forms.MenuItem();
            this.mnuInsertCreateDate = new System.Windows.Forms.MenuItem();
            this.mnuInsertDueDate = new System.Windows.Forms.MenuItem();
            this.mnuInsertInvPDF = new System.Windows.Forms.MenuItem();
            this.groupBox25 = new System.Windows.Forms.GroupBox();
            this.label41 = new System.Windows.Forms.Label();
            this.cbxQuantityControllerMailActive = new System.Windows.Forms.CheckBox();
            this.numQuantityControllerMailResend = new System.Windows.Forms.NumericUpDown();
            this.label42 = new System.Windows.Forms.Label();
            this.txtQuantityControllerMailTxt = new CashFlow.Windows.Controls.McTextBox();
            this.groupBox26 = new System.Windows.Forms.GroupBox();
            this.txtInvoiceControllerMailTxt = new CashFlow.Windows.Controls.McTextBox();
            this.label43 = new System.Windows.Forms.Label();
            this.numInvoiceControllerMailResend = new System.Windows.Forms.NumericUpDown();
            this.label44 = new System.Windows.Forms.Label();
            this.cbxInvoiceControllerMailActive = new System.Windows.Forms.CheckBox();
            this.groupBox31 = new System.Windows.Forms.GroupBox();
            this.cbxCostCheckDueMessageActive = new System.Windows.Forms.CheckBox();
            this.txtCostCheckDueMessage = new CashFlow.Windows.Controls.McTextBox();
            this.label53 = new System.Windows.Forms.Label();
            this.numCostCheckDueMessageResend = new System.Windows.Forms.NumericUpDown();
            this.label54 = new System.Windows.Forms.Label();
            this.tabControllerEmailSettings = new System.Windows.Forms.TabPage();
            this.groupBox32 = new System.Windows.Forms.GroupBox();
            this.cbxCheckerSettings16 = new System.Windows.Forms.CheckBox();
            this.cbxCheckerSettings15 = new System.Windows.Forms.CheckBox();
            this.cbxCheckerSettings14 = new System.Windows.Forms.CheckBox();
            this.cbxCheckerSettings13 = new System.Windows.Forms.CheckBox();
            this.cbxCheckerSettings12 = new System.Windows.Forms.CheckBox();
            this.cbxCheckerSettings11 = new System.Windows.Forms.CheckBox();
            this.cbxCheckerSettings10 = new System.Windows.Forms.CheckBox();
            this.cbxCheckerSettings09 = new System.Windows.Forms.CheckBox();
            this.cbxCheckerSettings08 = new System.Windows.Forms.CheckBox();
            this.cbxCheckerSettings07 = new System.Windows.Forms.CheckBox();
            this.cbxCheckerSettings06 = new System.Windows.Forms.CheckBox();
            this.cbxCheckerSettings05 = new System.Windows.Forms.CheckBox();
            this.cbxCheckerSettings04 = new System.Windows.Forms.CheckBox();
            this.cbxCheckerSettings03 = new System.Windows.Forms.CheckBox();
            this.cbxCheckerSettings02 = new System.Windows.Forms.CheckBox();
            this.label52 = new System.Windows.Forms.Label();
            this.label51 = new System.Windows.Forms.Label();
            this.label50 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this.label48 = new System.Windows.Forms.Label();
            this.label47 = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.cbxCheckerSettings01 = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.txtInvoiceFooter4 = new CashFlow.Windows.Controls.McTextBox();
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.txtInvoiceFooter3 = new CashFlow.Windows.Controls.McTextBox();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.txtInvoiceFooter2 = new CashFlow.Windows.Controls.McTextBox();
            this.groupBox14 = new System.Windows.Forms.GroupBox();
            this.txtInvoiceFooter1 = new CashFlow.Windows.Controls.McTextBox();
            this.tabEmail = new System.Windows.Forms.TabPage();
            this.groupBox27 = new System.Windows.Forms.GroupBox();
            this.lbEmail5 = new System.Windows.Forms.ListBox();
            this.btnAddEmail5 = new PinkieControls.ButtonXP();
            this.txtEmail5 = new CashFlow.Windows.Controls.McTextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.groupBox23 = new System.Windows.Forms.GroupBox();
            this.lbEmail4 = new System.Windows.Forms.ListBox();
            this.btnAddEmail4 = new PinkieControls.ButtonXP();
            this.txtEmail4 = new CashFlow.Windows.Controls.McTextBox();
            this.label27 = new System.Windows.Forms.Label();
            this.groupBox22 = new System.Windows.Forms.GroupBox();
            this.lbEmail3 = new System.Windows.Forms.ListBox();
            this.btnAddEmail3 = new PinkieControls.ButtonXP();
            this.txtEmail3 = new CashFlow.Windows.Controls.McTextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.groupBox21 = new System.Windows.Forms.GroupBox();
            this.lbEmail2 = new System.Windows.Forms.ListBox();
            this.btnAddEmail2 = new PinkieControls.ButtonXP();
            this.txtEmail2 = new CashFlow.Windows.Controls.McTextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.groupBox20 = new System.Windows.Forms.GroupBox();
            this.lbEmail1 = new System.Windows.Forms.ListBox();
            this.btnAddEmail1 = new PinkieControls.ButtonXP();
            this.txtEmail1 = new CashFlow.Windows.Controls.McTextBox();
            this.labEmail = new System.Windows.Forms.Label();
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
            ((System.ComponentModel.ISupportInitialize)(this.numSpeditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCarry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInvoiceOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStockInOut)).BeginInit();
            this.tabPage4.SuspendLayout();
            this.groupBox33.SuspendLayout();
            this.groupBox30.SuspendLayout();
            this.groupBox19.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numActionsCarry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numActionsCreate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCarryMinValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOrderMinValue)).BeginInit();
            this.groupBox18.SuspendLayout();
            this.groupBox17.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox28.SuspendLayout();
            this.groupBox29.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabControllerEmail.SuspendLayout();
            this.groupBox24.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPriceControllerMailResend)).BeginInit();
            this.groupBox25.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numQuantityControllerMailResend)).BeginInit();
            this.groupBox26.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numInvoiceControllerMailResend)).BeginInit();
            this.groupBox31.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCostCheckDueMessageResend)).BeginInit();
            this.tabControllerEmailSettings.SuspendLayout();
            this.groupBox32.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.groupBox12.SuspendLayout();
            this.groupBox13.SuspendLayout();
            this.groupBox14.SuspendLayout();
            this.tabEmail.SuspendLayout();
            this.groupBox27.SuspendLayout();
            this.groupBox23.SuspendLayout();
            this.groupBox22.SuspendLayout();
            this.groupBox21.SuspendLayout();
            this.groupBox20.SuspendLayout();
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
            this.tabPage.Controls.Add(this.tabControllerEmail);
            this.tabPage.Controls.Add(this.tabControllerEmailSettings);
            this.tabPage.Controls.Add(this.tabPage3);
            this.tabPage.Controls.Add(this.tabEmail);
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
            this.txtCompanyLogo.Validation = CashFlow.Windows.Controls.ValidationType.Common;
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
            this.btnSaveNow.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)), ((System.Byte)(0)));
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
            this.txtAutoSavePath.Validation = CashFlow.Windows.Controls.ValidationType.Common;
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
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.numSpeditor);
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
            this.groupBox2.Controls.Add(this.chkIsDecimal);
            this.groupBox2.Controls.Add(this.chkIsDiscount);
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
            this.chkIsCommTextVisible.Location = new System.Drawing.Point(8, 296);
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
            this.txtPrefixTrAllow.Location = new System.Drawing.Point(384, 146);
            this.txtPrefixTrAllow.MaxLength = 4;
            this.txtPrefixTrAllow.Name = "txtPrefixTrAllow";
            this.txtPrefixTrAllow.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtPrefixTrAllow.Size = new System.Drawing.Size(56, 20);
            this.txtPrefixTrAllow.TabIndex = 14;
            this.txtPrefixTrAllow.Text = "";
            this.txtPrefixTrAllow.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtPrefixTrAllow.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtPrefixTrAllow.ValidationMask = "";
            this.txtPrefixTrAllow.ValidCharSet = "";
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(256, 146);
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
            this.txtPrefixTrSugg.Location = new System.Drawing.Point(384, 124);
            this.txtPrefixTrSugg.MaxLength = 4;
            this.txtPrefixTrSugg.Name = "txtPrefixTrSugg";
            this.txtPrefixTrSugg.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtPrefixTrSugg.Size = new System.Drawing.Size(56, 20);
            this.txtPrefixTrSugg.TabIndex = 12;
            this.txtPrefixTrSugg.Text = "";
            this.txtPrefixTrSugg.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtPrefixTrSugg.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtPrefixTrSugg.ValidationMask = "";
            this.txtPrefixTrSugg.ValidCharSet = "";
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(256, 124);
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
            this.label16.Location = new System.Drawing.Point(256, 60);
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
            this.numCPIn.Location = new System.Drawing.Point(384, 58);
            this.numCPIn.Name = "numCPIn";
            this.numCPIn.Size = new System.Drawing.Size(40, 20);
            this.numCPIn.TabIndex = 6;
            // 
            // numCPOut
            // 
            this.numCPOut.Location = new System.Drawing.Point(384, 36);
            this.numCPOut.Name = "numCPOut";
            this.numCPOut.Size = new System.Drawing.Size(40, 20);
            this.numCPOut.TabIndex = 4;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(256, 38);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(120, 16);
            this.label11.TabIndex = 17;
            this.label11.Text = "Pénztári kiadási biz. :";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(256, 16);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(104, 16);
            this.label10.TabIndex = 0;
            this.label10.Text = "Száll.jegyzőkönyv :";
            // 
            // numSpeditor
            // 
            this.numSpeditor.Location = new System.Drawing.Point(384, 16);
            this.numSpeditor.Name = "numSpeditor";
            this.numSpeditor.Size = new System.Drawing.Size(40, 20);
            this.numSpeditor.TabIndex = 2;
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
            this.chkIsInvItemOneRow.Location = new System.Drawing.Point(8, 176);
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
            this.txtEuroRate.Location = new System.Drawing.Point(314, 272);
            this.txtEuroRate.MaxLength = 8;
            this.txtEuroRate.Name = "txtEuroRate";
            this.txtEuroRate.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtEuroRate.Size = new System.Drawing.Size(56, 20);
            this.txtEuroRate.TabIndex = 23;
            this.txtEuroRate.Text = "";
            this.txtEuroRate.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtEuroRate.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtEuroRate.ValidationMask = "";
            this.txtEuroRate.ValidCharSet = ",0123456789";
            // 
            // lblSetCurrency
            // 
            this.lblSetCurrency.Location = new System.Drawing.Point(376, 272);
            this.lblSetCurrency.Name = "lblSetCurrency";
            this.lblSetCurrency.Size = new System.Drawing.Size(32, 16);
            this.lblSetCurrency.TabIndex = 0;
            this.lblSetCurrency.Text = "forint";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(264, 272);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(48, 16);
            this.label23.TabIndex = 0;
            this.label23.Text = "1 euró = ";
            // 
            // chkTotalInEuro
            // 
            this.chkTotalInEuro.Location = new System.Drawing.Point(8, 272);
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
            this.txtPrefixCarryOut.Location = new System.Drawing.Point(384, 102);
            this.txtPrefixCarryOut.MaxLength = 4;
            this.txtPrefixCarryOut.Name = "txtPrefixCarryOut";
            this.txtPrefixCarryOut.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtPrefixCarryOut.Size = new System.Drawing.Size(56, 20);
            this.txtPrefixCarryOut.TabIndex = 10;
            this.txtPrefixCarryOut.Text = "";
            this.txtPrefixCarryOut.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtPrefixCarryOut.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtPrefixCarryOut.ValidationMask = "";
            this.txtPrefixCarryOut.ValidCharSet = "";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(256, 102);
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
            this.txtPrefixInvoiceOut.Location = new System.Drawing.Point(384, 80);
            this.txtPrefixInvoiceOut.MaxLength = 4;
            this.txtPrefixInvoiceOut.Name = "txtPrefixInvoiceOut";
            this.txtPrefixInvoiceOut.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtPrefixInvoiceOut.Size = new System.Drawing.Size(56, 20);
            this.txtPrefixInvoiceOut.TabIndex = 8;
            this.txtPrefixInvoiceOut.Text = "";
            this.txtPrefixInvoiceOut.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtPrefixInvoiceOut.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtPrefixInvoiceOut.ValidationMask = "";
            this.txtPrefixInvoiceOut.ValidCharSet = "";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(256, 82);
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
            // chkIsDecimal
            // 
            this.chkIsDecimal.Location = new System.Drawing.Point(272, 256);
            this.chkIsDecimal.Name = "chkIsDecimal";
            this.chkIsDecimal.Size = new System.Drawing.Size(192, 16);
            this.chkIsDecimal.TabIndex = 21;
            this.chkIsDecimal.Text = "Tizedes legyen összesítéskor ?";
            this.chkIsDecimal.Visible = false;
            // 
            // chkIsDiscount
            // 
            this.chkIsDiscount.Location = new System.Drawing.Point(8, 256);
            this.chkIsDiscount.Name = "chkIsDiscount";
            this.chkIsDiscount.Size = new System.Drawing.Size(256, 16);
            this.chkIsDiscount.TabIndex = 20;
            this.chkIsDiscount.Text = "Az engedmény megjelenjen a számlán ?";
            // 
            // chkIsDate
            // 
            this.chkIsDate.Location = new System.Drawing.Point(8, 232);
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
            this.tabPage4.Controls.Add(this.groupBox33);
            this.tabPage4.Controls.Add(this.groupBox30);
            this.tabPage4.Controls.Add(this.groupBox19);
            this.tabPage4.Controls.Add(this.groupBox18);
            this.tabPage4.Controls.Add(this.groupBox17);
            this.tabPage4.Controls.Add(this.groupBox16);
            this.tabPage4.Controls.Add(this.groupBox15);
            this.tabPage4.Controls.Add(this.groupBox10);
            this.tabPage4.Controls.Add(this.groupBox28);
            this.tabPage4.Controls.Add(this.groupBox29);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(528, 495);
            this.tabPage4.TabIndex = 2;
            this.tabPage4.Text = "Egyéb";
            // 
            // groupBox33
            // 
            this.groupBox33.Controls.Add(this.btnActionsImg);
            this.groupBox33.Controls.Add(this.txtActionsImg);
            this.groupBox33.Location = new System.Drawing.Point(8, 424);
            this.groupBox33.Name = "groupBox33";
            this.groupBox33.Size = new System.Drawing.Size(504, 42);
            this.groupBox33.TabIndex = 9;
            this.groupBox33.TabStop = false;
            this.groupBox33.Text = "Akciós ajánlat/megrendelés sablon kép";
            // 
            // btnActionsImg
            // 
            this.btnActionsImg.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnActionsImg.Location = new System.Drawing.Point(456, 16);
            this.btnActionsImg.Name = "btnActionsImg";
            this.btnActionsImg.Size = new System.Drawing.Size(32, 20);
            this.btnActionsImg.TabIndex = 3;
            this.btnActionsImg.Text = "...";
            this.btnActionsImg.Click += new System.EventHandler(this.btnActionsImg_Click);
            // 
            // txtActionsImg
            // 
            this.txtActionsImg.AllowNull = true;
            this.txtActionsImg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtActionsImg.InvalidCharSet = "";
            this.txtActionsImg.Location = new System.Drawing.Point(9, 16);
            this.txtActionsImg.Name = "txtActionsImg";
            this.txtActionsImg.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtActionsImg.ReadOnly = true;
            this.txtActionsImg.Size = new System.Drawing.Size(439, 20);
            this.txtActionsImg.TabIndex = 2;
            this.txtActionsImg.TabStop = false;
            this.txtActionsImg.Text = "";
            this.txtActionsImg.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtActionsImg.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtActionsImg.ValidationMask = "";
            this.txtActionsImg.ValidCharSet = "";
            // 
            // groupBox30
            // 
            this.groupBox30.Controls.Add(this.txtActionsDayLimit);
            this.groupBox30.Controls.Add(this.label38);
            this.groupBox30.Location = new System.Drawing.Point(269, 305);
            this.groupBox30.Name = "groupBox30";
            this.groupBox30.Size = new System.Drawing.Size(243, 48);
            this.groupBox30.TabIndex = 7;
            this.groupBox30.TabStop = false;
            this.groupBox30.Text = "Akciós ajánlat limit";
            // 
            // txtActionsDayLimit
            // 
            this.txtActionsDayLimit.AllowNull = true;
            this.txtActionsDayLimit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtActionsDayLimit.InvalidCharSet = "";
            this.txtActionsDayLimit.Location = new System.Drawing.Point(112, 20);
            this.txtActionsDayLimit.MaxLength = 12;
            this.txtActionsDayLimit.Name = "txtActionsDayLimit";
            this.txtActionsDayLimit.NullErrorMessage = "Kötelezoen kitöltendo mezo!";
            this.txtActionsDayLimit.Size = new System.Drawing.Size(88, 20);
            this.txtActionsDayLimit.TabIndex = 1;
            this.txtActionsDayLimit.Text = "";
            this.txtActionsDayLimit.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtActionsDayLimit.Validation = CashFlow.Windows.Controls.ValidationType.Double;
            this.txtActionsDayLimit.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtActionsDayLimit.ValidationMask = "";
            this.txtActionsDayLimit.ValidCharSet = ",-0123456789";
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(16, 20);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(88, 16);
            this.label38.TabIndex = 0;
            this.label38.Text = "Eltelt nap:";
            // 
            // groupBox19
            // 
            this.groupBox19.Controls.Add(this.numActionsCarry);
            this.groupBox19.Controls.Add(this.label19);
            this.groupBox19.Controls.Add(this.numActionsCreate);
            this.groupBox19.Controls.Add(this.label18);
            this.groupBox19.Controls.Add(this.numCarryMinValue);
            this.groupBox19.Controls.Add(this.numOrderMinValue);
            this.groupBox19.Controls.Add(this.label17);
            this.groupBox19.Controls.Add(this.label12);
            this.groupBox19.Location = new System.Drawing.Point(8, 353);
            this.groupBox19.Name = "groupBox19";
            this.groupBox19.Size = new System.Drawing.Size(504, 63);
            this.groupBox19.TabIndex = 8;
            this.groupBox19.TabStop = false;
            this.groupBox19.Text = "Email értesítők beállításai";
            // 
            // numActionsCarry
            // 
            this.numActionsCarry.Location = new System.Drawing.Point(448, 34);
            this.numActionsCarry.Name = "numActionsCarry";
            this.numActionsCarry.Size = new System.Drawing.Size(48, 20);
            this.numActionsCarry.TabIndex = 4;
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(256, 37);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(200, 16);
            this.label19.TabIndex = 0;
            this.label19.Text = "Akciós időpont előtti szállításfigy. (nap)";
            // 
            // numActionsCreate
            // 
            this.numActionsCreate.Location = new System.Drawing.Point(448, 12);
            this.numActionsCreate.Name = "numActionsCreate";
            this.numActionsCreate.Size = new System.Drawing.Size(48, 20);
            this.numActionsCreate.TabIndex = 2;
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(256, 16);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(200, 16);
            this.label18.TabIndex = 0;
            this.label18.Text = "Akciós időpont előtti gyártásfigy. (nap)";
            // 
            // numCarryMinValue
            // 
            this.numCarryMinValue.Location = new System.Drawing.Point(204, 34);
            this.numCarryMinValue.Maximum = new System.Decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numCarryMinValue.Name = "numCarryMinValue";
            this.numCarryMinValue.Size = new System.Drawing.Size(52, 20);
            this.numCarryMinValue.TabIndex = 3;
            // 
            // numOrderMinValue
            // 
            this.numOrderMinValue.Location = new System.Drawing.Point(204, 13);
            this.numOrderMinValue.Maximum = new System.Decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.numOrderMinValue.Name = "numOrderMinValue";
            this.numOrderMinValue.Size = new System.Drawing.Size(52, 20);
            this.numOrderMinValue.TabIndex = 1;
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(9, 37);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(200, 16);
            this.label17.TabIndex = 0;
            this.label17.Text = "Szállítási hiány min. értesítő összege:";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(9, 16);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(200, 16);
            this.label12.TabIndex = 0;
            this.label12.Text = "Rendelési hiány min. értesítő összege:";
            // 
            // groupBox18
            // 
            this.groupBox18.Controls.Add(this.txtActionsFooter);
            this.groupBox18.Location = new System.Drawing.Point(8, 137);
            this.groupBox18.Name = "groupBox18";
            this.groupBox18.Size = new System.Drawing.Size(504, 56);
            this.groupBox18.TabIndex = 3;
            this.groupBox18.TabStop = false;
            this.groupBox18.Text = "Akciós megállapodás záradék";
            // 
            // txtActionsFooter
            // 
            this.txtActionsFooter.AllowNull = true;
            this.txtActionsFooter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtActionsFooter.InvalidCharSet = "";
            this.txtActionsFooter.Location = new System.Drawing.Point(16, 16);
            this.txtActionsFooter.MaxLength = 5000;
            this.txtActionsFooter.Multiline = true;
            this.txtActionsFooter.Name = "txtActionsFooter";
            this.txtActionsFooter.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtActionsFooter.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtActionsFooter.Size = new System.Drawing.Size(472, 32);
            this.txtActionsFooter.TabIndex = 0;
            this.txtActionsFooter.Text = "";
            this.txtActionsFooter.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtActionsFooter.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtActionsFooter.ValidationMask = "";
            this.txtActionsFooter.ValidCharSet = "";
            // 
            // groupBox17
            // 
            this.groupBox17.Controls.Add(this.txtNyito);
            this.groupBox17.Controls.Add(this.label13);
            this.groupBox17.Location = new System.Drawing.Point(8, 305);
            this.groupBox17.Name = "groupBox17";
            this.groupBox17.Size = new System.Drawing.Size(256, 48);
            this.groupBox17.TabIndex = 6;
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
            this.txtNyito.Validation = CashFlow.Windows.Controls.ValidationType.Double;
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
            // groupBox16
            // 
            this.groupBox16.Controls.Add(this.txtSpeditorFooter);
            this.groupBox16.Location = new System.Drawing.Point(8, 79);
            this.groupBox16.Name = "groupBox16";
            this.groupBox16.Size = new System.Drawing.Size(504, 56);
            this.groupBox16.TabIndex = 2;
            this.groupBox16.TabStop = false;
            this.groupBox16.Text = "Szállítási jegyzőkönyv záradék";
            // 
            // txtSpeditorFooter
            // 
            this.txtSpeditorFooter.AllowNull = true;
            this.txtSpeditorFooter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSpeditorFooter.InvalidCharSet = "";
            this.txtSpeditorFooter.Location = new System.Drawing.Point(16, 16);
            this.txtSpeditorFooter.MaxLength = 253;
            this.txtSpeditorFooter.Multiline = true;
            this.txtSpeditorFooter.Name = "txtSpeditorFooter";
            this.txtSpeditorFooter.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtSpeditorFooter.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSpeditorFooter.Size = new System.Drawing.Size(472, 32);
            this.txtSpeditorFooter.TabIndex = 0;
            this.txtSpeditorFooter.Text = "";
            this.txtSpeditorFooter.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtSpeditorFooter.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtSpeditorFooter.ValidationMask = "";
            this.txtSpeditorFooter.ValidCharSet = "";
            // 
            // groupBox15
            // 
            this.groupBox15.Controls.Add(this.radWareHouse);
            this.groupBox15.Controls.Add(this.radOffice);
            this.groupBox15.Controls.Add(this.radGeneral);
            this.groupBox15.Location = new System.Drawing.Point(8, 8);
            this.groupBox15.Name = "groupBox15";
            this.groupBox15.Size = new System.Drawing.Size(250, 72);
            this.groupBox15.TabIndex = 0;
            this.groupBox15.TabStop = false;
            this.groupBox15.Text = "CashFlow felhasználás módja";
            // 
            // radWareHouse
            // 
            this.radWareHouse.Location = new System.Drawing.Point(16, 46);
            this.radWareHouse.Name = "radWareHouse";
            this.radWareHouse.Size = new System.Drawing.Size(152, 24);
            this.radWareHouse.TabIndex = 2;
            this.radWareHouse.Text = "Raktár";
            // 
            // radOffice
            // 
            this.radOffice.Location = new System.Drawing.Point(16, 29);
            this.radOffice.Name = "radOffice";
            this.radOffice.Size = new System.Drawing.Size(152, 24);
            this.radOffice.TabIndex = 1;
            this.radOffice.Text = "Iroda";
            // 
            // radGeneral
            // 
            this.radGeneral.Checked = true;
            this.radGeneral.Location = new System.Drawing.Point(16, 11);
            this.radGeneral.Name = "radGeneral";
            this.radGeneral.Size = new System.Drawing.Size(152, 24);
            this.radGeneral.TabIndex = 0;
            this.radGeneral.TabStop = true;
            this.radGeneral.Text = "Általános";
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.radProductName);
            this.groupBox10.Controls.Add(this.radProductCode);
            this.groupBox10.Location = new System.Drawing.Point(264, 8);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(250, 72);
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
            this.groupBox28.Location = new System.Drawing.Point(8, 193);
            this.groupBox28.Name = "groupBox28";
            this.groupBox28.Size = new System.Drawing.Size(504, 56);
            this.groupBox28.TabIndex = 4;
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
            this.txtTrSuggFooter.Size = new System.Drawing.Size(472, 32);
            this.txtTrSuggFooter.TabIndex = 0;
            this.txtTrSuggFooter.Text = "";
            this.txtTrSuggFooter.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtTrSuggFooter.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtTrSuggFooter.ValidationMask = "";
            this.txtTrSuggFooter.ValidCharSet = "";
            // 
            // groupBox29
            // 
            this.groupBox29.Controls.Add(this.txtTrAllowFooter);
            this.groupBox29.Location = new System.Drawing.Point(8, 249);
            this.groupBox29.Name = "groupBox29";
            this.groupBox29.Size = new System.Drawing.Size(504, 56);
            this.groupBox29.TabIndex = 5;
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
            this.txtTrAllowFooter.Size = new System.Drawing.Size(472, 32);
            this.txtTrAllowFooter.TabIndex = 0;
            this.txtTrAllowFooter.Text = "";
            this.txtTrAllowFooter.Validation = CashFlow.Windows.Controls.ValidationType.Common;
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
            this.txtEndRowInOut.Validation = CashFlow.Windows.Controls.ValidationType.Common;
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
            this.txtEndRowCheck1.Validation = CashFlow.Windows.Controls.ValidationType.Common;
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
            this.txtEndRow1.Validation = CashFlow.Windows.Controls.ValidationType.Common;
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
            this.txtEndRowCash1.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtEndRowCash1.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtEndRowCash1.ValidationMask = "";
            this.txtEndRowCash1.ValidCharSet = "";
            // 
            // tabControllerEmail
            // 
            this.tabControllerEmail.Controls.Add(this.groupBox24);
            this.tabControllerEmail.Controls.Add(this.groupBox25);
            this.tabControllerEmail.Controls.Add(this.groupBox26);
            this.tabControllerEmail.Controls.Add(this.groupBox31);
            this.tabControllerEmail.Location = new System.Drawing.Point(4, 22);
            this.tabControllerEmail.Name = "tabControllerEmail";
            this.tabControllerEmail.Size = new System.Drawing.Size(528, 495);
            this.tabControllerEmail.TabIndex = 5;
            this.tabControllerEmail.Text = "Ellenőr Email";
            // 
            // groupBox24
            // 
            this.groupBox24.Controls.Add(this.label39);
            this.groupBox24.Controls.Add(this.cbxPriceControllerMailActive);
            this.groupBox24.Controls.Add(this.numPriceControllerMailResend);
            this.groupBox24.Controls.Add(this.label40);
            this.groupBox24.Controls.Add(this.txtPriceControllerMailTxt);
            this.groupBox24.Location = new System.Drawing.Point(12, 11);
            this.groupBox24.Name = "groupBox24";
            this.groupBox24.Size = new System.Drawing.Size(504, 104);
            this.groupBox24.TabIndex = 5;
            this.groupBox24.TabStop = false;
            this.groupBox24.Text = "Árellenőr email";
            // 
            // label39
            // 
            this.label39.Location = new System.Drawing.Point(416, 80);
            this.label39.Name = "label39";
            this.label39.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label39.Size = new System.Drawing.Size(40, 16);
            this.label39.TabIndex = 4;
            this.label39.Text = "nappal";
            // 
            // cbxPriceControllerMailActive
            // 
            this.cbxPriceControllerMailActive.Location = new System.Drawing.Point(368, 16);
            this.cbxPriceControllerMailActive.Name = "cbxPriceControllerMailActive";
            this.cbxPriceControllerMailActive.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxPriceControllerMailActive.Size = new System.Drawing.Size(56, 16);
            this.cbxPriceControllerMailActive.TabIndex = 2;
            this.cbxPriceControllerMailActive.Text = "?Aktiv";
            // 
            // numPriceControllerMailResend
            // 
            this.numPriceControllerMailResend.Location = new System.Drawing.Point(368, 80);
            this.numPriceControllerMailResend.Maximum = new System.Decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numPriceControllerMailResend.Name = "numPriceControllerMailResend";
            this.numPriceControllerMailResend.Size = new System.Drawing.Size(40, 20);
            this.numPriceControllerMailResend.TabIndex = 3;
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(368, 48);
            this.label40.Name = "label40";
            this.label40.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label40.Size = new System.Drawing.Size(112, 32);
            this.label40.TabIndex = 3;
            this.label40.Text = "Ismételt email küldés a rögzítés után";
            // 
            // txtPriceControllerMailTxt
            // 
            this.txtPriceControllerMailTxt.AllowNull = true;
            this.txtPriceControllerMailTxt.ContextMenu = this.cmCheckerMenu;
            this.txtPriceControllerMailTxt.InvalidCharSet = "";
            this.txtPriceControllerMailTxt.Location = new System.Drawing.Point(8, 16);
            this.txtPriceControllerMailTxt.MaxLength = 1000;
            this.txtPriceControllerMailTxt.Multiline = true;
            this.txtPriceControllerMailTxt.Name = "txtPriceControllerMailTxt";
            this.txtPriceControllerMailTxt.NullErrorMessage = "Kötelezoen kitöltendo mezo!";
            this.txtPriceControllerMailTxt.ReadOnly = true;
            this.txtPriceControllerMailTxt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPriceControllerMailTxt.Size = new System.Drawing.Size(352, 80);
            this.txtPriceControllerMailTxt.TabIndex = 1;
            this.txtPriceControllerMailTxt.Text = "";
            this.txtPriceControllerMailTxt.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtPriceControllerMailTxt.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtPriceControllerMailTxt.ValidationMask = "";
            this.txtPriceControllerMailTxt.ValidCharSet = "";
            // 
            // cmCheckerMenu
            // 
            this.cmCheckerMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuInsertPartnerData,
            this.mnuInsertInvNo,
            this.mnuInsertNetto,
            this.mnuInsertBrutto,
            this.mnuInsertCreateDate,
            this.mnuInsertDueDate,
            this.mnuInsertInvPDF});
            // 
            // mnuInsertPartnerData
            // 
            this.mnuInsertPartnerData.Index = 0;
            this.mnuInsertPartnerData.Text = "Partner adatok [PA]";
            this.mnuInsertPartnerData.Click += new System.EventHandler(this.mnuInsertPartnerData_Click);
            // 
            // mnuInsertInvNo
            // 
            this.mnuInsertInvNo.Index = 1;
            this.mnuInsertInvNo.Text = "Bizonylatszám [BS]";
            this.mnuInsertInvNo.Click += new System.EventHandler(this.mnuInsertInvNo_Click);
            // 
            // mnuInsertNetto
            // 
            this.mnuInsertNetto.Index = 2;
            this.mnuInsertNetto.Text = "Nettó összeg [NO]";
            this.mnuInsertNetto.Click += new System.EventHandler(this.mnuInsertNetto_Click);
            // 
            // mnuInsertBrutto
            // 
            this.mnuInsertBrutto.Index = 3;
            this.mnuInsertBrutto.Text = "Bruttó összeg [BO]";
            this.mnuInsertBrutto.Click += new System.EventHandler(this.mnuInsertBrutto_Click);
            // 
            // mnuInsertCreateDate
            // 
            this.mnuInsertCreateDate.Index = 4;
            this.mnuInsertCreateDate.Text = "Kiállítás dátuma [KD]";
            this.mnuInsertCreateDate.Click += new System.EventHandler(this.mnuInsertCreateDate_Click);
            // 
            // mnuInsertDueDate
            // 
            this.mnuInsertDueDate.Index = 5;
            this.mnuInsertDueDate.Text = "Lejárat dátuma [LD]";
            this.mnuInsertDueDate.Click += new System.EventHandler(this.mnuInsertDueDate_Click);
            // 
            // mnuInsertInvPDF
            // 
            this.mnuInsertInvPDF.Enabled = false;
            this.mnuInsertInvPDF.Index = 6;
            this.mnuInsertInvPDF.Text = "Számla PDF [SP]";
            this.mnuInsertInvPDF.Click += new System.EventHandler(this.mnuInsertInvPDF_Click);
            // 
            // groupBox25
            // 
            this.groupBox25.Controls.Add(this.label41);
            this.groupBox25.Controls.Add(this.cbxQuantityControllerMailActive);
            this.groupBox25.Controls.Add(this.numQuantityControllerMailResend);
            this.groupBox25.Controls.Add(this.label42);
            this.groupBox25.Controls.Add(this.txtQuantityControllerMailTxt);
            this.groupBox25.Location = new System.Drawing.Point(12, 123);
            this.groupBox25.Name = "groupBox25";
            this.groupBox25.Size = new System.Drawing.Size(504, 104);
            this.groupBox25.TabIndex = 4;
            this.groupBox25.TabStop = false;
            this.groupBox25.Text = "Mennyiségi ellenőr email";
            // 
            // label41
            // 
            this.label41.Location = new System.Drawing.Point(416, 80);
            this.label41.Name = "label41";
            this.label41.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label41.Size = new System.Drawing.Size(40, 16);
            this.label41.TabIndex = 27;
            this.label41.Text = "nappal";
            // 
            // cbxQuantityControllerMailActive
            // 
            this.cbxQuantityControllerMailActive.Location = new System.Drawing.Point(368, 16);
            this.cbxQuantityControllerMailActive.Name = "cbxQuantityControllerMailActive";
            this.cbxQuantityControllerMailActive.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxQuantityControllerMailActive.Size = new System.Drawing.Size(56, 16);
            this.cbxQuantityControllerMailActive.TabIndex = 2;
            this.cbxQuantityControllerMailActive.Text = "?Aktiv";
            // 
            // numQuantityControllerMailResend
            // 
            this.numQuantityControllerMailResend.Location = new System.Drawing.Point(368, 78);
            this.numQuantityControllerMailResend.Maximum = new System.Decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numQuantityControllerMailResend.Name = "numQuantityControllerMailResend";
            this.numQuantityControllerMailResend.Size = new System.Drawing.Size(40, 20);
            this.numQuantityControllerMailResend.TabIndex = 3;
            // 
            // label42
            // 
            this.label42.Location = new System.Drawing.Point(368, 48);
            this.label42.Name = "label42";
            this.label42.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label42.Size = new System.Drawing.Size(112, 32);
            this.label42.TabIndex = 24;
            this.label42.Text = "Ismételt email küldés a rögzítés után";
            // 
            // txtQuantityControllerMailTxt
            // 
            this.txtQuantityControllerMailTxt.AllowNull = true;
            this.txtQuantityControllerMailTxt.ContextMenu = this.cmCheckerMenu;
            this.txtQuantityControllerMailTxt.InvalidCharSet = "";
            this.txtQuantityControllerMailTxt.Location = new System.Drawing.Point(8, 16);
            this.txtQuantityControllerMailTxt.MaxLength = 1000;
            this.txtQuantityControllerMailTxt.Multiline = true;
            this.txtQuantityControllerMailTxt.Name = "txtQuantityControllerMailTxt";
            this.txtQuantityControllerMailTxt.NullErrorMessage = "Kötelezoen kitöltendo mezo!";
            this.txtQuantityControllerMailTxt.ReadOnly = true;
            this.txtQuantityControllerMailTxt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtQuantityControllerMailTxt.Size = new System.Drawing.Size(352, 80);
            this.txtQuantityControllerMailTxt.TabIndex = 1;
            this.txtQuantityControllerMailTxt.Text = "";
            this.txtQuantityControllerMailTxt.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtQuantityControllerMailTxt.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtQuantityControllerMailTxt.ValidationMask = "";
            this.txtQuantityControllerMailTxt.ValidCharSet = "";
            // 
            // groupBox26
            // 
            this.groupBox26.Controls.Add(this.txtInvoiceControllerMailTxt);
            this.groupBox26.Controls.Add(this.label43);
            this.groupBox26.Controls.Add(this.numInvoiceControllerMailResend);
            this.groupBox26.Controls.Add(this.label44);
            this.groupBox26.Controls.Add(this.cbxInvoiceControllerMailActive);
            this.groupBox26.Location = new System.Drawing.Point(12, 235);
            this.groupBox26.Name = "groupBox26";
            this.groupBox26.Size = new System.Drawing.Size(504, 104);
            this.groupBox26.TabIndex = 3;
            this.groupBox26.TabStop = false;
            this.groupBox26.Text = "Számla engedélyező email";
            // 
            // txtInvoiceControllerMailTxt
            // 
            this.txtInvoiceControllerMailTxt.AllowNull = true;
            this.txtInvoiceControllerMailTxt.ContextMenu = this.cmCheckerMenu;
            this.txtInvoiceControllerMailTxt.InvalidCharSet = "";
            this.txtInvoiceControllerMailTxt.Location = new System.Drawing.Point(8, 16);
            this.txtInvoiceControllerMailTxt.MaxLength = 1000;
            this.txtInvoiceControllerMailTxt.Multiline = true;
            this.txtInvoiceControllerMailTxt.Name = "txtInvoiceControllerMailTxt";
            this.txtInvoiceControllerMailTxt.NullErrorMessage = "Kötelezoen kitöltendo mezo!";
            this.txtInvoiceControllerMailTxt.ReadOnly = true;
            this.txtInvoiceControllerMailTxt.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtInvoiceControllerMailTxt.Size = new System.Drawing.Size(352, 80);
            this.txtInvoiceControllerMailTxt.TabIndex = 1;
            this.txtInvoiceControllerMailTxt.Text = "";
            this.txtInvoiceControllerMailTxt.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtInvoiceControllerMailTxt.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtInvoiceControllerMailTxt.ValidationMask = "";
            this.txtInvoiceControllerMailTxt.ValidCharSet = "";
            // 
            // label43
            // 
            this.label43.Location = new System.Drawing.Point(368, 48);
            this.label43.Name = "label43";
            this.label43.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label43.Size = new System.Drawing.Size(112, 32);
            this.label43.TabIndex = 28;
            this.label43.Text = "Ismételt email küldés a rögzítés után";
            // 
            // numInvoiceControllerMailResend
            // 
            this.numInvoiceControllerMailResend.Location = new System.Drawing.Point(368, 80);
            this.numInvoiceControllerMailResend.Maximum = new System.Decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numInvoiceControllerMailResend.Name = "numInvoiceControllerMailResend";
            this.numInvoiceControllerMailResend.Size = new System.Drawing.Size(40, 20);
            this.numInvoiceControllerMailResend.TabIndex = 3;
            // 
            // label44
            // 
            this.label44.Location = new System.Drawing.Point(416, 80);
            this.label44.Name = "label44";
            this.label44.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label44.Size = new System.Drawing.Size(40, 16);
            this.label44.TabIndex = 31;
            this.label44.Text = "nappal";
            // 
            // cbxInvoiceControllerMailActive
            // 
            this.cbxInvoiceControllerMailActive.Location = new System.Drawing.Point(368, 16);
            this.cbxInvoiceControllerMailActive.Name = "cbxInvoiceControllerMailActive";
            this.cbxInvoiceControllerMailActive.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxInvoiceControllerMailActive.Size = new System.Drawing.Size(56, 16);
            this.cbxInvoiceControllerMailActive.TabIndex = 2;
            this.cbxInvoiceControllerMailActive.Text = "?Aktiv";
            // 
            // groupBox31
            // 
            this.groupBox31.Controls.Add(this.cbxCostCheckDueMessageActive);
            this.groupBox31.Controls.Add(this.txtCostCheckDueMessage);
            this.groupBox31.Controls.Add(this.label53);
            this.groupBox31.Controls.Add(this.numCostCheckDueMessageResend);
            this.groupBox31.Controls.Add(this.label54);
            this.groupBox31.Location = new System.Drawing.Point(12, 347);
            this.groupBox31.Name = "groupBox31";
            this.groupBox31.Size = new System.Drawing.Size(504, 104);
            this.groupBox31.TabIndex = 6;
            this.groupBox31.TabStop = false;
            this.groupBox31.Text = "Költség számla ellenőrzési időszakának lejárati üzenete";
            // 
            // cbxCostCheckDueMessageActive
            // 
            this.cbxCostCheckDueMessageActive.Location = new System.Drawing.Point(368, 16);
            this.cbxCostCheckDueMessageActive.Name = "cbxCostCheckDueMessageActive";
            this.cbxCostCheckDueMessageActive.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxCostCheckDueMessageActive.Size = new System.Drawing.Size(56, 16);
            this.cbxCostCheckDueMessageActive.TabIndex = 2;
            this.cbxCostCheckDueMessageActive.Text = "?Aktiv";
            // 
            // txtCostCheckDueMessage
            // 
            this.txtCostCheckDueMessage.AllowNull = true;
            this.txtCostCheckDueMessage.ContextMenu = this.cmCheckerMenu;
            this.txtCostCheckDueMessage.InvalidCharSet = "";
            this.txtCostCheckDueMessage.Location = new System.Drawing.Point(8, 16);
            this.txtCostCheckDueMessage.MaxLength = 1000;
            this.txtCostCheckDueMessage.Multiline = true;
            this.txtCostCheckDueMessage.Name = "txtCostCheckDueMessage";
            this.txtCostCheckDueMessage.NullErrorMessage = "Kötelezoen kitöltendo mezo!";
            this.txtCostCheckDueMessage.ReadOnly = true;
            this.txtCostCheckDueMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtCostCheckDueMessage.Size = new System.Drawing.Size(352, 80);
            this.txtCostCheckDueMessage.TabIndex = 1;
            this.txtCostCheckDueMessage.Text = "";
            this.txtCostCheckDueMessage.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtCostCheckDueMessage.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtCostCheckDueMessage.ValidationMask = "";
            this.txtCostCheckDueMessage.ValidCharSet = "";
            // 
            // label53
            // 
            this.label53.Location = new System.Drawing.Point(368, 48);
            this.label53.Name = "label53";
            this.label53.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label53.Size = new System.Drawing.Size(112, 32);
            this.label53.TabIndex = 33;
            this.label53.Text = "Költség ellenőrzési időszak :";
            // 
            // numCostCheckDueMessageResend
            // 
            this.numCostCheckDueMessageResend.Location = new System.Drawing.Point(368, 80);
            this.numCostCheckDueMessageResend.Maximum = new System.Decimal(new int[] {
            8,
            0,
            0,
            0});
            this.numCostCheckDueMessageResend.Name = "numCostCheckDueMessageResend";
            this.numCostCheckDueMessageResend.Size = new System.Drawing.Size(40, 20);
            this.numCostCheckDueMessageResend.TabIndex = 32;
            // 
            // label54
            // 
            this.label54.Location = new System.Drawing.Point(416, 80);
            this.label54.Name = "label54";
            this.label54.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label54.Size = new System.Drawing.Size(40, 16);
            this.label54.TabIndex = 34;
            this.label54.Text = "nap";
            // 
            // tabControllerEmailSettings
            // 
            this.tabControllerEmailSettings.Controls.Add(this.groupBox32);
            this.tabControllerEmailSettings.Location = new System.Drawing.Point(4, 22);
            this.tabControllerEmailSettings.Name = "tabControllerEmailSettings";
            this.tabControllerEmailSettings.Size = new System.Drawing.Size(528, 495);
            this.tabControllerEmailSettings.TabIndex = 6;
            this.tabControllerEmailSettings.Text = "Ellenőr email beállítások";
            // 
            // groupBox32
            // 
            this.groupBox32.Controls.Add(this.cbxCheckerSettings16);
            this.groupBox32.Controls.Add(this.cbxCheckerSettings15);
            this.groupBox32.Controls.Add(this.cbxCheckerSettings14);
            this.groupBox32.Controls.Add(this.cbxCheckerSettings13);
            this.groupBox32.Controls.Add(this.cbxCheckerSettings12);
            this.groupBox32.Controls.Add(this.cbxCheckerSettings11);
            this.groupBox32.Controls.Add(this.cbxCheckerSettings10);
            this.groupBox32.Controls.Add(this.cbxCheckerSettings09);
            this.groupBox32.Controls.Add(this.cbxCheckerSettings08);
            this.groupBox32.Controls.Add(this.cbxCheckerSettings07);
            this.groupBox32.Controls.Add(this.cbxCheckerSettings06);
            this.groupBox32.Controls.Add(this.cbxCheckerSettings05);
            this.groupBox32.Controls.Add(this.cbxCheckerSettings04);
            this.groupBox32.Controls.Add(this.cbxCheckerSettings03);
            this.groupBox32.Controls.Add(this.cbxCheckerSettings02);
            this.groupBox32.Controls.Add(this.label52);
            this.groupBox32.Controls.Add(this.label51);
            this.groupBox32.Controls.Add(this.label50);
            this.groupBox32.Controls.Add(this.label49);
            this.groupBox32.Controls.Add(this.label48);
            this.groupBox32.Controls.Add(this.label47);
            this.groupBox32.Controls.Add(this.label46);
            this.groupBox32.Controls.Add(this.label45);
            this.groupBox32.Controls.Add(this.cbxCheckerSettings01);
            this.groupBox32.Location = new System.Drawing.Point(8, 16);
            this.groupBox32.Name = "groupBox32";
            this.groupBox32.Size = new System.Drawing.Size(504, 168);
            this.groupBox32.TabIndex = 4;
            this.groupBox32.TabStop = false;
            this.groupBox32.Text = "Ellenőr email küldés beállítások";
            // 
            // cbxCheckerSettings16
            // 
            this.cbxCheckerSettings16.Location = new System.Drawing.Point(448, 128);
            this.cbxCheckerSettings16.Name = "cbxCheckerSettings16";
            this.cbxCheckerSettings16.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxCheckerSettings16.Size = new System.Drawing.Size(16, 16);
            this.cbxCheckerSettings16.TabIndex = 26;
            // 
            // cbxCheckerSettings15
            // 
            this.cbxCheckerSettings15.Location = new System.Drawing.Point(344, 128);
            this.cbxCheckerSettings15.Name = "cbxCheckerSettings15";
            this.cbxCheckerSettings15.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxCheckerSettings15.Size = new System.Drawing.Size(16, 16);
            this.cbxCheckerSettings15.TabIndex = 25;
            // 
            // cbxCheckerSettings14
            // 
            this.cbxCheckerSettings14.Location = new System.Drawing.Point(248, 128);
            this.cbxCheckerSettings14.Name = "cbxCheckerSettings14";
            this.cbxCheckerSettings14.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxCheckerSettings14.Size = new System.Drawing.Size(16, 16);
            this.cbxCheckerSettings14.TabIndex = 24;
            // 
            // cbxCheckerSettings13
            // 
            this.cbxCheckerSettings13.Location = new System.Drawing.Point(176, 128);
            this.cbxCheckerSettings13.Name = "cbxCheckerSettings13";
            this.cbxCheckerSettings13.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxCheckerSettings13.Size = new System.Drawing.Size(16, 16);
            this.cbxCheckerSettings13.TabIndex = 23;
            // 
            // cbxCheckerSettings12
            // 
            this.cbxCheckerSettings12.Location = new System.Drawing.Point(448, 104);
            this.cbxCheckerSettings12.Name = "cbxCheckerSettings12";
            this.cbxCheckerSettings12.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxCheckerSettings12.Size = new System.Drawing.Size(16, 16);
            this.cbxCheckerSettings12.TabIndex = 22;
            // 
            // cbxCheckerSettings11
            // 
            this.cbxCheckerSettings11.Location = new System.Drawing.Point(344, 104);
            this.cbxCheckerSettings11.Name = "cbxCheckerSettings11";
            this.cbxCheckerSettings11.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxCheckerSettings11.Size = new System.Drawing.Size(16, 16);
            this.cbxCheckerSettings11.TabIndex = 21;
            // 
            // cbxCheckerSettings10
            // 
            this.cbxCheckerSettings10.Location = new System.Drawing.Point(248, 104);
            this.cbxCheckerSettings10.Name = "cbxCheckerSettings10";
            this.cbxCheckerSettings10.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxCheckerSettings10.Size = new System.Drawing.Size(16, 16);
            this.cbxCheckerSettings10.TabIndex = 20;
            // 
            // cbxCheckerSettings09
            // 
            this.cbxCheckerSettings09.Location = new System.Drawing.Point(176, 104);
            this.cbxCheckerSettings09.Name = "cbxCheckerSettings09";
            this.cbxCheckerSettings09.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxCheckerSettings09.Size = new System.Drawing.Size(16, 16);
            this.cbxCheckerSettings09.TabIndex = 19;
            // 
            // cbxCheckerSettings08
            // 
            this.cbxCheckerSettings08.Location = new System.Drawing.Point(448, 80);
            this.cbxCheckerSettings08.Name = "cbxCheckerSettings08";
            this.cbxCheckerSettings08.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxCheckerSettings08.Size = new System.Drawing.Size(16, 16);
            this.cbxCheckerSettings08.TabIndex = 18;
            // 
            // cbxCheckerSettings07
            // 
            this.cbxCheckerSettings07.Location = new System.Drawing.Point(344, 80);
            this.cbxCheckerSettings07.Name = "cbxCheckerSettings07";
            this.cbxCheckerSettings07.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxCheckerSettings07.Size = new System.Drawing.Size(16, 16);
            this.cbxCheckerSettings07.TabIndex = 17;
            // 
            // cbxCheckerSettings06
            // 
            this.cbxCheckerSettings06.Location = new System.Drawing.Point(248, 80);
            this.cbxCheckerSettings06.Name = "cbxCheckerSettings06";
            this.cbxCheckerSettings06.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxCheckerSettings06.Size = new System.Drawing.Size(16, 16);
            this.cbxCheckerSettings06.TabIndex = 16;
            // 
            // cbxCheckerSettings05
            // 
            this.cbxCheckerSettings05.Location = new System.Drawing.Point(176, 80);
            this.cbxCheckerSettings05.Name = "cbxCheckerSettings05";
            this.cbxCheckerSettings05.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxCheckerSettings05.Size = new System.Drawing.Size(16, 16);
            this.cbxCheckerSettings05.TabIndex = 15;
            // 
            // cbxCheckerSettings04
            // 
            this.cbxCheckerSettings04.Location = new System.Drawing.Point(448, 56);
            this.cbxCheckerSettings04.Name = "cbxCheckerSettings04";
            this.cbxCheckerSettings04.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxCheckerSettings04.Size = new System.Drawing.Size(16, 16);
            this.cbxCheckerSettings04.TabIndex = 14;
            // 
            // cbxCheckerSettings03
            // 
            this.cbxCheckerSettings03.Location = new System.Drawing.Point(344, 56);
            this.cbxCheckerSettings03.Name = "cbxCheckerSettings03";
            this.cbxCheckerSettings03.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxCheckerSettings03.Size = new System.Drawing.Size(16, 16);
            this.cbxCheckerSettings03.TabIndex = 13;
            // 
            // cbxCheckerSettings02
            // 
            this.cbxCheckerSettings02.Location = new System.Drawing.Point(248, 56);
            this.cbxCheckerSettings02.Name = "cbxCheckerSettings02";
            this.cbxCheckerSettings02.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxCheckerSettings02.Size = new System.Drawing.Size(16, 16);
            this.cbxCheckerSettings02.TabIndex = 12;
            // 
            // label52
            // 
            this.label52.Location = new System.Drawing.Point(416, 32);
            this.label52.Name = "label52";
            this.label52.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label52.Size = new System.Drawing.Size(84, 16);
            this.label52.TabIndex = 11;
            this.label52.Text = "Rendszergazda";
            // 
            // label51
            // 
            this.label51.Location = new System.Drawing.Point(304, 32);
            this.label51.Name = "label51";
            this.label51.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label51.Size = new System.Drawing.Size(104, 16);
            this.label51.TabIndex = 10;
            this.label51.Text = "Utalás engedélyező";
            // 
            // label50
            // 
            this.label50.Location = new System.Drawing.Point(200, 32);
            this.label50.Name = "label50";
            this.label50.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label50.Size = new System.Drawing.Size(100, 16);
            this.label50.TabIndex = 9;
            this.label50.Text = "Mennyiségi ellenőr";
            // 
            // label49
            // 
            this.label49.Location = new System.Drawing.Point(144, 32);
            this.label49.Name = "label49";
            this.label49.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label49.Size = new System.Drawing.Size(56, 16);
            this.label49.TabIndex = 8;
            this.label49.Text = "Árellenőr";
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(16, 128);
            this.label48.Name = "label48";
            this.label48.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label48.Size = new System.Drawing.Size(120, 16);
            this.label48.TabIndex = 7;
            this.label48.Text = "Lejárat napján";
            // 
            // label47
            // 
            this.label47.Location = new System.Drawing.Point(16, 104);
            this.label47.Name = "label47";
            this.label47.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label47.Size = new System.Drawing.Size(112, 16);
            this.label47.TabIndex = 6;
            this.label47.Text = "Lejárat előtt 1 nappal";
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(16, 80);
            this.label46.Name = "label46";
            this.label46.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label46.Size = new System.Drawing.Size(112, 16);
            this.label46.TabIndex = 5;
            this.label46.Text = "Költség rögzítés után";
            // 
            // label45
            // 
            this.label45.Location = new System.Drawing.Point(16, 56);
            this.label45.Name = "label45";
            this.label45.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.label45.Size = new System.Drawing.Size(112, 16);
            this.label45.TabIndex = 4;
            this.label45.Text = "Költség rögzítéskor";
            // 
            // cbxCheckerSettings01
            // 
            this.cbxCheckerSettings01.Location = new System.Drawing.Point(176, 56);
            this.cbxCheckerSettings01.Name = "cbxCheckerSettings01";
            this.cbxCheckerSettings01.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.cbxCheckerSettings01.Size = new System.Drawing.Size(16, 16);
            this.cbxCheckerSettings01.TabIndex = 2;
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
            this.txtInvoiceFooter4.Validation = CashFlow.Windows.Controls.ValidationType.Common;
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
            this.txtInvoiceFooter3.Validation = CashFlow.Windows.Controls.ValidationType.Common;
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
            this.txtInvoiceFooter2.Validation = CashFlow.Windows.Controls.ValidationType.Common;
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
            this.txtInvoiceFooter1.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtInvoiceFooter1.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtInvoiceFooter1.ValidationMask = "";
            this.txtInvoiceFooter1.ValidCharSet = "";
            // 
            // tabEmail
            // 
            this.tabEmail.Controls.Add(this.groupBox27);
            this.tabEmail.Controls.Add(this.groupBox23);
            this.tabEmail.Controls.Add(this.groupBox22);
            this.tabEmail.Controls.Add(this.groupBox21);
            this.tabEmail.Controls.Add(this.groupBox20);
            this.tabEmail.Location = new System.Drawing.Point(4, 22);
            this.tabEmail.Name = "tabEmail";
            this.tabEmail.Size = new System.Drawing.Size(528, 495);
            this.tabEmail.TabIndex = 4;
            this.tabEmail.Text = "Email";
            // 
            // groupBox27
            // 
            this.groupBox27.Controls.Add(this.lbEmail5);
            this.groupBox27.Controls.Add(this.btnAddEmail5);
            this.groupBox27.Controls.Add(this.txtEmail5);
            this.groupBox27.Controls.Add(this.label33);
            this.groupBox27.Location = new System.Drawing.Point(9, 332);
            this.groupBox27.Name = "groupBox27";
            this.groupBox27.Size = new System.Drawing.Size(510, 80);
            this.groupBox27.TabIndex = 11;
            this.groupBox27.TabStop = false;
            this.groupBox27.Text = "Akciós ajánlat figyelmeztető";
            // 
            // lbEmail5
            // 
            this.lbEmail5.Location = new System.Drawing.Point(8, 14);
            this.lbEmail5.Name = "lbEmail5";
            this.lbEmail5.Size = new System.Drawing.Size(264, 56);
            this.lbEmail5.TabIndex = 4;
            this.lbEmail5.DoubleClick += new System.EventHandler(this.lbEmail5_DoubleClick);
            // 
            // btnAddEmail5
            // 
            this.btnAddEmail5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddEmail5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)), ((System.Byte)(0)));
            this.btnAddEmail5.DefaultScheme = true;
            this.btnAddEmail5.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddEmail5.Hint = "";
            this.btnAddEmail5.Location = new System.Drawing.Point(424, 53);
            this.btnAddEmail5.Name = "btnAddEmail5";
            this.btnAddEmail5.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnAddEmail5.Size = new System.Drawing.Size(72, 24);
            this.btnAddEmail5.TabIndex = 2;
            this.btnAddEmail5.Text = "Hozzáad";
            this.btnAddEmail5.Click += new System.EventHandler(this.btnAddEmail5_Click);
            // 
            // txtEmail5
            // 
            this.txtEmail5.AllowNull = true;
            this.txtEmail5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEmail5.InvalidCharSet = "";
            this.txtEmail5.Location = new System.Drawing.Point(296, 32);
            this.txtEmail5.MaxLength = 50;
            this.txtEmail5.Name = "txtEmail5";
            this.txtEmail5.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtEmail5.Size = new System.Drawing.Size(200, 20);
            this.txtEmail5.TabIndex = 1;
            this.txtEmail5.Text = "";
            this.txtEmail5.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtEmail5.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtEmail5.ValidationMask = "";
            this.txtEmail5.ValidCharSet = "";
            this.txtEmail5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEmail5_KeyPress);
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(296, 16);
            this.label33.Name = "label33";
            this.label33.TabIndex = 1;
            this.label33.Text = "Email cím";
            // 
            // groupBox23
            // 
            this.groupBox23.Controls.Add(this.lbEmail4);
            this.groupBox23.Controls.Add(this.btnAddEmail4);
            this.groupBox23.Controls.Add(this.txtEmail4);
            this.groupBox23.Controls.Add(this.label27);
            this.groupBox23.Location = new System.Drawing.Point(9, 248);
            this.groupBox23.Name = "groupBox23";
            this.groupBox23.Size = new System.Drawing.Size(510, 80);
            this.groupBox23.TabIndex = 10;
            this.groupBox23.TabStop = false;
            this.groupBox23.Text = "Akciós szállítási figyelmeztető";
            // 
            // lbEmail4
            // 
            this.lbEmail4.Location = new System.Drawing.Point(8, 14);
            this.lbEmail4.Name = "lbEmail4";
            this.lbEmail4.Size = new System.Drawing.Size(264, 56);
            this.lbEmail4.TabIndex = 4;
            this.lbEmail4.DoubleClick += new System.EventHandler(this.lbEmail4_DoubleClick);
            // 
            // btnAddEmail4
            // 
            this.btnAddEmail4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddEmail4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)), ((System.Byte)(0)));
            this.btnAddEmail4.DefaultScheme = true;
            this.btnAddEmail4.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddEmail4.Hint = "";
            this.btnAddEmail4.Location = new System.Drawing.Point(424, 53);
            this.btnAddEmail4.Name = "btnAddEmail4";
            this.btnAddEmail4.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnAddEmail4.Size = new System.Drawing.Size(72, 24);
            this.btnAddEmail4.TabIndex = 2;
            this.btnAddEmail4.Text = "Hozzáad";
            this.btnAddEmail4.Click += new System.EventHandler(this.btnAddEmail4_Click);
            // 
            // txtEmail4
            // 
            this.txtEmail4.AllowNull = true;
            this.txtEmail4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEmail4.InvalidCharSet = "";
            this.txtEmail4.Location = new System.Drawing.Point(296, 32);
            this.txtEmail4.MaxLength = 50;
            this.txtEmail4.Name = "txtEmail4";
            this.txtEmail4.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtEmail4.Size = new System.Drawing.Size(200, 20);
            this.txtEmail4.TabIndex = 1;
            this.txtEmail4.Text = "";
            this.txtEmail4.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtEmail4.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtEmail4.ValidationMask = "";
            this.txtEmail4.ValidCharSet = "";
            this.txtEmail4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEmail4_KeyPress);
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(296, 16);
            this.label27.Name = "label27";
            this.label27.TabIndex = 1;
            this.label27.Text = "Email cím";
            // 
            // groupBox22
            // 
            this.groupBox22.Controls.Add(this.lbEmail3);
            this.groupBox22.Controls.Add(this.btnAddEmail3);
            this.groupBox22.Controls.Add(this.txtEmail3);
            this.groupBox22.Controls.Add(this.label21);
            this.groupBox22.Location = new System.Drawing.Point(9, 165);
            this.groupBox22.Name = "groupBox22";
            this.groupBox22.Size = new System.Drawing.Size(510, 80);
            this.groupBox22.TabIndex = 9;
            this.groupBox22.TabStop = false;
            this.groupBox22.Text = "Akciós gyártás figyelmeztető";
            // 
            // lbEmail3
            // 
            this.lbEmail3.Location = new System.Drawing.Point(8, 14);
            this.lbEmail3.Name = "lbEmail3";
            this.lbEmail3.Size = new System.Drawing.Size(264, 56);
            this.lbEmail3.TabIndex = 4;
            this.lbEmail3.DoubleClick += new System.EventHandler(this.lbEmail3_DoubleClick);
            // 
            // btnAddEmail3
            // 
            this.btnAddEmail3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddEmail3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)), ((System.Byte)(0)));
            this.btnAddEmail3.DefaultScheme = true;
            this.btnAddEmail3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddEmail3.Hint = "";
            this.btnAddEmail3.Location = new System.Drawing.Point(424, 53);
            this.btnAddEmail3.Name = "btnAddEmail3";
            this.btnAddEmail3.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnAddEmail3.Size = new System.Drawing.Size(72, 24);
            this.btnAddEmail3.TabIndex = 2;
            this.btnAddEmail3.Text = "Hozzáad";
            this.btnAddEmail3.Click += new System.EventHandler(this.btnAddEmail3_Click);
            // 
            // txtEmail3
            // 
            this.txtEmail3.AllowNull = true;
            this.txtEmail3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEmail3.InvalidCharSet = "";
            this.txtEmail3.Location = new System.Drawing.Point(296, 32);
            this.txtEmail3.MaxLength = 50;
            this.txtEmail3.Name = "txtEmail3";
            this.txtEmail3.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtEmail3.Size = new System.Drawing.Size(200, 20);
            this.txtEmail3.TabIndex = 1;
            this.txtEmail3.Text = "";
            this.txtEmail3.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtEmail3.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtEmail3.ValidationMask = "";
            this.txtEmail3.ValidCharSet = "";
            this.txtEmail3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEmail3_KeyPress);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(296, 16);
            this.label21.Name = "label21";
            this.label21.TabIndex = 1;
            this.label21.Text = "Email cím";
            // 
            // groupBox21
            // 
            this.groupBox21.Controls.Add(this.lbEmail2);
            this.groupBox21.Controls.Add(this.btnAddEmail2);
            this.groupBox21.Controls.Add(this.txtEmail2);
            this.groupBox21.Controls.Add(this.label20);
            this.groupBox21.Location = new System.Drawing.Point(9, 83);
            this.groupBox21.Name = "groupBox21";
            this.groupBox21.Size = new System.Drawing.Size(510, 80);
            this.groupBox21.TabIndex = 8;
            this.groupBox21.TabStop = false;
            this.groupBox21.Text = "Szállítási hiány";
            // 
            // lbEmail2
            // 
            this.lbEmail2.Location = new System.Drawing.Point(8, 14);
            this.lbEmail2.Name = "lbEmail2";
            this.lbEmail2.Size = new System.Drawing.Size(264, 56);
            this.lbEmail2.TabIndex = 4;
            this.lbEmail2.DoubleClick += new System.EventHandler(this.lbEmail2_DoubleClick);
            // 
            // btnAddEmail2
            // 
            this.btnAddEmail2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddEmail2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)), ((System.Byte)(0)));
            this.btnAddEmail2.DefaultScheme = true;
            this.btnAddEmail2.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddEmail2.Hint = "";
            this.btnAddEmail2.Location = new System.Drawing.Point(424, 53);
            this.btnAddEmail2.Name = "btnAddEmail2";
            this.btnAddEmail2.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnAddEmail2.Size = new System.Drawing.Size(72, 24);
            this.btnAddEmail2.TabIndex = 2;
            this.btnAddEmail2.Text = "Hozzáad";
            this.btnAddEmail2.Click += new System.EventHandler(this.btnAddEmail2_Click);
            // 
            // txtEmail2
            // 
            this.txtEmail2.AllowNull = true;
            this.txtEmail2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEmail2.InvalidCharSet = "";
            this.txtEmail2.Location = new System.Drawing.Point(296, 32);
            this.txtEmail2.MaxLength = 50;
            this.txtEmail2.Name = "txtEmail2";
            this.txtEmail2.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtEmail2.Size = new System.Drawing.Size(200, 20);
            this.txtEmail2.TabIndex = 1;
            this.txtEmail2.Text = "";
            this.txtEmail2.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtEmail2.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtEmail2.ValidationMask = "";
            this.txtEmail2.ValidCharSet = "";
            this.txtEmail2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEmail2_KeyPress);
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(296, 16);
            this.label20.Name = "label20";
            this.label20.TabIndex = 1;
            this.label20.Text = "Email cím";
            // 
            // groupBox20
            // 
            this.groupBox20.Controls.Add(this.lbEmail1);
            this.groupBox20.Controls.Add(this.btnAddEmail1);
            this.groupBox20.Controls.Add(this.txtEmail1);
            this.groupBox20.Controls.Add(this.labEmail);
            this.groupBox20.Location = new System.Drawing.Point(8, 2);
            this.groupBox20.Name = "groupBox20";
            this.groupBox20.Size = new System.Drawing.Size(510, 80);
            this.groupBox20.TabIndex = 7;
            this.groupBox20.TabStop = false;
            this.groupBox20.Text = "Rendelési hiány";
            // 
            // lbEmail1
            // 
            this.lbEmail1.Location = new System.Drawing.Point(8, 16);
            this.lbEmail1.Name = "lbEmail1";
            this.lbEmail1.Size = new System.Drawing.Size(264, 56);
            this.lbEmail1.TabIndex = 3;
            this.lbEmail1.DoubleClick += new System.EventHandler(this.lbEmail1_DoubleClick);
            // 
            // btnAddEmail1
            // 
            this.btnAddEmail1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddEmail1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)), ((System.Byte)(0)));
            this.btnAddEmail1.DefaultScheme = true;
            this.btnAddEmail1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnAddEmail1.Hint = "";
            this.btnAddEmail1.Location = new System.Drawing.Point(424, 53);
            this.btnAddEmail1.Name = "btnAddEmail1";
            this.btnAddEmail1.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnAddEmail1.Size = new System.Drawing.Size(72, 24);
            this.btnAddEmail1.TabIndex = 2;
            this.btnAddEmail1.Text = "Hozzáad";
            this.btnAddEmail1.Click += new System.EventHandler(this.btnAddEmail1_Click);
            // 
            // txtEmail1
            // 
            this.txtEmail1.AllowNull = true;
            this.txtEmail1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEmail1.InvalidCharSet = "";
            this.txtEmail1.Location = new System.Drawing.Point(296, 32);
            this.txtEmail1.MaxLength = 50;
            this.txtEmail1.Name = "txtEmail1";
            this.txtEmail1.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtEmail1.Size = new System.Drawing.Size(200, 20);
            this.txtEmail1.TabIndex = 1;
            this.txtEmail1.Text = "";
            this.txtEmail1.Validation = CashFlow.Windows.Controls.ValidationType.Common;
            this.txtEmail1.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtEmail1.ValidationMask = "";
            this.txtEmail1.ValidCharSet = "";
            this.txtEmail1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEmail1_KeyPress);
            // 
            // labEmail
            // 
            this.labEmail.Location = new System.Drawing.Point(296, 16);
            this.labEmail.Name = "labEmail";
            this.labEmail.TabIndex = 1;
            this.labEmail.Text = "Email cím";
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
            this.mcTextBox14.Validation = CashFlow.Windows.Controls.ValidationType.Common;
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
            this.mcTextBox11.Validation = CashFlow.Windows.Controls.ValidationType.Common;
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
            this.mcTextBox12.Validation = CashFlow.Windows.Controls.ValidationType.Common;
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
            this.mcTextBox3.Validation = CashFlow.Windows.Controls.ValidationType.Common;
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
            this.mcTextBox2.Validation = CashFlow.Windows.Controls.ValidationType.Common;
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
            this.mcTextBox4.Validation = CashFlow.Windows.Controls.ValidationType.Common;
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
            this.infoBarLite1.BackStyle = CashFlow.Windows.Controls.BackStyle.Gradient;
            this.infoBarLite1.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
            this.infoBarLite1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.infoBarLite1.Dock = System.Windows.Forms.DockStyle.Top;
            this.infoBarLite1.GradientEndColor = System.Drawing.Color.White;
            this.infoBarLite1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.infoBarLite1.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
            this.infoBarLite1.Image = ((System.Drawing.Image)(resources.GetObject("infoBarLite1.Image")));
            this.infoBarLite1.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.Left;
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
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)), ((System.Byte)(0)));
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
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)), ((System.Byte)(0)));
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
            // frmSettings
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
            this.Name = "frmSettings";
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
            ((System.ComponentModel.ISupportInitialize)(this.numSpeditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCarry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numInvoiceOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStockInOut)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.groupBox33.ResumeLayout(false);
            this.groupBox30.ResumeLayout(false);
            this.groupBox19.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numActionsCarry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numActionsCreate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCarryMinValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOrderMinValue)).EndInit();
            this.groupBox18.ResumeLayout(false);
            this.groupBox17.ResumeLayout(false);
            this.groupBox16.ResumeLayout(false);
            this.groupBox15.ResumeLayout(false);
            this.groupBox10.ResumeLayout(false);
            this.groupBox28.ResumeLayout(false);
            this.groupBox29.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.tabControllerEmail.ResumeLayout(false);
            this.groupBox24.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numPriceControllerMailResend)).EndInit();
            this.groupBox25.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numQuantityControllerMailResend)).EndInit();
            this.groupBox26.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numInvoiceControllerMailResend)).EndInit();
            this.groupBox31.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numCostCheckDueMessageResend)).EndInit();
            this.tabControllerEmailSettings.ResumeLayout(false);
            this.groupBox32.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.groupBox11.ResumeLayout(false);
            this.groupBox12.ResumeLayout(false);
            this.groupBox13.ResumeLayout(false);
            this.groupBox14.ResumeLayout(false);
            this.tabEmail.ResumeLayout(false);
            this.groupBox27.ResumeLayout(false);
            this.groupBox23.ResumeLayout(false);
            this.groupBox22.ResumeLayout(false);
            this.groupBox21.ResumeLayout(false);
            this.groupBox20.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
	}
}
