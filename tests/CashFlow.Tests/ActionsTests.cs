/*
 * Drives CashFlow's action, offer, custom-price and commission forms as a user would, then checks
 * what they show, print and write to the database. Each test creates its own partners, products
 * and names, through the business classes or a form, or by direct SQL where no form writes those
 * rows. Form work uses the static helpers of StockCashShippingTests (Find, Click, Run, Pick,
 * Table, Field, One) together with the local helpers. The local helpers call protected control
 * methods, type values into XPTable number cells and collect the grid cells a report viewer shows.
 * All tests share the "db" collection, so xUnit runs them one after another.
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
using Xunit;
using static CashFlow.Tests.StockCashShippingTests;
using SqlHelpers = CashFlow.BusinessLogic.SqlHelpers;

namespace CashFlow.Tests
{
	/// <summary>
	/// Actions and offers, custom prices and partner codes, and the commission set-up, each job
	/// run through its forms: agreements and offers printed (and so saved), the lists with their
	/// storno and offer-to-agreement, the stock notices, the name lists, the custom price analysis
	/// with its Excel file, the commission base and the agent shares under the level's maximum.
	/// </summary>
	[Collection("db")]
	public class ActionsTests
	{
		/// <summary>
		/// The saves record the logged-in user.
		/// </summary>
		public ActionsTests()
		{
			// xUnit creates a new instance for each test, so each test saves under a user ID of
			// its own and the same fixed name.
			CashFlow.Helpers.actUser.UserID = Guid.NewGuid().ToString();
			CashFlow.Helpers.actUser.UserName = "Akció Teszt";
		}

		#region helpers
		/// <summary>
		/// Calls a protected method of a control (a key, a leave or a double click as the user
		/// gives it).
		/// </summary>
		static object Protected(Control control, string method, object argument)
		{
			// The method is found by name and by a single parameter whose type is exactly the
			// argument's runtime type. A KeyEventArgs therefore reaches OnKeyDown, Keys reaches
			// ProcessDialogKey, and EventArgs.Empty reaches OnDoubleClick or OnLeave. If no method
			// matches, GetMethod returns null and the Invoke call throws NullReferenceException.
			// An exception thrown inside the method comes back wrapped in a
			// TargetInvocationException.
			return control.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new Type[] { argument.GetType() }, null)
				.Invoke(control, new object[] { argument });
		}

		static int RowOf(XPTable.Models.Table table, int column, string text)
		{
			// Returns the index of the first row whose cell in the given column has exactly this
			// text, or -1 if there is none. A row with fewer cells than the column index throws.
			return table.TableModel.Rows.Cast<XPTable.Models.Row>().ToList().FindIndex(r => r.Cells[column].Text == text);
		}

		/// <summary>
		/// Types a number into an editable number cell the way the user does: Enter opens the
		/// editor, Enter commits it.
		/// </summary>
		static void Edit(XPTable.Models.Table table, int row, int column, decimal value)
		{
			// Lets queued messages run first, for example an earlier editor's removal that EndEdit
			// posted with BeginInvoke.
			Application.DoEvents();
			table.TableModel.Selections.SelectCell(row, column);
			// Selecting and focusing this cell makes BeginEdit choose this column, because it
			// prefers the focused column of the first selected row.
			table.FocusedCell = new XPTable.Models.CellPos(row, column);
			// Return opens the editor only if the table's EditStartAction is CustomKey with Return
			// as its CustomEditKey. If not, no NumericUpDown is added and Last throws.
			Protected(table, "OnKeyDown", new KeyEventArgs(Keys.Return));
			// Last picks the newest editor, since an earlier one may still sit in Controls. The
			// value must lie within the column's Minimum and Maximum, or NumericUpDown throws.
			table.Controls.OfType<NumericUpDown>().Last().Value = value;
			// EndEdit(true) parses the editor text, stores it in Cell.Data through double (3.5
			// stays 3.5) and raises EditingStopped.
			Protected(table, "ProcessDialogKey", Keys.Return);
		}

		/// <summary>
		/// Every cell of the grids the report viewer shows: its parameters and its data rows.
		/// </summary>
		static List<string> Cells(Control parent)
		{
			List<string> cells = new List<string>();
			foreach (Control c in parent.Controls)
			{
				// The search goes depth first, so each grid's rows come before those of controls
				// nested further down. Each row becomes its cell values joined by "|", with null
				// values as empty text.
				if (c is DataGridView)
					foreach (DataGridViewRow r in ((DataGridView)c).Rows)
						cells.Add(string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(x => Convert.ToString(x.Value))));
				cells.AddRange(Cells(c));
			}
			return cells;
		}

		/// <summary>
		/// Prints the viewer the editor opened (the print saves) and keeps what it showed.
		/// </summary>
		static Func<Form, bool> PrintViewer(List<string> shown)
		{
			return f =>
			{
				// Returning false leaves any other form unhandled by this callback.
				if (!(f is frmReportViewerActions))
					return false;
				// The cells are copied before printing, while the viewer still shows them.
				shown.AddRange(Cells(f));
				// The click is queued on the viewer's message queue, so the print starts only
				// after this callback has returned.
				f.BeginInvoke((MethodInvoker)delegate { Find<Button>(f, "btnPrint").PerformClick(); });
				return true;
			};
		}

		static Guid NewPartner(string name, string tpn, Guid expensePartner)
		{
			Guid id = Guid.NewGuid();
			Hashtable v = new Hashtable();
			v["cName"] = name;
			v["cZip"] = "6720";
			v["cCity"] = "Szeged";
			v["cAddress"] = "Kárász utca 1.";
			v["cTaxNumber"] = "12345678-2-06";
			v["cPartnerType"] = "CUSTOMER";
			v["cTPN"] = tpn;
			// A non-empty uPartnerExpenseID links the partner to its payer. The tests then expect
			// the payer's code whenever the partner has no code of its own.
			v["uPartnerExpenseID"] = expensePartner == Guid.Empty ? "" : expensePartner.ToString();
			v["bIsCommission"] = "True";
			new Partner().Insert(id, v);
			return id;
		}

		/// <summary>
		/// A product at 27 % VAT (its type's VTSZ row carries it).
		/// </summary>
		static Guid NewProduct(string code, string name)
		{
			// Each product gets its own VTSZ row, group and type, so products never share a VAT
			// row.
			Guid ksh = Guid.NewGuid(), group = Guid.NewGuid(), type = Guid.NewGuid(), id = Guid.NewGuid();
			new VtszKsh().Insert(ksh, "27", "09" + code, name);
			new ProductGroup().Insert(group, "Akciós csoport " + code, "");
			new ProductType().Insert(type, group.ToString(), ksh.ToString(), "Akciós fajta " + code, "");
			Hashtable v = new Hashtable();
			v["cProductCode"] = code;
			v["cName"] = name;
			// The "599" prefix is why later checks expect barcodes such as "599AK-6" and
			// "599AK-7".
			v["cBarCode"] = "599" + code;
			v["uProductGroupID"] = group.ToString();
			v["uProductTypeID"] = type.ToString();
			v["nSalePriceNetto1"] = 250;
			v["nTotalNumber"] = 40;
			new Product().Insert(id, v);
			return id;
		}

		/// <summary>
		/// A name saved through the list's editor; flag picks the list (none: the action types).
		/// </summary>
		internal static Guid NewName(Action<frmActionsTypeEdit> flag, string name)
		{
			using (frmActionsTypeEdit frm = new frmActionsTypeEdit())
			{
				frm.NewData = true;
				// The callback sets the flag that chooses the list: Classing, ActionsPeriod or
				// Sections. With none set, the name goes to the action types.
				flag(frm);
				frm.Show();
				Find<Control>(frm, "txtActions").Text = name;
				// An empty result means the save showed no message.
				Assert.Empty(Click(frm, "btnSave"));
				// CurrentID is read before the using block disposes the form.
				return frm.CurrentID;
			}
		}

		/// <summary>
		/// No form writes custom prices or partner product codes (they come with the import), so
		/// they are stored as the import leaves them.
		/// </summary>
		static void CustomPrice(Guid partner, Guid product, double netto, double normalBrutto)
		{
			// The ? parameters are positional, so the values must follow the order of the column
			// list.
			SqlHelpers.RunSql("INSERT INTO CustomPrice (uID, uPartnerID, uProductID, nCustomNetto, nNormalBrutto, uCreatorID, dCreated) VALUES (?, ?, ?, ?, ?, ?, ?)",
				Guid.NewGuid().ToString(), partner.ToString(), product.ToString(), netto, normalBrutto, Guid.Empty.ToString(), DateTime.Now);
		}

		static void PartnerCode(Guid partner, Guid product, string tpn)
		{
			SqlHelpers.RunSql("INSERT INTO ProductTPN (uID, uProductID, uPartnerID, cTPN, dRecordingDate, cUserName) VALUES (?, ?, ?, ?, ?, ?)",
				Guid.NewGuid().ToString(), product.ToString(), partner.ToString(), tpn, DateTime.Now, "Teszt");
		}

		/// <summary>
		/// An action editor shown with its partner; the pickers are not opened on activation.
		/// </summary>
		static frmActionsEdit Editor(bool isOffer, Guid partner)
		{
			frmActionsEdit frm = new frmActionsEdit();
			frm.IsOffer = isOffer;
			// The field is set before Show, because activation happens while the form is being
			// shown. If the field is renamed, GetField returns null and the SetValue call throws.
			typeof(frmActionsEdit).GetField("m_FirstActivation", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(frm, false);
			frm.Show();
			// The caller owns the returned form and disposes it.
			Click(frm, "btnPartner", f => f is frmPartnerSelect && Pick(f, partner));
			Find<Control>(frm, "cmbFelelos").Text = "Felelős Ferenc";
			Find<DateTimePicker>(frm, "dtpActionsEnd").Value = DateTime.Today.AddDays(10);
			Find<DateTimePicker>(frm, "dtpInvoiceEnd").Value = DateTime.Today.AddDays(15);
			return frm;
		}

		static void AddItem(frmActionsEdit frm, Guid product, Guid actionsType, string quantity, string netto, string consumerPrice)
		{
			Click(frm, "btnProduct", f => f is frmProductSelect && Pick(f, product));
			Find<Control>(frm, "txtProdQuantity").Text = quantity;
			Find<Control>(frm, "cmbNetto").Text = netto;
			Find<Control>(frm, "txtBruttoPrice").Text = consumerPrice;
			// The value is the type's ID as a string, which must match the combo box's value
			// member.
			Find<ComboBox>(frm, "cmbActionsType").SelectedValue = actionsType.ToString();
			// The add must show no message.
			Assert.Empty(Click(frm, "btnAddItem"));
		}

		/// <summary>
		/// An agreement or offer of one item saved as the print saves it.
		/// </summary>
		static string SaveActions(bool isOffer, Guid partner, Guid product, Guid actionsType)
		{
			Report.dsActions items = new Report.dsActions();
			DataRow row = items.Tables["Table"].NewRow();
			// Brutto 127 is the netto 100 at 27 % VAT. "Nem" is the product-return text that the
			// offer-to-agreement test later finds in cell 13.
			row["uProductID"] = product; row["nQuantity"] = 3; row["nNetto"] = 100; row["nBrutto"] = 127; row["nBruttoEnd"] = 160;
			row["uActionsType"] = actionsType; row["cProductReturn"] = "Nem"; row["nPaymentEnd"] = 8; row["cTPN"] = "";
			row["nNormalBrutto"] = 0; row["nPartnerDiscount"] = 0; row["nUserDiscount"] = 0; row["cShowImage"] = "Nem";
			items.Tables["Table"].Rows.Add(row);
			DateTime today = DateTime.Today;
			// The third date, today plus 7, is what the agreement made from this offer shows as
			// its action end. "Felelős Ferenc" is checked there as the responsible person. The
			// returned text is the new cActionsNumber.
			return new Actions().SaveData(items, partner, today, today, today.AddDays(7), today, today.AddDays(9), Guid.Empty.ToString(),
				"Felelős Ferenc", isOffer, Guid.Empty, "", "Teszt");
		}

		static Guid ActionsID(string number)
		{
			// One returns the text of the single value. A number that is not found gives null, and
			// new Guid(null) throws.
			return new Guid(One("SELECT uID FROM Actions WHERE cActionsNumber = ?", number));
		}
		#endregion

		[Fact]
		public void AgreementIsPrintedAndSavedWithThePartnersCustomPriceAndCode()
		{
			// The payer has code FIZ-1. The shop has no code and is linked to the payer.
			Guid payer = NewPartner("Fizető Áruház Kft.", "FIZ-1", Guid.Empty);
			Guid shop = NewPartner("Fiókbolt Bt.", "", payer);
			Guid coffee = NewProduct("AK-1", "Akciós kávé"), tea = NewProduct("AK-2", "Akciós tea");
			Guid shelf = NewName(f => { }, "Polc akció (teszt)");
			// This is the shop's own price for coffee: netto 200, normal brutto 300.
			CustomPrice(shop, coffee, 200, 300);
			PartnerCode(payer, coffee, "FIZ-K");
			PartnerCode(shop, tea, "BOLT-T");

			List<string> shown = new List<string>();
			string[] seen;
			using (frmActionsEdit frm = Editor(false, shop))
			{
				AddItem(frm, coffee, shelf, "5", "180", "350");
				AddItem(frm, tea, shelf, "2", "100", "160");
				Assert.Equal(2, Table(frm, "table").RowCount);
				// Cell 7 is the agreed netto 180 at 27 % VAT: 180 × 1.27 = 228.6, shown with a
				// decimal comma.
				Assert.Equal("228,6", Table(frm, "table").TableModel.Rows[0].Cells[7].Text);
				// Saving opens the viewer, and printing it saves the agreement. The returned texts
				// include both print messages.
				seen = Click(frm, "btnSave", PrintViewer(shown));
				Assert.Equal(DialogResult.OK, frm.DialogResult);
			}
			Assert.Contains(seen, s => s.Contains("Indulhat a nyomtatás"));
			Assert.Contains(seen, s => s.Contains("Sikerült a nyomtatás"));
			// The partner has no code of its own: the payer's is printed.
			Assert.Contains("TPN|FIZ-1", shown);
			Assert.Contains("Title|Akciós megállapodás", shown);

			string number = One("SELECT cActionsNumber FROM Actions WHERE uPartnerID = ?", shop.ToString());
			// Agreement numbers start with the current year and "/XA". Offers use "/XW".
			Assert.StartsWith(DateTime.Now.Year + "/XA", number);
			DataRow item = SqlHelpers.RunSqlReturnDataSet("SELECT * FROM ActionsItem WHERE uActionsID = ? AND uProductID = ?",
				ActionsID(number).ToString(), coffee.ToString()).Tables[0].Rows[0];
			// The code falls back to the payer's row; the discounts are against the partner's own price.
			Assert.Equal("FIZ-K", item["cTPN"].ToString());
			Assert.Equal(300, Convert.ToDouble(item["nNormalBrutto"]));
			// The partner discount is (200 − 180) / 200 = 10 %, measured against the shop's custom
			// netto.
			Assert.Equal(10, Convert.ToDouble(item["nPartnerDiscount"]), 6);
			// The user discount is (300 − 228.6) / 300 = 23.8 %: the agreed brutto against the
			// shop's normal brutto of 300.
			Assert.Equal(23.8, Convert.ToDouble(item["nUserDiscount"]), 6);
			// Tea has a code of the shop's own, so the payer's fallback is not used for it.
			Assert.Equal("BOLT-T", One("SELECT cTPN FROM ActionsItem WHERE uActionsID = ? AND uProductID = ?", ActionsID(number).ToString(), tea.ToString()));
		}

		[Fact]
		public void OfferTakesTheProductsOfACalendarEntryAndIsSavedAsAnOffer()
		{
			Guid partner = NewPartner("Ajánlatkérő Kft.", "AJ-1", Guid.Empty);
			Guid biscuit = NewProduct("AK-3", "Akciós keksz");
			Guid type = NewName(f => { }, "Újság akció (teszt)");
			Guid classing = NewName(f => f.Classing = true, "Zsemlék (teszt)");
			Guid period = NewName(f => f.ActionsPeriod = true, "Téli akció (teszt)");
			// This link to the classing is what makes the biscuit one of the calendar entry's
			// products.
			SqlHelpers.RunSql("INSERT INTO ProductClassing (uID, uProductID, uClassingID, dRecordingDate, cUserName) VALUES (?, ?, ?, ?, ?)",
				Guid.NewGuid().ToString(), biscuit.ToString(), classing.ToString(), DateTime.Now, "Teszt");
			// A window of its own, away from the entries of today.
			DateTime day = DateTime.Today.AddYears(3);
			// The arguments are the classing, the period, a window from the day before to 20 days
			// after, the day, its year and month, 1, and the user. The entry is found again below
			// by its classing.
			new Actions().SaveActionsCalendar(classing, period, day.AddDays(-1), day.AddDays(20), day, day.Year, day.Month, 1, "Teszt");
			Guid entry = new Guid(One("SELECT uID FROM ActionsCalendar WHERE uClassingID = ?", classing.ToString()));

			List<string> shown = new List<string>();
			using (frmActionsEdit frm = Editor(true, partner))
			{
				Assert.Equal("Akciós ajánlat", frm.Text);
				Assert.True(Find<Control>(frm, "btnCalendar").Visible);
				Find<ComboBox>(frm, "cmbActionsType").SelectedValue = type.ToString();
				// The boxes checked before the load go with every product of the entry.
				Find<CheckBox>(frm, "cbReturns").Checked = Find<CheckBox>(frm, "cbShowImage").Checked = true;
				Click(frm, "btnCalendar", f =>
				{
					if (!(f is frmActionsCalendarEdit))
						return false;
					Find<DateTimePicker>(f, "dtpDate").Value = day;
					return Pick(f, entry);
				});
				XPTable.Models.Table table = Table(frm, "table");
				Assert.Equal(1, table.RowCount);
				// Cell 3 is the product name and cell 10 is the action type name, taken from the
				// combo box set before the load.
				Assert.Equal("Akciós keksz", table.TableModel.Rows[0].Cells[3].Text);
				Assert.Equal("Újság akció (teszt)", table.TableModel.Rows[0].Cells[10].Text);
				Click(frm, "btnSave", PrintViewer(shown));
			}
			Assert.Contains("Title|Akciós ajánlat", shown);
			DataRow offer = SqlHelpers.RunSqlReturnDataSet("SELECT cActionsNumber, bIsOffer FROM Actions WHERE uPartnerID = ?", partner.ToString()).Tables[0].Rows[0];
			Assert.StartsWith(DateTime.Now.Year + "/XW", offer["cActionsNumber"].ToString());
			Assert.Equal("True", offer["bIsOffer"].ToString());
			DataRow item = SqlHelpers.RunSqlReturnDataSet("SELECT cProductReturn, cShowImage FROM ActionsItem WHERE uProductID = ?", biscuit.ToString()).Tables[0].Rows[0];
			// The checked boxes are stored as "True", not as the "Nem" that SaveActions writes.
			Assert.Equal("True|True", item["cProductReturn"] + "|" + item["cShowImage"]);
		}

		[Fact]
		public void OfferTurnsIntoAnAgreementOnceFromTheOfferList()
		{
			Guid partner = NewPartner("Átváltó Kft.", "", Guid.Empty);
			Guid product = NewProduct("AK-4", "Akciós szörp");
			Guid type = NewName(f => { }, "Kóstoló (teszt)");
			// The offer is saved directly, the way the print saves it, so that only the list's
			// conversion runs through forms.
			string offerNumber = SaveActions(true, partner, product, type);

			List<string> shown = new List<string>();
			using (frmActionsAnalyze frm = new frmActionsAnalyze())
			{
				frm.IsOffer = true;
				frm.Show();
				XPTable.Models.Table table = Table(frm, "table");
				int row = RowOf(table, 1, offerNumber);
				Assert.True(row >= 0);
				table.TableModel.Selections.SelectCell(row, 1);
				// The agreement editor and the print viewer both open from this one click. Each is
				// handled by its own branch.
				Run(Field<MenuItem>(frm, "mnuActions").PerformClick, f =>
				{
					if (f is frmActionsEdit)
					{
						// the agreement starts with the offer's data
						Assert.Equal("Átváltó Kft.", Find<Control>(f, "txtPartnerName").Text);
						Assert.Equal("Felelős Ferenc", Find<Control>(f, "cmbFelelos").Text);
						Assert.Equal(DateTime.Today.AddDays(7), Find<DateTimePicker>(f, "dtpActionsEnd").Value.Date);
						XPTable.Models.Table items = Table(f, "table");
						Assert.Equal(1, items.RowCount);
						Assert.Equal("Akciós szörp", items.TableModel.Rows[0].Cells[3].Text);
						Assert.Equal("Nem", items.TableModel.Rows[0].Cells[13].Text);
						// The save is queued so that it runs after this callback returns. The form
						// is then closed if the save left it open.
						f.BeginInvoke((MethodInvoker)delegate
						{
							Find<Button>(f, "btnSave").PerformClick();
							if (f.Visible)
								f.Close();
						});
						return true;
					}
					return PrintViewer(shown)(f);
				});
				Assert.Contains("Title|Akciós megállapodás", shown);

				// The link goes both ways: the offer's uActionsRefNumber holds the agreement
				// number, and the agreement's uOfferNumber holds the offer number.
				string agreement = One("SELECT uActionsRefNumber FROM Actions WHERE cActionsNumber = ?", offerNumber);
				Assert.StartsWith(DateTime.Now.Year + "/XA", agreement);
				Assert.Equal(offerNumber, One("SELECT uOfferNumber FROM Actions WHERE cActionsNumber = ?", agreement));
				// The row index is looked up again rather than reused before checking cell 9.
				row = RowOf(table, 1, offerNumber);
				Assert.Equal(agreement, table.TableModel.Rows[row].Cells[9].Text);

				// A second agreement from the same offer is refused.
				table.TableModel.Selections.SelectCell(row, 1);
				string[] seen = Run(Field<MenuItem>(frm, "mnuActions").PerformClick);
				// A single message comes back, and it names the existing agreement.
				Assert.Single(seen);
				Assert.Contains("már elkészült a " + agreement, seen[0]);
			}
		}

		[Fact]
		public void SavedOfferIsShownWithItsHeadAndItems()
		{
			Guid partner = NewPartner("Teszt Bolt Kft.", "", Guid.Empty);
			string number = SaveActions(true, partner, NewProduct("K-1", "Kávé 250 g"), NewName(f => { }, "Polc akció"));

			using (frmReportViewerActions frm = new frmReportViewerActions())
			{
				frm.IsOffer = true;
				frm.IsList = true;
				// The viewer loads the saved offer by its ID. IsList and IsOffer are set before
				// Show.
				frm.ActionsID = ActionsID(number);
				// An empty result means that showing the viewer raised no message.
				Assert.Empty(Run(frm.Show));

				CrystalDecisions.Windows.Forms.CrystalReportViewer viewer = Find<CrystalDecisions.Windows.Forms.CrystalReportViewer>(frm, "reportViewer");
				Assert.IsType<Report.rptActions>(viewer.ReportSource);
				// The rows are name|value pairs such as "Title|…" and "PartnerName|…", followed by
				// the item rows.
				List<string> shown = Cells(viewer);
				Assert.Contains("ActionsNumber|" + number, shown);
				Assert.Contains("PartnerName|Teszt Bolt Kft.", shown);
				Assert.Contains("Title|Akciós ajánlat", shown);
				Assert.Contains(shown, r => r.Split('|').Contains("Kávé 250 g"));
				Assert.True(Find<Button>(frm, "btnPrint").Visible);
			}
		}

		[Fact]
		public void AgreementListFiltersByPartnerAndStornoMovesItToTheCancelledList()
		{
			Guid first = NewPartner("Listázott Első Kft.", "", Guid.Empty), second = NewPartner("Listázott Második Kft.", "", Guid.Empty);
			Guid product = NewProduct("AK-5", "Akciós lekvár");
			Guid type = NewName(f => { }, "Hosztesz (teszt)");
			// Both agreements use the same product and type. Only the partner tells them apart.
			string kept = SaveActions(false, first, product, type), cancelled = SaveActions(false, second, product, type);

			using (frmActionsAnalyze frm = new frmActionsAnalyze())
			{
				frm.IsOffer = false;
				frm.Show();
				XPTable.Models.Table table = Table(frm, "table");
				Assert.True(RowOf(table, 1, kept) >= 0 && RowOf(table, 1, cancelled) >= 0);

				// Picking the second partner narrows the list to its single agreement.
				Click(frm, "btnPartner", f => f is frmPartnerSelect && Pick(f, second));
				Assert.Equal(1, table.RowCount);
				Assert.Equal("Listázott Második Kft.", table.TableModel.Rows[0].Cells[2].Text);

				table.TableModel.Selections.SelectCell(0, 1);
				// The storno asks for confirmation. The text of that question is among the
				// returned strings, and the row leaves the active list.
				string[] seen = Run(Field<MenuItem>(frm, "mnuStorno").PerformClick);
				Assert.Contains(seen, s => s.Contains("Biztos szeretné sztornózni"));
				Assert.Equal(0, table.RowCount);
				Assert.Equal("False", One("SELECT cActive FROM Actions WHERE cActionsNumber = ?", cancelled));
				// MAX is "False" only when no item of the agreement is still active, so every item
				// was cancelled along with the head.
				Assert.Equal("False", One("SELECT MAX(cActive) FROM ActionsItem WHERE uActionsID = ?", ActionsID(cancelled).ToString()));

				// Switching to the cancelled list keeps the partner filter, so only the cancelled
				// agreement is shown.
				Find<RadioButton>(frm, "radStorno").Checked = true;
				Assert.Equal(1, table.RowCount);
				Assert.Equal(cancelled, table.TableModel.Rows[0].Cells[1].Text);
			}
		}

		[Fact]
		public void StockNoticesAreListedByTypeAndShowTheirMissingQuantities()
		{
			Guid partner = NewPartner("Figyelt Kft.", "", Guid.Empty);
			Guid product = NewProduct("AK-6", "Akciós méz");
			Guid type = NewName(f => { }, "Display (teszt)");
			string agreement = SaveActions(false, partner, product, type);
			// The notices come with the warehouse import; no form writes them.
			foreach (string[] notice in new[] { new[] { "TESZT/G1", "G", "1" }, new[] { "TESZT/S1", "S", "0" } })
				SqlHelpers.RunSql("INSERT INTO ActionsWarnings (cWarningsNumber, uActionsID, uProductID, cWarningType, cBarCode, cProductName, nQuantity, nQuantityHave, nQuantityMissing, dCreated) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
					notice[0], ActionsID(agreement).ToString(), product.ToString(), notice[1], "599AK-6", "Akciós méz", 3, double.Parse(notice[2]), 3 - double.Parse(notice[2]), DateTime.Now);

			// The notices are inserted as the import leaves them. The G notice has 1 of 3 in
			// stock, so 2 are missing. The S notice has none in stock, so 3 are missing.
			using (frmActionsWarnings frm = new frmActionsWarnings())
			{
				frm.Show();
				// The period ends on the day before the given date (Jet's DateValue drops the time).
				Find<DateTimePicker>(frm, "dtpTo").Value = DateTime.Today.AddDays(1);
				XPTable.Models.Table table = Table(frm, "table");
				int row = RowOf(table, 1, "TESZT/G1");
				Assert.True(row >= 0);
				Assert.Equal(agreement, table.TableModel.Rows[row].Cells[2].Text);
				// The list first shows only type G notices. Type S appears after cmbType is
				// switched to its second entry.
				Assert.Equal(-1, RowOf(table, 1, "TESZT/S1"));

				List<string> shown = new List<string>();
				table.TableModel.Selections.SelectCell(row, 1);
				// OnDoubleClick raises the table's DoubleClick event, just as a real double click
				// does. The viewer it opens is read and closed, not printed.
				Run(() => Protected(table, "OnDoubleClick", EventArgs.Empty), f =>
				{
					if (!(f is frmReportViewerActions))
						return false;
					shown.AddRange(Cells(f));
					f.Close();
					return true;
				});
				Assert.Contains("Title|Gyártási értesítő", shown);
				Assert.Contains("ActionsNumber|TESZT/G1", shown);
				// The columns are code, barcode, name, quantity 3, in stock 1 and missing 2.
				Assert.Contains(shown, s => s.StartsWith("AK-6|599AK-6|Akciós méz|3|1|2"));

				Find<ComboBox>(frm, "cmbType").SelectedIndex = 1;
				Assert.True(RowOf(table, 1, "TESZT/S1") >= 0);
				Assert.Equal(-1, RowOf(table, 1, "TESZT/G1"));
			}
		}

		[Fact]
		public void NameListTakesNewNamesAndRefusesADuplicate()
		{
			using (frmActionsTypeSelect frm = new frmActionsTypeSelect())
			{
				frm.ActionsPeriod = true;
				frm.Show();
				Assert.Equal("Akciós időszakok", frm.Text);
				// Each insert opens the editor. The callback handles every form, types the name
				// and saves it, and the returned array has exactly one entry.
				foreach (string name in new[] { "Vásári akció (lista)", "Zárási akció (lista)" })
					Assert.Single(Click(frm, "btnInsert", f =>
					{
						Find<Control>(f, "txtActions").Text = name;
						Find<Button>(f, "btnSave").PerformClick();
						return true;
					}));
				XPTable.Models.Table table = Table(frm, "table");
				Assert.True(RowOf(table, 1, "Vásári akció (lista)") >= 0 && RowOf(table, 1, "Zárási akció (lista)") >= 0);

				string[] seen = Click(frm, "btnInsert", f =>
				{
					if (!(f is frmActionsTypeEdit))
						return false;
					Find<Control>(f, "txtActions").Text = "Vásári akció (lista)";
					// The save is queued so that the refusal message is raised after this callback
					// returns.
					f.BeginInvoke((MethodInvoker)delegate
					{
						Find<Button>(f, "btnSave").PerformClick();
						// The refusal keeps the editor open; the user closes it.
						if (f.Visible)
							f.Close();
					});
					return true;
				});
				Assert.Contains(seen, s => s.Contains("A rögzíteni kíván adat már létezik!"));
			}
			// The table count proves that the refused duplicate did not add a second row.
			Assert.Equal("1", One("SELECT COUNT(*) FROM ActionsPeriod WHERE cName = ?", "Vásári akció (lista)"));
		}

		[Fact]
		public void CustomPriceAnalysisShowsThePayersCodeAndExportsPricesAsNumbers()
		{
			Guid payer = NewPartner("Elemző Fizető Kft.", "", Guid.Empty);
			Guid shop = NewPartner("Elemzett Bolt Bt.", "", payer);
			Guid juice = NewProduct("AK-7", "Akciós lé"), water = NewProduct("AK-8", "Akciós víz");
			// The shop has its own price only for juice. Water's price belongs to the payer, and
			// both codes belong to the payer.
			CustomPrice(shop, juice, 420.5, 600);
			CustomPrice(payer, water, 90, 150);
			PartnerCode(payer, juice, "EF-LE");
			PartnerCode(payer, water, "EF-VIZ");

			// One unique temporary path serves both exports, and the file is deleted after each
			// read.
			string path = Path.Combine(Path.GetTempPath(), "egyedi_" + Guid.NewGuid().ToString("N") + ".xls");
			// The folder the save dialog starts in (the form names it but does not make it).
			Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Excel"));
			string[] Export(frmCustomList frm)
			{
				// The dialog is taken from the form before the menu click, so that the callback
				// can fill it.
				SaveFileDialog dialog = Field<SaveFileDialog>(frm, "saveFileDialog");
				return Run(Field<MenuItem>(frm, "mnuExcelSave").PerformClick, f =>
				{
					// Only the form whose type is named DialogForm is handled. Its file name box
					// gets the path, and the press of its save button is queued.
					if (f.GetType().Name != "DialogForm")
						return false;
					Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
					f.BeginInvoke((MethodInvoker)delegate { Field<Button>(dialog, "openSaveButton").PerformClick(); });
					return true;
				});
			}
			using (frmCustomList frm = new frmCustomList())
			{
				frm.IsPartnerList = false;
				frm.Show();
				Click(frm, "btnPartner", f => f is frmPartnerSelect && Pick(f, shop));
				XPTable.Models.Table table = Table(frm, "table");
				// Filtering by the shop lists only the juice, because water has no price of the
				// shop's own.
				Assert.Equal(1, table.RowCount);
				// The columns are partner, code, barcode, name, the payer's code (the shop has
				// none), the custom netto and the normal brutto.
				Assert.Equal(new[] { "Elemzett Bolt Bt.", "AK-7", "599AK-7", "Akciós lé", "EF-LE", "420,5", "600" },
					Enumerable.Range(0, 7).Select(i => table.TableModel.Rows[0].Cells[i].Text).ToArray());

				Assert.Contains(Export(frm), s => s.Contains("Az adatok sikeresen mentésre kerültek!"));
			}
			using (FileStream stream = File.OpenRead(path))
			{
				NPOI.SS.UserModel.ISheet sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(stream).GetSheetAt(0);
				Assert.Equal("Egyedi net.átad.", sheet.GetRow(0).GetCell(5).StringCellValue);
				Assert.Equal("EF-LE", sheet.GetRow(1).GetCell(4).StringCellValue);
				// Cells 5 and 6 are read as numeric cells. The grid's text "420,5" is written as
				// the number 420.5.
				Assert.Equal(420.5, sheet.GetRow(1).GetCell(5).NumericCellValue);
				Assert.Equal(600.0, sheet.GetRow(1).GetCell(6).NumericCellValue);
			}
			File.Delete(path);
			// A third partner whose name starts with the shop's first word
			CustomPrice(NewPartner("Elemzett Raktár Kft.", "", Guid.Empty), water, 95, 150);

			using (frmCustomList frm = new frmCustomList())
			{
				frm.IsPartnerList = true;
				frm.Show();
				Assert.False(Find<Control>(frm, "pnlFilter").Visible);
				XPTable.Models.Table table = Table(frm, "table");
				List<string> headers = Enumerable.Range(0, table.ColumnCount).Select(i => table.ColumnModel.Columns[i].Text).ToList();
				// In partner-list mode each partner has a column named by the first word of its
				// name plus " e.ár". The partner's code column follows it. IndexOf finds the first
				// column of that name.
				int shopPrice = headers.IndexOf("Elemzett e.ár"), payerPrice = headers.IndexOf("Elemző e.ár");
				// Greater than zero means that both columns exist and that neither is the first
				// column.
				Assert.True(shopPrice > 0 && payerPrice > 0);
				XPTable.Models.Row juiceRow = table.TableModel.Rows[RowOf(table, 1, "AK-7")], waterRow = table.TableModel.Rows[RowOf(table, 1, "AK-8")];
				Assert.Equal("420,5", juiceRow.Cells[shopPrice].Text);
				Assert.Equal("EF-LE", juiceRow.Cells[shopPrice + 1].Text);
				// The juice has no price of the payer's own, so the payer's column is empty.
				Assert.Equal("", juiceRow.Cells[payerPrice].Text);
				Assert.Equal("90", waterRow.Cells[payerPrice].Text);
				Assert.Equal("EF-VIZ", waterRow.Cells[payerPrice + 1].Text);

				Assert.Contains(Export(frm), s => s.Contains("Az adatok sikeresen mentésre kerültek!"));
			}
			using (FileStream stream = File.OpenRead(path))
			{
				NPOI.SS.UserModel.IRow header = new NPOI.HSSF.UserModel.HSSFWorkbook(stream).GetSheetAt(0).GetRow(0);
				List<string> names = Enumerable.Range(0, header.LastCellNum).Select(i => header.GetCell(i).StringCellValue).ToList();
				// Two partners share the first word "Elemzett". The file keeps exactly one plain
				// header, and the other gets a suffix in parentheses.
				Assert.Equal(1, names.Count(s => s == "Elemzett e.ár"));
				Assert.Equal(1, names.Count(s => s.StartsWith("Elemzett e.ár (")));
			}
			File.Delete(path);
		}

		[Fact]
		public void CommissionBaseIsSavedForTheEditedProductOnly()
		{
			Guid edited = NewProduct("AK-9", "Jutalékos bor"), untouched = NewProduct("AK-10", "Jutalékos pezsgő");
			using (frmCommission frm = new frmCommission())
			{
				frm.Show();
				XPTable.Models.Table table = Table(frm, "table");
				// Column 3 holds the product code and column 6 the commission base.
				Edit(table, RowOf(table, 3, "AK-9"), 6, 3.5m);
				// After the edit, cell 2 shows "True", which marks the row as edited. The save
				// stores only the marked row.
				Assert.Equal("True", table.TableModel.Rows[RowOf(table, 3, "AK-9")].Cells[2].Text);
				Assert.Empty(Click(frm, "btnSave"));
			}
			// The saved base goes both to Commission and to CommissionCronology.
			Assert.Equal(3.5, Convert.ToDouble(One("SELECT nCommission FROM Commission WHERE uProductID = ?", edited.ToString())));
			Assert.Equal(3.5, Convert.ToDouble(One("SELECT nCommission FROM CommissionCronology WHERE uProductID = ?", edited.ToString())));
			// One returns null when the untouched product has no Commission row.
			Assert.Null(One("SELECT nCommission FROM Commission WHERE uProductID = ?", untouched.ToString()));
			using (frmCommission frm = new frmCommission())
			{
				frm.Show();
				XPTable.Models.Table table = Table(frm, "table");
				// The stored base comes back in the cell's Data as a number, not in its Text.
				Assert.Equal(3.5m, Convert.ToDecimal(table.TableModel.Rows[RowOf(table, 3, "AK-9")].Cells[6].Data));
				// edited down to zero, the stored base is replaced
				Edit(table, RowOf(table, 3, "AK-9"), 6, 0m);
				Assert.Empty(Click(frm, "btnSave"));
			}
			// Zero is stored as a value. The row is not deleted.
			Assert.Equal(0.0, Convert.ToDouble(One("SELECT nCommission FROM Commission WHERE uProductID = ?", edited.ToString())));
		}

		[Fact]
		public void AgentSharesOfALevelMayNotExceedItsMaximum()
		{
			Guid partner = NewPartner("Jutalékos Partner Kft.", "", Guid.Empty);
			Guid section = NewName(f => f.Sections = true, "Italok (jutalék)");
			// The finally block removes the section even when an assertion fails.
			try
			{
				Guid level = Guid.NewGuid(), anna = Guid.NewGuid(), bela = Guid.NewGuid();
				// The level allows at most 10 in total across its agents' shares.
				new Agent().InsertLevel(level, "Körzeti (jutalék)", 10, "Teszt");
				new Agent().Insert(anna, "Jutalék Anna", "");
				new Agent().Insert(bela, "Jutalék Béla", "");

				using (frmCommissionData frm = new frmCommissionData())
				{
					frm.Show();
					TreeView tree = Find<TreeView>(frm, "treeView");
					// The partner's node is the one whose Tag holds its ID.
					TreeNode partnerNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Tag.ToString() == partner.ToString());
					tree.SelectedNode = partnerNode;
					Assert.Single(Click(frm, "btnInsert", f => f is frmActionsTypeSelect && Pick(f, section)));
					// The same section twice is refused.
					Assert.Contains(Click(frm, "btnInsert", f => f is frmActionsTypeSelect && Pick(f, section)), s => s.Contains("már rögzítették a szegmenst"));

					// The node is fetched from the tree again rather than reused.
					partnerNode = tree.Nodes.Cast<TreeNode>().Single(n => n.Tag.ToString() == partner.ToString());
					tree.SelectedNode = partnerNode.Nodes[0];
					Assert.Equal("Italok (jutalék)", partnerNode.Nodes[0].Text);
					foreach (Guid agent in new[] { anna, bela })
					{
						bool levelPicked = false;
						// Each agent insert opens the agent picker twice. The first pick is the
						// level and the second is the agent, and the returned array has two
						// entries.
						Assert.Equal(2, Click(frm, "btnAgentInsert", f =>
						{
							if (!(f is frmAgentSelect))
								return false;
							Pick(f, levelPicked ? agent : level);
							levelPicked = true;
							return true;
						}).Length);
					}
					XPTable.Models.Table table = Table(frm, "table");
					Assert.Equal(2, table.RowCount);

					int annaRow = RowOf(table, 3, "Jutalék Anna"), belaRow = RowOf(table, 3, "Jutalék Béla");
					// Column 3 holds the agent's name and column 4 the agent's share.
					Edit(table, annaRow, 4, 6);
					// Anna's edit is saved although Béla's row is the selected one when the table is left.
					table.TableModel.Selections.SelectCell(belaRow, 4);
					// OnLeave raises the table's Leave event. Leaving with no message means Anna's
					// share of 6 was accepted.
					Assert.Empty(Run(() => Protected(table, "OnLeave", EventArgs.Empty)));
					Edit(table, belaRow, 4, 5);
					string[] seen = Run(() => Protected(table, "OnLeave", EventArgs.Empty));
					Assert.Single(seen);
					// A share of 5 for Béla gives 6 + 5 = 11, which is above the level's 10. The
					// single message quotes the maximum.
					Assert.Contains("túllépi az ügynöki szintnél beállított (10)", seen[0]);
					// A share of 4 gives 6 + 4 = 10, which equals the maximum and is accepted.
					Edit(table, belaRow, 4, 4);
					Assert.Empty(Run(() => Protected(table, "OnLeave", EventArgs.Empty)));
				}
				string main = One("SELECT uID FROM CommissionMain WHERE uPartnerID = ?", partner.ToString());
				// The stored shares are 6 and 4, so the refused 5 was not kept.
				Assert.Equal(6, Convert.ToDouble(One("SELECT nCommission FROM CommissionAgent WHERE uCommissionMainID = ? AND uAgentID = ?", main, anna.ToString())));
				Assert.Equal(4, Convert.ToDouble(One("SELECT nCommission FROM CommissionAgent WHERE uCommissionMainID = ? AND uAgentID = ?", main, bela.ToString())));
			}
			finally
			{
				// The section list of the other tests stays as they made it (no form deletes a section).
				SqlHelpers.RunSql("DELETE FROM Sections WHERE uID = ?", section.ToString());
			}
		}
	}
}
