/*
 * Maintains currencies and their exchange rates in two linked XPTable lists: currencies on the
 * left, and the rates of the selected currency on the right. FillCurrency and FillItems rebuild
 * each list from scratch through SetColumns and SetRows. Every row starts with a hidden column
 * holding the record's uID as text. Selecting a currency copies its cells into the edit boxes and
 * reloads its rates, while selecting a rate reloads that rate from the database into the pickers
 * and price box. The insert, modify and delete buttons validate the fields, call the Currency
 * business object, then refill the list and reselect the affected or first row.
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
	/// Devizanemek (Currency) és árfolyamaik (CurrencyItem) karbantartása. Egy devizanem
	/// árfolyamainak érvényességi időszakai nem fedhetik egymást (Currency.IsCurrItemDateOk).
	/// </summary>
	public class frmCurrency : System.Windows.Forms.Form
	{
		#region Változók deklarálása
		private CashFlow.Windows.Controls.InfoBarLite infoBar;
		private XPTable.Models.Table tableCurrency;
		private XPTable.Models.Table tableItems;
		private System.Windows.Forms.GroupBox grpCurrency;
		private System.Windows.Forms.GroupBox grpItem;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private CashFlow.Windows.Controls.McTextBox txtCurrency;
		private CashFlow.Windows.Controls.McTextBox txtShort;
		private CashFlow.Windows.Controls.McTextBox txtRemark;
		private System.Windows.Forms.DateTimePicker dtpFrom;
		private System.Windows.Forms.DateTimePicker dtpTo;
		private CashFlow.Windows.Controls.McTextBox txtPrice;
		private PinkieControls.ButtonXP btnInsert;
		private PinkieControls.ButtonXP btnModify;
		private PinkieControls.ButtonXP btnDelete;
		private PinkieControls.ButtonXP btnItemInsert;
		private PinkieControls.ButtonXP btnItemModify;
		private PinkieControls.ButtonXP btnItemDelete;
		private PinkieControls.ButtonXP btnCancel;
		private System.ComponentModel.Container components = null;
		#endregion

		public frmCurrency()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is only created when the designer adds components needing disposal, so it
			// can be null here.
			if( disposing && components != null ) components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.infoBar = new CashFlow.Windows.Controls.InfoBarLite();
			this.tableCurrency = new XPTable.Models.Table();
			this.tableItems = new XPTable.Models.Table();
			this.grpCurrency = new System.Windows.Forms.GroupBox();
			this.grpItem = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtCurrency = new CashFlow.Windows.Controls.McTextBox();
			this.txtShort = new CashFlow.Windows.Controls.McTextBox();
			this.txtRemark = new CashFlow.Windows.Controls.McTextBox();
			this.dtpFrom = new System.Windows.Forms.DateTimePicker();
			this.dtpTo = new System.Windows.Forms.DateTimePicker();
			this.txtPrice = new CashFlow.Windows.Controls.McTextBox();
			this.btnInsert = new PinkieControls.ButtonXP();
			this.btnModify = new PinkieControls.ButtonXP();
			this.btnDelete = new PinkieControls.ButtonXP();
			this.btnItemInsert = new PinkieControls.ButtonXP();
			this.btnItemModify = new PinkieControls.ButtonXP();
			this.btnItemDelete = new PinkieControls.ButtonXP();
			this.btnCancel = new PinkieControls.ButtonXP();
			((System.ComponentModel.ISupportInitialize)(this.tableCurrency)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tableItems)).BeginInit();
			this.grpCurrency.SuspendLayout();
			this.grpItem.SuspendLayout();
			this.SuspendLayout();
			// 
			// infoBar
			// 
			this.infoBar.BackColor = System.Drawing.Color.FromArgb(216, 228, 248);
			this.infoBar.BackStyle = CashFlow.Windows.Controls.BackStyle.SolidColor;
			this.infoBar.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBar.Name = "infoBar";
			this.infoBar.Size = new System.Drawing.Size(720, 48);
			this.infoBar.TabIndex = 0;
			this.infoBar.TabStop = false;
			this.infoBar.Text1 = "Devizanemek";
			this.infoBar.Text2 = "Devizanemek és árfolyamaik karbantartása";
			// 
			// tableCurrency
			// 
			this.tableCurrency.BackColor = System.Drawing.Color.FromArgb(237, 242, 249);
			this.tableCurrency.ForeColor = System.Drawing.Color.FromArgb(14, 66, 121);
			this.tableCurrency.Location = new System.Drawing.Point(8, 56);
			this.tableCurrency.Name = "tableCurrency";
			this.tableCurrency.NoItemsText = "Üres lista";
			this.tableCurrency.Size = new System.Drawing.Size(344, 200);
			this.tableCurrency.TabIndex = 1;
			this.tableCurrency.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.tableCurrency_SelectionChanged);
			// 
			// tableItems
			// 
			this.tableItems.BackColor = System.Drawing.Color.FromArgb(237, 242, 249);
			this.tableItems.ForeColor = System.Drawing.Color.FromArgb(14, 66, 121);
			this.tableItems.Location = new System.Drawing.Point(368, 56);
			this.tableItems.Name = "tableItems";
			this.tableItems.NoItemsText = "Nincs árfolyam";
			this.tableItems.Size = new System.Drawing.Size(344, 200);
			this.tableItems.TabIndex = 5;
			this.tableItems.SelectionChanged += new XPTable.Events.SelectionEventHandler(this.tableItems_SelectionChanged);
			// 
			// grpCurrency
			// 
			this.grpCurrency.Controls.Add(this.label1);
			this.grpCurrency.Controls.Add(this.txtCurrency);
			this.grpCurrency.Controls.Add(this.label2);
			this.grpCurrency.Controls.Add(this.txtShort);
			this.grpCurrency.Controls.Add(this.label3);
			this.grpCurrency.Controls.Add(this.txtRemark);
			this.grpCurrency.Location = new System.Drawing.Point(8, 260);
			this.grpCurrency.Name = "grpCurrency";
			this.grpCurrency.Size = new System.Drawing.Size(344, 108);
			this.grpCurrency.TabIndex = 2;
			this.grpCurrency.TabStop = false;
			this.grpCurrency.Text = "Devizanem";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 24);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(84, 16);
			this.label1.Text = "Név :";
			// 
			// txtCurrency
			// 
			this.txtCurrency.AllowNull = false;
			this.txtCurrency.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCurrency.Location = new System.Drawing.Point(100, 22);
			this.txtCurrency.MaxLength = 25;
			this.txtCurrency.Name = "txtCurrency";
			this.txtCurrency.NullErrorMessage = "A devizanem nevének megadása kötelező!";
			this.txtCurrency.Size = new System.Drawing.Size(228, 20);
			this.txtCurrency.TabIndex = 0;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(84, 16);
			this.label2.Text = "Rövid név :";
			// 
			// txtShort
			// 
			this.txtShort.AllowNull = false;
			this.txtShort.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtShort.Location = new System.Drawing.Point(100, 48);
			this.txtShort.MaxLength = 5;
			this.txtShort.Name = "txtShort";
			this.txtShort.NullErrorMessage = "A rövid név megadása kötelező!";
			this.txtShort.Size = new System.Drawing.Size(60, 20);
			this.txtShort.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 76);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(84, 16);
			this.label3.Text = "Megjegyzés :";
			// 
			// txtRemark
			// 
			this.txtRemark.AllowNull = true;
			this.txtRemark.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRemark.Location = new System.Drawing.Point(100, 74);
			this.txtRemark.MaxLength = 250;
			this.txtRemark.Name = "txtRemark";
			this.txtRemark.Size = new System.Drawing.Size(228, 20);
			this.txtRemark.TabIndex = 2;
			// 
			// grpItem
			// 
			this.grpItem.Controls.Add(this.label4);
			this.grpItem.Controls.Add(this.dtpFrom);
			this.grpItem.Controls.Add(this.label5);
			this.grpItem.Controls.Add(this.dtpTo);
			this.grpItem.Controls.Add(this.label6);
			this.grpItem.Controls.Add(this.txtPrice);
			this.grpItem.Location = new System.Drawing.Point(368, 260);
			this.grpItem.Name = "grpItem";
			this.grpItem.Size = new System.Drawing.Size(344, 108);
			this.grpItem.TabIndex = 6;
			this.grpItem.TabStop = false;
			this.grpItem.Text = "Árfolyam";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(12, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 16);
			this.label4.Text = "Érvényes -tól :";
			// 
			// dtpFrom
			// 
			this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpFrom.Location = new System.Drawing.Point(112, 22);
			this.dtpFrom.Name = "dtpFrom";
			this.dtpFrom.Size = new System.Drawing.Size(120, 20);
			this.dtpFrom.TabIndex = 0;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(12, 50);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(96, 16);
			this.label5.Text = "Érvényes -ig :";
			// 
			// dtpTo
			// 
			this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpTo.Location = new System.Drawing.Point(112, 48);
			this.dtpTo.Name = "dtpTo";
			this.dtpTo.Size = new System.Drawing.Size(120, 20);
			this.dtpTo.TabIndex = 1;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(12, 76);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(96, 16);
			this.label6.Text = "Árfolyam (Ft) :";
			// 
			// txtPrice
			// 
			this.txtPrice.AllowNull = false;
			this.txtPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPrice.Location = new System.Drawing.Point(112, 74);
			this.txtPrice.MaxLength = 15;
			this.txtPrice.Name = "txtPrice";
			this.txtPrice.NullErrorMessage = "Az árfolyam megadása kötelező!";
			this.txtPrice.Size = new System.Drawing.Size(120, 20);
			this.txtPrice.TabIndex = 2;
			this.txtPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.txtPrice.Validation = CashFlow.Windows.Controls.ValidationType.Double;
			this.txtPrice.ValidCharSet = "0123456789,";
			// 
			// btnInsert
			// 
			this.btnInsert.DefaultScheme = true;
			this.btnInsert.Location = new System.Drawing.Point(8, 376);
			this.btnInsert.Name = "btnInsert";
			this.btnInsert.Size = new System.Drawing.Size(80, 24);
			this.btnInsert.TabIndex = 3;
			this.btnInsert.Text = "Új devizanem";
			this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
			// 
			// btnModify
			// 
			this.btnModify.DefaultScheme = true;
			this.btnModify.Location = new System.Drawing.Point(96, 376);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size(80, 24);
			this.btnModify.TabIndex = 4;
			this.btnModify.Text = "Módosítás";
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.DefaultScheme = true;
			this.btnDelete.Location = new System.Drawing.Point(184, 376);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(80, 24);
			this.btnDelete.TabIndex = 5;
			this.btnDelete.Text = "Törlés";
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnItemInsert
			// 
			this.btnItemInsert.DefaultScheme = true;
			this.btnItemInsert.Location = new System.Drawing.Point(368, 376);
			this.btnItemInsert.Name = "btnItemInsert";
			this.btnItemInsert.Size = new System.Drawing.Size(80, 24);
			this.btnItemInsert.TabIndex = 7;
			this.btnItemInsert.Text = "Új árfolyam";
			this.btnItemInsert.Click += new System.EventHandler(this.btnItemInsert_Click);
			// 
			// btnItemModify
			// 
			this.btnItemModify.DefaultScheme = true;
			this.btnItemModify.Location = new System.Drawing.Point(456, 376);
			this.btnItemModify.Name = "btnItemModify";
			this.btnItemModify.Size = new System.Drawing.Size(80, 24);
			this.btnItemModify.TabIndex = 8;
			this.btnItemModify.Text = "Módosítás";
			this.btnItemModify.Click += new System.EventHandler(this.btnItemModify_Click);
			// 
			// btnItemDelete
			// 
			this.btnItemDelete.DefaultScheme = true;
			this.btnItemDelete.Location = new System.Drawing.Point(544, 376);
			this.btnItemDelete.Name = "btnItemDelete";
			this.btnItemDelete.Size = new System.Drawing.Size(80, 24);
			this.btnItemDelete.TabIndex = 9;
			this.btnItemDelete.Text = "Törlés";
			this.btnItemDelete.Click += new System.EventHandler(this.btnItemDelete_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(632, 420);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(80, 24);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Bezár";
			// 
			// frmCurrency
			// 
			this.CancelButton = this.btnCancel;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(720, 456);
			this.Controls.Add(this.tableCurrency);
			this.Controls.Add(this.grpCurrency);
			this.Controls.Add(this.btnInsert);
			this.Controls.Add(this.btnModify);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.tableItems);
			this.Controls.Add(this.grpItem);
			this.Controls.Add(this.btnItemInsert);
			this.Controls.Add(this.btnItemModify);
			this.Controls.Add(this.btnItemDelete);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.infoBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCurrency";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Devizanemek";
			this.Load += new System.EventHandler(this.frmCurrency_Load);
			((System.ComponentModel.ISupportInitialize)(this.tableCurrency)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tableItems)).EndInit();
			this.grpCurrency.ResumeLayout(false);
			this.grpItem.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region * frmCurrency_Load *
		/// <summary>
		/// Fills the currency list without a preselected ID, then selects the first row (column 1,
		/// because column 0 is hidden).
		/// </summary>
		private void frmCurrency_Load(object sender, System.EventArgs e)
		{
			try
			{
				FillCurrency(Guid.Empty);
				tableCurrency.TableModel.Selections.SelectCell(0, 1);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion

		#region * Lists *
		/// <summary>
		/// Egy új, rejtett ID oszloppal kezdődő táblamodellt tesz a táblára.
		/// </summary>
		private static void SetColumns(XPTable.Models.Table table, string[] names, int[] widths)
		{
			// One more column than names, because index 0 is the hidden ID column, and widths must
			// have at least names.Length entries, e.g. 3 names and 3 widths give 4 columns.
			Column[] columns = new Column[names.Length + 1];
			columns[0] = new TextColumn("ID");
			columns[0].Visible = false;
			for (int i = 0; i < names.Length; i++)
			{
				columns[i + 1] = new TextColumn(names[i]);
				columns[i + 1].Width = widths[i];
			}
			// Every column is read-only, so edits happen only through the text boxes and pickers
			// below the lists.
			foreach (Column c in columns) c.Editable = false;
			table.ColumnModel = new ColumnModel(columns);
		}

		private static void SetRows(XPTable.Models.Table table, TableModel tm, Guid ID)
		{
			table.TableModel			= tm;
			table.HeaderRenderer		= new GradientHeaderRenderer();
			table.TableModel.RowHeight	+= 3;
			table.FullRowSelect			= true;
			// Ends the BeginUpdate that each Fill method opens before calling SetColumns, so the
			// two calls must stay paired.
			table.EndUpdate();

			// Reselects by comparing the hidden column's text with ID.ToString(), selecting column
			// 1 so that the visible part of the row is highlighted.
			for (int i = 0; i < tm.Rows.Count; i++)
				if (tm.Rows[i].Cells[0].Text == ID.ToString()) tm.Selections.SelectCell(i, 1);
		}

		/// <summary>
		/// Az aktív devizanemek listája; kiválasztja az ID-hez tartozót.
		/// </summary>
		private void FillCurrency(Guid ID)
		{
			tableCurrency.BeginUpdate();
			SetColumns(tableCurrency, new string[] {"Név", "Rövid név", "Megjegyzés"}, new int[] {110, 70, 140});

			TableModel tm = new TableModel();
			DataSet ds = new Currency().SelectAll();
			if (ds.Tables.Count > 0)
			{
				foreach (DataRow dr in ds.Tables[0].Rows)
					tm.Rows.Add(new Row(new Cell[] { new Cell(dr["uID"].ToString()), new Cell(dr["cCurrency"].ToString()),
													 new Cell(dr["cCurrencyShort"].ToString()), new Cell(dr["cRemark"].ToString()) }));
			}
			SetRows(tableCurrency, tm, ID);
			// With no currency selected the rate list must not show another currency's rates.
			if (tableCurrency.SelectedIndicies.Length == 0) FillItems(Guid.Empty);
		}

		/// <summary>
		/// A kiválasztott devizanem aktív árfolyamai, a legújabb elöl.
		/// </summary>
		private void FillItems(Guid ID)
		{
			// The rates shown belong to the currency selected in tableCurrency, while the ID
			// parameter is only the rate to reselect afterwards.
			Guid currID = Helpers.GetSelectedID(tableCurrency);

			tableItems.BeginUpdate();
			SetColumns(tableItems, new string[] {"Érvényes -tól", "Érvényes -ig", "Árfolyam"}, new int[] {100, 100, 110});

			TableModel tm = new TableModel();
			// Without a selected currency no query is made, and the rate list is replaced by an
			// empty model.
			if (currID != Guid.Empty)
			{
				DataSet ds = new Currency().SelectAllItem(currID);
				if (ds.Tables.Count > 0)
				{
					foreach (DataRow dr in ds.Tables[0].Rows)
						tm.Rows.Add(new Row(new Cell[] { new Cell(dr["uID"].ToString()),
														 new Cell(Convert.ToDateTime(dr["dFrom"]).ToString("yyyy.MM.dd")),
														 new Cell(Convert.ToDateTime(dr["dTo"]).ToString("yyyy.MM.dd")),
														 new Cell(dr["nCurrPrice"].ToString()) }));
				}
			}
			SetRows(tableItems, tm, ID);
		}

		private void tableCurrency_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			try
			{
				// With nothing selected the edit boxes keep their previous contents.
				if (tableCurrency.SelectedIndicies.Length == 0) return;

				// Columns 1 to 3 are the Név, Rövid név and Megjegyzés columns built in
				// FillCurrency, because index 0 is the hidden ID.
				txtCurrency.Text	= Helpers.GetTableData(tableCurrency, 1);
				txtShort.Text		= Helpers.GetTableData(tableCurrency, 2);
				txtRemark.Text		= Helpers.GetTableData(tableCurrency, 3);
				FillItems(Guid.Empty);
				// Selecting the first rate fills the rate fields, so they match the newly chosen
				// currency.
				tableItems.TableModel.Selections.SelectCell(0, 1);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void tableItems_SelectionChanged(object sender, XPTable.Events.SelectionEventArgs e)
		{
			try
			{
				Guid ID = Helpers.GetSelectedID(tableItems);
				if (ID == Guid.Empty) return;

				// The pickers and price box get the stored values, not the formatted text from the
				// list cells.
				DataSet ds = new Currency().SelectItemByID(ID);
				if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				{
					DataRow dr		= ds.Tables[0].Rows[0];
					dtpFrom.Value	= Convert.ToDateTime(dr["dFrom"]);
					dtpTo.Value		= Convert.ToDateTime(dr["dTo"]);
					txtPrice.Text	= dr["nCurrPrice"].ToString();
				}
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion

		#region * Currency commands *
		/// <summary>
		/// A devizanem kötelező mezői; a két csoport mezőit külön kell ellenőrizni.
		/// </summary>
		private bool CheckCurrency()
		{
			// Uses the non-short-circuit & so that txtShort.Validate() runs even when txtCurrency
			// fails, checking both required fields in one click.
			return txtCurrency.Validate() & txtShort.Validate();
		}

		private void btnInsert_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (!CheckCurrency()) return;

				// The key is generated here so that FillCurrency(ID) can find and select the new
				// row after saving.
				Guid ID = Guid.NewGuid();
				// Only an insert records the acting user's ID, and Update does not pass it.
				new Currency().Insert(ID, txtCurrency.Text, txtShort.Text, txtRemark.Text, Helpers.actUser.UserID);
				FillCurrency(ID);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Kivétel keletkezett az adatok mentése közben!", ex);
			}
		}

		private void btnModify_Click(object sender, System.EventArgs e)
		{
			try
			{
				Guid ID = Helpers.GetSelectedID(tableCurrency);
				// The selection check comes first, so nothing is validated when no currency is
				// selected.
				if (ID == Guid.Empty || !CheckCurrency()) return;

				new Currency().Update(ID, txtCurrency.Text, txtShort.Text, txtRemark.Text);
				FillCurrency(ID);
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
				Guid ID = Helpers.GetSelectedID(tableCurrency);
				if (ID == Guid.Empty) return;
				if (MessageBox.Show("Biztos, hogy törölni akarja a devizanemet ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;

				new Currency().Delete(ID);
				// Once the deleted row is gone, the list is rebuilt and the first currency is
				// selected.
				FillCurrency(Guid.Empty);
				tableCurrency.TableModel.Selections.SelectCell(0, 1);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion

		#region * Rate commands *
		/// <summary>
		/// Az árfolyam kötelező mezője és érvényessége: a kezdet nem lehet a vég után, és az
		/// időszak nem fedheti a devizanem egy másik árfolyamát (itemID a módosított árfolyam).
		/// </summary>
		private bool CheckItem(Guid currID, Guid itemID)
		{
			// A missing currency selection fails silently, while an empty or invalid price is
			// reported by txtPrice.Validate().
			if (currID == Guid.Empty || !txtPrice.Validate()) return false;

			// Only the calendar days are compared, so two values on the same day with different
			// times pass.
			if (dtpFrom.Value.Date > dtpTo.Value.Date)
			{
				MessageBox.Show("Az érvényesség kezdete nem lehet későbbi a végénél!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			// On insert itemID is Guid.Empty, and on modify it is the edited rate's own ID, passed
			// to IsCurrItemDateOk along with the currency and the two dates.
			if (!new Currency().IsCurrItemDateOk(currID, itemID, dtpFrom.Value, dtpTo.Value))
			{
				MessageBox.Show("A megadott időszakra már van rögzített árfolyam!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}
			return true;
		}

		private void btnItemInsert_Click(object sender, System.EventArgs e)
		{
			try
			{
				Guid currID = Helpers.GetSelectedID(tableCurrency);
				if (!CheckItem(currID, Guid.Empty)) return;

				Guid ID = Guid.NewGuid();
				// Dates are saved without their time part, and the price text, whose allowed
				// characters are digits and the comma, is converted by Helpers.ConvertToDouble.
				new Currency().InsertItem(ID, currID, dtpFrom.Value.Date, dtpTo.Value.Date, Helpers.ConvertToDouble(txtPrice.Text), Helpers.actUser.UserID);
				FillItems(ID);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Kivétel keletkezett az adatok mentése közben!", ex);
			}
		}

		private void btnItemModify_Click(object sender, System.EventArgs e)
		{
			try
			{
				Guid ID = Helpers.GetSelectedID(tableItems);
				// The rate ID comes from tableItems and the currency from tableCurrency, so the
				// overlap check runs against the rates of the selected currency.
				if (ID == Guid.Empty || !CheckItem(Helpers.GetSelectedID(tableCurrency), ID)) return;

				// Only dates and price change, and the rate's currency is not sent to UpdateItem.
				new Currency().UpdateItem(ID, dtpFrom.Value.Date, dtpTo.Value.Date, Helpers.ConvertToDouble(txtPrice.Text));
				FillItems(ID);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Kivétel keletkezett az adatok mentése közben!", ex);
			}
		}

		private void btnItemDelete_Click(object sender, System.EventArgs e)
		{
			try
			{
				Guid ID = Helpers.GetSelectedID(tableItems);
				if (ID == Guid.Empty) return;
				if (MessageBox.Show("Biztos, hogy törölni akarja az árfolyamot ?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes) return;

				new Currency().DeleteItem(ID);
				// After the rates are reloaded for the same currency, the first remaining rate is
				// selected.
				FillItems(Guid.Empty);
				tableItems.TableModel.Selections.SelectCell(0, 1);
			}
			catch (Exception ex)
			{
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion
	}
}
