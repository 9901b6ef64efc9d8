/*
 * Shows a list of agents or, when IsAgentLevel is set, agent levels, loaded from the Agent
 * business object into an XPTable grid whose hidden first column holds each row's Guid. The caller
 * sets IsAgentLevel and IsSelectedMode before the form loads, and Load reads them to pick the
 * titles, the button layout and the column set before it fills the grid. Insert and modify open
 * frmAgentEdit and, on OK, rebuild the grid and reselect the edited row by its Guid. Delete
 * removes the selected record and rebuilds the grid. In picker mode, double-click or the select
 * button stores the chosen Guid in SelectedItem and sets DialogResult to OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using XPTable.Models;
using XPTable.Renderers;
using CashFlow.BusinessLogic;
using System.Data;

namespace CashFlow
{
    /// <summary>
    /// Summary description for frmAgentSelect.
    /// </summary>
    public class frmAgentSelect : System.Windows.Forms.Form
    {
        #region Változók deklarálása

        private XPTable.Models.Table     table;           
        private ContextMenu                contextMenu1;
        private MenuItem mnuInsert;
        private MenuItem mnuUpdate;
        private MenuItem mnuDelete;
        private MenuItem menuItem25;
        private MenuItem mnuExcelExport;
        private ControlVault.MenuSuite.VisualStudioMenuPainter visualStudioMenuPainter1;
        private ControlVault.MenuSuite.MenuEx menuEx1;
        private ImageList imageList1;
        private GroupBox groupBox1;
        private Panel panel1;
        /// <summary>
        /// Chooses between agent levels (true) and agents (false). It decides the titles, the
        /// columns, the query and which delete method runs, and it is read again on every refresh.
        /// </summary>
        private bool                    m_IsAgentLevel  = false;

        /// <summary>
        /// When true the form acts as a picker: the select button replaces insert and modify, and
        /// double-click selects instead of editing.
        /// </summary>
        private bool                        m_IsSelectedMode = false;        
        /// <summary>
        /// Stays Guid.Empty unless btnSelect_Click finds a selected row while in picker mode.
        /// </summary>
        private Guid                       m_SelectedItem = Guid.Empty;
        private CashFlow.Windows.Controls.InfoBarLite infoBar;
        private PinkieControls.ButtonXP btnSelect;
        private PinkieControls.ButtonXP btnModify;
        private PinkieControls.ButtonXP btnInsert;
        private PinkieControls.ButtonXP btnCancel;

        private System.ComponentModel.IContainer components;
        #endregion

        /// <summary>
        /// Write-only. Set it before the form loads, because Load uses it to pick the titles and
        /// FillDatagrid uses it to pick the columns and query.
        /// </summary>
        public bool IsAgentLevel
        {
            set { m_IsAgentLevel = value; }
        }

        public bool IsSelectedMode
        {
            set { m_IsSelectedMode = value; }
        }

        /// <summary>
        /// Read by the caller after the dialog returns; Guid.Empty means no row was picked.
        /// </summary>
        public Guid SelectedItem
        {
            get { return m_SelectedItem; }
        }

        public frmAgentSelect()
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAgentSelect));
            this.table = new XPTable.Models.Table();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.mnuInsert = new System.Windows.Forms.MenuItem();
            this.mnuUpdate = new System.Windows.Forms.MenuItem();
            this.mnuDelete = new System.Windows.Forms.MenuItem();
            this.menuItem25 = new System.Windows.Forms.MenuItem();
            this.mnuExcelExport = new System.Windows.Forms.MenuItem();
            this.visualStudioMenuPainter1 = new ControlVault.MenuSuite.VisualStudioMenuPainter(this.components);
            this.infoBar = new CashFlow.Windows.Controls.InfoBarLite();
            this.menuEx1 = new ControlVault.MenuSuite.MenuEx(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnSelect = new PinkieControls.ButtonXP();
            this.btnModify = new PinkieControls.ButtonXP();
            this.btnInsert = new PinkieControls.ButtonXP();
            this.btnCancel = new PinkieControls.ButtonXP();
            ((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // table
            // 
            this.table.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
            this.table.ContextMenu = this.contextMenu1;
            this.table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
            this.table.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.table.Location = new System.Drawing.Point(0, 48);
            this.table.Name = "table";
            this.table.NoItemsText = "Üres lista";
            this.table.Size = new System.Drawing.Size(400, 145);
            this.table.TabIndex = 1;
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
            this.mnuInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // mnuUpdate
            // 
            this.menuEx1.SetImageIndex(this.mnuUpdate, 2);
            this.mnuUpdate.Index = 1;
            this.mnuUpdate.OwnerDraw = true;
            this.mnuUpdate.Text = "Módosítás";
            this.mnuUpdate.Click += new System.EventHandler(this.btnModify_Click);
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
            // infoBar
            // 
            this.infoBar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
            this.infoBar.BackStyle = CashFlow.Windows.Controls.BackStyle.SolidColor;
            this.infoBar.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
            this.infoBar.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.infoBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.infoBar.GradientEndColor = System.Drawing.Color.White;
            this.infoBar.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.infoBar.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
            this.infoBar.Image = ((System.Drawing.Image)(resources.GetObject("infoBar.Image")));
            this.infoBar.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.MiddleCenter;
            this.infoBar.ImageOffsetX = 2;
            this.infoBar.ImageOffsetY = 0;
            this.infoBar.Location = new System.Drawing.Point(0, 0);
            this.infoBar.Name = "infoBar";
            this.infoBar.Size = new System.Drawing.Size(400, 48);
            this.infoBar.TabIndex = 0;
            this.infoBar.TabStop = false;
            this.infoBar.Text1 = "Ügynök választás";
            this.infoBar.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.infoBar.Text1ForeColor = System.Drawing.SystemColors.ControlText;
            this.infoBar.Text1OffsetX = 0;
            this.infoBar.Text1OffsetY = 0;
            this.infoBar.Text2 = "Válasszon a listából az ügynökök közül";
            this.infoBar.Text2Font = new System.Drawing.Font("Tahoma", 8F);
            this.infoBar.Text2ForeColor = System.Drawing.SystemColors.ControlText;
            this.infoBar.Text2OffsetX = 20;
            this.infoBar.Text2OffsetY = 0;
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
            this.groupBox1.Location = new System.Drawing.Point(0, 193);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(400, 4);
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
            this.panel1.Location = new System.Drawing.Point(0, 197);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(400, 48);
            this.panel1.TabIndex = 3;
            // 
            // btnSelect
            // 
            this.btnSelect.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnSelect.DefaultScheme = true;
            this.btnSelect.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSelect.Hint = "";
            this.btnSelect.Location = new System.Drawing.Point(168, 12);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(72, 24);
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
            this.btnModify.Location = new System.Drawing.Point(92, 12);
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(72, 24);
            this.btnModify.TabIndex = 1;
            this.btnModify.Text = "Módosítás";
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnInsert
            // 
            this.btnInsert.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnInsert.DefaultScheme = true;
            this.btnInsert.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnInsert.Hint = "";
            this.btnInsert.Location = new System.Drawing.Point(16, 12);
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.Size = new System.Drawing.Size(72, 24);
            this.btnInsert.TabIndex = 0;
            this.btnInsert.Text = "Új beszúrás";
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnCancel.DefaultScheme = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Hint = "";
            this.btnCancel.Location = new System.Drawing.Point(315, 12);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Bezár";
            // 
            // frmAgentSelect
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(400, 245);
            this.Controls.Add(this.table);
            this.Controls.Add(this.infoBar);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAgentSelect";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ügynök lista";
            this.Load += new System.EventHandler(this.frmAgentSelect_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmAgentSelect_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        // **************************************************************************
        // Initializers
        // **************************************************************************

        #region * frmAgentSelect_Load *

        private void frmAgentSelect_Load(object sender, System.EventArgs e)
        {
            try 
            {
                if(m_IsAgentLevel == true)
                {
                    this.Text               = "Ügynöki szint törzs";
                    infoBar.Text1           = "Ügynöki szintek";
                    infoBar.Text2           = "Válasszon a listából az ügynöki szint közül";
                }
                else
                {
                    this.Text               = "Ügynök törzs";
                    infoBar.Text1           = "Ügynökök";
                    infoBar.Text2           = "Válasszon a listából az ügynökök közül";
                }

                // In picker mode the select button takes the insert button's place at the left
                // while insert and modify are hidden.
                if(m_IsSelectedMode == true)
                {
                    btnSelect.Left           = btnInsert.Left;
                    btnSelect.Visible        = true;
                    btnInsert.Visible        = false;
                    btnModify.Visible        = false;
                }

                // When Helpers.IsWareHouse() returns true the list is read-only: the insert and
                // modify buttons and all three context-menu edit items are disabled.
                if(Helpers.IsWareHouse() == true)
                { 
                    //Csak olvasható mód beállítása            
                    btnInsert.Enabled        = false;
                    btnModify.Enabled        = false;
                    mnuInsert.Enabled        = false;
                    mnuUpdate.Enabled        = false;
                    mnuDelete.Enabled        = false;
                }

                // After the fill, column 1 of the first row is selected explicitly. Column 1 is
                // the name, since column 0 is the hidden ID.
                FillDatagrid(Guid.Empty); 
                table.TableModel.Selections.SelectCell(0, 1);
            }
            catch (Exception ex)
            {
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        #endregion

        #region * FillDatagrid *
        /// <summary>
        /// Rebuilds both the column model and the table model from scratch on each call, then
        /// selects the row whose hidden ID cell matches ID. Exceptions are rethrown, and every
        /// caller here wraps the call in its own try and reports the error through ErrorHandler.
        /// </summary>
        private void FillDatagrid(Guid ID)
        {
            try 
            {
                // BeginUpdate pairs with EndUpdate in the finally block, so updating ends even if
                // the query or row building throws.
                table.BeginUpdate();

                try
                {
                    // Column 0 is hidden but carries each row's Guid as text; SelectItem reads
                    // cell 0 to find a row by Guid.
                    TextColumn uIDColumn          = new XPTable.Models.TextColumn();
                    uIDColumn.Text                = "ID";
                    uIDColumn.Editable            = false;
                    uIDColumn.Visible             = false;
                    uIDColumn.Width               = 100;

                    TextColumn cNameColumn        = new XPTable.Models.TextColumn();
                    cNameColumn.Text              = "Név";
                    cNameColumn.Editable          = false;
                    cNameColumn.Width             = 90;

                    TextColumn nMaxCommissionColumn  = new XPTable.Models.TextColumn();
                    nMaxCommissionColumn.Text        = "Max.jutalék";
                    nMaxCommissionColumn.Editable    = false;
                    nMaxCommissionColumn.Width       = 110;

                    TextColumn cRemarkColumn      = new XPTable.Models.TextColumn();
                    cRemarkColumn.Text            = "Megjegyzés";
                    cRemarkColumn.Editable        = false;
                    
                    // Agent-level mode shows ID, name widened to 250 and max commission (110).
                    // Agent mode shows ID, name (90) and remark (200).
                    if(m_IsAgentLevel == true)
                    {
                        cNameColumn.Width          = 250;                     
                        this.table.ColumnModel    = new XPTable.Models.ColumnModel(new Column[] {uIDColumn, cNameColumn, nMaxCommissionColumn});
                    }
                    else
                    {
                        cRemarkColumn.Width        = 200;                     
                        this.table.ColumnModel    = new XPTable.Models.ColumnModel(new Column[] {uIDColumn, cNameColumn, cRemarkColumn});
                    }

                    Agent           cAgent        = new Agent();
                    XPTable.Models.TableModel tm  = new TableModel();
                    DataSet  ds;
                   
                    if(m_IsAgentLevel == true)
                    {
                        ds = cAgent.SelectLevelAll();

                        Row  row           = new XPTable.Models.Row();
                        // Rows are added only when the query returns a first table that has rows;
                        // otherwise the grid gets an empty model.
                        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                            {
                                // Cells follow the column order uID, cName, nMaxCommission. Each
                                // value goes through ToString, so a DBNull field becomes an empty
                                // string.
                                row = new XPTable.Models.Row(new Cell[] { new Cell(ds.Tables[0].Rows[i]["uID"].ToString()), new Cell(ds.Tables[0].Rows[i]["cName"].ToString()), new Cell(ds.Tables[0].Rows[i]["nMaxCommission"].ToString())});
                                tm.Rows.Add(row);
                            }
                        }

                    }
                    else
                    {
                        ds = cAgent.SelectAll();
                        Row  row           = new XPTable.Models.Row();
                        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                            {
                                // Same layout as the level branch, but the third cell is cRemark
                                // to match the remark column.
                                row = new XPTable.Models.Row(new Cell[] { new Cell(ds.Tables[0].Rows[i]["uID"].ToString()), new Cell(ds.Tables[0].Rows[i]["cName"].ToString()), new Cell(ds.Tables[0].Rows[i]["cRemark"].ToString())});
                                tm.Rows.Add(row);
                            }
                        }

                    }

                    table.TableModel                       = tm;     
                    table.HeaderRenderer                   = new GradientHeaderRenderer();  
                    // Adds 3 to the default row height of the freshly created model, so repeated
                    // rebuilds don't keep growing the rows.
                    table.TableModel.RowHeight             += 3;
                    table.FullRowSelect                    = true;  
                }
                finally
                {
                    table.EndUpdate();
                }
                
                //Kiválasztja a módosított vagy az újonnan insertált sort. 
                SelectItem(ID);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        // **************************************************************************
        // Group & Commands
        // **************************************************************************

        #region * btnInsert_Click *
        private void btnInsert_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Returns without opening the editor when Helpers.WareHouseAccess() returns false.
                if(Helpers.WareHouseAccess()==false) return;

                frmAgentEdit  newItemFrm     = new frmAgentEdit();
                newItemFrm.IsAgentLevel    = m_IsAgentLevel;
                // The grid is refreshed only on OK, and newItemFrm.CurrentID is passed so the new
                // record ends up selected after the rebuild.
                DialogResult dlgrslt    = newItemFrm.ShowDialog();

                if (dlgrslt == DialogResult.OK) FillDatagrid(newItemFrm.CurrentID);
            }
            catch (Exception ex)
            {
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }
        #endregion

        #region * btnModify_Click *
        /// <summary>
        /// Also wired to the context menu's modify item, and called by double-click outside picker
        /// mode with null sender and args, which it does not use.
        /// </summary>
        private void btnModify_Click(object sender, System.EventArgs e)
        {
            try
            {                
                Guid ID = Helpers.GetSelectedID(table);
                // Nothing opens when GetSelectedID returns Guid.Empty.
                if (ID != Guid.Empty)
                {
                    frmAgentEdit modifyForm = new frmAgentEdit(ID);
                    modifyForm.IsAgentLevel    = m_IsAgentLevel;

                    DialogResult dlgrslt = modifyForm.ShowDialog();

                    // Reselects by modifyForm.CurrentID after the rebuild, so the edited row stays
                    // selected even if its position in the list changed.
                    if (dlgrslt == DialogResult.OK) FillDatagrid(modifyForm.CurrentID);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }
        #endregion

        // **************************************************************************
        // Selection
        // **************************************************************************

        #region * SelectItem *
        //Megkeresi és kiválasztja a paraméterben kapott id -nak megfelelő row
        //-ban levő Cell -t
        private void SelectItem(Guid ID)
        {
            // Walks every row, counting positions from 0, and selects column 1 of each row whose
            // cell 0 text equals ID.ToString(). For example, a match in the third row gives
            // SelectCell(2, 1). A match depends on the uID text having Guid.ToString()'s format.
            try
            {                
                XPTable.Models.TableModel tm = new TableModel();
                tm = table.TableModel;

                int nPosition = 0;
                foreach(Row row in tm.Rows)
                {
                    if(row.Cells[0].Text.ToString() == ID.ToString()) table.TableModel.Selections.SelectCell(nPosition, 1);
                    
                    nPosition += 1;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        // **************************************************************************
        // DbClick, cancel és delete events.
        // **************************************************************************

        #region * table_DoubleClick *
        private void table_DoubleClick(object sender, System.EventArgs e)
        {
            try
            {
                // Double-click edits in normal mode and selects in picker mode, calling the
                // handlers directly with null arguments.
                if (m_IsSelectedMode == false) btnModify_Click(null, null);
                else btnSelect_Click(null, null);
            }
            catch (Exception ex)
            {
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }
        #endregion

        #region * mnuDelete_Click *
        /// <summary>
        /// Reachable only from the context menu. Any answer other than Yes to the confirmation
        /// returns before anything is read or deleted.
        /// </summary>
        private void mnuDelete_Click(object sender, System.EventArgs e)
        {
            try
            {                
                // 1. Confirm messagebox jelenítése.
                if(MessageBox.Show("Biztos, hogy törölni akarja az tételt ?","" ,MessageBoxButtons.YesNo ,MessageBoxIcon.Warning) != DialogResult.Yes) return;

                Agent        cAgent    = new Agent();
                Guid        deleteID = Guid.Empty;
                
                deleteID = Helpers.GetSelectedID(table);

                if(deleteID != Guid.Empty)
                {
                    // Agent levels and agents use separate delete calls on the Agent object.
                    if(m_IsAgentLevel == true) cAgent.DeleteLevel(deleteID);
                    else cAgent.Delete(deleteID);
                    
                    
                    // The deleted Guid is passed to the rebuild, and then the first row is
                    // selected explicitly, so the selection ends on row 0.
                    FillDatagrid(deleteID);
                    table.TableModel.Selections.SelectCell(0, 1);
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }
        #endregion

        private void frmAgentSelect_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            // Runs when the user asks for help (for example with F1) and opens the application's
            // help through Helpers.ShowHelp.
            Helpers.ShowHelp();
        }

        private void btnSelect_Click(object sender, System.EventArgs e)
        {
            try 
            {
                // Acts only in picker mode and only when GetSelectedID returns a non-empty Guid.
                // Setting DialogResult to OK ends a form shown with ShowDialog, and the caller
                // then reads SelectedItem.
                if(m_IsSelectedMode == true)
                {
                    Guid ID = Helpers.GetSelectedID(table);

                    if(ID != Guid.Empty) 
                    {                         
                        m_SelectedItem   = ID;
                        this.DialogResult = DialogResult.OK;      
                    }
                }

            }
            catch (Exception ex)
            {
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }

        }
    }
}
