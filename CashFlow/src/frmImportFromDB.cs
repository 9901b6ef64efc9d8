/*
 * Copies data from a chosen database file into the working database, replacing some tables and
 * patching others. The user picks a file with the browse button, and the Import handler passes it
 * to Helpers.DecompressDB. It then reads the ProgramType setting and runs either ImportOffice or
 * ImportWareHouse; both open CashFlow_.idm in the application folder through a Jet OLE DB
 * connection. Each import calls CheckVersion first, reads every source table into DataSets before
 * writing anything, then writes between SqlHelpers.BeginTransaction and CommitTransaction and
 * stamps OwnData.SynchronDate with the picked file's creation time. The two imports own different
 * invoice types and split Speditor rows by whether their number contains FS.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using PinkieControls;
using System.IO;
using CashFlow.Windows.Controls;
using CashFlow.BusinessLogic;

namespace CashFlow
{
	/// <summary>
	/// Modal dialog that hosts the whole import. Apart from the controls, all state between steps
	/// lives in local variables of the import methods; the controls that matter are the path box,
	/// the Import button (disabled while an import runs) and the progress bar.
	/// </summary>
	public class frmImportFromDB : System.Windows.Forms.Form
	{
		private CashFlow.Windows.Controls.InfoBarLite infoBarLite1;
		private System.Windows.Forms.Button btnCashDir;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel3;
		/// <summary>
		/// DialogResult Cancel closes the dialog when it is shown modally.
		/// </summary>
		private PinkieControls.ButtonXP btnCancel;
		/// <summary>
		/// DialogResult None keeps the dialog open after a click. The import methods disable this
		/// button for the duration of a run and enable it again on every exit path they have.
		/// </summary>
		private PinkieControls.ButtonXP btnImport;
		/// <summary>
		/// Hidden until an import has counted its source rows. Its Maximum becomes the sum of all
		/// row counts, and each processed row adds one to Value.
		/// </summary>
		private System.Windows.Forms.ProgressBar progressBar;
		/// <summary>
		/// Filters for .dat files. After OK its FileName becomes the path text, which is the only
		/// way that text gets filled because the path box is disabled.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog ofDialog;
		/// <summary>
		/// Disabled in the designer, so it only displays the path set by btnCashDir_Click.
		/// btnImport_Click treats empty text as no file chosen.
		/// </summary>
		private CashFlow.Windows.Controls.McTextBox txtCashPath;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Only builds the controls; nothing is read or imported until the user clicks Import.
		/// </summary>
		public frmImportFromDB()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Standard designer disposal: releases the components container when disposing, then lets
		/// the base form release its controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer-built layout, top to bottom: a header bar, a label, the disabled path box and
		/// browse button, the hidden progress bar, and a bottom panel with Import and Close. The
		/// wiring here connects the browse button to btnCashDir_Click and Import to
		/// btnImport_Click. The form is a fixed, centred dialog with no minimize or maximize box
		/// and no taskbar entry.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmImportFromDB));
			this.infoBarLite1 = new CashFlow.Windows.Controls.InfoBarLite();
			this.txtCashPath = new CashFlow.Windows.Controls.McTextBox();
			this.btnCashDir = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.btnCancel = new PinkieControls.ButtonXP();
			this.btnImport = new PinkieControls.ButtonXP();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.ofDialog = new System.Windows.Forms.OpenFileDialog();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// infoBarLite1
			// 
			this.infoBarLite1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(216)), ((System.Byte)(228)), ((System.Byte)(248)));
			this.infoBarLite1.BackStyle = CashFlow.Windows.Controls.BackStyle.Color;
			this.infoBarLite1.BorderSide = System.Windows.Forms.Border3DSide.Bottom;
			this.infoBarLite1.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
			this.infoBarLite1.Dock = System.Windows.Forms.DockStyle.Top;
			this.infoBarLite1.GradientEndColor = System.Drawing.Color.White;
			this.infoBarLite1.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.infoBarLite1.GradientStartColor = System.Drawing.Color.DeepSkyBlue;
			this.infoBarLite1.Image = ((System.Drawing.Image)(resources.GetObject("infoBarLite1.Image")));
			this.infoBarLite1.ImageAlign = CashFlow.Windows.Controls.ImageAlignment.MiddleRight;
			this.infoBarLite1.ImageOffsetX = 2;
			this.infoBarLite1.ImageOffsetY = 0;
			this.infoBarLite1.Location = new System.Drawing.Point(0, 0);
			this.infoBarLite1.Name = "infoBarLite1";
			this.infoBarLite1.Size = new System.Drawing.Size(464, 56);
			this.infoBarLite1.TabIndex = 1;
			this.infoBarLite1.TabStop = false;
			this.infoBarLite1.Text1 = "Adatbázis szinkronizáció";
			this.infoBarLite1.Text1Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
			this.infoBarLite1.Text1ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text1OffsetX = 0;
			this.infoBarLite1.Text1OffsetY = 0;
			this.infoBarLite1.Text2 = "Adja meg az adatbázis elérési útvonalát";
			this.infoBarLite1.Text2Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.infoBarLite1.Text2ForeColor = System.Drawing.SystemColors.ControlText;
			this.infoBarLite1.Text2OffsetX = 20;
			this.infoBarLite1.Text2OffsetY = 0;
			// 
			// txtCashPath
			// 
			this.txtCashPath.AllowNull = true;
			this.txtCashPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtCashPath.Enabled = false;
			this.txtCashPath.InvalidCharSet = "";
			this.txtCashPath.Location = new System.Drawing.Point(16, 96);
			this.txtCashPath.Multiline = true;
			this.txtCashPath.Name = "txtCashPath";
			this.txtCashPath.NullErrorMessage = "Kötelezően kitöltendő mező!";
			this.txtCashPath.Size = new System.Drawing.Size(344, 48);
			this.txtCashPath.TabIndex = 7;
			this.txtCashPath.Text = "";
			this.txtCashPath.Validation = CashFlow.Windows.Controls.ValidationType.None;
			this.txtCashPath.ValidationErrorMessage = "Érvényesítési hiba!";
			this.txtCashPath.ValidationMask = "";
			this.txtCashPath.ValidCharSet = "";
			// 
			// btnCashDir
			// 
			this.btnCashDir.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCashDir.Location = new System.Drawing.Point(368, 96);
			this.btnCashDir.Name = "btnCashDir";
			this.btnCashDir.Size = new System.Drawing.Size(40, 24);
			this.btnCashDir.TabIndex = 8;
			this.btnCashDir.Text = "...";
			this.btnCashDir.Click += new System.EventHandler(this.btnCashDir_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(208, 16);
			this.label1.TabIndex = 6;
			this.label1.Text = "Adatbázis elérési útvonala :";
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.btnCancel);
			this.panel3.Controls.Add(this.btnImport);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 176);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(464, 48);
			this.panel3.TabIndex = 10;
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnCancel.DefaultScheme = true;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Hint = "";
			this.btnCancel.Location = new System.Drawing.Point(376, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(72, 24);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Bezár";
			// 
			// btnImport
			// 
			this.btnImport.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this.btnImport.DefaultScheme = true;
			this.btnImport.DialogResult = System.Windows.Forms.DialogResult.None;
			this.btnImport.Hint = "";
			this.btnImport.Location = new System.Drawing.Point(296, 12);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(72, 24);
			this.btnImport.TabIndex = 0;
			this.btnImport.Text = "Import";
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(16, 152);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(432, 16);
			this.progressBar.TabIndex = 12;
			this.progressBar.Visible = false;
			// 
			// ofDialog
			// 
			this.ofDialog.DefaultExt = "*.dat";
			this.ofDialog.FileName = "CashFlow database";
			this.ofDialog.Filter = "CashFlow database (*.dat)|*.dat";
			// 
			// frmImportFromDB
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(464, 224);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.txtCashPath);
			this.Controls.Add(this.btnCashDir);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.infoBarLite1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmImportFromDB";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Adatbázis szinkronizáció";
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Lets the user choose the source file. On Cancel the previous path text is kept
		/// unchanged.
		/// </summary>
		private void btnCashDir_Click(object sender, System.EventArgs e)
		{
			if (ofDialog.ShowDialog() == DialogResult.OK)
				txtCashPath.Text = ofDialog.FileName.ToString();
		}

		/// <summary>
		/// Builds a Jet 4.0 OLE DB connection string whose Data Source is the given path, so every
		/// GetImportData call opens that file directly. For a path p the result reads
		/// Provider=Microsoft.Jet.OLEDB.4.0;Data Source=p;Persist Security Info=False.
		/// </summary>
		private static string GetImportConnectionString(string Connection)
		{
			// A null path throws NullReferenceException from ToString here, before any connection
			// is attempted.
			return("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Connection.ToString() + ";Persist Security Info=False");			
		}

		/// <summary>
		/// Runs a query against the import file, not the working database. Everything read through
		/// this method is source data; SqlHelpers calls act on the working database. Callers only
		/// touch Tables[0] after checking Tables.Count.
		/// </summary>
		private static DataSet GetImportData(string sql, string connection)
		{
			return(Helpers.RunSqlConn(sql, GetImportConnectionString(connection)));
		}

		/// <summary>
		/// Checks that a value's text is a plain base-10 integer so it can be spliced into SQL
		/// without quotes, and returns that text unchanged. It accepts an optional leading minus
		/// followed by at least one ASCII digit, such as 42, -7 or 007. It throws FormatException
		/// for empty text, a lone minus, a plus sign, spaces, decimal points or separators, such as
		/// +5, 4.0 or 1 000. Length is not limited, so digits too many for any integer type still
		/// pass.
		/// </summary>
		private static string SqlIntegerLiteral(object value)
		{
			// A DBNull value turns into empty text here, which the length check below rejects.
			string text = value.ToString();
			// start is 1 when a minus sign leads, so the digit loop skips it. For -12 the loop
			// checks only 1 and 2.
			int start = text.StartsWith("-") ? 1 : 0;
			// start equal to the length means there are no digits at all: empty text gives 0 == 0
			// and a lone minus gives 1 == 1.
			if (start == text.Length)
				throw new FormatException("Érvénytelen számérték: " + text);
			for (int i = start; i < text.Length; i++)
			{
				// Only ASCII 0 to 9 pass; other Unicode digits that char.IsDigit would accept are
				// rejected by this range test.
				if (text[i] < '0' || text[i] > '9')
					throw new FormatException("Érvénytelen számérték: " + text);
			}
			return text;
		}

		/// <summary>
		/// Produces an unquoted boolean literal for the Product columns in ImportWareHouse. A real
		/// bool becomes True or False. Text equal to True or False, ignoring case, is returned with
		/// its original casing, so false stays false. Anything else must be an integer per
		/// SqlIntegerLiteral: 1, 0 or -1 pass, while DBNull, whose text is empty, throws
		/// FormatException.
		/// </summary>
		private static string SqlBooleanLiteral(object value)
		{
			if (value is bool)
				return ((bool)value).ToString();
			string text = value.ToString();
			// The third argument true makes both comparisons case-insensitive.
			if (String.Compare(text, "True", true) == 0 || String.Compare(text, "False", true) == 0)
				return text;
			// Passing the text instead of the object gives the same result, since
			// SqlIntegerLiteral calls ToString on it again.
			return SqlIntegerLiteral(text);
		}

		/// <summary>
		/// Asks the working database how many Product rows carry the given uID and returns false
		/// only when the count text is exactly 0. COUNT(*) always yields one row, which is why
		/// Rows[0] is read without a check. ImportWareHouse performs the same count inline.
		/// </summary>
		private static bool ProductExists(string uID)
		{
			string sql = string.Empty;
			
			// The id goes through Helpers.SQLstr, like most values spliced into SQL in this form.
			sql = "SELECT COUNT(*) AS CNT FROM Product WHERE uID = " + Helpers.SQLstr(uID.ToString());
			DataSet dataSet = SqlHelpers.RunSqlReturnDataSet(sql);
			DataRow dataRow =  dataSet.Tables[0].Rows[0];

			// Any count other than 0, including 2 for a duplicated id, is reported as existing.
			if (dataRow["CNT"].ToString() == "0")
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Entry point of the import, and the order matters. Decompression must finish before the
		/// chosen import opens CashFlow_.idm in the application folder. That file is deleted only
		/// after the import method returns, whether it committed, rolled back or was rejected,
		/// because both import methods catch their own exceptions and return normally.
		/// </summary>
		private void btnImport_Click(object sender, System.EventArgs e)
		{
			// An empty path shows a warning and does nothing else. The path box cannot be typed
			// into, so its text is empty only until a file has been picked.
			if (txtCashPath.Text == "")
				MessageBox.Show("Kérem válassza ki az elérési útvonalat.", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			else
			{
				try
				{
						// Created here only so that ProgramType can be read after decompression.
						Settings settings = new Settings();

						// This wait cursor covers only decompression; the import methods set their
						// own around their reads.
						this.Cursor = Cursors.WaitCursor;
						try 
						{
							// Processes pending window messages so the cursor change is painted
							// before the blocking decompression call.
							Application.DoEvents();
					
							// When Helpers.DecompressDB reports failure the handler leaves at
							// once. The finally block still restores the cursor, but no import
							// runs and the file deletion below is skipped.
							if (!Helpers.DecompressDB(txtCashPath.Text))
								return;
						}
						finally {this.Cursor = Cursors.Default;}
									
						// ProgramType selects which part of the data this installation takes. A
						// value other than Office or WareHouse runs neither import, yet the
						// cleanup below still runs.
						switch (settings.ReadInvoiceSetting("ProgramType")) 
						{
							case "Office": 			ImportOffice(); break; 
							case "WareHouse": 		ImportWareHouse(); break; 
						}

						// Same folder and file name the import methods connect to, so the
						// extracted copy is removed after use.
						string path = AppDomain.CurrentDomain.BaseDirectory.ToString();
						if (File.Exists(Path.Combine(path, "CashFlow_.idm")))
							File.Delete(Path.Combine(path, "CashFlow_.idm"));
				}
				catch (Exception ex)
				{
					// Catches exceptions raised outside the import methods, for example from
					// Settings, DecompressDB or the file cleanup. In that case the deletion step
					// is skipped.
					ErrorHandler.DisplayError("Hiba lépett fel az adatbázis szinkronizáció során.", ex);
				}
			}
		}

		/// <summary>
		/// Office import. It replaces invoices of types SZALKI, RAKKI, RAKBE and CARRYDIFF with
		/// their items; Inventory, InventoryItem and Stock in full; and Speditor rows whose number
		/// lacks FS with their items. It only updates stock counts on existing products and the
		/// carry link on ORDER invoices. The steps run in a fixed order: version check, read
		/// everything, size the progress bar, write inside one transaction, stamp OwnData.
		/// </summary>
		private void ImportOffice()
		{
			try
			{
				string sql = string.Empty;
				// The source is the extracted copy in the application folder, not the file the
				// user picked.
				string path = AppDomain.CurrentDomain.BaseDirectory.ToString();
				string cashfile = Path.Combine(path, "CashFlow_.idm");
				DateTime dSynchro;

				// The picked file's creation time, not the extracted copy's, identifies this
				// backup. CheckVersion compares it with OwnData.SynchronDate, and it is stored
				// there at the end.
				dSynchro = File.GetCreationTime(txtCashPath.Text);

				// Disabled so Import cannot start a second run while DoEvents pumps messages in
				// the loops below. Every exit path of this method enables it again.
				btnImport.Enabled = false;

				DataSet Invoice = new DataSet();
				DataSet InvoiceItem = new DataSet();
				DataSet Inventory = new DataSet();
				DataSet InventoryItem = new DataSet();
				DataSet Product = new DataSet();
				DataSet Stock = new DataSet();
				DataSet Invoice_Orders = new DataSet();
				DataSet Speditor = new DataSet();
				DataSet SpeditorItem = new DataSet();

				// On rejection CheckVersion has already shown its warning, so this only re-enables
				// Import and returns before any data is read or written.
				if (!CheckVersion(cashfile, dSynchro))
				{
					btnImport.Enabled = true;
					return;
				}
				// All reads happen before the transaction begins, so a failing query means no
				// write has been made yet.
				this.Cursor = Cursors.WaitCursor;
				try 
				{
					Application.DoEvents();

					// The four invoice types this import owns. Keep this list identical in the
					// SELECTs and the DELETEs, because together they define which invoices this
					// import replaces.
					sql = "SELECT * FROM Invoice WHERE cType IN ('SZALKI', 'RAKKI', 'RAKBE', 'CARRYDIFF')";
					Invoice = GetImportData(sql, cashfile);

					// Items are selected through their parent invoice, so only items of the four
					// owned types come across.
					sql = @"SELECT IT.* FROM Invoice I
								INNER JOIN InvoiceItem IT ON (IT.uInvoiceID = I.uID)
								WHERE I.cType IN ('SZALKI', 'RAKKI', 'RAKBE', 'CARRYDIFF')";
					InvoiceItem = GetImportData(sql, cashfile);

					sql = "SELECT * FROM Inventory";
					Inventory = GetImportData(sql, cashfile);

					sql = "SELECT * FROM InventoryItem";
					InventoryItem = GetImportData(sql, cashfile);

					// Only the id and stock count are read, because the product loop changes
					// nothing else.
					sql = "SELECT uID, nTotalNumber FROM Product";
					Product = GetImportData(sql, cashfile);

					sql = "SELECT * FROM Stock";
					Stock = GetImportData(sql, cashfile);

					// ORDER invoices are not replaced here. Only their carry id and number are
					// read, so the loop below can patch existing local rows.
					sql = "SELECT uID, uOrderCarryID, cOrderCarryNumber FROM Invoice WHERE cType = 'ORDER'";
					Invoice_Orders = GetImportData(sql, cashfile);

					// LIKE '%FS%' matches numbers containing FS anywhere. This import takes the
					// rows without it and ImportWareHouse takes the rows with it, so each side
					// replaces only its own part of Speditor.
					sql = "SELECT * FROM Speditor WHERE cSpeditorNumber NOT LIKE '%FS%'";
					Speditor = GetImportData(sql, cashfile);

					// Items are filtered by the same rule, through their speditor id.
					sql = "SELECT * FROM SpeditorItem WHERE uSpeditorID IN (SELECT uID FROM Speditor WHERE cSpeditorNumber NOT LIKE '%FS%')";
					SpeditorItem = GetImportData(sql, cashfile);
				}
				finally {this.Cursor = Cursors.Default;}

				// Maximum is the total row count of all tables that came back: 3 invoices, 10
				// items and 0 rows elsewhere give 13. Each loop below adds one per row, so Value
				// reaches Maximum exactly at the end.
				progressBar.Maximum = 0;
				if (Invoice.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + Invoice.Tables[0].Rows.Count;
				if (InvoiceItem.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + InvoiceItem.Tables[0].Rows.Count;
				if (Inventory.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + Inventory.Tables[0].Rows.Count;
				if (InventoryItem.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + InventoryItem.Tables[0].Rows.Count;
				if (Product.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + Product.Tables[0].Rows.Count;
				if (Stock.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + Stock.Tables[0].Rows.Count;
				if (Invoice_Orders.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + Invoice_Orders.Tables[0].Rows.Count;
				if (Speditor.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + Speditor.Tables[0].Rows.Count;
				if (SpeditorItem.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + SpeditorItem.Tables[0].Rows.Count;
				
				// Shown only once Maximum is known.
				progressBar.Visible = true;

				// Everything from here to CommitTransaction is one unit. A failure in any
				// statement goes to the catch, which calls RollbackTransaction.
				SqlHelpers.BeginTransaction();

				// The Tables.Count guard covers the DELETE too. With no result table the local
				// rows stay as they are, while a result table with zero rows still empties the
				// owned invoice types.
				if (Invoice.Tables.Count > 0)
				{
					// Deleting by type first makes the INSERTs below a full replacement, so
					// reinserted ids do not meet an existing row.
					SqlHelpers.RunSql("DELETE FROM Invoice WHERE cType IN ('SZALKI', 'RAKKI', 'RAKBE', 'CARRYDIFF')");

					for (int i = 0; i < Invoice.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = Invoice.Tables[0].Rows[i];

						// The column list and VALUES list are positional and must keep the same
						// order and count. Every value goes through Helpers.SQLstr except
						// cBuyerAddress and cPaymentModeName, which are wrapped in single quotes
						// here with each embedded quote doubled, so a'b becomes 'a''b'.
						sql = @"INSERT INTO Invoice ( uID, " + 
								" uStockID              , " + 
								" cInvoiceNumber        , " + 
								" cType                 , " + 
								" uSellerPartnerID      , " + 
								" cSellerName           , " + 
								" cSellerZip            , " + 
								" cSellerCity           , " + 
								" cSellerAddress        , " + 
								" cSellerPhone          , " + 
								" cSellerBank           , " + 
								" cSellerTaxNumber      , " + 
								" uBuyerPartnerID       , " + 
								" cBuyerName            , " + 
								" cBuyerZip             , " + 
								" cBuyerCity            , " + 
								" cBuyerAddress         , " + 
								" cBuyerTaxNumber       , " + 
								" cPaymentModeCode      , " + 
								" cPaymentModeName      , " + 
								" bIsPaid               , " + 
								" dAccomplishDate       , " + 
								" dCreationDate         , " + 
								" dPaymentEndDate       , " + 
								" cRemark               , " + 
								" nPrintedCount         , " + 
								" nItemCount            , " + 
								" cOtherData            , " + 
								" cCurrencyCode         , " + 
								" cCurrencyName         , " + 
								" nNettoSum             , " + 
								" nVatSum               , " + 
								" nBruttoSum            , " + 
								" dRecordingDate        , " + 
								" uCreatorID            , " + 
								" uStornoInvoiceID      , " + 
								" cStornoInvoiceNumber  , " +
								" bIsStorno             , " +
								" cSellerTaxNumberUnio  , " +
								" cSellerContractNumber , " +
								" dTransferPayDate      , " +
								" cCostInvoices         , " +
								" cCostAdded            , " +
								" cCostAddedId          , " +
								" uCarryInvoiceID       , " +
								" uInvoiceCarryID       , " +
								" cCarryInvoiceNumber   , " +
								" bIsDiff               , " +
								" uOrderCarryID			, " +
								" uCarryOrderID			, " +
								" cOrderCarryNumber		, " +
								" cDiffInvoiceID		, " +
								" cDiffInvoiceNumber	, " +
								" cUserName				, " +
								" cExtOrder1			, " +
								" cExtOrder2			, " +
								" dPriceCheckDate		, " +
								" dQuantityCheckDate	, " +
								" dAllowTransferDate	, " +
								" cWarningSent			, " +
								" dPriceCheckUserRef	, " +
								" dQuantityCheckUserRef , " +
								" dAllowTransferUserRef , " +
								" cStornoRemark			, " +
								" cCheckDeclined		, " +
								" cJPGPath				, " +
								" bIsEngInvoice			, " +
								" cContactPersonName	, " +
								" cContactPersonPhone	, " +
								" nZone					, " +
								" nWeight				, " +
								" bIsCorrection			, " +
								" nCurrActPrice			, " +
								" cCurrencyShort		, " +
								" uCurrencyRef			) " +
								" VALUES ( " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " + 
								Helpers.SQLstr(dr["uStockID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cInvoiceNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["cType"].ToString()) + ", " +
								Helpers.SQLstr(dr["uSellerPartnerID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSellerName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSellerZip"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSellerCity"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSellerAddress"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSellerPhone"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSellerBank"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSellerTaxNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["uBuyerPartnerID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cBuyerName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cBuyerZip"].ToString()) + ", " +
								Helpers.SQLstr(dr["cBuyerCity"].ToString()) + ",'" +
								dr["cBuyerAddress"].ToString().Replace("'", "''") + "'" + ", " +
								Helpers.SQLstr(dr["cBuyerTaxNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["cPaymentModeCode"].ToString()) + ",'" +
								dr["cPaymentModeName"].ToString().Replace("'", "''") + "'" + ", " +
								Helpers.SQLstr(dr["bIsPaid"].ToString()) + ", " +
								Helpers.SQLstr(dr["dAccomplishDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["dCreationDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["dPaymentEndDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["cRemark"].ToString()) + ", " +
								Helpers.SQLstr(dr["nPrintedCount"].ToString()) + ", " +
								Helpers.SQLstr(dr["nItemCount"].ToString()) + ", " +
								Helpers.SQLstr(dr["cOtherData"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCurrencyCode"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCurrencyName"].ToString()) + ", " +
								Helpers.SQLstr(dr["nNettoSum"].ToString()) + ", " +
								Helpers.SQLstr(dr["nVatSum"].ToString()) + ", " +
								Helpers.SQLstr(dr["nBruttoSum"].ToString()) + ", " +
								Helpers.SQLstr(dr["dRecordingDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["uCreatorID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uStornoInvoiceID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cStornoInvoiceNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsStorno"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSellerTaxNumberUnio"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSellerContractNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["dTransferPayDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCostInvoices"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCostAdded"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCostAddedId"].ToString()) + ", " +
								Helpers.SQLstr(dr["uCarryInvoiceID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uInvoiceCarryID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCarryInvoiceNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsDiff"].ToString()) + ", " +
								Helpers.SQLstr(dr["uOrderCarryID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uCarryOrderID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cOrderCarryNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["cDiffInvoiceID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cDiffInvoiceNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["cUserName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cExtOrder1"].ToString()) + ", " +
								Helpers.SQLstr(dr["cExtOrder2"].ToString()) + ", " +
								Helpers.SQLstr(dr["dPriceCheckDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["dQuantityCheckDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["dAllowTransferDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["cWarningSent"].ToString()) + ", " +
								Helpers.SQLstr(dr["dPriceCheckUserRef"].ToString()) + ", " +
								Helpers.SQLstr(dr["dQuantityCheckUserRef"].ToString()) + ", " +
								Helpers.SQLstr(dr["dAllowTransferUserRef"].ToString()) + ", " +
								Helpers.SQLstr(dr["cStornoRemark"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCheckDeclined"].ToString()) + ", " +
								Helpers.SQLstr(dr["cJPGPath"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsEngInvoice"].ToString()) + ", " +
								Helpers.SQLstr(dr["cContactPersonName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cContactPersonPhone"].ToString()) + ", " +
								Helpers.SQLstr(dr["nZone"].ToString()) + ", " +
								Helpers.SQLstr(dr["nWeight"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsCorrection"].ToString()) + ", " +
								Helpers.SQLstr(dr["nCurrActPrice"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCurrencyShort"].ToString()) + ", " +
								Helpers.SQLstr(dr["uCurrencyRef"].ToString()) + ")";

						// One statement per row, all inside the transaction opened above.
						SqlHelpers.RunSql(sql);

						// The bar advances only after the statement succeeds. DoEvents lets it
						// repaint and keeps the window responsive during long runs.
						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				if (InvoiceItem.Tables.Count > 0)
				{
					// This runs after Invoice has been refilled, so the join matches items whose
					// invoice id belongs to an invoice of the owned types now present, including
					// the ones just inserted.
					SqlHelpers.RunSql(@"DELETE FROM InvoiceItem WHERE uID IN
											(SELECT IT.uID FROM Invoice I
											 INNER JOIN InvoiceItem IT ON (IT.uInvoiceID = I.uID)
											 WHERE I.cType IN ('SZALKI', 'RAKKI', 'RAKBE', 'CARRYDIFF'))");

					// Items are inserted with their source uID and uInvoiceID unchanged, so they
					// link to the invoices inserted above.
					for (int i = 0; i < InvoiceItem.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = InvoiceItem.Tables[0].Rows[i];

						sql = @" INSERT INTO InvoiceItem ( uID, " +
								" uInvoiceID        , " +
								" uProductID        , " +
								" nItemIndex        , " +
								" cDescription      , " +
								" cVtszSzj          , " +
								" nQuantity         , " +
								" cQuantitativeUnit , " +
								" nNettoPrice       , " +
								" nNettoTotal       , " +
								" nDiscount         , " +
								" nVatBase          , " +
								" cVatCategoryID    , " +
								" nVat              , " +
								" nVatTotal         , " +
								" nBruttoTotal      , " +
								" nBuyPriceNetto    , " +
								" cDiffRemark		, " +
								" cBarCode			) " +
								" VALUES ( " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uInvoiceID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uProductID"].ToString()) + ", " +
								Helpers.SQLstr(dr["nItemIndex"].ToString()) + ", " +
								Helpers.SQLstr(dr["cDescription"].ToString()) + ", " +
								Helpers.SQLstr(dr["cVtszSzj"].ToString()) + ", " +
								Helpers.SQLstr(dr["nQuantity"].ToString()) + ", " +
								Helpers.SQLstr(dr["cQuantitativeUnit"].ToString()) + ", " +
								Helpers.SQLstr(dr["nNettoPrice"].ToString()) + ", " +
								Helpers.SQLstr(dr["nNettoTotal"].ToString()) + ", " +
								Helpers.SQLstr(dr["nDiscount"].ToString()) + ", " +
								Helpers.SQLstr(dr["nVatBase"].ToString()) + ", " +
								Helpers.SQLstr(dr["cVatCategoryID"].ToString()) + ", " +
								Helpers.SQLstr(dr["nVat"].ToString()) + ", " +
								Helpers.SQLstr(dr["nVatTotal"].ToString()) + ", " +
								Helpers.SQLstr(dr["nBruttoTotal"].ToString()) + ", " +
								Helpers.SQLstr(dr["nBuyPriceNetto"].ToString()) + ", " +
								Helpers.SQLstr(dr["cDiffRemark"].ToString()) + ", " +
								Helpers.SQLstr(dr["cBarCode"].ToString()) + ")";

						SqlHelpers.RunSql(sql);

						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				if (Inventory.Tables.Count > 0)
				{
					// Inventory, InventoryItem and Stock are replaced completely, without any type
					// filter.
					SqlHelpers.RunSql("DELETE FROM Inventory");

					for (int i = 0; i < Inventory.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = Inventory.Tables[0].Rows[i];

						sql = @" INSERT INTO Inventory ( uID, " +
								" nStateID     , " +
								" uCreatorID   , " +
								" cDescription , " +
								" dCreated     , " +
								" dClosed      ) " +
								" VALUES (  " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["nStateID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uCreatorID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cDescription"].ToString()) + ", " +
								Helpers.SQLstr(dr["dCreated"].ToString()) + ", " +
								Helpers.SQLstr(dr["dClosed"].ToString()) + ")";

						SqlHelpers.RunSql(sql);

						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				if (InventoryItem.Tables.Count > 0)
				{
					SqlHelpers.RunSql("DELETE FROM InventoryItem");

					for (int i = 0; i < InventoryItem.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = InventoryItem.Tables[0].Rows[i];

						sql = @"INSERT INTO InventoryItem ( uID, " +
								" uInventoryID      , " +
								" uProductID        , " +
								" nActualNumber     , " +
								" nItemNumberBefore ) " +
								" VALUES ( " + 
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uInventoryID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uProductID"].ToString()) + ", " +
								Helpers.SQLstr(dr["nActualNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["nItemNumberBefore"].ToString()) + ")";

						SqlHelpers.RunSql(sql);

						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				// No DELETE and no INSERT here, so only nTotalNumber of products already present
				// locally changes. A source id missing locally matches no row and is skipped
				// without error.
				if (Product.Tables.Count > 0)
				{
					for (int i = 0; i < Product.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = Product.Tables[0].Rows[i];

						sql = @" UPDATE Product SET" +
								" nTotalNumber = " +
								Helpers.SQLstr(dr["nTotalNumber"].ToString()) + 
								" WHERE uID = " + Helpers.SQLstr(dr["uID"].ToString());
						SqlHelpers.RunSql(sql);

						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				if (Stock.Tables.Count > 0)
				{
					SqlHelpers.RunSql("DELETE FROM Stock");

					for (int i = 0; i < Stock.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = Stock.Tables[0].Rows[i];

						sql = @" INSERT INTO Stock ( uID, " +
								" cName     , " +
								" cRemark   , " +
								" bIsActive ) " +
								" VALUES ( " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cRemark"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsActive"].ToString()) + ")";

						SqlHelpers.RunSql(sql);

						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				// Patches the carry link of ORDER invoices already in the working database. An uID
				// not present locally updates nothing.
				if (Invoice_Orders.Tables.Count > 0)
				{
					for (int i = 0; i < Invoice_Orders.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = Invoice_Orders.Tables[0].Rows[i];

						sql = @" UPDATE Invoice SET" +
								" uOrderCarryID = " +
								Helpers.SQLstr(dr["uOrderCarryID"].ToString()) +
								",cOrderCarryNumber = " +
								Helpers.SQLstr(dr["cOrderCarryNumber"].ToString()) +
								" WHERE uID = " +
								Helpers.SQLstr(dr["uID"].ToString());
						SqlHelpers.RunSql(sql);

						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				if (Speditor.Tables.Count > 0)
				{
					// Removes only speditors without FS in the number, matching the SELECT above,
					// so the FS rows owned by ImportWareHouse remain.
					SqlHelpers.RunSql(@"DELETE FROM Speditor WHERE cSpeditorNumber NOT LIKE '%FS%'");

					for (int i = 0; i < Speditor.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = Speditor.Tables[0].Rows[i];

						// Date columns here go through Helpers.dSQLstr, while the Invoice dates
						// above go through Helpers.SQLstr; new date columns in this table follow
						// the same split.
						sql = @" INSERT INTO Speditor ( uID, " +
								" cSpeditorNumber , " +
								" uPartnerID      , " +
								" dCargoDate      , " +
								" dAccomplishDate , " +
								" dReturnDate     , " +
								" bClosed         , " +
								" nNettoSum       , " +
								" nBruttoSum      , " +
								" cCarRegNumber   , " +
								" cRemark         , " +
								" dRecordingDate  , " +
								" cUserName       , " +
								" cType           , " +
								" bIsDeleted      ) " +
								" VALUES ( " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSpeditorNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["uPartnerID"].ToString()) + ", " +
								Helpers.dSQLstr(dr["dCargoDate"].ToString()) + ", " +
								Helpers.dSQLstr(dr["dAccomplishDate"].ToString()) + ", " +
								Helpers.dSQLstr(dr["dReturnDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["bClosed"].ToString()) + ", " +
								Helpers.SQLstr(dr["nNettoSum"].ToString()) + ", " +
								Helpers.SQLstr(dr["nBruttoSum"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCarRegNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["cRemark"].ToString()) + ", " +
								Helpers.dSQLstr(dr["dRecordingDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["cUserName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cType"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsDeleted"].ToString()) + " )";

						SqlHelpers.RunSql(sql);
						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				if (SpeditorItem.Tables.Count > 0)
				{
					// Runs after Speditor has been refilled, so the subquery sees the freshly
					// inserted non-FS speditor ids.
					SqlHelpers.RunSql(@"DELETE FROM SpeditorItem WHERE uSpeditorID IN (SELECT uID FROM Speditor WHERE cSpeditorNumber NOT LIKE '%FS%')");

					for (int i = 0; i < SpeditorItem.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = SpeditorItem.Tables[0].Rows[i];

						sql = @" INSERT INTO SpeditorItem ( uID, " +
								" uSpeditorID     , " +
								" nStatus         , " +
								" uInvoiceID      , " +
								" cInvoiceNumber  , " +
								" uPartnerID      , " +
								" bCargoSuccesful , " +
								" cMissingRemark  , " +
								" cInspector      , " +
								" nInvoiceCount   , " +
								" nBoxNumber      , " +
								" nNettoSum       , " +
								" nBruttoSum      , " +
								" dRecordingDate  , " +
								" cUserName       , " +
								" cType           , " +
								" bIsDeleted      ) " +
								" VALUES ( " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uSpeditorID"].ToString()) + ", " +
								Helpers.SQLstr(dr["nStatus"].ToString()) + ", " +
								Helpers.SQLstr(dr["uInvoiceID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cInvoiceNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["uPartnerID"].ToString()) + ", " +
								Helpers.SQLstr(dr["bCargoSuccesful"].ToString()) + ", " +
								Helpers.SQLstr(dr["cMissingRemark"].ToString()) + ", " +
								Helpers.SQLstr(dr["cInspector"].ToString()) + ", " +
								Helpers.SQLstr(dr["nInvoiceCount"].ToString()) + ", " +
								Helpers.SQLstr(dr["nBoxNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["nNettoSum"].ToString()) + ", " +
								Helpers.SQLstr(dr["nBruttoSum"].ToString()) + ", " +
								Helpers.SQLstr(dr["dRecordingDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["cUserName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cType"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsDeleted"].ToString()) + " )";

						SqlHelpers.RunSql(sql);
						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				
				// No WHERE clause, so every OwnData row gets the picked file's creation time.
				// CheckVersion later rejects any file older than this stamp or with the same time
				// text.
				sql = "UPDATE OwnData SET SynchronDate = " + Helpers.SQLstr(dSynchro.ToString());
				SqlHelpers.RunSql(sql);

				// The commit is the last database call, and the success message appears only if it
				// did not throw.
				SqlHelpers.CommitTransaction();

				btnImport.Enabled = true;
				MessageBox.Show("Az adatbázis szinkronizációja sikeresen lefutott.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				// Any exception from the reads, writes or commit ends here: RollbackTransaction is
				// called, the error is shown and Import is re-enabled. btnImport_Click then goes
				// on to delete the extracted file.
				SqlHelpers.RollbackTransaction();
				ErrorHandler.DisplayError("Hiba lépett fel az adatbázis szinkronizáció során.", ex);
				btnImport.Enabled = true;
			}
		}

		/// <summary>
		/// WareHouse import. It replaces VtszKsh, Remark, QuantitativeUnit, ProductGroup,
		/// ProductType, Partner, Agent, Actions, ActionsItem and ActionsType in full. It replaces
		/// invoices of types SZLAKI, SZLABE, ORDER and INVOICEDIFF with their items, and FS
		/// speditors with their items. It also upserts products while keeping local stock counts,
		/// adds ActionsWarnings rows not yet present, and patches the carry link on SZALKI
		/// invoices. The structure matches ImportOffice: version check, reads, progress sizing, one
		/// transaction, OwnData stamp.
		/// </summary>
		private void ImportWareHouse()
		{
			try
			{
				string sql = string.Empty;
				string path = AppDomain.CurrentDomain.BaseDirectory.ToString();
				string cashfile = Path.Combine(path, "CashFlow_.idm");
				DateTime dSynchro;

				// As in ImportOffice, the picked file's creation time is both checked and finally
				// stored.
				dSynchro = File.GetCreationTime(txtCashPath.Text);

				btnImport.Enabled = false;

				DataSet VtszKsh = new DataSet();
				DataSet QuantitativeUnit = new DataSet();
				DataSet ProductGroup = new DataSet();
				DataSet ProductType = new DataSet();
				DataSet Product = new DataSet();
				DataSet Partner = new DataSet();
				DataSet Invoice = new DataSet();
				DataSet InvoiceItem = new DataSet();
				DataSet Invoice_CarryInv = new DataSet();
				DataSet Remark = new DataSet();
				DataSet Agent = new DataSet();
				DataSet Speditor = new DataSet();
				DataSet SpeditorItem = new DataSet();
				DataSet Actions = new DataSet();
				DataSet ActionsItem = new DataSet();
				DataSet ActionsType = new DataSet();
				DataSet ActionsWarnings = new DataSet();

				// Rejection leaves everything untouched; CheckVersion has already shown the
				// reason.
				if (!CheckVersion(cashfile, dSynchro))
				{
					btnImport.Enabled = true;
					return;
				}
				this.Cursor = Cursors.WaitCursor;
				try 
				{
					Application.DoEvents();

					sql = @"SELECT * FROM VtszKsh";
					VtszKsh = GetImportData(sql, cashfile);

					sql = @"SELECT * FROM QuantitativeUnit";
					QuantitativeUnit = GetImportData(sql, cashfile);

					sql = @"SELECT * FROM ProductGroup";
					ProductGroup = GetImportData(sql, cashfile);

					sql = @"SELECT * FROM ProductType";
					ProductType = GetImportData(sql, cashfile);

					sql = @"SELECT * FROM Product";
					Product = GetImportData(sql, cashfile);

					sql = @"SELECT * FROM Partner";
					Partner = GetImportData(sql, cashfile);

					// The invoice types owned by this side; they do not overlap ImportOffice's
					// list, and the DELETE further down uses the same four.
					sql = "SELECT * FROM Invoice WHERE cType IN ('SZLAKI', 'SZLABE', 'ORDER', 'INVOICEDIFF')";
					Invoice = GetImportData(sql, cashfile);

					sql = @"SELECT IT.* FROM Invoice I
								INNER JOIN InvoiceItem IT ON (IT.uInvoiceID = I.uID)
								WHERE I.cType IN ('SZLAKI', 'SZLABE', 'ORDER', 'INVOICEDIFF')";
					InvoiceItem = GetImportData(sql, cashfile);

					// SZALKI invoices are replaced by ImportOffice. Only their carry invoice id
					// and number are read here, to patch local rows.
					sql = "SELECT uID, uCarryInvoiceID, cCarryInvoiceNumber FROM Invoice WHERE cType = 'SZALKI'";
					Invoice_CarryInv = GetImportData(sql, cashfile);

					sql = @"SELECT * FROM Remark";
					Remark = GetImportData(sql, cashfile);

					sql = @"SELECT * FROM Agent";
					Agent = GetImportData(sql, cashfile);

					// Only speditors whose number contains FS, the complement of ImportOffice's
					// filter.
					sql = @"SELECT * FROM Speditor WHERE cSpeditorNumber LIKE '%FS%'";
					Speditor = GetImportData(sql, cashfile);

					sql = @"SELECT * FROM SpeditorItem WHERE uSpeditorID IN (SELECT uID FROM Speditor WHERE cSpeditorNumber LIKE '%FS%')";
					SpeditorItem = GetImportData(sql, cashfile);

					sql = @"SELECT * FROM Actions";
					Actions = GetImportData(sql, cashfile);

					sql = @"SELECT * FROM ActionsItem";
					ActionsItem = GetImportData(sql, cashfile);

					sql = @"SELECT * FROM ActionsType";
					ActionsType = GetImportData(sql, cashfile);

					sql = @"SELECT * FROM ActionsWarnings";
					ActionsWarnings = GetImportData(sql, cashfile);
				}
				finally {this.Cursor = Cursors.Default;}

				// Sum of the row counts of all seventeen result tables. Every loop adds one per
				// row, including ActionsWarnings rows skipped as already present, so Value ends at
				// Maximum.
				progressBar.Maximum = 0;
				if (VtszKsh.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + VtszKsh.Tables[0].Rows.Count;
				if (QuantitativeUnit.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + QuantitativeUnit.Tables[0].Rows.Count;
				if (ProductGroup.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + ProductGroup.Tables[0].Rows.Count;
				if (ProductType.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + ProductType.Tables[0].Rows.Count;
				if (Product.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + Product.Tables[0].Rows.Count;
				if (Partner.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + Partner.Tables[0].Rows.Count;
				if (Invoice.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + Invoice.Tables[0].Rows.Count;
				if (InvoiceItem.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + InvoiceItem.Tables[0].Rows.Count;
				if (Invoice_CarryInv.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + Invoice_CarryInv.Tables[0].Rows.Count;
				if (Remark.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + Remark.Tables[0].Rows.Count;
				if (Agent.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + Agent.Tables[0].Rows.Count;
				if (Speditor.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + Speditor.Tables[0].Rows.Count;
				if (SpeditorItem.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + SpeditorItem.Tables[0].Rows.Count;
				if (Actions.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + Actions.Tables[0].Rows.Count;
				if (ActionsItem.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + ActionsItem.Tables[0].Rows.Count;
				if (ActionsType.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + ActionsType.Tables[0].Rows.Count;
				if (ActionsWarnings.Tables.Count > 0)
					progressBar.Maximum = progressBar.Maximum + ActionsWarnings.Tables[0].Rows.Count;
				
				progressBar.Visible = true;

				// One transaction covers all writes below. The Product section has its own catch
				// that rolls back and returns; every other failure goes to the outer catch.
				SqlHelpers.BeginTransaction();

				//'VtszKsh
				if (VtszKsh.Tables.Count > 0)
				{
					// Lookup tables are emptied and refilled in full. The write order differs from
					// the read order above, but the progress total does not depend on it.
					SqlHelpers.RunSql("DELETE FROM VtszKsh");

					for (int i = 0; i < VtszKsh.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = VtszKsh.Tables[0].Rows[i];

						sql = @" INSERT INTO VtszKsh ( uID," +
								" cVatCategoryID , " +
								" cKshNumber     , " +
								" cRemark        , " +
								" bIsActive      ) " +
								" VALUES ( " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cVatCategoryID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cKshNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["cRemark"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsActive"].ToString()) + ")";

						SqlHelpers.RunSql(sql);

						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				//'Remark
				if (Remark.Tables.Count > 0)
				{
					SqlHelpers.RunSql("DELETE FROM Remark");

					for (int i = 0; i < Remark.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = Remark.Tables[0].Rows[i];

						sql = @" INSERT INTO Remark ( uID," +
								" cRemark ) " +
								" VALUES ( " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cRemark"].ToString()) + ")";

						SqlHelpers.RunSql(sql);

						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				//'QuantitativeUnit
				if (QuantitativeUnit.Tables.Count > 0)
				{
					SqlHelpers.RunSql("DELETE FROM QuantitativeUnit");

					for (int i = 0; i < QuantitativeUnit.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = QuantitativeUnit.Tables[0].Rows[i];

						sql = @" INSERT INTO QuantitativeUnit ( uID, " +
								" cName         , " +
								" cRemark       , " +
								" nDecimalCount , " +
								" bIsActive     ) " +
								" VALUES ( " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cRemark"].ToString()) + ", " +
								Helpers.SQLstr(dr["nDecimalCount"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsActive"].ToString()) + ")";

						SqlHelpers.RunSql(sql);

						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				//'ProductGroup
				if (ProductGroup.Tables.Count > 0)
				{
					SqlHelpers.RunSql("DELETE FROM ProductGroup");

					for (int i = 0; i < ProductGroup.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = ProductGroup.Tables[0].Rows[i];

						sql = @" INSERT INTO ProductGroup ( uID, " +
								" cName     , " +
								" cRemark   , " +
								" bIsActive ) " +
								" VALUES ( " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cRemark"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsActive"].ToString()) + ")";

						SqlHelpers.RunSql(sql);

						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				//'ProductType
				if (ProductType.Tables.Count > 0)
				{
					SqlHelpers.RunSql("DELETE FROM ProductType");

					for (int i = 0; i < ProductType.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = ProductType.Tables[0].Rows[i];

						sql = @" INSERT INTO ProductType ( uID, " +
								" uProductGroupID , " +
								" uVtszKshID      , " +
								" cName           , " +
								" cRemark         , " +
								" bIsActive       ) " +
								" VALUES ( " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uProductGroupID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uVtszKshID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cRemark"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsActive"].ToString()) + ")";

						SqlHelpers.RunSql(sql);

						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				//'Partner
				if (Partner.Tables.Count > 0)
				{
					SqlHelpers.RunSql("DELETE FROM Partner");

					for (int i = 0; i < Partner.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = Partner.Tables[0].Rows[i];

						// Positional column and value lists. cAddress is quoted and escaped inline
						// by doubling single quotes instead of going through Helpers.SQLstr.
						sql = @"INSERT INTO Partner ( uID, " +
								" cName               , " +
								" cZip                , " +
								" cCountryName        , " +
								" cCity               , " +
								" cAddress            , " +
								" cPhone              , " +
								" cMobil              , " +
								" cEmail              , " +
								" cWeb                , " +
								" cContactPersonName  , " +
								" cContactPersonEmail , " +
								" cFax                , " +
								" cTaxNumber          , " +
								" cBank               , " +
								" cAccountNumber      , " +
								" cMailName           , " +
								" cMailZipCode        , " +
								" cMailCity           , " +
								" cMailAddress        , " +
								" cRemark             , " +
								" cInvoiceRemark      , " +
								" cPartnerType        , " +
								" dCreated            , " +
								" nPayDays            , " +
								" nDiscount           , " +
								" uAgentID            , " +
								" nPriceGroup         , " +
								" nMaxInStore         , " +
								" bIsActive           , " +
								" nCashID             , " +
								" cEndRemarkTrans     , " +
								" cEndRemarkCash      , " +
								" cEndRemarkCheck     , " +
								" cInvoiceFooter1     , " +
								" cInvoiceFooter2     , " +
								" cInvoiceFooter3     , " +
								" cInvoiceFooter4     , " +
								" uPartnerExpenseID	  ,	" +
								" cPartnerExpenseName , " +
								" nReturnDateNumber   ,	" +
								" cSzemIg			  , " +
								" cTPN				  , " +
								" uPriceControllerRef , " +
								" uQuantControllerRef , " +
								" uInvControllerRef   , " +
								" nActionsTiming	  , " +
								" bIsTransferStateActive," +
								" bIsCommission		  , " +
								" bIsBizo			  ) " +
								" VALUES (  " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cZip"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCountryName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCity"].ToString()) + ",'" +
								dr["cAddress"].ToString().Replace("'", "''") + "'" + ", " +
								Helpers.SQLstr(dr["cPhone"].ToString()) + ", " +
								Helpers.SQLstr(dr["cMobil"].ToString()) + ", " +
								Helpers.SQLstr(dr["cEmail"].ToString()) + ", " +
								Helpers.SQLstr(dr["cWeb"].ToString()) + ", " +
								Helpers.SQLstr(dr["cContactPersonName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cContactPersonEmail"].ToString()) + ", " +
								Helpers.SQLstr(dr["cFax"].ToString()) + ", " +
								Helpers.SQLstr(dr["cTaxNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["cBank"].ToString()) + ", " +
								Helpers.SQLstr(dr["cAccountNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["cMailName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cMailZipCode"].ToString()) + ", " +
								Helpers.SQLstr(dr["cMailCity"].ToString()) + ", " +
								Helpers.SQLstr(dr["cMailAddress"].ToString()) + ", " +
								Helpers.SQLstr(dr["cRemark"].ToString()) + ", " +
								Helpers.SQLstr(dr["cInvoiceRemark"].ToString()) + ", " +
								Helpers.SQLstr(dr["cPartnerType"].ToString()) + ", " +
								Helpers.SQLstr(dr["dCreated"].ToString()) + ", " +
								Helpers.SQLstr(dr["nPayDays"].ToString()) + ", " +
								Helpers.SQLstr(dr["nDiscount"].ToString()) + ", " +
								Helpers.SQLstr(dr["uAgentID"].ToString()) + ", " +
								Helpers.SQLstr(dr["nPriceGroup"].ToString()) + ", " +
								Helpers.SQLstr(dr["nMaxInStore"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsActive"].ToString()) + ", " +
								Helpers.SQLstr(dr["nCashID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cEndRemarkTrans"].ToString()) + ", " +
								Helpers.SQLstr(dr["cEndRemarkCash"].ToString()) + ", " +
								Helpers.SQLstr(dr["cEndRemarkCheck"].ToString()) + ", " +
								Helpers.SQLstr(dr["cInvoiceFooter1"].ToString()) + ", " +
								Helpers.SQLstr(dr["cInvoiceFooter2"].ToString()) + ", " +
								Helpers.SQLstr(dr["cInvoiceFooter3"].ToString()) + ", " +
								Helpers.SQLstr(dr["cInvoiceFooter4"].ToString()) + ", " +
								Helpers.SQLstr(dr["uPartnerExpenseID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cPartnerExpenseName"].ToString()) + ", " +
								Helpers.SQLstr(dr["nReturnDateNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSzemIg"].ToString()) + ", " +
								Helpers.SQLstr(dr["cTPN"].ToString()) + ", " +
								Helpers.SQLstr(dr["uPriceControllerRef"].ToString()) + ", " +
								Helpers.SQLstr(dr["uQuantControllerRef"].ToString()) + ", " +
								Helpers.SQLstr(dr["uInvControllerRef"].ToString()) + ", " +
								Helpers.SQLstr(dr["nActionsTiming"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsTransferStateActive"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsCommission"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsBizo"].ToString()) + ")";

						SqlHelpers.RunSql(sql);

						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				//'Invoice
				if (Invoice.Tables.Count > 0)
				{
					// Deletes only the four owned types, so SZALKI and the other ImportOffice
					// types stay and are patched below.
					SqlHelpers.RunSql(@"DELETE FROM Invoice WHERE cType IN ('SZLAKI', 'SZLABE', 'ORDER', 'INVOICEDIFF')");

					for (int i = 0; i < Invoice.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = Invoice.Tables[0].Rows[i];

						sql = @"INSERT INTO Invoice ( uID, " +
								" uStockID              , " +
								" cInvoiceNumber        , " +
								" cType                 , " +
								" uSellerPartnerID      , " +
								" cSellerName           , " +
								" cSellerZip            , " +
								" cSellerCity           , " +
								" cSellerAddress        , " +
								" cSellerPhone          , " +
								" cSellerBank           , " +
								" cSellerTaxNumber      , " +
								" uBuyerPartnerID       , " +
								" cBuyerName            , " +
								" cBuyerZip             , " +
								" cBuyerCity            , " +
								" cBuyerAddress         , " +
								" cBuyerTaxNumber       , " +
								" cPaymentModeCode      , " +
								" cPaymentModeName      , " +
								" bIsPaid               , " +
								" dAccomplishDate       , " +
								" dCreationDate         , " +
								" dPaymentEndDate       , " +
								" cRemark               , " +
								" nPrintedCount         , " +
								" nItemCount            , " +
								" cOtherData            , " +
								" cCurrencyCode         , " +
								" cCurrencyName         , " +
								" nNettoSum             , " +
								" nVatSum               , " +
								" nBruttoSum            , " +
								" dRecordingDate        , " +
								" uCreatorID            , " +
								" uStornoInvoiceID      , " +
								" cStornoInvoiceNumber  , " +
								" bIsStorno             , " +
								" cSellerTaxNumberUnio  , " +
								" cSellerContractNumber , " +
								" dTransferPayDate      , " +
								" cCostInvoices         , " +
								" cCostAdded            , " +
								" cCostAddedId          , " +
								" uCarryInvoiceID       , " +
								" uInvoiceCarryID       , " +
								" cCarryInvoiceNumber   , " +
								" bIsDiff               , " +
								" uOrderCarryID			, " +
								" uCarryOrderID			, " +
								" cOrderCarryNumber		, " +
								" cDiffInvoiceID		, " +
								" cDiffInvoiceNumber	, " +
								" cUserName				, " +
								" cExtOrder1			, " +
								" cExtOrder2			, " +
								" dPriceCheckDate		, " +
								" dQuantityCheckDate	, " +
								" dAllowTransferDate	, " +
								" cWarningSent			, " +
								" dPriceCheckUserRef	, " +
								" dQuantityCheckUserRef	, " +
								" dAllowTransferUserRef , " +
								" cStornoRemark			, " +
								" cCheckDeclined		, " +
								" cJPGPath				, " +
								" bIsEngInvoice			, " +
								" cContactPersonName	, " +
								" cContactPersonPhone	, " +
								" nZone					, " +
								" nWeight				, " +
								" bIsCorrection			, " +
								" nCurrActPrice			, " +
								" cCurrencyShort		, " +
								" uCurrencyRef			) " +
								" VALUES ( " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uStockID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cInvoiceNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["cType"].ToString()) + ", " +
								Helpers.SQLstr(dr["uSellerPartnerID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSellerName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSellerZip"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSellerCity"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSellerAddress"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSellerPhone"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSellerBank"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSellerTaxNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["uBuyerPartnerID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cBuyerName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cBuyerZip"].ToString()) + ", " +
								Helpers.SQLstr(dr["cBuyerCity"].ToString()) + ",'" +
								dr["cBuyerAddress"].ToString().Replace("'", "''") + "'" + ", " +
								Helpers.SQLstr(dr["cBuyerTaxNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["cPaymentModeCode"].ToString()) + ",'" +
								dr["cPaymentModeName"].ToString().Replace("'", "''") + "'" + ", " +
								Helpers.SQLstr(dr["bIsPaid"].ToString()) + ", " +
								Helpers.SQLstr(dr["dAccomplishDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["dCreationDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["dPaymentEndDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["cRemark"].ToString()) + ", " +
								Helpers.SQLstr(dr["nPrintedCount"].ToString()) + ", " +
								Helpers.SQLstr(dr["nItemCount"].ToString()) + ", " +
								Helpers.SQLstr(dr["cOtherData"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCurrencyCode"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCurrencyName"].ToString()) + ", " +
								Helpers.SQLstr(dr["nNettoSum"].ToString()) + ", " +
								Helpers.SQLstr(dr["nVatSum"].ToString()) + ", " +
								Helpers.SQLstr(dr["nBruttoSum"].ToString()) + ", " +
								Helpers.SQLstr(dr["dRecordingDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["uCreatorID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uStornoInvoiceID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cStornoInvoiceNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsStorno"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSellerTaxNumberUnio"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSellerContractNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["dTransferPayDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCostInvoices"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCostAdded"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCostAddedId"].ToString()) + ", " +
								Helpers.SQLstr(dr["uCarryInvoiceID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uInvoiceCarryID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCarryInvoiceNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsDiff"].ToString()) + ", " +
								Helpers.SQLstr(dr["uOrderCarryID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uCarryOrderID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cOrderCarryNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["cDiffInvoiceID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cDiffInvoiceNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["cUserName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cExtOrder1"].ToString()) + ", " +
								Helpers.SQLstr(dr["cExtOrder2"].ToString()) + ", " +
								Helpers.SQLstr(dr["dPriceCheckDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["dQuantityCheckDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["dAllowTransferDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["cWarningSent"].ToString()) + ", " +
								Helpers.SQLstr(dr["dPriceCheckUserRef"].ToString()) + ", " +
								Helpers.SQLstr(dr["dQuantityCheckUserRef"].ToString()) + ", " +
								Helpers.SQLstr(dr["dAllowTransferUserRef"].ToString()) + ", " +
								Helpers.SQLstr(dr["cStornoRemark"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCheckDeclined"].ToString()) + ", " +
								Helpers.SQLstr(dr["cJPGPath"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsEngInvoice"].ToString()) + ", " +
								Helpers.SQLstr(dr["cContactPersonName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cContactPersonPhone"].ToString()) + ", " +
								Helpers.SQLstr(dr["nZone"].ToString()) + ", " +
								Helpers.SQLstr(dr["nWeight"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsCorrection"].ToString()) + ", " +
								Helpers.SQLstr(dr["nCurrActPrice"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCurrencyShort"].ToString()) + ", " +
								Helpers.SQLstr(dr["uCurrencyRef"].ToString()) + ")";

						SqlHelpers.RunSql(sql);

						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				//'InvoiceItem
				if (InvoiceItem.Tables.Count > 0)
				{
					// Runs after Invoice has been refilled, so the join catches items of the owned
					// invoice types now present.
					SqlHelpers.RunSql(@"DELETE FROM InvoiceItem WHERE uID IN
											(SELECT IT.uID FROM Invoice I
											 INNER JOIN InvoiceItem IT ON (IT.uInvoiceID = I.uID)
											 WHERE I.cType IN ('SZLAKI', 'SZLABE', 'ORDER', 'INVOICEDIFF'))");
					
					for (int i = 0; i < InvoiceItem.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = InvoiceItem.Tables[0].Rows[i];

						sql = @" INSERT INTO InvoiceItem ( uID, " +
								" uInvoiceID        , " +
								" uProductID        , " +
								" nItemIndex        , " +
								" cDescription      , " +
								" cVtszSzj          , " +
								" nQuantity         , " +
								" cQuantitativeUnit , " +
								" nNettoPrice       , " +
								" nNettoTotal       , " +
								" nDiscount         , " +
								" nVatBase          , " +
								" cVatCategoryID    , " +
								" nVat              , " +
								" nVatTotal         , " +
								" nBruttoTotal      , " +
								" nBuyPriceNetto    , " +
								" cDiffRemark		, " +
								" cBarCode			) " +
								" VALUES ( " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uInvoiceID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uProductID"].ToString()) + ", " +
								Helpers.SQLstr(dr["nItemIndex"].ToString()) + ", " +
								Helpers.SQLstr(dr["cDescription"].ToString()) + ", " +
								Helpers.SQLstr(dr["cVtszSzj"].ToString()) + ", " +
								Helpers.SQLstr(dr["nQuantity"].ToString()) + ", " +
								Helpers.SQLstr(dr["cQuantitativeUnit"].ToString()) + ", " +
								Helpers.SQLstr(dr["nNettoPrice"].ToString()) + ", " +
								Helpers.SQLstr(dr["nNettoTotal"].ToString()) + ", " +
								Helpers.SQLstr(dr["nDiscount"].ToString()) + ", " +
								Helpers.SQLstr(dr["nVatBase"].ToString()) + ", " +
								Helpers.SQLstr(dr["cVatCategoryID"].ToString()) + ", " +
								Helpers.SQLstr(dr["nVat"].ToString()) + ", " +
								Helpers.SQLstr(dr["nVatTotal"].ToString()) + ", " +
								Helpers.SQLstr(dr["nBruttoTotal"].ToString()) + ", " +
								Helpers.SQLstr(dr["nBuyPriceNetto"].ToString()) + ", " +
								Helpers.SQLstr(dr["cDiffRemark"].ToString()) + ", " +
								Helpers.SQLstr(dr["cBarCode"].ToString()) + ")";

						SqlHelpers.RunSql(sql);

						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				//Invoice_CarryInv
				if (Invoice_CarryInv.Tables.Count > 0)
				{
					// Patches SZALKI invoices already in the working database with the carry id
					// and number from the source. Ids absent locally match nothing.
					for (int i = 0; i < Invoice_CarryInv.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = Invoice_CarryInv.Tables[0].Rows[i];

						sql = @" UPDATE Invoice SET" +
								" uCarryInvoiceID = " +
								Helpers.SQLstr(dr["uCarryInvoiceID"].ToString()) +
								",cCarryInvoiceNumber = " +
								Helpers.SQLstr(dr["cCarryInvoiceNumber"].ToString()) +
								" WHERE uID = " +
								Helpers.SQLstr(dr["uID"].ToString());

						SqlHelpers.RunSql(sql);

						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}

                //'Product
                try
				{
					// Products are upserted rather than replaced. Each source row is counted in
					// the working database; an existing uID is updated and a new one inserted.
					if (Product.Tables.Count > 0)
					{
						for (int i = 0; i < Product.Tables[0].Rows.Count; i ++)
						{
							DataRow dr = Product.Tables[0].Rows[i];

							sql = @"SELECT COUNT(*) AS CNT FROM Product WHERE uID = " + Helpers.SQLstr(dr["uID"].ToString());
							DataSet dataSet = SqlHelpers.RunSqlReturnDataSet(sql);
							DataRow dataRow =  dataSet.Tables[0].Rows[0];

							// Any non-zero count takes the UPDATE path.
							if (dataRow["CNT"].ToString() != "0")
							{
								// The UPDATE leaves nTotalNumber alone, so an existing product
								// keeps its local stock count. The four boolean columns go through
								// SqlBooleanLiteral and are written without quotes, so a true
								// bIsActive gives bIsActive = True.
								sql = @" UPDATE Product SET" +
										"  cProductCode        = " +
										Helpers.SQLstr(dr["cProductCode"].ToString()) +
										", cName               = " +
										Helpers.SQLstr(dr["cName"].ToString()) +
										", uProductGroupID     = " +
										Helpers.SQLstr(dr["uProductGroupID"].ToString()) +
										", uProductTypeID      = " +
										Helpers.SQLstr(dr["uProductTypeID"].ToString()) +
										", uQuantitativeUnitID = " +
										Helpers.SQLstr(dr["uQuantitativeUnitID"].ToString()) +
										", cProductType        = " +
										Helpers.SQLstr(dr["cProductType"].ToString()) +
										", cBarCode            = " +
										Helpers.SQLstr(dr["cBarCode"].ToString()) +
										", nMinimalCount       = " +
										Helpers.SQLstr(dr["nMinimalCount"].ToString()) +
										", cSupplier           = " +
										Helpers.SQLstr(dr["cSupplier"].ToString()) +
										", cDescription        = " +
										Helpers.SQLstr(dr["cDescription"].ToString()) +
										", nBuyPriceNetto      = " +
										Helpers.SQLstr(dr["nBuyPriceNetto"].ToString()) +
										", nSalePriceNetto1    = " +
										Helpers.SQLstr(dr["nSalePriceNetto1"].ToString()) +
										", nSalePriceNetto2    = " +
										Helpers.SQLstr(dr["nSalePriceNetto2"].ToString()) +
										", nSalePriceNetto3    = " +
										Helpers.SQLstr(dr["nSalePriceNetto3"].ToString()) +
										", nSalePriceNetto4    = " +
										Helpers.SQLstr(dr["nSalePriceNetto4"].ToString()) +
										", bIsActive           = " +
										SqlBooleanLiteral(dr["bIsActive"]) +
										", bIsTransportable    = " +
										SqlBooleanLiteral(dr["bIsTransportable"]) +
										", cIsOwn              = " +
										Helpers.SQLstr(dr["cIsOwn"].ToString()) +
										", cPlace              = " +
										Helpers.SQLstr(dr["cPlace"].ToString()) +
										", nReservedNumber     = " +
										Helpers.SQLstr(dr["nReservedNumber"].ToString()) +
										", bIsActiveProduct    = " +
										SqlBooleanLiteral(dr["bIsActiveProduct"]) +
										", nCashID             = " +
										Helpers.SQLstr(dr["nCashID"].ToString()) +
										", bIsTM               = " +
										SqlBooleanLiteral(dr["bIsTM"]) +
										"  WHERE uID		   = " +
										Helpers.SQLstr(dr["uID"].ToString());
							}
							else
							{
								// New products take every listed column from the source,
								// nTotalNumber included, which the UPDATE path above does not.
								sql = @"INSERT INTO Product ( uID, " +
										" cProductCode        , " +
										" cName               , " +
										" uProductGroupID     , " +
										" uProductTypeID      , " +
										" uQuantitativeUnitID , " +
										" cProductType        , " +
										" cBarCode            , " +
										" nMinimalCount       , " +
										" cSupplier           , " +
										" cDescription        , " +
										" nBuyPriceNetto      , " +
										" nSalePriceNetto1    , " +
										" nSalePriceNetto2    , " +
										" nSalePriceNetto3    , " +
										" nSalePriceNetto4    , " +
										" bIsActive           , " +
										" bIsTransportable    , " +
										" cIsOwn              , " +
										" cPlace              , " +													
										" nTotalNumber        , " +
										" nReservedNumber     , " +
										" bIsActiveProduct    , " +
										" nCashID             , " +
										" bIsTM               ) " +
										" VALUES ( " +
										Helpers.SQLstr(dr["uID"].ToString()) + ", " +
										Helpers.SQLstr(dr["cProductCode"].ToString()) + ", " +
										Helpers.SQLstr(dr["cName"].ToString()) + ", " +
										Helpers.SQLstr(dr["uProductGroupID"].ToString()) + ", " +
										Helpers.SQLstr(dr["uProductTypeID"].ToString()) + ", " +
										Helpers.SQLstr(dr["uQuantitativeUnitID"].ToString()) + ", " +
										Helpers.SQLstr(dr["cProductType"].ToString()) + ", " +
										Helpers.SQLstr(dr["cBarCode"].ToString()) + ", " +
										Helpers.SQLstr(dr["nMinimalCount"].ToString()) + ", " +
										Helpers.SQLstr(dr["cSupplier"].ToString()) + ", " +
										Helpers.SQLstr(dr["cDescription"].ToString()) + ", " +
										Helpers.SQLstr(dr["nBuyPriceNetto"].ToString()) + ", " +
										Helpers.SQLstr(dr["nSalePriceNetto1"].ToString()) + ", " +
										Helpers.SQLstr(dr["nSalePriceNetto2"].ToString()) + ", " +
										Helpers.SQLstr(dr["nSalePriceNetto3"].ToString()) + ", " +
										Helpers.SQLstr(dr["nSalePriceNetto4"].ToString()) + ", " +
										SqlBooleanLiteral(dr["bIsActive"]) + ", " +
										SqlBooleanLiteral(dr["bIsTransportable"]) + ", " +
										Helpers.SQLstr(dr["cIsOwn"].ToString()) + ", " +
										Helpers.SQLstr(dr["cPlace"].ToString()) + ", " +
										Helpers.SQLstr(dr["nTotalNumber"].ToString()) + ", " +
										Helpers.SQLstr(dr["nReservedNumber"].ToString()) + ", " +
										SqlBooleanLiteral(dr["bIsActiveProduct"]) + ", " +
										Helpers.SQLstr(dr["nCashID"].ToString()) + ", " +
										SqlBooleanLiteral(dr["bIsTM"]) + ")";
							}

							SqlHelpers.RunSql(sql);

							progressBar.Value = progressBar.Value + 1;
							Application.DoEvents();
						}
					}
				}
				catch (Exception ex)
				{
					// Separate handler for the Product section. It rolls back every write made so
					// far, shows its own message, re-enables Import and returns, so the outer
					// catch does not run for these errors. A FormatException from
					// SqlBooleanLiteral, for example on a DBNull boolean, lands here.
					SqlHelpers.RollbackTransaction();
					ErrorHandler.DisplayError("Hiba lépett fel az partnerek szinkronizáció során.", ex);
					btnImport.Enabled = true;
					return;
				}
				//'Agent
				if (Agent.Tables.Count > 0)
				{
					// Agent is replaced in full; the upper-case column names are used as written
					// for both the target columns and the source row lookups.
					SqlHelpers.RunSql("DELETE FROM Agent");

					for (int i = 0; i < Agent.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = Agent.Tables[0].Rows[i];

						sql = @" INSERT INTO Agent ( uID, " +
								" CNAME     , " +
								" CREMARK   , " +
								" BISACTIVE ) " +
								" VALUES ( " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["CNAME"].ToString()) + ", " +
								Helpers.SQLstr(dr["CREMARK"].ToString()) + ", " +
								Helpers.SQLstr(dr["BISACTIVE"].ToString()) + ")";

						SqlHelpers.RunSql(sql);

						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				//'Speditor
				if (Speditor.Tables.Count > 0)
				{
					// Only FS speditors are removed, leaving ImportOffice's rows in place.
					SqlHelpers.RunSql(@"DELETE FROM Speditor WHERE cSpeditorNumber LIKE '%FS%'");

					for (int i = 0; i < Speditor.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = Speditor.Tables[0].Rows[i];

						sql = @" INSERT INTO Speditor ( uID, " +
								" cSpeditorNumber , " +
								" uPartnerID      , " +
								" dCargoDate      , " +
								" dAccomplishDate , " +
								" dReturnDate     , " +
								" bClosed         , " +
								" nNettoSum       , " +
								" nBruttoSum      , " +
								" cCarRegNumber   , " +
								" cRemark         , " +
								" dRecordingDate  , " +
								" cUserName       , " +
								" cType           , " +
								" bIsDeleted      ) " +
								" VALUES ( " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cSpeditorNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["uPartnerID"].ToString()) + ", " +
								Helpers.dSQLstr(dr["dCargoDate"].ToString()) + ", " +
								Helpers.dSQLstr(dr["dAccomplishDate"].ToString()) + ", " +
								Helpers.dSQLstr(dr["dReturnDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["bClosed"].ToString()) + ", " +
								Helpers.SQLstr(dr["nNettoSum"].ToString()) + ", " +
								Helpers.SQLstr(dr["nBruttoSum"].ToString()) + ", " +
								Helpers.SQLstr(dr["cCarRegNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["cRemark"].ToString()) + ", " +
								Helpers.dSQLstr(dr["dRecordingDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["cUserName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cType"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsDeleted"].ToString()) + " )";

						SqlHelpers.RunSql(sql);
						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				//'SpeditorItem
				if (SpeditorItem.Tables.Count > 0)
				{
					// The subquery runs after Speditor was refilled, so it targets items of the FS
					// speditors now present.
					SqlHelpers.RunSql(@"DELETE FROM SpeditorItem WHERE uSpeditorID IN (SELECT uID FROM Speditor WHERE cSpeditorNumber LIKE '%FS%')");

					for (int i = 0; i < SpeditorItem.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = SpeditorItem.Tables[0].Rows[i];

						sql = @" INSERT INTO SpeditorItem ( uID, " +
								" uSpeditorID     , " +
								" nStatus         , " +
								" uInvoiceID      , " +
								" cInvoiceNumber  , " +
								" uPartnerID      , " +
								" bCargoSuccesful , " +
								" cMissingRemark  , " +
								" cInspector      , " +
								" nInvoiceCount   , " +
								" nBoxNumber      , " +
								" nNettoSum       , " +
								" nBruttoSum      , " +
								" dRecordingDate  , " +
								" cUserName       , " +
								" cType           , " +
								" bIsDeleted      ) " +
								" VALUES ( " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uSpeditorID"].ToString()) + ", " +
								Helpers.SQLstr(dr["nStatus"].ToString()) + ", " +
								Helpers.SQLstr(dr["uInvoiceID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cInvoiceNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["uPartnerID"].ToString()) + ", " +
								Helpers.SQLstr(dr["bCargoSuccesful"].ToString()) + ", " +
								Helpers.SQLstr(dr["cMissingRemark"].ToString()) + ", " +
								Helpers.SQLstr(dr["cInspector"].ToString()) + ", " +
								Helpers.SQLstr(dr["nInvoiceCount"].ToString()) + ", " +
								Helpers.SQLstr(dr["nBoxNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["nNettoSum"].ToString()) + ", " +
								Helpers.SQLstr(dr["nBruttoSum"].ToString()) + ", " +
								Helpers.SQLstr(dr["dRecordingDate"].ToString()) + ", " +
								Helpers.SQLstr(dr["cUserName"].ToString()) + ", " +
								Helpers.SQLstr(dr["cType"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsDeleted"].ToString()) + " )";

						SqlHelpers.RunSql(sql);
						// After the item is inserted, its nStatus is copied to every row of type
						// OUT with the same uInvoiceID whose bIsDeleted equals the text False. No
						// speditor filter applies, so rows under speditors of either side of the
						// split can change.
						sql = @" UPDATE SpeditorItem SET" +
								" nStatus = " +
								Helpers.SQLstr(dr["nStatus"].ToString()) +
								" WHERE uInvoiceID = " +
								Helpers.SQLstr(dr["uInvoiceID"].ToString()) +
								" AND bIsDeleted = 'False'" +
								" AND cType = 'OUT'";
						SqlHelpers.RunSql(sql);
						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				//'Actions
				if (Actions.Tables.Count > 0)
				{
					// Actions, ActionsItem and ActionsType are replaced in full. Actions dates go
					// through Helpers.dSQLstr.
					SqlHelpers.RunSql(@"DELETE FROM Actions");

					for (int i = 0; i < Actions.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = Actions.Tables[0].Rows[i];

						sql = @" INSERT INTO Actions ( uID, " +
								" cActionsNumber, " +
								" uPartnerID	, " +
								" dActionsDate  , " +
								" dActionsBegin , " +
								" dActionsEnd   , " +
								" dInvoiceStart , " +
								" dInvoiceEnd   , " +
								" cWarningSent1 , " +
								" cWarningSent2 , " +
								" uCreatorID    , " +
								" dCreated      , " +
								" cFelelos		, " +
								" cActive		, " +
								" cRemark		, " +
								" bIsOffer		, " +
								" uOfferRefID	, " +
								" uOfferNumber	, " +
								" uActionsRefID , " +
								" uActionsRefNumber ) " +
								" VALUES ( " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cActionsNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["uPartnerID"].ToString()) + ", " +
								Helpers.dSQLstr(dr["dActionsDate"].ToString()) + ", " +
								Helpers.dSQLstr(dr["dActionsBegin"].ToString()) + ", " +
								Helpers.dSQLstr(dr["dActionsEnd"].ToString()) + ", " +
								Helpers.dSQLstr(dr["dInvoiceStart"].ToString()) + ", " +
								Helpers.dSQLstr(dr["dInvoiceEnd"].ToString()) + ", " +
								Helpers.SQLstr(dr["cWarningSent1"].ToString()) + ", " +
								Helpers.SQLstr(dr["cWarningSent2"].ToString()) + ", " +
								Helpers.SQLstr(dr["uCreatorID"].ToString()) + ", " +
								Helpers.dSQLstr(dr["dCreated"].ToString()) + ", " +
								Helpers.SQLstr(dr["cFelelos"].ToString()) + ", " +
								Helpers.SQLstr(dr["cActive"].ToString()) + ", " +
								Helpers.SQLstr(dr["cRemark"].ToString()) + ", " +
								Helpers.SQLstr(dr["bIsOffer"].ToString()) + ", " +
								Helpers.SQLstr(dr["uOfferRefID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uOfferNumber"].ToString()) + ", " +
								Helpers.SQLstr(dr["uActionsRefID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uActionsRefNumber"].ToString()) + ")";

						SqlHelpers.RunSql(sql);
						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				//'ActionsItem
				if (ActionsItem.Tables.Count > 0)
				{
					SqlHelpers.RunSql(@"DELETE FROM ActionsItem");

					for (int i = 0; i < ActionsItem.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = ActionsItem.Tables[0].Rows[i];

						sql = @" INSERT INTO ActionsItem ( uID, " +
								" uActionsID, " +
								" uProductID, " +
								" nQuantity, " +
								" nNetto, " +
								" nBrutto, " +
								" nBruttoEnd, " +
								" uActionsType, " +
								" cProductReturn, " +
								" nPaymentEnd, " +
								" cActive, " +
								" cTPN, " +
								" nNormalBrutto, " +
								" nPartnerDiscount, " +
								" nUserDiscount ) " +
								" VALUES ( " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uActionsID"].ToString()) + ", " +
								Helpers.SQLstr(dr["uProductID"].ToString()) + ", " +
								Helpers.SQLstr(dr["nQuantity"].ToString()) + ", " +
								Helpers.SQLstr(dr["nNetto"].ToString()) + ", " +
								Helpers.SQLstr(dr["nBrutto"].ToString()) + ", " +
								Helpers.SQLstr(dr["nBruttoEnd"].ToString()) + ", " +
								Helpers.SQLstr(dr["uActionsType"].ToString()) + ", " +
								Helpers.SQLstr(dr["cProductReturn"].ToString()) + ", " +
								Helpers.SQLstr(dr["nPaymentEnd"].ToString()) + ", " +
								Helpers.SQLstr(dr["cActive"].ToString()) + ", " +
								Helpers.SQLstr(dr["cTPN"].ToString()) + ", " +
								Helpers.SQLstr(dr["nNormalBrutto"].ToString()) + ", " +
								Helpers.SQLstr(dr["nPartnerDiscount"].ToString()) + ", " +
								Helpers.SQLstr(dr["nUserDiscount"].ToString()) + ")";

						SqlHelpers.RunSql(sql);
						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				//'ActionsType
				if (ActionsType.Tables.Count > 0)
				{
					SqlHelpers.RunSql(@"DELETE FROM ActionsType");

					for (int i = 0; i < ActionsType.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = ActionsType.Tables[0].Rows[i];

						sql = @" INSERT INTO ActionsType ( uID, " +
								" cActionsName ) " +
								" VALUES ( " +
								Helpers.SQLstr(dr["uID"].ToString()) + ", " +
								Helpers.SQLstr(dr["cActionsName"].ToString()) + ")";

						SqlHelpers.RunSql(sql);
						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}
				//'ActionsWarnings
				if (ActionsWarnings.Tables.Count > 0)
				{
					// ActionsWarnings is never deleted. Source rows are added only when their nID
					// is missing locally, so local warnings remain and reruns do not add the same
					// nID twice.
					for (int i = 0; i < ActionsWarnings.Tables[0].Rows.Count; i ++)
					{
						DataRow dr = ActionsWarnings.Tables[0].Rows[i];

						// nID is spliced into the condition without quotes, so SqlIntegerLiteral
						// first checks that it is a plain integer. nID 17 gives nID = 17, while
						// DBNull or 17.5 throws FormatException and the outer catch rolls back
						// everything.
						if (Helpers.SQLOneValue("COUNT(*)", "ActionsWarnings", "nID = " + SqlIntegerLiteral(dr["nID"])) != "0")
						{
							// A skipped row still advances the bar so the total matches Maximum.
							progressBar.Value = progressBar.Value + 1;
							Application.DoEvents();
							continue;
						}

						// nID keeps its source value, which is what the existence check above
						// relies on.
						sql = @" INSERT INTO ActionsWarnings ( nID " +
								", cWarningsNumber" +
								", uActionsID" + 
								", uProductID" +
								", cWarningType" +
								", cBarCode" +
								", cProductName" +
								", nQuantity" +
								", nQuantityHave" +
								", nQuantityMissing" +
								", dCreated ) " +
								" VALUES ( " + 
								Helpers.SQLstr(dr["nID"].ToString()) + 
								", " + Helpers.SQLstr(dr["cWarningsNumber"].ToString()) +
								", " + Helpers.SQLstr(dr["uActionsID"].ToString()) +
								", " + Helpers.SQLstr(dr["uProductID"].ToString()) +
								", " + Helpers.SQLstr(dr["cWarningType"].ToString()) +
								", " + Helpers.SQLstr(dr["cBarCode"].ToString()) +
								", " + Helpers.SQLstr(dr["cProductName"].ToString()) +
								", " + Helpers.SQLstr(dr["nQuantity"].ToString()) +
								", " + Helpers.SQLstr(dr["nQuantityHave"].ToString()) +
								", " + Helpers.SQLstr(dr["nQuantityMissing"].ToString()) +
								", " + Helpers.SQLstr(dr["dCreated"].ToString()) + ")";
						SqlHelpers.RunSql(sql);
						progressBar.Value = progressBar.Value + 1;
						Application.DoEvents();
					}
				}

				// Same stamp as ImportOffice: the picked file's creation time goes into every
				// OwnData row.
				sql = "UPDATE OwnData SET SynchronDate = " + Helpers.SQLstr(dSynchro.ToString());
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();

				btnImport.Enabled = true;
				MessageBox.Show("Az adatbázis szinkronizációja sikeresen lefutott.", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				// Covers every failure outside the Product section, including the reads made
				// before the transaction began.
				SqlHelpers.RollbackTransaction();
				ErrorHandler.DisplayError("Hiba lépett fel az adatbázis szinkronizáció során.", ex);
				btnImport.Enabled = true;
			}
		}

		/// <summary>
		/// Check that both imports run before any data is read. It shows a warning and returns
		/// false when the source DatabaseVersion is lower than the working one, when the file is
		/// not newer than the last file synchronized, or when the company names in OwnData differ.
		/// dbPath is the extracted file and dCreated is the picked file's creation time.
		/// </summary>
		private bool CheckVersion(string dbPath, DateTime dCreated)
		{
			// The local version comes from Helpers.SQLOneValue; the source version comes from the
			// same Settings row in the import file.
			string currentVersion = Helpers.SQLOneValue("cValue" , "Settings","cName = 'DatabaseVersion'");
			string actVersion = string.Empty;

			string sql = "SELECT cValue FROM Settings WHERE cName = 'DatabaseVersion'";
			DataSet dataSet = GetImportData(sql, dbPath);

			// With no table or no row in the source, actVersion stays empty and is passed to
			// ConvertToInt as is. A DBNull value becomes 0.
			if ((dataSet.Tables.Count > 0) && (dataSet.Tables[0].Rows.Count > 0))
			{
				DataRow dataRow =  dataSet.Tables[0].Rows[0];
				if (dataRow["cValue"] != System.DBNull.Value)
					actVersion = dataRow["cValue"].ToString();
				else
					actVersion = "0";
			}
			// Only an older source is refused: with a local version of 5, source 4 fails and
			// source 5 or 6 passes.
			if (Helpers.ConvertToInt(actVersion) < Helpers.ConvertToInt(currentVersion))
			{
				string strMsg = "Korábbi programmal készült mentést nem lehet szinkronizálni!\n" +  
						  "Szinkronizálni kívánt állomány verziószáma: " + actVersion;
						
				MessageBox.Show(strMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			//Ellenőrzés, hogy ugyanaz-e a cég, mint amiből a szinkronizálás történik
			sql = "SELECT cName, SynchronDate FROM OwnData";
			// Reads the working database's OwnData; the same query text is reused against the
			// source file below. When the local table has no row, both the date check and the
			// company check are skipped and the method returns true.
			DataSet dataSetLocal = SqlHelpers.RunSqlReturnDataSet(sql);
			if ((dataSetLocal.Tables.Count > 0) && (dataSetLocal.Tables[0].Rows.Count > 0))
			{
				DataRow dataRow =  dataSetLocal.Tables[0].Rows[0];
				// A DBNull SynchronDate, as before the first synchronization, skips the date
				// checks. The cast requires the column to hold a DateTime.
				if (dataRow["SynchronDate"] != System.DBNull.Value)
					if ((System.DateTime)(dataRow["SynchronDate"]) > dCreated)
					{
						string strMsg = "Korábbi mentést nem lehet szinkronizálni!\n" +  
							"Utolsó szinkronizált állomány dátuma: " + dataRow["SynchronDate"].ToString();
						
						MessageBox.Show(strMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
					else
					{
						// Equality is tested on the ToString text, the format the imports stored.
						// Times that differ only below the second therefore count as equal: a
						// stored 10:15:30 and a file created at 10:15:30.700 pass the greater-than
						// test above but are rejected here as already synchronized.
						if (dataRow["SynchronDate"].ToString() == dCreated.ToString())
						{
							string strMsg = "Ezt a mentést már szinkronizálták!\n" +  
								"Állomány dátuma: " + dataRow["SynchronDate"].ToString();
						
							MessageBox.Show(strMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return false;
						}
					}

				// The same SELECT, now against the source file, to compare company names.
				DataSet dataSetExt = GetImportData(sql, dbPath);
				if ((dataSetExt.Tables.Count > 0) && (dataSetExt.Tables[0].Rows.Count > 0))
				{
					DataRow dataRowExt =  dataSetExt.Tables[0].Rows[0];
					// A DBNull name on either side skips the comparison, so this check passes.
					if ((dataRow["cName"] != System.DBNull.Value) && (dataRowExt["cName"]  != System.DBNull.Value))
					{
						// Names are compared exactly, including case and spacing, and any
						// difference rejects the file.
						if (dataRow["cName"].ToString() != dataRowExt["cName"].ToString())
						{
							string strMsg = "Más cég adatait nem lehet szinkronizálni!\n" +  
								"Szinkronizálni kívánt cég neve: " + dataRowExt["cName"].ToString();
						
							MessageBox.Show(strMsg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return false;
						}
					}
				}
			}
			// Reached when no check failed or a check had nothing to compare.
			return true;
		}
	}
}
