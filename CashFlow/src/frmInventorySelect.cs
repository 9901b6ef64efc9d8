/*
 * Shows a filterable list of stock counts and, in select mode, hands one count's ID back to the
 * caller. On load the state combo is filled, and then FillDatagrid rebuilds the XPTable's columns
 * and rows from a dataset. That dataset comes from the web service on a slave and from the local
 * Inventory object otherwise. The hidden first cell of each row holds the count's uID, which
 * GetSelectedID parses back into a Guid for Modify, Delete and SelectItem. After the insert wizard
 * or the edit form returns OK, the grid is refilled and the affected row is preselected by ID.
 * State and product-type changes refill the grid with no preselection.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using XPTable.Models;
using CashFlow.BusinessLogic;

namespace CashFlow
{
	/// <summary>
	/// Lists stock counts filtered by state, either for maintenance or, in select mode, to return
	/// one count's ID through SelectedItemID.
	/// </summary>
	public class frmInventorySelect : System.Windows.Forms.Form
	{
		#region  Methods and Properties
		/// <summary>
		/// Defaults to false, so the form opens in maintenance mode. It decides what a double-click
		/// does and whether Select and Cancel show after load.
		/// </summary>
		private bool m_IsSelectMode;
		/// <summary>
		/// Written only by SelectItem(), from the selected row. Cancel leaves it unchanged, so a
		/// value set by the caller beforehand survives a cancel.
		/// </summary>
		private Guid m_SelectedItemID;

		/// <summary>
		/// Read by the double-click handler. It must be set before the form is shown.
		/// </summary>
		public bool SelectMode
		{
			get
			{
				return m_IsSelectMode;
			}
			set
			{
				m_IsSelectMode = value;
			}
		}

		/// <summary>
		/// Test this for Guid.Empty rather than the dialog result. Select and Cancel both close
		/// through Close() without setting DialogResult, so a modal ShowDialog returns Cancel in
		/// both cases. A value set here is not used to preselect a row, because load passes
		/// Guid.Empty.
		/// </summary>
		public Guid SelectedItemID
		{
			get
			{
				return m_SelectedItemID;
			}
			set
			{
				m_SelectedItemID = value;
			}
		}
		#endregion


		#region Windows Form Designer generated code
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.Windows.Forms.Panel panel3;
		private XPTable.Models.Table table;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
        private PinkieControls.ButtonXP btnInsert;
        private PinkieControls.ButtonXP btnModify;
        private PinkieControls.ButtonXP btnSelect;
        /// <summary>
        /// cmbProductGroup, cmbProductType and cmbStock are hidden and not filled on load.
        /// FillDatagrid reads only the state combo, so these combos never narrow the list.
        /// </summary>
        private CashFlow.Windows.Controls.TextComboBox cmbProductType;
		private CashFlow.Windows.Controls.TextComboBox cmbStock;
		private System.Windows.Forms.MenuItem mnuInsert;
		private System.Windows.Forms.MenuItem mnuUpdate;
		private System.Windows.Forms.MenuItem mnuDelete;
        private System.Windows.Forms.MenuItem menuItem25;
        private System.Windows.Forms.MenuItem mnuExcelExport;
		private PinkieControls.ButtonXP btnCancel;
		private System.Windows.Forms.Label lblStatus;
		private CashFlow.Windows.Controls.TextComboBox cmbInventoryState;
		private System.Windows.Forms.ContextMenu contextMenu;
		private System.ComponentModel.IContainer components;
		private ControlVault.MenuSuite.MenuEx menuEx;
		private System.Windows.Forms.ImageList imageList;
		private ControlVault.MenuSuite.VisualStudioMenuPainter visualStudioMenuPainter;
		private System.Windows.Forms.Label label3;
		private CashFlow.Windows.Controls.TextComboBox cmbProductGroup;
		#endregion
	
		public frmInventorySelect()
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
			// menuEx, imageList and visualStudioMenuPainter are created with the components
			// container, so they are disposed here along with it.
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmInventorySelect));
			this.infoBarLite1 = new CashFlow.Windows.Controls.InfoBarLite();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.btnSelect = new PinkieControls.ButtonXP();
			this.btnModify = new PinkieControls.ButtonXP();
			this.btnInsert = new PinkieControls.ButtonXP();
			this.table = new XPTable.Models.Table();
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.mnuInsert = new System.Windows.Forms.MenuItem();
			this.mnuUpdate = new System.Windows.Forms.MenuItem();
			this.mnuDelete = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.mnuExcelExport = new System.Windows.Forms.MenuItem();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbProductGroup = new CashFlow.Windows.Controls.TextComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.lblStatus = new System.Windows.Forms.Label();
			this.cmbProductType = new CashFlow.Windows.Controls.TextComboBox();
			this.cmbInventoryState = new CashFlow.Windows.Controls.TextComboBox();
			this.cmbStock = new CashFlow.Windows.Controls.TextComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.menuEx = new ControlVault.MenuSuite.MenuEx(this.components);
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.visualStudioMenuPainter = new ControlVault.MenuSuite.VisualStudioMenuPainter(this.components);
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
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
			this.infoBarLite1.Image = (System.Drawing.Image)(resources.GetObject("infoBarLite1.Image"));
			this.infoBarLite1.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.BottomCenter;
			this.infoBarLite1.ImageOffsetX = 2;
			this.infoBarLite1.ImageOffsetY = 0;
			this.infoBarLite1.Location = new System.Drawing.Point(0, 0);
			this.infoBarLite1.Name = "infoBarLite1";
			this.infoBarLite1.Size = new System.Drawing.Size(696, 48);
			this.infoBarLite1.TabIndex = 0;
			this.infoBarLite1.Text1 = "Leltárak listája";
			this.infoBarLite1.Text1Font = new System.Drawing.Font("Tahoma", 12F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)));
			this.infoBarLite1.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text1OffsetX = 0;
			this.infoBarLite1.Text1OffsetY = 0;
			this.infoBarLite1.Text2 = "A listában megtekintheti és karban tarthatja a folyamatban lévő, felfüggesztett v" +
				"agy lezárt leltárakat.";
			this.infoBarLite1.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.infoBarLite1.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text2OffsetX = 20;
			this.infoBarLite1.Text2OffsetY = 0;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.btnCancel);
			this.panel3.Controls.Add(this.btnSelect);
			this.panel3.Controls.Add(this.btnModify);
			this.panel3.Controls.Add(this.btnInsert);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 357);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(696, 56);
			this.panel3.TabIndex = 3;
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(600, 16);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Mégse";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSelect
			// 
			this.btnSelect.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnSelect.DefaultScheme = true;
			this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSelect.Hint = "";
			this.btnSelect.Location = new System.Drawing.Point(184, 16);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnSelect.Size = new System.Drawing.Size(80, 24);
			this.btnSelect.TabIndex = 2;
			this.btnSelect.Text = "Kiválasztás";
			this.btnSelect.Visible = false;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnModify
			// 
			this.btnModify.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnModify.DefaultScheme = true;
			this.btnModify.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnModify.Hint = "";
			this.btnModify.Location = new System.Drawing.Point(96, 16);
			this.btnModify.Name = "btnModify";
			this.btnModify.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnModify.Size = new System.Drawing.Size(80, 24);
			this.btnModify.TabIndex = 1;
			this.btnModify.Text = "Szerkesztés";
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// btnInsert
			// 
			this.btnInsert.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnInsert.DefaultScheme = true;
			this.btnInsert.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnInsert.Hint = "";
			this.btnInsert.Location = new System.Drawing.Point(8, 16);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
			this.btnInsert.Size = new System.Drawing.Size(80, 24);
			this.btnInsert.TabIndex = 0;
			this.btnInsert.Text = "Új";
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// table
			// 
			this.table.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
			this.table.ContextMenu = this.contextMenu;
			this.table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
			this.table.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
			this.table.Location = new System.Drawing.Point(0, 112);
			this.table.Name = "table";
			this.table.NoItemsText = "Üres lista";
			this.table.Size = new System.Drawing.Size(696, 245);
			this.table.TabIndex = 2;
			this.table.DoubleClick += new System.EventHandler(this.table_DoubleClick);
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuInsert,
																						this.mnuUpdate,
																						this.mnuDelete,
																						this.menuItem25,
																						this.mnuExcelExport});
			// 
			// mnuInsert
			// 
			this.menuEx.SetImageIndex(this.mnuInsert, 0);
			this.mnuInsert.Index = 0;
			this.mnuInsert.OwnerDraw = true;
			this.mnuInsert.Text = "Új leltár létrehozása";
			this.mnuInsert.Click += new System.EventHandler(this.mnuInsert_Click);
			// 
			// mnuUpdate
			// 
			this.menuEx.SetImageIndex(this.mnuUpdate, 2);
			this.mnuUpdate.Index = 1;
			this.mnuUpdate.OwnerDraw = true;
			this.mnuUpdate.Text = "Leltár szerkesztése";
			this.mnuUpdate.Click += new System.EventHandler(this.mnuUpdate_Click);
			// 
			// mnuDelete
			// 
			this.menuEx.SetImageIndex(this.mnuDelete, 3);
			this.mnuDelete.Index = 2;
			this.mnuDelete.OwnerDraw = true;
			this.mnuDelete.Text = "Leltár törlése";
			this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// menuItem25
			// 
			this.menuEx.SetImageIndex(this.menuItem25, -1);
			this.menuItem25.Index = 3;
			this.menuItem25.OwnerDraw = true;
			this.menuItem25.Text = "-";
			this.menuItem25.Visible = false;
			// 
			// mnuExcelExport
			// 
			this.menuEx.SetImageIndex(this.mnuExcelExport, 1);
			this.mnuExcelExport.Index = 4;
			this.mnuExcelExport.OwnerDraw = true;
			this.mnuExcelExport.Text = "Mentés Excelben";
			this.mnuExcelExport.Visible = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.cmbProductGroup);
			this.panel1.Controls.Add(this.label5);
			this.panel1.Controls.Add(this.lblStatus);
			this.panel1.Controls.Add(this.cmbProductType);
			this.panel1.Controls.Add(this.cmbInventoryState);
			this.panel1.Controls.Add(this.cmbStock);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 48);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(696, 64);
			this.panel1.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(200, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 1;
			this.label3.Text = "Termék főcsoport :";
			this.label3.Visible = false;
			// 
			// cmbProductGroup
			// 
			this.cmbProductGroup.AllowNull = true;
			this.cmbProductGroup.BreakSort = false;
			this.cmbProductGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbProductGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProductGroup.Location = new System.Drawing.Point(200, 28);
			this.cmbProductGroup.Name = "cmbProductGroup";
			this.cmbProductGroup.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbProductGroup.Size = new System.Drawing.Size(152, 21);
			this.cmbProductGroup.TabIndex = 5;
			this.cmbProductGroup.ToolBarUse = false;
			this.cmbProductGroup.ValidationErrorMessage = "Érvénytelen karakter!";
			this.cmbProductGroup.Visible = false;
			this.cmbProductGroup.SelectedIndexChanged += new System.EventHandler(this.cmbProductGroup_SelectedIndexChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(368, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 16);
			this.label5.TabIndex = 2;
			this.label5.Text = "Termék alcsoport";
			this.label5.Visible = false;
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(16, 8);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(96, 16);
			this.lblStatus.TabIndex = 0;
			this.lblStatus.Text = "Állapot:";
			// 
			// cmbProductType
			// 
			this.cmbProductType.AllowNull = true;
			this.cmbProductType.BreakSort = false;
			this.cmbProductType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbProductType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProductType.Location = new System.Drawing.Point(368, 28);
			this.cmbProductType.Name = "cmbProductType";
			this.cmbProductType.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbProductType.Size = new System.Drawing.Size(152, 21);
			this.cmbProductType.TabIndex = 6;
			this.cmbProductType.ToolBarUse = false;
			this.cmbProductType.ValidationErrorMessage = "Érvénytelen karakter!";
			this.cmbProductType.Visible = false;
			this.cmbProductType.SelectedIndexChanged += new System.EventHandler(this.cmbProductType_SelectedIndexChanged);
			// 
			// cmbInventoryState
			// 
			this.cmbInventoryState.AllowNull = true;
			this.cmbInventoryState.BreakSort = false;
			this.cmbInventoryState.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbInventoryState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbInventoryState.Location = new System.Drawing.Point(16, 28);
			this.cmbInventoryState.Name = "cmbInventoryState";
			this.cmbInventoryState.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbInventoryState.Size = new System.Drawing.Size(152, 21);
			this.cmbInventoryState.TabIndex = 4;
			this.cmbInventoryState.ToolBarUse = false;
			this.cmbInventoryState.ValidationErrorMessage = "Érvénytelen karakter!";
			this.cmbInventoryState.SelectedIndexChanged += new System.EventHandler(this.cmbInventoryState_SelectedIndexChanged);
			// 
			// cmbStock
			// 
			this.cmbStock.AllowNull = true;
			this.cmbStock.BreakSort = false;
			this.cmbStock.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbStock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbStock.Location = new System.Drawing.Point(536, 28);
			this.cmbStock.Name = "cmbStock";
			this.cmbStock.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbStock.Size = new System.Drawing.Size(152, 21);
			this.cmbStock.TabIndex = 7;
			this.cmbStock.ToolBarUse = false;
			this.cmbStock.ValidationErrorMessage = "Érvénytelen karakter!";
			this.cmbStock.Visible = false;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(536, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Raktár :";
			this.label2.Visible = false;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 0);
			this.label4.Name = "label4";
			this.label4.TabIndex = 0;
			// 
			// menuEx
			// 
			this.menuEx.ImageList = this.imageList;
			this.menuEx.MenuPainter = this.visualStudioMenuPainter;
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// frmInventorySelect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(696, 413);
			this.Controls.Add(this.table);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.infoBarLite1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Name = "frmInventorySelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Leltár lista";
			this.Load += new System.EventHandler(this.frmProductSelect_Load);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Wired as this form's Load handler in InitializeComponent. If loading throws, the error
		/// is shown and the form stays open with whatever had loaded before the failure.
		/// </summary>
		private void frmProductSelect_Load(object sender, System.EventArgs e)
		{
			try
			{
				// The state combo is filled first because FillDatagrid reads its selected value as
				// the filter.
				LoadCombos();
				FillDatagrid(Guid.Empty);

                // Select and Cancel are shown only in select mode, after a successful load. If
                // loading throws, Cancel stays visible.
                btnSelect.Visible = m_IsSelectMode;
                btnCancel.Visible = m_IsSelectMode;
			}
			catch(Exception ex)
			{
				MessageBox.Show(string.Format("Hiba lépett fel a leltárak listájának betöltése során.\n{0}", ExHelpers.FormatExceptionString(ex)), "Számlázó és raktárkezelő", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Throws when the returned dataset has no tables. That exception reaches the Load
		/// handler's message box.
		/// </summary>
		private void LoadCombos()
		{
			InventoryState oInventoryState = new InventoryState();

			DataSet ds = new DataSet();
			DataTable dtPoint = new DataTable();

            // On a slave the states come from the web service, otherwise from the local business
            // object. Both must return the states as the first table with nID and cName.
            if (Helpers.IsSlave())
                ds = Helpers.webSrv.InventoryStateSelectAll();
            else
			    ds = oInventoryState.SelectAll();
			dtPoint = ds.Tables[0];
			cmbInventoryState.LoadListItem(dtPoint, "nID", "cName", false);
		}

		/// <summary>
		/// Replaces both the column model and the table model on every call, so earlier rows and
		/// selection are discarded. ID picks the row to select afterwards. Exceptions are rethrown
		/// to the caller, which decides how to report them.
		/// </summary>
		private void FillDatagrid(Guid ID)
		{
			try
			{
				// Suspends redrawing until EndUpdate below while the columns and rows are swapped.
				table.BeginUpdate();
				TextColumn colName			    = new TextColumn();
				TextColumn colIsOutter			= new TextColumn();
				TextColumn colCreated			= new TextColumn();
				TextColumn colClosed			= new TextColumn();
				TextColumn colCreator			= new TextColumn();
				TextColumn colID			    = new TextColumn();

				colID.Text			            = "ID";
				colIsOutter.Text			    = "Állapot";
				colName.Text		    		= "Leírás";
				colCreated.Text				    = "Leltár kezdete";
				colClosed.Text				    = "Leltár vége";
				colCreator.Text				    = "Leltározó";

				colID.Editable					= false;
				colIsOutter.Editable			= false;
				colName.Editable				= false;
				colCreator.Editable				= false;
				colCreated.Editable       		= false;
				colClosed.Editable       		= false;

				colID.Visible			        = false;
				colID.Width			            = 100;
				colIsOutter.Width			    = 100;
				colName.Width			        = 200;
				colCreator.Width			    = 150;
				colCreated.Width			    = 150;
				colClosed.Width			        = 150;

				// The array order, not the declaration order, fixes column positions: hidden ID,
				// state, creator, description, start, end. The variable named colIsOutter carries
				// the state header.
				table.ColumnModel				= new ColumnModel(new XPTable.Models.Column[] {colID, colIsOutter, colCreator, colName, colCreated, colClosed});

				Inventory oInventory			= new Inventory();
				DataSet ds						= new DataSet();

				int nState = 0;
                // The filter stays 0 while the state combo is empty or has no value. An empty
                // SelectedValue would otherwise make Convert.ToInt32 throw.
                if (cmbInventoryState.Items.Count > 0)
    				nState = cmbInventoryState.SelectedValue.ToString().Length == 0 ? 0 : Convert.ToInt32(cmbInventoryState.SelectedValue.ToString());

                // The same nState goes to either source. For a combo value of "2" the filter is 2,
                // and for "" it is 0. What 0 returns is decided by the service or the business
                // object.
                if (Helpers.IsSlave()){
                    ds = Helpers.webSrv.InventorySelectAllFiltered(nState);
                }
                else{

				    ds = oInventory.SelectAllFiltered(nState);
				}
				TableModel tm					= new TableModel();
				XPTable.Models.Row row			= new XPTable.Models.Row();

				// With no tables in the dataset, the grid gets an empty model and shows its
				// NoItemsText.
				if (ds.Tables.Count > 0)
				{
					int nCount					= ds.Tables[0].Rows.Count;
					for (int i = 0; i < nCount; i ++)
					{
						// Cell order must match the column order set above. Cells[0] holds uID and
						// is read back by GetSelectedID and SelectItem(Guid); Cells[1] holds the
						// state text that Delete checks.
						XPTable.Models.Cell[] cell	= new XPTable.Models.Cell[] {new Cell(ds.Tables[0].Rows[i]["uID"].ToString()),
																				 new Cell(ds.Tables[0].Rows[i]["cState"].ToString()),
																				 new Cell(ds.Tables[0].Rows[i]["cCreator"].ToString()),
																				 new Cell(ds.Tables[0].Rows[i]["cDescription"].ToString()),
																				 new Cell(ds.Tables[0].Rows[i]["dCreated"].ToString()),
																				 new Cell(ds.Tables[0].Rows[i]["dClosed"].ToString())
																				 };
						// DBNull values, such as a null dClosed, become empty strings through
						// ToString. Dates are rendered with the current culture's format.
						row							= new XPTable.Models.Row(cell);
						tm.Rows.Add(row);
					}
				}

				table.TableModel	= tm;
				table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();

				// The TableModel is new on every fill, so the 3 pixels are added to the default
				// height once, not stacked on each refresh.
				table.TableModel.RowHeight =  table.TableModel.RowHeight + 3;
				table.FullRowSelect	= true;
				table.EndUpdate();
				// Runs after EndUpdate so the selection lands on the rebuilt rows. Callers pass
				// Guid.Empty when no row should be preselected.
				SelectItem(ID);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// A double-click anywhere on the table follows this path. With no row selected, both
		/// branches end without doing anything, because GetSelectedID returns Guid.Empty.
		/// </summary>
		private void table_DoubleClick(object sender, System.EventArgs e)
		{
            // In select mode a double-click returns the row to the caller instead of opening it
            // for editing.
            if (m_IsSelectMode)
                SelectItem();
            else
			    Modify();
		}

		/// <summary>
		/// Selects by row position nCount and column 1. nCount advances for every row, so it tracks
		/// the index in tm.Rows; a match on the third row calls SelectCell(2, 1). Guid.ToString()
		/// gives lowercase hyphenated hex, so uID text in another case or format is never matched.
		/// </summary>
		private void SelectItem(Guid ID)
		{
			TableModel tm		= new TableModel();
			tm					= table.TableModel;

			int nCount			= 0;
			foreach(XPTable.Models.Row row in tm.Rows)
			{
				// Matches only when the cell text equals Guid.ToString() exactly. Without a break,
				// every matching row gets selected.
				if (row.Cells[0].Text.ToString() == ID.ToString())
					table.TableModel.Selections.SelectCell(nCount, 1);
				nCount ++;
			}
		}

		/// <summary>
		/// Unlike LoadCombos and FillDatagrid, this always queries the local ProductType object,
		/// with no IsSlave branch.
		/// </summary>
		private void cmbProductGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (cmbProductGroup.SelectedValue.ToString().Length == 0)
				return;

			ProductType oProductType		 = new ProductType();
			DataSet ds						 = new DataSet();
			DataTable dt					 = new DataTable();

			// Throws if the group value is not GUID text. Empty values return early above.
			ds								 = oProductType.SelectAll(new Guid(cmbProductGroup.SelectedValue.ToString()));
			if (ds.Tables.Count > 0)
			{
				dt							 = ds.Tables[0];
				if (dt.Rows.Count > 0)
					cmbProductType.LoadListItem(dt, "uID", "cName", false);
				else
					cmbProductType.LoadListItem(dt, "uID", "cName", false);
			}

			// The refill ignores the chosen type, since FillDatagrid filters by state only. It
			// also drops the current selection.
			FillDatagrid(Guid.Empty);
		}

		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			try
			{
                // Returns silently when OfficeAccess() is false, so the wizard never opens.
                if (!Helpers.OfficeAccess())
                    return;

				Insert();
			}
			catch(Exception ex)
			{
				// Keeps the form open after an insert error.
				this.DialogResult		 = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);                    
			}
		}

		private void Insert()
		{
			try
			{
                // When Helpers.IsDEMO is set, the wizard opens only if DemoAccess allows
                // "InventoryItem".
                if (Helpers.IsDEMO && !Helpers.DemoAccess("InventoryItem"))
                    return;

				frmInventoryWizard frm	 = new frmInventoryWizard();
				// ShowDialog blocks until the wizard closes. Any result other than OK leaves the
				// grid untouched.
				DialogResult res		 = frm.ShowDialog();

				// After the wizard, the list is refilled and the new count preselected through its
				// CurrentID.
				if (res == DialogResult.OK)
					FillDatagrid(frm.CurrentID);
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		private void txtSearchKey_TextChanged(object sender, System.EventArgs e)
		{
		}

		private void btnModify_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Errors from opening the editor or from the refill afterwards land in this
				// message box.
				Modify();
			}
			catch(Exception ex)
			{
				MessageBox.Show(string.Format("Hiba lépett fel a leltár megnyitása során.\n{0}", ExHelpers.FormatExceptionString(ex)), "Számlázó és raktárkezelő", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void menuItem20_Click(object sender, System.EventArgs e)
		{
			Insert();
		}

		private void mnuInsert_Click(object sender, System.EventArgs e)
		{
			if (!Helpers.OfficeAccess())
				return;

			Insert();
		}

		/// <summary>
		/// Unlike btnModify_Click, this calls Modify without a try/catch, so its exceptions
		/// propagate out of the menu click handler.
		/// </summary>
		private void mnuUpdate_Click(object sender, System.EventArgs e)
		{
			Modify();
		}

		private void mnuDelete_Click(object sender, System.EventArgs e)
		{
			Delete();
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			SelectItem();
		}

		private void SelectItem()
		{
			m_SelectedItemID           = GetSelectedID();
			
            // The form closes only on a real selection. With no row selected, SelectedItemID is
            // reset to Guid.Empty and the form stays open.
            if (m_SelectedItemID != Guid.Empty)
                this.Close();
        }

		/// <summary>
		/// Reads only the first selected index and ignores any further selected rows. Returns
		/// Guid.Empty when nothing is selected, and Modify, Delete and SelectItem all treat Empty
		/// as no selection.
		/// </summary>
		private Guid GetSelectedID()
		{
			Guid CurrentID				= Guid.Empty;
			if (table.SelectedIndicies.Length > 0)
			{
				int nRow				= table.SelectedIndicies[0];
				TableModel data			= new TableModel();
				XPTable.Models.Row row	= new XPTable.Models.Row();
				data					= table.TableModel;
				row						= data.Rows[nRow];
				// Throws if the hidden ID cell does not hold GUID text.
				CurrentID				= new Guid(row.Cells[0].Text.ToString());
			}
			return CurrentID;
		}

		private void Modify()
		{
			Guid ID	= Guid.Empty;
			ID = GetSelectedID();
			if (ID != Guid.Empty)
			{
				// The editor receives the count's ID and reports CurrentID back, which is used to
				// reselect the row after the refill.
				frmInventoryEdit frm	= new frmInventoryEdit(ID);
				DialogResult result		= frm.ShowDialog();
				// Only an OK result reloads the list. Cancelling the editor leaves the current
				// rows and selection as they were.
				if(result == DialogResult.OK)
					FillDatagrid(frm.CurrentID);
			}
		}

		private void Delete()
		{
			Guid ID	= Guid.Empty;

			// Confirmation is asked before the selection is checked. With no row selected, the
			// user can answer Yes and nothing happens.
			DialogResult result = MessageBox.Show("Biztosan törölni kívánja a kiválasztott leltárt?", "Számlázó és raktárkezelő", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
			if (result == DialogResult.No)
				return;

			if (table.SelectedIndicies.Length == 0)
				return;

			int nRow				= table.SelectedIndicies[0];
			XPTable.Models.Row row	= table.TableModel.Rows[nRow];
			string sText			= row.Cells[1].Text.ToString();
			// Closed counts are recognised only by the displayed state text in column 1 beginning
			// with "Lez". Renaming that state in the data, or moving the column, lets closed
			// counts through to Delete.
			if (sText.StartsWith("Lez"))
				MessageBox.Show("Lezárt leltár nem törölhető.", "Számlázó és raktárkezelő", MessageBoxButtons.OK, MessageBoxIcon.Information);
			else
			{
				// Deletion always goes through the local Inventory object, with no IsSlave branch.
				Inventory oInventory = new Inventory();
				ID = GetSelectedID();
				if (ID != Guid.Empty)
				{
					oInventory.Delete(ID);
					FillDatagrid(Guid.Empty);
					// After a delete the first row is selected, since the deleted row's position
					// no longer exists.
					table.TableModel.Selections.SelectCell(0,1);
				}
			}
		}

		/// <summary>
		/// Refills with Guid.Empty, so the current selection is dropped.
		/// </summary>
		private void cmbProductType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			FillDatagrid(Guid.Empty);
		}

        /// <summary>
        /// Clears nothing. In select mode the caller sees whatever SelectedItemID held before.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

		/// <summary>
		/// Each state change re-queries with the new value, which FillDatagrid reads from this
		/// combo's SelectedValue, and leaves no row preselected.
		/// </summary>
		private void cmbInventoryState_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			FillDatagrid(Guid.Empty);
		}
	}
}
