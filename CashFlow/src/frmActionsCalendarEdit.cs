/*
 * Shows the action calendar entries valid on the day picked in dtpDate, and lets the user add or
 * delete entries or, in select mode, pick one and close with OK. Load fills the two lookup combos
 * from the ActionsPeriod and Classing tables and then fills the grid. Each later date change,
 * insert or delete refills the grid through FillDatagrid, which rebuilds the columns and the model
 * from Actions.LoadActionsCalendar. The grid's hidden first cell carries each entry's uID, which
 * Helpers.GetSelectedID reads back for delete and select.
 */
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
	/// Akciós naptár: melyik akciós időszakban melyik termékbesorolás akciós. A lista a megadott
	/// napon érvényes bejegyzéseket mutatja. Választó módban (IsSelected) a kiválasztott bejegyzés
	/// uID-jét OK-val adja vissza (ActionsCalendarID); a hívó ebből tölti be a termékeket.
	/// </summary>
	public class frmActionsCalendarEdit : System.Windows.Forms.Form
	{
		#region Változók deklarálása
		private CashFlow.Windows.Controls.InfoBarLite infoBar;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dtpDate;
		private XPTable.Models.Table table;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		/// <summary>
		/// Both lookup combos have AllowNull off, with a required-field message; Load fills them
		/// with uID as the value and cName as the text.
		/// </summary>
		private CashFlow.Windows.Controls.TextComboBox cmbActionsPeriod;
		private CashFlow.Windows.Controls.TextComboBox cmbClassing;
		private System.Windows.Forms.DateTimePicker dtpStart;
		private System.Windows.Forms.DateTimePicker dtpEnd;
		private System.Windows.Forms.DateTimePicker dtpEvent;
		private System.Windows.Forms.Panel panel1;
		private PinkieControls.ButtonXP btnSelect;
		private PinkieControls.ButtonXP btnInsert;
		private PinkieControls.ButtonXP btnDelete;
		private PinkieControls.ButtonXP btnCancel;
		private System.ComponentModel.Container components = null;

		private bool m_IsSelected = false;
		/// <summary>
		/// Stays Guid.Empty until btnSelect_Click stores a non-empty ID, and that happens only
		/// together with DialogResult OK.
		/// </summary>
		private Guid m_ActionsCalendarID = Guid.Empty;
		#endregion

		#region Public Properties
		/// <summary>
		/// A Load olvassa: igaz esetén a Kiválasztás gomb és a dupla kattintás OK-val zár.
		/// </summary>
		public bool IsSelected
		{
			// Write-only. Load reads the field once, so setting it after the form has loaded
			// changes only the double-click behaviour, not the title or the button.
			set { m_IsSelected = value; }
		}

		/// <summary>
		/// A kiválasztott naptárbejegyzés uID-je; csak OK után érvényes.
		/// </summary>
		public Guid ActionsCalendarID
		{
			get { return m_ActionsCalendarID; }
		}
		#endregion

		public frmActionsCalendarEdit()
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
			this.label1 = new System.Windows.Forms.Label();
			this.dtpDate = new System.Windows.Forms.DateTimePicker();
			this.table = new XPTable.Models.Table();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.cmbActionsPeriod = new CashFlow.Windows.Controls.TextComboBox();
			this.cmbClassing = new CashFlow.Windows.Controls.TextComboBox();
			this.dtpStart = new System.Windows.Forms.DateTimePicker();
			this.dtpEnd = new System.Windows.Forms.DateTimePicker();
			this.dtpEvent = new System.Windows.Forms.DateTimePicker();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnSelect = new PinkieControls.ButtonXP();
			this.btnInsert = new PinkieControls.ButtonXP();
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
			this.infoBar.Size = new System.Drawing.Size(520, 48);
			this.infoBar.TabIndex = 0;
			this.infoBar.TabStop = false;
			this.infoBar.Text1 = "Akciós naptár";
			this.infoBar.Text2 = "Akciós időszakok és termékbesorolások naptára";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 60);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.Text = "Érvényes a napon :";
			// 
			// dtpDate
			// 
			this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpDate.Location = new System.Drawing.Point(132, 56);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new System.Drawing.Size(120, 20);
			this.dtpDate.TabIndex = 1;
			this.dtpDate.ValueChanged += new System.EventHandler(this.dtpDate_ValueChanged);
			// 
			// table
			// 
			this.table.BackColor = System.Drawing.Color.FromArgb(237, 242, 249);
			this.table.ForeColor = System.Drawing.Color.FromArgb(14, 66, 121);
			this.table.Location = new System.Drawing.Point(8, 84);
			this.table.Name = "table";
			this.table.NoItemsText = "Erre a napra nincs bejegyzés";
			this.table.Size = new System.Drawing.Size(504, 176);
			this.table.TabIndex = 2;
			this.table.DoubleClick += new System.EventHandler(this.table_DoubleClick);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.cmbActionsPeriod);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.cmbClassing);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.dtpStart);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.dtpEnd);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.dtpEvent);
			this.groupBox1.Location = new System.Drawing.Point(8, 266);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(504, 112);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Új bejegyzés";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.Text = "Akciós időszak :";
			// 
			// cmbActionsPeriod
			// 
			this.cmbActionsPeriod.AllowNull = false;
			this.cmbActionsPeriod.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbActionsPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbActionsPeriod.Location = new System.Drawing.Point(116, 22);
			this.cmbActionsPeriod.Name = "cmbActionsPeriod";
			this.cmbActionsPeriod.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbActionsPeriod.Size = new System.Drawing.Size(372, 21);
			this.cmbActionsPeriod.TabIndex = 0;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.Text = "Termékbesorolás :";
			// 
			// cmbClassing
			// 
			this.cmbClassing.AllowNull = false;
			this.cmbClassing.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cmbClassing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbClassing.Location = new System.Drawing.Point(116, 50);
			this.cmbClassing.Name = "cmbClassing";
			this.cmbClassing.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.cmbClassing.Size = new System.Drawing.Size(372, 21);
			this.cmbClassing.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(12, 82);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 16);
			this.label4.Text = "Kezdet :";
			// 
			// dtpStart
			// 
			this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpStart.Location = new System.Drawing.Point(56, 80);
			this.dtpStart.Name = "dtpStart";
			this.dtpStart.Size = new System.Drawing.Size(100, 20);
			this.dtpStart.TabIndex = 2;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(164, 82);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(32, 16);
			this.label5.Text = "Vége :";
			// 
			// dtpEnd
			// 
			this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpEnd.Location = new System.Drawing.Point(200, 80);
			this.dtpEnd.Name = "dtpEnd";
			this.dtpEnd.Size = new System.Drawing.Size(100, 20);
			this.dtpEnd.TabIndex = 3;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(312, 82);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(72, 16);
			this.label6.Text = "Esemény :";
			// 
			// dtpEvent
			// 
			this.dtpEvent.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpEvent.Location = new System.Drawing.Point(388, 80);
			this.dtpEvent.Name = "dtpEvent";
			this.dtpEvent.Size = new System.Drawing.Size(100, 20);
			this.dtpEvent.TabIndex = 4;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnSelect);
			this.panel1.Controls.Add(this.btnInsert);
			this.panel1.Controls.Add(this.btnDelete);
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(520, 48);
			this.panel1.TabIndex = 4;
			// 
			// btnSelect
			// 
			this.btnSelect.DefaultScheme = true;
			this.btnSelect.Location = new System.Drawing.Point(184, 12);
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Size = new System.Drawing.Size(80, 24);
			this.btnSelect.TabIndex = 0;
			this.btnSelect.Text = "Kiválasztás";
			this.btnSelect.Visible = false;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnInsert
			// 
			this.btnInsert.DefaultScheme = true;
			this.btnInsert.Location = new System.Drawing.Point(8, 12);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(80, 24);
			this.btnInsert.TabIndex = 1;
			this.btnInsert.Text = "Új beszúrás";
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.DefaultScheme = true;
			this.btnDelete.Location = new System.Drawing.Point(96, 12);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(80, 24);
			this.btnDelete.TabIndex = 2;
			this.btnDelete.Text = "Törlés";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(432, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 3;
			this.btnCancel.Text = "Bezár";
			// 
			// frmActionsCalendarEdit
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(520, 432);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dtpDate);
			this.Controls.Add(this.table);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.infoBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmActionsCalendarEdit";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Akciós naptár";
			this.Load += new System.EventHandler(this.frmActionsCalendarEdit_Load);
			((System.ComponentModel.ISupportInitialize)(this.table)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region * frmActionsCalendarEdit_Load *
		private void frmActionsCalendarEdit_Load(object sender, System.EventArgs e)
		{
			try
			{
				// Select mode only relabels the form and reveals btnSelect; insert and delete stay
				// available.
				if(m_IsSelected)
				{
					this.Text			= "Akciós naptár választás";
					infoBar.Text2		= "Válassza ki a naptárbejegyzést, amelynek termékeit átveszi";
					btnSelect.Visible	= true;
				}

				// uID becomes each item's value, and btnInsert_Click later parses SelectedValue
				// back into a Guid.
				cmbActionsPeriod.LoadListItem(SqlHelpers.RunSqlReturnDataSet("SELECT uID, cName FROM ActionsPeriod ORDER BY cName").Tables[0], "uID", "cName", false);
				cmbClassing.LoadListItem(SqlHelpers.RunSqlReturnDataSet("SELECT uID, cName FROM Classing ORDER BY cName").Tables[0], "uID", "cName", false);

				FillDatagrid();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion

		#region * FillDatagrid *
		/// <summary>
		/// A dtpDate napján érvényes bejegyzések listája; az első sor lesz kiválasztva.
		/// </summary>
		private void FillDatagrid()
		{
			// Only the date part is passed, so the time of day in the picker has no effect on
			// which entries appear.
			DataSet ds = new Actions().LoadActionsCalendar(dtpDate.Value.Date);

			table.BeginUpdate();
			try
			{
				TextColumn uIDColumn		= new TextColumn("ID");
				uIDColumn.Editable			= false;
				uIDColumn.Visible			= false;
				TextColumn periodColumn		= new TextColumn("Akciós időszak");
				periodColumn.Editable		= false;
				periodColumn.Width			= 230;
				TextColumn classingColumn	= new TextColumn("Termékbesorolás");
				classingColumn.Editable		= false;
				classingColumn.Width		= 250;
				// Columns are recreated on every call: the uID sits in the hidden first cell, and
				// the period and classing names in cells 1 and 2.
				table.ColumnModel			= new ColumnModel(new Column[] {uIDColumn, periodColumn, classingColumn});

				TableModel tm = new TableModel();
				// A DataSet without tables yields an empty model, and the table then shows its
				// NoItemsText.
				if (ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
						tm.Rows.Add(new Row(new Cell[] { new Cell(dr["uID"].ToString()), new Cell(dr["ActionsPeriod"].ToString()), new Cell(dr["Classing"].ToString()) }));
				}

				table.TableModel				= tm;
				table.HeaderRenderer			= new GradientHeaderRenderer();
				// Applied to a freshly created model, so the height grows by 3 once per refill and
				// does not accumulate.
				table.TableModel.RowHeight		+= 3;
				table.FullRowSelect				= true;
			}
			finally
			{
				table.EndUpdate();
			}
			// Runs after EndUpdate and selects row 0 at column 1, the first visible column.
			table.TableModel.Selections.SelectCell(0, 1);
		}

		/// <summary>
		/// Also reached when btnInsert_Click moves dtpDate to a new entry's start day.
		/// </summary>
		private void dtpDate_ValueChanged(object sender, System.EventArgs e)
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
		#endregion

		#region * Commands *
		/// <summary>
		/// Új bejegyzés a választott időszakra és besorolásra. Az év, a hónap és a hónapon belüli
		/// dekád (1-3) a kezdő napból adódik. Utána a lista a kezdő napra áll.
		/// </summary>
		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			try
			{
				// When Helpers.CheckData returns false, nothing is saved.
				if (!Helpers.CheckData(this)) return;

				// Both bounds are compared as dates only, so equal start and end days are
				// accepted.
				DateTime start	= dtpStart.Value.Date;
				DateTime end	= dtpEnd.Value.Date;
				if (start > end)
				{
					MessageBox.Show("A kezdet nem lehet későbbi időpont a végénél!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// Days 1–10 give 1, 11–20 give 2, and 21 onward give 3. For example, day 15 gives
				// 14/10+1 = 2, and day 31 gives 30/10+1 = 4, which Math.Min caps to 3. Year and
				// month also come from start, so an entry spanning months is filed under its
				// starting month.
				int monthNumber = Math.Min((start.Day - 1) / 10 + 1, 3);
				// The Guid constructor throws on a SelectedValue whose text is not a Guid, and the
				// catch below then shows the save error.
				new Actions().SaveActionsCalendar(new Guid(cmbClassing.SelectedValue.ToString()), new Guid(cmbActionsPeriod.SelectedValue.ToString()),
					start, end, dtpEvent.Value.Date, start.Year, start.Month, monthNumber, Helpers.actUser.UserName);

				// Assigning a different date raises ValueChanged, whose handler refills the grid.
				// When the date already matches, no event fires, so the grid is refilled directly;
				// either way it is loaded once for the entry's start day.
				if (dtpDate.Value.Date != start) dtpDate.Value = start;
				else FillDatagrid();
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
				// An empty ID ends the handler without asking or deleting.
				if (ID == Guid.Empty) return;
				// Any answer other than Yes leaves the entry in place.
				if (MessageBox.Show("Biztos, hogy törölni akarja a naptárbejegyzést ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;

				new Actions().DeleteActionsCalendar(ID);
				FillDatagrid();
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void table_DoubleClick(object sender, System.EventArgs e)
		{
			// Outside select mode a double-click does nothing.
			if (m_IsSelected) btnSelect_Click(null, null);
		}

		private void btnSelect_Click(object sender, System.EventArgs e)
		{
			try
			{
				Guid ID = Helpers.GetSelectedID(table);
				if (ID == Guid.Empty) return;

				m_ActionsCalendarID	= ID;
				// Setting DialogResult closes the modal form; ActionsCalendarID is stored first so
				// the caller can read it after ShowDialog returns.
				this.DialogResult	= DialogResult.OK;
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion
	}
}
