/*
 * Lets the user create, continue, finish or abort a stock count by typing a counted quantity for
 * each product in a filterable grid. The constructors fill m_CheckedItems. Keys are product ID
 * strings and values are quantity strings, either loaded from a stored count or supplied by the
 * caller through CheckedItems. FillDatagrid then queries products by the selected main group,
 * subgroup and sort order, and keeps only the products whose ID is a key in that table. Pressing
 * Enter in the count box writes the quantity into column 7 and into the table. Save collects all
 * counts, refills the grid without filters and sends the rows to the web service or to the local
 * business object with a state code. Print and the difference column read the rows currently
 * shown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using XPTable.Events;
using XPTable.Models;

namespace CashFlow
{
	/// <summary>
	/// Summary description for frmInventoryEdit.
	/// </summary>
	public class frmInventoryEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Identifies the count. A new count gets a fresh Guid, but only the Update calls in Save
		/// pass this value; the Insert calls take no ID.
		/// </summary>
		private System.Guid			m_CurrentID;
		/// <summary>
		/// Chooses between the Insert and Update branches in Save. Only the ID constructor sets it
		/// to false.
		/// </summary>
		private bool				m_bNewEntity;
		/// <summary>
		/// Product ID string mapped to a quantity string. It serves as both the row filter and the
		/// store of entered counts, so the counts survive every grid rebuild. Adding a product ID
		/// twice throws from Hashtable.Add.
		/// </summary>
		private System.Collections.Hashtable	m_CheckedItems = new System.Collections.Hashtable();
		/// <summary>
		/// Holds the state code as text, read from nStateID for a stored count. It decides what
		/// column 7 holds and what it is headed, and whether Cancel asks first. Save does not
		/// change it.
		/// </summary>
		private string				m_Status = "1";
		/// <summary>
		/// When true, FillDatagrid ignores both combo selections. Save sets it only around its own
		/// refill.
		/// </summary>
		private bool				m_bAllGroups = false;

		private CashFlow.Windows.Controls.InfoBarLite pHeader;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnCancel;
		private PinkieControls.ButtonXP btnSave;
		private System.Windows.Forms.GroupBox groupBox1;
		private XPTable.Models.Table table;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton radByPlace;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtSearchKey;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label3;
		private CashFlow.Windows.Controls.TextComboBox cmbProductType;
		private CashFlow.Windows.Controls.TextComboBox cmbProductGroup;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lblCretaed;
		private System.Windows.Forms.Label lblState;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dtpClosed;
		private System.Windows.Forms.DateTimePicker dtpCreated;
		private System.Windows.Forms.Label lblInventoryEnd;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RadioButton radByName;
		private CashFlow.Windows.Controls.McTextBox txtName;
		private CashFlow.Windows.Controls.McTextBox txtInventoryNumber;
		private CashFlow.Windows.Controls.McTextBox txtActualNumber;
		private CashFlow.Windows.Controls.McTextBox txtProductName;
		private CashFlow.Windows.Controls.McTextBox txtProductCode;
		private PinkieControls.ButtonXP btnBreak;
		private PinkieControls.ButtonXP btnClose;
		private PinkieControls.ButtonXP btnPrint;
		/// <summary>
		/// Designer container. InitializeComponent never assigns it, so Dispose skips it while it
		/// is null.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Save sends this value only when updating a stored count.
		/// </summary>
		public System.Guid CurrentID
		{
			get{ return m_CurrentID; }
			set{ m_CurrentID = value; }
		}
		/// <summary>
		/// The setter replaces the table reference, so the form reads and writes the caller's own
		/// Hashtable. The keys must be product uID strings, or FillDatagrid shows no rows for them.
		/// </summary>
		public System.Collections.Hashtable CheckedItems
		{
			get{ return m_CheckedItems; }
			set{ m_CheckedItems = value; }
		}

		/// <summary>
		/// A new count starts in state "1". It can be saved as in progress or finished directly,
		/// but not aborted.
		/// </summary>
		public frmInventoryEdit()
		{
			InitializeComponent();
			// A fresh ID is generated for the new count, but Insert does not receive it.
			m_CurrentID = System.Guid.NewGuid();
			m_bNewEntity = true;
			pHeader.Text2 = "Új leltár létrehozása";
			lblState.Text = "Új leltár készítése";
			// A new count has no closing date, so the closing date label and picker stay hidden.
			lblInventoryEnd.Visible = false;
			dtpClosed.Visible = false;
			btnClose.Visible = true;
        }
		/// <summary>
		/// Loads an existing count and its entered quantities. Buttons and read-only fields are set
		/// from the stored state.
		/// </summary>
		public frmInventoryEdit(System.Guid ID)
		{
			// Any failure here is shown as an error and leaves the form partly filled, whatever
			// was set before the failure stays. Failures include a missing column, an unparsable
			// date, a duplicate product ID or a uID that is not a Guid.
			try
			{
				InitializeComponent();
				m_CurrentID = ID;
				m_bNewEntity = false;
				CashFlow.BusinessLogic.Inventory myInventory = new CashFlow.BusinessLogic.Inventory();
				DataSet dsInvItems = new DataSet();
				// IsSlave selects the remote web service instead of the local business object. The
				// same split recurs for every read and write in this form.
				if (CashFlow.BusinessLogic.Helpers.IsSlave()) 
					dsInvItems = Helpers.webSrv.InventorySelectByID(ID);
				else 
					dsInvItems = myInventory.SelectByID(ID);
				// When no row comes back, the fields stay empty and m_Status stays "1".
				// m_bNewEntity is still false, so a later Save would take the Update path.
				if (dsInvItems.Tables.Count > 0 && dsInvItems.Tables[0].Rows.Count>0)
				{
					DataRow dr = dsInvItems.Tables[0].Rows[0];
					string sState = "", sDate = "", sID = "";

					txtName.Text			= dr["cDescription"].ToString();
					m_Status	= dr["nStateID"].ToString();
					// sState receives the dClosed text. It is used below only as the closing date
					// for states 3 and 4.
					sState			= dr["dClosed"].ToString();
					sDate			= dr["dCreated"].ToString();
					// The stored uID is read back as text and parsed into a Guid for the items
					// query below.
					sID				= dr["uID"].ToString();

					// State codes used by this form: "1" is new, "2" is in progress, "3" is
					// aborted and "4" is closed. btnSave writes 2, btnBreak writes 3 and btnClose
					// writes 4.
					if(m_Status.Equals("2"))
					{
						pHeader.Text2 = "Leltár készítésének folytatása";
						lblState.Text = "Leltár folytatása";
						dtpCreated.Value	= Convert.ToDateTime(sDate);
						btnBreak.Visible	= true;
						btnClose.Visible	= true;
						btnSave.Visible		= true;
					}
					else
						btnSave.Visible		= false;
					if(m_Status.Equals("4"))
					{
						txtName.ReadOnly = true;
						pHeader.Text2="A leltár már le lett zárva, nem módosítható";
						lblState.Text="Lezárt leltár";
						dtpCreated.Value	= Convert.ToDateTime(sDate);
						// Closed and aborted counts need a parsable dClosed. An empty value makes
						// Convert.ToDateTime throw, which ends up in the catch below.
						dtpClosed.Value		= Convert.ToDateTime(sState);
						dtpClosed.Visible	= true;
						txtInventoryNumber.ReadOnly = true;
					}
					if(m_Status.Equals("3"))
					{
						txtName.ReadOnly = true;
						pHeader.Text2="A leltár meg lett szakítva, már nem módosítható";
						lblState.Text="Megszakított leltár";
						dtpCreated.Value	= Convert.ToDateTime(sDate);
						dtpClosed.Value		= Convert.ToDateTime(sState);
						dtpClosed.Visible	= true;
					}
					DataSet dsItems = new DataSet();
					if (CashFlow.BusinessLogic.Helpers.IsSlave()) 
						dsItems = Helpers.webSrv.InventorySelectItemsByID(new System.Guid(sID));
					else 
						dsItems = myInventory.SelectItemsByID(new System.Guid(sID));
					if (dsItems.Tables.Count>0 && dsItems.Tables[0].Rows.Count>0)
					{
						
						// Each item row contributes one product key. The value is the pre-count
						// stock for a closed count and the entered count otherwise.
						for (int i=0; i<dsItems.Tables[0].Rows.Count; i++)
						{
							DataRow dritv = dsItems.Tables[0].Rows[i];
							// A closed count (state "4") shows the stock recorded before the
							// count. Any other state shows the entered count. FillDatagrid renames
							// column 7 to match.
							if(m_Status.Equals("4"))
								m_CheckedItems.Add(dritv["uProductID"].ToString(),
									dritv["nItemNumberBefore"].ToString());
							else
								m_CheckedItems.Add(dritv["uProductID"].ToString(),
								dritv["nActualNumber"].ToString());
						}						
					}
					// Runs before the combos are loaded, so no group or subgroup filter applies
					// here. Load fills the grid again afterwards.
					FillDatagrid(System.Guid.Empty);
				}
			}
			catch (Exception ex) 		
			{
				this.DialogResult=System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Releases the designer container only during an explicit Dispose, not during
			// finalization.
			if( disposing ) {
				if(components != null) {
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmInventoryEdit));
			this.pHeader = new CashFlow.Windows.Controls.InfoBarLite();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnClose = new PinkieControls.ButtonXP();
			this.btnBreak = new PinkieControls.ButtonXP();
			this.btnPrint = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.btnSave = new PinkieControls.ButtonXP();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.table = new XPTable.Models.Table();
			this.panel2 = new System.Windows.Forms.Panel();
			this.radByName = new System.Windows.Forms.RadioButton();
			this.radByPlace = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.txtSearchKey = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbProductType = new CashFlow.Windows.Controls.TextComboBox();
			this.cmbProductGroup = new CashFlow.Windows.Controls.TextComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.txtName = new CashFlow.Windows.Controls.McTextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.dtpClosed = new System.Windows.Forms.DateTimePicker();
			this.dtpCreated = new System.Windows.Forms.DateTimePicker();
			this.lblInventoryEnd = new System.Windows.Forms.Label();
			this.lblCretaed = new System.Windows.Forms.Label();
			this.lblState = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.txtInventoryNumber = new CashFlow.Windows.Controls.McTextBox();
			this.txtActualNumber = new CashFlow.Windows.Controls.McTextBox();
			this.txtProductName = new CashFlow.Windows.Controls.McTextBox();
			this.txtProductCode = new CashFlow.Windows.Controls.McTextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.SuspendLayout();
			// 
			// pHeader
			// 
			this.pHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.pHeader.BackStyle = CashFlow.Windows.Controls.BackStyle.Image;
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
			this.pHeader.Size = new System.Drawing.Size(746, 48);
			this.pHeader.TabIndex = 0;
			this.pHeader.Text1 = "Leltár készítése";
			this.pHeader.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.pHeader.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.pHeader.Text1OffsetX = 0;
			this.pHeader.Text1OffsetY = 0;
			this.pHeader.Text2 = "Adja meg a leltár során talált termékek számát";
			this.pHeader.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.pHeader.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.pHeader.Text2OffsetX = 20;
			this.pHeader.Text2OffsetY = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Controls.Add(this.btnBreak);
			this.panel1.Controls.Add(this.btnPrint);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnSave);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 485);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(746, 48);
			this.panel1.TabIndex = 7;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnClose.DefaultScheme = true;
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Hint = "";
			this.btnClose.Location = new System.Drawing.Point(258, 13);
			this.btnClose.Name = "btnClose";
			this.btnClose.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnClose.Size = new System.Drawing.Size(88, 24);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Befejezés";
			this.btnClose.Visible = false;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnBreak
			// 
			this.btnBreak.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBreak.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnBreak.DefaultScheme = true;
			this.btnBreak.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnBreak.Hint = "";
			this.btnBreak.Location = new System.Drawing.Point(362, 13);
			this.btnBreak.Name = "btnBreak";
			this.btnBreak.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnBreak.Size = new System.Drawing.Size(88, 24);
			this.btnBreak.TabIndex = 2;
			this.btnBreak.Text = "Megszakítás";
			this.btnBreak.Visible = false;
			this.btnBreak.Click += new System.EventHandler(this.btnBreak_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnPrint.DefaultScheme = true;
			this.btnPrint.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnPrint.Hint = "";
			this.btnPrint.Location = new System.Drawing.Point(16, 13);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnPrint.Size = new System.Drawing.Size(88, 24);
			this.btnPrint.TabIndex = 0;
			this.btnPrint.Text = "Nyomtatás";
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(650, 13);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Bezár";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnSave.DefaultScheme = true;
			this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnSave.Hint = "";
			this.btnSave.Location = new System.Drawing.Point(554, 13);
			this.btnSave.Name = "btnSave";
			this.btnSave.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnSave.Size = new System.Drawing.Size(88, 24);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "Mentés";
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 481);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(746, 4);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			// 
			// table
			// 
			this.table.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
			this.table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
			this.table.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.table.Location = new System.Drawing.Point(0, 248);
			this.table.Name = "table";
			this.table.NoItemsText = "Üres lista";
			this.table.Size = new System.Drawing.Size(746, 233);
			this.table.TabIndex = 5;
			this.table.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.table_SelectionChanged);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.radByName);
			this.panel2.Controls.Add(this.radByPlace);
			this.panel2.Controls.Add(this.label4);
			this.panel2.Controls.Add(this.txtSearchKey);
			this.panel2.Controls.Add(this.label5);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.cmbProductType);
			this.panel2.Controls.Add(this.cmbProductGroup);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 116);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(746, 68);
			this.panel2.TabIndex = 2;
			// 
			// radByName
			// 
			this.radByName.Checked = true;
			this.radByName.Location = new System.Drawing.Point(552, 27);
			this.radByName.Name = "radByName";
			this.radByName.Size = new System.Drawing.Size(136, 16);
			this.radByName.TabIndex = 4;
			this.radByName.TabStop = true;
			this.radByName.Text = "Terméknév szerint";
			this.radByName.CheckedChanged += new System.EventHandler(this.radByName_CheckedChanged);
			// 
			// radByPlace
			// 
			this.radByPlace.Location = new System.Drawing.Point(552, 46);
			this.radByPlace.Name = "radByPlace";
			this.radByPlace.Size = new System.Drawing.Size(104, 16);
			this.radByPlace.TabIndex = 8;
			this.radByPlace.Text = "Tárhely szerint";
			this.radByPlace.CheckedChanged += new System.EventHandler(this.radByPlace_CheckedChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(552, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "Rendezés:";
			// 
			// txtSearchKey
			// 
			this.txtSearchKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSearchKey.Location = new System.Drawing.Point(16, 28);
			this.txtSearchKey.Name = "txtSearchKey";
			this.txtSearchKey.Size = new System.Drawing.Size(160, 20);
			this.txtSearchKey.TabIndex = 5;
			this.txtSearchKey.Text = "";
			this.txtSearchKey.TextChanged += new System.EventHandler(this.txtSearchKey_TextChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(360, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 16);
			this.label5.TabIndex = 2;
			this.label5.Text = "Termék alcsoport:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(192, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 1;
			this.label3.Text = "Termék főcsoport :";
			// 
			// cmbProductType
			// 
			this.cmbProductType.AllowNull = true;
			this.cmbProductType.BreakSort = false;
			this.cmbProductType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbProductType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProductType.Location = new System.Drawing.Point(360, 28);
			this.cmbProductType.Name = "cmbProductType";
			this.cmbProductType.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbProductType.Size = new System.Drawing.Size(152, 21);
			this.cmbProductType.TabIndex = 7;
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
			this.cmbProductGroup.Location = new System.Drawing.Point(192, 28);
			this.cmbProductGroup.Name = "cmbProductGroup";
			this.cmbProductGroup.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbProductGroup.Size = new System.Drawing.Size(152, 21);
			this.cmbProductGroup.TabIndex = 6;
			this.cmbProductGroup.ToolBarUse = false;
			this.cmbProductGroup.ValidationErrorMessage = "Érvénytelen karakter!";
			this.cmbProductGroup.SelectedIndexChanged += new System.EventHandler(this.cmbProductGroup_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Keresés :";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.txtName);
			this.panel3.Controls.Add(this.label2);
			this.panel3.Controls.Add(this.groupBox3);
			this.panel3.Controls.Add(this.dtpClosed);
			this.panel3.Controls.Add(this.dtpCreated);
			this.panel3.Controls.Add(this.lblInventoryEnd);
			this.panel3.Controls.Add(this.lblCretaed);
			this.panel3.Controls.Add(this.lblState);
			this.panel3.Controls.Add(this.label12);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 48);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(746, 68);
			this.panel3.TabIndex = 1;
			// 
			// txtName
			// 
			this.txtName.AllowNull = true;
			this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtName.InvalidCharSet = "";
			this.txtName.Location = new System.Drawing.Point(64, 8);
			this.txtName.Multiline = true;
			this.txtName.Name = "txtName";
			this.txtName.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtName.Size = new System.Drawing.Size(384, 20);
			this.txtName.TabIndex = 1;
			this.txtName.Text = "";
			this.txtName.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtName.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtName.ValidationMask = "";
			this.txtName.ValidCharSet = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 23);
			this.label2.TabIndex = 7;
			this.label2.Text = "Állapot:";
			// 
			// groupBox3
			// 
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox3.Location = new System.Drawing.Point(0, 64);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(746, 4);
			this.groupBox3.TabIndex = 8;
			this.groupBox3.TabStop = false;
			// 
			// dtpClosed
			// 
			this.dtpClosed.Enabled = false;
			this.dtpClosed.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpClosed.Location = new System.Drawing.Point(568, 38);
			this.dtpClosed.Name = "dtpClosed";
			this.dtpClosed.Size = new System.Drawing.Size(104, 20);
			this.dtpClosed.TabIndex = 6;
			this.dtpClosed.Visible = false;
			// 
			// dtpCreated
			// 
			this.dtpCreated.Enabled = false;
			this.dtpCreated.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpCreated.Location = new System.Drawing.Point(568, 9);
			this.dtpCreated.Name = "dtpCreated";
			this.dtpCreated.Size = new System.Drawing.Size(104, 20);
			this.dtpCreated.TabIndex = 3;
			// 
			// lblInventoryEnd
			// 
			this.lblInventoryEnd.Location = new System.Drawing.Point(464, 38);
			this.lblInventoryEnd.Name = "lblInventoryEnd";
			this.lblInventoryEnd.Size = new System.Drawing.Size(64, 16);
			this.lblInventoryEnd.TabIndex = 4;
			this.lblInventoryEnd.Text = "Leltár vége:";
			this.lblInventoryEnd.Visible = false;
			// 
			// lblCretaed
			// 
			this.lblCretaed.Location = new System.Drawing.Point(464, 9);
			this.lblCretaed.Name = "lblCretaed";
			this.lblCretaed.Size = new System.Drawing.Size(80, 16);
			this.lblCretaed.TabIndex = 2;
			this.lblCretaed.Text = "Leltár kezdete:";
			// 
			// lblState
			// 
			this.lblState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.lblState.Location = new System.Drawing.Point(64, 39);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(232, 16);
			this.lblState.TabIndex = 5;
			this.lblState.Text = "Állapot:";
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 9);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(48, 16);
			this.label12.TabIndex = 0;
			this.label12.Text = "Leírás:";
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(0, 0);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.TabIndex = 0;
			// 
			// groupBox2
			// 
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(0, 184);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(746, 4);
			this.groupBox2.TabIndex = 3;
			this.groupBox2.TabStop = false;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.txtInventoryNumber);
			this.panel4.Controls.Add(this.txtActualNumber);
			this.panel4.Controls.Add(this.txtProductName);
			this.panel4.Controls.Add(this.txtProductCode);
			this.panel4.Controls.Add(this.label9);
			this.panel4.Controls.Add(this.label8);
			this.panel4.Controls.Add(this.label7);
			this.panel4.Controls.Add(this.label6);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 188);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(746, 60);
			this.panel4.TabIndex = 4;
			// 
			// txtInventoryNumber
			// 
			this.txtInventoryNumber.AllowNull = true;
			this.txtInventoryNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtInventoryNumber.InvalidCharSet = "";
			this.txtInventoryNumber.Location = new System.Drawing.Point(638, 30);
			this.txtInventoryNumber.Name = "txtInventoryNumber";
			this.txtInventoryNumber.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtInventoryNumber.Size = new System.Drawing.Size(72, 20);
			this.txtInventoryNumber.TabIndex = 7;
			this.txtInventoryNumber.Text = "";
			this.txtInventoryNumber.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtInventoryNumber.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtInventoryNumber.ValidationMask = "";
			this.txtInventoryNumber.ValidCharSet = ",-0123456789";
			this.txtInventoryNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInventoryNumber_KeyPress);
			// 
			// txtActualNumber
			// 
			this.txtActualNumber.AllowNull = true;
			this.txtActualNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtActualNumber.InvalidCharSet = "";
			this.txtActualNumber.Location = new System.Drawing.Point(548, 30);
			this.txtActualNumber.Name = "txtActualNumber";
			this.txtActualNumber.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtActualNumber.ReadOnly = true;
			this.txtActualNumber.Size = new System.Drawing.Size(72, 20);
			this.txtActualNumber.TabIndex = 6;
			this.txtActualNumber.Text = "";
			this.txtActualNumber.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtActualNumber.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtActualNumber.ValidationMask = "";
			this.txtActualNumber.ValidCharSet = "";
			// 
			// txtProductName
			// 
			this.txtProductName.AllowNull = true;
			this.txtProductName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtProductName.InvalidCharSet = "";
			this.txtProductName.Location = new System.Drawing.Point(152, 30);
			this.txtProductName.Name = "txtProductName";
			this.txtProductName.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtProductName.ReadOnly = true;
			this.txtProductName.Size = new System.Drawing.Size(366, 20);
			this.txtProductName.TabIndex = 5;
			this.txtProductName.Text = "";
			this.txtProductName.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtProductName.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtProductName.ValidationMask = "";
			this.txtProductName.ValidCharSet = "";
			// 
			// txtProductCode
			// 
			this.txtProductCode.AllowNull = true;
			this.txtProductCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtProductCode.InvalidCharSet = "";
			this.txtProductCode.Location = new System.Drawing.Point(16, 30);
			this.txtProductCode.Name = "txtProductCode";
			this.txtProductCode.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtProductCode.ReadOnly = true;
			this.txtProductCode.Size = new System.Drawing.Size(124, 20);
			this.txtProductCode.TabIndex = 4;
			this.txtProductCode.Text = "";
			this.txtProductCode.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtProductCode.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtProductCode.ValidationMask = "";
			this.txtProductCode.ValidCharSet = "";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(540, 8);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(86, 16);
			this.label9.TabIndex = 2;
			this.label9.Text = "Aktuális készlet:";
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(640, 8);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(80, 16);
			this.label8.TabIndex = 3;
			this.label8.Text = "Leltár készlet:";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(16, 8);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 16);
			this.label7.TabIndex = 0;
			this.label7.Text = "Termékkód:";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(152, 8);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.TabIndex = 1;
			this.label6.Text = "Terméknév:";
			// 
			// frmInventoryEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(746, 533);
			this.Controls.Add(this.table);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.pHeader);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmInventoryEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Leltár készítése";
			this.Load += new System.EventHandler(this.frmInventoryEdit_Load);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// btnCancel carries DialogResult.None, so the form closes only through the Close calls in
		/// this handler.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// A disabled save button means nothing can be stored, so there is nothing to warn
			// about.
			if (!btnSave.Enabled)
			{
				this.Close();
				return;
			}
            	
			// Only new and in-progress counts can lose edits. Aborted or closed counts close
			// without a prompt.
			if(m_Status.Equals("1") || m_Status.Equals("2"))
			{
				switch (MessageBox.Show(
					"Kilépéskor a leltár módosítások elvesznek!\nFolytatja a kilépést?",
					"Figyelem",
					MessageBoxButtons.OKCancel, 
					MessageBoxIcon.Warning)) 
				{
					// OK discards the unsaved edits and closes. Cancel leaves the form open with
					// the grid untouched.
					case DialogResult.OK: 
						this.Close();
						break;
					case DialogResult.Cancel: 
						break;
				}
			}
			else
				this.Close();
		}

		/// <summary>
		/// Stores the count as in progress (state 2) and keeps it editable for a later session.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Any exception from Save lands below. DialogResult is reset there so the button's
				// OK does not close the form.
				Save(2);
			}
			catch (Exception ex) 		
			{
				this.DialogResult=System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}
		/// <summary>
		/// stateID is the state code written with the count: 2 from btnSave, 4 from btnClose and 3
		/// from btnBreak. Validation runs first. Then all counts are gathered and stored through
		/// Insert or Update. DialogResult becomes OK only after the store succeeds.
		/// </summary>
		private void Save(int stateID)
		{
			// btnSave, btnClose and btnBreak all carry DialogResult.OK. Resetting it to None keeps
			// the form open when validation fails. The catch blocks do the same when an exception
			// occurs.
			if (!Helpers.CheckData(this)) 
				this.DialogResult = DialogResult.None;
			else
			{
				CashFlow.BusinessLogic.Inventory myInventory = new CashFlow.BusinessLogic.Inventory();
				// The grid is refilled with every product of the count, so the counts hidden by the
				// group filters are saved too; the shown counts are kept for the refill.
				foreach (XPTable.Models.Row shownRow in table.TableModel.Rows)
					m_CheckedItems[shownRow.Cells[0].Text] = shownRow.Cells[7].Text;
				// The flag is cleared in finally so a failed refill cannot leave every later
				// refill unfiltered.
				m_bAllGroups = true;
				try
				{
					FillDatagrid(System.Guid.Empty);
				}
				finally
				{
					m_bAllGroups = false;
				}

				if(m_bNewEntity) // új leltár létrehozása
				{
					if (CashFlow.BusinessLogic.Helpers.IsSlave())
					{
						DataSet dsInvItems = new DataSet();
						// The remote service receives the rows as a DataSet. The local business
						// object takes the XPTable rows directly.
						dsInvItems = Helpers.ConvertRowsToDs(table.TableModel.Rows);
						// A new count is stored with the chosen state, the current user, the
						// description and the current time as its start.
						Helpers.webSrv.InventoryInsert(stateID,Helpers.actUser.UserID,txtName.Text,
							System.DateTime.Now,dsInvItems);
					}
					else
						myInventory.Insert(
							stateID, Helpers.actUser.UserID,txtName.Text,
							System.DateTime.Now,
							table.TableModel.Rows);
				}
				else
				{
					if (CashFlow.BusinessLogic.Helpers.IsSlave())
					{
						DataSet dsInvItems = new DataSet();
						dsInvItems = Helpers.ConvertRowsToDs(table.TableModel.Rows);
						// The current time is passed for both date arguments of the update.
						Helpers.webSrv.InventoryUpdate(m_CurrentID, stateID, 
							Helpers.actUser.UserID, txtName.Text, System.DateTime.Now, 
							System.DateTime.Now,  dsInvItems);
					}
					else
					    myInventory.Update(
						m_CurrentID, stateID, Helpers.actUser.UserID,
						txtName.Text,
						System.DateTime.Now,
						System.DateTime.Now,
						table.TableModel.Rows);
				}
				// Success is reported as OK only after the data has been stored.
				this.DialogResult=DialogResult.OK;
			}
		}

		/// <summary>
		/// Runs on every keystroke. It reads the search setting again each time and scans the shown
		/// rows in display order.
		/// </summary>
		private void txtSearchKey_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				XPTable.Models.TableModel tm = new TableModel();
				int i=0;
				string bufferString=string.Empty;
				tm =table.TableModel;
				CashFlow.BusinessLogic.Settings mySetting = new CashFlow.BusinessLogic.Settings();
				// The setting name says "invoice", but here it only chooses which grid column the
				// search compares.
				string sSearchBy=mySetting.ReadInvoiceSetting("ProductDefaultSearch");
				foreach(XPTable.Models.Row r in tm.Rows)
				{
					// The ProductDefaultSearch setting picks the column: "CODE" searches column 1,
					// and any other value searches column 2.
					if (sSearchBy.Equals("CODE"))
						bufferString=r.Cells[1].Text.ToLower();
					else
						bufferString=r.Cells[2].Text.ToLower();
					// A match must start at position 0, so this is a prefix search on the code or
					// the name. It selects only the first match. An empty key matches the first
					// row.
					int pos= bufferString.IndexOf(txtSearchKey.Text.ToLower());
					if (pos ==0) 
					{
						// i counts the rows scanned so far, so it is the display index of the
						// matching row. The cell is selected in column 1, the code column.
						table.TableModel.Selections.SelectCell(i, 1);
						if (table.Scrollable)
						{
							XPTable.Models.CellPos pos2=new CellPos(i, 1);
							table.EnsureVisible(pos2);
						}
						break;
					}
					i++;
				}
			}
			catch (Exception ex) 		
			{
				this.DialogResult=System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Reloads the subgroup list for the chosen main group and then refilters the grid.
		/// </summary>
		private void cmbProductGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				CashFlow.BusinessLogic.ProductType myProductType= new CashFlow.BusinessLogic.ProductType();
				DataSet ds = new DataSet();
				DataTable dt = new DataTable();
				System.Guid pID=System.Guid.Empty;
				// An empty selection passes Guid.Empty, so the subgroup list is loaded for no main
				// group rather than left stale.
				if(cmbProductGroup.SelectedValue.ToString().Length>0)
					pID= new System.Guid(cmbProductGroup.SelectedValue.ToString());
				// ProductType.SelectAll is called with the main group ID and returns the subgroups
				// used to fill cmbProductType.
				ds = myProductType.SelectAll(pID);
				if (ds.Tables.Count>0)
				{
					dt = ds.Tables[0];
					// Both branches reload the list, so a group with no subgroups empties the
					// subgroup combo instead of keeping the previous group's entries.
					if (dt.Rows.Count>0)
						cmbProductType.LoadListItem(dt,"uID","cName",false);
					else
						cmbProductType.LoadListItem(dt,"uID","cName",false);
				}
				// The grid is refilled after every group change, because the subgroup selection
				// may have changed with the new list.
				FillDatagrid(System.Guid.Empty);
			}
			catch (Exception ex) 		
			{
				this.DialogResult=System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// A subgroup change only needs a refill. FillDatagrid reads the new selection itself.
		/// </summary>
		private void cmbProductType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				FillDatagrid(System.Guid.Empty);
			}
			catch (Exception ex) 		
			{
				this.DialogResult=System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}
		
		/// <summary>
		/// Rebuilds the columns and a fresh row model on every call. Products are queried with an
		/// empty first filter, the main group ID and the subgroup ID (both skipped while
		/// m_bAllGroups is set), and the sort key. Only products listed in m_CheckedItems become
		/// rows, and their column 7 comes from that table, so entered counts survive refilters. The
		/// ID parameter is not read.
		/// </summary>
		private void FillDatagrid(System.Guid ID)
		{
			try
			{
				table.BeginUpdate();
				#region col definition
				XPTable.Models.TextColumn col_ID = new XPTable.Models.TextColumn("ID");
				col_ID.Editable			= false;
				col_ID.Visible			= false;
				col_ID.Width			= 300;
				XPTable.Models.TextColumn col_Code = new XPTable.Models.TextColumn("Azonosító");
				col_Code.Editable		= false;
				col_Code.Selectable		= true;
				col_Code.Width			= 80;
				XPTable.Models.TextColumn col_Product = new XPTable.Models.TextColumn("Cikk megnevezése");
				col_Product.Editable	= false;
				col_Product.Width		= 300;
				XPTable.Models.TextColumn col_Place = new XPTable.Models.TextColumn("Helye");
				col_Place.Editable		= false;
				col_Place.Selectable	= true;
				col_Place.Width			= 80;
				XPTable.Models.TextColumn col_Netto = new XPTable.Models.TextColumn("Nettó ár (1)");
				col_Netto.Editable		= false;
				col_Netto.Width			= 80;
				col_Netto.Alignment		= XPTable.Models.ColumnAlignment.Right;
				XPTable.Models.TextColumn col_Brutto = new XPTable.Models.TextColumn("Bruttó ár (1)");
				col_Brutto.Editable		= false;
				col_Brutto.Width		= 80;
				col_Brutto.Alignment	= XPTable.Models.ColumnAlignment.Right;
				XPTable.Models.TextColumn col_InStock = new XPTable.Models.TextColumn("Készlet");
				col_InStock.Editable	= false;
				col_InStock.Width		= 50;
				col_InStock.Alignment	= XPTable.Models.ColumnAlignment.Right;
				XPTable.Models.TextColumn col_InventoryResult = new XPTable.Models.TextColumn();
				// A closed count shows the stock recorded before counting, so its header says
				// "Előtte". Every other state shows the entered count as "Aktuális".
				if(m_Status.Equals("4"))
				col_InventoryResult.Text = "Előtte";
				else
					col_InventoryResult.Text = "Aktuális";
				col_InventoryResult.Editable	= false;
				col_InventoryResult.Width		= 50;

				// Column order is a contract: 0 is the product ID (the m_CheckedItems key), 1 is
				// the code, 2 is the name, 6 is the stock and 7 is the count. The search, the
				// selection details, Enter handling and CreateInvData all read cells by these
				// indices.
				table.ColumnModel = new XPTable.Models.ColumnModel(new XPTable.Models.Column[] { col_ID,col_Code,col_Product,col_Place,col_Netto,col_Brutto,col_InStock,col_InventoryResult});
				#endregion 
				CashFlow.BusinessLogic.Product myProduct= new CashFlow.BusinessLogic.Product();
				DataSet ds = new DataSet();
				string bufferString= string.Empty;
				string bufferString2= string.Empty; 
				string bufferString3 = string.Empty; 
				// An empty combo or the all-groups flag leaves the filter as an empty string.
				if (cmbProductGroup.Items.Count>0 && !m_bAllGroups) 
					bufferString2=cmbProductGroup.SelectedValue.ToString(); 
				if (cmbProductType.Items.Count>0 && !m_bAllGroups) 
					bufferString3=cmbProductType.SelectedValue.ToString();
				// DoEvents lets the wait cursor appear before the query blocks the UI thread.
				this.Cursor = Cursors.WaitCursor;
				Application.DoEvents();
				// The radio buttons share one panel, so exactly one is normally checked. "PLACE"
				// or "NAME" is passed as the sort order.
				string orderBy="";
				if(radByPlace.Checked) orderBy="PLACE";
				if(radByName.Checked) orderBy="NAME";
				if (CashFlow.BusinessLogic.Helpers.IsSlave())
					ds = Helpers.webSrv.SelectAllForInventory(bufferString,bufferString2,bufferString3,orderBy);
				else
					ds = myProduct.SelectAllForInventory(bufferString,bufferString2,bufferString3,orderBy);
				XPTable.Models.TableModel tm = new TableModel();
				XPTable.Models.Row row = new Row();
				// iCount falls back to 0 when the query returns no table at all.
				int iCount=ds.Tables.Count;
				if(iCount>0)
					iCount=ds.Tables[0].Rows.Count;
				if (iCount>0)
				{
					for(int i=0;i<iCount;i++)
					{
						// A missing net price gives an empty string, which double.Parse rejects.
						// The whole refill then fails and propagates to the caller.
						double dBuffer=(double)0;
						// Calling DoEvents for each row keeps the window painting during long
						// loads. It also lets queued clicks and keystrokes run before the fill
						// completes.
						Application.DoEvents();
						// Parsed with the current culture and formatted again, so the netto column
						// follows the machine's number format.
						dBuffer = double.Parse(ds.Tables[0].Rows[i]["nSalePriceNetto1"].ToString());
						// Only products present in m_CheckedItems become rows. A new count with an
						// empty CheckedItems shows an empty grid, so the caller must fill
						// CheckedItems before the form loads.
						if(m_CheckedItems.ContainsKey(ds.Tables[0].Rows[i]["uID"].ToString()))
						{
							if(m_Status.Equals("4"))
								row = new Row(new Cell[] { 
														 new Cell(ds.Tables[0].Rows[i]["uID"].ToString()),
														 new Cell(ds.Tables[0].Rows[i]["cProductCode"].ToString()),
														 new Cell(ds.Tables[0].Rows[i]["cName"].ToString()),
														 new Cell(ds.Tables[0].Rows[i]["cPlace"].ToString()),
														 new Cell(dBuffer.ToString()),
														 new Cell(ds.Tables[0].Rows[i]["nSalePriceBrutto1"].ToString()),
														 new Cell(ds.Tables[0].Rows[i]["nTotalNumber"].ToString()),
								new Cell(m_CheckedItems[ds.Tables[0].Rows[i]["uID"].ToString()].ToString())
														 });
							else
								row = new Row(new Cell[] { 
														 new Cell(ds.Tables[0].Rows[i]["uID"].ToString()),
														 new Cell(ds.Tables[0].Rows[i]["cProductCode"].ToString()),
														 new Cell(ds.Tables[0].Rows[i]["cName"].ToString()),
														 new Cell(ds.Tables[0].Rows[i]["cPlace"].ToString()),
														 new Cell(dBuffer.ToString()),
														 new Cell(ds.Tables[0].Rows[i]["nSalePriceBrutto1"].ToString()),
														 new Cell(ds.Tables[0].Rows[i]["nTotalNumber"].ToString()),
								new Cell(m_CheckedItems[ds.Tables[0].Rows[i]["uID"].ToString()].ToString())
														 });
							// Rows are added in query order, so the sort chosen by orderBy is kept
							// in the grid.
							tm.Rows.Add(row);
						}
					}
				}
				// Each refill builds a fresh TableModel, so the height increase below is applied
				// once to the default and does not grow with every refilter.
				table.TableModel=tm;


				this.Cursor = Cursors.Default;
				// The header renderer and full-row selection are reapplied on every refill, along
				// with the row height set on the new model.
				table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
				table.TableModel.RowHeight+=3;
				table.FullRowSelect=true;
				table.EndUpdate();
			}
			catch (Exception ex) 		
			{
				// Errors go back to the event handler that called this method, which shows the
				// message.
				throw ex;
			}

		}

		/// <summary>
		/// The order matters. The date pickers get their format, then the main group combo is
		/// loaded, then the grid is filled with the combo filters in effect. The first row is
		/// selected last.
		/// </summary>
		private void frmInventoryEdit_Load(object sender, System.EventArgs e)
		{
			try
			{
				Helpers.SetShortDateFormat(dtpClosed, dtpCreated);
				// LoadCombos runs before the grid fill so the group filter reads a loaded combo.
				LoadCombos();
				FillDatagrid(System.Guid.Empty);
				// Puts the cursor on the first product so counting can start with Enter right
				// away.
				table.TableModel.Selections.SelectCell(0, 1);
				// Focus goes to the count box so the first quantity can be typed right away.
				txtInventoryNumber.Focus();
				CashFlow.BusinessLogic.Settings setting=new CashFlow.BusinessLogic.Settings();
				string sApplicationType=setting.ReadInvoiceSetting("ProgramType");
				// With the "Office" program type, all three store buttons are disabled, so counts
				// can be viewed and printed but not stored. Bezár then closes without asking.
				if(sApplicationType=="Office")
				{
					btnClose.Enabled=false;
					btnBreak.Enabled=false;
					btnSave.Enabled=false;

				}


			}
			catch (Exception ex) 		
			{
				this.DialogResult=System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Loads the main product groups. cmbProductGroup_SelectedIndexChanged then loads the
		/// matching subgroups.
		/// </summary>
		private void LoadCombos()
		{
			try
			{
				CashFlow.BusinessLogic.ProductGroup myPG = new CashFlow.BusinessLogic.ProductGroup();
				DataSet ds = new DataSet();
				ds=myPG.SelectAll();
				DataTable dt = ds.Tables[0];
				cmbProductGroup.LoadListItem(dt,"uID","cName",false);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Stores the count as closed (state 4). When the form is opened again, this count loads
		/// read-only with its pre-count stock.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				Save(4);
			}
			catch (Exception ex) 		
			{
				this.DialogResult=System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Stores the count as aborted (state 3). Save's validation and the refill without filters
		/// apply as for the other buttons.
		/// </summary>
		private void btnBreak_Click(object sender, System.EventArgs e)
		{
			try
			{
				Save(3);
			}
			catch (Exception ex) 		
			{
				this.DialogResult=System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Builds the report data from the grid and shows it in the report viewer form as a modal
		/// dialog.
		/// </summary>
		private void btnPrint_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmReports myReport = new frmReports();
				CashFlow.Report.rptInventory rpt = new CashFlow.Report.rptInventory();
				CashFlow.Report.dsInventory ds = new CashFlow.Report.dsInventory();
				// feltöltés
				ds=CreateInvData();
				rpt.SetDataSource(ds);
				// The report viewer takes a generic ReportClass, so the typed inventory report is
				// passed as its base type.
				myReport.Report=(CrystalDecisions.CrystalReports.Engine.ReportClass)rpt;
				myReport.ShowDialog();
			}
			catch (Exception ex) 		
			{
				this.DialogResult=System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}
		/// <summary>
		/// Builds the print data from the rows currently shown, so the active filters and sort
		/// order also apply to the printout.
		/// </summary>
		private CashFlow.Report.dsInventory CreateInvData()
		{
			try
			{
				XPTable.Models.TableModel tm = new TableModel();
				CashFlow.Report.dsInventory ds = new CashFlow.Report.dsInventory();
				XPTable.Models.Row row = new Row();
				// An empty grid yields an empty dataset, and the report prints with no rows.
				int iCount=table.TableModel.Rows.Count;
				if(iCount>0)
				{
					for(int i=0;i<iCount;i++)
					{
						// Rows are created from the typed dataset's first table so that they carry
						// its column schema.
						System.Data.DataRow dr=ds.Tables[0].NewRow();
						dr["ProductCode"]=table.TableModel.Rows[i].Cells[1].Text;
						dr["ProductName"]=table.TableModel.Rows[i].Cells[2].Text;
						dr["Netto"]=table.TableModel.Rows[i].Cells[4].Text;
						dr["Brutto"]=table.TableModel.Rows[i].Cells[5].Text;
						dr["InStock"]=table.TableModel.Rows[i].Cells[6].Text;
						dr["InventoryResult"]=table.TableModel.Rows[i].Cells[7].Text;
						// An uncounted product prints a dotted blank to fill in by hand and gets
						// no difference.
						if(dr["InventoryResult"].ToString().Equals(""))
							dr["InventoryResult"]=".........";
						else
						{
							// Helpers.ConvertToDouble turns the stock cell and the count cell into
							// numbers for the difference.
							double d1 = Helpers.ConvertToDouble(
								table.TableModel.Rows[i].Cells[6].Text);
							double d2 = Helpers.ConvertToDouble(
								table.TableModel.Rows[i].Cells[7].Text);
							// The difference is counted minus stock. For example, stock 12 and a
							// count of 10 give "-2".
							dr["Diff"]=(d2-d1).ToString();
						}
						ds.Tables[0].Rows.Add(dr);
					}
				}
				return ds;
			}
			catch (Exception ex) 		
			{
				throw ex;
			}
		}

		/// <summary>
		/// Switching the sort raises CheckedChanged on both radio buttons, one unchecking and one
		/// checking, so the grid is rebuilt twice.
		/// </summary>
		private void radByName_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				FillDatagrid(System.Guid.Empty);
			}
			catch (Exception ex) 		
			{
				this.DialogResult=System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		private void radByPlace_CheckedChanged(object sender, System.EventArgs e)
		{
			try
			{
				FillDatagrid(System.Guid.Empty);
			}
			catch (Exception ex) 		
			{
				this.DialogResult=System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Copies the selected row's code, name, stock (column 6) and count (column 7) into the
		/// detail boxes above the grid.
		/// </summary>
		private void table_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			try
			{
				XPTable.Models.Row r = Helpers.GetSelectedRow(table);
				this.txtProductCode.Text=r.Cells[1].Text;
				this.txtProductName.Text=r.Cells[2].Text;
				// txtActualNumber shows the stock column, and txtInventoryNumber shows the current
				// count.
				this.txtActualNumber.Text=r.Cells[6].Text;
				this.txtInventoryNumber.Text=r.Cells[7].Text;
				// Focus and SelectAll let the next typed count replace the shown value at once.
				this.txtInventoryNumber.Focus();
				this.txtInventoryNumber.SelectAll();
			}
			catch (Exception ex) 		
			{
				this.DialogResult=System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}

		}

		/// <summary>
		/// Handles Enter in the count box to commit the typed quantity and step to the next row.
		/// </summary>
		private void txtInventoryNumber_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			try
			{
				// Enter commits the typed count into column 7 of the selected row and moves to the
				// next row. Whitespace-only input leaves the cell unchanged but still advances.
				// With no row selected, Enter does nothing.
				if (e.KeyChar == '\r')
				{
					if (table.SelectedIndicies.Length == 0)
						return;
					// Only the first selected index is used, so with several rows selected the
					// count goes to the lowest index reported.
					int selIndex= table.SelectedIndicies[0];
					XPTable.Models.TableModel tm = new TableModel();
					XPTable.Models.Row r = new Row();
					tm= table.TableModel;
					r = tm.Rows[selIndex];
					if(txtInventoryNumber.Text.Trim().Length>0)
					{
						// The text is stored as typed, not parsed. The box's ValidCharSet permits
						// digits, comma and minus, and CreateInvData converts the text to a number
						// only when printing.
						r.Cells[7].Text=txtInventoryNumber.Text.Replace("\r\n","");
						// The box is cleared after the commit, ready for the next product's count.
						txtInventoryNumber.Text="";
						// eltároljuk a táblában
						string cKey=r.Cells[0].Text;
						// Rows exist only for keys already in m_CheckedItems, so this keeps the
						// dictionary in step with the grid. FillDatagrid rebuilds rows from the
						// dictionary, so a count written only to the cell would be lost on the
						// next refilter or resort.
						if(m_CheckedItems.ContainsKey(cKey))
							m_CheckedItems[cKey]=r.Cells[7].Text;
					}

					// On the last row the selection stays put, so repeated Enter presses keep the
					// focus on the final product.
					if (tm.Rows.Count >(selIndex + 1)) 
					{
						// Selecting the next row moves the cursor down so the products can be
						// counted one after another with Enter.
						table.TableModel.Selections.SelectCell(selIndex + 1, 1);
						if (table.Scrollable)
						{
							XPTable.Models.CellPos pos2=new CellPos(selIndex+1, 1);
							table.EnsureVisible(pos2);
						}
					}
				}
			}
			catch (Exception ex) 		
			{
				throw ex;
			}
		}
	}
}
