/*
 * Shows the units of measure from QuantitativeUnit.SelectAll in a grid and lets the user add,
 * change or delete them. Load fills the grid, and the insert and modify paths open
 * frmQuantitativeUnitEdit modally. When the editor returns OK, the grid is rebuilt and the unit's
 * CurrentID is reselected. Delete confirms first, then removes the unit by ID and rebuilds. The UI
 * handlers catch every exception, reset DialogResult and show the error, while the helper methods
 * pass exceptions on to them. The current selection lives only in the grid, and GetSelectedID
 * turns it back into an ID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace CashFlow
{
	/// <summary>
	/// Dialog that lists units of measure and opens the edit dialog to add or change them. The
	/// hidden first column holds each row's uID as text, and the rest of the code finds rows by it.
	/// </summary>
	public class frmQuantitativeUnitSelect : System.Windows.Forms.Form
	{
		/// <summary>
		/// Grid whose ColumnModel and TableModel are both replaced on every FillDatagrid call, so
		/// nothing added to them directly survives a refresh.
		/// </summary>
		private XPTable.Models.Table table;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnCancel;
		private PinkieControls.ButtonXP btnInsert;
		private PinkieControls.ButtonXP btnModify;
		/// <summary>
		/// Hidden by default. If shown, its OK DialogResult closes the modal dialog with OK without
		/// running any handler here.
		/// </summary>
		private PinkieControls.ButtonXP btnSelect;
		private ControlVault.MenuSuite.VisualStudioMenuPainter visualStudioMenuPainter1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem25;
		private ControlVault.MenuSuite.MenuEx menuEx1;
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.Windows.Forms.MenuItem mnuInsert;
		private System.Windows.Forms.MenuItem mnuUpdate;
		private System.Windows.Forms.MenuItem mnuDelete;
		private System.Windows.Forms.MenuItem mnuExcelExport;
		/// <summary>
		/// Holds the designer components created with it (the image list, menu painter and menu
		/// extender) so that Dispose can release them together.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Only builds the controls. The grid stays empty until the Load event runs FillDatagrid.
		/// </summary>
		public frmQuantitativeUnitSelect()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// The components container is released only when disposing is true, that is, on an
		/// explicit Dispose rather than from a finalizer.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Wires grid double-click, the insert and modify buttons, and the insert, update and
		/// delete menu items to handlers. The separator and Excel export items are invisible and
		/// have no click handler. The grid is added first and docked Fill, so it takes whatever
		/// space remains after the top info bar and the bottom group box and panel.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmQuantitativeUnitSelect));
			this.table = new XPTable.Models.Table();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnuInsert = new System.Windows.Forms.MenuItem();
			this.mnuUpdate = new System.Windows.Forms.MenuItem();
			this.mnuDelete = new System.Windows.Forms.MenuItem();
			this.menuItem25 = new System.Windows.Forms.MenuItem();
			this.mnuExcelExport = new System.Windows.Forms.MenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSelect = new PinkieControls.ButtonXP();
			this.btnModify = new PinkieControls.ButtonXP();
			this.btnInsert = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.visualStudioMenuPainter1 = new ControlVault.MenuSuite.VisualStudioMenuPainter(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.menuEx1 = new ControlVault.MenuSuite.MenuEx(this.components);
			this.infoBarLite1 = new CashFlow.Windows.Controls.InfoBarLite();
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
			this.table.Size = new System.Drawing.Size(434, 171);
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
			// groupBox1
			// 
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 219);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(434, 4);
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
			this.panel1.Location = new System.Drawing.Point(0, 223);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(434, 48);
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
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(349, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Bezár";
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
			// infoBarLite1
			// 
			this.infoBarLite1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.infoBarLite1.BackStyle = CashFlow.Windows.Controls.BackStyle.Transparent;
			this.infoBarLite1.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.infoBarLite1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.infoBarLite1.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBarLite1.GradientEndColor = System.Drawing.Color.White;
			this.infoBarLite1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.infoBarLite1.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
			this.infoBarLite1.Image = ((System.Drawing.Image)(resources.GetObject("infoBarLite1.Image")));
			this.infoBarLite1.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.BottomRight;
			this.infoBarLite1.ImageOffsetX = 2;
			this.infoBarLite1.ImageOffsetY = 0;
			this.infoBarLite1.Location = new System.Drawing.Point(0, 0);
			this.infoBarLite1.Name = "infoBarLite1";
			this.infoBarLite1.Size = new System.Drawing.Size(434, 48);
			this.infoBarLite1.TabIndex = 0;
			this.infoBarLite1.TabStop = false;
			this.infoBarLite1.Text1 = "Mennyiségi egység választás";
			this.infoBarLite1.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite1.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text1OffsetX = 0;
			this.infoBarLite1.Text1OffsetY = 0;
			this.infoBarLite1.Text2 = "Válasszon a listából a mennyiségi egységek közül";
			this.infoBarLite1.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.infoBarLite1.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text2OffsetX = 20;
			this.infoBarLite1.Text2OffsetY = 0;
			// 
			// frmQuantitativeUnitSelect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(434, 271);
			this.Controls.Add(this.table);
			this.Controls.Add(this.infoBarLite1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmQuantitativeUnitSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Mennyiségi egységek";
			this.Load += new System.EventHandler(this.frmQuantitativeUnitSelect_Load);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region Form, grid
		private void frmQuantitativeUnitSelect_Load(object sender, System.EventArgs e)
		{
			try 
			{
				// Guid.Empty is passed so that no particular unit is reselected. The explicit
				// first-row selection below decides the start state.
				FillDatagrid( System.Guid.Empty );
				// Column 1 is used because column 0 is hidden. This selects the first row, if
				// there is one.
				this.table.TableModel.Selections.SelectCell( 0, 1 );
			}
			catch (Exception err)
			{
				// Keeps a modal dialog open after an error instead of closing it with a result.
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError( "Nem várt hiba lépett fel.", err );
			}
		}
		
		/// <summary>
		/// Double-clicking follows the same path as the modify button and the update menu item.
		/// </summary>
		private void table_DoubleClick(object sender, System.EventArgs e)
		{
			try 
			{
				Modify();
			}
			catch (Exception err)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError( "Nem várt hiba lépett fel.", err );
			}
		}
		#endregion

		#region Edit, Insert

		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// Warehouse rights are checked here, before Insert runs its own demo-mode check.
				if(!Helpers.WareHouseAccess()) return;
				Insert();
			}
			catch (Exception err)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError( "Nem várt hiba lépett fel.", err );
			}
		}

		/// <summary>
		/// Rebuilds the columns and the table model from scratch on every call, then selects the
		/// row whose hidden ID matches the given ID. If no row matches, the selection is left as
		/// the new model has it.
		/// </summary>
		private void FillDatagrid(System.Guid ID)
		{
			try
			{
				// Paired with EndUpdate below so the grid does not repaint while its columns and
				// rows are swapped.
				this.table.BeginUpdate();

				// The column order must match the cell order below, because index 0 is read back
				// as the row's ID.
				XPTable.Models.TextColumn Column0 = new XPTable.Models.TextColumn();
				Column0.Text = "ID";
				Column0.Editable = false;
				Column0.Visible = false;
				Column0.Width = 100;
				XPTable.Models.TextColumn Column1 = new XPTable.Models.TextColumn();
				Column1.Text = "Név";
				Column1.Editable = false;
				Column1.Width = 150;
				XPTable.Models.TextColumn Column2 = new XPTable.Models.TextColumn();
				Column2.Text = "Megjegyzés";
				Column2.Editable = false;
				Column2.Width = 200;
				XPTable.Models.TextColumn Column3 = new XPTable.Models.TextColumn();
				Column3.Text = "Tizedes";
				Column3.Editable = false;
				Column3.Width = 60;
				Column3.Alignment = XPTable.Models.ColumnAlignment.Right;

				//oszlopok hozzáadása
				this.table.ColumnModel = new XPTable.Models.ColumnModel(new XPTable.Models.Column[] { Column0, Column1, Column2, Column3});

				CashFlow.BusinessLogic.QuantitativeUnit QuantitativeUnit = new CashFlow.BusinessLogic.QuantitativeUnit();

				DataSet ds = new DataSet();
				// The result replaces the empty DataSet created above. The first table must have
				// the uID, cName, cRemark and nDecimalCount columns, because the cells read them
				// by name.
				ds = QuantitativeUnit.SelectAll();

				XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
				XPTable.Models.Row row = new XPTable.Models.Row();

				// If the DataSet comes back with no tables, this stays 0, no rows are added and
				// the table shows its empty-list text.
				int MaxItem = ds.Tables.Count;

				if(MaxItem > 0) MaxItem = ds.Tables[0].Rows.Count;

				if(MaxItem > 0)
				{
					for (int i=0; i<MaxItem; i++)
					{
						// Each cell stores the column's ToString text. A DBNull value becomes an
						// empty string rather than raising an error.
						row = new XPTable.Models.Row(new XPTable.Models.Cell[] { 
																				 new XPTable.Models.Cell(ds.Tables[0].Rows[i]["uID"].ToString()), 
																				 new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cName"].ToString()),
																				 new XPTable.Models.Cell(ds.Tables[0].Rows[i]["cRemark"].ToString()),
																				 new XPTable.Models.Cell(ds.Tables[0].Rows[i]["nDecimalCount"].ToString()) });
						tm.Rows.Add(row);
					}
				}
				this.table.TableModel = tm;
				this.table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
				// The model is new on each call, so the extra 3 pixels never build up. With a
				// default height of, say, 15, every refresh gives 18.
				this.table.TableModel.RowHeight = this.table.TableModel.RowHeight + 3;
				this.table.FullRowSelect = true;
				this.table.EndUpdate();
				// Runs after EndUpdate so the selection applies to the finished model that is now
				// on screen.
				SelectItem(ID);
			}
			catch (Exception err)
			{
				throw err;
			}
		}

		private void btnModify_Click(object sender, System.EventArgs e)
		{
			try 
			{
				Modify();
			}
			catch (Exception err)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError( "Nem várt hiba lépett fel.", err );
			}
		}

		/// <summary>
		/// Does nothing when no row is selected. Otherwise the editor opens for the selected unit.
		/// </summary>
		private void Modify()
		{
			try
			{
				System.Guid ID = System.Guid.Empty;
				System.Windows.Forms.DialogResult dialogResult;

				ID = GetSelectedID();

				if(ID != System.Guid.Empty)
				{
					frmQuantitativeUnitEdit frmQuantitativeUnitEdit = new frmQuantitativeUnitEdit(ID);
					dialogResult = frmQuantitativeUnitEdit.ShowDialog();
					// The grid is refreshed only when the editor returns OK, and the edited unit
					// is then reselected.
					if(dialogResult == DialogResult.OK) FillDatagrid(frmQuantitativeUnitEdit.CurrentID);
				}
			}
			catch (Exception err)
			{
				throw err;
			}
		}

		private void SelectItem(System.Guid ID)
		{
			try
			{
				// The new model is thrown away at once, so the search below runs over the grid's
				// current model.
				XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
				tm = this.table.TableModel;

				int RowIndex = 0;
				foreach(XPTable.Models.Row r in tm.Rows)
				{
					// Matching is by text, so the cell text must be exactly the Guid's ToString()
					// form as the stored uID renders it.
					if(r.Cells[0].Text.ToString() == ID.ToString()) this.table.TableModel.Selections.SelectCell(RowIndex, 1);
					// The loop does not stop at a match and checks every row, keeping RowIndex in
					// step with each row's position.
					RowIndex++;
				}
			}
			catch (Exception err)
			{
				throw err;
			}
		}
		#endregion

		#region ContextMenu

		private void mnuInsert_Click(object sender, System.EventArgs e)
		{
			try 
			{
				if(!Helpers.WareHouseAccess()) return;
				Insert();
			}
			catch (Exception err)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError( "Nem várt hiba lépett fel.", err );
			}
		}

		/// <summary>
		/// Opens the editor with no ID to create a unit. The new unit's ID comes back through
		/// CurrentID after OK so that it can be reselected.
		/// </summary>
		private void Insert()
		{
			try
			{
				// The demo permission check applies only in demo mode. Outside demo mode, creating
				// a unit is never blocked here.
				if(CashFlow.BusinessLogic.Helpers.IsDEMO && !Helpers.DemoAccess("QuantitativeUnit")) return;
				
				frmQuantitativeUnitEdit frmQuantitativeUnitEdit = new frmQuantitativeUnitEdit();

				System.Windows.Forms.DialogResult dialogResult;

				dialogResult = frmQuantitativeUnitEdit.ShowDialog(); 
				if(dialogResult == DialogResult.OK) FillDatagrid(frmQuantitativeUnitEdit.CurrentID);
			}
			catch (Exception err)
			{
				throw err;
			}
		}

		private void mnuUpdate_Click(object sender, System.EventArgs e)
		{
			try 
			{
				Modify();
			}
			catch (Exception err)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError( "Nem várt hiba lépett fel.", err );
			}
		}

		private void mnuDelete_Click(object sender, System.EventArgs e)
		{
			try 
			{
				Delete();
			}
			catch (Exception err)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError( "Nem várt hiba lépett fel.", err );
			}
		}

		private void Delete()
		{
			try
			{
				System.Guid ID = System.Guid.Empty;

				// Confirmation comes before the selection is read. Answering No never touches the
				// data.
				if(MessageBox.Show("Biztos, hogy törölni akarja a mennyiségi egységet ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					CashFlow.BusinessLogic.QuantitativeUnit QuantitativeUnit = new CashFlow.BusinessLogic.QuantitativeUnit();
				
					ID = GetSelectedID();
					if(ID != System.Guid.Empty)
					{
						// If the delete throws, the grid is not rebuilt, and the calling menu
						// handler shows the error.
						QuantitativeUnit.Delete(ID);
						// The deleted ID no longer matches any row, so the first row is selected
						// explicitly afterwards.
						FillDatagrid(ID);
						this.table.TableModel.Selections.SelectCell( 0, 1 );
					}
				}
			}
			catch (Exception err)
			{
				throw err;
			}
		}
		
		#endregion

		#region functions

		/// <summary>
		/// Reads only the first selected index, which with full-row selection is the single
		/// selected row.
		/// </summary>
		private System.Guid GetSelectedID()
		{
			try
			{
				// Guid.Empty means nothing is selected, and Modify and Delete then do nothing.
				System.Guid ID = System.Guid.Empty;
				if(this.table.SelectedIndicies.Length > 0)
				{
					int rowindex = this.table.SelectedIndicies[0];
					XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
					XPTable.Models.Row row = new XPTable.Models.Row();

					tm = this.table.TableModel;
					// The index comes from the grid's own selection, so it refers to a row of the
					// same model that is read here.
					row = tm.Rows[rowindex];

					// Throws FormatException if the hidden cell text is not a valid GUID.
					ID = new System.Guid(row.Cells[0].Text.ToString());
				}

				return ID;
			}
			catch (Exception err)
			{
				throw err;
			}
		}

		#endregion

	}
}
