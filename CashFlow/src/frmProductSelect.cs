/*
 * Shows products in a grid filtered by product group, product type, an optional action-period
 * calendar and a search text, and lets the user add, edit, delete or export them to Excel, or, in
 * select mode, pick one and close. The caller sets SelectMode, LastSelectedItemId and the action
 * date range before the form loads, because the Load handler reads them once to set up buttons,
 * fill the combos and re-select the last item. Every filter change goes through FillDatagrid,
 * which rebuilds the columns and rows from Product.SelectAll and then re-selects a given ID. Each
 * row keeps the product uID as text in hidden cell 0. GetSelectedID parses that cell back into a
 * Guid for editing, deleting and selecting.
 */
namespace CashFlow
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using CashFlow.BusinessLogic;
	using CashFlow.Windows.Controls;
	using ControlVault.MenuSuite;
	
	public class frmProductSelect : System.Windows.Forms.Form
	{
		#region Variables / Properties

		private System.ComponentModel.IContainer components;
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.Windows.Forms.Panel panel3;
		private XPTable.Models.Table table;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private PinkieControls.ButtonXP btnInsert;
		private PinkieControls.ButtonXP btnModify;
		private PinkieControls.ButtonXP btnSelect;
		private CashFlow.Windows.Controls.TextComboBox cmbProductType;
		private CashFlow.Windows.Controls.TextComboBox cmbProductGroup;
		private System.Windows.Forms.TextBox txtSearchKey;
		private ControlVault.MenuSuite.MenuEx menuEx1;
		private System.Windows.Forms.ImageList imageList1;
		private ControlVault.MenuSuite.VisualStudioMenuPainter visualStudioMenuPainter1;
		private System.Windows.Forms.MenuItem mnuInsert;
		private System.Windows.Forms.MenuItem mnuUpdate;
		private System.Windows.Forms.MenuItem mnuDelete;
		private System.Windows.Forms.MenuItem menuItem25;
		private System.Windows.Forms.MenuItem mnuExcelExport;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private PinkieControls.ButtonXP btnCancel;
		
		/// <summary>
		/// Read by the Load, double-click and Enter-key handlers. It decides whether a chosen row
		/// closes the form or opens it for editing.
		/// </summary>
		private bool m_IsSelectMode;
		/// <summary>
		/// Written only by the parameterless SelectItem. It stays Guid.Empty if the form is closed
		/// without picking a row.
		/// </summary>
		private Guid m_SelectedItemID;
		/// <summary>
		/// Handed to FillDatagrid on load, so the caller's previous choice is highlighted when the
		/// list first appears.
		/// </summary>
		private Guid m_LastSelectedItemID;
		/// <summary>
		/// Passed to LoadClassingForProductSelect to limit the calendar combo. If the setters are
		/// never called, both stay DateTime.MinValue.
		/// </summary>
		private DateTime m_ActionsStartDate , m_ActionsEndDate;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private CashFlow.Windows.Controls.TextComboBox cmbCalendar;
        private Label labCalendar;

		
		/// <summary>
		/// Must be set before the form is shown. Its value is applied to button visibility only
		/// once, in the Load handler.
		/// </summary>
		public bool SelectMode
		{
			get{ return m_IsSelectMode; }
			set{ m_IsSelectMode = value; }
		}


		public Guid SelectedItemID
		{
			get{ return m_SelectedItemID; }
			set{ m_SelectedItemID = value; }
		}


		public Guid LastSelectedItemId
		{
			get{ return m_LastSelectedItemID; }
			set{ m_LastSelectedItemID = value; }
		}


		/// <summary>
		/// Write-only. It is read just once, by LoadCombos during Load, so setting it after the
		/// form has loaded has no effect.
		/// </summary>
		public System.DateTime ActionsStartDate
		{
			set{ m_ActionsStartDate = value; }
		}


		public System.DateTime ActionsEndDate
		{
			set{ m_ActionsEndDate = value; }
		}

		#endregion





		/// <summary>
		/// Constructor.
		/// </summary>
		public frmProductSelect()
		{
			InitializeComponent();
		}




		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.components = new System.ComponentModel.Container ();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof(frmProductSelect) );
			this.infoBarLite1 = new CashFlow.Windows.Controls.InfoBarLite ();
			this.panel3 = new System.Windows.Forms.Panel ();
			this.btnCancel = new PinkieControls.ButtonXP ();
			this.btnSelect = new PinkieControls.ButtonXP ();
			this.btnModify = new PinkieControls.ButtonXP ();
			this.btnInsert = new PinkieControls.ButtonXP ();
			this.table = new XPTable.Models.Table ();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu ();
			this.mnuInsert = new System.Windows.Forms.MenuItem ();
			this.mnuUpdate = new System.Windows.Forms.MenuItem ();
			this.mnuDelete = new System.Windows.Forms.MenuItem ();
			this.menuItem25 = new System.Windows.Forms.MenuItem ();
			this.mnuExcelExport = new System.Windows.Forms.MenuItem ();
			this.panel1 = new System.Windows.Forms.Panel ();
			this.label5 = new System.Windows.Forms.Label ();
			this.label3 = new System.Windows.Forms.Label ();
			this.cmbProductType = new CashFlow.Windows.Controls.TextComboBox ();
			this.cmbProductGroup = new CashFlow.Windows.Controls.TextComboBox ();
			this.cmbCalendar = new CashFlow.Windows.Controls.TextComboBox ();
			this.labCalendar = new System.Windows.Forms.Label ();
			this.label1 = new System.Windows.Forms.Label ();
			this.txtSearchKey = new System.Windows.Forms.TextBox ();
			this.label4 = new System.Windows.Forms.Label ();
			this.menuEx1 = new ControlVault.MenuSuite.MenuEx ( this.components );
			this.imageList1 = new System.Windows.Forms.ImageList ( this.components );
			this.visualStudioMenuPainter1 = new ControlVault.MenuSuite.VisualStudioMenuPainter ( this.components );
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog ();
			this.panel3.SuspendLayout ();
			this.table.BeginInit ();
			this.panel1.SuspendLayout ();
			this.SuspendLayout ();
			// 
			// infoBarLite1
			// 
			this.infoBarLite1.BackColor = System.Drawing.Color.FromArgb ( ((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)) );
			this.infoBarLite1.BackStyle = CashFlow.Windows.Controls.BackStyle.Gradient;
			this.infoBarLite1.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.infoBarLite1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.infoBarLite1.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBarLite1.GradientEndColor = System.Drawing.Color.White;
			this.infoBarLite1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.infoBarLite1.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
			this.infoBarLite1.Image = ((System.Drawing.Image)(resources.GetObject ( "infoBarLite1.Image" )));
			this.infoBarLite1.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.Left;
			this.infoBarLite1.ImageOffsetX = 2;
			this.infoBarLite1.ImageOffsetY = 0;
			this.infoBarLite1.Location = new System.Drawing.Point ( 0, 0 );
			this.infoBarLite1.Name = "infoBarLite1";
			this.infoBarLite1.Size = new System.Drawing.Size ( 696, 48 );
			this.infoBarLite1.TabIndex = 0;
			this.infoBarLite1.TabStop = false;
			this.infoBarLite1.Text1 = "Termék választás";
			this.infoBarLite1.Text1Font = new System.Drawing.Font ( "Tahoma", 12F, System.Drawing.FontStyle.Bold );
			this.infoBarLite1.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text1OffsetX = 0;
			this.infoBarLite1.Text1OffsetY = 0;
			this.infoBarLite1.Text2 = "Válasszon a listából a termékek közül";
			this.infoBarLite1.Text2Font = new System.Drawing.Font ( "Tahoma", 8F );
			this.infoBarLite1.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text2OffsetX = 20;
			this.infoBarLite1.Text2OffsetY = 0;
			// 
			// panel3
			// 
			this.panel3.Controls.Add ( this.btnCancel );
			this.panel3.Controls.Add ( this.btnSelect );
			this.panel3.Controls.Add ( this.btnModify );
			this.panel3.Controls.Add ( this.btnInsert );
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point ( 0, 357 );
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size ( 696, 56 );
			this.panel3.TabIndex = 3;
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb ( ((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)) );
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point ( 600, 16 );
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size ( 80, 24 );
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Bezár";
			this.btnCancel.Click += new System.EventHandler ( this.btnCancel_Click );
			// 
			// btnSelect
			// 
			this.btnSelect.BackColor = System.Drawing.Color.FromArgb ( ((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)) );
			this.btnSelect.DefaultScheme = true;
			this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnSelect.Hint = "";
			this.btnSelect.Location = new System.Drawing.Point ( 184, 16 );
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size ( 80, 24 );
			this.btnSelect.TabIndex = 2;
			this.btnSelect.Text = "Kiválasztás";
			this.btnSelect.Visible = false;
			this.btnSelect.Click += new System.EventHandler ( this.btnSelect_Click );
			// 
			// btnModify
			// 
			this.btnModify.BackColor = System.Drawing.Color.FromArgb ( ((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)) );
			this.btnModify.DefaultScheme = true;
			this.btnModify.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnModify.Hint = "";
			this.btnModify.Location = new System.Drawing.Point ( 96, 16 );
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size ( 80, 24 );
			this.btnModify.TabIndex = 1;
			this.btnModify.Text = "Módosítás";
			this.btnModify.Click += new System.EventHandler ( this.btnModify_Click );
			// 
			// btnInsert
			// 
			this.btnInsert.BackColor = System.Drawing.Color.FromArgb ( ((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)) );
			this.btnInsert.DefaultScheme = true;
			this.btnInsert.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnInsert.Hint = "";
			this.btnInsert.Location = new System.Drawing.Point ( 8, 16 );
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size ( 80, 24 );
			this.btnInsert.TabIndex = 0;
			this.btnInsert.Text = "Új rögzítés";
			this.btnInsert.Click += new System.EventHandler ( this.btnInsert_Click );
			// 
			// table
			// 
			this.table.BackColor = System.Drawing.Color.FromArgb ( ((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)) );
			this.table.ContextMenu = this.contextMenu1;
			this.table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table.ForeColor = System.Drawing.Color.FromArgb ( ((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)) );
			this.table.HeaderFont = new System.Drawing.Font ( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)) );
			this.table.Location = new System.Drawing.Point ( 0, 112 );
			this.table.Name = "table";
			this.table.NoItemsText = "Üres lista";
			this.table.Size = new System.Drawing.Size ( 696, 245 );
			this.table.TabIndex = 2;
			this.table.KeyPress += new System.Windows.Forms.KeyPressEventHandler ( this.table_KeyPress );
			this.table.DoubleClick += new System.EventHandler ( this.table_DoubleClick );
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange ( new System.Windows.Forms.MenuItem[] {
																							this.mnuInsert,
																							this.mnuUpdate,
																							this.mnuDelete,
																							this.menuItem25,
																							this.mnuExcelExport} );
			// 
			// mnuInsert
			// 
			this.menuEx1.SetImageIndex ( this.mnuInsert, 0 );
			this.mnuInsert.Index = 0;
			this.mnuInsert.OwnerDraw = true;
			this.mnuInsert.Text = "Új termék beszúrása";
			this.mnuInsert.Click += new System.EventHandler ( this.mnuInsert_Click );
			// 
			// mnuUpdate
			// 
			this.menuEx1.SetImageIndex ( this.mnuUpdate, 2 );
			this.mnuUpdate.Index = 1;
			this.mnuUpdate.OwnerDraw = true;
			this.mnuUpdate.Text = "Termék módosítása";
			this.mnuUpdate.Click += new System.EventHandler ( this.mnuUpdate_Click );
			// 
			// mnuDelete
			// 
			this.menuEx1.SetImageIndex ( this.mnuDelete, 3 );
			this.mnuDelete.Index = 2;
			this.mnuDelete.OwnerDraw = true;
			this.mnuDelete.Text = "Termék törlése";
			this.mnuDelete.Click += new System.EventHandler ( this.mnuDelete_Click );
			// 
			// menuItem25
			// 
			this.menuEx1.SetImageIndex ( this.menuItem25, -1 );
			this.menuItem25.Index = 3;
			this.menuItem25.OwnerDraw = true;
			this.menuItem25.Text = "-";
			// 
			// mnuExcelExport
			// 
			this.menuEx1.SetImageIndex ( this.mnuExcelExport, 1 );
			this.mnuExcelExport.Index = 4;
			this.mnuExcelExport.OwnerDraw = true;
			this.mnuExcelExport.Text = "Mentés Excelben";
			this.mnuExcelExport.Click += new System.EventHandler ( this.mnuExcelExport_Click );
			// 
			// panel1
			// 
			this.panel1.Controls.Add ( this.label5 );
			this.panel1.Controls.Add ( this.label3 );
			this.panel1.Controls.Add ( this.cmbProductType );
			this.panel1.Controls.Add ( this.cmbProductGroup );
			this.panel1.Controls.Add ( this.cmbCalendar );
			this.panel1.Controls.Add ( this.labCalendar );
			this.panel1.Controls.Add ( this.label1 );
			this.panel1.Controls.Add ( this.txtSearchKey );
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point ( 0, 48 );
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size ( 696, 64 );
			this.panel1.TabIndex = 1;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point ( 360, 8 );
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size ( 100, 16 );
			this.label5.TabIndex = 2;
			this.label5.Text = "Termék alcsoport:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point ( 192, 8 );
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size ( 100, 16 );
			this.label3.TabIndex = 1;
			this.label3.Text = "Termék főcsoport :";
			// 
			// cmbProductType
			// 
			this.cmbProductType.AllowNull = true;
			this.cmbProductType.BreakSort = false;
			this.cmbProductType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbProductType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProductType.Location = new System.Drawing.Point ( 360, 28 );
			this.cmbProductType.Name = "cmbProductType";
			this.cmbProductType.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbProductType.Size = new System.Drawing.Size ( 152, 21 );
			this.cmbProductType.TabIndex = 6;
			this.cmbProductType.ToolBarUse = false;
			this.cmbProductType.ValidationErrorMessage = "Érvénytelen karakter!";
			this.cmbProductType.SelectedIndexChanged += new System.EventHandler ( this.cmbProductType_SelectedIndexChanged );
			// 
			// cmbProductGroup
			// 
			this.cmbProductGroup.AllowNull = true;
			this.cmbProductGroup.BreakSort = false;
			this.cmbProductGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbProductGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProductGroup.Location = new System.Drawing.Point ( 192, 28 );
			this.cmbProductGroup.Name = "cmbProductGroup";
			this.cmbProductGroup.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbProductGroup.Size = new System.Drawing.Size ( 152, 21 );
			this.cmbProductGroup.TabIndex = 5;
			this.cmbProductGroup.ToolBarUse = false;
			this.cmbProductGroup.ValidationErrorMessage = "Érvénytelen karakter!";
			this.cmbProductGroup.SelectedIndexChanged += new System.EventHandler ( this.cmbProductGroup_SelectedIndexChanged );
			// 
			// cmbCalendar
			// 
			this.cmbCalendar.AllowNull = true;
			this.cmbCalendar.BreakSort = false;
			this.cmbCalendar.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbCalendar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbCalendar.Location = new System.Drawing.Point ( 536, 28 );
			this.cmbCalendar.Name = "cmbCalendar";
			this.cmbCalendar.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbCalendar.Size = new System.Drawing.Size ( 152, 21 );
			this.cmbCalendar.TabIndex = 7;
			this.cmbCalendar.ToolBarUse = false;
			this.cmbCalendar.ValidationErrorMessage = "Érvénytelen karakter!";
			this.cmbCalendar.SelectedIndexChanged += new System.EventHandler ( this.cmbCalendar_SelectedIndexChanged );
			// 
			// labCalendar
			// 
			this.labCalendar.Location = new System.Drawing.Point ( 536, 8 );
			this.labCalendar.Name = "labCalendar";
			this.labCalendar.Size = new System.Drawing.Size ( 112, 16 );
			this.labCalendar.TabIndex = 3;
			this.labCalendar.Text = "Akciós időszakok :";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point ( 16, 8 );
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size ( 56, 16 );
			this.label1.TabIndex = 0;
			this.label1.Text = "Keresés :";
			// 
			// txtSearchKey
			// 
			this.txtSearchKey.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSearchKey.Location = new System.Drawing.Point ( 16, 28 );
			this.txtSearchKey.Name = "txtSearchKey";
			this.txtSearchKey.Size = new System.Drawing.Size ( 160, 20 );
			this.txtSearchKey.TabIndex = 4;
			this.txtSearchKey.Text = "";
			this.txtSearchKey.KeyDown += new System.Windows.Forms.KeyEventHandler ( this.txtSearchKey_KeyDown_1 );
			this.txtSearchKey.KeyPress += new System.Windows.Forms.KeyPressEventHandler ( this.txtSearchKey_KeyPress );
			this.txtSearchKey.TextChanged += new System.EventHandler ( this.txtSearchKey_TextChanged );
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point ( 0, 0 );
			this.label4.Name = "label4";
			this.label4.TabIndex = 0;
			// 
			// menuEx1
			// 
			this.menuEx1.ImageList = this.imageList1;
			this.menuEx1.MenuPainter = this.visualStudioMenuPainter1;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size ( 16, 16 );
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject ( "imageList1.ImageStream" )));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// frmProductSelect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size ( 5, 13 );
			this.ClientSize = new System.Drawing.Size ( 696, 413 );
			this.Controls.Add ( this.table );
			this.Controls.Add ( this.panel1 );
			this.Controls.Add ( this.panel3 );
			this.Controls.Add ( this.infoBarLite1 );
			this.Icon = ((System.Drawing.Icon)(resources.GetObject ( "$this.Icon" )));
			this.KeyPreview = true;
			this.Name = "frmProductSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Termék lista";
			this.Load += new System.EventHandler ( this.frmProductSelect_Load );
			this.panel3.ResumeLayout ( false );
			this.table.EndInit ();
			this.panel1.ResumeLayout ( false );
			this.ResumeLayout ( false );

		}
		#endregion



		

		private void frmProductSelect_Load(object sender, System.EventArgs e)
		{
			try
			{
				// In select mode the Select button is shown. Otherwise the Close button and the
				// calendar filter are hidden, leaving a plain maintenance list.
				if (m_IsSelectMode)
					btnSelect.Visible = true;
				else
				{
					btnCancel.Visible = false;
					labCalendar.Visible = false;
					cmbCalendar.Visible = false;
				}

				txtSearchKey.Focus();
				txtSearchKey.Select();

				// The combos are filled before the grid because FillDatagrid reads the group, type
				// and calendar selections to build its query.
				LoadCombos();
				FillDatagrid(m_LastSelectedItemID);

				// Focus is set again after the grid is filled, so typing goes straight into the
				// search box.
				txtSearchKey.Focus();
				txtSearchKey.Select();

				// Only for ApplicationType "DM", editing is locked by default. It is unlocked when
				// SelectByGroupIDAndRightName returns at least one row for the user's group. The
				// Select button and the Excel export are not affected.
				if(CashFlow.BusinessLogic.Helpers.ApplicationType == "DM")
				{
					UserGroupRight ugr = new UserGroupRight();
					DataSet ds = ugr.SelectByGroupIDAndRightName(Helpers.actUser.UserGroupID, "ProductSelect");
					
					btnInsert.Enabled = false;
					btnModify.Enabled = false;
					mnuInsert.Enabled = false;
					mnuUpdate.Enabled = false;
					mnuDelete.Enabled = false;

					if (ds.Tables.Count > 0)
					{
						if(ds.Tables[0].Rows.Count > 0)
						{
							btnInsert.Enabled = true;
							btnModify.Enabled = true;
							mnuInsert.Enabled = true;
							mnuUpdate.Enabled = true;
							mnuDelete.Enabled = true;
						}
					}
				}
			}
			catch(Exception ex)
			{
				// Resetting DialogResult to None keeps a modal form from closing with a result
				// after the error is shown.
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}


		/// <summary>
		/// Rebuilds the column model and a fresh TableModel on every call, so repeated calls do not
		/// stack rows. It then selects the row whose hidden ID equals the given ID. Passing
		/// Guid.Empty leaves no row matched.
		/// </summary>
		private void FillDatagrid(Guid ID)
		{
			try
			{
				// feltolti a datagrid -t
				//
				table.BeginUpdate();

				// The hidden ID column holds the uID text. SelectItem(Guid) and GetSelectedID rely
				// on it staying at cell index 0.
				XPTable.Models.TextColumn colID = new XPTable.Models.TextColumn();
				colID.Text = "ID";
				colID.Editable = false;
				colID.Visible = false;
				colID.Width = 300;

				XPTable.Models.TextColumn colCode = new XPTable.Models.TextColumn();
				colCode.Text = "Azonosító";
				colCode.Editable = false;
				colCode.Width = 80;
				
				XPTable.Models.TextColumn colProductName = new XPTable.Models.TextColumn();
				colProductName.Text = "Cikk megnevezése";
				colProductName.Editable = false;
				colProductName.Width = 300;
				
				XPTable.Models.TextColumn colStock = new XPTable.Models.TextColumn();
				colStock.Text = "Készlet";
				colStock.Editable = false;
				colStock.Width = 50;
				colStock.Alignment = XPTable.Models.ColumnAlignment.Right;

				XPTable.Models.TextColumn colSalePriceNetto1 = new XPTable.Models.TextColumn();
				colSalePriceNetto1.Text = "Nettó ár (1)";
				colSalePriceNetto1.Editable = false;
				colSalePriceNetto1.Width = 80;
				colSalePriceNetto1.Alignment = XPTable.Models.ColumnAlignment.Right;

				XPTable.Models.TextColumn colSalePriceBrutto1 = new XPTable.Models.TextColumn();
				colSalePriceBrutto1.Text = "Bruttó ár (1)";
				colSalePriceBrutto1.Editable = false;
				colSalePriceBrutto1.Width = 80;
				colSalePriceBrutto1.Alignment = XPTable.Models.ColumnAlignment.Right;

				XPTable.Models.TextColumn colReservedNumber = new XPTable.Models.TextColumn();
				colReservedNumber.Text = "Foglalt";
				colReservedNumber.Editable = false;
				colReservedNumber.Width = 60;
				colReservedNumber.Alignment = XPTable.Models.ColumnAlignment.Right;

				// With ApplicationType "INV" the stock column is left out, so later cell indices
				// shift. In "INV" rows cell 3 is the net price, while in other rows cell 3 is
				// stock and the net price is cell 4. The Excel export depends on this layout.
				if (CashFlow.BusinessLogic.Helpers.ApplicationType.Equals("INV"))
				{
					table.ColumnModel = new XPTable.Models.ColumnModel(new XPTable.Models.Column[] { 
									colID, 
									colCode,
									colProductName,
									colSalePriceNetto1,
									colSalePriceBrutto1,
									colReservedNumber} );
				}
				else
				{
					table.ColumnModel = new XPTable.Models.ColumnModel(new XPTable.Models.Column[] { 
									colID, 
									colCode,
									colProductName,
									colStock,
									colSalePriceNetto1,
									colSalePriceBrutto1,
									colReservedNumber} );
				}


				Product p = new Product();
				DataSet ds = new DataSet();
				string PGroupID = string.Empty;
				string PTypeID = string.Empty;
				string SyndicID = string.Empty;
				System.Guid calendarID = System.Guid.Empty;

				// Group and type filters are sent as the selected value's text, or as an empty
				// string when the combo has no items.
				if(cmbProductGroup.Items.Count > 0)
					PGroupID = cmbProductGroup.SelectedValue.ToString();
				if (cmbProductType.Items.Count > 0)
					PTypeID = cmbProductType.SelectedValue.ToString();
				// Index 0 of the calendar combo counts as no filter and sends Guid.Empty. Only
				// entries from index 1 onward filter by calendar.
				if (cmbCalendar.SelectedIndex > 0)
					calendarID = new Guid(cmbCalendar.SelectedValue.ToString());
				
				// The wait cursor is set and DoEvents is called so the cursor change is painted
				// before the query blocks.
				Cursor = Cursors.WaitCursor;
				Application.DoEvents();

				bool slave = CashFlow.BusinessLogic.Helpers.IsSlave();
	
				ds = p.SelectAll("", PGroupID, PTypeID, calendarID, txtSearchKey.Text);

				// feltolti a datagridet					
				//
				XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
				XPTable.Models.Row r = new XPTable.Models.Row();
				// Starts as the table count and is then replaced by the first table's row count. A
				// result with no tables therefore gives zero rows.
				int	numRows = ds.Tables.Count;
				if (numRows > 0)
				{
					numRows = ds.Tables[0].Rows.Count;
				}

				if (numRows > 0)
				{
					for (int i = 0; i < numRows; i++)
					{
						double netto1 = 0;

						// DoEvents on every row keeps the window repainting while large lists are
						// built.
						Application.DoEvents();
						try
						{
							// double.Parse uses the current culture. The dot is swapped for a
							// comma so a value such as "12.5" reads as 12.5 where the decimal
							// separator is a comma. The net price is shown as parsed, while stock
							// and gross price go through FormatDouble with 2 decimals.
							netto1 = double.Parse(ds.Tables[0].Rows[i]["nSalePriceNetto1"].ToString().Replace(".",","));

							if (CashFlow.BusinessLogic.Helpers.ApplicationType.Equals("INV"))
							{
								r = new XPTable.Models.Row(new XPTable.Models.Cell[] {
																														new XPTable.Models.Cell(ds.Tables[0].Rows[i]["uID"].ToString()),
																														new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cProductCode"].ToString()),
																														new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cName"].ToString()),
																														new XPTable.Models.Cell(netto1.ToString()),
																														new XPTable.Models.Cell(Helpers.FormatDouble(Helpers.ConvertToDouble(ds.Tables[0].Rows[i]["nSalePriceBrutto1"].ToString()),2).ToString()),
																														new XPTable.Models.Cell(ds.Tables[0].Rows[i]["nReservedNumber"].ToString()) } );								


							}
							else
							{
								r = new XPTable.Models.Row(new XPTable.Models.Cell[] {
																														new XPTable.Models.Cell(ds.Tables[0].Rows[i]["uID"].ToString()),
																														new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cProductCode"].ToString()),
																														new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cName"].ToString()),
																														new XPTable.Models.Cell(Helpers.FormatDouble(Helpers.ConvertToDouble(ds.Tables[0].Rows[i]["nTotalNumber"].ToString()),2).ToString()),
																														new XPTable.Models.Cell(netto1.ToString()),
																														new XPTable.Models.Cell(Helpers.FormatDouble(Helpers.ConvertToDouble(ds.Tables[0].Rows[i]["nSalePriceBrutto1"].ToString()),2).ToString()),
																														new XPTable.Models.Cell(ds.Tables[0].Rows[i]["nReservedNumber"].ToString()) } );								
							}
							

							tm.Rows.Add(r);
						}
						catch{}
						
						
					}
				}

						// The finished model is assigned in one step, so the grid switches from
						// the old rows to the new ones at once.
						table.TableModel = tm;
	
						Cursor = Cursors.Default;

				table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
				// Adds 3 pixels to the default row height of the new model. This runs on every
				// refill because the model is new each time.
				table.TableModel.RowHeight += 3;
				table.FullRowSelect = true;
				table.EndUpdate();

				// Selection runs after EndUpdate, when the new rows are in place.
				SelectItem(ID);
			}
			catch(Exception ex)
			{
				// Errors go back to the calling handler, which shows the message.
				throw ex;
			}
		}


		/// <summary>
		/// In select mode a double-click picks the row and closes the form. Otherwise it opens the
		/// editor only when btnModify is enabled, so the "DM" rights check also governs
		/// double-clicks.
		/// </summary>
		private void table_DoubleClick(object sender, EventArgs e)
		{
			try
			{
				if (m_IsSelectMode)
					SelectItem();
				else if (btnModify.Enabled)
					Modify();
			}
			catch(Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}


		/// <summary>
		/// Matches by exact string comparison of cell 0 against ID.ToString(), so the stored uID
		/// text must be in the same form. The loop does not stop at a match.
		/// </summary>
		private void SelectItem(Guid ID)
		{
			try
			{
				// kijeloli a paraméterben kapott id -jü elemet
				//
				XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
				tm = table.TableModel;
				XPTable.Models.CellPos cp;

				int rowIndex = 0;
				foreach(XPTable.Models.Row r in tm.Rows)
				{
					if (r.Cells[0].Text.ToString() == ID.ToString())
					{
						// a kivalasztottat kozepre jelöli a pozicionalásnál
						//
						if (tm.Rows.Count > rowIndex + 11)
						{
							cp = new XPTable.Models.CellPos(rowIndex + 11, 1);
							table.FocusedCell = cp;
						}
						else
							cp = new XPTable.Models.CellPos(rowIndex, 1);
							
						table.TableModel.Selections.SelectCell(rowIndex,1);
						cp = new XPTable.Models.CellPos(rowIndex, 1);
						table.FocusedCell = cp;

					}

					rowIndex += 1;
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}


		/// <summary>
		/// Fills the group and calendar combos. The type combo is filled later by the group combo's
		/// change handler.
		/// </summary>
		private void LoadCombos()
		{
			// betolti a cbkat a fooldalon megadott paraméterek alapján
			//
			try
			{
				DataSet ds = new DataSet();
				DataTable dt = new DataTable();
				ProductGroup pg = new ProductGroup();
				Actions act = new Actions();

				ds = pg.SelectAll();
				dt = ds.Tables[0];
				cmbProductGroup.LoadListItem(dt,"uID", "cName", false);

				// The calendar entries are limited to the action period set through
				// ActionsStartDate and ActionsEndDate.
				ds = act.LoadClassingForProductSelect(m_ActionsStartDate, m_ActionsEndDate);
				dt = ds.Tables[0];
				cmbCalendar.LoadListItem(dt ,"uID", "cName", false);
			}
			catch(Exception ex)
			{
				throw(ex);
			}
		}


		/// <summary>
		/// Reloads the type list for the chosen group, then refreshes the grid without re-selecting
		/// a row. An empty SelectedValue queries types with Guid.Empty.
		/// </summary>
		private void cmbProductGroup_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				// a terméktipus feltoltése
				//
				ProductType pt = new ProductType();
				DataSet ds = new DataSet();
				DataTable dt = new DataTable();
				Guid id = Guid.Empty;

				if (cmbProductGroup.SelectedValue.ToString().Length > 0)
					id = new Guid(cmbProductGroup.SelectedValue.ToString());

				ds = pt.SelectAll(id);
					
				if (ds.Tables.Count > 0)
				{
					dt = ds.Tables[0];
					if (dt.Rows.Count > 0)
						cmbProductType.LoadListItem(dt,"uID", "cName", false);
					else
						cmbProductType.LoadListItem(dt,"uID", "cName", false);
						
				}

				FillDatagrid(Guid.Empty);
			}
			catch(Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}


		private void btnInsert_Click(object sender, EventArgs e)
		{
			try
			{
				// WareHouseAccess must return true before the insert dialog opens.
				if (!Helpers.WareHouseAccess())	return;
					
				Insert();
			}
			catch(Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}


		/// <summary>
		/// Shares one flow for the button and the menu item. It stops in demo mode when DemoAccess
		/// denies "Product", and after an OK result it refills the grid and highlights the new
		/// product through frm.CurrentID.
		/// </summary>
		private void Insert()
		{
			// uj termék rogziteses
			//
			try
			{
				// DEMO VERZIO VIZSGALATA
				if (CashFlow.BusinessLogic.Helpers.IsDEMO && !Helpers.DemoAccess("Product"))
					return;

				frmProductEdit frm = new frmProductEdit();
				DialogResult dlg = frm.ShowDialog();

				if (dlg == DialogResult.OK)
					FillDatagrid(frm.CurrentID);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}


		

		

		

		/// <summary>
		/// Requeries only when the text is empty or at least 2 characters. For example, typing "a"
		/// keeps the current rows, and "ab" reloads them filtered by "ab". It then focuses the
		/// first row whose code or name starts with the text; the ProductDefaultSearch setting
		/// "CODE" chooses the code column. With an empty key, IndexOf returns 0, so the first row
		/// is focused.
		/// </summary>
		private void txtSearchKey_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (txtSearchKey.Text.Length > 1 || txtSearchKey.Text.Length == 0)
					FillDatagrid(Guid.Empty);

				int rowIndex = 0;
				string productCode = string.Empty;

				XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
				tm = table.TableModel;

				CashFlow.BusinessLogic.Settings s = new Settings();
				string ProductDefaultSearch = s.ReadInvoiceSetting("ProductDefaultSearch");

				foreach (XPTable.Models.Row r in tm.Rows)
				{
					// termékkód vagy megnevezés alapján
					//
					if (ProductDefaultSearch.Equals("CODE"))
						productCode = r.Cells[1].Text.ToLower();
					else
						productCode = r.Cells[2].Text.ToLower();

					int posCurrent = productCode.IndexOf(txtSearchKey.Text.ToLower());

					if (posCurrent == 0)
					{
						TableFocus(rowIndex);
						return;
	
					}
					rowIndex ++;
				}
			}
			catch(Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}



		private void btnModify_Click(object sender, EventArgs e)
		{
			try
			{
				Modify();
			}
			catch(Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}


		private void menuItem20_Click(object sender, EventArgs e)
		{
			try
			{
				Insert();
			}
			catch(Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}


		private void mnuInsert_Click(object sender, EventArgs e)
		{
			try
			{
				if (!Helpers.WareHouseAccess())	return;
				Insert();
			}
			catch(Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}


		private void mnuUpdate_Click(object sender, EventArgs e)
		{
			try
			{
				Modify();
			}
			catch(Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}


		private void mnuDelete_Click(object sender, EventArgs e)
		{
			try
			{
				Delete();
			}
			catch(Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}


		private void btnSelect_Click(object sender, EventArgs e)
		{
			try
			{
				SelectItem();
			}
			catch(Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}


		/// <summary>
		/// Closes the form only when a row is selected, so SelectedItemID is never left set to
		/// Guid.Empty after a successful pick.
		/// </summary>
		private void SelectItem()
		{
			try
			{
				m_SelectedItemID = GetSelectedID();
			
				if (m_SelectedItemID != Guid.Empty)
					Close();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}


		/// <summary>
		/// Uses the first selected row only and parses its hidden cell 0 as a Guid. Returns
		/// Guid.Empty when nothing is selected, and the Guid constructor throws if the cell text is
		/// not a Guid.
		/// </summary>
		private Guid GetSelectedID()
		{
			try
			{
				Guid id = Guid.Empty;

				// az első kijelölt elemet fogadja el
				if (table.SelectedIndicies.Length > 0)
				{
					int indexRow = table.SelectedIndicies[0];

					XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
					XPTable.Models.Row r = new XPTable.Models.Row();				
					tm = table.TableModel;
					r = tm.Rows[indexRow];
					id = new System.Guid(r.Cells[0].Text.ToString());
				}

				return id;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}


		/// <summary>
		/// Opens the editor for the selected product. After an OK result it refills the grid and
		/// re-selects the edited product by frm.CurrentID.
		/// </summary>
		private void Modify()
		{
			try
			{
				Guid id = Guid.Empty;

				id = GetSelectedID();
				if (id != Guid.Empty)
				{
					frmProductEdit frm = new frmProductEdit(id);
					DialogResult dlg = frm.ShowDialog();

					if (dlg == DialogResult.OK)
						FillDatagrid(frm.CurrentID);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}



		/// <summary>
		/// The confirmation is asked before the selection is read. Answering Yes with no row
		/// selected does nothing. After the delete the grid is refilled and the first row is
		/// selected.
		/// </summary>
		private void Delete()
		{
			// kit torol egy elemet a datagridbol
			//
			try
			{
				Guid id = Guid.Empty;
				
				if (MessageBox.Show("Biztos, hogy törölni akarja a terméket ?", "", 
					MessageBoxButtons.YesNo, 
					MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					Product p = new Product();
					id = GetSelectedID();

					if (id != Guid.Empty)					
					{
						p.Delete(id);
						FillDatagrid(id);
						table.TableModel.Selections.SelectCell(0, 1);
					}
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}


		private void cmbProductType_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				FillDatagrid(Guid.Empty);
			}
			catch(Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}


		private void btnCancel_Click(object sender, EventArgs e)
		{
			try
			{
				Close();
			}
			catch(Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}




		/// <summary>
		/// Enter triggers the Select button's logic in select mode. Any key then moves the
		/// selection to the first row whose product code (cell 1) starts with the search text and
		/// scrolls that row into view.
		/// </summary>
		private void txtSearchKey_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			try
			{
				if (e.KeyCode == Keys.Enter)
				{
        			if (m_IsSelectMode && btnSelect.Visible)
			        	btnSelect_Click(null, null);
				}

				XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
				int rowIndex = 0;
				string productCode = string.Empty;

				tm = table.TableModel;

				foreach (XPTable.Models.Row r in tm.Rows)
				{
					// termékkód alapján
					//
					productCode = r.Cells[1].Text.ToLower();
					int posCurrent = productCode.IndexOf(txtSearchKey.Text.ToLower());

					if (posCurrent == 0)
					{
						table.TableModel.Selections.SelectCell(rowIndex,1);

						// problémás ha nem láthato
						//
						if(table.Scrollable)
						{
							XPTable.Models.CellPos cp = new XPTable.Models.CellPos(rowIndex, 1);
							table.EnsureVisible(cp);
						}
					
						return;
	
					}
					rowIndex ++;
				}
			}
			catch(Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}


	
		/// <summary>
		/// Exports the rows now shown in the grid, not a new query, into a five-column table that
		/// Helpers.ExportToExcel writes. The stock and price columns are typed as double.
		/// </summary>
		private void mnuExcelExport_Click(object sender, EventArgs e)
		{
			try
			{
				// excelbe exportálja
				//
				XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
				tm = table.TableModel;

				if (tm.Rows.Count == 0)
				{
					MessageBox.Show("Nincs mentendő adat!", "",	MessageBoxButtons.OK, 
						MessageBoxIcon.Warning);
					return;
				}


				// a megjelenített adatokat exportálja
				//
				DataRow dr = null;
				DataTable dt = new DataTable();
				DataColumn dcf;

				dcf = new DataColumn("Azonosító");
				dt.Columns.Add(dcf);

				dcf = new DataColumn("Megnevezés");
				dt.Columns.Add(dcf);

				dcf = new DataColumn("Készlet");
				dcf.DataType = System.Type.GetType("System.Double");
				dt.Columns.Add(dcf);

				dcf = new DataColumn("Nettó ár(1)");
				dcf.DataType = System.Type.GetType("System.Double");
				dt.Columns.Add(dcf);

				dcf = new DataColumn("Bruttó ár(1)");
				dcf.DataType = System.Type.GetType("System.Double");
				dt.Columns.Add(dcf);


				foreach (XPTable.Models.Row r in tm.Rows)
				{
					dr = dt.NewRow();

					dr[0] = r.Cells[1].Text;			// azonosító
					dr[1] = r.Cells[2].Text;			// megnevezés
					// "INV" rows have no stock cell, so their cells 3 and 4 go to the price
					// columns and the stock column stays empty. Other rows map cells 3, 4 and 5 to
					// stock, net and gross price.
					if (CashFlow.BusinessLogic.Helpers.ApplicationType.Equals("INV"))
					{
						dr[3] = Helpers.ConvertToDouble(r.Cells[3].Text);
						dr[4] = Helpers.ConvertToDouble(r.Cells[4].Text);
					}
					else
					{
						dr[2] = Helpers.ConvertToDouble(r.Cells[3].Text);
						dr[3] = Helpers.ConvertToDouble(r.Cells[4].Text);
						dr[4] = Helpers.ConvertToDouble(r.Cells[5].Text);
					}

					dt.Rows.Add(dr);
				}

				DataSet ds = new DataSet();
				ds.Tables.Add(dt);

				// ha megtalalhato a file , akkor a kezdo konyvtar legyen allitva
				//
				string FileName = string.Empty;
				FileName = System.IO.Path.Combine("Excel", FileName);
				FileName = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory.ToString(), FileName);
				if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(FileName)))
					System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(FileName));

				// The save dialog starts in an Excel folder under the application base directory.
				saveFileDialog.InitialDirectory = FileName;
			
				// a mentést facilitálja
				//
				saveFileDialog.Title = "Adja meg a mentendő file nevét";
				saveFileDialog.Filter = "Excel file (*.xls)|*.xls";

				if (saveFileDialog.ShowDialog() == DialogResult.OK)
				{
					FileName = saveFileDialog.FileName.ToString();
					
					// The directory of the chosen file is created if it does not exist yet, just
					// before writing.
					if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(FileName)))
					{
						System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(FileName));
					}

					CashFlow.BusinessLogic.Helpers.ExportToExcel(ds, FileName);
					MessageBox.Show("Az adatok sikeresen mentésre kerültek!", "");
				}
			}
			catch(Exception ex)
			{
				DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}


		/// <summary>
		/// Enter ('\r', char 13) picks the row in select mode. Any other key replaces the search
		/// text with that one character and puts the caret after it so typing continues in the box.
		/// A single character fires TextChanged, which jumps to a matching row without requerying.
		/// </summary>
		private void table_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == Convert.ToChar(Keys.Enter))
			{
        			if (m_IsSelectMode && btnSelect.Visible)
			        	btnSelect_Click(null, null);
			}
			else
			{
				// tovább írathatja a keresö mezobe a karaktereket
				//
				txtSearchKey.Text = e.KeyChar.ToString();
				txtSearchKey.Focus();
				txtSearchKey.SelectionLength = 0;
				txtSearchKey.SelectionStart = 1;
			}
		}



		private void txtSearchKey_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if (e.KeyChar == Convert.ToChar(Keys.Enter))
   			{
		       	if (m_IsSelectMode && btnSelect.Visible)
			       	btnSelect_Click(null, null);
			}
		}

		/// <summary>
		/// Up and Down hand focus to the grid for arrow navigation, and Escape closes the form from
		/// the search box.
		/// </summary>
		private void txtSearchKey_KeyDown_1(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Up :
					table.Focus();

					break;
				case Keys.Down :
					table.Focus();
					break;
				case Keys.Escape :
					// esc .... kep
					Close();
					break;
				case Keys.Right :
					break;
				default :
					break;
			}
		}


		/// <summary>
		/// Ignores indices past the last row. Otherwise it selects the row's cell 1, scrolls it
		/// into view when the grid can scroll, and focuses it.
		/// </summary>
		private void TableFocus(int selectedIndex)
		{
			// a datagrid focus -kontrollja
			//
			if (table.TableModel.Rows.Count > selectedIndex)
			{
				table.TableModel.Selections.SelectCell(selectedIndex,1);

				// problémás ha nem látható
				//
				if(table.Scrollable)
				{
					XPTable.Models.CellPos cp = new XPTable.Models.CellPos(selectedIndex, 1);
					table.EnsureVisible(cp);
				}
					
				XPTable.Models.CellPos cp2 = new XPTable.Models.CellPos(selectedIndex, 1);
				table.FocusedCell = cp2;
			}
		}


		/// <summary>
		/// A new calendar choice refreshes the grid with no row re-selected.
		/// </summary>
		private void cmbCalendar_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				FillDatagrid(Guid.Empty);
			}
			catch(Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		
	}
}
