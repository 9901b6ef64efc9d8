/*
 * A Windows Forms dialog that creates or edits one product main group (a name and a remark) and
 * lists the product subgroups (ProductType rows) that belong to it. The constructor that is called
 * fixes the mode: without an argument it generates a new Guid and marks the entity as new, and
 * with a Guid argument it edits an existing record. On load the form fills the text fields through
 * RetrieveData and the grid through FillDatagrid. Subgroup insert and modify open
 * frmProductTypeEdit, and delete calls ProductType.Delete; each then rebuilds the grid. Save
 * validates the form's IValidable controls before calling Insert or Update on ProductGroup.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ControlVault.MenuSuite;
using XPTable.Models;

namespace CashFlow
{
	/// <summary>
	/// Termék főcsoport szerkeztése
	/// </summary>
	public class frmProductGroupEdit : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private CashFlow.Windows.Controls.InfoBarLite pHeader;
		private System.Windows.Forms.Label label2;
		private CashFlow.Windows.Controls.McTextBox txtName;
		private CashFlow.Windows.Controls.McTextBox txtRemark;
		private System.Windows.Forms.Panel panel2;
		private PinkieControls.ButtonXP btnCancel;
		private PinkieControls.ButtonXP btnSave;
		private System.Windows.Forms.GroupBox groupBox1;
		private XPTable.Models.Table table;
		private System.Windows.Forms.GroupBox groupBox3;
		private PinkieControls.ButtonXP btnModify;
		private PinkieControls.ButtonXP btnInsert;
		private PinkieControls.ButtonXP btnDelete;
		/// <summary>
		/// Key of the main group being edited; it is also given to subgroup dialogs as
		/// ProductGroupID and to ProductType.SelectAll to filter the grid.
		/// </summary>
		private System.Guid m_CurrentID; // kitöltendő adatsor guid-je
		/// <summary>
		/// Chooses Insert or Update in SaveData, and decides on load whether the subgroup actions
		/// are disabled.
		/// </summary>
		private bool m_bNewEntity; // új adatot hoz létre vagy a régit módosítja
		private System.Windows.Forms.ImageList imageList1;
		private ControlVault.MenuSuite.VisualStudioMenuPainter visualStudioMenuPainter1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnuInsert;
		private System.Windows.Forms.MenuItem mnuUpdate;
		private System.Windows.Forms.MenuItem mnuDelete;
		private System.Windows.Forms.MenuItem menuItem25;
		private System.Windows.Forms.MenuItem mnuExcelExport;
		private ControlVault.MenuSuite.MenuEx menuEx1;
		private System.ComponentModel.IContainer components;

		// Properties

		/// <summary>
		/// Termék főcsoport guid-je
		/// </summary>
		public System.Guid CurrentID 
		{
			get { return m_CurrentID;	}
			// Setting the ID does not touch m_bNewEntity, so a form built with the parameterless
			// constructor still inserts under the new ID.
			set { m_CurrentID = value;	}
		}

		// Implementáció

		/// <summary>
		/// új elem létrehozására
		/// </summary>
        public frmProductGroupEdit()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// The key of a new group is made here in the form, so the same Guid reaches
			// productgroup.Insert and is readable through CurrentID.
			m_CurrentID = Guid.NewGuid();
			m_bNewEntity = true;

			pHeader.Text2 = "Új terméktörzs létrehozása";
		}

		/// <summary>
		/// létező elem módosításához
		/// </summary>
		/// <param name="ID"></param>
        public frmProductGroupEdit(System.Guid ID)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// The given ID is not checked here; RetrieveData leaves the fields empty if no row
			// matches it.
			m_CurrentID = ID;
			m_bNewEntity = false;

			pHeader.Text2 = "Terméktörzs módosítása";
		}

		/// <summary>
		/// Clean up any resources being used.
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


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmProductGroupEdit));
            this.label1 = new System.Windows.Forms.Label();
            this.pHeader = new CashFlow.Windows.Controls.InfoBarLite();
            this.label2 = new System.Windows.Forms.Label();
            this.txtName = new CashFlow.Windows.Controls.McTextBox();
            this.txtRemark = new CashFlow.Windows.Controls.McTextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnSave = new PinkieControls.ButtonXP();
            this.btnCancel = new PinkieControls.ButtonXP();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.table = new XPTable.Models.Table();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.mnuInsert = new System.Windows.Forms.MenuItem();
            this.mnuUpdate = new System.Windows.Forms.MenuItem();
            this.mnuDelete = new System.Windows.Forms.MenuItem();
            this.menuItem25 = new System.Windows.Forms.MenuItem();
            this.mnuExcelExport = new System.Windows.Forms.MenuItem();
            this.btnInsert = new PinkieControls.ButtonXP();
            this.btnModify = new PinkieControls.ButtonXP();
            this.btnDelete = new PinkieControls.ButtonXP();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.visualStudioMenuPainter1 = new ControlVault.MenuSuite.VisualStudioMenuPainter(this.components);
            this.menuEx1 = new ControlVault.MenuSuite.MenuEx(this.components);
            this.panel2.SuspendLayout();
            this.table.BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Termék csoport név :";
            // 
            // pHeader
            // 
            this.pHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
            this.pHeader.BackStyle = CashFlow.Windows.Controls.BackStyle.Translucent;
            this.pHeader.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
            this.pHeader.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pHeader.GradientEndColor = System.Drawing.Color.White;
            this.pHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.pHeader.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
            this.pHeader.Image = ((System.Drawing.Image)(resources.GetObject("pHeader.Image")));
            this.pHeader.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.TopLeft;
            this.pHeader.ImageOffsetX = 2;
            this.pHeader.ImageOffsetY = 0;
            this.pHeader.Location = new System.Drawing.Point(0, 0);
            this.pHeader.Name = "pHeader";
            this.pHeader.Size = new System.Drawing.Size(448, 48);
            this.pHeader.TabIndex = 0;
            this.pHeader.TabStop = false;
            this.pHeader.Text1 = "Termék főcsoport karbantartása";
            this.pHeader.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pHeader.Text1ForeColor = System.Drawing.SystemColors.ControlText;
            this.pHeader.Text1OffsetX = 0;
            this.pHeader.Text1OffsetY = 0;
            this.pHeader.Text2 = "Új elem felvétele, illetve meglévő elem módosítása";
            this.pHeader.Text2Font = new System.Drawing.Font("Tahoma", 8F);
            this.pHeader.Text2ForeColor = System.Drawing.SystemColors.ControlText;
            this.pHeader.Text2OffsetX = 20;
            this.pHeader.Text2OffsetY = 0;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Megjegyzés :";
            // 
            // txtName
            // 
            this.txtName.AllowNull = false;
            this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtName.InvalidCharSet = "";
            this.txtName.Location = new System.Drawing.Point(144, 64);
            this.txtName.Name = "txtName";
            this.txtName.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtName.Size = new System.Drawing.Size(288, 20);
            this.txtName.TabIndex = 2;
            this.txtName.Text = "";
            this.txtName.Validation = CashFlow.Windows.Controls.ValidationType.None;
            this.txtName.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtName.ValidationMask = "";
            this.txtName.ValidCharSet = "";
            // 
            // txtRemark
            // 
            this.txtRemark.AllowNull = true;
            this.txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRemark.InvalidCharSet = "";
            this.txtRemark.Location = new System.Drawing.Point(144, 97);
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtRemark.Size = new System.Drawing.Size(288, 55);
            this.txtRemark.TabIndex = 4;
            this.txtRemark.Text = "";
            this.txtRemark.Validation = CashFlow.Windows.Controls.ValidationType.None;
            this.txtRemark.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtRemark.ValidationMask = "";
            this.txtRemark.ValidCharSet = "";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnSave);
            this.panel2.Controls.Add(this.btnCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 359);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(448, 48);
            this.panel2.TabIndex = 7;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnSave.DefaultScheme = true;
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Hint = "";
            this.btnSave.Location = new System.Drawing.Point(272, 12);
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
            this.btnCancel.Location = new System.Drawing.Point(360, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnCancel.Size = new System.Drawing.Size(72, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Bezár";
            // 
            // groupBox1
            // 
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 355);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(448, 4);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            // 
            // table
            // 
            this.table.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
            this.table.ContextMenu = this.contextMenu1;
            this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
            this.table.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.table.Location = new System.Drawing.Point(23, 18);
            this.table.Name = "table";
            this.table.NoItemsText = "Üres lista";
            this.table.Size = new System.Drawing.Size(305, 152);
            this.table.TabIndex = 0;
            this.table.DoubleClick += new System.EventHandler(this.table_DoubleClick);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                         this.mnuInsert,
                                                                                         this.mnuUpdate,
                                                                                         this.mnuDelete,
                                                                                         this.menuItem25,
                                                                                         this.mnuExcelExport});
            // 
            // mnuInsert
            // 
            this.menuEx1.SetImageIndex(this.mnuInsert, 0);
            this.mnuInsert.Index = 0;
            this.mnuInsert.OwnerDraw = true;
            this.mnuInsert.Text = "Új beszúrás";
            this.mnuInsert.Click += new System.EventHandler(this.mnuInsert_Click);
            // 
            // mnuUpdate
            // 
            this.menuEx1.SetImageIndex(this.mnuUpdate, 2);
            this.mnuUpdate.Index = 1;
            this.mnuUpdate.OwnerDraw = true;
            this.mnuUpdate.Text = "Módosítás";
            this.mnuUpdate.Click += new System.EventHandler(this.mnuUpdate_Click);
            // 
            // mnuDelete
            // 
            this.menuEx1.SetImageIndex(this.mnuDelete, 3);
            this.mnuDelete.Index = 2;
            this.mnuDelete.OwnerDraw = true;
            this.mnuDelete.Text = "Törlés";
            this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
            // 
            // menuItem25
            // 
            this.menuEx1.SetImageIndex(this.menuItem25, -1);
            this.menuItem25.Index = 3;
            this.menuItem25.OwnerDraw = true;
            this.menuItem25.Text = "-";
            // 
            // mnuExcelExport
            // 
            this.menuEx1.SetImageIndex(this.mnuExcelExport, 1);
            this.mnuExcelExport.Index = 4;
            this.mnuExcelExport.OwnerDraw = true;
            this.mnuExcelExport.Text = "Mentés Excelben";
            // 
            // btnInsert
            // 
            this.btnInsert.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnInsert.DefaultScheme = true;
            this.btnInsert.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnInsert.Hint = "";
            this.btnInsert.Location = new System.Drawing.Point(344, 24);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnInsert.Size = new System.Drawing.Size(72, 24);
            this.btnInsert.TabIndex = 1;
            this.btnInsert.Text = "Új beszúrás";
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // btnModify
            // 
            this.btnModify.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnModify.DefaultScheme = true;
            this.btnModify.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnModify.Hint = "";
            this.btnModify.Location = new System.Drawing.Point(344, 56);
            this.btnModify.Name = "btnModify";
            this.btnModify.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnModify.Size = new System.Drawing.Size(72, 24);
            this.btnModify.TabIndex = 2;
            this.btnModify.Text = "Módosítás";
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnDelete.DefaultScheme = true;
            this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnDelete.Hint = "";
            this.btnDelete.Location = new System.Drawing.Point(344, 96);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnDelete.Size = new System.Drawing.Size(72, 24);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "Törlés";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.table);
            this.groupBox3.Controls.Add(this.btnDelete);
            this.groupBox3.Controls.Add(this.btnModify);
            this.groupBox3.Controls.Add(this.btnInsert);
            this.groupBox3.Location = new System.Drawing.Point(10, 163);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(427, 184);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Termék alcsoport";
            this.groupBox3.Enter += new System.EventHandler(this.groupBox3_Enter);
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
            // frmProductGroupEdit
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(448, 407);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pHeader);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.txtRemark);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProductGroupEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Termék főcsoport";
            this.Load += new System.EventHandler(this.frmProductGroupEdit_Load);
            this.panel2.ResumeLayout(false);
            this.table.EndInit();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// Form betöltésekor
		/// </summary>
		private void frmProductGroupEdit_Load(object sender, System.EventArgs e)
		{
			// Kezelő dobását bele kell tenni mindnewgyik eventhandlerbe
			try
			{
                //jogosultsag ellenőrzése
                CashFlow.BusinessLogic.Settings Settings = new CashFlow.BusinessLogic.Settings();

                // In the WareHouse program type, save, insert and delete buttons are disabled;
                // btnModify, the double-click and the context menu items are left as they are.
                if ((Settings.ReadInvoiceSetting("ProgramType")) == "WareHouse")
                {
                    btnSave.Enabled = false;
                    btnInsert.Enabled = false;
                    btnDelete.Enabled = false;
                }

				// Both constructors set a non-empty ID, so this block is skipped only if a caller
				// sets CurrentID to Guid.Empty.
				if (m_CurrentID != System.Guid.Empty)
				{
					if (!m_bNewEntity)
					{
						// The existing group's fields come first, then the grid is built with no
						// row to match, and then the first row's name cell is selected.
						RetrieveData();
						FillDatagrid(System.Guid.Empty);
						table.TableModel.Selections.SelectCell(0,1);	
					}
					else
					{
						// While the group is new, the subgroup buttons and the insert menu item
						// are disabled; nothing in this form enables them again.
						btnInsert.Enabled = false;
						mnuInsert.Enabled = false;
						btnModify.Enabled = false;
						btnDelete.Enabled = false;							 
					}
				}

				if (m_bNewEntity)
					txtName.Select();
			}
			catch (Exception ex)
			{
				// Setting None keeps the modal dialog open instead of closing with a result.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		#region Adatok megjelenítése

		/// <summary>
		/// Kitölti a datagrid-et a termék alcsoport adataival
        /// ID : kijelölendő termék alcsoport ID
		/// </summary>
		private void FillDatagrid(System.Guid ID)
		{
			// Kezelő dobását bele kell tenni mindnewgyik eventhandlerbe
			try
			{
				// Redrawing is suspended until EndUpdate while the columns and rows are replaced.
				table.BeginUpdate();

				// The hidden zero-width first column holds the uID string, which SelectItem and
				// GetSelectedID read back from Cells[0].
				XPTable.Models.TextColumn col1 = new XPTable.Models.TextColumn();
				col1.Text = "ID";
				col1.Editable = false;
				col1.Visible = false;
				col1.Width = 0;
	
				XPTable.Models.TextColumn col2 = new XPTable.Models.TextColumn();
				col2.Text = "Név";
				col2.Editable = false;
				col2.Width = 160;

				XPTable.Models.TextColumn col3 = new XPTable.Models.TextColumn();
				col3.Text = "KSH szám";
				col3.Editable = false;
				col3.Width = 80;

				XPTable.Models.TextColumn col4 = new XPTable.Models.TextColumn();
				col4.Text = "ÁFA%";
				col4.Editable = false;
				col4.Width = 40;
			
				// The column order must match the cell array built below: ID, name, KSH number,
				// VAT.
				table.ColumnModel  = new XPTable.Models.ColumnModel(new XPTable.Models.Column[]{col1, col2, col3, col4});

				//*** Componensek példányosítása ***
				CashFlow.BusinessLogic.ProductType ProductType = new CashFlow.BusinessLogic.ProductType();
				// This empty DataSet is replaced by the result of SelectAll on the next statement.
				DataSet ds = new DataSet();

				//*** Feltöltjük az adatokkal a global objektum ***
				ds = ProductType.SelectAll(CurrentID);		

				//*** Datagrid típusmeghatározás deklarálása ***
				XPTable.Models.TableModel	TableModel = new XPTable.Models.TableModel();
				XPTable.Models.Row			Row = new XPTable.Models.Row();

				//*** DataSet ellenőrzése, ha sorok száma null akkor nem fut le a ciklus ***
				int i, j;
				// When there are zero tables or zero rows, the loop is skipped and the grid gets
				// an empty model that shows its NoItemsText.
				j = ds.Tables.Count;
				if (j > 0)
					j = ds.Tables[0].Rows.Count;

				if (j > 0)
				{
					for (i=0; i<j; i++)
					{
						XPTable.Models.Cell[] cell = new XPTable.Models.Cell[4];
						cell[0] = new XPTable.Models.Cell(ds.Tables[0].Rows[i]["uID"].ToString());
						cell[1] = new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cName"].ToString());
						cell[2] = new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cKshNumber"].ToString());
						// The raw cVatCategoryID value is shown under the ÁFA% header.
						cell[3] = new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cVatCategoryID"].ToString());
						
						Row = new XPTable.Models.Row(cell);
						TableModel.Rows.Add(Row);
					}
				}

				// Each call builds a fresh TableModel, so the extra 3 pixels of row height are
				// added to that model's default and do not grow across reloads.
				table.TableModel = TableModel;
				table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
				table.TableModel.RowHeight = table.TableModel.RowHeight + 3;
				table.FullRowSelect = true;
				
				table.EndUpdate();

				// This runs after EndUpdate so that the selection is made on the finished model.
				SelectItem(ID);
			}
			catch(Exception ex)
			{
				// Errors go to the caller, whose handler reports them.
				throw ex;
			}
		}

		/// <summary>
		/// Kijelöli a listában a megadott termék alcsoportot
		/// ID : termék alcsoport ID
		/// </summary>
		private void SelectItem(System.Guid ID)
		{
			XPTable.Models.TableModel	TableModel = new XPTable.Models.TableModel();

			TableModel = table.TableModel;

			int i = 0;
			foreach (XPTable.Models.Row Row in TableModel.Rows)
			{
				// The values are matched as strings; Guid.ToString gives the lowercase hyphenated
				// form, so a uID such as "1A2B…" in upper case would not match "1a2b…".
				if ( (Row.Cells[0].Text.ToString()) == ID.ToString() )
					table.TableModel.Selections.SelectCell(i,1);

				i++;
			}
		}

		/// <summary>
		/// Termék főcsoport adatainak lekérdezése fromból
		/// </summary>
		private void RetrieveData()
		{
			// DataSet tölltése
			try
			{
				//*** Componensek példányosítása ***
				CashFlow.BusinessLogic.ProductGroup productgroup = new CashFlow.BusinessLogic.ProductGroup();
				DataSet ds= new DataSet();

				// Global Class feltöltése
				ds = productgroup.SelectByID(m_CurrentID);				

				//*** DataSet ellenőrzése, ha sorok száma null akkor nem fut le a ciklus ***
				int i;
				// If no row is found, the text fields keep their empty designer values.
				i = ds.Tables.Count;
				if (i > 0)
					i = ds.Tables[0].Rows.Count;

				if (i > 0)
				{
					// Class feltöltése
					System.Data.DataRow dr = ds.Tables[0].Rows[0];

					// adatok kiírása
					txtName.Text = dr["cName"].ToString();
					// A DBNull remark becomes an empty string through ToString.
					txtRemark.Text = dr["cRemark"].ToString();
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}

		}
		#endregion

		#region Fejléc gomb kezelők

		/// <summary>
		///  Mentés gomb click
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			
			try
			{
				// btnSave carries DialogResult.OK, so the form would close after this handler;
				// resetting to None keeps it open when validation fails.
				if (!CheckData())
				{
					this.DialogResult = DialogResult.None;
					return;
				}
				
				SaveData();
			}	
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}	
		}

		/// <summary>
		/// Adatok mentése -> űrlap több pontjáról lehet meghívni,
		/// ezért itt próbaképpen kiemeltem
		/// </summary>
		private void SaveData()
		{
			CashFlow.BusinessLogic.ProductGroup productgroup = new CashFlow.BusinessLogic.ProductGroup();
			
			try
			{
				// A new group is inserted under the Guid made in the constructor, and an existing
				// one is updated by its ID with the current text of both fields.
				if (m_bNewEntity)
					productgroup.Insert(m_CurrentID, txtName.Text, txtRemark.Text);
				else
					productgroup.Update(m_CurrentID, txtName.Text, txtRemark.Text);
			}
			catch (Exception ex)
			{
				throw ex;
			}

		}

		/// <summary>
		/// A mezők tartalmát ellenőrzi
		/// </summary>
		private bool CheckData()
		{
			try
			{	
				bool bValid = true;

				// this.Controls holds only the form's direct children, so txtName and txtRemark
				// are checked, but nothing inside groupBox3 or panel2 is.
				foreach (Control  ctrl in this.Controls)
				{
					if (ctrl is CashFlow.Windows.Controls.IValidable)
					{
						((CashFlow.Windows.Controls.IValidable)ctrl).Check();
						// Check is called before the && test, so every field is validated and
						// shows its own message even after an earlier one has failed.
						bValid = bValid && ((CashFlow.Windows.Controls.IValidable)ctrl).ValidContent;
					}
				}
				return bValid;
			}
			catch (Exception ex)
			{
				throw ex;
			}
			
		}
		#endregion

		/// <summary>
		/// Insert alcsoport megnyitását indítja
		/// </summary>
		private void btnInsert_Click(object sender, System.EventArgs e)
		{			
			try
			{
				// Errors from Insert are already handled inside it; this catch covers anything
				// outside that.
				Insert();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}			
		}

		/// <summary>
		/// Termék alcsoport modosítása
		/// </summary>
		private void btnModify_Click(object sender, System.EventArgs e)
		{	
			try
			{
				Modify();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}			
		}

		/// <summary>
		/// Termék alcsoport törlése
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				Delete();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Insert alcsoport megnyitása
		/// </summary>
		private void Insert()
		{
			try
			{
				// The subgroup dialog opens in new mode, bound to this group through
				// ProductGroupID.
				frmProductTypeEdit f = new frmProductTypeEdit();
				//új alcsoport létrehozásánáli termékcsoport ID beállítása
				f.ProductGroupID = m_CurrentID;

				DialogResult dr = f.ShowDialog();

				// On OK, the grid is reloaded and the new subgroup's row is selected by its ID.
				if (dr == DialogResult.OK)
					FillDatagrid(f.CurrentID);

			}
			catch (Exception ex)
			{
				// Unlike Modify and Delete, Insert reports its own errors rather than rethrowing
				// them.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}

		}

		/// <summary>
		/// Delete alcsopóert megnyitása
		/// </summary>
		private void Delete()
		{
			try
			{
				Guid ID = System.Guid.Empty;

				// Confirmation is asked before the selection is checked, so with no row selected a
				// Yes does nothing.
				if (MessageBox.Show("Biztos, hogy törölni akarja a termékfajtát ?", "",
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					CashFlow.BusinessLogic.ProductType ProductType = new CashFlow.BusinessLogic.ProductType();

					ID = GetSelectedID();

					if (ID != System.Guid.Empty)
					{
						ProductType.Delete(ID);
						// The deleted ID no longer matches a row, so SelectItem selects nothing
						// and the next line selects the first row instead.
						FillDatagrid(ID);
						table.TableModel.Selections.SelectCell(0,1);		
					}					
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
			
		}

		/// <summary>
		/// Modify alcsoport megnyitása
		/// </summary>
		private void Modify()
		{
			try
			{
				Guid ID = System.Guid.Empty;

				ID = GetSelectedID();

				// An empty ID means no row is selected, and no dialog opens.
				if (ID != System.Guid.Empty)
				{	
					frmProductTypeEdit f = new frmProductTypeEdit(ID);
					//új alcsoport létrehozásánáli termékcsoport ID beállítása
					f.ProductGroupID = m_CurrentID;

					// The subgroup dialog edits the selected row, and an OK answer reloads the
					// grid with that row selected again.
					DialogResult dr = f.ShowDialog();

					if (dr == DialogResult.OK)
						FillDatagrid(f.CurrentID);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// kiválaszott elemről guid elkérése; ha nincs kijelölve üres guidot ad vissza //
		/// kiválasztott rekord guid-je
		/// </summary>
		private Guid GetSelectedID() 
		{
			try
			{
				Guid ID = System.Guid.Empty;

				//*** Datagridbol GUID keresese a sorból, ha nincs kiválaszott sor akkor return System.Guid.Empty ***
				if (table.SelectedIndicies.Length > 0)
				{
					// Only the first selected index is used; with FullRowSelect set, a selection
					// covers whole rows.
					int i = table.SelectedIndicies[0];

					XPTable.Models.TableModel	TableModel = new XPTable.Models.TableModel();
					XPTable.Models.Row			Row = new XPTable.Models.Row();

					TableModel = table.TableModel;
					Row = TableModel.Rows[i];

					// The hidden ID cell is parsed back into a Guid; text that is not a Guid
					// throws here and is passed to the caller.
					ID = new Guid(Row.Cells[0].Text.ToString());
				}

				return ID;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Termék alcsoport módosításért felelős objektum indítása
		/// </summary>
		private void table_DoubleClick(object sender, System.EventArgs e)
		{	
			try
			{
				// A double-click does the same as the modify button, including in WareHouse mode.
				Modify();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}			
		}

		/// <summary>
		/// Termék alcsoport beszúrásért felelős objektum indítása
		/// </summary>
		private void mnuInsert_Click(object sender, System.EventArgs e)
		{			
			try
			{
				// The context menu items reuse the same Insert, Modify and Delete paths as the
				// buttons.
				Insert();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}			
		}

		/// <summary>
		/// Termék alcsoport módosításért felelős objektum indítása
		/// </summary>
		private void mnuUpdate_Click(object sender, System.EventArgs e)
		{	
			try
			{
				Modify();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}			
		}

		/// <summary>
		/// Termék alcsoport törlésért felelős objektum indítása
		/// </summary>
		private void mnuDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				Delete();
			}
			catch (Exception ex)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// The designer subscribes this handler to groupBox3.Enter, but its body is empty, so
		/// entering the group does nothing.
		/// </summary>
		private void groupBox3_Enter(object sender, System.EventArgs e)
		{
		}
	}
}
