/*
 * Lists advances in a grid filtered by the date pickers and, outside select mode, by the state
 * combo; every filter change refills the grid. Select mode hides the state filter and the record
 * buttons and queries CashPoint.GetAdvance with the IsAdvanceRet value. Otherwise
 * CashPoint.GetAdvanceList is used, and new advances or returns are entered through
 * frmAdvanceEdit, their voucher printed by frmCashPoint.PrintVoucher and the grid reloaded. The
 * chosen row's uID comes back through SelectedID with DialogResult OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using XPTable.Models;
using CashFlow.BusinessLogic;

namespace CashFlow
{
	/// <summary>
	/// Előlegek: the list of advances. In select mode (IsSelect) it lists the advances whose
	/// returned flag equals IsAdvanceRet and returns the chosen one's ID in SelectedID with OK;
	/// otherwise it lists all advances, open or settled, and new advances and advance returns
	/// can be recorded from it.
	/// </summary>
	public class frmAdvance : System.Windows.Forms.Form
	{
		/// <summary>
		/// Read in Load, FillDatagrid and the double-click handler, so it has to be set before the
		/// form loads.
		/// </summary>
		private bool m_IsSelect = false;
		private bool m_IsAdvanceRet = false;
		/// <summary>
		/// Overwritten by every Select click, even with Guid.Empty; it is meaningful only after OK.
		/// </summary>
		private Guid m_SelectedID = Guid.Empty;

		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		/// <summary>
		/// dtpFrom starts unchecked; its Checked state is passed to the queries along with its
		/// value, while dtpTo's value is always passed.
		/// </summary>
		private System.Windows.Forms.DateTimePicker dtpFrom;
		private System.Windows.Forms.DateTimePicker dtpTo;
		/// <summary>
		/// Index 0 means all, 1 awaiting return, 2 returned, matching the items added in
		/// InitializeComponent; FillDatagrid turns the index into two flags.
		/// </summary>
		private System.Windows.Forms.ComboBox cmbFilter;
		private XPTable.Models.Table table;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnSelect;
		private PinkieControls.ButtonXP btnAdvance;
		private PinkieControls.ButtonXP btnAdvanceReturn;
		private PinkieControls.ButtonXP btnCancel;
		private System.ComponentModel.Container components = null;

		public frmAdvance()
		{
			InitializeComponent();
		}

		#region Properties
		public bool IsSelect
		{
			set { m_IsSelect = value; }
		}

		/// <summary>
		/// Select mode lists the advances with this bIsAdvanceRet value (false: not yet returned).
		/// </summary>
		public bool IsAdvanceRet
		{
			set { m_IsAdvanceRet = value; }
		}

		public Guid SelectedID
		{
			get { return m_SelectedID; }
		}
		#endregion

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
			this.label3 = new System.Windows.Forms.Label();
			this.dtpFrom = new System.Windows.Forms.DateTimePicker();
			this.dtpTo = new System.Windows.Forms.DateTimePicker();
			this.cmbFilter = new System.Windows.Forms.ComboBox();
			this.table = new XPTable.Models.Table();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSelect = new PinkieControls.ButtonXP();
			this.btnAdvance = new PinkieControls.ButtonXP();
			this.btnAdvanceReturn = new PinkieControls.ButtonXP();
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
			this.infoBarLite1.Size = new System.Drawing.Size(792, 48);
			this.infoBarLite1.TabIndex = 0;
			this.infoBarLite1.Text1 = "Előlegek";
			this.infoBarLite1.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite1.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text2 = "A kiadott előlegek és visszavételük";
			this.infoBarLite1.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.infoBarLite1.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text2OffsetX = 20;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.dtpFrom);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.dtpTo);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.cmbFilter);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 48);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(792, 40);
			this.panel2.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(40, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Tól :";
			// 
			// dtpFrom
			// 
			this.dtpFrom.Checked = false;
			this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpFrom.Location = new System.Drawing.Point(48, 9);
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.ShowCheckBox = true;
			this.dtpFrom.Size = new System.Drawing.Size(130, 20);
			this.dtpFrom.TabIndex = 1;
			this.dtpFrom.ValueChanged += new System.EventHandler(this.filter_Changed);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(196, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Ig :";
			// 
			// dtpTo
			// 
			this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpTo.Location = new System.Drawing.Point(228, 9);
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.Size = new System.Drawing.Size(110, 20);
			this.dtpTo.TabIndex = 3;
			this.dtpTo.ValueChanged += new System.EventHandler(this.filter_Changed);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(360, 12);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Állapot :";
			// 
			// cmbFilter
			// 
			this.cmbFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFilter.Items.AddRange(new object[] { "Összes", "Visszavételre vár", "Visszavett" });
			this.cmbFilter.Location = new System.Drawing.Point(420, 9);
			this.cmbFilter.Name = "cmbFilter";
			this.cmbFilter.Size = new System.Drawing.Size(150, 21);
			this.cmbFilter.TabIndex = 5;
			this.cmbFilter.SelectedIndexChanged += new System.EventHandler(this.filter_Changed);
			// 
			// table
			// 
			this.table.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
			this.table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
			this.table.Location = new System.Drawing.Point(0, 88);
			this.table.Name = "table";
			this.table.NoItemsText = "Üres lista";
			this.table.Size = new System.Drawing.Size(792, 290);
			this.table.TabIndex = 2;
			this.table.DoubleClick += new System.EventHandler(this.table_DoubleClick);
			// 
			// groupBox1
			// 
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 378);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(792, 4);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnSelect);
			this.panel1.Controls.Add(this.btnAdvance);
			this.panel1.Controls.Add(this.btnAdvanceReturn);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 382);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(792, 48);
			this.panel1.TabIndex = 4;
			// 
			// btnSelect
			// 
			this.btnSelect.DefaultScheme = true;
			this.btnSelect.Hint = "";
			this.btnSelect.Location = new System.Drawing.Point(8, 12);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(90, 24);
			this.btnSelect.TabIndex = 0;
			this.btnSelect.Text = "Kiválasztás";
			this.btnSelect.Visible = false;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnAdvance
			// 
			this.btnAdvance.DefaultScheme = true;
			this.btnAdvance.Hint = "";
			this.btnAdvance.Location = new System.Drawing.Point(8, 12);
			this.btnAdvance.Name = "btnAdvance";
			this.btnAdvance.Size = new System.Drawing.Size(100, 24);
			this.btnAdvance.TabIndex = 1;
			this.btnAdvance.Text = "Új előleg";
			this.btnAdvance.Click += new System.EventHandler(this.btnAdvance_Click);
			// 
			// btnAdvanceReturn
			// 
			this.btnAdvanceReturn.DefaultScheme = true;
			this.btnAdvanceReturn.Hint = "";
			this.btnAdvanceReturn.Location = new System.Drawing.Point(112, 12);
			this.btnAdvanceReturn.Name = "btnAdvanceReturn";
			this.btnAdvanceReturn.Size = new System.Drawing.Size(110, 24);
			this.btnAdvanceReturn.TabIndex = 2;
			this.btnAdvanceReturn.Text = "Előleg visszavét";
			this.btnAdvanceReturn.Click += new System.EventHandler(this.btnAdvanceReturn_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(704, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Bezár";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmAdvance
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(792, 430);
			this.Controls.Add(this.table);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.infoBarLite1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.Name = "frmAdvance";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Előlegek";
			this.Load += new System.EventHandler(this.frmAdvance_Load);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Events
		private void frmAdvance_Load(object sender, System.EventArgs e)
		{
			try
			{
				if (m_IsSelect)
				{
					infoBarLite1.Text2 = "Válassza ki az előleget a listából";
					label3.Visible = false;
					cmbFilter.Visible = false;
					// btnSelect sits at the same position as btnAdvance, so the two are never
					// shown together; outside select mode btnSelect stays hidden from the designer
					// setting.
					btnAdvance.Visible = false;
					btnAdvanceReturn.Visible = false;
					btnSelect.Visible = true;
				}
				else
					cmbFilter.SelectedIndex = 0;
				// Outside select mode, setting SelectedIndex to 0 has already raised
				// SelectedIndexChanged and filled the grid through filter_Changed, and this call
				// loads it again; in select mode this is the only load.
				FillDatagrid();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Shared by both date pickers and the state combo.
		/// </summary>
		private void filter_Changed(object sender, System.EventArgs e)
		{
			try
			{
				FillDatagrid();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void table_DoubleClick(object sender, System.EventArgs e)
		{
			if (m_IsSelect)
				btnSelect_Click(sender, e);
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Assigned before the check, so an empty selection replaces an earlier ID with
				// Guid.Empty without closing.
				m_SelectedID = Helpers.GetSelectedID(table);
				if (m_SelectedID != Guid.Empty)
				{
					this.DialogResult = DialogResult.OK;
					this.Close();
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void btnAdvance_Click(object sender, System.EventArgs e)
		{
			NewAdvance(false);
		}

		private void btnAdvanceReturn_Click(object sender, System.EventArgs e)
		{
			NewAdvance(true);
		}

		/// <summary>
		/// btnCancel is also the CancelButton and carries DialogResult Cancel.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Records an advance (cash out) or an advance return (cash in) on today's cash point and
		/// shows its voucher.
		/// </summary>
		private void NewAdvance(bool isReturn)
		{
			try
			{
				frmAdvanceEdit frm = new frmAdvanceEdit();
				// All three editor flags derive from one bool: isReturn false gives IsAdvance true
				// with IsAdvanceReturn and IsInCash false, and true gives the opposite.
				frm.IsAdvance = !isReturn;
				frm.IsAdvanceReturn = isReturn;
				frm.IsInCash = isReturn;
				frm.CashPointDate = DateTime.Today;
				// The voucher is printed only on OK, from the cash point ID the editor reports,
				// with isReturn and today's date; the grid is refilled even after Cancel.
				if (frm.ShowDialog() == DialogResult.OK)
					frmCashPoint.PrintVoucher(frm.CashPointID, isReturn, DateTime.Today, false);
				FillDatagrid();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Cell 0 holds the advance's uID.
		/// </summary>
		private void FillDatagrid()
		{
			// Columns are rebuilt and the model replaced on each call, so the row height gets its
			// +3 on a fresh model every time.
			table.BeginUpdate();
			TextColumn colID = new TextColumn("ID");
			colID.Visible = false;
			TextColumn colNumber = new TextColumn("Bizonylatszám");
			colNumber.Width = 110;
			TextColumn colDate = new TextColumn("Dátum");
			colDate.Width = 75;
			TextColumn colPartner = new TextColumn("Partner");
			colPartner.Width = 150;
			TextColumn colAtvevo = new TextColumn("Átvevő");
			colAtvevo.Width = 130;
			TextColumn colBrutto = new TextColumn("Összeg");
			colBrutto.Width = 80;
			colBrutto.Alignment = ColumnAlignment.Right;
			TextColumn colRet = new TextColumn("Visszavét");
			colRet.Width = 110;
			TextColumn colRemark = new TextColumn("Megjegyzés");
			colRemark.Width = 130;
			table.ColumnModel = new ColumnModel(new Column[] { colID, colNumber, colDate, colPartner, colAtvevo, colBrutto, colRet, colRemark });

			DataSet ds;
			// Select mode ignores cmbFilter, whose index stays -1 there. Outside it, the index
			// becomes two flags: 0 gives (false, false), 1 gives (true, false) and 2 gives (true,
			// true).
			if (m_IsSelect)
				ds = CashPoint.GetAdvance(dtpFrom.Value, dtpFrom.Checked, dtpTo.Value, Guid.Empty, m_IsAdvanceRet);
			else
				ds = CashPoint.GetAdvanceList(dtpFrom.Value, dtpFrom.Checked, dtpTo.Value, Guid.Empty, Guid.Empty,
					cmbFilter.SelectedIndex > 0, cmbFilter.SelectedIndex == 2);

			TableModel tm = new TableModel();
			if (ds.Tables.Count > 0)
			{
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					string sDate = dr["dDate"].ToString();
					// Date text longer than 10 characters keeps only its first 10, which drops the
					// time part when the date itself is written in 10 characters; shorter text is
					// used as is.
					if (sDate.Length > 10)
						sDate = sDate.Substring(0, 10);
					// Cell order must follow the column model above: hidden uID, number, date,
					// partner, receiver, amount, return number, remark.
					tm.Rows.Add(new Row(new Cell[] {
						new Cell(dr["uID"].ToString()),
						new Cell(dr["cCashPointNumber"].ToString()),
						new Cell(sDate),
						new Cell(dr["cPartnerName"].ToString()),
						new Cell(dr["cBizAtvevo"].ToString()),
						new Cell(Helpers.FormatDoubleStr(Helpers.ConvertToDouble(dr["nBrutto"].ToString()), 0)),
						new Cell(dr["cAdvanceRetNumber"].ToString()),
						new Cell(dr["cRemark"].ToString())}));
				}
			}
			table.TableModel = tm;
			table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
			table.TableModel.RowHeight += 3;
			table.FullRowSelect = true;
			table.EndUpdate();
		}
		#endregion
	}
}
