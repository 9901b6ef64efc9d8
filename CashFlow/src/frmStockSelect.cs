using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using XPTable.Models;
using XPTable.Renderers;
using CashFlow.BusinessLogic;

namespace CashFlow
{
	/// <summary>
	/// A raktárak (Stock tábla) listája és karbantartása. A törlés csak inaktívvá teszi a raktárt.
	/// </summary>
	public class frmStockSelect : System.Windows.Forms.Form
	{
		#region Változók deklarálása
		private CashFlow.Windows.Controls.InfoBarLite infoBar;
		private XPTable.Models.Table table;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private CashFlow.Windows.Controls.McTextBox txtName;
		private CashFlow.Windows.Controls.McTextBox txtRemark;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnInsert;
		private PinkieControls.ButtonXP btnModify;
		private PinkieControls.ButtonXP btnDelete;
		private PinkieControls.ButtonXP btnCancel;
		private System.ComponentModel.Container components = null;
		#endregion

		public frmStockSelect()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null ) components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.infoBar = new CashFlow.Windows.Controls.InfoBarLite();
			this.table = new XPTable.Models.Table();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.txtName = new CashFlow.Windows.Controls.McTextBox();
			this.txtRemark = new CashFlow.Windows.Controls.McTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnInsert = new PinkieControls.ButtonXP();
			this.btnModify = new PinkieControls.ButtonXP();
			this.btnDelete = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// infoBar
			// 
			this.infoBar.BackColor = System.Drawing.Color.FromArgb(216, 228, 248);
			this.infoBar.BackStyle = CashFlow.Windows.Controls.BackStyle.SolidColor;
			this.infoBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBar.Name = "infoBar";
			this.infoBar.Size = new System.Drawing.Size(440, 48);
			this.infoBar.TabIndex = 0;
			this.infoBar.TabStop = false;
			this.infoBar.Text1 = "Raktárak";
			this.infoBar.Text2 = "Raktárak karbantartása";
			// 
			// table
			// 
			this.table.BackColor = System.Drawing.Color.FromArgb(237, 242, 249);
			this.table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table.ForeColor = System.Drawing.Color.FromArgb(14, 66, 121);
			this.table.Name = "table";
			this.table.NoItemsText = "Üres lista";
			this.table.TabIndex = 1;
			this.table.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.table_SelectionChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtName);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtRemark);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(440, 80);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 22);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.Text = "Név :";
			// 
			// txtName
			// 
			this.txtName.AllowNull = false;
			this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtName.Location = new System.Drawing.Point(96, 20);
			this.txtName.MaxLength = 100;
			this.txtName.Name = "txtName";
			this.txtName.NullErrorMessage = "A raktár nevének megadása kötelező!";
			this.txtName.Size = new System.Drawing.Size(324, 20);
			this.txtName.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(80, 16);
			this.label2.Text = "Megjegyzés :";
			// 
			// txtRemark
			// 
			this.txtRemark.AllowNull = true;
			this.txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRemark.Location = new System.Drawing.Point(96, 48);
			this.txtRemark.MaxLength = 255;
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.Size = new System.Drawing.Size(324, 20);
			this.txtRemark.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnInsert);
			this.panel1.Controls.Add(this.btnModify);
			this.panel1.Controls.Add(this.btnDelete);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(440, 48);
			this.panel1.TabIndex = 3;
			// 
			// btnInsert
			// 
			this.btnInsert.DefaultScheme = true;
			this.btnInsert.Location = new System.Drawing.Point(16, 12);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(72, 24);
			this.btnInsert.TabIndex = 0;
			this.btnInsert.Text = "Új beszúrás";
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// btnModify
			// 
			this.btnModify.DefaultScheme = true;
			this.btnModify.Location = new System.Drawing.Point(96, 12);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size(72, 24);
			this.btnModify.TabIndex = 1;
			this.btnModify.Text = "Módosítás";
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.DefaultScheme = true;
			this.btnDelete.Location = new System.Drawing.Point(176, 12);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(72, 24);
			this.btnDelete.TabIndex = 2;
			this.btnDelete.Text = "Törlés";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(352, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Bezár";
			// 
			// frmStockSelect
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(440, 360);
			this.Controls.Add(this.table);
			this.Controls.Add(this.infoBar);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmStockSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Raktárak";
			this.Load += new System.EventHandler(this.frmStockSelect_Load);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region * frmStockSelect_Load *
		private void frmStockSelect_Load(object sender, System.EventArgs e)
		{
			try
			{
				// The list loads with no stock preselected, and the first row is selected below.
				FillDatagrid(Guid.Empty);
				// Column 1 is used because column 0 holds the hidden ID.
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
		/// Újratölti az aktív raktárak listáját, majd kiválasztja az ID-hez tartozó sort.
		/// </summary>
		private void FillDatagrid(Guid ID)
		{
			// EndUpdate sits in finally so the table resumes drawing even when loading the data
			// throws.
			table.BeginUpdate();
			try
			{
				TextColumn uIDColumn		= new TextColumn("ID");
				uIDColumn.Editable			= false;
				uIDColumn.Visible			= false;
				TextColumn cNameColumn		= new TextColumn("Név");
				cNameColumn.Editable		= false;
				cNameColumn.Width			= 160;
				TextColumn cRemarkColumn	= new TextColumn("Megjegyzés");
				cRemarkColumn.Editable		= false;
				cRemarkColumn.Width			= 240;
				// The column order fixes the cell indices: 0 is the hidden ID, 1 the name and 2
				// the remark. GetTableData and the ID lookup below depend on this order.
				table.ColumnModel			= new ColumnModel(new Column[] {uIDColumn, cNameColumn, cRemarkColumn});

				TableModel tm = new TableModel();
				DataSet ds = new Stock().SelectAll();
				// If the query returns no table, the new model stays empty and the table shows its
				// NoItemsText.
				if (ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
						tm.Rows.Add(new Row(new Cell[] { new Cell(dr["uID"].ToString()), new Cell(dr["cName"].ToString()), new Cell(dr["cRemark"].ToString()) }));
				}

				table.TableModel				= tm;
				table.HeaderRenderer			= new GradientHeaderRenderer();
				// A new model is built on every reload, so the extra 3 pixels are added once and
				// do not build up.
				table.TableModel.RowHeight		+= 3;
				table.FullRowSelect				= true;
			}
			finally
			{
				table.EndUpdate();
			}

			// The row is found by comparing cell 0's text with ID.ToString(). If no row matches,
			// nothing is selected.
			for (int i = 0; i < table.TableModel.Rows.Count; i++)
				if (table.TableModel.Rows[i].Cells[0].Text == ID.ToString()) table.TableModel.Selections.SelectCell(i, 1);
		}
		#endregion

		#region * table_SelectionChanged *
		/// <summary>
		/// A kiválasztott raktár adatai a szerkesztő mezőkbe kerülnek.
		/// </summary>
		private void table_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			try
			{
				// When the selection is cleared, the fields keep the values they last held.
				if (table.SelectedIndicies.Length > 0)
				{
					txtName.Text	= Helpers.GetTableData(table, 1);
					txtRemark.Text	= Helpers.GetTableData(table, 2);
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion

		#region * Commands *
		/// <summary>
		/// A mezőkben álló adatokkal új raktárt vesz fel.
		/// </summary>
		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!Helpers.CheckData(this)) return;

				// The ID is created here so the reload can select the newly inserted row.
				Guid ID = Guid.NewGuid();
				new Stock().Insert(ID, txtName.Text, txtRemark.Text);
				FillDatagrid(ID);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Kivétel keletkezett az adatok mentése közben!", ex);
			}
		}

		/// <summary>
		/// A kiválasztott raktárt a mezőkben álló adatokra módosítja.
		/// </summary>
		private void btnModify_Click(object sender, System.EventArgs e)
		{
			try
			{
				Guid ID = Helpers.GetSelectedID(table);
				// Nothing is saved if no row is selected or if the fields fail validation.
				if (ID == Guid.Empty || !Helpers.CheckData(this)) return;

				new Stock().Update(ID, txtName.Text, txtRemark.Text);
				FillDatagrid(ID);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Kivétel keletkezett az adatok mentése közben!", ex);
			}
		}

		private void btnDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				Guid ID = Helpers.GetSelectedID(table);
				if (ID == Guid.Empty) return;
				if (MessageBox.Show("Biztos, hogy törölni akarja a raktárt ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;

				new Stock().Delete(ID);
				FillDatagrid(Guid.Empty);
				table.TableModel.Selections.SelectCell(0, 1);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion
	}
}
