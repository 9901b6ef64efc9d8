/*
 * Starts a stock count by letting the user pick a product group and a product type, and lists the
 * matching products in a read-only XPTable. Changing the group reloads the type list for that
 * group. Both combo boxes refill the table through FillDatagrid, which rebuilds columns and rows
 * from scratch each time. Products come from Helpers.webSrv when Helpers.IsSlave() is true, and
 * otherwise from the local Product object. Every error handler sets DialogResult to None, so a
 * failure leaves the wizard open.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using XPTable.Models;

namespace CashFlow
{
	/// <summary>
	/// Starts a new stock count: the products of the chosen group and type are listed, and
	/// "Tovább" hands them to frmInventoryEdit through CheckedItems (product ID -> empty count).
	/// Closes with OK only when the count was saved there; CurrentID is then the editor's ID.
	/// </summary>
	public class frmInventoryWizard : System.Windows.Forms.Form
	{
		/// <summary>
		/// Stays Guid.Empty unless frmInventoryEdit returned OK.
		/// </summary>
		private System.Guid m_CurrentID = System.Guid.Empty;

		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private CashFlow.Windows.Controls.TextComboBox cmbProductGroup;
		private CashFlow.Windows.Controls.TextComboBox cmbProductType;
		private XPTable.Models.Table table;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnNext;
		private PinkieControls.ButtonXP btnCancel;
		private System.ComponentModel.Container components = null;

		public System.Guid CurrentID
		{
			get { return m_CurrentID; }
		}

		public frmInventoryWizard()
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
			this.infoBarLite1 = new CashFlow.Windows.Controls.InfoBarLite();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cmbProductGroup = new CashFlow.Windows.Controls.TextComboBox();
			this.cmbProductType = new CashFlow.Windows.Controls.TextComboBox();
			this.table = new XPTable.Models.Table();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnNext = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
			this.panel2.SuspendLayout();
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
			this.infoBarLite1.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.MiddleLeft;
			this.infoBarLite1.Location = new System.Drawing.Point(0, 0);
			this.infoBarLite1.Name = "infoBarLite1";
			this.infoBarLite1.Size = new System.Drawing.Size(594, 48);
			this.infoBarLite1.TabIndex = 0;
			this.infoBarLite1.Text1 = "Új leltár indítása";
			this.infoBarLite1.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite1.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text2 = "Válassza ki a leltározandó termékek csoportját és fajtáját, majd nyomja meg a Tovább gombot";
			this.infoBarLite1.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.infoBarLite1.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text2OffsetX = 20;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.cmbProductGroup);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.cmbProductType);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 48);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(594, 72);
			this.panel2.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Termékcsoport :";
			// 
			// cmbProductGroup
			// 
			this.cmbProductGroup.AllowNull = true;
			this.cmbProductGroup.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbProductGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProductGroup.Location = new System.Drawing.Point(112, 10);
			this.cmbProductGroup.Name = "cmbProductGroup";
			this.cmbProductGroup.Size = new System.Drawing.Size(336, 21);
			this.cmbProductGroup.TabIndex = 1;
			this.cmbProductGroup.SelectedIndexChanged += new System.EventHandler(this.cmbProductGroup_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 42);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Termékfajta :";
			// 
			// cmbProductType
			// 
			this.cmbProductType.AllowNull = true;
			this.cmbProductType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbProductType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProductType.Location = new System.Drawing.Point(112, 40);
			this.cmbProductType.Name = "cmbProductType";
			this.cmbProductType.Size = new System.Drawing.Size(336, 21);
			this.cmbProductType.TabIndex = 3;
			this.cmbProductType.SelectedIndexChanged += new System.EventHandler(this.cmbProductType_SelectedIndexChanged);
			// 
			// table
			// 
			this.table.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
			this.table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
			this.table.Location = new System.Drawing.Point(0, 120);
			this.table.Name = "table";
			this.table.NoItemsText = "Nincs leltározandó termék";
			this.table.Size = new System.Drawing.Size(594, 250);
			this.table.TabIndex = 2;
			// 
			// groupBox1
			// 
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 370);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(594, 4);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnNext);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 374);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(594, 48);
			this.panel1.TabIndex = 4;
			// 
			// btnNext
			// 
			this.btnNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnNext.DefaultScheme = true;
			this.btnNext.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnNext.Hint = "";
			this.btnNext.Location = new System.Drawing.Point(410, 12);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(80, 24);
			this.btnNext.TabIndex = 0;
			this.btnNext.Text = "Tovább >";
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(500, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Mégse";
			// 
			// frmInventoryWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(594, 422);
			this.Controls.Add(this.table);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.infoBarLite1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmInventoryWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Leltár varázsló";
			this.Load += new System.EventHandler(this.frmInventoryWizard_Load);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Events
		private void frmInventoryWizard_Load(object sender, System.EventArgs e)
		{
			try
			{
				CashFlow.BusinessLogic.ProductGroup myPG = new CashFlow.BusinessLogic.ProductGroup();
				DataSet ds = myPG.SelectAll();
				cmbProductGroup.LoadListItem(ds.Tables[0],"uID","cName",false);
				// Called directly so the table has its columns and an initial list before any
				// selection is made.
				FillDatagrid();
			}
			catch (Exception ex)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		private void cmbProductGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				CashFlow.BusinessLogic.ProductType myProductType = new CashFlow.BusinessLogic.ProductType();
				System.Guid pID = System.Guid.Empty;
				// A null or empty selection leaves pID as Guid.Empty, which is then passed to
				// SelectAll.
				if (cmbProductGroup.SelectedValue != null && cmbProductGroup.SelectedValue.ToString().Length > 0)
					pID = new System.Guid(cmbProductGroup.SelectedValue.ToString());
				DataSet ds = myProductType.SelectAll(pID);
				// If no table comes back, the previous type list stays in the combo box.
				if (ds.Tables.Count > 0)
					cmbProductType.LoadListItem(ds.Tables[0],"uID","cName",false);
				FillDatagrid();
			}
			catch (Exception ex)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		private void cmbProductType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				FillDatagrid();
			}
			catch (Exception ex)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}

		/// <summary>
		/// Every listed product goes into the count with an empty (not yet counted) quantity.
		/// </summary>
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			try
			{
				// TableModel is null if no fill has succeeded yet, for example after a failed
				// load.
				if (table.TableModel == null || table.TableModel.Rows.Count == 0)
				{
					MessageBox.Show("A kiválasztásban nincs leltározandó termék!","Figyelmeztetés",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				frmInventoryEdit frm = new frmInventoryEdit();
				foreach (XPTable.Models.Row r in table.TableModel.Rows)
					frm.CheckedItems[r.Cells[0].Text] = "";
				// If the editor is cancelled, the wizard stays open so the filter can be changed
				// and retried.
				if (frm.ShowDialog() == DialogResult.OK)
				{
					// Copied before closing because the caller reads CurrentID once this form
					// returns OK.
					m_CurrentID = frm.CurrentID;
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
			catch (Exception ex)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.",ex);
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Lists the products of the chosen group and type, the same query frmInventoryEdit
		/// fills its grid with; cell 0 is the product ID.
		/// </summary>
		private void FillDatagrid()
		{
			table.BeginUpdate();
			// Cell 0 of every row falls under this hidden column and holds the product uID that
			// btnNext_Click reads.
			XPTable.Models.TextColumn col_ID = new XPTable.Models.TextColumn("ID");
			col_ID.Editable = false;
			col_ID.Visible = false;
			XPTable.Models.TextColumn col_Code = new XPTable.Models.TextColumn("Azonosító");
			col_Code.Editable = false;
			col_Code.Width = 100;
			XPTable.Models.TextColumn col_Product = new XPTable.Models.TextColumn("Cikk megnevezése");
			col_Product.Editable = false;
			col_Product.Width = 300;
			XPTable.Models.TextColumn col_Place = new XPTable.Models.TextColumn("Helye");
			col_Place.Editable = false;
			col_Place.Width = 80;
			XPTable.Models.TextColumn col_InStock = new XPTable.Models.TextColumn("Készlet");
			col_InStock.Editable = false;
			col_InStock.Width = 70;
			col_InStock.Alignment = XPTable.Models.ColumnAlignment.Right;
			table.ColumnModel = new XPTable.Models.ColumnModel(new XPTable.Models.Column[] { col_ID, col_Code, col_Product, col_Place, col_InStock });

			// An unselected combo box passes an empty string in place of an ID.
			string groupID = string.Empty;
			string typeID = string.Empty;
			if (cmbProductGroup.SelectedValue != null)
				groupID = cmbProductGroup.SelectedValue.ToString();
			if (cmbProductType.SelectedValue != null)
				typeID = cmbProductType.SelectedValue.ToString();

			DataSet ds;
			// Both sources get the same arguments: an empty first argument, the group, the type
			// and "NAME".
			if (CashFlow.BusinessLogic.Helpers.IsSlave())
				ds = Helpers.webSrv.SelectAllForInventory("", groupID, typeID, "NAME");
			else
				ds = new CashFlow.BusinessLogic.Product().SelectAllForInventory("", groupID, typeID, "NAME");

			XPTable.Models.TableModel tm = new XPTable.Models.TableModel();
			// If no table is returned the model stays empty, so the table shows its NoItemsText
			// and btnNext_Click refuses to continue.
			if (ds.Tables.Count > 0)
			{
				foreach (DataRow dr in ds.Tables[0].Rows)
					tm.Rows.Add(new Row(new Cell[] {
						new Cell(dr["uID"].ToString()),
						new Cell(dr["cProductCode"].ToString()),
						new Cell(dr["cName"].ToString()),
						new Cell(dr["cPlace"].ToString()),
						new Cell(dr["nTotalNumber"].ToString())}));
			}
			table.TableModel = tm;
			table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
			// tm is a new model on each fill, so the extra 3 pixels do not build up across
			// refills.
			table.TableModel.RowHeight += 3;
			table.FullRowSelect = true;
			table.EndUpdate();
		}
		#endregion
	}
}
