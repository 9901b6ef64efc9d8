/*
 * Collects cash-point items one at a time into m_CashPointItems, shows them in an XPTable grid
 * with a running total, and hands them as a dsCashPointBiz dataset to frmReportViewerCashPoint for
 * preview or for save and print. Callers set the write-only properties before showing the dialog;
 * the Load handler reads them, fills the expense combo and, in edit mode, seeds one item from the
 * stored record. The add button turns the entry fields into a new item and clears them, while a
 * double-click moves an item back into the fields for correction. Picker dialogs fill the partner,
 * txtAtvevo with txtSzemIg, the expense and the invoice number. CreateCashPointItem validates the
 * entries, checks the balance for payouts, and closes this form with OK only when the viewer
 * returns OK.
 */
namespace CashFlow
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.SqlClient;
	using CashFlow.BusinessLogic;
	using CashFlow.Windows.Controls;
	using XPTable.Models;
	using XPTable.Events;
	using XPTable.Editors;
	using XPTable.Renderers;
	using CashFlow.Report;

	/// <summary>
	/// Summary description for frmCashPointEdit.
	/// </summary>
	public partial class frmCashPointEdit : System.Windows.Forms.Form
	{
		private GroupBox groupPartner;
		private XPTable.Models.Table table;
		private GroupBox groupItem;
		private McTextBox txtBrutto;
		private Label label14;
		private Label label11;
		private Label label3;
		private Label labKelte;
		private Label label4;
		private Label label5;
		private Label label2;
		private Label label7;
		private McTextBox txtAtvevo;
		private Button btnAtvevo;
		private Button btnAdd;
		private McTextBox txtPartner;
		private Button btnPartner;
		private Button btnJogcim;
		private DateTimePicker dtpDate;
		private McTextBox txtSzemIg;
		private McTextBox txtRemark;
		private McTextBox txtSum;
		/// <summary>
		/// Controls labFF visibility in Load and is passed on to the voucher viewer.
		/// </summary>
		private bool m_IsFFType = false;
		/// <summary>
		/// When true, Load swaps the window and labAtvevo titles, and CreateCashPointItem skips the
		/// balance check.
		/// </summary>
		private bool m_IsInCash = false;
		/// <summary>
		/// When true, Load seeds the item list from the stored record, and the viewer gets
		/// m_CashPointID and m_CashPointNumber to work on.
		/// </summary>
		private bool m_IsEdit = false;
		/// <summary>
		/// Key of the stored record in edit mode; it also becomes the ItemID of the seeded item.
		/// </summary>
		private Guid m_CashPointID = System.Guid.Empty;
		/// <summary>
		/// Filled from the uBiz column in edit mode and empty otherwise; passed only to the viewer.
		/// </summary>
		private string m_CashPointNumber = "";
		/// <summary>
		/// Partner of the item currently being entered; set by the partner picker or a double-click
		/// and reset by ClearData.
		/// </summary>
		private Guid m_PartnerID = System.Guid.Empty;
		/// <summary>
		/// Re-read from the combo on every add, so a value left here from a double-click does not
		/// reach the new item.
		/// </summary>
		private Guid m_ExpenseID = System.Guid.Empty;
		/// <summary>
		/// Set by the picker or the edited row and never reset by ClearData, so it stays for every
		/// item of the voucher.
		/// </summary>
		private Guid m_AtvevoID = System.Guid.Empty;
		/// <summary>
		/// The authoritative item list: the grid is rebuilt from it and the voucher dataset is
		/// built from it, with the grid rows only mirroring it.
		/// </summary>
		private System.Collections.ArrayList m_CashPointItems	= new System.Collections.ArrayList();
		private Panel panel1;
		private PinkieControls.ButtonXP btnSave;
		private PinkieControls.ButtonXP btnCancel;
		private PinkieControls.ButtonXP btnPrintPreview;
		private Label labFF;
		/// <summary>
		/// Starting value for dtpDate in Load and the date handed to the viewer; it is never
		/// changed here.
		/// </summary>
		private DateTime m_CashPointDate;
		private TextComboBox cmbExpense;
		private McTextBox txtBiz;
		private Label labAtvevo;
		private Button btnBiz;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmCashPointEdit() => InitializeComponent();

		/// <summary>
		/// These write-only settings are read when the voucher viewer opens, so they must be set
		/// before the dialog is shown.
		/// </summary>
		public DateTime CashPointDate
		{
			set { m_CashPointDate = value; }
		}

		public bool IsFFType
		{
			set { m_IsFFType = value; }
		}

		public bool IsInCash
		{
			set { m_IsInCash = value; }
		}

		public bool IsEdit
		{
			set { m_IsEdit = value; }
		}

		public Guid CashPointID
		{
			set { m_CashPointID = value; }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
				{
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCashPointEdit));
			txtAtvevo = new McTextBox();
			btnAtvevo = new Button();
			labAtvevo = new Label();
			groupPartner = new GroupBox();
			txtSum = new McTextBox();
			label7 = new Label();
			label4 = new Label();
			txtSzemIg = new McTextBox();
			table = new XPTable.Models.Table();
			groupItem = new GroupBox();
			cmbExpense = new TextComboBox();
			txtRemark = new McTextBox();
			label2 = new Label();
			label5 = new Label();
			txtBiz = new McTextBox();
			dtpDate = new DateTimePicker();
			labKelte = new Label();
			btnJogcim = new Button();
			label3 = new Label();
			btnAdd = new Button();
			txtBrutto = new McTextBox();
			label14 = new Label();
			txtPartner = new McTextBox();
			btnPartner = new Button();
			label11 = new Label();
			panel1 = new Panel();
			labFF = new Label();
			btnSave = new PinkieControls.ButtonXP();
			btnCancel = new PinkieControls.ButtonXP();
			btnPrintPreview = new PinkieControls.ButtonXP();
			btnBiz = new Button();
			groupPartner.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(table)).BeginInit();
			groupItem.SuspendLayout();
			panel1.SuspendLayout();
			SuspendLayout();
			// 
			// txtAtvevo
			// 
			txtAtvevo.AllowNull = true;
			txtAtvevo.BackColor = System.Drawing.SystemColors.ControlLight;
			txtAtvevo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtAtvevo.Enabled = false;
			txtAtvevo.InvalidCharSet = "";
			txtAtvevo.Location = new System.Drawing.Point(16, 33);
			txtAtvevo.MaxLength = 50;
			txtAtvevo.Name = "txtAtvevo";
			txtAtvevo.NullErrorMessage = "Kötelezően kitöltendő mező!";
			txtAtvevo.Size = new System.Drawing.Size(312, 20);
			txtAtvevo.TabIndex = 1;
			txtAtvevo.Text = "";
			txtAtvevo.Validation = ValidationType.EMPTY;
			txtAtvevo.ValidationErrorMessage = "Érvényesítési hiba!";
			txtAtvevo.ValidationMask = "";
			txtAtvevo.ValidCharSet = "";
			// 
			// btnAtvevo
			// 
			btnAtvevo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			btnAtvevo.Location = new System.Drawing.Point(336, 32);
			btnAtvevo.Name = "btnAtvevo";
			btnAtvevo.Size = new System.Drawing.Size(32, 20);
			btnAtvevo.TabIndex = 2;
			btnAtvevo.Text = "...";
			btnAtvevo.Click += new System.EventHandler(btnAtvevo_Click);
			// 
			// labAtvevo
			// 
			labAtvevo.Location = new System.Drawing.Point(16, 17);
			labAtvevo.Name = "labAtvevo";
			labAtvevo.Size = new System.Drawing.Size(48, 16);
			labAtvevo.TabIndex = 0;
			labAtvevo.Text = "Átvevő :";
			// 
			// groupPartner
			// 
			groupPartner.Controls.Add(txtSum);
			groupPartner.Controls.Add(label7);
			groupPartner.Controls.Add(label4);
			groupPartner.Controls.Add(txtSzemIg);
			groupPartner.Controls.Add(txtAtvevo);
			groupPartner.Controls.Add(btnAtvevo);
			groupPartner.Controls.Add(labAtvevo);
			groupPartner.Location = new System.Drawing.Point(16, 8);
			groupPartner.Name = "groupPartner";
			groupPartner.Size = new System.Drawing.Size(696, 64);
			groupPartner.TabIndex = 0;
			groupPartner.TabStop = false;
			groupPartner.Text = "Alapadatok";
			// 
			// txtSum
			// 
			txtSum.AllowNull = true;
			txtSum.BackColor = System.Drawing.SystemColors.ControlLight;
			txtSum.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtSum.Enabled = false;
			txtSum.InvalidCharSet = "";
			txtSum.Location = new System.Drawing.Point(568, 32);
			txtSum.Name = "txtSum";
			txtSum.NullErrorMessage = "Kötelezően kitöltendő mező!";
			txtSum.Size = new System.Drawing.Size(119, 20);
			txtSum.TabIndex = 4;
			txtSum.Text = "";
			txtSum.Validation = ValidationType.FLOAT;
			txtSum.ValidationErrorMessage = "Érvényesítési hiba!";
			txtSum.ValidationMask = "";
			txtSum.ValidCharSet = ",0123456789";
			// 
			// label7
			// 
			label7.Location = new System.Drawing.Point(568, 16);
			label7.Name = "label7";
			label7.Size = new System.Drawing.Size(87, 16);
			label7.TabIndex = 0;
			label7.Text = "Összesen";
			// 
			// label4
			// 
			label4.Location = new System.Drawing.Point(376, 16);
			label4.Name = "label4";
			label4.Size = new System.Drawing.Size(100, 16);
			label4.TabIndex = 0;
			label4.Text = "Szem.ig. szám";
			// 
			// txtSzemIg
			// 
			txtSzemIg.AllowNull = true;
			txtSzemIg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtSzemIg.InvalidCharSet = "";
			txtSzemIg.Location = new System.Drawing.Point(376, 32);
			txtSzemIg.MaxLength = 50;
			txtSzemIg.Name = "txtSzemIg";
			txtSzemIg.NullErrorMessage = "Kötelezően kitöltendő mező!";
			txtSzemIg.Size = new System.Drawing.Size(184, 20);
			txtSzemIg.TabIndex = 3;
			txtSzemIg.Text = "";
			txtSzemIg.Validation = ValidationType.EMPTY;
			txtSzemIg.ValidationErrorMessage = "Érvényesítési hiba!";
			txtSzemIg.ValidationMask = "";
			txtSzemIg.ValidCharSet = "";
			// 
			// table
			// 
			table.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
			table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
			table.FullRowSelect = true;
			table.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			table.Location = new System.Drawing.Point(16, 80);
			table.Name = "table";
			table.NoItemsText = "Üres lista";
			table.Size = new System.Drawing.Size(696, 152);
			table.TabIndex = 1;
			table.DoubleClick += new System.EventHandler(table_DoubleClick);
			// 
			// groupItem
			// 
			groupItem.Controls.Add(btnBiz);
			groupItem.Controls.Add(cmbExpense);
			groupItem.Controls.Add(txtRemark);
			groupItem.Controls.Add(label2);
			groupItem.Controls.Add(label5);
			groupItem.Controls.Add(txtBiz);
			groupItem.Controls.Add(dtpDate);
			groupItem.Controls.Add(labKelte);
			groupItem.Controls.Add(btnJogcim);
			groupItem.Controls.Add(label3);
			groupItem.Controls.Add(btnAdd);
			groupItem.Controls.Add(txtBrutto);
			groupItem.Controls.Add(label14);
			groupItem.Controls.Add(txtPartner);
			groupItem.Controls.Add(btnPartner);
			groupItem.Controls.Add(label11);
			groupItem.Location = new System.Drawing.Point(16, 232);
			groupItem.Name = "groupItem";
			groupItem.Size = new System.Drawing.Size(696, 168);
			groupItem.TabIndex = 2;
			groupItem.TabStop = false;
			// 
			// cmbExpense
			// 
			cmbExpense.AllowNull = true;
			cmbExpense.BreakSort = false;
			cmbExpense.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			cmbExpense.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			cmbExpense.Location = new System.Drawing.Point(272, 32);
			cmbExpense.Name = "cmbExpense";
			cmbExpense.NullErrorMessage = "Kötelezően kitöltendő mező!";
			cmbExpense.Size = new System.Drawing.Size(200, 21);
			cmbExpense.TabIndex = 3;
			cmbExpense.ToolBarUse = false;
			cmbExpense.ValidationErrorMessage = "Érvénytelen karakter!";
			// 
			// txtRemark
			// 
			txtRemark.AllowNull = true;
			txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtRemark.InvalidCharSet = "";
			txtRemark.Location = new System.Drawing.Point(16, 128);
			txtRemark.MaxLength = 250;
			txtRemark.Name = "txtRemark";
			txtRemark.NullErrorMessage = "Kötelezően kitöltendő mező!";
			txtRemark.Size = new System.Drawing.Size(624, 20);
			txtRemark.TabIndex = 10;
			txtRemark.Text = "";
			txtRemark.Validation = ValidationType.EMPTY;
			txtRemark.ValidationErrorMessage = "Érvényesítési hiba!";
			txtRemark.ValidationMask = "";
			txtRemark.ValidCharSet = "";
			// 
			// label2
			// 
			label2.Location = new System.Drawing.Point(16, 112);
			label2.Name = "label2";
			label2.Size = new System.Drawing.Size(96, 16);
			label2.TabIndex = 0;
			label2.Text = "Megjegyzés";
			// 
			// label5
			// 
			label5.Location = new System.Drawing.Point(14, 64);
			label5.Name = "label5";
			label5.Size = new System.Drawing.Size(100, 16);
			label5.TabIndex = 0;
			label5.Text = "Alap bizonylat";
			// 
			// txtBiz
			// 
			txtBiz.AllowNull = true;
			txtBiz.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtBiz.InvalidCharSet = "";
			txtBiz.Location = new System.Drawing.Point(14, 80);
			txtBiz.MaxLength = 50;
			txtBiz.Name = "txtBiz";
			txtBiz.NullErrorMessage = "Kötelezően kitöltendő mező!";
			txtBiz.Size = new System.Drawing.Size(200, 20);
			txtBiz.TabIndex = 6;
			txtBiz.Text = "";
			txtBiz.Validation = ValidationType.EMPTY;
			txtBiz.ValidationErrorMessage = "Érvényesítési hiba!";
			txtBiz.ValidationMask = "";
			txtBiz.ValidCharSet = "";
			// 
			// dtpDate
			// 
			dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			dtpDate.Location = new System.Drawing.Point(528, 32);
			dtpDate.Name = "dtpDate";
			dtpDate.Size = new System.Drawing.Size(110, 20);
			dtpDate.TabIndex = 5;
			dtpDate.Value = new System.DateTime(2007, 3, 25, 21, 20, 32, 328);
			// 
			// labKelte
			// 
			labKelte.Location = new System.Drawing.Point(528, 16);
			labKelte.Name = "labKelte";
			labKelte.Size = new System.Drawing.Size(100, 16);
			labKelte.TabIndex = 0;
			labKelte.Text = "Dátum";
			// 
			// btnJogcim
			// 
			btnJogcim.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			btnJogcim.Location = new System.Drawing.Point(481, 32);
			btnJogcim.Name = "btnJogcim";
			btnJogcim.Size = new System.Drawing.Size(32, 20);
			btnJogcim.TabIndex = 4;
			btnJogcim.Text = "...";
			btnJogcim.Click += new System.EventHandler(btnJogcim_Click);
			// 
			// label3
			// 
			label3.Location = new System.Drawing.Point(272, 16);
			label3.Name = "label3";
			label3.Size = new System.Drawing.Size(120, 16);
			label3.TabIndex = 0;
			label3.Text = "Jogcím";
			// 
			// btnAdd
			// 
			btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			btnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			btnAdd.Location = new System.Drawing.Point(656, 64);
			btnAdd.Name = "btnAdd";
			btnAdd.Size = new System.Drawing.Size(24, 41);
			btnAdd.TabIndex = 11;
			btnAdd.Text = "+";
			btnAdd.Click += new System.EventHandler(btnAdd_Click);
			// 
			// txtBrutto
			// 
			txtBrutto.AllowNull = true;
			txtBrutto.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtBrutto.InvalidCharSet = "";
			txtBrutto.Location = new System.Drawing.Point(272, 80);
			txtBrutto.Name = "txtBrutto";
			txtBrutto.NullErrorMessage = "Kötelezően kitöltendő mező!";
			txtBrutto.Size = new System.Drawing.Size(200, 20);
			txtBrutto.TabIndex = 7;
			txtBrutto.Text = "";
			txtBrutto.Validation = ValidationType.FLOAT;
			txtBrutto.ValidationErrorMessage = "Érvényesítési hiba!";
			txtBrutto.ValidationMask = "";
			txtBrutto.ValidCharSet = ",0123456789";
			// 
			// label14
			// 
			label14.Location = new System.Drawing.Point(272, 64);
			label14.Name = "label14";
			label14.Size = new System.Drawing.Size(80, 16);
			label14.TabIndex = 0;
			label14.Text = "Végösszeg";
			// 
			// txtPartner
			// 
			txtPartner.AllowNull = true;
			txtPartner.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			txtPartner.Enabled = false;
			txtPartner.InvalidCharSet = "";
			txtPartner.Location = new System.Drawing.Point(14, 32);
			txtPartner.Name = "txtPartner";
			txtPartner.NullErrorMessage = "Kötelezően kitöltendő mező!";
			txtPartner.Size = new System.Drawing.Size(200, 20);
			txtPartner.TabIndex = 1;
			txtPartner.Text = "";
			txtPartner.Validation = ValidationType.EMPTY;
			txtPartner.ValidationErrorMessage = "Érvényesítési hiba!";
			txtPartner.ValidationMask = "";
			txtPartner.ValidCharSet = "";
			// 
			// btnPartner
			// 
			btnPartner.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			btnPartner.Location = new System.Drawing.Point(224, 32);
			btnPartner.Name = "btnPartner";
			btnPartner.Size = new System.Drawing.Size(32, 20);
			btnPartner.TabIndex = 2;
			btnPartner.Text = "...";
			btnPartner.Click += new System.EventHandler(btnPartner_Click);
			// 
			// label11
			// 
			label11.Location = new System.Drawing.Point(14, 16);
			label11.Name = "label11";
			label11.Size = new System.Drawing.Size(120, 16);
			label11.TabIndex = 0;
			label11.Text = "Partner :";
			// 
			// panel1
			// 
			panel1.Controls.Add(labFF);
			panel1.Controls.Add(btnSave);
			panel1.Controls.Add(btnCancel);
			panel1.Controls.Add(btnPrintPreview);
			panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			panel1.Location = new System.Drawing.Point(0, 408);
			panel1.Name = "panel1";
			panel1.Size = new System.Drawing.Size(728, 48);
			panel1.TabIndex = 8;
			// 
			// labFF
			// 
			labFF.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			labFF.ForeColor = System.Drawing.Color.Red;
			labFF.Location = new System.Drawing.Point(233, 17);
			labFF.Name = "labFF";
			labFF.Size = new System.Drawing.Size(19, 14);
			labFF.TabIndex = 10;
			labFF.Text = "FF";
			// 
			// btnSave
			// 
			btnSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			btnSave.DefaultScheme = true;
			btnSave.DialogResult = System.Windows.Forms.DialogResult.None;
			btnSave.Hint = "";
			btnSave.Location = new System.Drawing.Point(128, 13);
			btnSave.Name = "btnSave";
			btnSave.Size = new System.Drawing.Size(100, 24);
			btnSave.TabIndex = 2;
			btnSave.Text = "Rögzít és nyomtat";
			btnSave.Click += new System.EventHandler(btnSave_Click);
			// 
			// btnCancel
			// 
			btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			btnCancel.DefaultScheme = true;
			btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			btnCancel.Hint = "";
			btnCancel.Location = new System.Drawing.Point(616, 13);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new System.Drawing.Size(88, 24);
			btnCancel.TabIndex = 4;
			btnCancel.Text = "Mégse";
			// 
			// btnPrintPreview
			// 
			btnPrintPreview.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			btnPrintPreview.DefaultScheme = true;
			btnPrintPreview.DialogResult = System.Windows.Forms.DialogResult.None;
			btnPrintPreview.Hint = "";
			btnPrintPreview.Location = new System.Drawing.Point(16, 13);
			btnPrintPreview.Name = "btnPrintPreview";
			btnPrintPreview.Size = new System.Drawing.Size(96, 24);
			btnPrintPreview.TabIndex = 1;
			btnPrintPreview.Text = "Nyomtatási kép";
			btnPrintPreview.Click += new System.EventHandler(btnPrintPreview_Click);
			// 
			// btnBiz
			// 
			btnBiz.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			btnBiz.Location = new System.Drawing.Point(224, 80);
			btnBiz.Name = "btnBiz";
			btnBiz.Size = new System.Drawing.Size(32, 20);
			btnBiz.TabIndex = 12;
			btnBiz.Text = "...";
			btnBiz.Click += new System.EventHandler(btnBiz_Click);
			// 
			// frmCashPointEdit
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(728, 456);
			Controls.Add(panel1);
			Controls.Add(groupItem);
			Controls.Add(table);
			Controls.Add(groupPartner);
			FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmCashPointEdit";
			ShowInTaskbar = false;
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "Pénztári kiadások rögzítése";
			Load += new System.EventHandler(frmCashPointEdit_Load);
			groupPartner.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(table)).EndInit();
			groupItem.ResumeLayout(false);
			panel1.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion

		

		/// <summary>
		/// Titles follow IsInCash. The item date starts at the cash-point day. In edit mode the
		/// stored row becomes the single item, and its voucher number and recipient are kept.
		/// </summary>
		private void frmCashPointEdit_Load(object sender, System.EventArgs e)
		{
			try
			{
				if (m_IsInCash)
				{
					Text = "Pénztári bevételek rögzítése";
					labAtvevo.Text = "Befizető :";
				}
				labFF.Visible = m_IsFFType;
				// The short format is applied before the value is set, so the picker shows only
				// the day.
				Helpers.SetShortDateFormat(dtpDate);
				dtpDate.Value = m_CashPointDate;

				// Kept in dtExpense because the edit branch below looks up the expense name in the
				// same table.
				System.Data.DataTable dtExpense = CashPoint.GetExpense().Tables[0];
				cmbExpense.BreakSort = true;
				cmbExpense.LoadListItem(dtExpense, "uID", "cName", false);

				if (m_IsEdit)
				{
					System.Data.DataSet ds = CashPoint.GetCashPointForEditing(m_CashPointID);
					// An empty result seeds nothing and leaves the grid empty, with no message.
					if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
					{
						System.Data.DataRow dr = ds.Tables[0].Rows[0];
						m_CashPointNumber = dr["uBiz"].ToString();
						// A DBNull column gives an empty string, so a missing cAtvevoID leaves
						// m_AtvevoID as Guid.Empty.
						if (dr["cAtvevoID"].ToString().Length > 0)
							m_AtvevoID = new Guid(dr["cAtvevoID"].ToString());
						txtAtvevo.Text = dr["cBizAtvevo"].ToString();
						txtSzemIg.Text = dr["cBizAtvevoSzemIg"].ToString();

						// Each ID column that is empty or null becomes Guid.Empty; non-empty text
						// that is not a GUID throws FormatException, which the catch below shows.
						Guid partnerID = dr["uPartnerID"].ToString().Length > 0 ? new Guid(dr["uPartnerID"].ToString()) : Guid.Empty;
						Guid expenseID = dr["uExpenseID"].ToString().Length > 0 ? new Guid(dr["uExpenseID"].ToString()) : Guid.Empty;
						Guid advanceID = dr["uCashPointID"].ToString().Length > 0 ? new Guid(dr["uCashPointID"].ToString()) : Guid.Empty;
						string expenseName = "";
						// Matches by the string form of the GUIDs. When no row matches,
						// expenseName stays "", and when several match, the last one wins.
						foreach (System.Data.DataRow er in dtExpense.Rows)
							if (er["uID"].ToString() == expenseID.ToString())
								expenseName = er["cName"].ToString();

						// The seeded item reuses m_CashPointID as its ItemID and passes advanceID
						// read from uCashPointID, so a double-click on it finds it like any other
						// item.
						m_CashPointItems.Add(new CashPointItem(m_CashPointID, partnerID, dr["cPartnerName"].ToString(),
							expenseID, expenseName, Convert.ToDateTime(dr["dDate"]), Helpers.ConvertToDouble(dr["nBrutto"].ToString()),
							dr["cBizInvoice"].ToString(), advanceID, "", dr["cRemark"].ToString()));
					}
				}
				// Runs in both modes, so the grid always gets its columns even when the list is
				// empty.
				FillDatagrid(Guid.Empty);
			}
			catch(System.Exception err) 
			{
				// Errors are only shown; the form stays open with whatever was loaded before the
				// failure.
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", err);
			} 
		}

		/// <summary>
		/// Adds the entered item to the list; an empty amount is refused.
		/// </summary>
		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Any amount not above zero, such as 0 or a negative value, stops here with a
				// warning and puts the focus back on txtBrutto.
				double brutto = Helpers.ConvertToDouble(txtBrutto.Text);
				if (brutto <= 0)
				{
					MessageBox.Show("Kérem adja meg a végösszeget!",
						"Figyelmeztetés", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					txtBrutto.Focus();
					return;
				}

				m_ExpenseID = Guid.Empty;
				// An empty or missing combo selection leaves the expense as Guid.Empty, and the
				// expense name then becomes "".
				if (cmbExpense.SelectedValue != null && cmbExpense.SelectedValue.ToString().Length > 0)
					m_ExpenseID = new Guid(cmbExpense.SelectedValue.ToString());

				// A fresh GUID becomes the ItemID that links the grid row back to this item. The
				// date keeps only its day part, and the partner is not checked, so it may be
				// Guid.Empty.
				CashPointItem item = new CashPointItem(Guid.NewGuid(), m_PartnerID, txtPartner.Text,
					m_ExpenseID, m_ExpenseID == Guid.Empty ? "" : cmbExpense.Text, dtpDate.Value.Date, brutto,
					txtBiz.Text, Guid.Empty, "", txtRemark.Text);
				m_CashPointItems.Add(item);
				FillDatagrid(item.ItemID);
				// Entry fields are cleared only after the item is safely in the list and the grid
				// has been rebuilt.
				ClearData();
			}
			catch(System.Exception err) 
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", err);
			} 
		}

		/// <summary>
		/// Takes the double-clicked item out of the list and back into the entry fields.
		/// </summary>
		private void table_DoubleClick(object sender, System.EventArgs e)
		{
			try
			{
				Guid id = GetSelectedItemID();
				// Guid.Empty means no row was selected, so nothing changes.
				if (id == Guid.Empty)
					return;
				// Linear search by ItemID; only the first match is copied into the fields and
				// taken out of the list.
				for (int l = 0; l < m_CashPointItems.Count; l++)
				{
					CashPointItem item = (CashPointItem)m_CashPointItems[l];
					if (item.ItemID != id)
						continue;
					m_PartnerID = item.PartnerID;
					txtPartner.Text = item.PartnerName;
					m_ExpenseID = item.ExpenseID;
					if (item.ExpenseID != Guid.Empty)
						cmbExpense.SelectedValue = item.ExpenseID.ToString();
					dtpDate.Value = item.Date;
					txtBiz.Text = item.BizInvoice;
					// Written with the current culture's formatting, which is the same text
					// txtBrutto is parsed from on the next add.
					txtBrutto.Text = item.Brutto.ToString();
					txtRemark.Text = item.Remark;
					m_CashPointItems.RemoveAt(l);
					break;
				}
				// Runs before the rebuild so that it still sees the current selection; the rebuild
				// below then makes the grid match the list again.
				RemoveSelectedItemID();
				FillDatagrid(Guid.Empty);
			}
			catch(System.Exception err) 
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", err);
			} 
		}

		/// <summary>
		/// Rebuilds columns and rows from m_CashPointItems and totals their Brutto into txtSum.
		/// Items of 1200.5 and 300 give a total of 1500.5, printed in the current culture's format.
		/// </summary>
		private void FillDatagrid(Guid ID)
		{
			try
			{
				// Paired with EndUpdate at the end, so the table redraws once after the columns
				// and rows are replaced.
				table.BeginUpdate();

				XPTable.Models.TextColumn c1 		= new TextColumn();
				c1.Text		= "ID";
				c1.Editable	= false;
				c1.Visible	= false;
				c1.Width	= 100;

				XPTable.Models.TextColumn c2 		= new TextColumn();
				c2.Text		= "Partner";
				c2.Editable	= false;
				c2.Sortable = false;
				c2.Width	= 180;

				XPTable.Models.TextColumn c3 = new TextColumn();
				c3.Text		= "Jogcím";
				c3.Editable	= false;
				c3.Sortable = false;
				c3.Width	= 160;

				XPTable.Models.TextColumn c4 		= new TextColumn();
				c4.Text		= "Dátum";
				c4.Editable	= false;
				c4.Sortable = false;
				c4.Width	= 70;

				XPTable.Models.TextColumn c5 		= new TextColumn();
				c5.Text		= "Alap biz.";
				c5.Editable	= false;
				c5.Sortable = false;
				c5.Width	= 100;

				XPTable.Models.TextColumn c6 		= new TextColumn();
				c6.Text			= "Végösszeg";
				c6.Editable		= false;
				c6.Sortable		= false;
				c6.Alignment	= XPTable.Models.ColumnAlignment.Right;
				c6.Width		= 80;

				XPTable.Models.TextColumn c7 		= new TextColumn();
				c7.Text			= "Előleg";
				c7.Editable		= false;
				c7.Sortable		= false;
				c7.Alignment	= XPTable.Models.ColumnAlignment.Right;
				c7.Width		= 100;

				XPTable.Models.TextColumn c8 		= new TextColumn();
				c8.Text			= "Remark";
				c8.Visible		= false;

				XPTable.Models.TextColumn c9 		= new TextColumn();
				c9.Text			= "PartnerID";
				c9.Visible		= false;

				XPTable.Models.TextColumn c10 		= new TextColumn();
				c10.Text		= "ExpenseID";
				c10.Visible		= false;


				// The column order must match the cell order built below. GetSelectedItemID reads
				// the item ID from column 0, and the hidden columns carry remark, partner ID and
				// expense ID.
				table.ColumnModel = new ColumnModel(new Column[] {c1,c2,c3,c4,c5,c6,c7,c8,c9,c10});

				// A new model on every call replaces all earlier rows instead of appending to
				// them.
				TableModel tm = new TableModel();
				Row row = new Row();

				int numToInsert = m_CashPointItems.Count;

				if (numToInsert >0)
				{
					CashPointItem item = new CashPointItem();
					double sum = 0;
					// Totals the Brutto values in the same pass that builds the rows, so the total
					// always matches the listed items.
					for(int l=0; l < m_CashPointItems.Count; l++)
					{
						item = (CashPointItem)m_CashPointItems[l];
						sum = sum + item.Brutto;

						// The date cell keeps the first 10 characters of the culture-formatted
						// date. A shorter date string makes Substring throw.
						row = new XPTable.Models.Row(new XPTable.Models.Cell[] {
																				   new XPTable.Models.Cell(item.ItemID.ToString()),
																				   new XPTable.Models.Cell(item.PartnerName),
																				   new XPTable.Models.Cell(item.ExpenseName),
																				   new XPTable.Models.Cell(item.Date.ToString().Substring(0,10)),
																				   new XPTable.Models.Cell(item.BizInvoice),
																				   new XPTable.Models.Cell(Helpers.FormatDouble(item.Brutto,2).ToString()),
																				   new XPTable.Models.Cell(item.AdvanceNo),
																				   new XPTable.Models.Cell(item.Remark),
																				   new XPTable.Models.Cell(item.PartnerID.ToString()),
																				   new XPTable.Models.Cell(item.ExpenseID.ToString())});
						tm.Rows.Add(row);
					}
				
					// With an empty list txtSum is not touched, so a previous total stays visible.
					txtSum.Text = sum.ToString();
				}

				// The model is assigned only after it has been filled.
				table.TableModel=tm;
				table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
				// Adds 3 to the row height the model starts with.
				table.TableModel.RowHeight +=3;
				table.FullRowSelect = true;

				table.EndUpdate();
			}
			catch(Exception e) 
			{
				// Passes the exception up to the caller, whose catch shows it.
				throw e;
			} 
		}

		private void btnAtvevo_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Modal partner picker in select mode; cancelling leaves m_AtvevoID, txtAtvevo and
				// txtSzemIg as they were.
				frmPartnerSelect form = new frmPartnerSelect();
				form.SelectMode	= true;
				form.ShowDialog();

				// Picking the recipient also fills the ID card number, which CreateCashPointItem
				// requires to be non-empty.
				if (form.DialogResult == DialogResult.OK)
				{
					m_AtvevoID		= form.SelectedItemID;
					txtAtvevo.Text	= form.SelectedItemName;
					txtSzemIg.Text	= form.SzemIg;
				}


			}
			catch(System.Exception err) 
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", err);
			} 
		}

		private void btnPartner_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Same picker as for txtAtvevo, but the result only sets the partner of the next
				// item to be added.
				frmPartnerSelect form = new frmPartnerSelect();
				form.SelectMode	= true;
				form.ShowDialog();

				if (form.DialogResult == DialogResult.OK)
				{
					m_PartnerID		= form.SelectedItemID;
					txtPartner.Text	= form.SelectedItemName;
				}


			}
			catch(System.Exception err) 
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", err);
			} 
		}

		private void btnJogcim_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Selecting in this dialog also allows expenses to be added there, which is why
				// the list is reloaded below.
				frmExpense exp = new frmExpense();
				exp.IsSelected = true;
				if (exp.ShowDialog() == DialogResult.OK)
				{	
					System.Data.DataSet ds = CashPoint.GetExpense();
					if (ds.Tables.Count > 0)
					{
						System.Data.DataTable dt = ds.Tables[0];
						cmbExpense.BreakSort = true;
						// The expense list is reloaded before selecting, so the expense picked in
						// the dialog is among the items.
						cmbExpense.LoadListItem(dt, "uID", "cName", false);
					}
	
					// Values were loaded from uID, so the selection is matched by the GUID's
					// string form.
					cmbExpense.SelectedValue = exp.SelectedExpense.ToString();
				}
			}
			catch(System.Exception err) 
			{
				// On failure DialogResult is reset to None so the error does not close this
				// dialog.
				this.DialogResult = DialogResult.None;
				// Errors are shown and the combo keeps its previous list.
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", err);
			} 
		}

		/// <summary>
		/// Maps the selected grid row back to an item through the hidden ID column;
		/// table_DoubleClick uses it to find the item.
		/// </summary>
		public System.Guid GetSelectedItemID()
		{
			try
			{
				System.Guid id = System.Guid.Empty;

				// Returns Guid.Empty when no row is selected.
				if(this.table.SelectedIndicies.Length > 0)
				{
					// When several rows are selected, only the first selected index is used.
					int index					= this.table.SelectedIndicies[0];  
					XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
					XPTable.Models.Row row		= new XPTable.Models.Row();;
					tm							= table.TableModel;
					row							= (XPTable.Models.Row)tm.Rows[index];
					// Throws FormatException if column 0 does not hold GUID text; the catch passes
					// it on.
					id							= new System.Guid(row.Cells[0].Text.ToString());
				}
				return id;
			}
			catch (Exception err)
			{
				// Passes the exception up to the caller, whose catch shows it.
				throw err;
			};
		}

		/// <summary>
		/// Clears only the item entry fields; the recipient, ID card number and listed items stay.
		/// </summary>
		private void ClearData()
		{
			try
			{
				m_PartnerID		= Guid.Empty;
				txtPartner.Text = "";
				m_ExpenseID		= Guid.Empty;
				// Index -1 clears the combo's selection, so the next add reads no expense unless
				// the user picks one.
				cmbExpense.SelectedIndex = -1;
				txtBiz.Text		= "";
				txtBrutto.Text	= "";
				txtRemark.Text	= "";
			}
			catch(Exception e) 
			{
				throw e;
			} 
		}

		/// <summary>
		/// Called by table_DoubleClick after the item has been taken out of m_CashPointItems, so
		/// the grid row goes too.
		/// </summary>
		public void RemoveSelectedItemID()
		{
			try
			{
				System.Guid id = System.Guid.Empty;

				if(this.table.SelectedIndicies.Length > 0)
				{
					// The row at the first selected index is removed from the live table model.
					int index					= this.table.SelectedIndicies[0];  
					XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
					tm							= table.TableModel;
					// Only the table model row is removed; m_CashPointItems is not touched.
					tm.Rows.RemoveAt(index);
				}
			}
			catch (Exception err)
			{
				// Passes the exception up to the caller, whose catch shows it.
				throw err;
			};
		}

		/// <summary>
		/// isview is true for print preview and false for save and print. Checks run in order
		/// (items, recipient, ID card number), and the first failure stops with a warning.
		/// </summary>
		private void CreateCashPointItem(bool isview)
		{
			try
			{
				// The guard counts table rows, but the dataset below is built from
				// m_CashPointItems.
				if (table.RowCount == 0)
				{
					MessageBox.Show("Kérem rögzítse előbb a kiadási tételeket!",
							"Figyelmeztetés", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if (this.txtAtvevo.Text == "")
				{
					MessageBox.Show("Kérem válassza ki az átvevőt!",
						"Figyelmeztetés", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if (this.txtSzemIg.Text == "")
				{
					MessageBox.Show("Kérem töltse ki az átvevő szem.ig. számát!",
						"Figyelmeztetés", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// A typed dataset whose "Table" table defines the columns filled below.
				System.Data.DataSet dsBiz = new dsCashPointBiz();

				System.Data.DataRow newrow;

				// This total drives the balance check below.
				double sumbrutto = 0;

				CashPointItem item = new CashPointItem();

				for (int l=0; l< m_CashPointItems.Count; l++)
				{
					item = (CashPointItem)m_CashPointItems[l];

					// The "Table" rows must carry every column the voucher viewer reads.
					// cCashPointNumber is left empty here.
					newrow						= dsBiz.Tables["Table"].NewRow();
					newrow["cBizInvoice"]		= item.BizInvoice;
					newrow["cCashPointNumber"]	= "";
					newrow["PartnerName"]		= item.PartnerName; 
					newrow["ExpenseName"]		= item.ExpenseName; 
					newrow["nBrutto"]			= item.Brutto; 
					sumbrutto					= sumbrutto + item.Brutto;
					newrow["dDate"]				= item.Date;
					newrow["uPartnerID"]		= item.PartnerID;
					newrow["uExpenseID"]		= item.ExpenseID;
					newrow["cRemark"]			= item.Remark;

					dsBiz.Tables["Table"].Rows.Add(newrow);
				}

				// The balance check runs only when m_IsInCash is false; otherwise the payout goes
				// straight to the voucher.
				if (m_IsInCash==false)
				{ 
					// Fetched only for payouts, right before the comparison, so it reflects the
					// balance at the time of saving.
					double balance = CashPoint.GetCashPointBalance();
					// The warning fires only when the balance is strictly below the total. A
					// balance of 1000 against items totalling 1500 asks first, while a balance of
					// exactly 1500 goes ahead silently.
					if (balance < sumbrutto)
					{	
						string message = "A tételek rögzítésével a pénztár egyenlege negatív lesz!\nBiztos folytatja?";

						if (MessageBox.Show(message, "Kérdés", 	MessageBoxButtons.YesNo, 
							MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
						{
							// Resetting DialogResult to None keeps this modal dialog open after
							// the user declines.
							this.DialogResult = DialogResult.None;
							return;
						};
					}
				}

				// **************************** RIPORT ***************************************************
				frmReportViewerCashPoint frmReportImport = new frmReportViewerCashPoint();
				// Every setting is passed before ShowDialog, since the viewer reads them when it
				// opens.
				frmReportImport.AtvevoID = m_AtvevoID;
				frmReportImport.AtvevoName = txtAtvevo.Text;
				frmReportImport.AtvevoSzemIg = txtSzemIg.Text;
				frmReportImport.IsMultipleData = true;
				frmReportImport.CashPointItems = dsBiz;
				frmReportImport.IsFFType	= m_IsFFType;
				frmReportImport.IsInCash	= m_IsInCash;
				frmReportImport.IsView		= isview;
				frmReportImport.CashPointDate = m_CashPointDate;
				frmReportImport.IsEdit = m_IsEdit;
				frmReportImport.CashPointID = m_CashPointID;
				frmReportImport.CashPointNumber = m_CashPointNumber;
				// This dialog closes with OK only when the voucher viewer returns OK. Any other
				// result leaves the items here for another try.
				if (frmReportImport.ShowDialog()==DialogResult.OK)
				{
					this.DialogResult = DialogResult.OK;
					this.Close();
				};
			}
			catch(System.Exception err) 
			{
				// Resetting DialogResult keeps this dialog open after an error, so the entered
				// items are not lost.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", err);
			} 
		}

		private void btnPrintPreview_Click(object sender, System.EventArgs e)
		{
			// Preview runs the same checks and balance question as saving, with isview set to
			// true.
			CreateCashPointItem(true);
		}

		private void btnSave_Click(object sender, System.EventArgs e)
		{
			// Save and print passes isview false; this form closes only when the viewer returns
			// OK.
			CreateCashPointItem(false);
		}

		private void btnBiz_Click(object sender, EventArgs e)
		{
			try
			{
				// Invoice picker with IsSelect and SelectTransfer set before it is shown.
				frmInvoiceSelect form = new frmInvoiceSelect();
				form.IsSelect = true;
				form.SelectTransfer = true;

				form.ShowDialog();

				// Guid.Empty means no invoice was chosen, and txtBiz keeps its text. The ID goes
				// into the filter through Helpers.SQLstr.
				if (form.InvoiceID != Guid.Empty)
					txtBiz.Text = Helpers.SQLOneValue("cInvoiceNumber", "Invoice", 
						                                  "uID = " + Helpers.SQLstr(form.InvoiceID.ToString()));

			}
			catch(System.Exception err) 
			{
				// Keeps this dialog open after an error, and txtBiz keeps its earlier text.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", err);
			} 
		}

	}
}
