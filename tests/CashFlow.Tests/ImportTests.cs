/*
 * Drives the program's two import paths end to end against the shared test database. In the first,
 * rows are created, a backup is made by the backup routine, the rows are deleted, and the backup
 * is taken back in through the synchronisation dialog. In the second, hand-built Paradox tables
 * are read by the old-data import dialog. Click presses a form button while a Windows Forms timer
 * closes each modal box it opens and records its text, so the tests assert on exact messages.
 * Backup and Sync change the AutoSavePath and ProgramType settings only for their own span and
 * restore them in finally.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CashFlow.BusinessLogic;
using Xunit;
using static CashFlow.Tests.StockCashShippingTests;
using SqlHelpers = CashFlow.BusinessLogic.SqlHelpers;

namespace CashFlow.Tests
{
	/// <summary>
	/// Data exchange: another copy's backup taken in through the synchronisation dialog
	/// (frmImportFromDB), the old program's Paradox files through the import dialog (frmImportData).
	/// </summary>
	[Collection("db")]
	public class ImportTests
	{
		#region helpers
		/// <summary>
		/// Clicks the button and closes each message box it opens, once loaded; their texts.
		/// </summary>
		static string[] Click(Form form, string button)
		{
			List<string> texts = new List<string>();
			// A Windows Forms timer ticks on the UI thread, so its ticks run inside the modal loop
			// a message box starts, while PerformClick has not yet returned.
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
			{
				timer.Interval = 100;
				timer.Tick += delegate
				{
					// Takes a snapshot with ToArray because closing a form changes OpenForms
					// during the loop. Only modal, visible, loaded forms are closed, so the
					// modeless dialog under test stays open.
					foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
						if (f.Modal && f.Visible && StockCashShippingTests.Loaded(f))
						{
							// Mono's message box keeps its text in a field
							FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
							// Without that field, the box's Text is taken as its message.
							texts.Add(text != null ? (string)text.GetValue(f) : f.Text);
							f.Close();
						}
				};
				timer.Start();
				((Button)form.Controls.Find(button, true)[0]).PerformClick();
				// Stopped once the click returns; a click that opens no box gives an empty array.
				timer.Stop();
			}
			return texts.ToArray();
		}

		/// <summary>
		/// A backup of the database as it is now, made as the backup menu makes it, into a folder
		/// of its own, in a second of its own (the synchronisation date goes by the second).
		/// </summary>
		static string Backup()
		{
			Settings settings = new Settings();
			string before = settings.ReadInvoiceSetting("AutoSavePath");
			// Each call gets a new GUID-named folder, so the Single at the end sees only this
			// backup.
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "mentes_" + Guid.NewGuid().ToString("N"))).FullName;
			settings.SaveInvoiceSetting("AutoSavePath", folder);
			// Waiting slightly more than a second keeps two backups in one test from sharing the
			// second the synchronisation date is kept by.
			Thread.Sleep(1100);
			try
			{
				BusinessLogic.Helpers.CreateBackUp();
			}
			finally
			{
				settings.SaveInvoiceSetting("AutoSavePath", before);
			}
			// Single throws if the backup routine wrote no matching file or more than one.
			return Directory.GetFiles(folder, "CashFlow_*.dat").Single();
		}

		/// <summary>
		/// Takes in the backup through the synchronisation dialog, the program set to the given
		/// type (Office or WareHouse) meanwhile; the messages shown.
		/// </summary>
		static string[] Sync(string programType, string backup)
		{
			Settings settings = new Settings();
			string before = settings.ReadInvoiceSetting("ProgramType");
			settings.SaveInvoiceSetting("ProgramType", programType);
			// the company check and the synchronisation date need the company row
			if (new OwnData().Read().Tables[0].Rows.Count == 0)
				new OwnData().Save("Import Teszt Kft.", "6720", "Szeged", "Fő tér 1.", "", "", "", "", "");
			try
			{
				using (frmImportFromDB form = new frmImportFromDB())
				{
					// The form is shown so that its controls exist for Controls.Find; the import
					// handler then runs synchronously inside Click.
					form.Show();
					form.Controls.Find("txtCashPath", true)[0].Text = backup;
					return Click(form, "btnImport");
				}
			}
			finally
			{
				// The program type is restored even when the import throws, so later tests run
				// under their own setting.
				settings.SaveInvoiceSetting("ProgramType", before);
			}
		}

		/// <summary>
		/// Saves an invoice of the given type to the given partner with one item line per product,
		/// so two products give the two InvoiceItem rows asserted later; it returns the invoice id.
		/// </summary>
		static Guid Invoice(string type, Guid partner, params Guid[] products)
		{
			Invoice invoice = new Invoice();
			ArrayList items = new ArrayList();
			foreach (Guid product in products)
				items.Add(new BusinessLogic.Helpers.InvoiceProductItem("Import termék", 2, 0, 150, 100, product, "", "db", 27, "9403", ""));
			return invoice.Save(invoice.CreateInvoiceData(partner, "Import Vevő Kft.", "6720", "Szeged", "Fő tér 1.", "", "ATUT",
				DateTime.Today, DateTime.Today, DateTime.Today.AddDays(8), "0", "0", "", "", items, Guid.Empty, "", Guid.Empty, "",
				false, false, "admin", "", "", false, Guid.Empty, "", "", "", 0, 0, false, "", ""), items, type);
		}

		/// <summary>
		/// Inserts an active, transportable product with a stock of 20 and returns its new id.
		/// </summary>
		static Guid Product(string name)
		{
			Guid id = Guid.NewGuid();
			new Product().Insert(id, new Hashtable { { "cName", name }, { "nTotalNumber", 20.0 }, { "nSalePriceNetto1", 150.0 },
				{ "bIsActiveProduct", true }, { "bIsTransportable", true } });
			return id;
		}

		/// <summary>
		/// Writes a small Paradox table (code page 852) through pxlib, as the old program's files.
		/// Columns are "name:I" (long), "name:N" (number) or "name:A&lt;len&gt;" (text).
		/// </summary>
		static class ParadoxFile
		{
			/// <summary>
			/// pxlib's shared object name as the Linux loader resolves it.
			/// </summary>
			const string PX = "libpx.so.0";
			[DllImport(PX)] static extern IntPtr PX_new();
			[DllImport(PX)] static extern int PX_create_file(IntPtr pxdoc, IntPtr fields, int numfields, string filename, int type);
			[DllImport(PX)] static extern int PX_set_value(IntPtr pxdoc, string name, float value);
			[DllImport(PX)] static extern int PX_set_inputencoding(IntPtr pxdoc, string encoding);
			[DllImport(PX)] static extern int PX_set_targetencoding(IntPtr pxdoc, string encoding);
			[DllImport(PX)] static extern void PX_put_data_alpha(IntPtr pxdoc, IntPtr data, int len, byte[] value);
			[DllImport(PX)] static extern void PX_put_data_double(IntPtr pxdoc, IntPtr data, int len, double value);
			[DllImport(PX)] static extern void PX_put_data_long(IntPtr pxdoc, IntPtr data, int len, int value);
			[DllImport(PX)] static extern int PX_put_record(IntPtr pxdoc, IntPtr data);
			[DllImport(PX)] static extern void PX_close(IntPtr pxdoc);
			[DllImport(PX)] static extern void PX_delete(IntPtr pxdoc);

			public static void Write(string file, string[] columns, params object[][] rows)
			{
				int n = columns.Length;
				char[] types = columns.Select(c => c.Split(':')[1][0]).ToArray();
				int[] lengths = columns.Select(c => c.Split(':')[1]).Select(t => t[0] == 'A' ? int.Parse(t.Substring(1)) : t[0] == 'N' ? 8 : 4).ToArray();
				// struct px_field { char *px_fname; char px_ftype; int px_flen; int px_fdc; }
				IntPtr fields = Marshal.AllocHGlobal(24 * n);
				for (int i = 0; i < n; i++)
				{
					IntPtr f = IntPtr.Add(fields, 24 * i);
					Marshal.WriteIntPtr(f, Marshal.StringToHGlobalAnsi(columns[i].Split(':')[0]));
					Marshal.WriteByte(f, 8, types[i] == 'A' ? (byte)0x01 : types[i] == 'N' ? (byte)0x06 : (byte)0x04);
					Marshal.WriteInt32(f, 12, lengths[i]);
					Marshal.WriteInt32(f, 16, 0);
				}
				IntPtr doc = PX_new();
				// Failures are turned into assertions so that a pxlib error fails the test at the
				// call that caused it.
				Assert.True(PX_create_file(doc, fields, n, file, 2) >= 0);
				PX_set_value(doc, "codepage", 852);
				// pxlib recodes written text only while a target encoding is set as well
				PX_set_inputencoding(doc, "UTF-8");
				PX_set_targetencoding(doc, "UTF-8");
				// One record buffer holds all fields back to back and is reused for every row; for
				// PART.DB it is 4 + 40 + 30 + 1 = 75 bytes.
				IntPtr data = Marshal.AllocHGlobal(lengths.Sum());
				foreach (object[] row in rows)
				{
					// The offset advances by each field's length after that field is written, so
					// fields sit in column order.
					for (int i = 0, offset = 0; i < n; offset += lengths[i], i++)
					{
						IntPtr at = IntPtr.Add(data, offset);
						if (types[i] == 'A')
							PX_put_data_alpha(doc, at, lengths[i], Encoding.UTF8.GetBytes((string)row[i] + "\0"));
						else if (types[i] == 'N')
							PX_put_data_double(doc, at, lengths[i], Convert.ToDouble(row[i]));
						else
							PX_put_data_long(doc, at, lengths[i], Convert.ToInt32(row[i]));
					}
					// Each call appends the buffer's current contents as one record before the
					// next row overwrites it.
					Assert.True(PX_put_record(doc, data) >= 0);
				}
				// The document is closed before it is deleted, and the record buffer is freed
				// last.
				PX_close(doc);
				PX_delete(doc);
				Marshal.FreeHGlobal(data);
			}
		}
		#endregion

		/// <summary>
		/// Partner b has no invoice, so its return shows that partners come back independently of
		/// invoices.
		/// </summary>
		[Fact]
		public void WareHouseTakesPartnersProductsAndInvoicesFromTheOfficesBackup()
		{
			Guid a = Guid.NewGuid(), b = Guid.NewGuid();
			new Partner().Insert(a, new Hashtable { { "cName", "Import Első Kft." }, { "cCity", "Szeged" } });
			new Partner().Insert(b, new Hashtable { { "cName", "Import Második Bt." }, { "cCity", "Pécs" } });
			Guid p = Product("Import asztal"), q = Product("Import szék");
			Guid invoice = Invoice("SZLAKI", a, p, q);
			string backup = Backup();
			// the warehouse has none of them yet
			SqlHelpers.RunSql("DELETE FROM InvoiceItem WHERE uInvoiceID = ?", invoice.ToString());
			SqlHelpers.RunSql("DELETE FROM Invoice WHERE uID = ?", invoice.ToString());
			SqlHelpers.RunSql("DELETE FROM Partner WHERE uID IN (?, ?)", a.ToString(), b.ToString());
			SqlHelpers.RunSql("DELETE FROM Product WHERE uID IN (?, ?)", p.ToString(), q.ToString());

			// Exactly one message, the success text, is expected after running as WareHouse.
			Assert.Equal(new[] { "Az adatbázis szinkronizációja sikeresen lefutott." }, Sync("WareHouse", backup));
			Assert.Equal("Pécs", One("SELECT cCity FROM Partner WHERE uID = ?", b.ToString()));
			Assert.Equal("Import szék", One("SELECT cName FROM Product WHERE uID = ?", q.ToString()));
			Assert.Equal("Import Vevő Kft.", One("SELECT cBuyerName FROM Invoice WHERE uID = ? AND cType = 'SZLAKI'", invoice.ToString()));
			Assert.Equal("2", One("SELECT COUNT(*) FROM InvoiceItem WHERE uInvoiceID = ?", invoice.ToString()));
			// the same backup a second time
			Assert.StartsWith("Ezt a mentést már szinkronizálták!", Sync("WareHouse", backup).Single());
		}

		/// <summary>
		/// The opposite direction: a delivery note and an outgoing shipping sheet that refers to it
		/// must come back when running as Office.
		/// </summary>
		[Fact]
		public void OfficeTakesDeliveryNotesAndShippingSheetsFromTheWareHousesBackup()
		{
			Guid partner = Guid.NewGuid(), sheet = Guid.NewGuid();
			new Partner().Insert(partner, new Hashtable { { "cName", "Import Címzett Kft." } });
			Guid note = Invoice("SZALKI", partner, Product("Import polc"), Product("Import láda"));
			SqlHelpers.RunSql("INSERT INTO Speditor (uID, cSpeditorNumber, uPartnerID, dCargoDate, dAccomplishDate, dReturnDate, bClosed, nNettoSum, nBruttoSum, cType, bIsDeleted) " +
				"VALUES (?, '2031/FK00001', ?, ?, ?, ?, 'False', 600, 762, 'OUT', 'False')", sheet.ToString(), partner.ToString(), DateTime.Today, DateTime.Today, DateTime.Today);
			// The sheet item points at the note both by id and by the number the invoice save
			// assigned, which is read back from the Invoice row.
			SqlHelpers.RunSql("INSERT INTO SpeditorItem (uID, uSpeditorID, nStatus, uInvoiceID, cInvoiceNumber, uPartnerID, nBoxNumber, cType, bIsDeleted) VALUES (?, ?, 1, ?, ?, ?, 2, 'OUT', 'False')",
				Guid.NewGuid().ToString(), sheet.ToString(), note.ToString(), One("SELECT cInvoiceNumber FROM Invoice WHERE uID = ?", note.ToString()), partner.ToString());
			string backup = Backup();
			SqlHelpers.RunSql("DELETE FROM InvoiceItem WHERE uInvoiceID = ?", note.ToString());
			SqlHelpers.RunSql("DELETE FROM Invoice WHERE uID = ?", note.ToString());
			SqlHelpers.RunSql("DELETE FROM SpeditorItem WHERE uSpeditorID = ?", sheet.ToString());
			SqlHelpers.RunSql("DELETE FROM Speditor WHERE uID = ?", sheet.ToString());

			// The sheet's items are deleted before the sheet, so the import has to recreate both
			// levels.
			Assert.Equal(new[] { "Az adatbázis szinkronizációja sikeresen lefutott." }, Sync("Office", backup));
			Assert.Equal("2", One("SELECT COUNT(*) FROM InvoiceItem WHERE uInvoiceID = ?", note.ToString()));
			Assert.Equal("2031/FK00001", One("SELECT cSpeditorNumber FROM Speditor WHERE uID = ?", sheet.ToString()));
			Assert.Equal(note.ToString(), One("SELECT uInvoiceID FROM SpeditorItem WHERE uSpeditorID = ?", sheet.ToString()));
		}

		/// <summary>
		/// The backup is made while the stored version is one lower, and then the real version is
		/// written back, so only the backup differs from the current program.
		/// </summary>
		[Fact]
		public void BackupOfAnOlderDatabaseVersionIsRefused()
		{
			string version = One("SELECT cValue FROM Settings WHERE cName = 'DatabaseVersion'");
			Guid partner = Guid.NewGuid();
			new Partner().Insert(partner, new Hashtable { { "cName", "Import Régi Bt." } });
			SqlHelpers.RunSql("UPDATE Settings SET cValue = ? WHERE cName = 'DatabaseVersion'", (int.Parse(version) - 1).ToString());
			string backup = Backup();
			SqlHelpers.RunSql("UPDATE Settings SET cValue = ? WHERE cName = 'DatabaseVersion'", version);
			SqlHelpers.RunSql("DELETE FROM Partner WHERE uID = ?", partner.ToString());

			Assert.StartsWith("Korábbi programmal készült mentést nem lehet szinkronizálni!", Sync("WareHouse", backup).Single());
			// The partner that exists only in the refused backup is still missing, so nothing was
			// written before the refusal.
			Assert.Null(One("SELECT cName FROM Partner WHERE uID = ?", partner.ToString()));
		}

		[Fact]
		public void OldProgramsPartnersAndProductsAreImportedOnceFromItsFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "cash_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			using (frmImportData form = new frmImportData())
			{
				// Import now is chosen with both partners and products ticked; against the empty
				// folder the click gives only the missing-partner message.
				form.Show();
				((RadioButton)form.Controls.Find("radImportNow", true)[0]).Checked = true;
				((CheckBox)form.Controls.Find("chkPartner", true)[0]).Checked = true;
				((CheckBox)form.Controls.Find("chkProduct", true)[0]).Checked = true;
				form.Controls.Find("txtOldCashPath", true)[0].Text = dir;
				Assert.Equal(new[] { "A megadott könyvtárban nem található partner adat!" }, Click(form, "btnImport"));

				// The field names and types follow the old program's PART.DB and TERM.DB layout
				// that the dialog reads.
				ParadoxFile.Write(Path.Combine(dir, "PART.DB"), new[] { "partaz:I", "pnev:A40", "varos:A30", "arcsoport:A1" },
					new object[] { 9201, "Régi Árvíztűrő Kft.", "Győr", "1" },
					new object[] { 9202, "Régi Viszonteladó Bt.", "Eger", "2" });
				ParadoxFile.Write(Path.Combine(dir, "TERM.DB"), new[] { "termekaz:I", "tnev1:A40", "termekkod:A20", "csoportkod:A30", "vtsz:A10", "menyegys:A10", "afa:A4", "egysar1:N", "aktivt:A1", "szallithato:A1", "tarhely:A20" },
					new object[] { 9301, "Régi csavar", "RC-1", "Vasáru", "7318", "db", "27", 12.0, "N", "I", "B polc 3" },
					new object[] { 9302, "Régi szög", "RC-2", "Vasáru", "7317", "kg", "27", 800.0, "I", "I", "" });
				// One summary box covers both tables, with partner and product counts on separate
				// lines.
				string first = Click(form, "btnImport").Single();
				Assert.Contains("Partnerek száma összesen: 2\nSikeresen beolvasva:2", first);
				Assert.Contains("Termék összesen: 2\nSikeresen beolvasva:2", first);
				Assert.Equal("Régi Árvíztűrő Kft.", One("SELECT cName FROM Partner WHERE nCashID = 9201"));
				Assert.Equal("Eger", One("SELECT cCity FROM Partner WHERE nCashID = 9202"));
				// price group 2 is a reseller's
				Assert.Equal("RESELLER", One("SELECT cPartnerType FROM Partner WHERE nCashID = 9202"));
				Assert.Equal("800", One("SELECT P.nSalePriceNetto1 FROM Product P INNER JOIN ProductGroup G ON G.uID = P.uProductGroupID WHERE P.nCashID = 9302 AND G.cName = 'Vasáru'"));
				// an inactive product stays inactive though later fields follow, and its storage place is kept as text
				Assert.Equal("False", One("SELECT bIsActiveProduct FROM Product WHERE nCashID = ?", 9301));
				Assert.Equal("B polc 3", One("SELECT cPlace FROM Product WHERE nCashID = ?", 9301));

				// the cash IDs already taken in are not imported again
				string second = Click(form, "btnImport").Single();
				Assert.Contains("Sikeresen beolvasva:0\nElőzőleg már be lett importálva: 2", second);
				// The already-imported count for products must be the last line of the second
				// summary.
				Assert.EndsWith("Előzőleg már be lett importálva: 2", second);
				Assert.Equal("1", One("SELECT COUNT(*) FROM Product WHERE nCashID = 9301"));
			}
			// The folder is removed only after the form is disposed.
			Directory.Delete(dir, true);
		}
	}
}
