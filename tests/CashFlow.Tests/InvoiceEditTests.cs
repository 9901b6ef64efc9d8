/*
 * Drives the invoice editor and its neighbouring forms through reflection on their private members
 * and checks what reaches the database. Each test builds its own partners and products through the
 * business logic, fills the editor as its pickers would, and saves through the print button. The
 * report viewer's question is answered by a timer that runs while the modal dialog's loop runs.
 * Partner price groups, discounts and VAT rates are set so that the expected totals below can be
 * worked out by hand. The check code dialog and the detailed turnover report are driven in the
 * same way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CashFlow.BusinessLogic;
using CrystalDecisions.Windows.Forms;
using Xunit;
using static CashFlow.Tests.StockCashShippingTests;

namespace CashFlow.Tests
{
	/// <summary>
	/// A database made anew for the editor tests: other tests save documents straight through the
	/// business logic, and the demo limit (two documents of a kind) lets the editor open only
	/// while there are fewer.
	/// </summary>
	public class FreshDatabase
	{
		/// <summary>
		/// As a class fixture, this runs once before this class's tests, so the documents that
		/// other test classes saved do not count towards the two-per-kind limit.
		/// </summary>
		public FreshDatabase()
		{
			System.IO.File.Delete(BusinessLogic.Helpers.GetDatabaseFile());
			Database.Create();
			Database.Update();
		}
	}

	/// <summary>
	/// The invoice editor (frmInvoiceEdit) with its pickers' results given to it directly: an
	/// invoice and an order turned into a delivery note, each saved the way
	/// its print button does it (frmReportViewer asks "Indulhat a rögzítés ?", answered Yes here);
	/// the check code dialog and the detailed turnover list.
	/// </summary>
	[Collection("db")]
	public class InvoiceEditTests : IClassFixture<FreshDatabase>
	{
		#region Helpers
		/// <summary>
		/// The price group picks which nSalePriceNetto column the editor uses. The discount is a
		/// percentage taken off that price, and payDays sets the payment deadline.
		/// </summary>
		private static Guid NewPartner(string name, int priceGroup, int discount, int payDays)
		{
			Guid id = Guid.NewGuid();
			Hashtable v = new Hashtable();
			v["cName"] = name;
			v["cZip"] = "4024";
			v["cCity"] = "Debrecen";
			v["cAddress"] = "Piac utca 20.";
			v["cTaxNumber"] = "22222222-2-09";
			v["nPriceGroup"] = priceGroup;
			v["nDiscount"] = discount;
			v["nPayDays"] = payDays;
			v["cPartnerType"] = "CUSTOMER";
			new Partner().Insert(id, v);
			return id;
		}

		/// <summary>
		/// A product whose type's VTSZ row carries the VAT; sale prices are price, 90, 80 and 70 %.
		/// </summary>
		internal static Guid NewProduct(string code, int price, string vat)
		{
			Guid ksh = Guid.NewGuid();
			new VtszKsh().Insert(ksh, vat, "84" + code, code);
			Guid group = Guid.NewGuid();
			new ProductGroup().Insert(group, "Csoport " + code, "");
			Guid type = Guid.NewGuid();
			new ProductType().Insert(type, group.ToString(), ksh.ToString(), "Típus " + code, "");
			Guid id = Guid.NewGuid();
			Hashtable v = new Hashtable();
			v["cProductCode"] = code;
			v["cName"] = "Termék " + code;
			v["uProductGroupID"] = group.ToString();
			v["uProductTypeID"] = type.ToString();
			v["nSalePriceNetto1"] = price;
			// Integer arithmetic, so a price not divisible by 10 is truncated. For example, 999 ×
			// 9 / 10 gives 899.
			v["nSalePriceNetto2"] = price * 9 / 10;
			v["nSalePriceNetto3"] = price * 8 / 10;
			v["nSalePriceNetto4"] = price * 7 / 10;
			v["nTotalNumber"] = 100;
			new Product().Insert(id, v);
			return id;
		}

		/// <summary>
		/// Runs a call that opens modal dialogs; while it runs, each open form, once loaded, is
		/// offered to handle (on the UI thread, five times a second) until handle takes one.
		/// </summary>
		private static void WhileModal(Func<Form, bool> handle, Action modal)
		{
			// A Windows Forms timer ticks on the UI thread, so its handler also runs inside the
			// message loop of any modal dialog that modal() opens.
			using (Timer timer = new Timer())
			{
				timer.Interval = 200;
				timer.Tick += delegate
				{
					// The open forms are copied first because the handler may close a form, which
					// changes Application.OpenForms while it is being enumerated.
					foreach (Form form in new ArrayList(Application.OpenForms))
						if (Loaded(form) && handle(form))
							break;
				};
				timer.Start();
				modal();
				timer.Stop();
			}
		}

		/// <summary>
		/// Answers every message box with the given button.
		/// </summary>
		private static Func<Form, bool> Answer(DialogResult answer)
		{
			return delegate(Form form)
			{
				// The form is matched by its type name, which is the form class of the message
				// box. Setting DialogResult on a modal form closes it with that result.
				if (form.GetType().Name != "MessageBoxForm")
					return false;
				form.DialogResult = answer;
				return true;
			};
		}

		/// <summary>
		/// An editor shown (so its Load has run) with the partner and the items given as the
		/// pickers would give them. productQuantity: product, quantity, product, quantity, ...
		/// </summary>
		internal static frmInvoiceEdit Editor(frmInvoiceEdit form, Guid partner, params object[] productQuantity)
		{
			form.Show();
			// Guid.Empty skips the partner. The delivery-note test relies on this, because there
			// the partner comes from the order.
			if (partner != Guid.Empty)
				Call(form, "SetPartner", partner);
			for (int i = 0; i < productQuantity.Length; i += 2)
			{
				Call(form, "SetProduct", (Guid)productQuantity[i]);
				// The quantity is typed into the quantity box before the item is added. This is
				// why productQuantity is read in pairs.
				Field<TextBox>(form, "txtProdQuantity").Text = productQuantity[i + 1].ToString();
				Call(form, "AddToInvoiceItemList");
			}
			return form;
		}

		/// <summary>
		/// "Rögzít és nyomtat": frmReportViewer saves and prints, then the editor closes with OK.
		/// </summary>
		private static void Save(frmInvoiceEdit form)
		{
			// The handler is invoked with a null sender. The timer answers the viewer's message
			// box with Yes, so the document is saved before the editor closes.
			WhileModal(Answer(DialogResult.Yes), delegate { Call(form, "btnSave_Click", null, EventArgs.Empty); });
			Assert.Equal(DialogResult.OK, form.DialogResult);
		}

		private static DataTable Documents(string type, Guid partner)
		{
			// Only documents of the given type and partner that are dated today are returned. Each
			// test uses a new partner, so earlier tests do not add rows here.
			return new Invoice().SelectAll(type, "", DateTime.Today, DateTime.Today, partner, Guid.Empty,
				false, false, false, Guid.Empty, false, false).Tables[0];
		}
		#endregion

		[Fact]
		public void InvoiceOfTwoItemsTakesPartnerPricesAndIsSavedOnPrint()
		{
			// Price group 2 (90 %), 5 % discount, 15 days to pay by transfer.
			Guid partner = NewPartner("Béta Zrt.", 2, 5, 15);
			Guid keyboard = NewProduct("B1", 8000, "27");
			Guid book = NewProduct("K1", 2000, "5");
			frmInvoiceEdit form = Editor(new frmInvoiceEdit(), partner, keyboard, 2, book, 3);
			Field<ComboBox>(form, "cmbPaymentMode").SelectedValue = "ATUT";

			// Payment by transfer ("ATUT") puts the deadline at today plus the partner's 15 pay
			// days.
			Assert.Equal(DateTime.Today.AddDays(15), Field<DateTimePicker>(form, "dtpPaymentEnd").Value.Date);
			// 2 x 6840 and 3 x 1710 net; VAT per rate rounded: 3694 + 257.
			Assert.Equal("18810", Field<TextBox>(form, "txtNettoSum").Text);
			// Worked through: the keyboard is 8000 × 90 % = 7200, less 5 %, giving 6840, so 2 ×
			// 6840 = 13680. The book is 2000 → 1800 → 1710, so 3 × 1710 = 5130. The net total is
			// 18810. VAT is 13680 × 27 % = 3693.6, rounded to 3694, plus 5130 × 5 % = 256.5,
			// rounded to 257, giving 22761.
			Assert.Equal("22761", Field<TextBox>(form, "txtBruttoSum").Text);
			Save(form);

			DataTable list = Documents("SZLAKI", partner);
			Assert.Single(list.Rows);
			Assert.Equal(18810.0, Convert.ToDouble(list.Rows[0]["nNettoSum"]));
			Assert.Equal(22761.0, Convert.ToDouble(list.Rows[0]["nBruttoSum"]));
			Assert.Equal("Átutalás", list.Rows[0]["cPaymentModeName"]);
			ArrayList items = new Invoice().CreateInvoiceItems(new Guid(list.Rows[0]["uID"].ToString()));
			Assert.Equal(2, items.Count);
			BusinessLogic.Helpers.InvoiceProductItem first = (BusinessLogic.Helpers.InvoiceProductItem)items[0];
			Assert.Equal(6840.0, first.SaleNetto);
			Assert.Equal(5.0, first.Discount);
			Assert.Equal(27.0, first.Vat);
			// Saving an outgoing invoice takes the 2 keyboards off the stock of 100.
			Assert.Equal(98.0, Stock(keyboard));

			DataRow print = new Invoice().CreateInvoiceData(new Guid(list.Rows[0]["uID"].ToString())).Tables[0].Rows[0];
			Assert.Equal(list.Rows[0]["cInvoiceNumber"].ToString(), print["invoiceNumber"]);
			Assert.Equal("Átutalás", print["payMode"]);
			Assert.Equal("22 761", print["sumBrutto"]);
			// The 27 % base is printed in the column named for 20.
			Assert.Equal("13 680", print["vatBase20"]);
			// 5130 at 5 % is 256.5, rounded up on its group
			Assert.Equal("257", print["vatValue5"]);
			Assert.Equal("0,5", print["vatError5"]);
			Assert.Equal("Huszonkétezer-hétszázhatvanegy", print["sumBruttoInWord"]);
		}

		[Fact]
		public void IncomingInvoiceFromTheCostMenuKeepsTheSuppliersNumberAndLeavesTheStock()
		{
			// Own company data is saved so that it appears as the buyer on the incoming invoice.
			new OwnData().Save("Vevő Saját Kft.", "1134", "Budapest", "Váci út 10.", "", "", "11223344-2-41", "", "");
			Guid supplier = NewPartner("Papír Nagyker Bt.", 1, 0, 8);
			Guid paper = NewProduct("P5", 1000, "27");
			using (frmMain main = new frmMain())
				Run(Field<MenuItem>(main, "mnuCostEdit").PerformClick, delegate(Form f)
				{
					frmInvoiceEdit form = f as frmInvoiceEdit;
					if (form == null)
						return false;
					Editor(form, supplier, paper, 4);
					Field<TextBox>(form, "txtInvoiceNumber").Text = "PN-2024/153";
					// The save is posted rather than called. This lets the handler return true, so
					// the form counts as handled. Run then answers the save's own dialogs with Yes
					// inside the editor's modal loop.
					form.BeginInvoke((Action)delegate { Call(form, "btnSave_Click", null, EventArgs.Empty); });
					return true;
				});
			// Single also asserts that exactly one incoming invoice exists in the database.
			DataRow row = SqlHelpers.RunSqlReturnDataSet("SELECT * FROM Invoice WHERE cType = 'SZLABE'").Tables[0].Rows.Cast<DataRow>().Single();
			Assert.Equal("PN-2024/153", row["cInvoiceNumber"]);
			Assert.Equal(supplier.ToString(), row["uSellerPartnerID"]);
			Assert.Equal("Papír Nagyker Bt.", row["cSellerName"]);
			Assert.Equal("Vevő Saját Kft.", row["cBuyerName"]);
			// 4 × 1000 is 4000 net, and with 27 % VAT that is 5080.
			Assert.Equal(5080.0, Convert.ToDouble(row["nBruttoSum"]));
			// An incoming invoice from the cost menu leaves the stock at its original 100.
			Assert.Equal(100.0, Stock(paper));
		}

		[Fact]
		public void DeliveryNoteMadeFromAnOrderIsLinkedToIt()
		{
			Guid partner = NewPartner("Alfa Bt.", 1, 0, 8);
			Guid mouse = NewProduct("E1", 3000, "27");
			Guid keyboard = NewProduct("B2", 8000, "27");
			frmInvoiceEdit order = new frmInvoiceEdit();
			order.IsOrder = true;
			Save(Editor(order, partner, mouse, 4, keyboard, 1));
			DataRow orderRow = Documents("ORDER", partner).Rows[0];
			// 4 × 3000 + 8000 = 20000 net, and 20000 × 1.27 = 25400.
			Assert.Equal(25400.0, Convert.ToDouble(orderRow["nBruttoSum"]));

			// As frmInvoiceSelect.btnInvoice_Click opens it; one mouse less is delivered.
			frmInvoiceEdit carry = new frmInvoiceEdit();
			carry.IsCarry = true;
			carry.ItemFromOrder = true;
			carry.InProgressID = new Guid(orderRow["uID"].ToString());
			carry.OrderInvoiceNr = orderRow["cInvoiceNumber"].ToString();
			// With an empty partner, the editor takes the partner and both items from the order
			// through InProgressID.
			Editor(carry, Guid.Empty);
			Assert.Equal("Alfa Bt.", Field<TextBox>(carry, "txtPartnerName").Text);
			Assert.Equal(2, Field<ArrayList>(carry, "m_InvoiceItems").Count);
			Call(carry, "RemoveFromInvoiceItemList", mouse);
			// The mouse line is replaced with 3 pieces: 9000 + 8000 = 17000 net, which is 21590
			// gross.
			Editor(carry, Guid.Empty, mouse, 3);
			Save(carry);

			DataRow carryRow = Documents("SZALKI", partner).Rows[0];
			Assert.Equal(21590.0, Convert.ToDouble(carryRow["nBruttoSum"]));
			Assert.Equal(orderRow["cInvoiceNumber"], carryRow["cOrderCarryNumber"]);
			// The order and the delivery note each carry the other's number.
			Assert.Equal(carryRow["cInvoiceNumber"], Documents("ORDER", partner).Rows[0]["cOrderCarryNumber"]);
			// Because the delivered quantity differs from the ordered one, the delivery note is
			// flagged as differing. A CARRYDIFF document holds the shortage.
			Assert.Equal("1", new Invoice().CreateInvoiceData(new Guid(carryRow["uID"].ToString())).Tables[0].Rows[0]["bIsDiff"]);
			DataRow shortage = Documents("CARRYDIFF", partner).Rows[0];
			Assert.Equal(-3000.0, Convert.ToDouble(shortage["nNettoSum"]));
			// only the missing mouse, negated
			ArrayList missing = new Invoice().CreateInvoiceItems(new Guid(shortage["uID"].ToString()));
			Assert.Equal(-1.0, ((BusinessLogic.Helpers.InvoiceProductItem)Assert.Single(missing)).Quantity);
		}

		[Fact]
		public void CheckCodeDialogAcceptsOnlyTheUsersOwnCode()
		{
			Guid user = Guid.NewGuid();
			// The "4321" argument is the user's check code, which the dialog compares against.
			new User().Insert(user, "ellenor", "Ellenőr Elek", "jelszo", Guid.Empty, false, false, false, "4321", true, false, "");
			// The dialog checks the code of the current user, so this user is made current.
			Helpers.actUser.UserID = user.ToString();
			using (frmInvoiceCheckPassword form = new frmInvoiceCheckPassword())
			{
				form.SetWindowInfo = "Árellenőrzési kód megadása";
				form.SetBarInfo = "Árellenőrzés";
				form.Show();
				Assert.Equal("Árellenőrzési kód megadása", form.Text);
				TextBox code = Field<TextBox>(form, "txtCode");
				Button ok = Field<Button>(form, "btnOK");

				code.Text = "1234";
				// A wrong code brings up a message box, which is answered OK. The dialog itself
				// stays open with no result.
				WhileModal(Answer(DialogResult.OK), delegate { ok.PerformClick(); });
				Assert.Equal(DialogResult.None, form.DialogResult);

				code.Text = "4321";
				ok.PerformClick();
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
		}

		[Fact]
		public void DetailedTurnoverSumsTheDeliveredItemsOfTheChosenProductType()
		{
			Guid partner = NewPartner("Delta Kft.", 1, 0, 0);
			// The seller-side line only counts for the chosen product type. D2 has its own type
			// and must not appear.
			Guid cheap = NewProduct("D1", 999, "27");
			Guid other = NewProduct("D2", 500, "5");
			ArrayList items = new ArrayList();
			items.Add(new BusinessLogic.Helpers.InvoiceProductItem("D1", 3, 0, 999, 0, cheap, "", "db", 27, "", ""));
			items.Add(new BusinessLogic.Helpers.InvoiceProductItem("D2", 1, 0, 500, 0, other, "", "db", 5, "", ""));
			Invoice invoice = new Invoice();
			invoice.Save(invoice.CreateInvoiceData(partner, "Delta Kft.", "1111", "Budapest", "Fő utca 1.", "", "CASH",
				DateTime.Today, DateTime.Today, DateTime.Today, "0", "0", "", "", items, Guid.Empty, "", Guid.Empty, "",
				false, false, "", "", "", false, Guid.Empty, "", "", "", 0, 0, false, "", ""), items, "SZALKI");

			using (frmProfit form = new frmProfit())
			{
				form.Show();
				DataRow product = new Product().SelectByID(cheap).Tables[0].Rows[0];
				// The type list follows the group; the chosen type filters the list.
				Field<ComboBox>(form, "cmbProductGroup").SelectedValue = product["uProductGroupID"].ToString();
				Field<ComboBox>(form, "cmbProductType").SelectedValue = product["uProductTypeID"].ToString();
				// Choosing the type in the combo box sets the form's type filter field.
				Assert.Equal(new Guid(product["uProductTypeID"].ToString()), Field<Guid>(form, "m_ProductTypeID"));
				Click(form, "btnPartner", f => f is frmPartnerSelect && Pick(f, partner));
				// These choices lead to the "Szállító" and "Partnernév szerint" parameters
				// asserted below.
				Field<RadioButton>(form, "radCarry").Checked = true;
				Field<RadioButton>(form, "radPartner").Checked = true;
				Field<CheckBox>(form, "cbSum").Checked = true;

				Dictionary<string, string> parameters = new Dictionary<string, string>();
				DataTable rows = null;
				WhileModal(delegate(Form shown)
				{
					// The report is read from the viewer's inner grids. The grid bound to a
					// DataTable holds the rows, and the other grids hold parameter name and value
					// pairs.
					if (!(shown is frmReports))
						return false;
					foreach (Control c in shown.Controls)
						if (c is CrystalReportViewer)
							foreach (Control g in c.Controls[0].Controls)
							{
								DataGridView grid = g as DataGridView;
								if (grid != null && grid.DataSource is DataTable)
									rows = (DataTable)grid.DataSource;
								else if (grid != null)
									foreach (DataGridViewRow r in grid.Rows)
										parameters[(string)r.Cells[0].Value] = (string)r.Cells[1].Value;
							}
					shown.Close();
					return true;
				}, delegate { Call(form, "btnList_Click", null, EventArgs.Empty); });

				Assert.Equal("Szállító", parameters["invoiceType"]);
				Assert.Equal("Partnernév szerint", parameters["orderBy"]);
				// Only the 3 × 999 of product D1 is summed.
				Assert.Equal("2 997", parameters["nettoSumTotal"]);
				// 2997 x 1.27 = 3806.19
				Assert.Equal("3 806", parameters["bruttoSumTotal"]);
				Assert.Single(rows.Rows);
				// With radPartner selected, the rows are grouped by partner name.
				Assert.Equal("Delta Kft.", rows.Rows[0]["cGroup"]);
			}
		}
	}
}
