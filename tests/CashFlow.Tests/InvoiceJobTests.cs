/*
 * Drives the document lists and editors through their real forms and then checks the database.
 * Each test seeds partners and products, and saves documents through Invoice.Save with the
 * arguments the print button passes. It then opens a list in the mode set by its flags, selects
 * rows by the ID in the hidden first column, and clicks buttons through the statically imported
 * Click. The dialogs that open are handled by delegates from Print, SaveEditor or the test itself.
 * Results are read back with One, Row, Number and Stock.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CashFlow.BusinessLogic;
using Xunit;
using static CashFlow.Tests.InvoiceEditTests;
using static CashFlow.Tests.StockCashShippingTests;
using InvoiceProductItem = CashFlow.BusinessLogic.Helpers.InvoiceProductItem;
using SqlHelpers = CashFlow.BusinessLogic.SqlHelpers;

namespace CashFlow.Tests
{
	/// <summary>
	/// The document jobs run from the lists of the main window (frmInvoiceSelect in its modes,
	/// frmInvoiceInProgress): listing and filtering each kind, reprinting, storno, order to
	/// delivery note to invoice, dropping an order, suspended documents, the list shown again;
	/// and the rules under them that InvoiceEditTests leaves out. Every test
	/// starts on a new database, as the demo limit counts the documents of a kind.
	/// </summary>
	[Collection("db")]
	public class InvoiceJobTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own database. The
		/// FreshDatabase object is dropped at once, so only what its constructor does counts. The
		/// "db" collection keeps these tests from running in parallel with other classes in that
		/// collection.
		/// </summary>
		public InvoiceJobTests()
		{
			new FreshDatabase();
		}

		#region helpers
		/// <summary>
		/// Inserts a customer in price group 1 and returns its new ID. The zip, city and address
		/// match what Save passes, so a saved buyer agrees with the partner record.
		/// </summary>
		static Guid NewPartner(string name)
		{
			Guid id = Guid.NewGuid();
			Hashtable v = new Hashtable();
			v["cName"] = name;
			v["cZip"] = "4024";
			v["cCity"] = "Debrecen";
			v["cAddress"] = "Piac utca 20.";
			v["nPriceGroup"] = 1;
			v["cPartnerType"] = "CUSTOMER";
			new Partner().Insert(id, v);
			return id;
		}

		/// <summary>
		/// Items: product, quantity, net price, VAT %, product, quantity, ...
		/// </summary>
		static ArrayList Items(params object[] v)
		{
			ArrayList items = new ArrayList();
			for (int i = 0; i < v.Length; i += 4)
				items.Add(new InvoiceProductItem("Termék", Convert.ToDouble(v[i + 1]), 0, Convert.ToDouble(v[i + 2]), 0, (Guid)v[i], "", "db",
					Convert.ToDouble(v[i + 3]), "", ""));
			return items;
		}

		/// <summary>
		/// A document saved as its print button saves it; order / delivery note given for one
		/// made from them.
		/// </summary>
		static Guid Save(string type, Guid partner, string payMode, ArrayList items, Guid orderID, string orderNr, Guid carryID, string carryNr, bool eng)
		{
			Invoice invoice = new Invoice();
			// The buyer name is read from the Partner table, so the saved cBuyerName equals the
			// partner's name, as checked later for "Éta Bt.".
			string name = One("SELECT cName FROM Partner WHERE uID = ?", partner.ToString());
			// All three dates are today, the range the SelectAll query near the end of the class
			// searches. The order ID and number, the delivery note ID and number and the
			// foreign-currency flag are passed through unchanged; they are what link a document to
			// the ones it was made from.
			return invoice.Save(invoice.CreateInvoiceData(partner, name, "4024", "Debrecen", "Piac utca 20.", "", payMode,
				DateTime.Today, DateTime.Today, DateTime.Today, "0", "0", "", "", items, orderID, orderNr, carryID, carryNr,
				false, false, "admin", "", "", eng, Guid.Empty, "", "", "", 0, 0, false, "", ""), items, type);
		}

		static Guid Save(string type, Guid partner, string payMode, ArrayList items)
		{
			// For a document made from nothing: no order, no delivery note, and not in a foreign
			// currency.
			return Save(type, partner, payMode, items, Guid.Empty, "", Guid.Empty, "", false);
		}

		static DataRow Row(Guid id)
		{
			// Takes the first row of the first table; an ID with no document leaves no row, and
			// the indexing throws.
			return new Invoice().SelectByID(id).Tables[0].Rows[0];
		}

		static string Number(Guid id)
		{
			return new Invoice().SelectInvoiceNumber(id);
		}

		/// <summary>
		/// The mode flags are set before Show, so the list appears already in that mode. isEng
		/// gives the foreign-currency invoices, isDiff the shortage documents, and all four false
		/// the ordinary invoices.
		/// </summary>
		static frmInvoiceSelect List(bool isOrder, bool isCarry, bool isEng, bool isDiff)
		{
			frmInvoiceSelect list = new frmInvoiceSelect();
			list.IsOrder = isOrder;
			list.IsCarry = isCarry;
			list.IsEngInvoice = isEng;
			list.IsDiff = isDiff;
			list.Show();
			return list;
		}

		/// <summary>
		/// The document numbers the list shows, sorted.
		/// </summary>
		static string[] Numbers(Form list)
		{
			// Column 1 holds the document number. Sorting makes the comparison independent of row
			// order, and Sorted sorts the expected numbers the same way.
			return Table(list, "table").TableModel.Rows.Cast<XPTable.Models.Row>().Select(r => r.Cells[1].Text).OrderBy(n => n).ToArray();
		}

		static string[] Sorted(params Guid[] ids)
		{
			return ids.Select(Number).OrderBy(n => n).ToArray();
		}

		static void Select(Form list, Guid id)
		{
			XPTable.Models.Table table = Table(list, "table");
			// Column 0 holds the document ID as text. FindIndex gives -1 for a document not
			// listed, and the assert then reports its number.
			int row = table.TableModel.Rows.Cast<XPTable.Models.Row>().ToList().FindIndex(r => r.Cells[0].Text == id.ToString());
			Assert.True(row >= 0, "not listed: " + Number(id));
			// Selecting a cell of the row is what the tests rely on before reading whether a
			// button is enabled or clicking it.
			table.TableModel.Selections.SelectCell(row, 1);
		}

		static string PrintingType(Form viewer)
		{
			// The viewer keeps its printing type only in a private field, so it is read by
			// reflection.
			return (string)typeof(frmReportViewer).GetField("m_PrintingType", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(viewer);
		}

		/// <summary>
		/// The report viewer a list opened: its printing type is noted and its print button
		/// pressed once its own modal loop runs (the questions it asks are answered Yes); a copy,
		/// which leaves the viewer open, is closed then.
		/// </summary>
		static Func<Form, bool> Print(System.Collections.Generic.List<string> types)
		{
			// Returns false for any other form, so only report viewers are handled here. The types
			// are added in the order the viewers open, which is the order the later assert checks.
			return delegate(Form f)
			{
				if (!(f is frmReportViewer))
					return false;
				types.Add(PrintingType(f));
				f.BeginInvoke((MethodInvoker)delegate
				{
					Find<Button>(f, "btnPrint").PerformClick();
					// A viewer left open would keep its modal loop running, and the click on the
					// list would not return.
					if (f.Visible)
						f.Close();
				});
				return true;
			};
		}

		/// <summary>
		/// The invoice editor a list opened, saved with its print button ("Indulhat a rögzítés ?"
		/// answered Yes) after the payment mode is chosen; a refused save closes it.
		/// </summary>
		static Func<Form, bool> SaveEditor(string payMode)
		{
			// A null payMode keeps whatever the editor already chose, as when an order becomes a
			// delivery note.
			return delegate(Form f)
			{
				if (!(f is frmInvoiceEdit))
					return false;
				f.BeginInvoke((MethodInvoker)delegate
				{
					if (payMode != null)
						Find<ComboBox>(f, "cmbPaymentMode").SelectedValue = payMode;
					// The save handler is private, so it is invoked by reflection with a null
					// sender, as the button would call it.
					typeof(frmInvoiceEdit).GetMethod("btnSave_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty });
					if (f.Visible)
						f.Close();
				});
				return true;
			};
		}
		#endregion

		[Fact]
		public void EachListShowsItsKindAndFiltersIt()
		{
			// The delivery note takes 2 of the order's 3 and the invoice 1 of the note's 2. This
			// leaves one order shortage and one delivery note shortage, so each query below finds
			// a single number.
			Guid alfa = NewPartner("Alfa Bt."), beta = NewPartner("Béta Zrt.");
			Guid cable = NewProduct("K1", 100, "27");
			Guid cash = Save("SZLAKI", alfa, "CASH", Items(cable, 1, 100, 27));
			Guid transfer = Save("SZLAKI", beta, "ATUT", Items(cable, 2, 100, 27));
			Guid eng = Save("SZLAKI", alfa, "CASH", Items(cable, 1, 25, 27), Guid.Empty, "", Guid.Empty, "", true);
			Guid order = Save("ORDER", beta, "SZLA", Items(cable, 3, 100, 27));
			Guid openOrder = Save("ORDER", alfa, "SZLA", Items(cable, 1, 100, 27));
			Guid carry = Save("SZALKI", beta, "SZLA", Items(cable, 2, 100, 27), order, Number(order), Guid.Empty, "", false);
			Guid freeCarry = Save("SZALKI", alfa, "SZLA", Items(cable, 5, 100, 27));
			Guid billed = Save("SZLAKI", beta, "ATUT", Items(cable, 1, 100, 27), Guid.Empty, Number(order), carry, Number(carry), false);
			string orderShortage = One("SELECT cInvoiceNumber FROM Invoice WHERE cType = 'CARRYDIFF'");
			string carryShortage = One("SELECT cInvoiceNumber FROM Invoice WHERE cType = 'INVOICEDIFF'");

			using (frmInvoiceSelect list = List(false, false, false, false))
			{
				// The plain invoice list leaves out the foreign-currency invoice, which has a list
				// of its own.
				Assert.Equal(Sorted(cash, transfer, billed), Numbers(list));
				Find<RadioButton>(list, "radCash").Checked = true;
				Assert.Equal(Sorted(cash), Numbers(list));
				Find<RadioButton>(list, "radTransfer").Checked = true;
				Assert.Equal(Sorted(transfer, billed), Numbers(list));
				// radAll clears the payment filter first, so only the partner filter then applies,
				// and only Alfa's plain invoice remains.
				Find<RadioButton>(list, "radAll").Checked = true;
				Click(list, "btnPartner", f => f is frmPartnerSelect && Pick(f, alfa));
				Assert.Equal(Sorted(cash), Numbers(list));
			}
			using (frmInvoiceSelect list = List(false, false, true, false))
			{
				Assert.Equal(Sorted(eng), Numbers(list));
				// the foreign-currency list shows the net sum
				Assert.Equal("25", Table(list, "table").TableModel.Rows[0].Cells[6].Text);
			}
			using (frmInvoiceSelect list = List(false, true, false, false))
			{
				Assert.Equal(Sorted(carry, freeCarry), Numbers(list));
				ComboBox filter = Find<ComboBox>(list, "cmbFilter");
				// Index 1 keeps the note that came from an order and was invoiced, and index 2 the
				// one made from nothing.
				filter.SelectedIndex = 1;
				Assert.Equal(Sorted(carry), Numbers(list));
				filter.SelectedIndex = 2;
				Assert.Equal(Sorted(freeCarry), Numbers(list));
			}
			using (frmInvoiceSelect list = List(true, false, false, false))
			{
				Assert.Equal(Sorted(order, openOrder), Numbers(list));
				// The checkbox leaves only the order that no delivery note was made from.
				Find<CheckBox>(list, "cbFilter").Checked = true;
				Assert.Equal(Sorted(openOrder), Numbers(list));
			}
			using (frmInvoiceSelect list = List(false, false, false, true))
			{
				// The shortage list uses the same radio buttons: the default shows the order
				// shortage, and radTransfer the delivery note shortage.
				Assert.Equal(new[] { orderShortage }, Numbers(list));
				Find<RadioButton>(list, "radTransfer").Checked = true;
				Assert.Equal(new[] { carryShortage }, Numbers(list));
			}
		}

		[Fact]
		public void ReprintFromTheListsIsACopyAndSavesNothing()
		{
			Guid partner = NewPartner("Gamma Kft.");
			Guid lamp = NewProduct("L1", 1000, "27");
			Guid invoice = Save("SZLAKI", partner, "CASH", Items(lamp, 2, 1000, 27));
			Invoice bl = new Invoice();
			// The storno is built from the invoice's own data and items by the business layer and
			// saved under the invoice's type, without any form.
			Guid storno = bl.Save(bl.CreateInvoiceStornoData(bl.CreateInvoiceData(invoice), invoice, "SZLAKI"), bl.CreateInvoiceStornoItems(bl.CreateInvoiceItems(invoice)), "SZLAKI");
			Guid order = Save("ORDER", partner, "SZLA", Items(lamp, 4, 1000, 27));
			Guid carry = Save("SZALKI", partner, "SZLA", Items(lamp, 3, 1000, 27), order, Number(order), Guid.Empty, "", false);
			// The count taken before the reprints shows that printing a copy adds no document.
			string count = One("SELECT COUNT(*) FROM Invoice");

			System.Collections.Generic.List<string> types = new System.Collections.Generic.List<string>();
			using (frmInvoiceSelect list = List(false, false, false, false))
			{
				Select(list, invoice);
				Click(list, "btnPrintPreview", Print(types));
				Select(list, storno);
				Click(list, "btnPrintPreview", Print(types));
			}
			using (frmInvoiceSelect list = List(true, false, false, false))
			{
				Select(list, order);
				Click(list, "btnPrintPreview", Print(types));
			}
			using (frmInvoiceSelect list = List(false, true, false, false))
			{
				Select(list, carry);
				Click(list, "btnPrintPreview", Print(types));
			}
			using (frmInvoiceSelect list = List(false, false, false, true))
			{
				// The delivery note takes 3 of the order's 4, so the shortage list holds one
				// document, and it prints with no row picked.
				Click(list, "btnPrintPreview", Print(types));
			}
			Assert.Equal(new[] { "COPY", "COPY_STORNO", "COPY_ORDER", "COPY", "CARRYDIFF" }, types.ToArray());
			Assert.Equal(count, One("SELECT COUNT(*) FROM Invoice"));
		}

		[Fact]
		public void StornoFromTheInvoiceListCancelsItAndFreesItsDeliveryNote()
		{
			Guid partner = NewPartner("Delta Kft.");
			Guid desk = NewProduct("A1", 10000, "27"), book = NewProduct("K2", 2000, "5");
			// A delivery note made from nothing, invoiced whole by the next line, which passes its
			// ID and number.
			Guid carry = Save("SZALKI", partner, "SZLA", Items(desk, 2, 10000, 27, book, 3, 2000, 5));
			Guid invoice = Save("SZLAKI", partner, "ATUT", Items(desk, 2, 10000, 27, book, 3, 2000, 5), Guid.Empty, "", carry, Number(carry), false);
			Assert.Equal(Number(invoice), Row(carry)["cCarryInvoiceNumber"]);

			System.Collections.Generic.List<string> types = new System.Collections.Generic.List<string>();
			using (frmInvoiceSelect list = List(false, false, false, false))
			{
				Select(list, invoice);
				// The storno button asks its question and then prints the new storno in a viewer,
				// whose type is recorded.
				string[] seen = Click(list, "btnStorno", Print(types));
				Assert.Contains(seen, s => s.Contains("Indulhat a sztornózás ?"));
				Select(list, invoice);
				// Once cancelled, the invoice cannot be cancelled again, so its storno button is
				// disabled.
				Assert.False(Find<Button>(list, "btnStorno").Enabled);
				// a second storno of the same invoice opens nothing
				Assert.Empty(Click(list, "btnStorno"));
			}
			Assert.Equal(new[] { "INVOICE_OUT_STORNO" }, types.ToArray());

			DataRow cancelled = Row(invoice);
			// The cancelled invoice and its storno point at each other: the invoice by the
			// storno's ID and number, the storno by the invoice's number.
			Guid storno = new Guid(cancelled["uStornoInvoiceID"].ToString());
			DataRow row = Row(storno);
			Assert.Equal(cancelled["cStornoInvoiceNumber"], row["cInvoiceNumber"]);
			Assert.Equal(Number(invoice), row["cStornoInvoiceNumber"]);
			// 20000 + 5400 VAT and 6000 + 300 VAT, negated
			Assert.Equal(-26000.0, Convert.ToDouble(row["nNettoSum"]));
			Assert.Equal(-5700.0, Convert.ToDouble(row["nVatSum"]));
			Assert.Equal(-31700.0, Convert.ToDouble(row["nBruttoSum"]));
			// the goods left with the delivery note, which can be invoiced again
			Assert.Equal(98.0, Stock(desk));
			Assert.Equal(97.0, Stock(book));
			Assert.Equal(DBNull.Value, Row(carry)["cCarryInvoiceNumber"]);
			using (frmInvoiceSelect list = List(false, true, false, false))
			{
				Select(list, carry);
				Assert.True(Find<Button>(list, "btnInvoice").Enabled);
			}
		}

		[Fact]
		public void StornoOfAnInvoiceSoldFromStockNegatesItAndPutsTheGoodsBack()
		{
			Guid partner = NewPartner("Sztornó Kft.");
			Guid shelf = NewProduct("P4", 250, "27");
			Guid invoice = Save("SZLAKI", partner, "ATUT", Items(shelf, 4, 250, 27));
			Invoice bl = new Invoice();

			ArrayList stornoItems = bl.CreateInvoiceStornoItems(bl.CreateInvoiceItems(invoice));
			DataSet stornoData = bl.CreateInvoiceStornoData(bl.CreateInvoiceData(invoice), invoice, "SZLAKI");
			// 4 × 250 = 1000 net plus 270 VAT is 1270, negated and formatted with a space between
			// the thousands for printing.
			Assert.Equal("-1 270", stornoData.Tables[0].Rows[0]["sumBrutto"]);
			Guid storno = bl.Save(stornoData, stornoItems, "SZLAKI");

			Assert.True(bl.InvoiceIsStorno(storno));
			Assert.False(bl.InvoiceIsStorno(invoice));
			Assert.Equal(Number(storno), bl.SelectInvoiceStornoNumber(invoice));
			Assert.Equal(Number(invoice), bl.SelectInvoiceStornoNumber(storno));
			Assert.Equal(-1270.0, Convert.ToDouble(Row(storno)["nBruttoSum"]));
			Assert.Equal(-4.0, ((InvoiceProductItem)bl.CreateInvoiceItems(storno)[0]).Quantity);
			// This invoice had no delivery note, so it took 4 from the starting 100. Its storno
			// puts them back.
			Assert.Equal(100.0, Stock(shelf));
		}

		[Fact]
		public void OrderBecomesDeliveryNoteAndInvoiceThroughTheLists()
		{
			Guid partner = NewPartner("Epszilon Bt.");
			Guid mouse = NewProduct("E1", 3333, "27"), book = NewProduct("K3", 2000, "5");
			Guid order = Save("ORDER", partner, "SZLA", Items(mouse, 3, 3333, 27, book, 2, 2000, 5));

			using (frmInvoiceSelect list = List(true, false, false, false))
			{
				Select(list, order);
				// On the order list, the invoice button opens an editor for a delivery note from
				// the order. Saving it with the order's own payment mode makes the note.
				Click(list, "btnInvoice", SaveEditor(null));
				Select(list, order);
				Assert.False(Find<Button>(list, "btnInvoice").Enabled);
			}
			Guid carry = new Guid(One("SELECT uID FROM Invoice WHERE cType = 'SZALKI'"));
			// The delivery note takes 3 of the 100 mice at once.
			Assert.Equal(97.0, Stock(mouse));
			using (frmInvoiceSelect list = List(false, true, false, false))
			{
				Select(list, carry);
				// The invoice made from the note is paid in cash, which is later read back under
				// its name, Készpénz.
				Click(list, "btnInvoice", SaveEditor("CASH"));
				Select(list, carry);
				Assert.False(Find<Button>(list, "btnInvoice").Enabled);
			}
			Guid invoice = new Guid(One("SELECT uID FROM Invoice WHERE cType = 'SZLAKI'"));

			Assert.Equal(Number(carry), Row(order)["cOrderCarryNumber"]);
			Assert.Equal(order.ToString(), Row(carry)["uCarryOrderID"]);
			Assert.Equal(Number(order), Row(carry)["cOrderCarryNumber"]);
			Assert.Equal(Number(invoice), Row(carry)["cCarryInvoiceNumber"]);
			Assert.Equal(Number(carry), Row(invoice)["cCarryInvoiceNumber"]);
			Assert.Equal(Number(order), Row(invoice)["cOrderCarryNumber"]);
			// 9999 at 27 % (2699.73 -> 2700) and 4000 at 5 %: the same on all three
			foreach (Guid id in new[] { order, carry, invoice })
				Assert.Equal(16899.0, Convert.ToDouble(Row(id)["nBruttoSum"]));
			Assert.Equal("Készpénz", Row(invoice)["cPaymentModeName"]);
			// the goods left once, with the delivery note; nothing was missing
			Assert.Equal(97.0, Stock(mouse));
			Assert.Equal(98.0, Stock(book));
			Assert.Equal("0", One("SELECT COUNT(*) FROM Invoice WHERE cType IN ('CARRYDIFF', 'INVOICEDIFF')"));
		}

		[Fact]
		public void DroppedOrderTakesTheReasonPickedFromTheRemarks()
		{
			Guid partner = NewPartner("Zéta Kft.");
			Guid cable = NewProduct("K4", 500, "27"), plug = NewProduct("D1", 100, "27");
			Guid order = Save("ORDER", partner, "SZLA", Items(cable, 6, 500, 27, plug, 2, 100, 27));

			using (frmInvoiceSelect list = List(true, false, false, false))
			{
				Select(list, order);
				// Dropping an order asks for a reason through the remark picker. A remark typed
				// there is stored and then chosen.
				string[] seen = Click(list, "btnDrop", delegate(Form f)
				{
					if (!(f is frmRemarkSelect))
						return false;
					// an empty remark is not taken
					Find<Button>(f, "btnInsert").PerformClick();
					Find<TextBox>(f, "txtRemark").Text = "Nincs készleten";
					Find<Button>(f, "btnInsert").PerformClick();
					Find<Button>(f, "btnSelect").PerformClick();
					return true;
				});
				Assert.Contains(seen, s => s.Contains("Biztos elveti a rendelést?"));
				Select(list, order);
				Assert.False(Find<Button>(list, "btnDrop").Enabled);
				Assert.False(Find<Button>(list, "btnInvoice").Enabled);
			}

			Assert.Equal("1", One("SELECT COUNT(*) FROM Remark"));
			// A dropped order shows "Elvetve" where a storno number would stand.
			Assert.Equal("Elvetve", new Invoice().SelectInvoiceStornoNumber(order));
			// The drop makes an order shortage linked to the order by cDiffInvoiceID. It holds
			// every item with its quantity negated and the chosen remark as the reason.
			Guid diff = new Guid(One("SELECT uID FROM Invoice WHERE cType = 'CARRYDIFF' AND cDiffInvoiceID = ?", order.ToString()));
			ArrayList items = new Invoice().CreateInvoiceItems(diff);
			Assert.Equal(new[] { -6.0, -2.0 }, items.Cast<InvoiceProductItem>().Select(i => i.Quantity).ToArray());
			Assert.All(items.Cast<InvoiceProductItem>(), i => Assert.Equal("Nincs készleten", i.ResonRemark));
			// 6 × 500 + 2 × 100 = 3200 net plus 864 VAT is 4064, negated.
			Assert.Equal(-4064.0, Convert.ToDouble(Row(diff)["nBruttoSum"]));
			// An order takes nothing from stock, so dropping it leaves the stock at 100.
			Assert.Equal(100.0, Stock(cable));
			using (frmInvoiceSelect list = List(false, false, false, true))
				Assert.Equal(new[] { Number(diff) }, Numbers(list));
		}

		[Fact]
		public void SuspendedDeliveryNoteIsReopenedFromItsListAndAnotherDeleted()
		{
			Guid partner = NewPartner("Éta Bt.");
			Guid paper = NewProduct("P1", 1000, "27"), pen = NewProduct("T1", 100, "27");
			frmInvoiceEdit editor = new frmInvoiceEdit();
			editor.IsCarry = true;
			// The imported Editor helper fills the delivery note editor with the partner and
			// items. Suspending saves the note under SZALKI_TMP.
			Call(Editor(editor, partner, paper, 2, pen, 10), "btnSuspend_Click", null, EventArgs.Empty);
			Guid kept = new Guid(One("SELECT uID FROM Invoice WHERE cType = 'SZALKI_TMP'"));
			// 2 × 1000 + 10 × 100 = 3000 net plus 810 VAT is 3810.
			Assert.Equal(3810.0, Convert.ToDouble(Row(kept)["nBruttoSum"]));
			// a suspended document has no number yet
			Assert.Equal("", Number(kept));
			Guid dropped = Save("SZALKI_TMP", partner, "SZLA", Items(pen, 1, 100, 27));
			Guid refused = Save("SZALKI_TMP", partner, "SZLA", Items(pen, 2, 100, 27));

			using (frmInvoiceInProgress list = new frmInvoiceInProgress())
			{
				list.Show();
				Find<RadioButton>(list, "radSzalKi").Checked = true;
				Select(list, kept);
				// Reopening the kept note and saving it turns it into a numbered delivery note
				// with the same sums.
				Click(list, "btnOpen", SaveEditor(null));
				Select(list, dropped);
				Click(list, "btnDelete");
				// the list checks the invoice limit of the demo for every document it reopens:
				// with two invoices it refuses once, and no editor opens
				Save("SZLAKI", partner, "CASH", Items(paper, 1, 1000, 27));
				Save("SZLAKI", partner, "CASH", Items(paper, 1, 1000, 27));
				Select(list, refused);
				Assert.Contains("demó", Assert.Single(Click(list, "btnOpen")));
				// Only the refused note is left in the list; the reopened one was saved and the
				// other deleted.
				Assert.Equal(1, Table(list, "table").TableModel.Rows.Count);
			}

			Assert.Equal(refused.ToString(), One("SELECT uID FROM Invoice WHERE cType = 'SZALKI_TMP'"));
			DataRow carry = new Invoice().SelectAll("SZALKI", "", DateTime.Today, DateTime.Today, partner, Guid.Empty,
				false, false, false, Guid.Empty, false, false).Tables[0].Rows.Cast<DataRow>().Single();
			Assert.Equal("Éta Bt.", carry["cBuyerName"]);
			Assert.Equal(3810.0, Convert.ToDouble(carry["nBruttoSum"]));
			// Paper is 100 − 2 for the reopened note − 1 − 1 for the two invoices. Pen is 100 −
			// 10, as the deleted and refused notes took nothing.
			Assert.Equal(96.0, Stock(paper));
			Assert.Equal(90.0, Stock(pen));
		}

		[Fact]
		public void ListShownAgainFromTheMainWindowShowsTheNewDocuments()
		{
			Guid partner = NewPartner("Théta Kft.");
			Guid cup = NewProduct("C1", 800, "27");
			Guid first = Save("SZALKI", partner, "SZLA", Items(cup, 1, 800, 27));
			using (frmMain main = new frmMain())
			{
				// The menu item and the panel are private fields of the main window, read by
				// reflection.
				MenuItem menu = (MenuItem)typeof(frmMain).GetField("mnuCarrySelect", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
				Panel panel = (Panel)typeof(frmMain).GetField("pnlMain", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(main);
				Run(main.Show);
				menu.PerformClick();
				// The list is hosted inside the panel under this control name, not as a window of
				// its own.
				Form list = (Form)panel.Controls["frmInvoiceSelectCarry"];
				Assert.Equal(Sorted(first), Numbers(list));

				Guid second = Save("SZALKI", partner, "SZLA", Items(cup, 2, 800, 27));
				menu.PerformClick();
				// A second click reuses the same list form and reloads its rows, so the later note
				// appears.
				Assert.Same(list, panel.Controls["frmInvoiceSelectCarry"]);
				Assert.Equal(Sorted(first, second), Numbers(list));
			}
		}

		[Fact]
		public void OrdersShortagesAndStornosAreNumberedInTheirSeries()
		{
			Guid partner = NewPartner("Jota Kft.");
			Guid box = NewProduct("B9", 100, "27");
			string year = DateTime.Today.Year + "/";
			Guid order = Save("ORDER", partner, "SZLA", Items(box, 5, 100, 27));
			Guid second = Save("ORDER", partner, "SZLA", Items(box, 1, 100, 27));
			// The delivery note takes 4 of 5 and the invoice 3 of 4, leaving exactly one order
			// shortage and one delivery note shortage for the queries below.
			Guid carry = Save("SZALKI", partner, "SZLA", Items(box, 4, 100, 27), order, Number(order), Guid.Empty, "", false);
			Guid invoice = Save("SZLAKI", partner, "CASH", Items(box, 3, 100, 27), Guid.Empty, Number(order), carry, Number(carry), false);
			Invoice bl = new Invoice();
			Guid storno = bl.Save(bl.CreateInvoiceStornoData(bl.CreateInvoiceData(invoice), invoice, "SZLAKI"), bl.CreateInvoiceStornoItems(bl.CreateInvoiceItems(invoice)), "SZLAKI");

			Assert.StartsWith(year, Number(invoice));
			Assert.StartsWith(year + new Settings().ReadInvoiceSetting("PrefixCarryOut"), Number(carry));
			// Orders count from R00001 within the year, and the two shortage series from RH00001
			// and SH00001.
			Assert.Equal(year + "R00001", Number(order));
			Assert.Equal(year + "R00002", Number(second));
			Assert.Equal(year + "RH00001", One("SELECT cInvoiceNumber FROM Invoice WHERE cType = 'CARRYDIFF'"));
			Assert.Equal(year + "SH00001", One("SELECT cInvoiceNumber FROM Invoice WHERE cType = 'INVOICEDIFF'"));
			// a storno takes the next number of the invoices it cancels
			Assert.Equal(int.Parse(Number(invoice).Substring(Number(invoice).Length - 5)) + 1, int.Parse(Number(storno).Substring(Number(storno).Length - 5)));
			Assert.StartsWith(Number(invoice).Substring(0, Number(invoice).Length - 5), Number(storno));
		}

		[Fact]
		public void StornoOfADeliveryNotePutsTheGoodsBackAndReopensItsOrder()
		{
			Guid partner = NewPartner("Kappa Bt.");
			Guid chair = NewProduct("S1", 5000, "27");
			Guid order = Save("ORDER", partner, "SZLA", Items(chair, 4, 5000, 27));
			Guid carry = Save("SZALKI", partner, "SZLA", Items(chair, 4, 5000, 27), order, Number(order), Guid.Empty, "", false);
			Assert.Equal(96.0, Stock(chair));

			Invoice bl = new Invoice();
			DataSet data = bl.CreateInvoiceStornoData(bl.CreateInvoiceData(carry), carry, "SZALKI");
			Assert.Equal("-25 400", data.Tables[0].Rows[0]["sumBrutto"]);
			Guid storno = bl.Save(data, bl.CreateInvoiceStornoItems(bl.CreateInvoiceItems(carry)), "SZALKI");

			Assert.Equal(100.0, Stock(chair));
			Assert.Equal(Number(storno), bl.SelectInvoiceStornoNumber(carry));
			Assert.Equal(DBNull.Value, Row(order)["cOrderCarryNumber"]);
			Assert.Equal(-20000.0, Convert.ToDouble(Row(storno)["nNettoSum"]));
		}

		[Fact]
		public void ForeignCurrencyInvoiceRoundsItsVatToCents()
		{
			Guid partner = NewPartner("Lambda Ltd.");
			Guid keyboard = NewProduct("B7", 8000, "27"), book = NewProduct("K7", 2000, "5");
			Guid currency = Guid.NewGuid();
			// The currency must exist before SetEngInvoice links the invoice to it at a rate of
			// 390.5.
			new Currency().Insert(currency, "Euró", "EUR", "", "");
			ArrayList items = Items(keyboard, 2, 20.49, 27, book, 3, 5.12, 5);
			Guid id = Save("SZLAKI", partner, "CASH", items, Guid.Empty, "", Guid.Empty, "", true);
			new Invoice().SetEngInvoice(id, 390.5, "EUR", currency);

			DataRow row = Row(id);
			// 40.98 x 27 % = 11.0646 and 15.36 x 5 % = 0.768: 11.06 + 0.77
			Assert.Equal(56.34, Convert.ToDouble(row["nNettoSum"]));
			// The VAT sum is compared to two decimals, as it is a sum of doubles.
			Assert.Equal(11.83, Convert.ToDouble(row["nVatSum"]), 2);
			Assert.Equal(68.17, Convert.ToDouble(row["nBruttoSum"]));
			DataRow print = new Invoice().CreateInvoiceData(id).Tables[0].Rows[0];
			Assert.Equal("68,17", print["sumBrutto"]);
			// The print data uses decimal commas, and the 27 % VAT is printed in the field named
			// vatValue20.
			Assert.Equal("11,06", print["vatValue20"]);
			Assert.Equal("0,77", print["vatValue5"]);
			Assert.Equal("1 EUR = 390,5 HUF", print["actCurrInfo"]);
		}

		[Fact]
		public void DemoLimitRefusesTheThirdDocumentOfAKindOnly()
		{
			Guid partner = NewPartner("Mű Kft.");
			Guid pen = NewProduct("T2", 100, "27");
			Save("ORDER", partner, "SZLA", Items(pen, 1, 100, 27));
			Save("ORDER", partner, "SZLA", Items(pen, 1, 100, 27));
			Save("ORDER_TMP", partner, "SZLA", Items(pen, 1, 100, 27));

			using (frmInvoiceEdit order = new frmInvoiceEdit())
			{
				order.IsOrder = true;
				// The demo limit is already reached for orders, so showing a new order editor
				// reports it.
				Assert.Contains("A demó verzióval nem tud több tételt rögzíteni.", string.Join(" ", Run(order.Show)));
				// The refused editor is left with DialogResult Cancel.
				Assert.Equal(DialogResult.Cancel, order.DialogResult);
			}
			using (frmInvoiceEdit carry = new frmInvoiceEdit())
			{
				carry.IsCarry = true;
				// No delivery note exists yet, so that editor opens with no message and stays
				// visible.
				Assert.Empty(Run(carry.Show));
				Assert.True(carry.Visible);
			}
		}
	}
}
