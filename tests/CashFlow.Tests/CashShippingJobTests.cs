/*
 * Drives the cash-point and shipping forms end to end against the shared "db" collection database,
 * using the helpers imported from StockCashShippingTests (Find, Click, Run, Pick, One, Partner,
 * Field, Table, Param). Each test first seeds data with Registered, Partner, DeliveryNote or
 * CashPoint.SaveAdvance, then shows a form and works its controls, then checks the stored rows
 * through SQL. Click and Run take a callback that answers the modal forms a click opens, and their
 * returned strings are checked for the dialog texts that appeared. Later puts a step on a retrying
 * timer so that it runs inside a modal form's own loop. Tests that change shared state (the
 * OwnData rows, the User table, UserIsSAdmin) put it back in finally blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CashFlow.BusinessLogic;
using Xunit;
using static CashFlow.Tests.StockCashShippingTests;
using SqlHelpers = CashFlow.BusinessLogic.SqlHelpers;

namespace CashFlow.Tests
{
	/// <summary>
	/// The cash-point and shipping jobs that StockCashShippingTests leaves out, each run through
	/// its forms: vouchers printed (and so numbered and saved), the register refusal, the day
	/// and closed-day journals, the analysis export, the negative-balance alert, and the courier
	/// sheets (loading, receipt, conditional completion, sheet labels).
	/// </summary>
	[Collection("db")]
	public class CashShippingJobTests
	{
		#region helpers
		/// <summary>
		/// Tries the step every 100 ms until it succeeds (at most 10 s), from a timer of its own:
		/// a step on a modal form then runs in that form's own loop.
		/// </summary>
		static void Later(Func<bool> step)
		{
			// A Windows Forms timer ticks on the thread's message loop, so the step runs inside
			// whichever loop is pumping at the time, including that of a modal dialog.
			Timer timer = new Timer();
			// Counts the ticks that did not finish the step; 100 ticks at 100 ms give the 10 s
			// limit.
			int tries = 0;
			timer.Interval = 100;
			timer.Tick += delegate
			{
				bool done = false;
				// An exception counts as "not done yet", so a control that is not ready yet is
				// simply tried again on the next tick.
				try { done = step(); } catch (Exception) { }
				// With tries starting at 0, a step that never succeeds is given up at the 101st
				// failed tick.
				if (done || ++tries > 100)
				{
					timer.Stop();
					// Disposing the timer ensures no later tick runs the step against a form that
					// may already be closed.
					timer.Dispose();
				}
			};
			timer.Start();
		}

		/// <summary>
		/// Clicks the named button of a modal form from its own modal loop, so the dialogs that
		/// click opens are answered too; a form the click leaves open (its save failed) is closed.
		/// </summary>
		static bool ClickLater(Form form, string name)
		{
			Later(delegate
			{
				// Until the modal form is shown the step reports failure and is retried on the
				// next tick.
				if (!form.Visible)
					return false;
				Find<Button>(form, name).PerformClick();
				// Closing a form that the click left open ends its modal loop, so the caller's
				// Click can return.
				if (form.Visible)
					form.Close();
				return true;
			});
			// Returns at once so it can be the callback result that claims the modal form; the
			// click itself happens later on the timer.
			return true;
		}

		/// <summary>
		/// Looks for a button whose text matches exactly (for example "No"); returning false lets
		/// the callback pass on forms that have no such button.
		/// </summary>
		static bool Answer(Form messageBox, string text)
		{
			Button button = messageBox.Controls.OfType<Button>().FirstOrDefault(b => b.Text == text);
			if (button == null)
				return false;
			button.PerformClick();
			return true;
		}

		/// <summary>
		/// The seller's data the printed documents need ("register the program").
		/// </summary>
		static void Registered()
		{
			// Saves only when OwnData is empty, so repeated calls keep whatever registration is
			// already there.
			if (new OwnData().Read().Tables[0].Rows.Count == 0)
				new OwnData().Save("Minta Kereskedő Kft.", "1134", "Budapest", "Váci út 10.", "061234567", "11773016-22222222", "11223344-2-41", "HU11223344", "");
		}

		/// <summary>
		/// A delivery note of one item, saved as the invoice editor saves it; order is the
		/// customer's order number.
		/// </summary>
		static Guid DeliveryNote(Guid buyerID, string buyer, double netto, string order = "")
		{
			// One item with quantity 1 at the given netto price; the buyer's name goes into the
			// product name so that each note can be told apart.
			ArrayList items = new ArrayList();
			items.Add(new BusinessLogic.Helpers.InvoiceProductItem("Áru " + buyer, 1, 0, netto, 0, Guid.NewGuid(), "", "db", 27, "", ""));
			Invoice invoice = new Invoice();
			// Returns the Guid that Save gives the new note; every test takes its notes by this
			// id.
			return invoice.Save(invoice.CreateInvoiceData(buyerID, buyer, "6720", "Szeged", "Kárász utca 3.", "", "CASH",
				DateTime.Today, DateTime.Today, DateTime.Today, "0", "0", "", "", items, Guid.Empty, "", Guid.Empty, "",
				false, false, "", order, "", false, Guid.Empty, "", "", "", 0, 0, false, "", ""), items, "SZALKI");
		}

		static string Number(Guid invoiceID)
		{
			// The stored number of the note, which the label test looks for in the printed text.
			return One("SELECT cInvoiceNumber FROM Invoice WHERE uID = ?", invoiceID.ToString());
		}

		/// <summary>
		/// A sheet editor (out, in or conditional) shown with its courier, the pickers not opened
		/// on activation.
		/// </summary>
		static frmSpeditorEdit Sheet(bool isOut, bool isCondition, Guid courierID)
		{
			Registered();
			frmSpeditorEdit frm = new frmSpeditorEdit();
			frm.SpeditorOut = isOut;
			frm.IsCondition = isCondition;
			// Clearing the private first-activation flag before Show stops the behaviour on first
			// activation, so no picker opens by itself and blocks the test.
			typeof(frmSpeditorEdit).GetField("m_FirstActivation", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frm, false);
			frm.Show();
			// The courier is chosen through the partner picker, exactly as a user would choose it.
			Click(frm, "btnPartner", f => f is frmPartnerSelect && Pick(f, courierID));
			return frm;
		}

		/// <summary>
		/// Picks the delivery note and adds it to the sheet: boxes (out) or state index (in).
		/// </summary>
		static string[] AddCarry(frmSpeditorEdit frm, Guid invoiceID, int boxesOrState, Func<Form, bool> onModal = null)
		{
			Click(frm, "btnCarry", f => f is frmInvoiceSelect && Pick(f, invoiceID, "btnPrintPreview"));
			// The box-count box is visible only on loading sheets; otherwise the same number is
			// used as the index of the state combo.
			if (Find<Control>(frm, "txtBoxNumber").Visible)
				Find<TextBox>(frm, "txtBoxNumber").Text = boxesOrState.ToString();
			else
				Find<ComboBox>(frm, "cmbType").SelectedIndex = boxesOrState;
			// An inspector is filled in before the add.
			Find<ComboBox>(frm, "cmbInspector").Text = "Raktáros";
			// onModal answers any dialog that the add opens; the returned texts let callers check
			// which question or warning appeared.
			return Click(frm, "btnAddCarryItem", onModal);
		}

		static Guid SheetOf(Guid invoiceID, string type)
		{
			// Takes the newest non-deleted item of that type for the note, so a note that is on
			// several sheets of one type gives its latest sheet.
			return new Guid(One("SELECT uSpeditorID FROM SpeditorItem WHERE uInvoiceID = ? AND cType = ? AND bIsDeleted = 'False' ORDER BY dRecordingDate DESC",
				invoiceID.ToString(), type));
		}
		#endregion

		#region Cash point
		[Fact]
		public void VouchersArePrintedWithNumbersPerYearAndTypeAndMoveTheBalance()
		{
			Registered();
			Guid partnerID = Partner("Bizonylat Partner");
			double before = CashPoint.GetCashPointBalance();
			// Makes one voucher through the edit form (partner, amount, line, recipient, save and
			// print) and returns the voucher number stored for its remark.
			Func<int, bool, double, string, string> voucher = delegate(int year, bool isIn, double amount, string remark)
			{
				using (frmCashPointEdit frm = new frmCashPointEdit())
				{
					frm.IsInCash = isIn;
					frm.CashPointDate = new DateTime(year, 2, 3);
					frm.Show();
					Assert.Equal(new DateTime(year, 2, 3).ToShortDateString(), Find<DateTimePicker>(frm, "dtpDate").Text);
					Click(frm, "btnPartner", f => f is frmPartnerSelect && Pick(f, partnerID));
					Find<TextBox>(frm, "txtBrutto").Text = amount.ToString();
					Find<TextBox>(frm, "txtRemark").Text = remark;
					// The line is added before the recipient fields are filled, because the save
					// works on the added lines.
					Click(frm, "btnAdd");
					Find<TextBox>(frm, "txtAtvevo").Text = "Kovács Béla";
					Find<TextBox>(frm, "txtSzemIg").Text = "654321CD";
					// Saving opens the print viewer; ClickLater presses its print button from
					// inside the viewer's own loop.
					string[] seen = Click(frm, "btnSave", f => f is frmReportViewerCashPoint && ClickLater(f, "btnPrint"));
					Assert.Contains(seen, s => s.Contains("Indulhat a nyomtatás"));
					Assert.Contains(seen, s => s.Contains("Sikerült a nyomtatás"));
				}
				return One("SELECT uBiz FROM CashPoint WHERE cRemark = ?", remark);
			};

			// Numbers run per year and per direction: the second incoming voucher of the year gets
			// 00002, while the outgoing series and the next year each start at 00001. This assumes
			// no vouchers already exist in those years.
			Assert.Equal("2034/B00001", voucher(2034, true, 5000, "Befizetés 2034"));
			Assert.Equal("2034/K00001", voucher(2034, false, 1200, "Kifizetés 2034"));
			Assert.Equal("2034/B00002", voucher(2034, true, 300.5, "Befizetés 2034 ismét"));
			Assert.Equal("2035/B00001", voucher(2035, true, 700, "Befizetés 2035"));
			// The cash-point number is a separate series with its own prefix, next to the voucher
			// number.
			Assert.Equal("2034/PK00001", One("SELECT cCashPointNumber FROM CashPoint WHERE cRemark = 'Kifizetés 2034'"));
			Assert.Equal("Kovács Béla", One("SELECT cBizAtvevo FROM CashPoint WHERE cRemark = 'Kifizetés 2034'"));
			// The four vouchers move the balance by +5000 − 1200 + 300.5 + 700 = +4799.5.
			Assert.Equal(before + 5000 - 1200 + 300.5 + 700, CashPoint.GetCashPointBalance());

			// a payout above the balance is asked about, and "No" saves nothing
			using (frmCashPointEdit frm = new frmCashPointEdit())
			{
				frm.IsInCash = false;
				frm.CashPointDate = new DateTime(2034, 2, 3);
				frm.Show();
				// One thousand above the current balance, so the saved payout would take the
				// balance below zero.
				Find<TextBox>(frm, "txtBrutto").Text = (CashPoint.GetCashPointBalance() + 1000).ToString();
				Find<TextBox>(frm, "txtRemark").Text = "Túl nagy kifizetés";
				Click(frm, "btnAdd");
				Find<TextBox>(frm, "txtAtvevo").Text = "Kovács Béla";
				Find<TextBox>(frm, "txtSzemIg").Text = "654321CD";
				// Answering "No" to the question must leave both the form and the database
				// unchanged.
				string[] seen = Click(frm, "btnSave", f => Answer(f, "No"));
				// Assert.Single also proves that no print or other dialog followed the refusal.
				Assert.StartsWith("Kérdés: A tételek rögzítésével a pénztár egyenlege negatív lesz!", Assert.Single(seen));
				Assert.True(frm.Visible);
			}
			Assert.Null(One("SELECT uID FROM CashPoint WHERE cRemark = 'Túl nagy kifizetés'"));
		}

		[Fact]
		public void VoucherIsRefusedUntilTheProgramIsRegistered()
		{
			// Keeps a copy of the registration rows so they can be put back after the test.
			DataTable own = SqlHelpers.RunSqlReturnDataSet("SELECT * FROM OwnData").Tables[0];
			// With OwnData empty the program counts as unregistered.
			SqlHelpers.RunSql("DELETE FROM OwnData");
			try
			{
				using (frmCashPointEdit frm = new frmCashPointEdit())
				{
					frm.IsInCash = true;
					frm.CashPointDate = new DateTime(2038, 1, 4);
					frm.Show();
					Find<TextBox>(frm, "txtBrutto").Text = "900";
					Find<TextBox>(frm, "txtRemark").Text = "Regisztrálatlan";
					Click(frm, "btnAdd");
					Find<TextBox>(frm, "txtAtvevo").Text = "Kovács Béla";
					Find<TextBox>(frm, "txtSzemIg").Text = "654321CD";
					string[] seen = Click(frm, "btnSave", f => f is frmReportViewerCashPoint);
					// The warning is shown and the form stays open.
					Assert.Contains(seen, s => s.StartsWith("Figyelmeztetés: Kérem regisztrálja a programot."));
					Assert.True(frm.Visible);
				}
				Assert.Null(One("SELECT uID FROM CashPoint WHERE cRemark = 'Regisztrálatlan'"));
			}
			finally
			{
				// Each saved row is inserted again with one placeholder per column; this runs even
				// when an assertion fails, so the tests that follow still see a registered
				// program.
				foreach (DataRow row in own.Rows)
					SqlHelpers.RunSql("INSERT INTO OwnData (" + string.Join(", ", own.Columns.Cast<DataColumn>().Select(c => c.ColumnName)) + ") VALUES (" +
						string.Join(", ", own.Columns.Cast<DataColumn>().Select(c => "?")) + ")", row.ItemArray);
			}
		}

		[Fact]
		public void JournalOfTheDayAndOfTheClosedDayShowTheFourteenDenominations()
		{
			Registered();
			DateTime day = new DateTime(2036, 4, 5);
			Guid partnerID = Partner("Napló Partner");
			// In 40000 and out 1112 on the same day give a net of +38888, which the 14 counters
			// set to one each must match when the day is closed.
			CashPoint.SaveAdvance(true, false, false, day, partnerID, Guid.Empty, day, 40000, "Napló be", "teszt", Guid.Empty,
				false, false, "", "", "Kiss Anna", "123456AB", true, Guid.Empty);
			CashPoint.SaveAdvance(false, false, false, day, partnerID, Guid.Empty, day, 1112, "Napló ki", "teszt", Guid.Empty,
				false, false, "", "", "Kiss Anna", "123456AB", true, Guid.Empty);
			// The opening value before the day, needed for the expected closing value.
			double open = CashPoint.GetCashPointOpenValue(day, false);
			Dictionary<string, string> journal = null;
			// Reads the named parameters of the viewer's report into the dictionary and closes the
			// viewer; the same callback serves both the closed-day journal and the open-day
			// journal.
			Func<Form, bool> readJournal = delegate(Form f)
			{
				if (!(f is frmReportViewerCashPoint))
					return false;
				CrystalDecisions.CrystalReports.Engine.ReportDocument report = Field<CrystalDecisions.CrystalReports.Engine.ReportDocument>(f, "m_Report");
				journal = new[] { "Title", "Closed", "NaploNumber", "c1", "c20000", "sumDenom", "sumPlus", "sumMinus", "CashPointCloseValue" }
					.ToDictionary(n => n, n => Param(report, n));
				f.Close();
				return true;
			};

			using (frmCashPoint frm = new frmCashPoint())
			{
				frm.Show();
				Find<DateTimePicker>(frm, "dtpCashPointDate").Value = day;
				// each of the 14 notes and coins once: 38 888 Ft against a balance of open + 38 888
				string[] seen = Click(frm, "btnClose", f =>
				{
					if (!(f is frmCashPointDenomination))
						return false;
					// Setting Value directly, with no typing, fills the counters; the labSum check
					// then shows the total was recomputed.
					foreach (NumericUpDown n in f.Controls.OfType<NumericUpDown>())
						n.Value = 1;
					Assert.Equal(14, f.Controls.OfType<NumericUpDown>().Count());
					Assert.Equal(Helpers.FormatDoubleStr(38888, 0), Find<Label>(f, "labSum").Text);
					Find<Button>(f, "btnSave").PerformClick();
					return true;
				});
				// Closing the day asks a confirmation question first.
				Assert.Contains(seen, s => s.StartsWith("Kérdés: Lezárja"));
			}
			Assert.Equal(38888, CashPoint.GetDenominationValue(day, false));

			// the closed day's report from the closed list
			using (frmCashPointClosed list = new frmCashPointClosed())
			{
				list.Show();
				Find<DateTimePicker>(list, "dtpTo").Value = day;
				XPTable.Models.Table table = Table(list, "table");
				// Selects the list row whose first cell is the closed day's date, so the journal
				// button works on that day.
				table.TableModel.Selections.SelectCell(table.TableModel.Rows.Cast<XPTable.Models.Row>().ToList().FindIndex(r => (DateTime)r.Cells[0].Data == day), 1);
				Click(list, "btnNaplo", readJournal);
			}
			Assert.Equal("Lezárt", journal["Closed"]);
			// The first closed day of the year gets journal number 00001.
			Assert.Equal("2036/PN00001", journal["NaploNumber"]);
			Assert.Equal("1 db.", journal["c1"]);
			Assert.Equal("1 db.", journal["c20000"]);
			Assert.Equal("38888", journal["sumDenom"]);
			// Closing value: open + 40000 − 1112 = open + 38888.
			Assert.Equal((open + 38888).ToString(), journal["CashPointCloseValue"]);

			// the journal of an open day carries no number yet
			DateTime next = day.AddDays(1);
			// One item on the following day keeps that day open, so its journal is built without a
			// number.
			CashPoint.SaveAdvance(true, false, false, next, partnerID, Guid.Empty, next, 500, "Napló nyitott", "teszt", Guid.Empty,
				false, false, "", "", "Kiss Anna", "123456AB", true, Guid.Empty);
			using (frmCashPoint frm = new frmCashPoint())
			{
				frm.Show();
				Find<DateTimePicker>(frm, "dtpCashPointDate").Value = next;
				Click(frm, "btnNaplo", readJournal);
			}
			Assert.Equal("Pénztárnapló", journal["Title"]);
			Assert.Equal("-", journal["NaploNumber"]);
			Assert.Equal("0 db.", journal["c1"]);
		}

		[Fact]
		public void AnalysisExportsTheExpensesUnderTheirOwnHeadingsAndPrints()
		{
			Registered();
			DateTime day = new DateTime(2037, 6, 7);
			Guid partnerID = Partner("Analitika Partner");
			// The expense's cash-point number is expected to be PK00001 of its year in the out
			// table.
			CashPoint.SaveAdvance(false, false, false, day, partnerID, Guid.Empty, day, 2500, "Analitika kiadás", "teszt", Guid.Empty,
				false, false, "", "2037/K00001", "Átvevő Ádám", "111111AA", true, Guid.Empty);
			CashPoint.SaveAdvance(true, false, false, day, partnerID, Guid.Empty, day, 1800, "Analitika bevétel", "teszt", Guid.Empty,
				false, false, "", "2037/B00001", "Befizető Béla", "222222BB", true, Guid.Empty);
			// One temporary file for each tab's export.
			string[] paths = { Path.Combine(Path.GetTempPath(), "analitika_" + Guid.NewGuid().ToString("N") + ".xls"),
				Path.Combine(Path.GetTempPath(), "analitika_" + Guid.NewGuid().ToString("N") + ".xls") };
			string incomeNumber;
			using (frmCashPointAnalyze frm = new frmCashPointAnalyze())
			{
				frm.Show();
				Find<DateTimePicker>(frm, "dtpFrom").Value = day;
				Find<DateTimePicker>(frm, "dtpTo").Value = day;
				Assert.Equal("2037/PK00001", Table(frm, "tableOut").TableModel.Rows[0].Cells[1].Text);
				// the income cells stand under their headings
				XPTable.Models.Table income = Table(frm, "tableIn");
				// Checks columns 4, 7 and 8 of the income table by pairing each column heading
				// with the first row's cell under it.
				Assert.Equal(new[] { "Befizető: Befizető Béla", "Partner: Analitika Partner", "Megjegyzés: Analitika bevétel" },
					new[] { 4, 7, 8 }.Select(c => income.ColumnModel.Columns[c].Text + ": " + income.TableModel.Rows[0].Cells[c].Text));
				// The income's number is read from the table and then used as the expected value
				// for the exported sheet.
				incomeNumber = income.TableModel.Rows[0].Cells[1].Text;

				// each tab's sheet
				SaveFileDialog dialog = Field<SaveFileDialog>(frm, "saveFileDialog");
				for (int tab = 0; tab < 2; tab++)
				{
					// Switching the tab decides which table the export menu saves.
					Field<TabControl>(frm, "tabControl").SelectedIndex = tab;
					string[] seen = Run(Field<MenuItem>(frm, "mnuExcelSave").PerformClick, f =>
					{
						// The save dialog's window is recognised by its type name; its private
						// file-name box and save button are set from the dialog's own loop through
						// Later.
						if (f.GetType().Name != "DialogForm")
							return false;
						Later(delegate
						{
							if (!f.Visible)
								return false;
							Field<ComboBox>(dialog, "fileNameComboBox").Text = paths[tab];
							Field<Button>(dialog, "openSaveButton").PerformClick();
							return true;
						});
						return true;
					});
					Assert.Contains(seen, s => s.Contains("Az adatok sikeresen mentésre kerültek!"));
				}

				Dictionary<string, string> printed = new Dictionary<string, string>();
				Run(Field<MenuItem>(frm, "mnuPrintPreview").PerformClick, f =>
				{
					if (!(f is frmReportViewerCashPoint))
						return false;
					CrystalDecisions.CrystalReports.Engine.ReportDocument report = Field<CrystalDecisions.CrystalReports.Engine.ReportDocument>(f, "m_Report");
					// The rows of the report's data show that both the day's expense and its
					// income are printed.
					DataSet data = ReportData(report);
					printed["rows"] = data.Tables[0].Rows.Count.ToString();
					printed["seller"] = Param(report, "sellerName");
					return ClickLater(f, "btnPrint");
				});
				// the day's expense and income
				Assert.Equal("2", printed["rows"]);
				Assert.NotEqual("", printed["seller"]);
			}
			// voucher, partner, amount, remark, recipient or payer
			object[][] expected = { new object[] { "2037/PK00001", "Analitika Partner", 2500.0, "Analitika kiadás", "Átvevő Ádám" },
				new object[] { incomeNumber, "Analitika Partner", 1800.0, "Analitika bevétel", "Befizető Béla" } };
			for (int tab = 0; tab < 2; tab++)
			{
				using (FileStream stream = File.OpenRead(paths[tab]))
				{
					// Row 0 of the first sheet holds the headings and row 1 the only data row.
					NPOI.SS.UserModel.IRow heading = new NPOI.HSSF.UserModel.HSSFWorkbook(stream).GetSheetAt(0).GetRow(0), row = heading.Sheet.GetRow(1);
					Assert.Equal("Partner", heading.GetCell(3).StringCellValue);
					// Compares voucher number, partner, amount, remark and recipient or payer,
					// read from cells 0, 3, 5, 6 and 7.
					Assert.Equal(expected[tab], new object[] { row.GetCell(0).StringCellValue, row.GetCell(3).StringCellValue, row.GetCell(5).NumericCellValue, row.GetCell(6).StringCellValue, row.GetCell(7).StringCellValue });
				}
				// Each export file is removed once it has been read.
				File.Delete(paths[tab]);
			}
		}

		[Fact]
		public void NegativeBalanceShowsTheAlertUntilTheCashIsBack()
		{
			DateTime day = new DateTime(2039, 9, 9);
			double balance = CashPoint.GetCashPointBalance();
			// A payout of balance + 5000 leaves the cash point 5000 below zero.
			Guid outID = CashPoint.SaveAdvance(false, false, false, day, Guid.Empty, Guid.Empty, day, balance + 5000, "Mínuszba visz", "teszt",
				Guid.Empty, false, false, "", "", "", "", true, Guid.Empty);

			// The start on a database with no user yet: its administrator's main window shows the alert
			SqlHelpers.RunSql("ALTER TABLE [User] RENAME TO UserKept");
			SqlHelpers.RunSql("CREATE TABLE [User] AS SELECT * FROM UserKept WHERE 0 = 1");
			bool shown = false;
			try
			{
				Later(delegate
				{
					// Waits until the started main window is visible and loaded before reading the
					// alert.
					frmMain started = Application.OpenForms.OfType<frmMain>().FirstOrDefault(f => f.Visible);
					if (started == null || !Loaded(started))
						return false;
					shown = Field<XPExplorerBar.TaskItem>(started, "tiAlert1").Visible;
					// Stopping the info timer and clearing the exit question lets Close end Main
					// without any further dialog.
					started.m_infoTmr.Dispose();
					typeof(frmMain).GetField("m_QuestionOnExit", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(started, false);
					started.Close();
					return true;
				});
				// Main is private and static, so it is invoked through reflection; no dialog may
				// appear during the start.
				Assert.Empty(Run(() => typeof(frmMain).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null)));
			}
			finally
			{
				// Drops the empty copy and restores the real user table even when the start fails.
				SqlHelpers.RunSql("DROP TABLE [User]");
				SqlHelpers.RunSql("ALTER TABLE UserKept RENAME TO [User]");
			}
			Assert.True(shown);

			using (frmMain main = new frmMain())
			{
				MethodInfo tick = typeof(frmMain).GetMethod("timerCP_Tick", BindingFlags.Instance | BindingFlags.NonPublic);
				XPExplorerBar.Expando alerts = Field<XPExplorerBar.Expando>(main, "expAlerts");
				XPExplorerBar.TaskItem alert = Field<XPExplorerBar.TaskItem>(main, "tiAlert1");
				// the window is not shown: the alert group is taken out of it so Visible tells its own state
				alerts.Parent = null;
				// Calls the cash-point timer handler directly with null arguments instead of
				// waiting for the timer.
				tick.Invoke(main, new object[] { null, null });
				// While the balance is negative the alert is shown and its group is kept open and
				// cannot be collapsed.
				Assert.True(alert.Visible);
				Assert.False(alerts.Collapsed);
				Assert.False(alerts.CanCollapse);

				// An income of 5000 brings the balance back to the value it had before the payout,
				// so the next tick hides the alert.
				CashPoint.SaveAdvance(true, false, false, day, Guid.Empty, Guid.Empty, day, 5000, "Vissza pluszba", "teszt",
					Guid.Empty, false, false, "", "", "", "", true, Guid.Empty);
				tick.Invoke(main, new object[] { null, null });
				Assert.False(alert.Visible);
				Assert.True(alerts.CanCollapse);
			}
		}
		#endregion

		#region Shipping
		[Fact]
		public void LoadingSheetOfTwoNotesIsSavedWithTheNextOutNumberAndTheLockReleased()
		{
			Guid courierID = Partner("Rakodó Futár Kft.");
			Guid buyerID = Partner("Rakodó Vevő Bt.");
			Guid first = DeliveryNote(buyerID, "Rakodó Vevő Bt.", 1000), second = DeliveryNote(buyerID, "Rakodó Vevő Bt.", 3000);
			Invoice invoice = new Invoice();
			// Both next numbers are read before the sheet is made, so it can be shown that only
			// the out series moves.
			string outNumber = invoice.GetNextSpeditorOutNumber(), inNumber = invoice.GetNextSpeditorInNumber();
			using (frmSpeditorEdit frm = Sheet(true, false, courierID))
			{
				Assert.Equal(outNumber, Find<TextBox>(frm, "txtInvoiceNumber").Text);
				// a sheet with no items cannot be saved or printed
				Assert.False(Find<Button>(frm, "btnSave").Enabled);
				Assert.False(Find<Button>(frm, "btnAddCarryItem").Enabled);
				// The first note gets 2 boxes and the second gets 1.
				AddCarry(frm, first, 2);
				AddCarry(frm, second, 1);
				Assert.Equal(2, Table(frm, "table").TableModel.Rows.Count);
				// The netto total of the sheet is 1000 + 3000.
				Assert.Equal("4000", Find<TextBox>(frm, "txtNettoSum").Text);
				Find<TextBox>(frm, "txtCarRegNumber").Text = "ABC-123";
				Assert.Contains(Click(frm, "btnSave"), s => s.Contains("Indulhat a rögzítés"));
			}
			Guid sheetID = SheetOf(first, "OUT");
			Assert.Equal(sheetID, SheetOf(second, "OUT"));
			Assert.Equal(outNumber, One("SELECT cSpeditorNumber FROM Speditor WHERE uID = ?", sheetID.ToString()));
			// The brutto sum stored for the sheet's two items.
			Assert.Equal("5080", One("SELECT SUM(nBruttoSum) FROM SpeditorItem WHERE uSpeditorID = ?", sheetID.ToString()));
			// The minimum item status shows the state that every item of a new loading sheet
			// reaches.
			Assert.Equal("1", One("SELECT MIN(nStatus) FROM SpeditorItem WHERE uSpeditorID = ?", sheetID.ToString()));
			// The invoice lock setting is back at "0" after the save, so invoicing is not left
			// blocked.
			Assert.Equal("0", One("SELECT cValue FROM Settings WHERE cName = 'INVOICE_LOCK'"));
			Assert.False(invoice.IsLocked("INVOICE"));
			// the out series moved on, the receipt series did not
			Assert.NotEqual(outNumber, invoice.GetNextSpeditorOutNumber());
			Assert.Equal(inNumber, invoice.GetNextSpeditorInNumber());

			// a loaded note is not offered for another loading sheet
			using (frmInvoiceSelect picker = new frmInvoiceSelect())
			{
				// The picker is opened in select, carry and out mode, as the loading sheet uses
				// it; its first column holds the note's id.
				picker.IsSelect = true;
				picker.IsCarry = true;
				picker.SpeditorOut = true;
				picker.Show();
				Assert.DoesNotContain(Table(picker, "table").TableModel.Rows.Cast<XPTable.Models.Row>(), r => r.Cells[0].Text == first.ToString());
			}
		}

		[Fact]
		public void ReceiptProtocolDeliversAndReturnsTheNotesAndClosesTheLoadingSheet()
		{
			Guid courierID = Partner("Átvételi Futár Kft.");
			Guid buyerID = Partner("Átvételi Vevő Bt.");
			Guid delivered = DeliveryNote(buyerID, "Átvételi Vevő Bt.", 2000), returned = DeliveryNote(buyerID, "Átvételi Vevő Bt.", 500);
			using (frmSpeditorEdit frm = Sheet(true, false, courierID))
			{
				AddCarry(frm, delivered, 1);
				AddCarry(frm, returned, 1);
				Find<TextBox>(frm, "txtCarRegNumber").Text = "RCP-001";
				Click(frm, "btnSave");
			}
			Guid loadingID = SheetOf(delivered, "OUT");
			string inNumber = new Invoice().GetNextSpeditorInNumber();
			using (frmSpeditorEdit frm = Sheet(false, false, courierID))
			{
				Assert.Equal(inNumber, Find<TextBox>(frm, "txtInvoiceNumber").Text);
				// delivered in full: no remark asked
				Assert.Contains(AddCarry(frm, delivered, 0), s => s.Contains("hiánytalanul leszállították"));
				// returned: the remark list is offered, closed without a choice
				Assert.Contains(AddCarry(frm, returned, 1), s => s.StartsWith("Megjegyzés"));
				Click(frm, "btnSave");
			}
			Guid receiptID = SheetOf(delivered, "IN");
			Assert.Equal(inNumber, One("SELECT cSpeditorNumber FROM Speditor WHERE uID = ?", receiptID.ToString()));
			// A receipt sheet on which every item is handled is saved as closed.
			Assert.Equal("True", One("SELECT bClosed FROM Speditor WHERE uID = ?", receiptID.ToString()));
			// The loading items take the receipt's outcome: status 2 for the delivered note, 3 for
			// the returned one.
			Assert.Equal("2", One("SELECT nStatus FROM SpeditorItem WHERE uInvoiceID = ? AND cType = 'OUT'", delivered.ToString()));
			Assert.Equal("3", One("SELECT nStatus FROM SpeditorItem WHERE uInvoiceID = ? AND cType = 'OUT'", returned.ToString()));
			// With both notes back the loading sheet is closed as well.
			Assert.Equal("True", One("SELECT bClosed FROM Speditor WHERE uID = ?", loadingID.ToString()));
		}

		[Fact]
		public void ConditionalReceiptIsCompletedOnItsOwnSeriesAndBlocksOrdinaryUsers()
		{
			Guid courierID = Partner("Feltételes Futár Kft.");
			Guid buyerID = Partner("Feltételes Vevő Bt.");
			Guid note = DeliveryNote(buyerID, "Feltételes Vevő Bt.", 8000);
			Guid other = DeliveryNote(buyerID, "Feltételes Vevő Bt.", 100);
			using (frmSpeditorEdit frm = Sheet(true, false, courierID))
			{
				AddCarry(frm, note, 1);
				AddCarry(frm, other, 1);
				Find<TextBox>(frm, "txtCarRegNumber").Text = "FLT-001";
				Click(frm, "btnSave");
			}
			Guid loadingID = SheetOf(note, "OUT");
			using (frmSpeditorEdit frm = Sheet(false, false, courierID))
			{
				// State index 2 accepts the note conditionally; its loading item gets status 4 and
				// the receipt stays open.
				AddCarry(frm, note, 2);
				Click(frm, "btnSave");
			}
			Assert.Equal("4", One("SELECT nStatus FROM SpeditorItem WHERE uInvoiceID = ? AND cType = 'OUT'", note.ToString()));
			Assert.Equal("False", One("SELECT bClosed FROM Speditor WHERE uID = ?", SheetOf(note, "IN").ToString()));

			// The user's shipping-admin flag is saved so the finally block can restore it for the
			// tests that follow.
			bool superAdmin = Helpers.actUser.UserIsSAdmin;
			// Conditional completion uses its own number series.
			string condNumber = new Invoice().GetNextSpeditorCondInNumber();
			try
			{
				// the completion offers only the conditionally accepted note of this courier
				using (frmSpeditorEdit frm = Sheet(false, true, courierID))
				{
					Assert.Equal(condNumber, Find<TextBox>(frm, "txtInvoiceNumber").Text);
					// A conditional sheet offers only two states.
					Assert.Equal(2, Find<ComboBox>(frm, "cmbType").Items.Count);
					Click(frm, "btnCarry", f =>
					{
						if (!(f is frmInvoiceSelect))
							return false;
						List<string> offered = Table(f, "table").TableModel.Rows.Cast<XPTable.Models.Row>().Select(r => r.Cells[0].Text).ToList();
						Assert.Contains(note.ToString(), offered);
						Assert.DoesNotContain(other.ToString(), offered);
						f.Close();
						return true;
					});

					// a carry in the end state 4 is refused to a user who is not a shipping admin
					Helpers.actUser.UserIsSAdmin = false;
					// The refusal is the only dialog, and no item reaches the table.
					string[] seen = AddCarry(frm, note, 0);
					Assert.StartsWith("Művelet végrehajtási hiba: Önnek nincs jogosúltsága", Assert.Single(seen));
					XPTable.Models.TableModel items = Table(frm, "table").TableModel;
					Assert.True(items == null || items.Rows.Count == 0);

					Helpers.actUser.UserIsSAdmin = true;
					// As a shipping admin the same carry is accepted, and the saved sheet is
					// closed.
					AddCarry(frm, note, 0);
					Click(frm, "btnSave");
				}
			}
			finally
			{
				Helpers.actUser.UserIsSAdmin = superAdmin;
			}
			Assert.Equal("True", One("SELECT bClosed FROM Speditor WHERE cSpeditorNumber = ? AND cType = 'IN'", condNumber));
			Assert.Equal(note.ToString(), One("SELECT I.uInvoiceID FROM SpeditorItem I INNER JOIN Speditor S ON S.uID = I.uSpeditorID WHERE S.cSpeditorNumber = ?", condNumber));
			// Completing the conditional receipt moves the note's loading item from 4 to the
			// delivered status 2.
			Assert.Equal("2", One("SELECT nStatus FROM SpeditorItem WHERE uInvoiceID = ? AND cType = 'OUT'", note.ToString()));
			// the other note is still on the road, so the loading sheet stays open
			Assert.Equal("False", One("SELECT bClosed FROM Speditor WHERE uID = ?", loadingID.ToString()));
		}

		/// <summary>
		/// Needs the matrix.dll stand-in beside the tests and MONO_IOMAP=all (the label form looks
		/// for BaseDirectory + "\matrix.dll").
		/// </summary>
		[Fact]
		public void LabelsOfAWholeSheetArePrintedOnePerBoxOfEachNote()
		{
			Guid courierID = Partner("Címke Futár Kft.");
			Guid alfa = Partner("Címke Alfa Bt."), beta = Partner("Címke Béta Kft.");
			Guid first = DeliveryNote(alfa, "Címke Alfa Bt.", 1000, "R-77"), second = DeliveryNote(beta, "Címke Béta Kft.", 2000);
			using (frmSpeditorEdit frm = Sheet(true, false, courierID))
			{
				AddCarry(frm, first, 2);
				AddCarry(frm, second, 1);
				Find<TextBox>(frm, "txtCarRegNumber").Text = "LBL-001";
				Click(frm, "btnSave");
			}
			Guid sheetID = SheetOf(first, "OUT");
			// Label widths and gaps are set before printing the labels.
			AppSetting("MatrixLabel1Width", "30");
			AppSetting("MatrixLabel2Width", "30");
			AppSetting("MatrixLabel3Width", "30");
			AppSetting("MatrixLabelWidthDistance", "3");
			AppSetting("MatrixLabelHeightDistance", "2");
			string printed = Path.Combine(Path.GetTempPath(), "matrix_sheet_" + Guid.NewGuid().ToString("N") + ".txt");
			// The printed text is read back from this file after the print.
			Environment.SetEnvironmentVariable("MATRIX_PRINT_FILE", printed);
			// The label count before printing, so the rows this print adds can be counted.
			int before = int.Parse(One("SELECT COUNT(*) FROM Labels"));
			using (frmSpeditorSelect list = new frmSpeditorSelect())
			{
				list.Show();
				XPTable.Models.Table sheets = Table(list, "table");
				// Selects the list row of the saved sheet by its id in the first cell.
				sheets.TableModel.Selections.SelectCell(sheets.TableModel.Rows.Cast<XPTable.Models.Row>().ToList().FindIndex(r => r.Cells[0].Text == sheetID.ToString()), 1);
				string[] seen = Click(list, "btnLabelAll", f =>
				{
					if (!(f is frmPrintLabel))
						return false;
					Later(delegate
					{
						if (!f.Visible)
							return false;
						Find<Button>(f, "btnPrint").PerformClick();
						f.Close();
						return true;
					});
					return true;
				});
				Assert.Contains(seen, s => s.Contains("Sikerült a nyomtatás"));
			}
			string[] lines = File.ReadAllLines(printed, Encoding.UTF8);
			string numbers = lines.First(l => l.Contains("Szállítószám"));
			// Splitting on the first note's number gives one more piece than it has occurrences,
			// so 2 here means one label per box for its two boxes.
			Assert.Equal(2, numbers.Split(new[] { Number(first) }, StringSplitOptions.None).Length - 1);
			Assert.Contains(Number(second), numbers);
			// The three box labels, two for the first note and one for the second, stand on one
			// printed line.
			Assert.Contains(lines, l => l.Contains("Dobozszám: 2/1") && l.Contains("Dobozszám: 2/2") && l.Contains("Dobozszám: 1/1"));
			Assert.Contains(lines, l => l.Contains("Megrendelő: Címke Alfa Bt.") && l.Contains("Megrendelő: Címke Béta Kft."));
			Assert.Contains(lines, l => l.Contains("Rendelés: R-77"));
			// One label row is stored per printed box: 2 + 1.
			Assert.Equal(before + 3, int.Parse(One("SELECT COUNT(*) FROM Labels")));
			File.Delete(printed);
		}
		#endregion
	}
}
