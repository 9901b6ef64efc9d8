/*
 * Shows the KSH number records returned by VtszKsh.SelectAll in an XPTable grid as a modal dialog,
 * and lets the user insert, modify or delete them. Loading the form, and each successful insert,
 * edit or delete, calls FillDatagrid, which rebuilds the columns and a fresh TableModel and then
 * asks SelectItem to highlight a given record. The hidden first column holds each record's uID
 * text, which GetSelectedID turns back into a Guid for Modify and Delete. The helper methods
 * rethrow errors, and the event handlers catch them, set DialogResult to None and report them
 * through ErrorHandler. The Cancel button closes the dialog with DialogResult.Cancel, and
 * btnSelect carries OK but is hidden.
 */
namespace CashFlow
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;
	using PinkieControls;
	using XPTable.Models;
	using XPTable.Themes;
	using XPTable.Editors;
	using CashFlow.BusinessLogic;

	/// <summary>
	/// Summary description for frmVtszKshSelect.
	/// </summary>
	public class frmVtszKshSelect : System.Windows.Forms.Form
    {
        #region Controls declarations
        /// <summary>
        /// Context menu attached to the table. Its Insert, Update and Delete items run the same
        /// paths as the buttons.
        /// </summary>
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem mnuInsert;
        private System.Windows.Forms.MenuItem mnuUpdate;
        private System.Windows.Forms.MenuItem mnuDelete;
        /// <summary>
        /// Shown as a separator by its "-" text, but it starts hidden together with the Excel item
        /// below it.
        /// </summary>
        private System.Windows.Forms.MenuItem menuItem25;
        private System.Windows.Forms.MenuItem mnuExcelExport;
        private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
        /// <summary>
        /// Draws the owner-drawn menu items, taking each item's icon from imageList1 by the index
        /// set through SetImageIndex.
        /// </summary>
        private ControlVault.MenuSuite.MenuEx menuEx1;
        private System.Windows.Forms.ImageList imageList1;
        private ControlVault.MenuSuite.VisualStudioMenuPainter visualStudioMenuPainter1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Closes the dialog with DialogResult.OK when clicked, but it starts hidden.
        /// </summary>
        private PinkieControls.ButtonXP btnSelect;
        private PinkieControls.ButtonXP btnModify;
        private PinkieControls.ButtonXP btnInsert;
        /// <summary>
        /// Closes the dialog with DialogResult.Cancel. It is anchored top-right so it keeps its
        /// place at the right edge.
        /// </summary>
        private PinkieControls.ButtonXP btnCancel;
        /// <summary>
        /// Fills the space between the info bar and the bottom panel. A double-click on it runs
        /// Modify for the selected row.
        /// </summary>
        private XPTable.Models.Table table;
        #endregion

        #region Variables declarations
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public frmVtszKshSelect()
        {
            // Builds the controls and wires every event used below, including Load, which fills
            // the grid.
            InitializeComponent();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Components is null if InitializeComponent did not run. It is disposed only on an
                // explicit Dispose, not from the finalizer.
                if(components != null)
                {
                    components.Dispose();
                }
            }
            // The base form releases its own resources in both the explicit and the finalizer
            // case.
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmVtszKshSelect));
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.mnuInsert = new System.Windows.Forms.MenuItem();
            this.mnuUpdate = new System.Windows.Forms.MenuItem();
            this.mnuDelete = new System.Windows.Forms.MenuItem();
            this.menuItem25 = new System.Windows.Forms.MenuItem();
            this.mnuExcelExport = new System.Windows.Forms.MenuItem();
            this.infoBarLite1 = new CashFlow.Windows.Controls.InfoBarLite();
            this.menuEx1 = new ControlVault.MenuSuite.MenuEx(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.visualStudioMenuPainter1 = new ControlVault.MenuSuite.VisualStudioMenuPainter(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSelect = new PinkieControls.ButtonXP();
            this.btnModify = new PinkieControls.ButtonXP();
            this.btnInsert = new PinkieControls.ButtonXP();
            this.btnCancel = new PinkieControls.ButtonXP();
            this.table = new XPTable.Models.Table();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
            this.SuspendLayout();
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
            this.menuItem25.Visible = false;
            // 
            // mnuExcelExport
            // 
            this.menuEx1.SetImageIndex(this.mnuExcelExport, 1);
            this.mnuExcelExport.Index = 4;
            this.mnuExcelExport.OwnerDraw = true;
            this.mnuExcelExport.Text = "Mentés Excelben";
            this.mnuExcelExport.Visible = false;
            // 
            // infoBarLite1
            // 
            this.infoBarLite1.BackColor = System.Drawing.Color.FromArgb(((byte)(216)), ((byte)(228)), ((byte)(248)));
            this.infoBarLite1.BackStyle = CashFlow.Windows.Controls.BackStyle.Gradient;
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
            this.infoBarLite1.Size = new System.Drawing.Size(458, 48);
            this.infoBarLite1.TabIndex = 0;
            this.infoBarLite1.TabStop = false;
            this.infoBarLite1.Text1 = "KSH szám választás";
            this.infoBarLite1.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.infoBarLite1.Text1ForeColor = System.Drawing.SystemColors.ControlText;
            this.infoBarLite1.Text1OffsetX = 0;
            this.infoBarLite1.Text1OffsetY = 0;
            this.infoBarLite1.Text2 = "Válasszon a listából a KSH számok közül";
            this.infoBarLite1.Text2Font = new System.Drawing.Font("Tahoma", 8F);
            this.infoBarLite1.Text2ForeColor = System.Drawing.SystemColors.ControlText;
            this.infoBarLite1.Text2OffsetX = 20;
            this.infoBarLite1.Text2OffsetY = 0;
            // 
            // menuEx1
            // 
            this.menuEx1.ImageList = this.imageList1;
            this.menuEx1.MenuPainter = this.visualStudioMenuPainter1;
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // groupBox1
            // 
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.groupBox1.Location = new System.Drawing.Point(0, 227);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(458, 4);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSelect);
            this.panel1.Controls.Add(this.btnModify);
            this.panel1.Controls.Add(this.btnInsert);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 231);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(458, 48);
            this.panel1.TabIndex = 3;
            // 
            // btnSelect
            // 
            this.btnSelect.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(236)), ((byte)(233)), ((byte)(216)));
            this.btnSelect.DefaultScheme = true;
            this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSelect.Hint = "";
            this.btnSelect.Location = new System.Drawing.Point(168, 12);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnSelect.Size = new System.Drawing.Size(72, 24);
            this.btnSelect.TabIndex = 2;
            this.btnSelect.Text = "Kiválasztás";
            this.btnSelect.Visible = false;
            // 
            // btnModify
            // 
            this.btnModify.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(236)), ((byte)(233)), ((byte)(216)));
            this.btnModify.DefaultScheme = true;
            this.btnModify.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnModify.Hint = "";
            this.btnModify.Location = new System.Drawing.Point(92, 12);
            this.btnModify.Name = "btnModify";
            this.btnModify.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnModify.Size = new System.Drawing.Size(72, 24);
            this.btnModify.TabIndex = 1;
            this.btnModify.Text = "Módosítás";
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(236)), ((byte)(233)), ((byte)(216)));
            this.btnInsert.DefaultScheme = true;
            this.btnInsert.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnInsert.Hint = "";
            this.btnInsert.Location = new System.Drawing.Point(16, 12);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnInsert.Size = new System.Drawing.Size(72, 24);
            this.btnInsert.TabIndex = 0;
            this.btnInsert.Text = "Új beszúrás";
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(236)), ((byte)(233)), ((byte)(216)));
            this.btnCancel.DefaultScheme = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Hint = "";
            this.btnCancel.Location = new System.Drawing.Point(373, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Scheme = PinkieControls.ButtonXP.Schemes.Blue;
            this.btnCancel.Size = new System.Drawing.Size(72, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Bezár";
            // 
            // table
            // 
            this.table.BackColor = System.Drawing.Color.FromArgb(((byte)(237)), ((byte)(242)), ((byte)(249)));
            this.table.ContextMenu = this.contextMenu1;
            this.table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table.ForeColor = System.Drawing.Color.FromArgb(((byte)(14)), ((byte)(66)), ((byte)(121)));
            this.table.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.table.Location = new System.Drawing.Point(0, 48);
            this.table.Name = "table";
            this.table.NoItemsText = "Üres lista";
            this.table.Size = new System.Drawing.Size(458, 179);
            this.table.TabIndex = 1;
            this.table.DoubleClick += new System.EventHandler(this.table_DoubleClick);
            // 
            // frmVtszKshSelect
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(458, 279);
            this.Controls.Add(this.table);
            this.Controls.Add(this.infoBarLite1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVtszKshSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "KSH Számok";
            this.Load += new System.EventHandler(this.frmVtszKshSelect_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region frmVtszKshSelect_Load
        /// <summary>
        /// Fill the table with data.
        /// </summary>
        private void frmVtszKshSelect_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Guid.Empty is passed because no particular record needs selecting on first load.
                // The explicit first-row selection below sets the starting row.
                FillDatagrid(Guid.Empty);
                // Selects the first row, column 1, because column 0 is hidden. This runs after
                // FillDatagrid, so the model already holds the rows.
                table.TableModel.Selections.SelectCell(0,1);  
            }
            catch(Exception ex)
            {
                // Setting DialogResult on a modal form closes it unless the value is None. Setting
                // None keeps the dialog open after the error is shown.
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
            }
        }
        #endregion

        #region FillDatagrid
        /// <summary>
        /// Fill the table with data.
        /// </summary>
        private void FillDatagrid(Guid ID)
        {
            // Every call rebuilds the columns and a new TableModel, so all earlier rows and
            // selection are discarded. ID is the record to select after the refill.
            try
            {
                // Suspends repainting while the column model and table model are swapped out.
                // EndUpdate further down resumes it.
                table.BeginUpdate();

                // Create columns
                TextColumn idColumn = new TextColumn();
                // The ID column is hidden, so the user never sees the Guid text that the code uses
                // to find records.
                idColumn.Text = "ID";
                idColumn.Editable = false;
                idColumn.Visible = false;
                idColumn.Width = 100;
                
                TextColumn cKshNumberColumn = new TextColumn();
                // All four columns are read-only. Changes to a record are made only through
                // frmVtszKshEdit, never by typing in the grid.
                cKshNumberColumn.Text = "KSH azonosító";
                cKshNumberColumn.Editable = false;
                cKshNumberColumn.Width = 150;

                TextColumn cVatCategoryIDColumn = new TextColumn();
                cVatCategoryIDColumn.Text = "ÁFA";
                cVatCategoryIDColumn.Editable = false;
                cVatCategoryIDColumn.Width = 60;
                // Right alignment lines up the VAT values shown in this column.
                cVatCategoryIDColumn.Alignment = ColumnAlignment.Right;

                TextColumn cRemarkColumn = new TextColumn();
                cRemarkColumn.Text = "Megjegyzés";
                cRemarkColumn.Editable = false;
                cRemarkColumn.Width = 200;

                // Column order must match the cell order built below: SelectItem and GetSelectedID
                // read the record ID from Cells[0], so the hidden ID column has to stay first.
                table.ColumnModel = new XPTable.Models.ColumnModel(
                    new Column[] { idColumn, cKshNumberColumn, cVatCategoryIDColumn, cRemarkColumn});

                // Get VtszKsh data
                VtszKsh vtszKsh = new VtszKsh();
                DataSet vtszKshDataSet = new DataSet();
                vtszKshDataSet = vtszKsh.SelectAll();

            	//Fill data:
                TableModel tm = new TableModel();
                Row row = new Row();
                // Checks Tables.Count before indexing Tables[0], so a SelectAll result with no
                // table gives an empty list instead of an IndexOutOfRangeException.
                int rowNum = vtszKshDataSet.Tables.Count;
                // Worked case: SelectAll returns one table with 3 rows, so rowNum goes 1 → 3 and
                // the loop runs for j = 0, 1, 2. With one empty table, rowNum goes 1 → 0 and the
                // loop is skipped.
                if (rowNum>0)
                    rowNum = vtszKshDataSet.Tables[0].Rows.Count;
                if (rowNum>0)
                {
                    for (int j=0; j<rowNum; j++)
                    {
                        // Cells follow the column order uID, cKshNumber, cVatCategoryID, cRemark.
                        // A null field becomes an empty string through DataRow's ToString.
                        row = new Row(new Cell[] {
                                                     new Cell(vtszKshDataSet.Tables[0].Rows[j]["uID"].ToString()),
                                                     new Cell(vtszKshDataSet.Tables[0].Rows[j]["cKshNumber"].ToString()),
                                                     new Cell(vtszKshDataSet.Tables[0].Rows[j]["cVatCategoryID"].ToString()),
                                                     new Cell(vtszKshDataSet.Tables[0].Rows[j]["cRemark"].ToString())});
                        // Rows are added in DataTable order, so a grid row index matches the
                        // DataTable row index j it came from.
                        tm.Rows.Add(row);
                    }
                }              
                // Replacing the model drops every row and selection of the previous model in one
                // step.
                table.TableModel = tm;

                // The header renderer is set on every refill, so each rebuilt header keeps the
                // gradient look.
                table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
                // Adds 3 pixels to the default height of the new model. It must come after the
                // assignment above, since each refill creates a fresh model.
                table.TableModel.RowHeight = table.TableModel.RowHeight + 3;
                // With full-row selection, selecting column 1 of a row highlights the whole row,
                // including its hidden ID cell.
                table.FullRowSelect = true;
                table.EndUpdate();

                // Select item
                SelectItem(ID);
            }
            catch(Exception ex)
            {
                // Errors go up to the event handler that started the call, which displays them and
                // keeps the dialog open.
                throw ex;
            }
        }
        #endregion

        #region SelectItem
        /// <summary>
        /// Select item.
        /// </summary>
        private void SelectItem(Guid ID)
        {
            try
            {
                // The TableModel created on this line is replaced right away by the table's
                // current model on the next line.
                XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
                tm = (XPTable.Models.TableModel) table.TableModel;
                // n counts rows as the loop walks them, so it equals the row index passed to
                // SelectCell. For example, a match in the third row gives SelectCell(2,1).
                int n=0;
                foreach (Row row in tm.Rows)
                {
                    // The match compares text, so it only works while the uID cell holds the same
                    // form that Guid.ToString() produces. The loop does not stop at the first
                    // match.
                    if(row.Cells[0].Text.ToString() == ID.ToString())
                        table.TableModel.Selections.SelectCell(n,1);
                    n++;
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Insert
        /// <summary>
        /// Insert new record.
        /// </summary>
        private void Insert()
        {
            try
            {
				//DEMO Check
				if (Helpers.IsDEMO)
				{
					// The demo limit applies only when running as DEMO. A false result leaves
					// without opening the edit form.
					if (! Helpers.DemoAccess("VtszKsh")) return;
				}

                // The constructor without parameters opens the edit form for a new record, unlike
                // Modify, which passes an existing ID.
                frmVtszKshEdit frmAddEdit = new frmVtszKshEdit();
                // ShowDialog blocks until the edit form closes. The form is not disposed here.
                DialogResult res = frmAddEdit.ShowDialog();
                
                // The list is refilled only when the edit form returns OK. Its CurrentID is passed
                // so the saved record becomes selected.
                if(res == DialogResult.OK)
                    FillDatagrid(frmAddEdit.CurrentID);
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
        #endregion
  
        #region Delete
        /// <summary>
        /// Delete the current record.
        /// </summary>
        private void Delete()
        {
            try
            {
                // Stays Guid.Empty unless the user confirms and a row is selected.
                Guid selectedID = Guid.Empty;

                // Confirm deletion
                if(MessageBox.Show("Biztos, hogy törölni akarja a KSH sorszámot ?","",  MessageBoxButtons.YesNo,MessageBoxIcon.Exclamation)==DialogResult.Yes)
                {
                    // The business object is created only after the user confirms the deletion.
                    VtszKsh vtszKsh = new VtszKsh();
                    // The confirmation is asked first and the selection is read only after a Yes.
                    // An empty selection then deletes nothing.
                    selectedID = GetSelectedID();
                    if (selectedID != Guid.Empty)
                    {
                        // delete VtszKsh record
                        vtszKsh.Delete(selectedID);
                    
                        // Fill table
                        FillDatagrid(selectedID);    
                        // The deleted ID is no longer in the list, so SelectItem above finds
                        // nothing. This moves the selection back to the first row.
                        table.TableModel.Selections.SelectCell(0,1);
                    }
                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Modify
        /// <summary>
        /// Modify the selected record.
        /// </summary>
        private void Modify()
        {
            try
            {
                Guid selectedID = Guid.Empty;
                // Returns Guid.Empty when no row is selected. In that case Modify does nothing and
                // shows no message.
                selectedID = GetSelectedID();

                if (selectedID != Guid.Empty)
                {
                    // Open records details
                    frmVtszKshEdit frmAddEdit = new frmVtszKshEdit(selectedID);
                    DialogResult res = frmAddEdit.ShowDialog();
                    // A result other than OK leaves the grid unchanged. OK refills it and selects
                    // the record the edit form reports as current.
                    if(res == DialogResult.OK)
                        FillDatagrid(frmAddEdit.CurrentID);

                }
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region GetSelectedID
        /// <summary>
        /// Get the current record identifier.
        /// </summary>
        private Guid GetSelectedID()
        {
            try
            {
                Guid selectedID = Guid.Empty;
                
                // Get identifier
                if (table.SelectedIndicies.Length > 0)
                {
                    // Only the first selected index is used. With full-row selection it is the
                    // highlighted row, so an index of 4 reads Rows[4].Cells[0].
                    int rowNumber = table.SelectedIndicies[0];
                    TableModel tm = new TableModel();
                    Row row = new Row();

                    tm = (TableModel) table.TableModel;	
                    // Indexes the model's Rows with the same index the table reports as selected,
                    // so the grid's row order and the model's row order have to agree.
                    row = (Row) tm.Rows[rowNumber];
                    // A cell text that is not a valid GUID throws FormatException here. The
                    // calling event handler reports it.
                    selectedID = new Guid(row.Cells[0].Text.ToString());
                }
                // Callers treat Guid.Empty as "nothing selected" and skip their action.
                return selectedID;                
            }
            catch(Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region table_DoubleClick
        /// <summary>
        /// Table double-click event.
        /// </summary>
        private void table_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                // A double-click on a row opens that row's record for editing, the same as the
                // Modify button.
                Modify();
            }
            catch(Exception ex)
            {
                // Keeps the dialog open after an error, for the same reason as in the load
                // handler.
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
            }
        }
        #endregion
        #region -- button & menuitem events --
        #region btnInsert_Click
        /// <summary>
        /// Insert button click event.
        /// </summary>
        private void btnInsert_Click(object sender, System.EventArgs e)
        {
            // When WareHouseAccess returns false, the handler returns without calling Insert and
            // without showing any message of its own.
            try
            {
				//Rights Acces Check
				if (! Helpers.WareHouseAccess())
					return;

                Insert(); 
            }
            catch(Exception ex)
            {
                this.DialogResult = DialogResult.None;
                // Any exception from Insert, including one raised while FillDatagrid refills the
                // list, ends up in this handler.
                ErrorHandler.DisplayError("Nem várt hiba lépett fel a mentés során.",ex);
            }
        }
        #endregion

        #region btnModify_Click
        /// <summary>
        /// Modify button click event.
        /// </summary>
        private void btnModify_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Runs the same path as a double-click on the table and the Update menu item.
                Modify();
            }
            catch(Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel a módosítás során.",ex);
            }
        }
        #endregion

        #region mnuInsert_Click
        /// <summary>
        /// MenuItem 'Insert' click event.
        /// </summary>
        private void mnuInsert_Click(object sender, System.EventArgs e)
        {
            try
            {
                // This menu path performs the same WareHouseAccess check as the button before
                // calling Insert.
				if (! Helpers.WareHouseAccess())
					return;

                Insert();   
            }
            catch(Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel a mentés során.",ex);
            }
        }
        #endregion

        #region mnuUpdate_Click
        /// <summary>
        /// MenuItem 'Update' click event.
        /// </summary>
        private void mnuUpdate_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Runs the same Modify path as the Modify button, with no extra check first.
                Modify();
            }
            catch(Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel a módosítás során.",ex);
            }
        }
        #endregion

        #region mnuDelete_Click
        /// <summary>
        /// MenuItem 'Delete' click event.
        /// </summary>
        private void mnuDelete_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Delete asks for confirmation itself, so this handler calls it directly without
                // any check of its own.
                Delete();
            }
            catch(Exception ex)
            {
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel a mentés során.",ex);
            }        
        }
        #endregion
        #endregion
    }
}
