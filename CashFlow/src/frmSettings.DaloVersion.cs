/*
 * Loads terminal, invoice and warehouse settings and five groups of notification email addresses
 * from the database into the settings dialog, lets the user edit them, and writes the values back.
 * LoadFormData reads each settings row through its DALO Select method, creates and re-reads a
 * default row when none exists, and fills the controls; the Load handler then adds values kept in
 * CFSettings. Each email group pairs a text box, a list box, an add button and a label whose Tag
 * holds the row ID that group updates; add handlers insert or update and reload the list, and
 * double-clicks delete. btnSave_Click refuses to save while an email box holds text that was not
 * added or any checked McTextBox fails validation, then SaveFormData writes the terminal row, the
 * invoice row and the CFSettings values.
 */
namespace CashFlow
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;
	using System.Data.SqlClient;
	using CashFlow.Windows.Controls;
	using CashFlow.BusinessLogic;
	using CashFlow.BusinessLogic.DALO;

	/// <summary>
	/// Summary description for frmInvoiceSettings.
	/// </summary>
	public partial class frmSettings : System.Windows.Forms.Form
	{
		#region Private fields
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox9;
		private PinkieControls.ButtonXP btnSave;
		private PinkieControls.ButtonXP btnCancel;
		private System.Windows.Forms.Button button1;
		private CashFlow.Windows.Controls.McTextBox txtPrefixTrAllow;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.NumericUpDown numCarry;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.CheckBox chkIsTime;
		private System.Windows.Forms.CheckBox chkIsItemSum;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.NumericUpDown numInvoiceOut;
		private System.Windows.Forms.NumericUpDown numStockInOut;
		private System.Windows.Forms.CheckBox chkIsDecimal;
		private System.Windows.Forms.CheckBox chkIsDiscount;
		private System.Windows.Forms.CheckBox chkIsDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label15;
		private CashFlow.Windows.Controls.McTextBox mcTextBox4;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBox6;
		private CashFlow.Windows.Controls.McTextBox mcTextBox14;
		private CashFlow.Windows.Controls.McTextBox mcTextBox11;
		private CashFlow.Windows.Controls.McTextBox mcTextBox12;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label26;
		private CashFlow.Windows.Controls.McTextBox mcTextBox3;
		private CashFlow.Windows.Controls.McTextBox mcTextBox2;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label9;
		private CashFlow.Windows.Controls.McTextBox txtPrefixInvoiceOut;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.CheckBox chkIsUser;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown numOrder;
		private CashFlow.Windows.Controls.McTextBox txtPrefixCarryOut;
		private System.Windows.Forms.CheckBox chkIsInvItemOneRow;
		/// <summary>
		/// TabControl whose pages btnSave_Click walks to validate McTextBoxes before saving, and
		/// whose TabPages collection the Load handler checks by count.
		/// </summary>
		private System.Windows.Forms.TabControl tabPage;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabEmail;
		/// <summary>
		/// The Tag holds the smallest EmailID of email type 3, which feeds lbEmail5; null means no
		/// row of that type is known, so the next add inserts instead of updating.
		/// </summary>
		private System.Windows.Forms.Label label33;
		/// <summary>
		/// The Tag carries the email type passed to Emails.Insert, Update and Select; it is parsed
		/// with int.Parse, so it must be set before the add button is pressed.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtEmail5;
		private PinkieControls.ButtonXP btnAddEmail5;
		/// <summary>
		/// Holds EmailItem entries of email type 3; double-click deletes the selected one.
		/// </summary>
		private System.Windows.Forms.ListBox lbEmail5;
		private System.Windows.Forms.GroupBox groupBox27;
		private System.Windows.Forms.GroupBox groupBox23;
		private System.Windows.Forms.ListBox lbEmail4;
		private PinkieControls.ButtonXP btnAddEmail4;
		private CashFlow.Windows.Controls.McTextBox txtEmail4;
		/// <summary>
		/// The Tag holds the smallest EmailID of email type 4, which feeds lbEmail4.
		/// </summary>
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.GroupBox groupBox22;
		private System.Windows.Forms.ListBox lbEmail3;
		private PinkieControls.ButtonXP btnAddEmail3;
		private CashFlow.Windows.Controls.McTextBox txtEmail3;
		/// <summary>
		/// The Tag holds the smallest EmailID of email type 2, which feeds lbEmail2.
		/// </summary>
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.GroupBox groupBox21;
		private System.Windows.Forms.ListBox lbEmail2;
		private PinkieControls.ButtonXP btnAddEmail2;
		private CashFlow.Windows.Controls.McTextBox txtEmail2;
		/// <summary>
		/// The Tag holds the smallest EmailID of email type 1, which feeds lbEmail1.
		/// </summary>
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.GroupBox groupBox20;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.NumericUpDown numActions;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.NumericUpDown numCPIn;
		private System.Windows.Forms.NumericUpDown numCPOut;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown numSpeditor;
		private System.Windows.Forms.Label label37;
		private CashFlow.Windows.Controls.McTextBox txtPrefixTrSugg;
		private System.Windows.Forms.Label label36;
		private System.Windows.Forms.NumericUpDown numTrAllow;
		private System.Windows.Forms.Label label35;
		private System.Windows.Forms.NumericUpDown numTrSugg;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.GroupBox groupBox4;
		private CashFlow.Windows.Controls.McTextBox txtEndRow1;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.GroupBox groupBox5;
		private CashFlow.Windows.Controls.McTextBox txtEndRowCash1;
		private CashFlow.Windows.Controls.McTextBox txtEndRowCheck1;
		private System.Windows.Forms.GroupBox groupBox7;
		private CashFlow.Windows.Controls.McTextBox txtEndRowInOut;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.Label label38;
		private CashFlow.Windows.Controls.McTextBox txtActionsDayLimit;
		private System.Windows.Forms.GroupBox groupBox19;
		private System.Windows.Forms.NumericUpDown numCarryMinValue;
		private System.Windows.Forms.NumericUpDown numOrderMinValue;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.GroupBox groupBox18;
		private CashFlow.Windows.Controls.McTextBox txtActionsFooter;
		private System.Windows.Forms.GroupBox groupBox17;
		private CashFlow.Windows.Controls.McTextBox txtNyito;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.GroupBox groupBox16;
		private CashFlow.Windows.Controls.McTextBox txtSpeditorFooter;
		private System.Windows.Forms.GroupBox groupBox15;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.RadioButton radProductName;
		private System.Windows.Forms.RadioButton radProductCode;
		private System.Windows.Forms.RadioButton radWareHouse;
		private System.Windows.Forms.RadioButton radOffice;
		private System.Windows.Forms.RadioButton radGeneral;
		private System.Windows.Forms.Button btnAutoSavePath;
		private CashFlow.Windows.Controls.McTextBox txtAutoSavePath;
		private System.Windows.Forms.CheckBox chkIsAutoSave;
		/// <summary>
		/// Replaced in the constructor after InitializeComponent, so the settings made there are
		/// the ones in effect.
		/// </summary>
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;
		private PinkieControls.ButtonXP btnSaveNow;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numAutoSavePeriod;
		private System.Windows.Forms.Label label5;
		private CashFlow.Windows.Controls.McTextBox txtEuroRate;
		private System.Windows.Forms.Label lblSetCurrency;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.CheckBox chkTotalInEuro;
		/// <summary>
		/// The Tag holds the smallest EmailID of email type 5, which feeds lbEmail3; the list and
		/// type numbers differ here and for lbEmail5.
		/// </summary>
		private System.Windows.Forms.Label labEmail;
		private CashFlow.Windows.Controls.McTextBox txtEmail1;
		private PinkieControls.ButtonXP btnAddEmail1;
		private System.Windows.Forms.ListBox lbEmail1;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.GroupBox groupBox11;
		private CashFlow.Windows.Controls.McTextBox txtInvoiceFooter4;
		private System.Windows.Forms.GroupBox groupBox12;
		private CashFlow.Windows.Controls.McTextBox txtInvoiceFooter3;
		private System.Windows.Forms.GroupBox groupBox13;
		private CashFlow.Windows.Controls.McTextBox txtInvoiceFooter2;
		private System.Windows.Forms.GroupBox groupBox14;
		private CashFlow.Windows.Controls.McTextBox txtInvoiceFooter1;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Button btnCompanyLogo;
		private CashFlow.Windows.Controls.McTextBox txtCompanyLogo;
		private System.Windows.Forms.CheckBox chkShowCoLogo;
		private System.Windows.Forms.Label label39;
		private System.Windows.Forms.Label label40;
		private System.Windows.Forms.NumericUpDown numPriceControllerMailResend;
		private CashFlow.Windows.Controls.McTextBox txtPriceControllerMailTxt;
		private System.Windows.Forms.CheckBox cbxPriceControllerMailActive;
		private System.Windows.Forms.TabPage tabControllerEmail;
		private System.Windows.Forms.GroupBox groupBox24;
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
		private System.Windows.Forms.ContextMenu cmCheckerMenu;
		private System.Windows.Forms.MenuItem mnuInsertPartnerData;
		private System.Windows.Forms.MenuItem mnuInsertInvNo;
		private System.Windows.Forms.MenuItem mnuInsertNetto;
		private System.Windows.Forms.MenuItem mnuInsertBrutto;
		private System.Windows.Forms.MenuItem mnuInsertCreateDate;
		private System.Windows.Forms.MenuItem mnuInsertDueDate;
		private System.Windows.Forms.MenuItem mnuInsertInvPDF;
		private System.Windows.Forms.TabPage tabControllerEmailSettings;
		private System.Windows.Forms.GroupBox groupBox32;
		private CashFlow.Windows.Controls.McTextBox txtActionsImg;
		private System.Windows.Forms.Button btnActionsImg;
		private System.Windows.Forms.Label label54;
		private System.Windows.Forms.Label label53;
		private System.Windows.Forms.NumericUpDown numCostCheckDueMessageResend;
		private CashFlow.Windows.Controls.McTextBox txtCostCheckDueMessage;
		private System.Windows.Forms.CheckBox cbxCostCheckDueMessageActive;
		private System.Windows.Forms.GroupBox groupBox31;
		private System.Windows.Forms.CheckBox cbxCheckerSettings16;
		private System.Windows.Forms.CheckBox cbxCheckerSettings15;
		private System.Windows.Forms.CheckBox cbxCheckerSettings14;
		private System.Windows.Forms.CheckBox cbxCheckerSettings13;
		private System.Windows.Forms.CheckBox cbxCheckerSettings12;
		private System.Windows.Forms.CheckBox cbxCheckerSettings11;
		private System.Windows.Forms.CheckBox cbxCheckerSettings10;
		private System.Windows.Forms.CheckBox cbxCheckerSettings09;
		private System.Windows.Forms.CheckBox cbxCheckerSettings08;
		private System.Windows.Forms.CheckBox cbxCheckerSettings07;
		private System.Windows.Forms.CheckBox cbxCheckerSettings06;
		private System.Windows.Forms.CheckBox cbxCheckerSettings05;
		private System.Windows.Forms.CheckBox cbxCheckerSettings04;
		private System.Windows.Forms.CheckBox cbxCheckerSettings03;
		private System.Windows.Forms.CheckBox cbxCheckerSettings02;
		private System.Windows.Forms.Label label52;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Label label49;
		private System.Windows.Forms.Label label48;
		private System.Windows.Forms.Label label47;
		private System.Windows.Forms.Label label46;
		private System.Windows.Forms.Label label45;
		private System.Windows.Forms.CheckBox cbxCheckerSettings01;
		private System.Windows.Forms.GroupBox groupBox29;
		private CashFlow.Windows.Controls.McTextBox txtTrAllowFooter;
		private CashFlow.Windows.Controls.McTextBox txtTrSuggFooter;
		private System.Windows.Forms.GroupBox groupBox28;
		private System.Windows.Forms.GroupBox groupBox33;
		private System.Windows.Forms.GroupBox groupBox30;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.NumericUpDown numActionsCreate;
		private System.Windows.Forms.NumericUpDown numActionsCarry;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.CheckBox chkIsVATTextVisible;
		private System.Windows.Forms.CheckBox chkIsCommTextVisible;
		/// <summary>
		/// Replaced in the constructor after InitializeComponent; btnCompanyLogo_Click uses this
		/// instance.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openFile;

		#endregion

		#region Constructors
		/// <summary>
		/// InitializeComponent must run first, because the two dialogs built below overwrite
		/// whatever the designer code assigned to openFile and folderBrowser.
		/// </summary>
		public frmSettings()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // The filter offers two entries, JPEG and BMP, and Multiselect false makes FileName a
            // single path for the logo text box.
            openFile = new OpenFileDialog();
            openFile.Filter = "Jpeg files (*.jpg;*.jpeg)|*.jpg;*.jpeg|BMP files (*.bmp)|*.bmp";
            openFile.Multiselect = false;
           
            // The folder dialog starts in the application's start folder, and without the
            // new-folder button the user can only choose a folder that already exists.
            folderBrowser = new FolderBrowserDialog();
            folderBrowser.SelectedPath    = Application.StartupPath;
            folderBrowser.ShowNewFolderButton = false;
        }

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call releases the designer container; during finalization
			// the managed components are left to the base class.
			if( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#endregion Constructors	

        
		#region General Routines 

		/// <summary>
		/// Reads own properties based on database values
		/// </summary>
		private void GetProperties() 
		{
			// Get the data from database
			this.LoadFormData();
			// Set the references
			this._terminalSetting	= _dbTerminalSetting;
			// These assignments replace the objects LoadFormData just read, so after GetProperties
			// the working fields refer to whatever the _db fields hold, not to the fresh database
			// reads.
			this._invoiceSetting   = _dbInvoiceSetting;
			this._wareHouseSetting = _dbWareHouseSetting;
            // Keeps the current form width in _width.
            this._width = this.Width;
		}

		/// <summary>
		/// Loads all data from database
		/// </summary>
		private void LoadFormData()
		{
			#region	Load Settings
			// Get Settings from database
			// Terminal settings
			_terminalSetting  =  TerminalDALO.Select(AppVars.dbCon);
			// A null result means the table has no terminal row; a default one is saved with ID 0
			// and read back, so _terminalSetting carries the stored TerminalID that SaveFormData
			// later passes to TerminalDALO.Save.
			if (_terminalSetting == null)
			{
				// This is the first run of application.
				// We need to create and save default terminal settings.
				TerminalSettings term = new TerminalSettings();
				TerminalDALO.Save(ref term, 0, AppVars.dbCon);
				_terminalSetting = TerminalDALO.Select(AppVars.dbCon);
			}
			// Each radio button reflects the stored TerminalType: WareHouse sets radWareHouse,
			// radProductCode and radProductName; Office sets radOffice and radProductName; General
			// sets only radGeneral.
			radGeneral.Checked = (_terminalSetting.TerminalType == (int)TerminalType.General);
			radOffice.Checked  = (_terminalSetting.TerminalType == (int)TerminalType.Office);
			radWareHouse.Checked = (_terminalSetting.TerminalType == (int)TerminalType.WareHouse);
			radProductCode.Checked = (_terminalSetting.TerminalType == (int)TerminalType.WareHouse);
			radProductName.Checked = (_terminalSetting.TerminalType == (int)TerminalType.WareHouse) || (_terminalSetting.TerminalType == (int)TerminalType.Office);
			// Warehouse settings
			_wareHouseSetting = WareHouseDALO.Select(AppVars.dbCon);
			
			// Emails.Select returns every stored address, and each row is routed by EmailTypeID: 1
			// to lbEmail1, 2 to lbEmail2, 3 to lbEmail5, 4 to lbEmail4, 5 to lbEmail3, with the
			// matching label Tag.
			DataTable table = Emails.Select(AppVars.dbCon);
			for (int x = 0; x<table.Rows.Count;x++)
			{
				// EmailTypeID goes through ToString and int.Parse, so a non-numeric value throws
				// FormatException; types other than 1 to 5 match no case and the row is skipped.
				switch (int.Parse(table.Rows[x]["EmailTypeID"].ToString()))
				{
					case 1:
						// The Tag keeps the minimum EmailID seen for the type: rows with IDs 7
						// then 4 leave Tag 7, then 4. The (int) casts require EmailID to come back
						// as a boxed Int32.
						if (label20.Tag == null)
							this.label20.Tag = (int)table.Rows[x]["EmailID"];
						else if ((int)table.Rows[x]["EmailID"] < (int)label20.Tag)
							this.label20.Tag = (int)table.Rows[x]["EmailID"];
						// EmailItem pairs the ID with the address text; the double-click handlers
						// read that ID back to delete the row.
						this.lbEmail1.Items.Add(new EmailItem((int)table.Rows[x]["EmailID"],table.Rows[x]["Email"].ToString()));
						break;
					case 2:
						// label21.Tag holds the smallest EmailID of type 2.
						if (label21.Tag == null)
							this.label21.Tag = (int)table.Rows[x]["EmailID"];
						else if ((int)table.Rows[x]["EmailID"] < (int)label21.Tag)
							this.label21.Tag = (int)table.Rows[x]["EmailID"];
						this.lbEmail2.Items.Add(new EmailItem((int)table.Rows[x]["EmailID"],table.Rows[x]["Email"].ToString()));
						break;
					case 3:
						// Type 3 keeps its smallest ID in label33.Tag and fills lbEmail5, not
						// lbEmail3.
						if (label33.Tag == null)
							this.label33.Tag = (int)table.Rows[x]["EmailID"];
						else if ((int)table.Rows[x]["EmailID"] < (int)label33.Tag)
							this.label33.Tag = (int)table.Rows[x]["EmailID"];
						this.lbEmail5.Items.Add(new EmailItem((int)table.Rows[x]["EmailID"],table.Rows[x]["Email"].ToString()));
						break;
					case 4:
						// Type 4 keeps its smallest ID in label27.Tag and fills lbEmail4.
						if (label27.Tag == null)
							this.label27.Tag = (int)table.Rows[x]["EmailID"];
						else if ((int)table.Rows[x]["EmailID"] < (int)label27.Tag)
							this.label27.Tag = (int)table.Rows[x]["EmailID"];
						this.lbEmail4.Items.Add(new EmailItem((int)table.Rows[x]["EmailID"],table.Rows[x]["Email"].ToString()));
						break;
					case 5:
						// Type 5 writes its smallest EmailID into labEmail.Tag.
						if (labEmail.Tag == null)
							this.labEmail.Tag = (int)table.Rows[x]["EmailID"];
						else if ((int)table.Rows[x]["EmailID"] < (int)labEmail.Tag)
							this.labEmail.Tag = (int)table.Rows[x]["EmailID"];
						this.lbEmail3.Items.Add(new EmailItem((int)table.Rows[x]["EmailID"],table.Rows[x]["Email"].ToString()));
						break;
				}
			}
			#endregion Load Settings

			#region Invoice Settings from database
			// Invoice settings
			_invoiceSetting	= InvoiceDALO.Select(AppVars.dbCon);
		   
			// As with the terminal row, a missing invoice row is created with defaults under ID 0
			// and re-read, so the controls below always have an object to read from.
			if (_invoiceSetting == null)
			{
				// This is the first run of application.
				// We need to create and save default Invoice settings
				InvoiceSettings inv = new InvoiceSettings();
				InvoiceDALO.Save(ref inv, 0, AppVars.dbCon);
				_invoiceSetting = InvoiceDALO.Select(AppVars.dbCon);
			}
			// Assigning NumericUpDown.Value throws ArgumentOutOfRangeException when the stored
			// count lies outside the control's Minimum and Maximum.
			numInvoiceOut.Value  = Convert.ToDecimal(_invoiceSetting.PrintInvoiceOut);
			numOrder.Value       = Convert.ToDecimal(_invoiceSetting.PrintOrder);
			numCarry.Value       = Convert.ToDecimal(_invoiceSetting.PrintCarryOut);
			numStockInOut.Value  = Convert.ToDecimal(_invoiceSetting.PrintStockInOut);
			// Prefix text boxes are filled as stored; SaveFormData trims them before writing back.
			txtPrefixInvoiceOut.Text  = _invoiceSetting.PrefixInvoiceOut;
			txtPrefixCarryOut.Text  = _invoiceSetting.PrefixCarryOut;
			numSpeditor.Value    = Convert.ToDecimal(_invoiceSetting.PrintCarryJegyzokonyv);
			numCPIn.Value        = Convert.ToDecimal(_invoiceSetting.PrintCashPointIn);
			numCPOut.Value       = Convert.ToDecimal(_invoiceSetting.PrintCashPointOut);
			numActions.Value     = Convert.ToDecimal(_invoiceSetting.PrintActions);
			numTrAllow.Value     = Convert.ToDecimal(_invoiceSetting.PrintTransportAllow);
			numTrSugg.Value		 = Convert.ToDecimal(_invoiceSetting.PrintTransportSugg);
			txtPrefixTrAllow.Text	 = _invoiceSetting.PrefixTransportAllow;
			txtPrefixTrSugg.Text	 = _invoiceSetting.PrefixTransportSugg;
			chkIsDate.Checked    = _invoiceSetting.IsDate;
			chkIsDiscount.Checked = _invoiceSetting.IsDiscount;
			txtEndRowCash1.Text  = _invoiceSetting.EndRowCash1;
            txtEndRowCheck1.Text = _invoiceSetting.EndRowCheck1;
            txtEndRow1.Text      = _invoiceSetting.EndRow1;
            txtEndRowInOut.Text  = _invoiceSetting.EndRowInOut;
            chkIsUser.Checked    = _invoiceSetting.IsUser;
			chkIsInvItemOneRow.Checked = _invoiceSetting.IsInvItemOneRow;
			txtEuroRate.Text = _invoiceSetting.EuroRate.ToString();
			chkTotalInEuro.Checked = _invoiceSetting.IsTotalInEuro;
			chkIsCommTextVisible.Checked=_invoiceSetting.IsCommTextVisible;
			chkIsVATTextVisible.Checked=_invoiceSetting.IsVATTextVisible;
			// The logo flag and path are set here and again by the Load handler from the same
			// _invoiceSetting object.
			chkShowCoLogo.Checked=_invoiceSetting.InvoiceLogoShow;
			txtCompanyLogo.Text  = _invoiceSetting.InvoiceLogoFile;			
			#endregion Invoice Settings

			// AllowNull is set per tab: false on tabPage1 and tabPage3, true on tabPage2. Only
			// direct children of each tab page are visited, and the exact-type test skips
			// subclasses, so McTextBoxes nested in group boxes keep their own setting.
			foreach (Control textBox in tabPage1.Controls)
			{
				if (textBox.GetType() == typeof(CashFlow.Windows.Controls.McTextBox))
					((CashFlow.Windows.Controls.McTextBox)textBox).AllowNull = false;
			}

			foreach (Control textBox in tabPage2.Controls)
			{
				if (textBox.GetType() == typeof(CashFlow.Windows.Controls.McTextBox))
					((CashFlow.Windows.Controls.McTextBox)textBox).AllowNull = true;
			}

            foreach (Control textBox in tabPage3.Controls)
			{
				if (textBox.GetType() == typeof(CashFlow.Windows.Controls.McTextBox))
					((CashFlow.Windows.Controls.McTextBox)textBox).AllowNull = false;
			}
		}

		#endregion General Methods
		
		#region Private Events
		/// <summary>
		/// Runs checkRight, then fills controls whose values come from CFSettings or from
		/// _invoiceSetting, which must already be loaded when the form is shown.
		/// </summary>
		private void frmInvoiceSettings_Load(object sender, System.EventArgs e)
		{
			checkRight();

            // The day limit is shown with ToString and read back by Double.Parse in SaveFormData,
            // so the text box must hold a number for Save to succeed.
            txtActionsDayLimit.Text = CFSettings.ActionsDayLimit.ToString();
			// This sets the text box again to the logo path loaded from the invoice settings.
			txtCompanyLogo.Text=_invoiceSetting.InvoiceLogoFile;

            // The message text and resend count come from CFSettings and are written back there by
            // SaveFormData.
            txtCostCheckDueMessage.Text = CFSettings.CostCheckDueInDayMessage;
			// The int count is widened to decimal; a value outside the control's range throws on
			// assignment.
			numCostCheckDueMessageResend.Value=CFSettings.CostCheckDueInDayMessageReSend;

			// A TabControl built in InitializeComponent has seven pages, indices 0 to 6, so
			// the two lines below run only when more pages exist. TabPage.Visible
			// also does not hide a tab header.
			if (tabPage.TabPages.Count > 8)
			{
				tabPage.TabPages[7].Visible=CFSettings.ReceiverOne;
				tabPage.TabPages[8].Visible=!CFSettings.ReceiverOne;
			}
			
			// These footer fields are loaded only when ReceiverOne is true, matching SaveFormData,
			// which writes them back only in that case; otherwise the boxes keep their designer
			// text.
			switch (CFSettings.ReceiverOne)
			{
				case true:
					this.txtActionsFooter.Text = _invoiceSetting.ActionsText;
					this.txtSpeditorFooter.Text = _invoiceSetting.SpeditorText;
					// Nyito is shown with ToString and parsed back with decimal.Parse only when
					// the box is not blank.
					this.txtNyito.Text = _invoiceSetting.Nyito.ToString();
					this.txtTrSuggFooter.Text=_invoiceSetting.TransportSuggText;
					this.txtTrAllowFooter.Text=_invoiceSetting.TransportAllowText;
                    break;
			}

			// The four invoice footers are loaded whatever ReceiverOne is, and SaveFormData always
			// writes them back.
			this.txtInvoiceFooter1.Text = _invoiceSetting.InvoiceFooter1;
			this.txtInvoiceFooter2.Text = _invoiceSetting.InvoiceFooter2;
			this.txtInvoiceFooter3.Text = _invoiceSetting.InvoiceFooter3;
			this.txtInvoiceFooter4.Text = _invoiceSetting.InvoiceFooter4;
		}

		/// <summary>
		/// Adds the typed address to email type 1: it updates the row named by label20.Tag, or
		/// inserts when no row is known or the update reports 0, then rebuilds lbEmail1 from the
		/// database.
		/// </summary>
		private void btnAddEmail1_Click(object sender, System.EventArgs e)
		{
            // A blank box returns at once, so pressing the button with no text neither validates
            // nor touches the database.
            if (txtEmail1.Text.Equals(""))
                return;

			// Nothing is written unless the McTextBox passes its own validation.
			if (txtEmail1.Validate())
			{
				int num;
				// A null Tag means no row of this type is known, so Insert is called and its
				// return value becomes the row ID kept in the Tag.
				if (this.label20.Tag == null)
				{
					//ez igaz, ha nincs még ilyen email
					num=Emails.Insert(int.Parse(txtEmail1.Tag.ToString()),txtEmail1.Text);
					this.label20.Tag = num;
				}
				else
				{
                    //update, vagy insert ?
                    num=Emails.Update((int)label20.Tag,int.Parse(txtEmail1.Tag.ToString()),txtEmail1.Text);
					// A return of 0 from Update is taken as no row changed, and the address is
					// inserted instead, with the new ID stored in the Tag.
					if (num==0)
					{
						//még nem létezett az adat, insert. Volt most már valaki rögzítés közé bekapcsolva?
						num=Emails.Insert(int.Parse(txtEmail1.Tag.ToString()),txtEmail1.Text);
						this.label20.Tag = num;
						// When the list was empty before this insert, the Tag is cleared again, so
						// the next add also goes through Insert rather than Update.
						if (lbEmail1.Items.Count==0)
							label20.Tag=null;
						
					}
				}
				// The list is cleared and refilled only with rows whose EmailID equals num, the
				// value returned by Insert or Update, so after an add the list shows that one
				// entry.
				lbEmail1.Items.Clear();
				// Select is filtered by the type parsed from the text box Tag, the same type used
				// for the write above.
				DataTable table = Emails.Select(AppVars.dbCon,int.Parse(txtEmail1.Tag.ToString()));
				for (int x = 0; x<table.Rows.Count;x++)
				{
					if ((int)table.Rows[x]["EmailID"] == num)
					{
						lbEmail1.Items.Add(new EmailItem(num,table.Rows[x]["Email"].ToString()));
						// Selecting index 0 is valid because the matching item was just added to
						// the emptied list.
						lbEmail1.SelectedIndex=0;
						txtEmail1.Clear();
                        // After a successful add the Tag holds 1, the email type of this group.
                        txtEmail1.Tag=1;
					}
				}
			}
		}

       
        /// <summary>
        /// Same insert-or-update flow as btnAddEmail1_Click, for email type 2, lbEmail2 and
        /// label21.Tag.
        /// </summary>
        private void btnAddEmail2_Click(object sender, System.EventArgs e)
		{
            if (txtEmail2.Text.Equals(""))
                return;

			// Invalid text leaves the list and the Tag as they were.
			if (txtEmail2.Validate())
			{
				int num;
				// label21.Tag is the row ID for lbEmail2, the list loaded from EmailTypeID 2.
				if (this.label21.Tag == null)
				{
					num=Emails.Insert(int.Parse(txtEmail2.Tag.ToString()),txtEmail2.Text);
					this.label21.Tag = num;
				}
				else
				{
					num=Emails.Update((int)label21.Tag,int.Parse(txtEmail2.Tag.ToString()),txtEmail2.Text);
					if (num==0)
					{
						//még nem létezett az adat, insert
						num=Emails.Insert(int.Parse(txtEmail2.Tag.ToString()),txtEmail2.Text);
						this.label21.Tag = num;
						if (lbEmail2.Items.Count==0)
							label21.Tag=null;

					}
				}
				lbEmail2.Items.Clear();
				// The list is refilled only with the row whose ID matches num.
				DataTable table = Emails.Select(AppVars.dbCon,int.Parse(txtEmail2.Tag.ToString()));
				for (int x = 0; x<table.Rows.Count;x++)
				{
					if ((int)table.Rows[x]["EmailID"] == num)
					{
						lbEmail2.Items.Add(new EmailItem(num,table.Rows[x]["Email"].ToString()));
						lbEmail2.SelectedIndex=0;
						txtEmail2.Clear();
                        // Resets the type to 2, the type LoadFormData routes into lbEmail2.
                        txtEmail2.Tag=2;
                    }
				}
			}
		}
		/// <summary>
		/// Same insert-or-update flow for lbEmail3, whose rows are email type 5 and whose row ID
		/// lives in labEmail.Tag.
		/// </summary>
		private void btnAddEmail3_Click(object sender, System.EventArgs e)
		{
            if (txtEmail3.Text.Equals(""))
                return;

			if (txtEmail3.Validate())
			{
				int num;
				// labEmail.Tag is the row ID for lbEmail3, the list loaded from EmailTypeID 5.
				if (this.labEmail.Tag == null)
				{
					num=Emails.Insert(int.Parse(txtEmail3.Tag.ToString()),txtEmail3.Text);
					this.labEmail.Tag = num;
				}
				else
				{
					num=Emails.Update((int)labEmail.Tag,int.Parse(txtEmail3.Tag.ToString()),txtEmail3.Text);
					if (num==0)
					{
						//még nem létezett az adat, insert
						num=Emails.Insert(int.Parse(txtEmail3.Tag.ToString()),txtEmail3.Text);
						this.labEmail.Tag = num;
						// When lbEmail3 was empty before the insert, labEmail.Tag is cleared so
						// the next add inserts again.
						if (lbEmail3.Items.Count==0)
							labEmail.Tag=null;

					}
				}
				lbEmail3.Items.Clear();
				DataTable table = Emails.Select(AppVars.dbCon,int.Parse(txtEmail3.Tag.ToString()));
				for (int x = 0; x<table.Rows.Count;x++)
				{
					if ((int)table.Rows[x]["EmailID"] == num)
					{
						lbEmail3.Items.Add(new EmailItem(num,table.Rows[x]["Email"].ToString()));
						lbEmail3.SelectedIndex=0;
						txtEmail3.Clear();
                        // Resets the type to 5, matching the type LoadFormData routes into
                        // lbEmail3.
                        txtEmail3.Tag=5;
                    }
				}
			}
		}
		/// <summary>
		/// Same insert-or-update flow for email type 4, lbEmail4 and label27.Tag.
		/// </summary>
		private void btnAddEmail4_Click(object sender, System.EventArgs e)
		{
            if (txtEmail4.Text.Equals(""))
                return;

			if (txtEmail4.Validate())
			{
				int num;
				if (this.label27.Tag == null)
				{
					num=Emails.Insert(int.Parse(txtEmail4.Tag.ToString()),txtEmail4.Text);
					this.label27.Tag = num;
				}
				else
				{
					num=Emails.Update((int)label27.Tag,int.Parse(txtEmail4.Tag.ToString()),txtEmail4.Text);
					if (num==0)
					{
						//még nem létezett az adat, insert
						num=Emails.Insert(int.Parse(txtEmail4.Tag.ToString()),txtEmail4.Text);
						this.label27.Tag = num;
						// When lbEmail4 was empty before the insert, label27.Tag is cleared so the
						// next add inserts again.
						if (lbEmail4.Items.Count==0)
							label27.Tag=null;

					}
				}
				lbEmail4.Items.Clear();
				DataTable table = Emails.Select(AppVars.dbCon,int.Parse(txtEmail4.Tag.ToString()));
				for (int x = 0; x<table.Rows.Count;x++)
				{
					if ((int)table.Rows[x]["EmailID"] == num)
					{
						lbEmail4.Items.Add(new EmailItem(num,table.Rows[x]["Email"].ToString()));
						lbEmail4.SelectedIndex=0;
						txtEmail4.Clear();
                        // Resets the type to 4, the type LoadFormData routes into lbEmail4.
                        txtEmail4.Tag=4;
                    }
				}
			}
		}
		/// <summary>
		/// Same insert-or-update flow for lbEmail5, whose rows are email type 3 and whose row ID
		/// lives in label33.Tag.
		/// </summary>
		private void btnAddEmail5_Click(object sender, System.EventArgs e)
		{
            if (txtEmail5.Text.Equals(""))
                return;

			if (txtEmail5.Validate())
			{
				int num;
				if (this.label33.Tag == null)
				{
					num=Emails.Insert(int.Parse(txtEmail5.Tag.ToString()),txtEmail5.Text);
					this.label33.Tag = num;
				}
				else
				{
					num=Emails.Update((int)label33.Tag,int.Parse(txtEmail5.Tag.ToString()),txtEmail5.Text);
					if (num==0)
					{
						//még nem létezett az adat, insert
						num=Emails.Insert(int.Parse(txtEmail5.Tag.ToString()),txtEmail5.Text);
						this.label33.Tag = num;
						// When lbEmail5 was empty before the insert, label33.Tag is cleared so the
						// next add inserts again.
						if (lbEmail5.Items.Count==0)
							label33.Tag=null;

					}
				}
				lbEmail5.Items.Clear();
				DataTable table = Emails.Select(AppVars.dbCon,int.Parse(txtEmail5.Tag.ToString()));
				for (int x = 0; x<table.Rows.Count;x++)
				{
					if ((int)table.Rows[x]["EmailID"] == num)
					{
						lbEmail5.Items.Add(new EmailItem(num,table.Rows[x]["Email"].ToString()));
						lbEmail5.SelectedIndex=0;
						txtEmail5.Clear();
                        // Resets the type to 3, matching the type LoadFormData routes into
                        // lbEmail5.
                        txtEmail5.Tag = 3;
                    }
				}
			}
		}
		/// <summary>
		/// Deletes the selected address from the database by its EmailItem ID and removes it from
		/// lbEmail1.
		/// </summary>
		private void lbEmail1_DoubleClick(object sender, System.EventArgs e)
		{
            // Nothing happens unless an item is selected.
            if (lbEmail1.SelectedItem != null)
            {
                Emails.Delete(((EmailItem)lbEmail1.SelectedItem).EmailID);
                // Count is read before Remove, so 1 means the list is about to become empty;
                // clearing label20.Tag then makes the next add insert instead of updating a
                // deleted row.
                if (lbEmail1.Items.Count == 1)
                    this.label20.Tag = null;
                lbEmail1.Items.Remove(lbEmail1.SelectedItem);
            } 
        }
		/// <summary>
		/// Deletes the selected type 2 address and clears label21.Tag when it was the last entry.
		/// </summary>
		private void lbEmail2_DoubleClick(object sender, System.EventArgs e)
		{
            if (lbEmail2.SelectedItem != null)
            {
                Emails.Delete(((EmailItem)lbEmail2.SelectedItem).EmailID);
                if (lbEmail2.Items.Count == 1)
                    this.label21.Tag = null;
                lbEmail2.Items.Remove(lbEmail2.SelectedItem);
            } 
        }
		/// <summary>
		/// Deletes the selected address of type 5 from the database and from lbEmail3.
		/// </summary>
		private void lbEmail3_DoubleClick(object sender, System.EventArgs e)
		{
            if (lbEmail3.SelectedItem != null)
            {
                Emails.Delete(((EmailItem)lbEmail3.SelectedItem).EmailID);
                // lbEmail3 clears labEmail.Tag, the Tag that holds its row ID.
                if (lbEmail3.Items.Count == 1)
                    this.labEmail.Tag = null;
                lbEmail3.Items.Remove(lbEmail3.SelectedItem);
            } 
        }
		/// <summary>
		/// Deletes the selected type 4 address and clears label27.Tag when it was the last entry.
		/// </summary>
		private void lbEmail4_DoubleClick(object sender, System.EventArgs e)
		{
            if (lbEmail4.SelectedItem != null)
            {
                Emails.Delete(((EmailItem)lbEmail4.SelectedItem).EmailID);
                if (lbEmail4.Items.Count == 1)
                    this.label27.Tag = null;
                lbEmail4.Items.Remove(lbEmail4.SelectedItem);
            } 
        }
		/// <summary>
		/// Deletes the selected address of type 3 from lbEmail5 and clears label33.Tag when it was
		/// the last entry.
		/// </summary>
		private void lbEmail5_DoubleClick(object sender, System.EventArgs e)
		{
            if (lbEmail5.SelectedItem != null)
            {
                Emails.Delete(((EmailItem)lbEmail5.SelectedItem).EmailID);
                if (lbEmail5.Items.Count == 1)
                    this.label33.Tag = null;
                lbEmail5.Items.Remove(lbEmail5.SelectedItem);
            } 
        }
		#endregion

        #region Save
		/// <summary>
		/// Saves form data
		/// </summary>
		private void SaveFormData()
		{
			
			#region Save Settings - név nem is okés!
			// We have to save our form data to database.
			TerminalSettings terminalSetting = _terminalSetting;

			// Each terminal type gets a flag from its radio button; the ternary yields the same
			// bool as Checked.
			terminalSetting.SetProperty((int)TerminalType.General, (radGeneral.Checked ? true : false));
			terminalSetting.SetProperty((int)TerminalType.Office, (radOffice.Checked ? true : false));
			terminalSetting.SetProperty((int)TerminalType.WareHouse, (radWareHouse.Checked ? true : false));
			// Saves under the current TerminalID and keeps the returned object, so later saves use
			// the stored values.
			_terminalSetting  =  TerminalDALO.Save(ref terminalSetting, _terminalSetting.TerminalID, AppVars.dbCon);
			
			#endregion Save Settings

			#region Save Invoice Settings
			// Invoice settings
			InvoiceSettings invSetting = this._invoiceSetting;

            // Számla példányszám				
            invSetting.PrintInvoiceOut = Convert.ToInt32(numInvoiceOut.Value);
			// Rendelés példányszám
			invSetting.PrintOrder = Convert.ToInt32(numOrder.Value);
			// Szállítói számla példányszám
			invSetting.PrintCarryOut = Convert.ToInt32(numCarry.Value);
			// Raktári bevét/kiadás számla példányszám
			invSetting.PrintStockInOut = Convert.ToInt32(numStockInOut.Value);

			// Számla Kimenő prefix
			invSetting.PrefixInvoiceOut = txtPrefixInvoiceOut.Text.Trim();
			// Szállító prefix
			invSetting.PrefixCarryOut = txtPrefixCarryOut.Text.Trim();

			// Szállítási jegyzőkönyv példányszám
			invSetting.PrintCarryJegyzokonyv = Convert.ToInt32(numSpeditor.Value);
			// Pénztári bevételi bizonylat
			invSetting.PrintCashPointIn = Convert.ToInt32(numCPIn.Value);
			// Pénztári kiadási bizonylat
			invSetting.PrintCashPointOut = Convert.ToInt32(numCPOut.Value);
			// Akciós Ajánlat
			invSetting.PrintActions = Convert.ToInt32(numActions.Value);
			// Utalási engedély
			invSetting.PrintTransportAllow = Convert.ToInt32(numTrAllow.Value);
			// Utalási javaslat
			invSetting.PrintTransportSugg = Convert.ToInt32(numTrSugg.Value);
			// Prefixes are trimmed, so surrounding spaces typed by the user are not stored.
			invSetting.PrefixTransportAllow = txtPrefixTrAllow.Text.Trim();
			invSetting.PrefixTransportSugg = txtPrefixTrSugg.Text.Trim();
			//sablonosokhoz.
			if (CFSettings.ReceiverOne==true)
			{
				// These footer texts and Nyito are written only when ReceiverOne is true;
				// otherwise the values already held in _invoiceSetting are saved unchanged.
				invSetting.ActionsText = txtActionsFooter.Text.Trim();
				invSetting.SpeditorText = txtSpeditorFooter.Text.Trim();
				// decimal.Parse uses the current culture. An empty box keeps the stored value.
				if (txtNyito.Text.Trim().Length > 0)
					invSetting.Nyito = decimal.Parse(txtNyito.Text);
				invSetting.TransportAllowText = txtTrAllowFooter.Text.Trim();
				invSetting.TransportSuggText =txtTrSuggFooter.Text.Trim();
				
			}
			// cseréltem, mert multisablonos
			invSetting.InvoiceFooter1 = txtInvoiceFooter1.Text.Trim();
			// Footers are trimmed before saving; the Load handler puts them back as stored.
			invSetting.InvoiceFooter2 = txtInvoiceFooter2.Text.Trim();
			invSetting.InvoiceFooter3 = txtInvoiceFooter3.Text.Trim();
			invSetting.InvoiceFooter4 = txtInvoiceFooter4.Text.Trim();

			// Megjelenjen a számla alján a dátum ?
			invSetting.IsDate = chkIsDate.Checked;
			// Megjelenjen engedmény ?
			invSetting.IsDiscount = chkIsDiscount.Checked;
			// Megjelenjen a számla alján a készítő ?
			invSetting.IsUser = chkIsUser.Checked;
			// A számla alján a záradék
			invSetting.EndRowCash1 = txtEndRowCash1.Text.Trim();
            invSetting.EndRowCheck1 = txtEndRowCheck1.Text.Trim();
            invSetting.EndRow1 = txtEndRow1.Text.Trim();
            invSetting.EndRowInOut = txtEndRowInOut.Text.Trim();
			// Tételek egysorosak vagy több soros legyen
			invSetting.IsInvItemOneRow = chkIsInvItemOneRow.Checked;
			// Euro árfolyam
			if (txtEuroRate.Text.Trim().Length > 0)
				invSetting.EuroRate = Convert.ToDouble(txtEuroRate.Text);
			// Végösszeg euro-ban
			invSetting.IsTotalInEuro = chkTotalInEuro.Checked;
			// Valutás számlán érték típus megjegyzés
			invSetting.IsCommTextVisible=chkIsCommTextVisible.Checked;
			// Valutás számlán ÁFA fizetési megjegyzés
			invSetting.IsVATTextVisible=chkIsVATTextVisible.Checked;
			invSetting.InvoiceLogoShow = chkShowCoLogo.Checked;
			invSetting.InvoiceLogoFile = txtCompanyLogo.Text.Trim();

			// The invoice settings are saved with ID 0, as on first run, and the returned object
			// replaces _invoiceSetting.
			this._invoiceSetting  =  InvoiceDALO.Save(ref invSetting, 0, AppVars.dbCon);
			#endregion Save Settings	

			#region	Save App Settings
			// Double.Parse throws on blank or non-numeric text; the terminal and invoice rows are
			// already saved by then, but the CFSettings values below are not set.
			CFSettings.ActionsDayLimit = Double.Parse(txtActionsDayLimit.Text);
            CFSettings.CarryActionsDayValue = Convert.ToDecimal(numActionsCarry.Value);
			CFSettings.CreateActionsDayValue = Convert.ToDecimal(numActionsCreate.Value);
			// The minimum values are copied from their NumericUpDown controls as decimals.
			CFSettings.CarryMinValue = Convert.ToDecimal(numCarryMinValue.Value);
			CFSettings.OrderMinValue = Convert.ToDecimal(numOrderMinValue.Value);
			
			CFSettings.CostCheckDueInDayMessage=txtCostCheckDueMessage.Text.Trim();
			// decimal.ToInt32 drops any fractional part: 2.7 becomes 2.
			CFSettings.CostCheckDueInDayMessageReSend=decimal.ToInt32(numCostCheckDueMessageResend.Value);

			// Called after every CFSettings assignment above, so all the new values are set before
			// SaveProperties runs.
			XmlConfigurator config = new XmlConfigurator();
			config.SaveProperties();
			#endregion Save
					
		}

		#endregion Save

		#region Button handling
		/// <summary>
		/// Checks for email text that was not added and for invalid McTextBoxes, saves, logs the
		/// elapsed time, and closes the form with DialogResult.OK; any check that fails returns and
		/// leaves the form open with nothing saved.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
            DateTime start;
            DateTime end;
            TimeSpan elapsed;
            double ticks = 0;
            // The start time is taken before the checks, so the logged time covers validation and
            // saving.
            start = DateTime.Now;
            // Text still in an email box means an address was typed but never added with its
            // button, so saving is refused and the user is told to press the add button.
            if (this.txtEmail1.Text.Length > 0
                || this.txtEmail2.Text.Length > 0
                || this.txtEmail3.Text.Length > 0
                || this.txtEmail4.Text.Length > 0
                || this.txtEmail5.Text.Length > 0)
            {
                MessageBox.Show("Email küldéshez meg kell nyomni a hozzáadás gombot is", "Információ", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Ha tedig ezen lépne túl és akár egyetlen fülön is hianyék vannak , addig ne tudjon lépni
            foreach (Control tab in tabPage.Controls)
            {
                // The walk goes three levels deep: tab pages, their direct children, then those
                // children's children. McTextBoxes placed directly on a tab page are in the middle
                // level and are not validated here.
                foreach (Control groupbox in tab.Controls)
                {
                    foreach (Control textbox in groupbox.Controls)
                    {
                        // The test compares the type name case-insensitively, so any control whose
                        // class is named McTextBox passes and is then cast.
                        if ((textbox.GetType().Name).ToUpper().Equals("MCTEXTBOX"))
                        {
                            // The first failing box logs its ValidationErrorMessage and ends the
                            // handler, so later boxes are not checked.
                            if (true != ((McTextBox)textbox).Validate())
                            {
                                AppVars.LOGGER.Error(((McTextBox)textbox).ValidationErrorMessage.ToString());
                                return;
                            }
                        }
                    }
                }
            }
			// Saving happens only after every checked box has passed.
			this.SaveFormData();
		
            end = DateTime.Now;
            elapsed = end.Subtract(start);
            // Logs the duration of the checks and the save in milliseconds at debug level.
            AppVars.LOGGER.Debug("Save ido [ms]:" + elapsed.TotalMilliseconds);

			// Setting DialogResult before Close lets a caller of ShowDialog see that the settings
			// were saved.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Saves freshly built terminal, invoice and contract settings objects under ID 1. The
		/// form's controls are not reloaded here, so they keep showing the values read earlier.
		/// </summary>
		private void btnMakeDefaults_Click(object sender, EventArgs e)
		{
			#region	Make Settings defaults
			// Terminal
			TerminalSettings terminalSettings = new TerminalSettings();
            // The new TerminalSettings object carries whatever its constructor sets.
            TerminalDALO.Save(ref terminalSettings, 1, AppVars.dbCon);
			#endregion Settings

			#region	Make Invoice Settings defaults
			// Invoice
            InvoiceSettings invoiceSettings = new InvoiceSettings();
            InvoiceDALO.Save(ref invoiceSettings, 1, AppVars.dbCon);
			#endregion Invoice Settings

			#region	Make Contract defaults
			// Contract
            ContractSettings contractSettings = new ContractSettings();
            ContractDALO.Save(ref contractSettings, 1, AppVars.dbCon);
			#endregion Contract Settings		
		}

		/// <summary>
		/// Saves only a fresh InvoiceSettings object under ID 1, leaving terminal and contract
		/// settings alone.
		/// </summary>
		private void mnuMakeInvoiceDefaults_Click(object sender, EventArgs e)
		{
			// Invoice
            InvoiceSettings invoiceSettings = new InvoiceSettings();
            InvoiceDALO.Save(ref invoiceSettings, 1, AppVars.dbCon);
		}

		/// <summary>
		/// Saves a fresh PaymentSettings object under ID 1; no control on this form shows payment
		/// settings.
		/// </summary>
		private void mnuMakeCashDefaults_Click(object sender, EventArgs e)
		{
			// Payments
			PaymentSettings paymentSettings = new PaymentSettings();
            PaymentDALO.Save(ref paymentSettings, 1, AppVars.dbCon);
		}

		/// <summary>
		/// Saves only a fresh ContractSettings object under ID 1.
		/// </summary>
		private void mnuMakeContractDefaults_Click(object sender, EventArgs e)
		{
			// Contract
            ContractSettings contractSettings = new ContractSettings();
            ContractDALO.Save(ref contractSettings, 1, AppVars.dbCon);
		}
		#endregion

        private void checkRight()
        {
        }

        #region Auto advanced save
        /// <summary>
        /// Enables or disables the four auto-save controls together, following chkIsAutoSave.
        /// </summary>
        private void cbxAdvancedSave_CheckedChanged(object sender, System.EventArgs e)
        {
            this.numAutoSavePeriod.Enabled = this.chkIsAutoSave.Checked;
            this.btnAutoSavePath.Enabled   = this.chkIsAutoSave.Checked;
            this.txtAutoSavePath.Enabled   = this.chkIsAutoSave.Checked;
            this.btnSaveNow.Enabled        = this.chkIsAutoSave.Checked;
        }

        /// <summary>
        /// Lets the user pick the backup folder; an exception is logged and shown in a message box,
        /// and the path box keeps its old text.
        /// </summary>
        private void btnAutoSavePath_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The dialog description is set on each click, before ShowDialog.
                folderBrowser.Description          = "Add meg a biztonsági mentés mappáját !";
                // Only OK copies the chosen path; Cancel leaves the text box as it was.
                if (folderBrowser.ShowDialog() == DialogResult.OK)
                {
                    txtAutoSavePath.Text           = folderBrowser.SelectedPath;                    
                }
            }
            catch (Exception exception)
            {
                AppVars.LOGGER.Error("btnAutoSavePath_Click hiba", exception);
                MessageBox.Show("Hiba! Ellenőrizd a könyvtárat.\nHibaüzenet: '" + exception.Message + "'",
                    "Error!",
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);                                        
            }
        }
        #endregion

        #region Handling default Logo
        /// <summary>
        /// Shows file selection dialog for the invoice logo
        /// </summary>
        /// <param name="sender">Object which prompted the event call</param>
        /// <param name="e">General event arguments</param>
        private void btnCompanyLogo_Click(object sender, System.EventArgs e)
        {
            // Only OK copies the chosen file path into the logo box; SaveFormData stores it
            // trimmed as InvoiceLogoFile.
            if(openFile.ShowDialog() == DialogResult.OK)
            {
                txtCompanyLogo.Text  = openFile.FileName;    
            }
        }
        #endregion


        #region SaveNow
        /// <summary>
        /// cbxAdvancedSave_CheckedChanged ties this button's Enabled state to chkIsAutoSave.
        /// </summary>
        private void btnSaveNow_Click(object sender, System.EventArgs e)
        {
            this.Save();
        }

        private void Save()
        {
        }

        #endregion SaveNow

    }
}
