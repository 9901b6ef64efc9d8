/*
 * The form shows one cash-point day. The picked date drives FillDatagrid, which lists the day's
 * still-open in and out items and writes the balances into labBalance. Each action button opens a
 * child dialog with that date and m_IsFFType and then refills the grid. Advances and their returns
 * go through frmAdvanceEdit and, on OK, PrintVoucher, while plain vouchers go through
 * EditCashPoint. Closing needs an OK from the denomination dialog and a Yes answer before CloseDay
 * updates the database. btnModify_Click and a double click both read the hidden ID and type cells
 * that FillDatagrid writes first.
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
	/// Napi pénztár: the open (not yet closed) in and out items of one cash-point day, with the
	/// day's balances. From here the in / out vouchers, the advances, the day closing with the
	/// denomination list and the cash journal of the day are opened.
	/// </summary>
	public class frmCashPoint : System.Windows.Forms.Form
	{
		/// <summary>
		/// This flag is forwarded to every child dialog, every CashPoint query and CloseDay, so
		/// they all work on the same kind of cash point; nothing in this form changes it.
		/// </summary>
		private bool m_IsFFType = false;

		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dtpCashPointDate;
		private System.Windows.Forms.Label labBalance;
		private XPTable.Models.Table table;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnIn;
		private PinkieControls.ButtonXP btnOut;
		private PinkieControls.ButtonXP btnAdvance;
		private PinkieControls.ButtonXP btnAdvanceReturn;
		private PinkieControls.ButtonXP btnModify;
		private PinkieControls.ButtonXP btnClose;
		private PinkieControls.ButtonXP btnNaplo;
		private PinkieControls.ButtonXP btnCancel;
		private System.ComponentModel.Container components = null;

		public frmCashPoint()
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
			this.dtpCashPointDate = new System.Windows.Forms.DateTimePicker();
			this.labBalance = new System.Windows.Forms.Label();
			this.table = new XPTable.Models.Table();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnIn = new PinkieControls.ButtonXP();
			this.btnOut = new PinkieControls.ButtonXP();
			this.btnAdvance = new PinkieControls.ButtonXP();
			this.btnAdvanceReturn = new PinkieControls.ButtonXP();
			this.btnModify = new PinkieControls.ButtonXP();
			this.btnClose = new PinkieControls.ButtonXP();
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
			this.infoBarLite1.Size = new System.Drawing.Size(792, 48);
			this.infoBarLite1.TabIndex = 0;
			this.infoBarLite1.Text1 = "Napi pénztár";
			this.infoBarLite1.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite1.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text2 = "A nap lezáratlan pénztári bevételei és kiadásai";
			this.infoBarLite1.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.infoBarLite1.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text2OffsetX = 20;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.dtpCashPointDate);
			this.panel2.Controls.Add(this.labBalance);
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
			this.label1.Size = new System.Drawing.Size(80, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Pénztár nap :";
			// 
			// dtpCashPointDate
			// 
			this.dtpCashPointDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpCashPointDate.Location = new System.Drawing.Point(92, 9);
			this.dtpCashPointDate.Name = "dtpCashPointDate";
			this.dtpCashPointDate.Size = new System.Drawing.Size(110, 20);
			this.dtpCashPointDate.TabIndex = 1;
			this.dtpCashPointDate.ValueChanged += new System.EventHandler(this.dtpCashPointDate_ValueChanged);
			// 
			// labBalance
			// 
			this.labBalance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.labBalance.Location = new System.Drawing.Point(220, 12);
			this.labBalance.Name = "labBalance";
			this.labBalance.Size = new System.Drawing.Size(560, 16);
			this.labBalance.TabIndex = 2;
			// 
			// table
			// 
			this.table.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
			this.table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
			this.table.Location = new System.Drawing.Point(0, 88);
			this.table.Name = "table";
			this.table.NoItemsText = "Üres lista";
			this.table.Size = new System.Drawing.Size(792, 330);
			this.table.TabIndex = 2;
			this.table.DoubleClick += new System.EventHandler(this.btnModify_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 418);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(792, 4);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnIn);
			this.panel1.Controls.Add(this.btnOut);
			this.panel1.Controls.Add(this.btnAdvance);
			this.panel1.Controls.Add(this.btnAdvanceReturn);
			this.panel1.Controls.Add(this.btnModify);
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Controls.Add(this.btnNaplo);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 422);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(792, 48);
			this.panel1.TabIndex = 4;
			// 
			// btnIn
			// 
			this.btnIn.DefaultScheme = true;
			this.btnIn.Hint = "";
			this.btnIn.Location = new System.Drawing.Point(8, 12);
			this.btnIn.Name = "btnIn";
			this.btnIn.Size = new System.Drawing.Size(84, 24);
			this.btnIn.TabIndex = 0;
			this.btnIn.Text = "Bevétel";
			this.btnIn.Click += new System.EventHandler(this.btnIn_Click);
			// 
			// btnOut
			// 
			this.btnOut.DefaultScheme = true;
			this.btnOut.Hint = "";
			this.btnOut.Location = new System.Drawing.Point(96, 12);
			this.btnOut.Name = "btnOut";
			this.btnOut.Size = new System.Drawing.Size(84, 24);
			this.btnOut.TabIndex = 1;
			this.btnOut.Text = "Kiadás";
			this.btnOut.Click += new System.EventHandler(this.btnOut_Click);
			// 
			// btnAdvance
			// 
			this.btnAdvance.DefaultScheme = true;
			this.btnAdvance.Hint = "";
			this.btnAdvance.Location = new System.Drawing.Point(184, 12);
			this.btnAdvance.Name = "btnAdvance";
			this.btnAdvance.Size = new System.Drawing.Size(84, 24);
			this.btnAdvance.TabIndex = 2;
			this.btnAdvance.Text = "Előleg";
			this.btnAdvance.Click += new System.EventHandler(this.btnAdvance_Click);
			// 
			// btnAdvanceReturn
			// 
			this.btnAdvanceReturn.DefaultScheme = true;
			this.btnAdvanceReturn.Hint = "";
			this.btnAdvanceReturn.Location = new System.Drawing.Point(272, 12);
			this.btnAdvanceReturn.Name = "btnAdvanceReturn";
			this.btnAdvanceReturn.Size = new System.Drawing.Size(96, 24);
			this.btnAdvanceReturn.TabIndex = 3;
			this.btnAdvanceReturn.Text = "Előleg vissza";
			this.btnAdvanceReturn.Click += new System.EventHandler(this.btnAdvanceReturn_Click);
			// 
			// btnModify
			// 
			this.btnModify.DefaultScheme = true;
			this.btnModify.Hint = "";
			this.btnModify.Location = new System.Drawing.Point(372, 12);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size(84, 24);
			this.btnModify.TabIndex = 4;
			this.btnModify.Text = "Módosítás";
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// btnClose
			// 
			this.btnClose.DefaultScheme = true;
			this.btnClose.Hint = "";
			this.btnClose.Location = new System.Drawing.Point(460, 12);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(96, 24);
			this.btnClose.TabIndex = 5;
			this.btnClose.Text = "Napi zárás";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnNaplo
			// 
			this.btnNaplo.DefaultScheme = true;
			this.btnNaplo.Hint = "";
			this.btnNaplo.Location = new System.Drawing.Point(560, 12);
			this.btnNaplo.Name = "btnNaplo";
			this.btnNaplo.Size = new System.Drawing.Size(96, 24);
			this.btnNaplo.TabIndex = 6;
			this.btnNaplo.Text = "Pénztárnapló";
			this.btnNaplo.Click += new System.EventHandler(this.btnNaplo_Click);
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
			this.btnCancel.TabIndex = 7;
			this.btnCancel.Text = "Bezár";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmCashPoint
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(792, 470);
			this.Controls.Add(this.table);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.infoBarLite1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.Name = "frmCashPoint";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Pénztár";
			this.Load += new System.EventHandler(this.frmCashPoint_Load);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Events
		private void frmCashPoint_Load(object sender, System.EventArgs e)
		{
			try
			{
				// The picker's date drives every query and dialog, and the form opens on today.
				dtpCashPointDate.Value = DateTime.Today;
				FillDatagrid();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void dtpCashPointDate_ValueChanged(object sender, System.EventArgs e)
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

		private void btnIn_Click(object sender, System.EventArgs e)
		{
			EditCashPoint(true, Guid.Empty);
		}

		private void btnOut_Click(object sender, System.EventArgs e)
		{
			EditCashPoint(false, Guid.Empty);
		}

		/// <summary>
		/// The selected item is opened in the voucher editor; its type decides in or out.
		/// </summary>
		private void btnModify_Click(object sender, System.EventArgs e)
		{
			try
			{
				XPTable.Models.Row row = Helpers.GetSelectedRow(table);
				// Cell 1 holds the type written by FillDatagrid, so "B" opens an in voucher and
				// anything else an out voucher; if cell 0 does not parse as a Guid, the exception
				// lands in the catch below.
				if (row != null)
					EditCashPoint(row.Cells[1].Text == "B", new Guid(row.Cells[0].Text));
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void btnAdvance_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmAdvanceEdit frm = new frmAdvanceEdit();
				frm.IsAdvance = true;
				// An advance is paid out, so it is edited and printed as an out item; the return
				// below is the reverse.
				frm.IsInCash = false;
				frm.CashPointDate = dtpCashPointDate.Value.Date;
				frm.IsFFType = m_IsFFType;
				// A voucher is printed only for a saved advance, but the grid is refreshed even
				// after a cancel.
				if (frm.ShowDialog() == DialogResult.OK)
					PrintVoucher(frm.CashPointID, false, dtpCashPointDate.Value.Date, m_IsFFType);
				FillDatagrid();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void btnAdvanceReturn_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmAdvanceEdit frm = new frmAdvanceEdit();
				frm.IsAdvanceReturn = true;
				frm.IsInCash = true;
				frm.CashPointDate = dtpCashPointDate.Value.Date;
				frm.IsFFType = m_IsFFType;
				if (frm.ShowDialog() == DialogResult.OK)
					PrintVoucher(frm.CashPointID, true, dtpCashPointDate.Value.Date, m_IsFFType);
				FillDatagrid();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Day closing: the denomination list of the day is saved first, then the day's open
		/// items are marked closed; they then appear in the closed cash-point list.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmCashPointDenomination frm = new frmCashPointDenomination();
				frm.CashPointDate = dtpCashPointDate.Value.Date;
				frm.IsFFType = m_IsFFType;
				// Cancelling the denomination dialog ends the closing before any question is
				// asked, and answering No after an OK leaves the day's items open.
				if (frm.ShowDialog() != DialogResult.OK)
					return;
				if (MessageBox.Show("Lezárja a " + dtpCashPointDate.Value.ToShortDateString() + " napi pénztárat?", "Kérdés",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					CloseDay(dtpCashPointDate.Value.Date, m_IsFFType);
					FillDatagrid();
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel a napi zárás során.", ex);
			}
		}

		private void btnNaplo_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmReportViewerCashPoint frm = new frmReportViewerCashPoint();
				frm.IsNaplo = true;
				frm.CashPointDate = dtpCashPointDate.Value.Date;
				frm.IsFFType = m_IsFFType;
				frm.ShowDialog();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// btnCancel is also the form's CancelButton and carries a Cancel result, so both Esc
			// and a click close the form.
			this.Close();
		}
		#endregion

		#region Methods
		/// <summary>
		/// Opens the in / out voucher editor for the day; a Guid.Empty ID means a new voucher.
		/// </summary>
		private void EditCashPoint(bool isInCash, Guid cashPointID)
		{
			try
			{
				frmCashPointEdit frm = new frmCashPointEdit();
				frm.IsInCash = isInCash;
				frm.IsFFType = m_IsFFType;
				frm.CashPointDate = dtpCashPointDate.Value.Date;
				// A Guid.Empty ID marks a new voucher: btnIn and btnOut pass it, so IsEdit is
				// false, while btnModify passes the row's uID.
				frm.IsEdit = cashPointID != Guid.Empty;
				frm.CashPointID = cashPointID;
				frm.ShowDialog();
				// The grid is refilled whatever the dialog returned.
				FillDatagrid();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Shows the voucher of one saved cash-point row (an advance or its return); printing it
		/// there gives the voucher its number.
		/// </summary>
		internal static void PrintVoucher(Guid cashPointID, bool isInCash, DateTime cashPointDate, bool isFFType)
		{
			// Being static and internal, this can be called without an instance of this form; if
			// no row is found, nothing is shown.
			DataSet ds = CashPoint.GetACashPoint(cashPointID);
			if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
				return;
			DataRow dr = ds.Tables[0].Rows[0];
			frmReportViewerCashPoint frm = new frmReportViewerCashPoint();
			frm.CashPointID = cashPointID;
			frm.IsInCash = isInCash;
			frm.CashPointDate = cashPointDate;
			frm.IsFFType = isFFType;
			frm.AtvevoName = dr["cBizAtvevo"].ToString();
			frm.AtvevoSzemIg = dr["cBizAtvevoSzemIg"].ToString();
			// An empty or DBNull receiver ID (DBNull converts to an empty string) leaves AtvevoID
			// unset instead of reaching the Guid constructor.
			if (dr["cAtvevoID"].ToString().Length > 0)
				frm.AtvevoID = new Guid(dr["cAtvevoID"].ToString());
			frm.ShowDialog();
		}

		/// <summary>
		/// Marks the day's open items closed, with the time of closing.
		/// </summary>
		private void CloseDay(DateTime cashPointDate, bool isFFType)
		{
			// The ? placeholders are positional, so the arguments must stay in this order: closing
			// time, day, and the type flag as "True" or "False". The bIsClosed = 'False' filter
			// means a repeated closing only touches items added since, and earlier items keep
			// their first dClosedDate.
			SqlHelpers.RunSql("UPDATE CashPoint SET bIsClosed = 'True', dClosedDate = ? WHERE dCashPointDate = ? AND bFFType = ? AND bIsClosed = 'False'",
				DateTime.Now, cashPointDate, isFFType.ToString());
		}

		/// <summary>
		/// Lists the day's open in ("B") and out ("K") items and shows the opening balance, the
		/// day's in and out totals and the closing balance. Cell 0 is the uID, cell 1 the type.
		/// </summary>
		private void FillDatagrid()
		{
			table.BeginUpdate();
			// Columns are rebuilt on every refresh; the hidden ID and type columns must stay
			// first, since btnModify_Click reads cells 0 and 1.
			TextColumn colID = new TextColumn("ID");
			colID.Visible = false;
			TextColumn colType = new TextColumn("Típus");
			colType.Visible = false;
			TextColumn colSerial = new TextColumn("Sorsz.");
			colSerial.Width = 45;
			TextColumn colNumber = new TextColumn("Bizonylatszám");
			colNumber.Width = 100;
			TextColumn colDate = new TextColumn("Dátum");
			colDate.Width = 75;
			TextColumn colPartner = new TextColumn("Partner");
			colPartner.Width = 150;
			TextColumn colExpense = new TextColumn("Jogcím");
			colExpense.Width = 130;
			TextColumn colIn = new TextColumn("Bevétel");
			colIn.Width = 75;
			colIn.Alignment = ColumnAlignment.Right;
			TextColumn colOut = new TextColumn("Kiadás");
			colOut.Width = 75;
			colOut.Alignment = ColumnAlignment.Right;
			TextColumn colAtvevo = new TextColumn("Átvevő / Befizető");
			colAtvevo.Width = 120;
			TextColumn colBiz = new TextColumn("Pénztárbizonylat");
			colBiz.Width = 100;
			table.ColumnModel = new ColumnModel(new Column[] { colID, colType, colSerial, colNumber, colDate, colPartner, colExpense, colIn, colOut, colAtvevo, colBiz });

			DateTime date = dtpCashPointDate.Value.Date;
			System.Collections.Generic.List<DataRow> rows = new System.Collections.Generic.List<DataRow>();
			// In items ("B") and out items ("K") come from separate queries for still-open rows
			// and are merged into one list here.
			foreach (string type in new string[] { "B", "K" })
			{
				DataSet ds = CashPoint.GetCashPoint(type, date, false, m_IsFFType);
				if (ds.Tables.Count > 0)
					foreach (DataRow dr in ds.Tables[0].Rows)
						rows.Add(dr);
			}
			// The sort is ordinal on the text, so serials of equal width sort in number order, but
			// "10" would come before "9".
			rows.Sort(delegate(DataRow a, DataRow b) { return string.CompareOrdinal(a["cSerialNumber"].ToString(), b["cSerialNumber"].ToString()); });
			TableModel tm = new TableModel();
			double sumIn = 0;
			double sumOut = 0;
			foreach (DataRow dr in rows)
			{
				double brutto = Helpers.ConvertToDouble(dr["nBrutto"].ToString());
				// Any type other than "B" counts as out, so the Kiadás total covers every other
				// row.
				bool isIn = dr["cType"].ToString() == "B";
				if (isIn)
					sumIn += brutto;
				else
					sumOut += brutto;
				string sDate = dr["dDate"].ToString();
				// This keeps the first ten characters of the date text, which drops the time when
				// the date part is ten characters long.
				if (sDate.Length > 10)
					sDate = sDate.Substring(0, 10);
				tm.Rows.Add(new Row(new Cell[] {
					new Cell(dr["uID"].ToString()),
					new Cell(dr["cType"].ToString()),
					new Cell(dr["cSerialNumber"].ToString()),
					new Cell(dr["cCashPointNumber"].ToString()),
					new Cell(sDate),
					new Cell(dr["cPartnerName"].ToString()),
					new Cell(dr["ExpenseName"].ToString()),
					new Cell(isIn ? Helpers.FormatDoubleStr(brutto, 0) : ""),
					new Cell(isIn ? "" : Helpers.FormatDoubleStr(brutto, 0)),
					new Cell(dr["cBizAtvevo"].ToString()),
					new Cell(dr["uBiz"].ToString())}));
			}
			table.TableModel = tm;
			table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
			// The model is new on each refresh, so the extra 3 pixels are added once rather than
			// growing with every call.
			table.TableModel.RowHeight += 3;
			table.FullRowSelect = true;
			table.EndUpdate();

			double openValue = CashPoint.GetCashPointOpenValue(date, m_IsFFType);
			// The closing balance is the opening value plus the value returned here, not the
			// listed sums; for example, 10 000 and 2 500 give 12 500, and all amounts are shown
			// without decimals.
			double dayValue = CashPoint.GetCashPointCloseValue(date, m_IsFFType);
			labBalance.Text = string.Format("Nyitó egyenleg: {0} Ft    Bevétel: {1} Ft    Kiadás: {2} Ft    Záró egyenleg: {3} Ft",
				Helpers.FormatDoubleStr(openValue, 0), Helpers.FormatDoubleStr(sumIn, 0),
				Helpers.FormatDoubleStr(sumOut, 0), Helpers.FormatDoubleStr(openValue + dayValue, 0));
		}
		#endregion
	}
}
