/*
 * Lists the shipping sheets of one direction (OUT or IN), filtered by period, open/closed state
 * and cancellation, with the selected sheet's items in a second table. It also lets the user
 * reprint, close, cancel or label a sheet. Every filter change runs FillDatagrid, which rebuilds
 * the upper table, recomputes the gross total, selects the first row and then calls FillItems; a
 * selection change calls FillItems alone. The chkCarry view swaps the upper table to delivery
 * notes, hides the items table and disables the action buttons, and SelectedSpeditorID returns
 * Guid.Empty there. The SpeditorOut flag is applied only once, at Load.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using XPTable.Models;
using CashFlow.BusinessLogic;

namespace CashFlow
{
	/// <summary>
	/// Szállítási jegyzőkönyvek listája: the outgoing (OUT) or incoming (IN) shipping sheets with
	/// the items of the selected sheet. A sheet can be reprinted, closed or cancelled, and labels
	/// printed for the whole sheet or for one item. SpeditorOut (default true) picks the kind
	/// shown first. With "Szállítólevelenként" the upper list shows the delivery notes of all
	/// live sheets with their status instead.
	/// </summary>
	public class frmSpeditorSelect : System.Windows.Forms.Form
	{
		/// <summary>
		/// This is only the starting direction, copied to the radio buttons in the Load handler;
		/// after that, the radio buttons alone decide SpeditorType.
		/// </summary>
		private bool m_SpeditorOut = true;

		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.RadioButton radOut;
		private System.Windows.Forms.RadioButton radIn;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dtpFrom;
		private System.Windows.Forms.DateTimePicker dtpTo;
		private System.Windows.Forms.ComboBox cmbClosed;
		private System.Windows.Forms.CheckBox chkStorno;
		private System.Windows.Forms.CheckBox chkCarry;
		private XPTable.Models.Table table;
		private System.Windows.Forms.Label labSum;
		private XPTable.Models.Table tableItem;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnCopy;
		private PinkieControls.ButtonXP btnClose;
		private PinkieControls.ButtonXP btnStorno;
		private PinkieControls.ButtonXP btnLabelAll;
		private PinkieControls.ButtonXP btnLabel;
		private PinkieControls.ButtonXP btnCancel;
		private System.ComponentModel.Container components = null;

		public frmSpeditorSelect()
		{
			InitializeComponent();
		}

		/// <summary>
		/// True: the delivery (OUT) sheets are listed first; false: the goods-receipt (IN) ones.
		/// </summary>
		public bool SpeditorOut
		{
			set { m_SpeditorOut = value; }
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
			this.radOut = new System.Windows.Forms.RadioButton();
			this.radIn = new System.Windows.Forms.RadioButton();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.dtpFrom = new System.Windows.Forms.DateTimePicker();
			this.dtpTo = new System.Windows.Forms.DateTimePicker();
			this.cmbClosed = new System.Windows.Forms.ComboBox();
			this.chkStorno = new System.Windows.Forms.CheckBox();
			this.chkCarry = new System.Windows.Forms.CheckBox();
			this.table = new XPTable.Models.Table();
			this.labSum = new System.Windows.Forms.Label();
			this.tableItem = new XPTable.Models.Table();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnCopy = new PinkieControls.ButtonXP();
			this.btnClose = new PinkieControls.ButtonXP();
			this.btnStorno = new PinkieControls.ButtonXP();
			this.btnLabelAll = new PinkieControls.ButtonXP();
			this.btnLabel = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			((System.ComponentModel.ISupportInitialize)(this.table)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tableItem)).BeginInit();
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
			this.infoBarLite1.Size = new System.Drawing.Size(864, 48);
			this.infoBarLite1.TabIndex = 0;
			this.infoBarLite1.Text1 = "Szállítási jegyzőkönyvek";
			this.infoBarLite1.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite1.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text2 = "A kiválasztott jegyzőkönyvet újranyomtathatja, lezárhatja, sztornózhatja, címkéit kinyomtathatja";
			this.infoBarLite1.Text2Font = new System.Drawing.Font("Tahoma", 8F);
			this.infoBarLite1.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text2OffsetX = 20;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.radOut);
			this.panel2.Controls.Add(this.radIn);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this.dtpFrom);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.dtpTo);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this.cmbClosed);
			this.panel2.Controls.Add(this.chkStorno);
			this.panel2.Controls.Add(this.chkCarry);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 48);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(864, 64);
			this.panel2.TabIndex = 1;
			// 
			// radOut
			// 
			this.radOut.Checked = true;
			this.radOut.Location = new System.Drawing.Point(8, 8);
			this.radOut.Name = "radOut";
			this.radOut.Size = new System.Drawing.Size(170, 20);
			this.radOut.TabIndex = 0;
			this.radOut.Text = "Szállítási jegyzőkönyvek";
			this.radOut.CheckedChanged += new System.EventHandler(this.filter_Changed);
			// 
			// radIn
			// 
			this.radIn.Location = new System.Drawing.Point(8, 34);
			this.radIn.Name = "radIn";
			this.radIn.Size = new System.Drawing.Size(170, 20);
			this.radIn.TabIndex = 1;
			this.radIn.Text = "Áruátvételi jegyzőkönyvek";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(190, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Tól :";
			// 
			// dtpFrom
			// 
			this.dtpFrom.Checked = false;
			this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpFrom.Location = new System.Drawing.Point(222, 8);
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.ShowCheckBox = true;
			this.dtpFrom.Size = new System.Drawing.Size(130, 20);
			this.dtpFrom.TabIndex = 3;
			this.dtpFrom.ValueChanged += new System.EventHandler(this.filter_Changed);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(190, 36);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(32, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Ig :";
			// 
			// dtpTo
			// 
			this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpTo.Location = new System.Drawing.Point(222, 34);
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.Size = new System.Drawing.Size(130, 20);
			this.dtpTo.TabIndex = 5;
			this.dtpTo.ValueChanged += new System.EventHandler(this.filter_Changed);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(370, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 16);
			this.label3.TabIndex = 6;
			this.label3.Text = "Állapot :";
			// 
			// cmbClosed
			// 
			this.cmbClosed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbClosed.Items.AddRange(new object[] { "Összes", "Nyitott", "Lezárt" });
			this.cmbClosed.Location = new System.Drawing.Point(426, 8);
			this.cmbClosed.Name = "cmbClosed";
			this.cmbClosed.Size = new System.Drawing.Size(110, 21);
			this.cmbClosed.TabIndex = 7;
			this.cmbClosed.SelectedIndexChanged += new System.EventHandler(this.filter_Changed);
			// 
			// chkStorno
			// 
			this.chkStorno.Location = new System.Drawing.Point(550, 8);
			this.chkStorno.Name = "chkStorno";
			this.chkStorno.Size = new System.Drawing.Size(130, 20);
			this.chkStorno.TabIndex = 8;
			this.chkStorno.Text = "Sztornózottak";
			this.chkStorno.CheckedChanged += new System.EventHandler(this.filter_Changed);
			// 
			// chkCarry
			// 
			this.chkCarry.Location = new System.Drawing.Point(550, 34);
			this.chkCarry.Name = "chkCarry";
			this.chkCarry.Size = new System.Drawing.Size(160, 20);
			this.chkCarry.TabIndex = 9;
			this.chkCarry.Text = "Szállítólevelenként";
			this.chkCarry.CheckedChanged += new System.EventHandler(this.filter_Changed);
			// 
			// table
			// 
			this.table.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(192)));
			this.table.Dock = System.Windows.Forms.DockStyle.Top;
			this.table.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
			this.table.Location = new System.Drawing.Point(0, 112);
			this.table.Name = "table";
			this.table.NoItemsText = "Üres lista";
			this.table.Size = new System.Drawing.Size(864, 200);
			this.table.TabIndex = 2;
			this.table.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.table_SelectionChanged);
			// 
			// labSum
			// 
			this.labSum.Dock = System.Windows.Forms.DockStyle.Top;
			this.labSum.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.labSum.Location = new System.Drawing.Point(0, 312);
			this.labSum.Name = "labSum";
			this.labSum.Size = new System.Drawing.Size(864, 22);
			this.labSum.TabIndex = 3;
			this.labSum.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tableItem
			// 
			this.tableItem.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(237)), ((System.Byte)(242)), ((System.Byte)(249)));
			this.tableItem.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableItem.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(14)), ((System.Byte)(66)), ((System.Byte)(121)));
			this.tableItem.Location = new System.Drawing.Point(0, 334);
			this.tableItem.Name = "tableItem";
			this.tableItem.NoItemsText = "Üres lista";
			this.tableItem.Size = new System.Drawing.Size(864, 174);
			this.tableItem.TabIndex = 4;
			// 
			// groupBox1
			// 
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.groupBox1.Location = new System.Drawing.Point(0, 508);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(864, 4);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnCopy);
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Controls.Add(this.btnStorno);
			this.panel1.Controls.Add(this.btnLabelAll);
			this.panel1.Controls.Add(this.btnLabel);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 512);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(864, 48);
			this.panel1.TabIndex = 6;
			// 
			// btnCopy
			// 
			this.btnCopy.DefaultScheme = true;
			this.btnCopy.Hint = "";
			this.btnCopy.Location = new System.Drawing.Point(8, 12);
			this.btnCopy.Name = "btnCopy";
			this.btnCopy.Size = new System.Drawing.Size(110, 24);
			this.btnCopy.TabIndex = 0;
			this.btnCopy.Text = "Másolat nyomtatás";
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// btnClose
			// 
			this.btnClose.DefaultScheme = true;
			this.btnClose.Hint = "";
			this.btnClose.Location = new System.Drawing.Point(122, 12);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(90, 24);
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Lezárás";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnStorno
			// 
			this.btnStorno.DefaultScheme = true;
			this.btnStorno.Hint = "";
			this.btnStorno.Location = new System.Drawing.Point(216, 12);
			this.btnStorno.Name = "btnStorno";
			this.btnStorno.Size = new System.Drawing.Size(90, 24);
			this.btnStorno.TabIndex = 2;
			this.btnStorno.Text = "Sztornó";
			this.btnStorno.Click += new System.EventHandler(this.btnStorno_Click);
			// 
			// btnLabelAll
			// 
			this.btnLabelAll.DefaultScheme = true;
			this.btnLabelAll.Hint = "";
			this.btnLabelAll.Location = new System.Drawing.Point(330, 12);
			this.btnLabelAll.Name = "btnLabelAll";
			this.btnLabelAll.Size = new System.Drawing.Size(130, 24);
			this.btnLabelAll.TabIndex = 3;
			this.btnLabelAll.Text = "Jegyzőkönyv címkéi";
			this.btnLabelAll.Click += new System.EventHandler(this.btnLabelAll_Click);
			// 
			// btnLabel
			// 
			this.btnLabel.DefaultScheme = true;
			this.btnLabel.Hint = "";
			this.btnLabel.Location = new System.Drawing.Point(464, 12);
			this.btnLabel.Name = "btnLabel";
			this.btnLabel.Size = new System.Drawing.Size(130, 24);
			this.btnLabel.TabIndex = 4;
			this.btnLabel.Text = "Szállítólevél címkéi";
			this.btnLabel.Click += new System.EventHandler(this.btnLabel_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(776, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Bezár";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// frmSpeditorSelect
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(864, 560);
			this.Controls.Add(this.tableItem);
			this.Controls.Add(this.labSum);
			this.Controls.Add(this.table);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.infoBarLite1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.Name = "frmSpeditorSelect";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Szállítási jegyzőkönyvek listája";
			this.Load += new System.EventHandler(this.frmSpeditorSelect_Load);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tableItem)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Events
		private void frmSpeditorSelect_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Moving the index from -1 to 0 raises filter_Changed, which fills the grid, and
				// unchecking radOut may fill it again. The explicit FillDatagrid covers the case
				// where neither assignment raises an event.
				cmbClosed.SelectedIndex = 0;
				radIn.Checked = !m_SpeditorOut;
				FillDatagrid();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void filter_Changed(object sender, System.EventArgs e)
		{
			try
			{
				// Events raised before Load has chosen a status (SelectedIndex -1) are ignored, so
				// the grid is never filled without a status filter.
				if (cmbClosed.SelectedIndex >= 0)
					FillDatagrid();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void table_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			try
			{
				FillItems();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		/// <summary>
		/// Reprints the selected sheet as a certified copy (a cancelled one marked so).
		/// </summary>
		private void btnCopy_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The result is Guid.Empty with no selection or in the delivery-note view, and the
				// copy is then skipped without a message.
				Guid id = SelectedSpeditorID();
				if (id == Guid.Empty)
					return;
				Speditor speditor = new Speditor();
				// The lookup uses the same direction and cancelled flag as the list, and an empty
				// result ends the copy silently.
				DataSet ds = speditor.SelectOneSpeditor(SpeditorType(), id, chkStorno.Checked);
				if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
					return;
				DataRow dr = ds.Tables[0].Rows[0];

				frmReportViewerSpeditor rv = new frmReportViewerSpeditor();
				rv.SpeditorNumber = dr["cSpeditorNumber"].ToString();
				// The sheet's accomplish date is passed as the fallback due date for items whose
				// invoice has none.
				rv.SpeditorItems = CreateSpeditorItems(id, Convert.ToDateTime(dr["dAccomplishDate"]));
				rv.PrintingType = "COPY";
				rv.IsStorno = chkStorno.Checked;
				// The partner ID is parsed from its text, so a NULL value throws and is shown by
				// the catch below.
				rv.PartnerID = new Guid(dr["uPartnerID"].ToString());
				rv.PartnerName = dr["cName"].ToString();
				rv.PartnerZipCity = dr["cZip"].ToString() + " " + dr["cCity"].ToString();
				rv.PartnerAddress = dr["cAddress"].ToString();
				rv.PartnerTaxNumber = dr["cTaxNumber"].ToString();
				rv.Atvetel = Convert.ToDateTime(dr["dCargoDate"]);
				rv.Szallhat = Convert.ToDateTime(dr["dAccomplishDate"]);
				rv.Visszaforg = Convert.ToDateTime(dr["dReturnDate"]);
				rv.CarRegNumber = dr["cCarRegNumber"].ToString();
				rv.Remark = dr["cRemark"].ToString();
				rv.SpeditorOut = radOut.Checked;
				rv.ShowDialog();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				Guid id = SelectedSpeditorID();
				if (id == Guid.Empty)
					return;
				// CloseSpeditor returns false when the sheet cannot be closed; according to the
				// message, that happens while a delivery note is still unfulfilled. Only a
				// successful close reloads the list.
				if (new Speditor().CloseSpeditor(id))
					FillDatagrid();
				else
					MessageBox.Show("A jegyzőkönyv nem zárható le, mert van teljesítetlen szállítólevele!", "",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void btnStorno_Click(object sender, System.EventArgs e)
		{
			try
			{
				Guid id = SelectedSpeditorID();
				// A sheet listed with the cancelled filter on is not cancelled again.
				if (id == Guid.Empty || chkStorno.Checked)
					return;
				if (MessageBox.Show("Biztosan sztornózza a kiválasztott jegyzőkönyvet?", "Kérdés",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The current user is recorded with the cancellation, and the list is reloaded
					// afterwards.
					new Speditor().SpeditorStorno(id, Helpers.actUser.UserName);
					FillDatagrid();
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void btnLabelAll_Click(object sender, System.EventArgs e)
		{
			try
			{
				XPTable.Models.Row row = Helpers.GetSelectedRow(table);
				// This reads the row directly instead of using SelectedSpeditorID, so the
				// delivery-note view has to be excluded here. Cell 0 holds the sheet uID and cell
				// 1 its number, as FillDatagrid builds them.
				if (row == null || chkCarry.Checked)
					return;
				frmPrintLabel frm = new frmPrintLabel();
				frm.SpeditorID = new Guid(row.Cells[0].Text);
				frm.SpeditorNumber = row.Cells[1].Text;
				frm.PrintAll = true;
				frm.ShowDialog();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void btnLabel_Click(object sender, System.EventArgs e)
		{
			try
			{
				XPTable.Models.Row row = Helpers.GetSelectedRow(table);
				XPTable.Models.Row item = Helpers.GetSelectedRow(tableItem);
				// Both a sheet and one of its items must be selected. Item cell 0 is the item uID
				// and cell 1 its delivery-note number, as FillItems builds them.
				if (row == null || item == null || chkCarry.Checked)
					return;
				frmPrintLabel frm = new frmPrintLabel();
				frm.SpeditorID = new Guid(row.Cells[0].Text);
				frm.SpeditorNumber = row.Cells[1].Text;
				frm.SpeditorItemID = new Guid(item.Cells[0].Text);
				frm.CarryNumber = item.Cells[1].Text;
				frm.PrintAll = false;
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
		/// <summary>
		/// This direction code is passed to every Speditor query and follows the radio buttons, not
		/// the SpeditorOut property.
		/// </summary>
		private string SpeditorType()
		{
			return radOut.Checked ? "OUT" : "IN";
		}

		private DateTime DateFrom()
		{
			// An unchecked From picker stands for no lower bound and is replaced by a fixed early
			// date.
			return dtpFrom.Checked ? dtpFrom.Value : DateTime.Parse("1900.01.01");
		}

		/// <summary>
		/// The selected sheet's ID; Guid.Empty in the delivery-note view or without a selection.
		/// </summary>
		private Guid SelectedSpeditorID()
		{
			if (chkCarry.Checked)
				return Guid.Empty;
			return Helpers.GetSelectedID(table);
		}

		/// <summary>
		/// Rebuilds a sheet's items for the report as frmSpeditorEdit built them; an item's due
		/// date is that of the invoice made from its delivery note, or else the sheet's.
		/// </summary>
		private ArrayList CreateSpeditorItems(Guid speditorID, DateTime accomplish)
		{
			ArrayList items = new ArrayList();
			// It runs the same query as FillItems: the sheet ID, the From date, a far-future upper
			// bound and the current cancelled flag.
			DataSet ds = new Speditor().SelectSpeditorItem(SpeditorType(), speditorID, 0, Guid.Empty, Guid.Empty, false,
				DateFrom(), DateTime.Parse("2099.12.31"), false, chkStorno.Checked);
			if (ds.Tables.Count == 0)
				return items;
			foreach (DataRow dr in ds.Tables[0].Rows)
			{
				DateTime itemAccomplish = accomplish;
				// One extra query runs per item, finding the invoice whose uOrderCarryID equals
				// the item's uInvoiceID. A missing row or a NULL date keeps the sheet's date, so
				// an item whose invoice has no accomplish date gets the sheet's.
				DataSet dsInvoice = SqlHelpers.RunSqlReturnDataSet("SELECT dAccomplishDate FROM Invoice WHERE uOrderCarryID = ?", dr["uInvoiceID"].ToString());
				if (dsInvoice.Tables.Count > 0 && dsInvoice.Tables[0].Rows.Count > 0 && dsInvoice.Tables[0].Rows[0][0] != DBNull.Value)
					itemAccomplish = Convert.ToDateTime(dsInvoice.Tables[0].Rows[0][0]);
				items.Add(new Speditor.SpeditorItem(new Guid(dr["uInvoiceID"].ToString()), dr["cInvoiceNumber"].ToString(),
					new Guid(dr["uPartnerID"].ToString()), dr["cName"].ToString(),
					dr["cZip"].ToString() + " " + dr["cCity"].ToString() + " " + dr["cAddress"].ToString(),
					dr["cInspector"].ToString(), Helpers.ConvertToInt(dr["nInvoiceCount"].ToString()),
					Helpers.ConvertToInt(dr["nBoxNumber"].ToString()), Helpers.ConvertToDouble(dr["nNettoSum"].ToString()),
					Helpers.ConvertToDouble(dr["nBruttoSum"].ToString()), itemAccomplish,
					Helpers.ConvertToInt(dr["nStatus"].ToString()), dr["cCargoName"].ToString(), dr["cMissingRemark"].ToString()));
			}
			return items;
		}

		private static string DateText(object value)
		{
			// Keeps at most the first ten characters of the value's text, which trims a time after
			// the date part. For example, an 18-character text keeps its first 10, while an
			// 8-character one passes unchanged.
			string s = value.ToString();
			return s.Length > 10 ? s.Substring(0, 10) : s;
		}

		/// <summary>
		/// The sheets (or, in the delivery-note view, the delivery notes) of the chosen kind and
		/// period, and the gross total of their items. Cell 0 is the row's uID.
		/// </summary>
		private void FillDatagrid()
		{
			Speditor speditor = new Speditor();
			// Combo index 1 maps to "False", index 2 to "True" and any other index to an empty
			// string.
			string closed = cmbClosed.SelectedIndex == 1 ? "False" : cmbClosed.SelectedIndex == 2 ? "True" : "";
			TableModel tm = new TableModel();
			table.BeginUpdate();
			// In the delivery-note view, neither the status nor the cancelled filter is passed to
			// SelectSpeditorCarry.
			if (chkCarry.Checked)
			{
				table.ColumnModel = new ColumnModel(new Column[] { Col("ID", 0), Col("Szállítószám", 130), Col("Partner", 200),
					Col("Állapot", 140), Col("Jegyzőkönyv dátuma", 110), Col("Nap", 50), Col("Doboz", 50), Col("Bruttó", 90) });
				DataSet ds = speditor.SelectSpeditorCarry(SpeditorType(), Guid.Empty, Guid.Empty, 0, DateFrom(), dtpTo.Value, 0);
				if (ds.Tables.Count > 0)
					foreach (DataRow dr in ds.Tables[0].Rows)
						tm.Rows.Add(new Row(new Cell[] { new Cell(dr["uID"].ToString()), new Cell(dr["cInvoiceNumber"].ToString()),
							new Cell(dr["cName"].ToString()), new Cell(dr["cCargoName"].ToString()), new Cell(DateText(dr["dCargoDate"])),
							new Cell(dr["DateDiff"].ToString()), new Cell(dr["nBoxNumber"].ToString()),
							new Cell(Helpers.FormatDoubleStr(Helpers.ConvertToDouble(dr["nBruttoSum"].ToString()), 0)) }));
			}
			else
			{
				table.ColumnModel = new ColumnModel(new Column[] { Col("ID", 0), Col("Jegyzőkönyv száma", 130), Col("Partner", 200),
					Col("Átvétel", 80), Col("Száll. hat.", 80), Col("Nettó", 90), Col("Bruttó", 90), Col("Lezárt", 50), Col("Nap", 50) });
				DataSet ds = speditor.SelectSpeditor(SpeditorType(), Guid.Empty, closed, Guid.Empty, Guid.Empty, 0, 0,
					DateFrom(), dtpTo.Value, dtpFrom.Checked, false, chkStorno.Checked);
				if (ds.Tables.Count > 0)
					foreach (DataRow dr in ds.Tables[0].Rows)
						tm.Rows.Add(new Row(new Cell[] { new Cell(dr["uID"].ToString()), new Cell(dr["cSpeditorNumber"].ToString()),
							new Cell(dr["cName"].ToString()), new Cell(DateText(dr["dCargoDate"])), new Cell(DateText(dr["dAccomplishDate"])),
							new Cell(Helpers.FormatDoubleStr(Helpers.ConvertToDouble(dr["nNettoSum"].ToString()), 0)),
							new Cell(Helpers.FormatDoubleStr(Helpers.ConvertToDouble(dr["nBruttoSum"].ToString()), 0)),
							new Cell(dr["bClosed"].ToString() == "True" ? "Igen" : "Nem"), new Cell(dr["DateDiff"].ToString()) }));
			}
			// The fresh model replaces the old rows and selection; RowHeight is raised after
			// assigning it, so each rebuild adds the 3 pixels to a new model's height only once.
			table.TableModel = tm;
			table.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
			table.TableModel.RowHeight += 3;
			table.FullRowSelect = true;
			table.EndUpdate();

			tableItem.Visible = !chkCarry.Checked;
			// All five sheet actions are turned off in the delivery-note view, consistent with
			// SelectedSpeditorID returning Guid.Empty there.
			btnCopy.Enabled = btnClose.Enabled = btnStorno.Enabled = btnLabelAll.Enabled = btnLabel.Enabled = !chkCarry.Checked;
			// The total is a separate query from the rows. It never gets the cancelled flag and
			// gets no status filter in the delivery-note view.
			double sum = speditor.GetSpeditorItemSum(SpeditorType(), Guid.Empty, chkCarry.Checked ? "" : closed, Guid.Empty, Guid.Empty, 0, 0,
				DateFrom(), dtpTo.Value, dtpFrom.Checked, false);
			labSum.Text = "Bruttó összesen: " + Helpers.FormatDoubleStr(sum, 0) + " Ft  ";
			// Selecting column 1 of the first row and then calling FillItems shows that row's
			// items; with no rows, FillItems clears the items table.
			if (tm.Rows.Count > 0)
				table.TableModel.Selections.SelectCell(0, 1);
			FillItems();
		}

		/// <summary>
		/// The items of the selected sheet; cell 0 is the item's uID, cell 1 its delivery note.
		/// </summary>
		private void FillItems()
		{
			tableItem.BeginUpdate();
			// The column 4 header follows the direction: one label for OUT and another for IN.
			tableItem.ColumnModel = new ColumnModel(new Column[] { Col("ID", 0), Col("Szállítószám", 130), Col("Partner", 200),
				Col("Állapot", 140), Col(radOut.Checked ? "Ellenőr" : "Átvevő", 110), Col("Doboz", 50), Col("Bruttó", 90), Col("Hiány", 150) });
			TableModel tm = new TableModel();
			// This is Guid.Empty in the delivery-note view or with no selection, leaving the table
			// with columns but no rows.
			Guid id = SelectedSpeditorID();
			if (id != Guid.Empty)
			{
				DataSet ds = new Speditor().SelectSpeditorItem(SpeditorType(), id, 0, Guid.Empty, Guid.Empty, false,
					DateFrom(), DateTime.Parse("2099.12.31"), false, chkStorno.Checked);
				if (ds.Tables.Count > 0)
					foreach (DataRow dr in ds.Tables[0].Rows)
						tm.Rows.Add(new Row(new Cell[] { new Cell(dr["uID"].ToString()), new Cell(dr["cInvoiceNumber"].ToString()),
							new Cell(dr["cName"].ToString()), new Cell(dr["cCargoName"].ToString()), new Cell(dr["cInspector"].ToString()),
							new Cell(dr["nBoxNumber"].ToString()),
							new Cell(Helpers.FormatDoubleStr(Helpers.ConvertToDouble(dr["nBruttoSum"].ToString()), 0)),
							new Cell(dr["cMissingRemark"].ToString()) }));
			}
			tableItem.TableModel = tm;
			tableItem.HeaderRenderer = new XPTable.Renderers.GradientHeaderRenderer();
			tableItem.TableModel.RowHeight += 3;
			tableItem.FullRowSelect = true;
			tableItem.EndUpdate();
		}

		/// <summary>
		/// A read-only text column; width 0 makes the hidden ID column.
		/// </summary>
		private static TextColumn Col(string text, int width)
		{
			TextColumn col = new TextColumn(text);
			col.Editable = false;
			if (width == 0)
				col.Visible = false;
			else
				col.Width = width;
			return col;
		}
		#endregion
	}
}
