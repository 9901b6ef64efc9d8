namespace CashFlow
{
	using System.Windows.Forms;
	using PinkieControls;
	using CashFlow.Windows.Controls;
	using CashFlow.DataStructures;
	using CashFlow.DataStructures.Factories;

	public partial class frmSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// Every control field below is null until InitializeComponent runs in the constructor. No
		/// member may touch them before that call.
		/// </summary>
		private System.Windows.Forms.Panel panel1;
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel2;
		private PinkieControls.ButtonXP btnCancel;
		private PinkieControls.ButtonXP btnSave;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkIsDate;
		private System.Windows.Forms.CheckBox chkIsDiscount;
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
		private PinkieControls.ButtonXP btnSaveNow;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numCarry;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.NumericUpDown numAutoSavePeriod;
		private System.Windows.Forms.Label label7;
		private CashFlow.Windows.Controls.McTextBox txtPrefixInvoiceOut;
		private System.Windows.Forms.Label label9;
		private CashFlow.Windows.Controls.McTextBox txtPrefixCarryOut;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.RadioButton radProductCode;
		private System.Windows.Forms.RadioButton radProductName;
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
		private System.Windows.Forms.GroupBox groupBox15;
		private System.Windows.Forms.RadioButton radOffice;
		private System.Windows.Forms.RadioButton radGeneral;
		private System.Windows.Forms.RadioButton radWareHouse;
		private System.Windows.Forms.Label label2;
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
		private CashFlow.Windows.Controls.McTextBox txtNyito;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.NumericUpDown numActions;
		private System.Windows.Forms.GroupBox groupBox18;
		private CashFlow.Windows.Controls.McTextBox txtActionsFooter;
		/// <summary>
		/// Despite its name, this field holds the TabControl itself. The TabPage fields (tabPage1
		/// to tabPage4, tabEmail, tabControllerEmail, tabControllerEmailSettings) are separate
		/// fields of type TabPage.
		/// </summary>
		private System.Windows.Forms.TabControl tabPage;
		private System.Windows.Forms.TabPage tabEmail;
		private System.Windows.Forms.GroupBox groupBox20;
		private System.Windows.Forms.Label labEmail;
		private System.Windows.Forms.GroupBox groupBox19;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label18;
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
		private System.Windows.Forms.MenuItem mnuInsertPartnerData;
		private System.Windows.Forms.MenuItem mnuInsertInvNo;
		private System.Windows.Forms.MenuItem mnuInsertBrutto;
		private System.Windows.Forms.MenuItem mnuInsertDueDate;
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
		private System.Windows.Forms.CheckBox cbxPriceControllerMailActive;
		private System.Windows.Forms.NumericUpDown numPriceControllerMailResend;
		private System.Windows.Forms.Label label40;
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
		private McTextBox txtActionsImg;
		private Button btnActionsImg;
		private Label label53;
		private Label label54;
		private NumericUpDown numCostCheckDueMessageResend;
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
	}
}
