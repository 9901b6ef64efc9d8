/*
 * Shows products with their commission base in an editable grid and writes back the rows the user
 * edited. The Load event fills the grid from Commission.GetCommisson, and the sort combo and find
 * box then reorder rows or jump to a row within that grid. Finishing an edit marks the row with a
 * hidden flag, and the save button later writes only flagged rows through
 * Commission.SaveCommission. All handlers share fixed column positions and the m_updating flag,
 * which stops handlers from reacting to changes the code makes itself.
 */
using System;
using CashFlow.BusinessLogic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using XPTable.Editors;

namespace CashFlow
{
    
    /// <summary>
    /// Summary description for frmCommission.
    /// </summary>
    public class frmCommission : System.Windows.Forms.Form
    {
        /// <summary>
        /// Controls are assigned in InitializeComponent; the table's columns and rows are built at
        /// load time.
        /// </summary>
        private CashFlow.Windows.Controls.InfoBarLite pHeader;
        private System.Windows.Forms.Panel panel2;
        private CashFlow.Windows.Controls.TextComboBox cmbSort;
        private System.Windows.Forms.Label label34;
        private CashFlow.Windows.Controls.McTextBox txtFind;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Panel panel1;
        private PinkieControls.ButtonXP btnCancel;
        private PinkieControls.ButtonXP btnSave;
        /// <summary>
        /// The grid's column positions are fixed by RetrieveProductData and read by number in the
        /// sort, search, edit and save handlers.
        /// </summary>
        private XPTable.Models.Table table;
        /// <summary>
        /// Set while code changes txtFind or the table itself, so the TextChanged and
        /// EditingStopped handlers skip the work meant for user edits.
        /// </summary>
        private bool m_updating = false;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Only creates and wires the controls; the grid stays empty until the Load event runs.
        /// </summary>
        public frmCommission()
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
            // disposing is true when called through Dispose(), so the designer components are
            // released only on that path and not from a finalizer.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmCommission));
            this.pHeader = new CashFlow.Windows.Controls.InfoBarLite();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cmbSort = new CashFlow.Windows.Controls.TextComboBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtFind = new CashFlow.Windows.Controls.McTextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnCancel = new PinkieControls.ButtonXP();
            this.btnSave = new PinkieControls.ButtonXP();
            this.table = new XPTable.Models.Table();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
            this.SuspendLayout();
            // 
            // pHeader
            // 
            this.pHeader.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
            this.pHeader.BackStyle = CashFlow.Windows.Controls.BackStyle.TextOnly;
            this.pHeader.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
            this.pHeader.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.pHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pHeader.GradientEndColor = System.Drawing.Color.White;
            this.pHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.pHeader.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
            this.pHeader.Image = ((System.Drawing.Image)(resources.GetObject("pHeader.Image")));
            this.pHeader.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.Right;
            this.pHeader.ImageOffsetX = 2;
            this.pHeader.ImageOffsetY = 0;
            this.pHeader.Location = new System.Drawing.Point(0, 0);
            this.pHeader.Name = "pHeader";
            this.pHeader.Size = new System.Drawing.Size(512, 48);
            this.pHeader.TabIndex = 1;
            this.pHeader.TabStop = false;
            this.pHeader.Text1 = "Termék jutalékalap karbantartása";
            this.pHeader.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.pHeader.Text1ForeColor = System.Drawing.SystemColors.ControlText;
            this.pHeader.Text1OffsetX = 0;
            this.pHeader.Text1OffsetY = 0;
            this.pHeader.Text2 = "Termékhez tartozó jutalékalap módosítása";
            this.pHeader.Text2Font = new System.Drawing.Font("Tahoma", 8F);
            this.pHeader.Text2ForeColor = System.Drawing.SystemColors.ControlText;
            this.pHeader.Text2OffsetX = 20;
            this.pHeader.Text2OffsetY = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cmbSort);
            this.panel2.Controls.Add(this.label34);
            this.panel2.Controls.Add(this.txtFind);
            this.panel2.Controls.Add(this.label33);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 48);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(512, 32);
            this.panel2.TabIndex = 2;
            // 
            // cmbSort
            // 
            this.cmbSort.AllowNull = true;
            this.cmbSort.BreakSort = false;
            this.cmbSort.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbSort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSort.Items.AddRange(new object[] {
                                                         "Azonosító",
                                                         "Vonalkód",
                                                         "Terméknév"});
            this.cmbSort.Location = new System.Drawing.Point(88, 6);
            this.cmbSort.Name = "cmbSort";
            this.cmbSort.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.cmbSort.Size = new System.Drawing.Size(168, 21);
            this.cmbSort.TabIndex = 1;
            this.cmbSort.ToolBarUse = false;
            this.cmbSort.ValidationErrorMessage = "Érvénytelen karakter!";
            this.cmbSort.SelectedIndexChanged += new System.EventHandler(this.cmbSort_SelectedIndexChanged);
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(16, 8);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(64, 16);
            this.label34.TabIndex = 0;
            this.label34.Text = "Rendezés:";
            // 
            // txtFind
            // 
            this.txtFind.AllowNull = true;
            this.txtFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtFind.InvalidCharSet = "";
            this.txtFind.Location = new System.Drawing.Point(336, 6);
            this.txtFind.MaxLength = 50;
            this.txtFind.Name = "txtFind";
            this.txtFind.NullErrorMessage = "Kötelezően kitöltendő mező!";
            this.txtFind.Size = new System.Drawing.Size(128, 20);
            this.txtFind.TabIndex = 2;
            this.txtFind.Text = "";
            this.txtFind.Validation = CashFlow.Windows.Controls.ValidationType.None;
            this.txtFind.ValidationErrorMessage = "Érvényesítési hiba!";
            this.txtFind.ValidationMask = "";
            this.txtFind.ValidCharSet = "";
            this.txtFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFind_KeyDown);
            this.txtFind.TextChanged += new System.EventHandler(this.txtFind_TextChanged);
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(272, 8);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(64, 16);
            this.label33.TabIndex = 0;
            this.label33.Text = "Keresés:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnSave);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 506);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(512, 40);
            this.panel1.TabIndex = 4;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnCancel.DefaultScheme = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Hint = "";
            this.btnCancel.Location = new System.Drawing.Point(428, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Bezár";
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
            this.btnSave.DefaultScheme = true;
            this.btnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnSave.Hint = "";
            this.btnSave.Location = new System.Drawing.Point(340, 8);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(72, 24);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Mentés";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // table
            // 
            this.table.AlternatingRowColor = System.Drawing.Color.FromArgb(((System.Byte)(230)), ((System.Byte)(237)), ((System.Byte)(245)));
            this.table.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
            this.table.CustomEditKey = System.Windows.Forms.Keys.Enter;
            this.table.Dock = System.Windows.Forms.DockStyle.Fill;
            this.table.EditStartAction = XPTable.Editors.EditStartAction.CustomKey;
            this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
            this.table.GridLines = XPTable.Models.GridLines.Both;
            this.table.HeaderFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(238)));
            this.table.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.table.Location = new System.Drawing.Point(0, 80);
            this.table.Name = "table";
            this.table.NoItemsText = "Üres lista";
            this.table.Size = new System.Drawing.Size(512, 426);
            this.table.SortedColumnBackColor = System.Drawing.Color.Transparent;
            this.table.TabIndex = 5;
            this.table.UnfocusedSelectionBackColor = System.Drawing.SystemColors.Highlight;
            this.table.EditingStopped += new XPTable.Events.CellEditEventHandler(this.table_EditingStopped);
            // 
            // frmCommission
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(512, 546);
            this.Controls.Add(this.table);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.pHeader);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmCommission";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Termék jutalékalap";
            this.Load += new System.EventHandler(this.frmCommission_Load);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Runs after InitializeComponent has created the table, so the columns and rows can be
        /// built on it.
        /// </summary>
        private void frmCommission_Load(object sender, EventArgs e)
        {
            RetrieveProductData();
        }

        /// <summary>
        /// Rebuilds the columns and fills one row per product. Column order is fixed: 0 ID, 1
        /// ProductID, 2 Modified flag, 3 code, 4 barcode, 5 name, 6 commission. The sort, search
        /// and save code index cells by these positions.
        /// </summary>
        private void RetrieveProductData()
        {
            try
            {
                // Suspends repainting while the whole column and row model is replaced; the
                // matching EndUpdate is in the inner finally.
                table.BeginUpdate();

                try
                {
                    // Holds uID. DBNull.ToString() gives "", so a product with no stored
                    // commission gets an empty ID here, and the save code tests for that.
                    XPTable.Models.TextColumn tcPID = new XPTable.Models.TextColumn();
                    tcPID.Text = "ID";
                    tcPID.Editable = false;
                    tcPID.Visible = false;

                    // Parsed as a Guid on save, so it must hold valid Guid text or the save fails
                    // for that row and stops.
                    XPTable.Models.TextColumn tcProductID = new XPTable.Models.TextColumn();
                    tcProductID.Text = "ProductID";
                    tcProductID.Editable = false;
                    tcProductID.Width = 40;
                    tcProductID.Visible = false;

                    // Hidden per-row flag kept as the text "True" or "False"; only rows not marked
                    // "False" are saved.
                    XPTable.Models.TextColumn tcModified = new XPTable.Models.TextColumn();
                    tcModified.Text = "Modified";
                    tcModified.Editable = false;
                    tcModified.Width = 40;
                    tcModified.Visible = false;

                    XPTable.Models.TextColumn tcCode = new XPTable.Models.TextColumn();
                    tcCode.Text = "Azonosító";
                    tcCode.Editable = false;
                    tcCode.Width = 85;

                    XPTable.Models.TextColumn tcBarCode = new XPTable.Models.TextColumn();
                    tcBarCode.Text = "Vonalkód";
                    tcBarCode.Editable = false;
                    tcBarCode.Width = 90;

                    XPTable.Models.TextColumn tcName = new XPTable.Models.TextColumn();
                    tcName.Text = "Terméknév";
                    tcName.Editable = false;
                    tcName.Width = 235;

                    // Editing is limited to 0–100 here, which is the only range check before
                    // saving.
                    XPTable.Models.NumberColumn tcCommission = new XPTable.Models.NumberColumn("Numbers", 100);
                    tcCommission.Minimum = 0;
                    tcCommission.Maximum = 100;
                    tcCommission.ShowUpDownButtons = true;
                    tcCommission.Text = "Jutalékalap";
                    tcCommission.Editable = true;
                    tcCommission.Width = 71;
                    tcCommission.Alignment = XPTable.Models.ColumnAlignment.Right;
                    
                    // Assigning a new ColumnModel replaces any earlier columns, so the
                    // seven-column order below is the one every handler indexes.
                    table.ColumnModel = new XPTable.Models.ColumnModel(new XPTable.Models.Column[] { tcPID, tcProductID, tcModified, tcCode, tcBarCode, tcName, tcCommission });
                    
                    Commission comm = new Commission();
                    // Only the first table of the returned DataSet is read; it needs the columns
                    // uID, uProductID, cProductCode, cBarCode, cName and nCommission.
                    DataSet ds = comm.GetCommisson();
                    XPTable.Models.TableModel tM = new XPTable.Models.TableModel();
                    XPTable.Models.Row tmprow = new XPTable.Models.Row();
                    int iTables;
                    iTables = ds.Tables.Count;
                    // An empty DataSet leaves the table with no rows, so it shows its NoItemsText.
                    if (iTables > 0)
                    {
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            DataRow dr = ds.Tables[0].Rows[i];
                            // The modified flag starts as "False" for every row, and the
                            // commission is stored as a double so the number column can edit it.
                            XPTable.Models.Cell[] cells = new XPTable.Models.Cell[] { new XPTable.Models.Cell(dr["uID"].ToString()),
                                                                                      new XPTable.Models.Cell(dr["uProductID"].ToString()),
                                                                                      new XPTable.Models.Cell("False"),
                                                                                      new XPTable.Models.Cell(dr["cProductCode"].ToString()), 
                                                                                      new XPTable.Models.Cell(dr["cBarCode"].ToString()), 
                                                                                      new XPTable.Models.Cell(dr["cName"].ToString()), 
                                                                                      new XPTable.Models.Cell(Helpers.ConvertToDouble((string)dr["nCommission"].ToString()))};
                            // The Row created before the loop is replaced here on each pass.
                            tmprow = new XPTable.Models.Row(cells);
                            tM.Rows.Add(tmprow);
                        }
                    }
                    table.TableModel = tM;
                    // Selects row 0 in hidden column 1 so the grid opens with the first row
                    // selected.
                    table.TableModel.Selections.SelectCell(0, 1);
                    table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
                    // Makes each row 3 pixels taller than the model's default height.
                    table.TableModel.RowHeight = table.TableModel.RowHeight + 3;
                }
                finally
                {
                    // Runs even when loading throws, so the table is never left in update mode.
                    table.EndUpdate();
                }
            }
            catch (Exception ex)
            {
                // Loading errors are shown but not rethrown, so the form stays open with whatever
                // the table holds.
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Combo index 0–2 maps to columns 3–5 (code, barcode, name), so the item order must match
        /// the column order.
        /// </summary>
        private void cmbSort_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Clearing txtFind raises TextChanged; the flag keeps that from running a search
                // against the old sort.
                m_updating = true;
                try
                {
                    this.txtFind.Text = "";
                    // Example: SelectedIndex 2 gives column 5, the product name. Sorting reorders
                    // the rows, and later row positions used by TableFocus follow this order.
                    table.Sort(cmbSort.SelectedIndex + 3, SortOrder.Ascending, true);
                }
                finally
                {
                    m_updating = false;
                }
            }
            catch (Exception ex)
            {
                // Clears any pending dialog result so the error does not close the form.
                this.DialogResult = DialogResult.None;
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        private void txtFind_KeyDown(object sender, KeyEventArgs e)
        {
            // Up or Down moves focus into the grid so the user can keep navigating rows from the
            // search box.
            switch (e.KeyCode)
            {
                case Keys.Up:
                    table.Focus();
                    break;
                case Keys.Down:
                    table.Focus();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Selects, scrolls to and focuses the name cell (column 5) of the given row; an index past
        /// the last row is ignored.
        /// </summary>
        private void TableFocus(int selectedIndex)
        {
            // Example: with 10 rows, index 9 is focused and index 10 is ignored.
            if (table.TableModel.Rows.Count > selectedIndex)
            {
                table.TableModel.Selections.SelectCell(selectedIndex, 5);
                // EnsureVisible is called only when the table can scroll.
                if (table.Scrollable)
                {
                    XPTable.Models.CellPos cpos = new XPTable.Models.CellPos(selectedIndex, 5);
                    table.EnsureVisible(cpos);
                }
                XPTable.Models.CellPos focusedcell = new XPTable.Models.CellPos(selectedIndex, 5);
                // Sets the keyboard focus cell to the same position that was just selected.
                table.FocusedCell = focusedcell;
            }
        }

        /// <summary>
        /// Jumps to the first row whose text in the sort column starts with the typed text,
        /// ignoring case. Empty text matches the first row, because IndexOf of "" returns 0.
        /// </summary>
        private void txtFind_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (m_updating) return;

                // This new model is discarded at once, because tm is reassigned to the table's own
                // model.
                XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
                int i = 0;
                string search = string.Empty;

                tm = table.TableModel;
                // SelectedIndex is -1 before any sort is chosen. Math.Max turns that into 0, so
                // the search defaults to column 3, the product code.
                int col = Math.Max(cmbSort.SelectedIndex, 0) + 3;
                foreach (XPTable.Models.Row r in tm.Rows)
                {
                    // Searches the column chosen in cmbSort, with the same +3 offset the sort
                    // uses.
                    if (r.Cells[col].Text == null)
                    {
                        continue;
                    }
                    else
                    {
                        search = r.Cells[col].Text.ToString().ToLower();
                        // Only a match at position 0 counts as a prefix. Example: typing "ab"
                        // matches "Abc" (0) but not "xab" (1).
                        int x = search.IndexOf(txtFind.Text.ToLower());
                        if (x == 0)
                        {
                            TableFocus(i);
                            return;
                        }
                        // Counts the rows checked so far, so a match can be passed to TableFocus
                        // by position.
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// Marks the selected row as modified so that save picks it up. The flag is set even when
        /// the value was not changed.
        /// </summary>
        private void table_EditingStopped(object sender, XPTable.Events.CellEditEventArgs e)
        {
            try
            {
                // The handler writes to a cell itself, so the flag blocks any nested handling of
                // that change.
                if (m_updating) return;
                m_updating = true;
                try
                {
                    XPTable.Models.Row upd = new XPTable.Models.Row();
                    XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
                    tm = table.TableModel;
                    // Uses the first selected row rather than the cell in the event arguments.
                    upd = tm.Rows[table.SelectedIndicies[0]];
                    // The text "True" differs from "False", so btnSave_Click will include this
                    // row.
                    upd.Cells[2].Text = "True";
                }
                finally
                {
                    m_updating = false;
                }
            }
            catch (Exception ex)
            {
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }

        /// <summary>
        /// btnSave has DialogResult OK, so the form closes after this handler unless an error
        /// resets the result.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                Commission cm = new Commission();
                XPTable.Models.TableModel tm = table.TableModel;

                // The model is null if loading failed before a TableModel was assigned; then
                // nothing is saved.
                if (tm != null)
                {
                    double dcommission;
                    Guid guid;
                    Guid fguid;
                    
                    foreach (XPTable.Models.Row r in tm.Rows)
                    {
                        // Reads Data rather than Text, because the cell holds a number.
                        dcommission = Helpers.ConvertToDouble(r.Cells[6].Data.ToString());
                        // A flagged row is stored when its value is above zero or it has a stored
                        // commission, so a value edited down to 0 replaces the stored one.
                        if (r.Cells[2].Text.ToString() != "False" && (dcommission > 0 || r.Cells[0].Text.ToString() != ""))
                        {
                            guid = Guid.Empty;
                            // A malformed ProductID throws here; the catch below shows the error
                            // and keeps the form open.
                            fguid = new Guid(r.Cells[1].Text.ToString());
                            // A row without uID is saved with Guid.Empty as its ID.
                            if (r.Cells[0].Text.ToString() != "")
                                guid = new Guid(r.Cells[0].Text.ToString());
                            
                            // Each row is saved by its own call with the current user's name, so
                            // rows are not written as one batch.
                            cm.SaveCommission(guid, fguid, dcommission, Helpers.actUser.UserName);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Keeps the dialog open after a failed save. Rows saved before the failure stay
                // saved.
                this.DialogResult = DialogResult.None;
                // Shows the error after the dialog result has been reset, so the user stays in the
                // form and can retry.
                ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
            }
        }
    }
}
