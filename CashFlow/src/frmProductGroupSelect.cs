/*
 * Shows the product groups in an XPTable grid and manages them. Insert and Modify open
 * frmProductGroupEdit, and on OK the grid is rebuilt with the edited group's CurrentID selected;
 * Delete confirms, calls ProductGroup.Delete and rebuilds. The buttons, the context menu items and
 * a double click share the same handlers, and each handler catches exceptions and reports them
 * through ErrorHandler. GetSelectedID reads the current row back, so every action works on
 * whichever row is selected when it runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace CashFlow
{
	/// <summary>
	/// Dialog that lists the product groups and opens frmProductGroupEdit to add or change a group
	/// and its product types. The hidden first column holds each row's uID as text, and the rest of
	/// the code finds rows by it.
	/// </summary>
	public class frmProductGroupSelect : System.Windows.Forms.Form
	{
		/// <summary>
		/// Its column and table models are replaced on every FillDatagrid call.
		/// </summary>
		private XPTable.Models.Table table;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnCancel;
		private PinkieControls.ButtonXP btnInsert;
		private PinkieControls.ButtonXP btnModify;
		private PinkieControls.ButtonXP btnDelete;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.Windows.Forms.MenuItem mnuInsert;
		private System.Windows.Forms.MenuItem mnuUpdate;
		private System.Windows.Forms.MenuItem mnuDelete;
		private System.ComponentModel.IContainer components = null;

		public frmProductGroupSelect()
		{
			InitializeComponent();
		}
		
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
		/// Only btnCancel carries a DialogResult that closes the form; the other buttons use None,
		/// so the dialog stays open while groups are edited. The context menu items reuse the
		/// button handlers.
		/// </summary>
		private void InitializeComponent()
		{
			this.table = new XPTable.Models.Table();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnuInsert = new System.Windows.Forms.MenuItem();
			this.mnuUpdate = new System.Windows.Forms.MenuItem();
			this.mnuDelete = new System.Windows.Forms.MenuItem();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnDelete = new PinkieControls.ButtonXP();
			this.btnModify = new PinkieControls.ButtonXP();
			this.btnInsert = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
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
																						 this.mnuDelete});
			// 
			// mnuInsert
			// 
			this.mnuInsert.Index = 0;
			this.mnuInsert.Text = "Új beszúrás";
			this.mnuInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// mnuUpdate
			// 
			this.mnuUpdate.Index = 1;
			this.mnuUpdate.Text = "Módosítás";
			this.mnuUpdate.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// mnuDelete
			// 
			this.mnuDelete.Index = 2;
			this.mnuDelete.Text = "Törlés";
			this.mnuDelete.Click += new System.EventHandler(this.btnDelete_Click);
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
			this.panel1.Controls.Add(this.btnDelete);
			this.panel1.Controls.Add(this.btnModify);
			this.panel1.Controls.Add(this.btnInsert);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 223);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(434, 48);
			this.panel1.TabIndex = 3;
			// 
			// btnDelete
			// 
			this.btnDelete.DefaultScheme = true;
			this.btnDelete.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnDelete.Location = new System.Drawing.Point(168, 12);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(72, 24);
			this.btnDelete.TabIndex = 2;
			this.btnDelete.Text = "Törlés";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnModify
			// 
			this.btnModify.DefaultScheme = true;
			this.btnModify.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnModify.Location = new System.Drawing.Point(92, 12);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size(72, 24);
			this.btnModify.TabIndex = 1;
			this.btnModify.Text = "Módosítás";
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// btnInsert
			// 
			this.btnInsert.DefaultScheme = true;
			this.btnInsert.DialogResult = System.Windows.Forms.DialogResult.None;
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
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(349, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Bezár";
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
			this.infoBarLite1.Location = new System.Drawing.Point(0, 0);
			this.infoBarLite1.Name = "infoBarLite1";
			this.infoBarLite1.Size = new System.Drawing.Size(434, 48);
			this.infoBarLite1.TabIndex = 0;
			this.infoBarLite1.TabStop = false;
			this.infoBarLite1.Text1 = "Termékcsoportok";
			this.infoBarLite1.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite1.Text2 = "Termék főcsoportok és alcsoportjaik karbantartása";
			this.infoBarLite1.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.infoBarLite1.Text2OffsetX = 20;
			// 
			// frmProductGroupSelect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(434, 271);
			this.Controls.Add(this.table);
			this.Controls.Add(this.infoBarLite1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProductGroupSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Termékcsoportok";
			this.Load += new System.EventHandler(this.frmProductGroupSelect_Load);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#region Form, grid
		/// <summary>
		/// The grid is filled with Guid.Empty, then the first row's name cell is selected
		/// explicitly, so Modify and Delete have a current row to work on.
		/// </summary>
		private void frmProductGroupSelect_Load(object sender, System.EventArgs e)
		{
			try 
			{
				FillDatagrid( System.Guid.Empty );
				this.table.TableModel.Selections.SelectCell( 0, 1 );
			}
			catch (Exception err)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError( "Nem várt hiba lépett fel.", err );
			}
		}
		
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

		/// <summary>
		/// Rebuilds the columns and the table model from ProductGroup.SelectAll (active groups by
		/// name), then selects the row whose hidden ID matches the given ID.
		/// </summary>
		private void FillDatagrid(System.Guid ID)
		{
			// Updates are suspended while both models are swapped, and the selection is applied
			// only after EndUpdate.
			this.table.BeginUpdate();

			// Hidden column holding the uID text that GetSelectedID parses back into a Guid.
			XPTable.Models.TextColumn Column0 = new XPTable.Models.TextColumn();
			Column0.Text = "ID";
			Column0.Editable = false;
			Column0.Visible = false;
			Column0.Width = 100;
			XPTable.Models.TextColumn Column1 = new XPTable.Models.TextColumn();
			Column1.Text = "Név";
			Column1.Editable = false;
			Column1.Width = 180;
			XPTable.Models.TextColumn Column2 = new XPTable.Models.TextColumn();
			Column2.Text = "Megjegyzés";
			Column2.Editable = false;
			Column2.Width = 230;

			this.table.ColumnModel = new XPTable.Models.ColumnModel(new XPTable.Models.Column[] { Column0, Column1, Column2 });

			CashFlow.BusinessLogic.ProductGroup ProductGroup = new CashFlow.BusinessLogic.ProductGroup();
			DataSet ds = ProductGroup.SelectAll();

			XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
			// With no result table the model stays empty and the grid shows its "Üres lista" text.
			if (ds.Tables.Count > 0)
			{
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					tm.Rows.Add(new XPTable.Models.Row(new XPTable.Models.Cell[] { 
																				 new XPTable.Models.Cell(dr["uID"].ToString()), 
																				 new XPTable.Models.Cell(dr["cName"].ToString()),
																				 new XPTable.Models.Cell(dr["cRemark"].ToString()) }));
				}
			}
			this.table.TableModel = tm;
			this.table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
			// Rows are made 3 pixels taller than the model's default.
			this.table.TableModel.RowHeight = this.table.TableModel.RowHeight + 3;
			this.table.FullRowSelect = true;
			this.table.EndUpdate();

			// Row positions are counted by hand alongside the loop; each row whose hidden ID text
			// equals ID.ToString() gets its name cell selected.
			int RowIndex = 0;
			foreach(XPTable.Models.Row r in tm.Rows)
			{
				if(r.Cells[0].Text == ID.ToString()) this.table.TableModel.Selections.SelectCell(RowIndex, 1);
				RowIndex++;
			}
		}
		#endregion

		#region Insert, Modify, Delete

		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// Inserting proceeds only when Helpers.WareHouseAccess returns true.
				if(!Helpers.WareHouseAccess()) return;

				frmProductGroupEdit frm = new frmProductGroupEdit();
				if(frm.ShowDialog() == DialogResult.OK) FillDatagrid(frm.CurrentID);
			}
			catch (Exception err)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError( "Nem várt hiba lépett fel.", err );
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
		/// Opens the selected group with its product types; the list is refreshed on OK.
		/// </summary>
		private void Modify()
		{
			// With no selection the Guid is empty and no dialog opens.
			System.Guid ID = GetSelectedID();

			if(ID != System.Guid.Empty)
			{
				frmProductGroupEdit frm = new frmProductGroupEdit(ID);
				if(frm.ShowDialog() == DialogResult.OK) FillDatagrid(frm.CurrentID);
			}
		}

		/// <summary>
		/// Deletes the selected group after confirmation; ProductGroup.Delete deactivates its
		/// product types too.
		/// </summary>
		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try 
			{
				// The selection is read only after the user confirms; answering No leaves
				// everything untouched.
				if(MessageBox.Show("Biztos, hogy törölni akarja a termékcsoportot ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					System.Guid ID = GetSelectedID();
					if(ID != System.Guid.Empty)
					{
						new CashFlow.BusinessLogic.ProductGroup().Delete(ID);
						// The grid is rebuilt with the deleted ID, then the first row is selected
						// so a current row remains.
						FillDatagrid(ID);
						this.table.TableModel.Selections.SelectCell( 0, 1 );
					}
				}
			}
			catch (Exception err)
			{
				this.DialogResult = DialogResult.None;
				ErrorHandler.DisplayError( "Nem várt hiba lépett fel.", err );
			}
		}

		/// <summary>
		/// The uID of the first selected row; Guid.Empty when nothing is selected.
		/// </summary>
		private System.Guid GetSelectedID()
		{
			System.Guid ID = System.Guid.Empty;
			// Only the first selected index is used; its hidden cell text is parsed back into a
			// Guid.
			if(this.table.SelectedIndicies.Length > 0)
				ID = new System.Guid(this.table.TableModel.Rows[this.table.SelectedIndicies[0]].Cells[0].Text);
			return ID;
		}

		#endregion
	}
}
