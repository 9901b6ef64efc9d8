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
	/// Az előre rögzített megjegyzések (Remark tábla) listája és karbantartása. Választó módban a
	/// kiválasztott szöveget OK-val adja vissza (SelectedRemark).
	/// </summary>
	public class frmRemarkSelect : System.Windows.Forms.Form
	{
		#region Változók deklarálása
		private CashFlow.Windows.Controls.InfoBarLite infoBar;
		private XPTable.Models.Table table;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private CashFlow.Windows.Controls.McTextBox txtRemark;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnSelect;
		private PinkieControls.ButtonXP btnInsert;
		private PinkieControls.ButtonXP btnModify;
		private PinkieControls.ButtonXP btnDelete;
		private PinkieControls.ButtonXP btnCancel;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Read by Load and by double click, so it must be set before the form is shown. Load only
		/// shows the select button once, so setting it later enables double-click selection with
		/// the button still hidden.
		/// </summary>
		private bool m_IsSelectedMode = false;
		/// <summary>
		/// Stays empty unless btnSelect_Click found a selected row with a non-empty ID.
		/// </summary>
		private string m_SelectedRemark = string.Empty;
		#endregion

		#region Public Properties
		/// <summary>
		/// A Load olvassa: igaz esetén a Kiválasztás gomb és a dupla kattintás OK-val zár.
		/// </summary>
		public bool IsSelectedMode
		{
			set { m_IsSelectedMode = value; }
		}

		/// <summary>
		/// A kiválasztott megjegyzés szövege; csak OK után érvényes.
		/// </summary>
		public string SelectedRemark
		{
			get { return m_SelectedRemark; }
		}
		#endregion

		public frmRemarkSelect()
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
			this.txtRemark = new CashFlow.Windows.Controls.McTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSelect = new PinkieControls.ButtonXP();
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
			this.infoBar.Size = new System.Drawing.Size(480, 48);
			this.infoBar.TabIndex = 0;
			this.infoBar.TabStop = false;
			this.infoBar.Text1 = "Megjegyzések";
			this.infoBar.Text2 = "Megjegyzések karbantartása";
			// 
			// table
			// 
			this.table.BackColor = System.Drawing.Color.FromArgb(237, 242, 249);
			this.table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table.ForeColor = System.Drawing.Color.FromArgb(14, 66, 121);
			this.table.Name = "table";
			this.table.NoItemsText = "Üres lista";
			this.table.TabIndex = 1;
			this.table.DoubleClick += new System.EventHandler(this.table_DoubleClick);
			this.table.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.table_SelectionChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtRemark);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(480, 56);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.Text = "Megjegyzés :";
			// 
			// txtRemark
			// 
			this.txtRemark.AllowNull = false;
			this.txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRemark.Location = new System.Drawing.Point(96, 22);
			this.txtRemark.MaxLength = 250;
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtRemark.Size = new System.Drawing.Size(364, 20);
			this.txtRemark.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnSelect);
			this.panel1.Controls.Add(this.btnInsert);
			this.panel1.Controls.Add(this.btnModify);
			this.panel1.Controls.Add(this.btnDelete);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(480, 48);
			this.panel1.TabIndex = 3;
			// 
			// btnSelect
			// 
			this.btnSelect.DefaultScheme = true;
			this.btnSelect.Location = new System.Drawing.Point(256, 12);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(72, 24);
			this.btnSelect.TabIndex = 0;
			this.btnSelect.Text = "Kiválasztás";
			this.btnSelect.Visible = false;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnInsert
			// 
			this.btnInsert.DefaultScheme = true;
			this.btnInsert.Location = new System.Drawing.Point(16, 12);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(72, 24);
			this.btnInsert.TabIndex = 1;
			this.btnInsert.Text = "Új beszúrás";
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// btnModify
			// 
			this.btnModify.DefaultScheme = true;
			this.btnModify.Location = new System.Drawing.Point(96, 12);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size(72, 24);
			this.btnModify.TabIndex = 2;
			this.btnModify.Text = "Módosítás";
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.DefaultScheme = true;
			this.btnDelete.Location = new System.Drawing.Point(176, 12);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(72, 24);
			this.btnDelete.TabIndex = 3;
			this.btnDelete.Text = "Törlés";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(392, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Bezár";
			// 
			// frmRemarkSelect
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(480, 360);
			this.Controls.Add(this.table);
			this.Controls.Add(this.infoBar);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRemarkSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Megjegyzések";
			this.Load += new System.EventHandler(this.frmRemarkSelect_Load);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region * frmRemarkSelect_Load *
		private void frmRemarkSelect_Load(object sender, System.EventArgs e)
		{
			try
			{
				if(m_IsSelectedMode)
				{
					this.Text			= "Megjegyzés választás";
					infoBar.Text1		= "Megjegyzés választás";
					infoBar.Text2		= "Válasszon a listából a megjegyzések közül";
					btnSelect.Visible	= true;
				}

				// Guid.Empty matches no row, so FillDatagrid selects nothing here and the next
				// line picks the first row.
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
		/// Újratölti a listát az adatbázisból, majd kiválasztja az ID-hez tartozó sort.
		/// </summary>
		private void FillDatagrid(Guid ID)
		{
			// EndUpdate is in a finally block so the table resumes painting even if the query
			// throws. The reselect loop runs after it.
			table.BeginUpdate();
			try
			{
				TextColumn uIDColumn		= new TextColumn("ID");
				uIDColumn.Editable			= false;
				uIDColumn.Visible			= false;
				TextColumn cRemarkColumn	= new TextColumn("Megjegyzés");
				cRemarkColumn.Editable		= false;
				cRemarkColumn.Width			= 440;
				// The ID match below compares cell 0 with the Guid text, so the uID column must
				// stay first.
				table.ColumnModel			= new ColumnModel(new Column[] {uIDColumn, cRemarkColumn});

				TableModel tm = new TableModel();
				DataSet ds = SqlHelpers.RunSqlReturnDataSet("SELECT uID, cRemark FROM Remark ORDER BY cRemark");
				// An empty result leaves an empty model, which shows NoItemsText.
				if (ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
						tm.Rows.Add(new Row(new Cell[] { new Cell(dr["uID"].ToString()), new Cell(dr["cRemark"].ToString()) }));
				}

				table.TableModel				= tm;
				table.HeaderRenderer			= new GradientHeaderRenderer();
				// The model is new on every reload, so the extra 3 pixels never add up.
				table.TableModel.RowHeight		+= 3;
				table.FullRowSelect				= true;
			}
			finally
			{
				table.EndUpdate();
			}

			// Matching is by text. The stored uID must read exactly as Guid.ToString() for the row
			// to be reselected. With no match, nothing is selected.
			for (int i = 0; i < table.TableModel.Rows.Count; i++)
				if (table.TableModel.Rows[i].Cells[0].Text == ID.ToString()) table.TableModel.Selections.SelectCell(i, 1);
		}
		#endregion

		#region * table events *
		/// <summary>
		/// A kiválasztott sor szövege a szerkesztő mezőbe kerül.
		/// </summary>
		private void table_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			try
			{
				// With no selected row the text box keeps its last text, which Insert can reuse.
				if (table.SelectedIndicies.Length > 0) txtRemark.Text = Helpers.GetTableData(table, 1);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void table_DoubleClick(object sender, System.EventArgs e)
		{
			// In maintenance mode a double click does nothing. btnSelect_Click does not read its
			// arguments.
			if (m_IsSelectedMode) btnSelect_Click(null, null);
		}
		#endregion

		#region * Commands *
		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Without a selected row the dialog stays open and no result is set.
				if (Helpers.GetSelectedID(table) != Guid.Empty)
				{
					m_SelectedRemark	= Helpers.GetTableData(table, 1);
					// Setting DialogResult closes the modal form.
					this.DialogResult	= DialogResult.OK;
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// A mezőben álló szöveg új megjegyzésként kerül a listába.
		/// </summary>
		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Nothing is written unless Helpers.CheckData(this) passes.
				if (!Helpers.CheckData(this)) return;

				// The key is made here so the new row can be reselected after the reload.
				Guid ID = Guid.NewGuid();
				SqlHelpers.RunSql("INSERT INTO Remark (uID, cRemark) VALUES (?, ?)", ID.ToString(), txtRemark.Text);
				FillDatagrid(ID);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Kivétel keletkezett az adatok mentése közben!", ex);
			}
		}

		/// <summary>
		/// A kiválasztott megjegyzés szövegét a mezőben állóra cseréli.
		/// </summary>
		private void btnModify_Click(object sender, System.EventArgs e)
		{
			try
			{
				Guid ID = Helpers.GetSelectedID(table);
				// The ID is checked first, so no validation runs when no row is selected.
				if (ID == Guid.Empty || !Helpers.CheckData(this)) return;

				SqlHelpers.RunSql("UPDATE Remark SET cRemark = ? WHERE uID = ?", txtRemark.Text, ID.ToString());
				// Reloading with the same ID keeps the edited row selected. Its position can move,
				// since the list is ordered by cRemark.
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
				if (MessageBox.Show("Biztos, hogy törölni akarja a megjegyzést ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;

				SqlHelpers.RunSql("DELETE FROM Remark WHERE uID = ?", ID.ToString());
				// After a delete the first row is selected, as on load.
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
