/*
 * Lists closed cash-point days with their income and expense totals for the range set by the two
 * date pickers, and opens the closed journal report of a chosen day. Loading the form and every
 * change to either picker rebuild the whole grid through FillDatagrid. FillDatagrid passes the
 * from date, the from picker's check state and the to date to CashPoint.GetClosedCashPoints. Each
 * row keeps the day's DateTime in its first cell's Data. btnNaplo_Click reads that value to set up
 * frmReportViewerCashPoint, and is wired to both the button and a double-click on the table.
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
	/// Lezárt pénztárak: the closed cash-point days with their in and out totals; the
	/// period report (cash journal) of the chosen day is opened from here.
	/// </summary>
	public class frmCashPointClosed : System.Windows.Forms.Form
	{
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker dtpFrom;
		private System.Windows.Forms.DateTimePicker dtpTo;
		private XPTable.Models.Table table;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnNaplo;
		private PinkieControls.ButtonXP btnCancel;
		private System.ComponentModel.Container components = null;

		public frmCashPointClosed()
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
			this.dtpFrom = new System.Windows.Forms.DateTimePicker();
			this.dtpTo = new System.Windows.Forms.DateTimePicker();
			this.table = new XPTable.Models.Table();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnNaplo = new PinkieControls.ButtonXP();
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
			this.infoBarLite1.Size = new System.Drawing.Size(434, 48);
			this.infoBarLite1.TabIndex = 0;
			this.infoBarLite1.Text1 = "Lezárt pénztárak";
			this.infoBarLite1.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite1.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text2 = "A kiválasztott nap pénztárjelentését megtekintheti, nyomtathatja";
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
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 48);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(434, 40);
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
			this.dtpFrom.ValueChanged += new System.EventHandler(this.dtp_ValueChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(200, 12);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Ig :";
			// 
			// dtpTo
			// 
			this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpTo.Location = new System.Drawing.Point(240, 9);
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.Size = new System.Drawing.Size(110, 20);
			this.dtpTo.TabIndex = 3;
			this.dtpTo.ValueChanged += new System.EventHandler(this.dtp_ValueChanged);
			// 
			// table
			// 
			this.table.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
			this.table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
			this.table.Location = new System.Drawing.Point(0, 88);
			this.table.Name = "table";
			this.table.NoItemsText = "Üres lista";
			this.table.Size = new System.Drawing.Size(434, 250);
			this.table.TabIndex = 2;
			this.table.DoubleClick += new System.EventHandler(this.btnNaplo_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 338);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(434, 4);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnNaplo);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 342);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(434, 48);
			this.panel1.TabIndex = 4;
			// 
			// btnNaplo
			// 
			this.btnNaplo.DefaultScheme = true;
			this.btnNaplo.Hint = "";
			this.btnNaplo.Location = new System.Drawing.Point(8, 12);
			this.btnNaplo.Name = "btnNaplo";
			this.btnNaplo.Size = new System.Drawing.Size(120, 24);
			this.btnNaplo.TabIndex = 0;
			this.btnNaplo.Text = "Pénztárjelentés";
			this.btnNaplo.Click += new System.EventHandler(this.btnNaplo_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(346, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Bezár";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmCashPointClosed
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(434, 390);
			this.Controls.Add(this.table);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.infoBarLite1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.Name = "frmCashPointClosed";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Lezárt pénztárak";
			this.Load += new System.EventHandler(this.frmCashPointClosed_Load);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Events
		/// <summary>
		/// Errors from the first fill are shown in a message instead of escaping the Load event, so
		/// the form still opens, with an empty grid.
		/// </summary>
		private void frmCashPointClosed_Load(object sender, System.EventArgs e)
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

		/// <summary>
		/// Shared by dtpFrom and dtpTo, so editing either end of the range re-queries and rebuilds
		/// the whole list.
		/// </summary>
		private void dtp_ValueChanged(object sender, System.EventArgs e)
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

		/// <summary>
		/// The period report (closed cash journal) of the selected day; cell 0 holds the day.
		/// </summary>
		private void btnNaplo_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Returns quietly when no row is selected, for example on a double-click over an
				// empty list.
				XPTable.Models.Row row = Helpers.GetSelectedRow(table);
				if (row == null)
					return;
				frmReportViewerCashPoint frm = new frmReportViewerCashPoint();
				frm.IsNaplo = true;
				frm.IsClosed = true;
				// Uses the DateTime stored in Data during the fill rather than parsing the
				// displayed short-date text, whose format depends on the culture.
				frm.CashPointDate = (DateTime)row.Cells[0].Data;
				frm.ShowDialog();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion

		#region Methods
		private void FillDatagrid()
		{
			table.BeginUpdate();
			// The column model is recreated on every fill, and the date must stay at index 0
			// because btnNaplo_Click reads cell 0.
			TextColumn colDate = new TextColumn("Pénztár nap");
			colDate.Width = 120;
			TextColumn colIn = new TextColumn("Bevétel");
			colIn.Width = 120;
			colIn.Alignment = ColumnAlignment.Right;
			TextColumn colOut = new TextColumn("Kiadás");
			colOut.Width = 120;
			colOut.Alignment = ColumnAlignment.Right;
			table.ColumnModel = new ColumnModel(new Column[] { colDate, colIn, colOut });

			// dtpFrom starts unchecked, and its Checked state is passed along with its value.
			DataSet ds = CashPoint.GetClosedCashPoints(dtpFrom.Value, dtpFrom.Checked, dtpTo.Value);
			TableModel tm = new TableModel();
			// A result without tables leaves the new model empty, so the table shows its "Üres
			// lista" text.
			if (ds.Tables.Count > 0)
			{
				foreach (DataRow dr in ds.Tables[0].Rows)
				{
					DateTime day = Convert.ToDateTime(dr["dCashPointDate"]);
					Cell cellDate = new Cell(day.ToShortDateString());
					cellDate.Data = day;
					// Totals are converted from their string form with Helpers.ConvertToDouble,
					// then formatted by Helpers.FormatDoubleStr with 0 as its second argument.
					tm.Rows.Add(new Row(new Cell[] {
						cellDate,
						new Cell(Helpers.FormatDoubleStr(Helpers.ConvertToDouble(dr["BSUM"].ToString()), 0)),
						new Cell(Helpers.FormatDoubleStr(Helpers.ConvertToDouble(dr["KSUM"].ToString()), 0))}));
				}
			}
			table.TableModel = tm;
			table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
			// The extra 3 pixels go onto the freshly created model, so repeated refills do not
			// keep growing the rows.
			table.TableModel.RowHeight += 3;
			table.FullRowSelect = true;
			table.EndUpdate();
		}
		#endregion
	}
}
