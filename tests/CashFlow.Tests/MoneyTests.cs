/*
 * Runs the incoming-invoice and payment jobs through their forms and checks the stored results,
 * sharing the static Helpers.actUser that each helper sets before acting. Checker creates a user
 * and sets their check code through the password form, Supplier makes a supplier that names its
 * price, quantity and transfer checkers, and Incoming saves an invoice of that supplier as SZLABE.
 * CheckList opens the check list as a non-admin user with the invoice selected, and Check presses
 * a check button while answering the code dialog and the mail form. Liquidate fills the transfer
 * editor pair by pair from the invoice picker, saves, and captures the printed rows from the
 * report viewer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CashFlow.BusinessLogic;
using CrystalDecisions.CrystalReports.Engine;
using Xunit;
using static CashFlow.Tests.StockCashShippingTests;
using SqlHelpers = CashFlow.BusinessLogic.SqlHelpers;

namespace CashFlow.Tests
{
	/// <summary>
	/// Incoming invoices and money, each job through its forms: the checkers' price, quantity and
	/// transfer checks with their code (set in the password dialog) and the queued mails, the
	/// transfer proposal and allowance with their printouts, the export files and the turnover
	/// list; plus the rules they rest on (which checker sees which invoice, the 16-flag mail
	/// settings, the export's field widths).
	/// </summary>
	[Collection("db")]
	public class MoneyTests
	{
		#region helpers
		/// <summary>
		/// An invoice checker who set his check code in the password dialog, as users do.
		/// </summary>
		static Guid Checker(string name, string code)
		{
			// The login is ell plus eight characters of the id, so logins differ between checkers;
			// the mail address is built from it.
			Guid id = Guid.NewGuid();
			string login = "ell" + id.ToString().Substring(0, 8);
			new User().Insert(id, login, name, "jelszo", Guid.Empty, false, false, false, "", true, false, login + "@ceg.hu");
			// The password form acts on actUser.UserID, so the new user becomes the current user
			// and stays so after the helper returns.
			Helpers.actUser.UserID = id.ToString();
			using (frmPasswordChange form = new frmPasswordChange())
			{
				form.Show();
				// The password is kept unchanged; only the check code in txtPermCode is new.
				Find<TextBox>(form, "txtOldPassword").Text = "jelszo";
				Find<TextBox>(form, "txtPassword").Text = "jelszo";
				Find<TextBox>(form, "txtPasswordAgain").Text = "jelszo";
				Find<TextBox>(form, "txtPermCode").Text = code;
				Click(form, "btnSave");
			}
			return id;
		}

		static Guid Supplier(string name, Guid price, Guid quantity, Guid transfer)
		{
			Guid id = Guid.NewGuid();
			// Keys are column names of the partner row; the three refs choose who does the price,
			// quantity and transfer checks.
			Hashtable v = new Hashtable();
			v["cName"] = name;
			v["cPartnerType"] = "SUPPLIER";
			v["uPriceControllerRef"] = price.ToString();
			v["uQuantControllerRef"] = quantity.ToString();
			v["uInvControllerRef"] = transfer.ToString();
			new Partner().Insert(id, v);
			return id;
		}

		/// <summary>
		/// An incoming invoice as the cost entry saves it (no form offers that entry).
		/// </summary>
		static Guid Incoming(Guid supplier, string name, string number, double netto, double brutto)
		{
			Invoice invoice = new Invoice();
			// CreateInvoiceData builds a one-row data set with no partner and no items, dated
			// today and due in eight days.
			DataSet data = invoice.CreateInvoiceData(Guid.Empty, "", "", "", "", "", "ATUT", DateTime.Today, DateTime.Today,
				DateTime.Today.AddDays(8), "0", "0", "", "", new ArrayList(), Guid.Empty, "", Guid.Empty, "", false, false, "", "", "",
				false, Guid.Empty, "", "", "", 0, 0, false, "", "");
			DataRow r = data.Tables[0].Rows[0];
			// The seller fields and the net and gross sums are overwritten on that row, so the
			// invoice belongs to the supplier.
			r["sellerID"] = supplier.ToString();
			r["sellerName"] = name;
			r["invoiceNumber"] = number;
			r["nNettoSum"] = netto;
			r["nBruttoSum"] = brutto;
			// Saved as SZLABE with no items; Save returns the new invoice id.
			return invoice.Save(data, new ArrayList(), "SZLABE");
		}

		/// <summary>
		/// The check list as the user sees it, with the invoice's row selected.
		/// </summary>
		static frmInvoiceCheck CheckList(Guid user, Guid invoice)
		{
			Helpers.actUser.UserID = user.ToString();
			Helpers.actUser.UserName = One("SELECT cUserName FROM [User] WHERE uID = ?", user.ToString());
			// Non-admin, so the list is limited to this user's invoices, as the first test checks.
			Helpers.actUser.UserIsAdmin = false;
			frmInvoiceCheck form = new frmInvoiceCheck();
			form.Show();
			XPTable.Models.TableModel rows = Table(form, "table").TableModel;
			// Column 0 holds the invoice id; when the invoice is not listed, FindIndex returns -1
			// and no row is selected.
			int row = rows.Rows.Cast<XPTable.Models.Row>().ToList().FindIndex(r => r.Cells[0].Text == invoice.ToString());
			if (row >= 0)
				rows.Selections.SelectCell(row, 1);
			return form;
		}

		/// <summary>
		/// Clicks a check button; the code dialog gets the code, the mail form is sent.
		/// </summary>
		static string[] Check(frmInvoiceCheck form, string button, string code)
		{
			// The answer callback handles only the code dialog and the mail form, and returns
			// false for any other window, such as a refusal box.
			return Click(form, button, delegate(Form f)
			{
				if (f is frmInvoiceCheckPassword)
				{
					Find<TextBox>(f, "txtCode").Text = code;
					Find<Button>(f, "btnOK").PerformClick();
					return true;
				}
				if (f is frmEmail)
				{
					Find<Button>(f, "btnSendAll").PerformClick();
					return true;
				}
				return false;
			});
		}

		static DataRow InvoiceRow(Guid id)
		{
			return new Invoice().SelectByID(id).Tables[0].Rows[0];
		}

		/// <summary>
		/// Runs the step from its own timer (so the dialogs it opens are answered by Run's timer).
		/// </summary>
		static void Later(Action step)
		{
			Timer timer = new Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				// Stopping and disposing first makes the timer fire once; the step then runs from
				// a later message, after the current handler has returned.
				timer.Stop();
				timer.Dispose();
				step();
			};
			timer.Start();
		}

		/// <summary>
		/// "Számla likvidáció": a proposal (SUGG) or allowance (ALLOW) of the invoices, each picked
		/// in the invoice picker with its transfer amount (null: as proposed), saved and printed.
		/// Returns the printed rows; number is the document's number.
		/// </summary>
		static DataTable Liquidate(string type, out string number, params object[] invoiceAndAmount)
		{
			// Stays null unless the transfer report viewer appears after the save.
			DataTable printed = null;
			frmTransferEdit form = new frmTransferEdit();
			form.TransferType = type;
			// The picker is opened by the buttons below, not by the first activation.
			typeof(frmTransferEdit).GetField("m_firstActivating", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, false);
			form.Show();
			// Arguments come in pairs, an invoice id at the even index and its amount or null
			// after it, so the count must be even.
			for (int i = 0; i < invoiceAndAmount.Length; i += 2)
			{
				Guid id = (Guid)invoiceAndAmount[i];
				// The private handler of the invoice button is invoked by reflection with a null
				// sender and null arguments; Run answers the picker it opens.
				Run(delegate { typeof(frmTransferEdit).GetMethod("btnInvoice_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, null }); },
					delegate(Form f)
					{
						// The user's pick: the invoice's row in the offered list.
						if (!(f is frmTransferSelect))
							return false;
						XPTable.Models.TableModel offered = Table(f, "table").TableModel;
						// The picker's column 0 holds invoice ids; an invoice that is not offered
						// leaves the picker unanswered by this callback.
						int row = offered.Rows.Cast<XPTable.Models.Row>().ToList().FindIndex(r => r.Cells[0].Text == id.ToString());
						if (row < 0)
							return false;
						offered.Selections.SelectCell(row, 1);
						Find<Button>(f, "btnSelect").PerformClick();
						return true;
					});
				// A null keeps the amount the editor proposes; otherwise the given amount replaces
				// it before the item is added.
				if (invoiceAndAmount[i + 1] != null)
					Find<TextBox>(form, "txtBruttoTr").Text = invoiceAndAmount[i + 1].ToString();
				Find<Button>(form, "btnAddItem").PerformClick();
			}
			// Read before saving; the proposal test expects it to end in the next transfer number,
			// padded to five digits.
			number = Find<TextBox>(form, "txtTrNumber").Text;
			Click(form, "btnSave", delegate(Form f)
			{
				if (!(f is frmReportViewerTransfer))
					return false;
				// The printed rows come from the table named Table in the viewer's report source.
				CrystalDecisions.Windows.Forms.CrystalReportViewer viewer = f.Controls.OfType<CrystalDecisions.Windows.Forms.CrystalReportViewer>().First();
				printed = ReportData((ReportDocument)viewer.ReportSource).Tables["Table"];
				// Print is clicked later, from its own timer tick, after this callback has
				// returned; the proposal test then finds the transfer marked as printed.
				Later(delegate { Find<Button>(f, "btnPrint").PerformClick(); });
				return true;
			});
			return printed;
		}
		#endregion

		[Fact]
		public void CheckerSeesOnlyHisPartnersInvoicesAndChecksThePriceWithHisCode()
		{
			// The first checker does the price and transfer checks for the first supplier and the
			// second does its quantity check; the second supplier belongs wholly to the second
			// checker, so its invoice stays out of the first checker's list.
			Guid anna = Checker("Ár Anna", "1111"), mate = Checker("Mennyiségi Máté", "2222");
			Guid paper = Supplier("Papír Bt.", anna, mate, anna), machine = Supplier("Gép Kft.", mate, mate, mate);
			Guid mine = Incoming(paper, "Papír Bt.", "PB-1", 1000, 1270);
			Guid other = Incoming(machine, "Gép Kft.", "GK-1", 5000, 6350);
			// The mail that asked her to check the price.
			new Outbox().Insert("anna@ceg.hu", "Új költség árellenőrzésre", "", "", mine, "PB-1", DateTime.Today, DateTime.Today, Guid.Empty,
				"PRICE", false, true, true, true, true);

			using (frmInvoiceCheck form = CheckList(anna, mine))
			{
				// Column 0 of each row is an invoice id.
				List<string> listed = Table(form, "table").TableModel.Rows.Cast<XPTable.Models.Row>().Select(r => r.Cells[0].Text).ToList();
				Assert.Contains(mine.ToString(), listed);
				Assert.DoesNotContain(other.ToString(), listed);
				// Her buttons are the checks she is in charge of.
				Assert.True(Find<Button>(form, "btnIsPriceChecked").Enabled);
				Assert.False(Find<Button>(form, "btnIsQuantityChecked").Enabled);
				Assert.True(Find<Button>(form, "btnAllowed").Enabled);

				// The price check with the code 1111 stamps today's date and the checker's id on
				// the invoice.
				Check(form, "btnIsPriceChecked", "1111");
				// The transfer can't be allowed before the quantity check.
				string[] refused = Check(form, "btnAllowed", "1111");
				Assert.Contains(refused, s => s.Contains("szükséges az ár és mennyiségi"));
			}
			DataRow row = InvoiceRow(mine);
			Assert.Equal(DateTime.Today, row["dPriceCheckDate"]);
			Assert.Equal(anna.ToString(), row["dPriceCheckUserRef"]);
			// The refused allowance did not stamp today as the allowance date.
			Assert.Equal(new DateTime(1900, 1, 1), row["dAllowTransferDate"]);
			// Finishing the price check deactivated the queued PRICE mail inserted above.
			Assert.Equal("0", One("SELECT bIsActive FROM Outbox WHERE uInvoiceID = ? AND cController = 'PRICE'", mine.ToString()));
		}

		[Fact]
		public void QuantityCheckThenTransferAllowanceByTheirCheckers()
		{
			Guid price = Checker("Ár Ábel", "1212"), quantity = Checker("Menny Manó", "3434"), transfer = Checker("Utaló Ubul", "5656");
			Guid supplier = Supplier("Festék Zrt.", price, quantity, transfer);
			Guid id = Incoming(supplier, "Festék Zrt.", "FZ-9", 20000, 25400);
			// The price check is stamped through the business class, so only the quantity and
			// allowance steps go through the form.
			new Invoice().SetPriceCheckDate(id, DateTime.Today, price.ToString());

			using (frmInvoiceCheck form = CheckList(quantity, id))
				Check(form, "btnIsQuantityChecked", "3434");
			using (frmInvoiceCheck form = CheckList(transfer, id))
			{
				Check(form, "btnAllowed", "5656");
				XPTable.Models.Row shown = Table(form, "table").TableModel.Rows.Cast<XPTable.Models.Row>().First(r => r.Cells[0].Text == id.ToString());
				// Column 13 of the allowed invoice's row shows the name of the checker who allowed
				// it.
				Assert.Equal("Utaló Ubul", shown.Cells[13].Text);
			}
			DataRow row = InvoiceRow(id);
			Assert.Equal(quantity.ToString(), row["dQuantityCheckUserRef"]);
			Assert.Equal(DateTime.Today, row["dAllowTransferDate"]);
			Assert.Equal(transfer.ToString(), row["dAllowTransferUserRef"]);
			// Allowed: offered for the transfer allowance.
			Assert.Single(new Invoice().SelectTransferInvoiceAllow("SZLABE", supplier, false).Tables[0].Rows);
		}

		[Fact]
		public void DeclinedQuantityCheckQueuesTheNoticeToTheThreeCheckers()
		{
			Guid price = Checker("Ár Ödön", "7777"), quantity = Checker("Menny Mici", "8888"), transfer = Checker("Utal Ugor", "9999");
			Guid supplier = Supplier("Hibás Kft.", price, quantity, transfer);
			Guid id = Incoming(supplier, "Hibás Kft.", "HK-5", 3000, 3810);

			using (frmInvoiceCheck form = CheckList(quantity, id))
			{
				// The quantity checker declines with their code, and the invoice then leaves their
				// list.
				Check(form, "btnIsQuantityDeclined", "8888");
				Assert.DoesNotContain(Table(form, "table").TableModel.Rows.Cast<XPTable.Models.Row>(), r => r.Cells[0].Text == id.ToString());
			}
			// The decline records QUANT as the declining check.
			Assert.Equal("QUANT", InvoiceRow(id)["cCheckDeclined"]);
			DataTable mails = SqlHelpers.RunSqlReturnDataSet("SELECT * FROM Outbox WHERE uInvoiceID = ? ORDER BY cController", id.ToString()).Tables[0];
			// One mail per controller, sorted by code as INVTR, PRICE, QUANT, so row 1 is the
			// price checker's mail.
			Assert.Equal(new[] { "INVTR", "PRICE", "QUANT" }, mails.Rows.Cast<DataRow>().Select(r => r["cController"].ToString()).ToArray());
			foreach (DataRow mail in mails.Rows)
			{
				Assert.EndsWith("HK-5 - MENNYISÉG ELUTASÍTVA", mail["cEmailSubj"].ToString());
				Assert.Equal("1", mail["bIsActive"]);
				// A decline goes out once, on the first occasion.
				Assert.Equal(DBNull.Value, mail["dSentDate1"]);
				// A null sent date is read as an open occasion, as the flag test below reads it.
				Assert.NotEqual(DBNull.Value, mail["dSentDate2"]);
			}
			// The price mail goes to the price checker's stored mail address.
			Assert.Equal(One("SELECT cUserEmail FROM [User] WHERE uID = ?", price.ToString()), mails.Rows[1]["cEmailAddr"]);
			// Declined: no longer offered for a transfer.
			Assert.Empty(new Invoice().SelectTransferInvoiceSugg("SZLABE", supplier, false).Tables[0].Rows);
		}

		[Fact]
		public void CheckerMailsAreQueuedForTheOccasionsTheSixteenFlagsAllow()
		{
			Guid price = Checker("Ár Aladár", "1"), quantity = Checker("Menny Mór", "2"), transfer = Checker("Utal Üdvöske", "3");
			Guid id = Incoming(Supplier("Jelző Bt.", price, quantity, transfer), "Jelző Bt.", "JB-16", 100, 127);
			// The current setting is kept and restored in the finally, since the settings table is
			// shared with the other tests.
			string saved = One("SELECT cValue FROM Settings WHERE cName = 'Email_CheckerSendSettings'");
			// Rows: at entry, after entry, a day before due, on the due day; columns: price,
			// quantity, transfer checker, administrator.
			new Settings().SaveInvoiceSetting("Email_CheckerSendSettings", "1011" + "0111" + "1011" + "0111");
			try
			{
				Helpers.actUser.UserID = price.ToString();
				// Sent as the price checker; the call queues the checker mails for the invoice and
				// returns true.
				Assert.True(new frmEmail(id).SendEmailsInSilentMode());
			}
			finally
			{
				new Settings().SaveInvoiceSetting("Email_CheckerSendSettings", saved);
			}
			Func<string, string> occasions = delegate(string controller)
			{
				DataRow mail = SqlHelpers.RunSqlReturnDataSet("SELECT * FROM Outbox WHERE uInvoiceID = ? AND cController = ?", id.ToString(), controller).Tables[0].Rows[0];
				// Turns sent dates 1 to 4 into four flags, 1 where the date is null; so PRICE
				// gives 1010, QUANT 0101 and INVTR 1111, matching the price, quantity and transfer
				// columns of the setting.
				return string.Concat(Enumerable.Range(1, 4).Select(n => mail["dSentDate" + n] is DBNull ? "1" : "0"));
			};
			Assert.Equal("1010", occasions("PRICE"));
			Assert.Equal("0101", occasions("QUANT"));
			Assert.Equal("1111", occasions("INVTR"));
		}

		[Fact]
		public void CheckerMailIsDroppedOnceItsCheckIsDoneAndAllOnAStorno()
		{
			Outbox outbox = new Outbox();
			Guid id = Guid.NewGuid();
			// Queued directly through Outbox.Insert for a new id with no invoice saved; the flags
			// given leave sent date 1 null and sent date 2 set.
			outbox.Insert("ar@ceg.hu", "Új költség árellenőrzésre", "szöveg", "", id, "B-1", DateTime.Today, DateTime.Today, Guid.NewGuid(), "PRICE", false, true, false, true, true);
			outbox.Insert("menny@ceg.hu", "Új költség", "szöveg", "", id, "B-1", DateTime.Today, DateTime.Today, Guid.NewGuid(), "QUANT", false, true, true, true, true);

			DataRow price = SqlHelpers.RunSqlReturnDataSet("SELECT * FROM Outbox WHERE uInvoiceID = ? AND cController = 'PRICE'", id.ToString()).Tables[0].Rows[0];
			Assert.Equal("1", price["bIsActive"]);
			Assert.Equal(DBNull.Value, price["dSentDate1"]);
			Assert.NotEqual(DBNull.Value, price["dSentDate2"]);

			// SetInvoiceChecked deactivates only the mail of the named controller;
			// SetInvoiceStorno then deactivates the rest.
			outbox.SetInvoiceChecked(id, "PRICE");
			Assert.Equal("0", One("SELECT bIsActive FROM Outbox WHERE cController = 'PRICE' AND uInvoiceID = ?", id.ToString()));
			Assert.Equal("1", One("SELECT bIsActive FROM Outbox WHERE cController = 'QUANT' AND uInvoiceID = ?", id.ToString()));
			outbox.SetInvoiceStorno(id);
			Assert.Equal("0", One("SELECT bIsActive FROM Outbox WHERE cController = 'QUANT' AND uInvoiceID = ?", id.ToString()));
		}

		[Fact]
		public void AllowedIncomingInvoiceIsOfferedForTransferUntilPaid()
		{
			// With no checkers, the fresh invoice is still offered for a proposal, but it is
			// offered for an allowance only once its allowance date is set.
			Guid supplier = Supplier("Utalás Kft.", Guid.Empty, Guid.Empty, Guid.Empty);
			Guid id = Incoming(supplier, "Utalás Kft.", "U-1", 100, 127);
			Invoice invoice = new Invoice();

			Assert.Single(invoice.SelectTransferInvoiceSugg("SZLABE", supplier, false).Tables[0].Rows);
			Assert.Empty(invoice.SelectTransferInvoiceAllow("SZLABE", supplier, false).Tables[0].Rows);
			invoice.SetAllowTransferDate(id, DateTime.Today, Guid.NewGuid().ToString());
			Assert.Single(invoice.SelectTransferInvoiceAllow("SZLABE", supplier, false).Tables[0].Rows);

			// A raw payout of 100 against the gross of 127: the gross stays 127, the paid sum
			// reads 100, and the proposal row's pBrutto then shows 100.
			SqlHelpers.RunSql("INSERT INTO PayOut (uID, uInvoiceID, nBrutto, dTransferPayDate) VALUES (?, ?, 100, ?)", Guid.NewGuid().ToString(), id.ToString(), DateTime.Today);
			Assert.Equal(127, invoice.SelectBruttoByID(id));
			Assert.Equal(100, invoice.SelectBruttoPayOutByID(id));
			Assert.Equal(100.0, Convert.ToDouble(invoice.SelectTransferInvoiceSugg("SZLABE", supplier, false).Tables[0].Rows[0]["pBrutto"]));
		}

		[Fact]
		public void TransferProposalOffersTheUndeclinedInvoicesAndPrintsTheirSums()
		{
			Guid checker = Checker("Likvid Lili", "4444");
			Guid supplier = Supplier("Javaslat Kft.", checker, checker, checker);
			Guid a = Incoming(supplier, "Javaslat Kft.", "JK-1", 100000, 127000), b = Incoming(supplier, "Javaslat Kft.", "JK-2", 40000, 50800);
			Guid declined = Incoming(supplier, "Javaslat Kft.", "JK-3", 1000, 1270);
			// Declined in the price check, the third invoice is left out of the proposal offers.
			new Invoice().SetPriceCheckDateDecline(declined, DateTime.Today, checker.ToString(), "PRICE");
			Assert.DoesNotContain(new Invoice().SelectTransferInvoiceSugg("SZLABE", Guid.Empty, false).Tables[0].Rows.Cast<DataRow>(),
				r => r["uID"].ToString() == declined.ToString());
			// The last transfer number before the run; the proposal takes the next one.
			int last = int.Parse(new Settings().ReadInvoiceSetting("TransferLastNumber"));

			string number;
			DataTable printed = Liquidate("SUGG", out number, a, null, b, null);
			Assert.Equal(new[] { "JK-1", "JK-2" }, printed.Rows.Cast<DataRow>().Select(r => r["sInvoiceNr"].ToString()).ToArray());
			// 127000 + 50800 = 177800, both for the printed gross and for the stored nBruttoTr
			// total.
			Assert.Equal(177800, printed.Rows.Cast<DataRow>().Sum(r => int.Parse(r["nBrutto"].ToString())));
			// For example, a last number of 41 gives a number ending in 00042, and the setting
			// becomes 42.
			Assert.EndsWith((last + 1).ToString("00000"), number);
			Assert.Equal((last + 1).ToString(), new Settings().ReadInvoiceSetting("TransferLastNumber"));
			Assert.Equal("177800", One("SELECT SUM(nBruttoTr) FROM Transfer WHERE cTransferNr = ? AND cTransferType = 'SUGG'", number));
			// IsPrinted is true because Liquidate pressed the viewer's print button.
			Assert.True(new Transfer().IsPrinted(number));
		}

		[Fact]
		public void TransferAllowanceOfAProposalPrintsWhatRemainsToPay()
		{
			Guid checker = Checker("Engedő Endre", "6666");
			Guid supplier = Supplier("Részlet Bt.", checker, checker, checker);
			Guid a = Incoming(supplier, "Részlet Bt.", "RB-1", 500000, 635000), b = Incoming(supplier, "Részlet Bt.", "RB-2", 8000, 10160);
			string proposal;
			// A proposal over both invoices is made first; its number is not checked.
			Liquidate("SUGG", out proposal, a, null, b, null);

			string number;
			// The allowance takes 300000 of the first invoice's gross of 635000, and the second
			// invoice at its proposed amount.
			DataTable printed = Liquidate("ALLOW", out number, a, 300000, b, null);
			DataRow part = printed.Rows.Cast<DataRow>().First(r => r["sInvoiceNr"].ToString() == "RB-1");
			Assert.Equal("300000", part["nActPayed"].ToString());
			// 635000 − 300000 = 335000 remains; the second invoice, paid in full, leaves 0; the
			// stored total is 300000 + 10160 = 310160.
			Assert.Equal("335000", part["nRemain"].ToString());
			Assert.Equal("0", printed.Rows.Cast<DataRow>().First(r => r["sInvoiceNr"].ToString() == "RB-2")["nRemain"].ToString());
			Assert.Equal("310160", One("SELECT SUM(nBruttoTr) FROM Transfer WHERE cTransferNr = ? AND cTransferType = 'ALLOW'", number));
			// Allowance numbers contain UX.
			Assert.Contains("UX", number);
		}

		[Fact]
		public void ExportWritesFixedWidthInvoiceAndPartnerLines()
		{
			Guid partner = Guid.NewGuid();
			Hashtable v = new Hashtable();
			v["cName"] = "Export Kft.";
			v["cZip"] = "6720";
			v["cCity"] = "Szeged";
			v["cAddress"] = "Tisza Lajos krt. 2.";
			v["cTaxNumber"] = "12345678206";
			new Partner().Insert(partner, v);
			Guid twenty = Guid.NewGuid(), five = Guid.NewGuid();
			// The products are inserted by raw SQL only so that the items have something to refer
			// to; the items carry the VAT rates, 20 and 5.
			SqlHelpers.RunSql("INSERT INTO Product (uID, cName, nBuyPriceNetto, nTotalNumber, bIsTM) VALUES (?, 'Polc', 500, 10, 0)", twenty.ToString());
			SqlHelpers.RunSql("INSERT INTO Product (uID, cName, nBuyPriceNetto, nTotalNumber, bIsTM) VALUES (?, 'Könyv', 500, 10, 0)", five.ToString());
			ArrayList items = new ArrayList();
			// 2 × 1000 at 20% and 1 × 1000 at 5% give a net of 3000 and VAT of 400 + 50 = 450, the
			// sums in the header.
			items.Add(new BusinessLogic.Helpers.InvoiceProductItem("Polc", 2, 0, 1000, 0, twenty, "", "db", 20, "", ""));
			items.Add(new BusinessLogic.Helpers.InvoiceProductItem("Könyv", 1, 0, 1000, 0, five, "", "db", 5, "", ""));
			Invoice invoice = new Invoice();
			Guid id = invoice.Save(invoice.CreateInvoiceData(partner, "Export Kft.", "6720", "Szeged", "Tisza Lajos krt. 2.", "12345678206", "ATUT",
				DateTime.Today, DateTime.Today, DateTime.Today.AddDays(8), "0", "0", "", "", items, Guid.Empty, "", Guid.Empty, "", false, false,
				"", "", "", false, Guid.Empty, "", "", "", 0, 0, false, "", ""), items, "SZLAKI");
			string number = invoice.SelectInvoiceNumber(id);
			// A fresh temporary folder, so the empty-folder check and the file names concern this
			// run only.
			string dir = Path.Combine(Path.GetTempPath(), "export" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);

			using (frmExport form = new frmExport())
			{
				form.Show();
				Find<TextBox>(form, "txtSavePath").Text = dir;
				// An empty range is refused.
				Find<DateTimePicker>(form, "dtpFrom").Value = DateTime.Today.AddDays(1);
				// A start date after the end date is refused with a box and writes no file.
				Assert.Contains(Click(form, "btnExport"), s => s.Contains("A kezdeti dátum nem lehet"));
				Assert.Empty(Directory.GetFiles(dir));
				Find<DateTimePicker>(form, "dtpFrom").Value = DateTime.Today;
				Click(form, "btnExport");
			}
			// File names carry the from and to days as MM.dd joined by an underscore; lines are
			// read in the system's default ANSI code page.
			string period = DateTime.Today.ToString("MM.dd") + "_" + DateTime.Today.ToString("MM.dd");
			string[] invoices = File.ReadAllLines(Path.Combine(dir, "szamla_" + period + ".txt"), System.Text.Encoding.Default);
			string[] partners = File.ReadAllLines(Path.Combine(dir, "partner_" + period + ".txt"), System.Text.Encoding.Default);
			// The header key holds at most the last ten characters of the invoice number, padded
			// to ten after @KIKI.
			string tail = number.Length > 10 ? number.Substring(number.Length - 10) : number;

			int head = Array.FindIndex(invoices, l => l.StartsWith("@KIKI" + tail.PadRight(10)));
			string header = invoices[head];
			// The header is 141 characters: the date at 15 (10 wide), the partner number at 49
			// (8), the net at 97 and the VAT at 107 (10 each).
			Assert.Equal(141, header.Length);
			string partnerNumber = header.Substring(49, 8).Trim();
			Assert.NotEqual("", partnerNumber);
			Assert.Equal(DateTime.Today.ToString("yyyy.MM.dd"), header.Substring(15, 10));
			Assert.Equal("3000", header.Substring(97, 10).Trim());
			Assert.Equal("450", header.Substring(107, 10).Trim());
			// One line per VAT rate: sign, accounts, rate, net amount, partner number.
			string[] lines = { invoices[head + 1], invoices[head + 2] };
			Assert.All(lines, l => Assert.Equal(134, l.Length));
			// Each line is the sign, two accounts of 7, two spaces, the 2-wide rate, two spaces,
			// the net of 10 and the partner number of 8, 39 characters in all; the 5% line comes
			// before the 20% line.
			Assert.Equal("+" + "311".PadRight(7) + "911".PadRight(7) + "  " + "5 " + "  " + "1000".PadRight(10) + partnerNumber.PadRight(8), lines[0].Substring(0, 39));
			Assert.Equal("+" + "311".PadRight(7) + "911".PadRight(7) + "  " + "20" + "  " + "2000".PadRight(10) + partnerNumber.PadRight(8), lines[1].Substring(0, 39));

			// Partner lines are 230 characters: the number at 0 (8), the name at 8 (40), the zip
			// at 48 (5), the city at 53 (30) and the tax number at 158 (11).
			string line = partners.First(l => l.Substring(8, 40).Trim() == "Export Kft.");
			Assert.Equal(230, line.Length);
			Assert.Equal(partnerNumber, line.Substring(0, 8).Trim());
			Assert.Equal("6720 Szeged", line.Substring(48, 5) + line.Substring(53, 30).Trim());
			Assert.Equal("12345678206", line.Substring(158, 11));
			// The folder is removed only when every assertion has passed; a failure leaves it
			// behind.
			Directory.Delete(dir, true);
		}

		[Fact]
		public void TurnoverListsThePartnersInvoicesWithTheirTotals()
		{
			Guid partner = Guid.NewGuid();
			Hashtable v = new Hashtable();
			v["cName"] = "Forgalmi Bt.";
			new Partner().Insert(partner, v);
			Invoice invoice = new Invoice();
			foreach (double netto in new[] { 1000.0, 2500.0 })
			{
				ArrayList items = new ArrayList();
				// Two invoices, each with one service at 27%, with nets of 1000 and 2500.
				items.Add(new BusinessLogic.Helpers.InvoiceProductItem("Szolgáltatás", 1, 0, netto, 0, Guid.Empty, "", "db", 27, "", ""));
				invoice.Save(invoice.CreateInvoiceData(partner, "Forgalmi Bt.", "", "", "", "", "ATUT", DateTime.Today, DateTime.Today,
					DateTime.Today, "0", "0", "", "", items, Guid.Empty, "", Guid.Empty, "", false, false, "", "", "", false, Guid.Empty, "",
					"", "", 0, 0, false, "", ""), items, "SZLAKI");
			}

			using (frmTrade form = new frmTrade())
			{
				form.Show();
				// The partner is chosen in the picker opened by btnPartner, which Pick answers.
				Click(form, "btnPartner", f => f is frmPartnerSelect && Pick(f, partner));
				ReportClass report = null;
				Click(form, "btnList", delegate(Form f)
				{
					if (!(f is frmReports))
						return false;
					// The report is kept and its window closed, so its parameters and data are
					// read after the list has run.
					report = ((frmReports)f).Report;
					f.Close();
					return true;
				});
				Assert.Equal("Számla", Param(report, "invoiceType"));
				// Totals use a space as the thousands separator: 1000 + 2500 = 3 500.
				Assert.Equal("3 500", Param(report, "nettoSumTotal"));
				// 1270 + 3175
				Assert.Equal("4 445", Param(report, "bruttoSumTotal"));
				// Two rows, one per invoice, since the partner is new.
				Assert.Equal(2, ReportData(report).Tables[0].Rows.Count);

				// No order of the partner: nothing to list.
				Find<RadioButton>(form, "radOrder").Checked = true;
				// The order list finds nothing for this partner and answers with a box.
				Assert.Contains(Click(form, "btnList"), s => s.Contains("Nincs találat"));
			}
		}
	}
}
