using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CashFlow.BusinessLogic;
using CrystalDecisions.CrystalReports.Engine;
using Xunit;
using SqlHelpers = CashFlow.BusinessLogic.SqlHelpers;

namespace CashFlow.Tests
{
	/// <summary>
	/// Stock count, cash point and shipping, each driven through its forms:
	/// fields filled and buttons clicked on the shown (modeless) form, the dialogs they open
	/// answered from a timer.
	/// </summary>
	[Collection("db")]
	public class StockCashShippingTests
	{
		#region helpers
		internal static T Find<T>(Control form, string name) where T : Control
		{
			return (T)form.Controls.Find(name, true)[0];
		}

		internal static XPTable.Models.Table Table(Control form, string name)
		{
			return Find<XPTable.Models.Table>(form, name);
		}

		internal static string One(string sql, params object[] values)
		{
			DataSet ds = SqlHelpers.RunSqlReturnDataSet(sql, values);
			return ds.Tables[0].Rows.Count == 0 ? null : ds.Tables[0].Rows[0][0].ToString();
		}

		internal static double Stock(Guid product)
		{
			return Convert.ToDouble(One("SELECT nTotalNumber FROM Product WHERE uID = ?", product.ToString()));
		}

		/// <summary>
		/// A private field of the object or of a class it derives from.
		/// </summary>
		internal static T Field<T>(object owner, string name)
		{
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
				if (field != null)
					return (T)field.GetValue(owner);
			}
			throw new MissingFieldException(owner.GetType().Name, name);
		}

		/// <summary>
		/// Calls a private method (a handler, a step the form's pickers start).
		/// </summary>
		internal static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, args);
		}

		/// <summary>
		/// The data the report was handed (the renderer's copy).
		/// </summary>
		internal static DataSet ReportData(ReportDocument report)
		{
			return (DataSet)typeof(ReportDocument).GetProperty("Data", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(report);
		}

		/// <summary>
		/// The value the form handed to its report for the parameter.
		/// </summary>
		internal static string Param(ReportDocument report, string name)
		{
			object values = report.DataDefinition.ParameterFields[name].CurrentValues;
			IList items = (IList)values.GetType().GetProperty("Items", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(values);
			return ((CrystalDecisions.Shared.ParameterDiscreteValue)items[0]).Value.ToString();
		}

		/// <summary>
		/// Whether the form's Load has finished. A form is among the open ones (modal and visible)
		/// from the start of its Load, and a Load that lets events through (a list filled with
		/// Application.DoEvents) lets a timer tick inside it: its Load handler, a method of its
		/// class, then stands on the call stack above Form.OnLoad. The runners answer a form only
		/// once it is loaded, never from inside its Load.
		/// </summary>
		internal static bool Loaded(Form form)
		{
			StackFrame[] frames = new StackTrace().GetFrames();
			for (int i = 1; i < frames.Length; i++)
			{
				MethodBase method = frames[i].GetMethod();
				if (method.Name != "OnLoad" || method.DeclaringType != typeof(Form))
					continue;
				// (a handler written as an anonymous method may live in a class nested in the form's)
				Type handler = frames[i - 1].GetMethod().DeclaringType;
				while (handler.DeclaringType != null)
					handler = handler.DeclaringType;
				if (handler.IsInstanceOfType(form))
					return false;
			}
			return true;
		}

		/// <summary>
		/// A picker (partner, product, delivery note, ...) answered with the row whose hidden ID
		/// (column 0) is id and its select button; without such a row it is closed.
		/// </summary>
		internal static bool Pick(Form picker, Guid id, string button = "btnSelect")
		{
			XPTable.Models.Table table = Table(picker, "table");
			int row = table.TableModel == null ? -1 :
				table.TableModel.Rows.Cast<XPTable.Models.Row>().ToList().FindIndex(r => r.Cells[0].Text == id.ToString());
			if (row < 0)
			{
				picker.Close();
				return true;
			}
			table.TableModel.Selections.SelectCell(row, 1);
			Find<Button>(picker, button).PerformClick();
			return true;
		}

		/// <summary>
		/// Clicks the button; each modal form it opens goes to onModal (when that returns false,
		/// or without it, the form is answered Yes when it has such a button, else closed). The
		/// texts of the forms seen are returned.
		/// </summary>
		internal static string[] Click(Form form, string name, Func<Form, bool> onModal = null)
		{
			return Run(Find<Button>(form, name).PerformClick, onModal);
		}

		/// <summary>
		/// Runs the action (a click, a menu item) with its modal forms answered as Click does.
		/// </summary>
		internal static string[] Run(Action action, Func<Form, bool> onModal = null)
		{
			List<string> seen = new List<string>();
			HashSet<Form> handled = new HashSet<Form>();
			using (Timer timer = new Timer())
			{
				timer.Interval = 100;
				timer.Tick += delegate
				{
					foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
					{
						if (!f.Modal || !f.Visible || handled.Contains(f) || !Loaded(f))
							continue;
						handled.Add(f);
						// Mono's message box keeps its text in a field, not in a control
						FieldInfo message = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						seen.Add(f.Text + ": " + (message != null ? message.GetValue(f) + " " : "") + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
						if (onModal != null && onModal(f))
							continue;
						// (Mono's message box buttons carry only their text)
						Button yes = f.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes || b.Text == "Yes" || b.Text == "Igen");
						if (yes != null)
							yes.PerformClick();
						else
							f.Close();
					}
				};
				timer.Start();
				action();
				// (a box the action leaves posted is answered too)
				Application.DoEvents();
				timer.Stop();
			}
			return seen.ToArray();
		}

		/// <summary>
		/// A product group with one type and the given products (code, stock); their IDs.
		/// </summary>
		static Guid[] Products(out Guid groupID, params object[] codeAndStock)
		{
			groupID = Guid.NewGuid();
			Guid typeID = Guid.NewGuid(), vtszID = Guid.NewGuid(), unitID = Guid.NewGuid();
			new ProductGroup().Insert(groupID, "Leltár csoport " + groupID.ToString().Substring(0, 4), "");
			new VtszKsh().Insert(vtszID, "27", "8471" + groupID.ToString().Substring(0, 4), "");
			new ProductType().Insert(typeID, groupID.ToString(), vtszID.ToString(), "Leltár fajta", "");
			new QuantitativeUnit().Insert(unitID, "db", "", 0);
			List<Guid> ids = new List<Guid>();
			for (int i = 0; i < codeAndStock.Length; i += 2)
			{
				Guid id = Guid.NewGuid();
				SqlHelpers.RunSql("INSERT INTO Product (uID, cProductCode, cName, uProductGroupID, uProductTypeID, uQuantitativeUnitID, " +
					"nSalePriceNetto1, nSalePriceNetto2, nSalePriceNetto3, nSalePriceNetto4, nBuyPriceNetto, nMinimalCount, nTotalNumber, " +
					"bIsActive, bIsActiveProduct, bIsTransportable, cPlace) VALUES (?, ?, ?, ?, ?, ?, 100, 100, 100, 100, 50, 0, ?, ?, ?, ?, 'A1')",
					id.ToString(), codeAndStock[i], "Termék " + codeAndStock[i], groupID.ToString(), typeID.ToString(), unitID.ToString(),
					codeAndStock[i + 1], true, true, true);
				ids.Add(id);
			}
			return ids.ToArray();
		}

		internal static void AppSetting(string key, string value)
		{
			System.Collections.Specialized.NameValueCollection settings = System.Configuration.ConfigurationManager.AppSettings;
			if (settings[key] != null)
				return;
			typeof(System.Collections.Specialized.NameObjectCollectionBase).GetProperty("IsReadOnly",
				BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false);
			settings[key] = value;
		}

		internal static Guid Partner(string name)
		{
			Guid id = Guid.NewGuid();
			SqlHelpers.RunSql("INSERT INTO Partner (uID, cName, cZip, cCity, cAddress, cTaxNumber, bIsActive) VALUES (?, ?, '1011', 'Budapest', 'Fő utca 1.', '12345678-2-41', '1')",
				id.ToString(), name);
			return id;
		}
		#endregion

		[Fact]
		public void InventoryWizardStartsACountThatClosesIntoTheStock()
		{
			Guid groupID;
			Guid[] products = Products(out groupID, "LT-1", 10, "LT-2", 4);
			using (frmInventoryWizard wizard = new frmInventoryWizard())
			{
				wizard.Show();
				Find<ComboBox>(wizard, "cmbProductGroup").SelectedValue = groupID.ToString();
				Assert.Equal(2, Table(wizard, "table").TableModel.Rows.Count);

				Click(wizard, "btnNext", f =>
				{
					if (!(f is frmInventoryEdit))
						return false;
					Find<TextBox>(f, "txtName").Text = "Wizard leltár";
					foreach (XPTable.Models.Row row in Table(f, "table").TableModel.Rows)
						row.Cells[7].Text = row.Cells[0].Text == products[0].ToString() ? "8" : "4";
					Find<Button>(f, "btnClose").PerformClick();
					return true;
				});
				Assert.Equal(DialogResult.OK, wizard.DialogResult);
			}
			Assert.Equal("8", One("SELECT nTotalNumber FROM Product WHERE uID = ?", products[0].ToString()));
			Assert.Equal("4", One("SELECT nTotalNumber FROM Product WHERE uID = ?", products[1].ToString()));
			Assert.Equal("4", One("SELECT nStateID FROM Inventory WHERE cDescription = 'Wizard leltár'"));
			Assert.Equal("10", One("SELECT ii.nItemNumberBefore FROM InventoryItem ii INNER JOIN Inventory i ON i.uID = ii.uInventoryID " +
				"WHERE i.cDescription = 'Wizard leltár' AND ii.uProductID = ?", products[0].ToString()));
		}

		[Fact]
		public void AdvanceAndItsReturnSettleTheAdvanceWithNumbersPerType()
		{
			DateTime day = new DateTime(2031, 3, 10);
			Guid advanceID;
			using (frmAdvanceEdit frm = new frmAdvanceEdit())
			{
				frm.IsAdvance = true;
				frm.CashPointDate = day;
				frm.Show();
				Assert.StartsWith("Figyelmeztetés", Assert.Single(Click(frm, "btnSave")));
				Assert.Equal(Guid.Empty, frm.CashPointID);
				Find<TextBox>(frm, "txtBrutto").Text = "1500";
				Find<TextBox>(frm, "txtRemark").Text = "Utazás";
				Assert.Empty(Click(frm, "btnSave"));
				advanceID = frm.CashPointID;
			}
			Assert.Equal("2031/PK00001", One("SELECT cCashPointNumber FROM CashPoint WHERE uID = ?", advanceID.ToString()));
			using (frmAdvance list = new frmAdvance())
			{
				list.IsSelect = true;
				list.IsAdvanceRet = false;
				list.Show();
				Find<DateTimePicker>(list, "dtpTo").Value = day;
				Assert.Contains(Table(list, "table").TableModel.Rows.Cast<XPTable.Models.Row>(), r => r.Cells[0].Text == advanceID.ToString());
			}
			using (frmAdvanceEdit frm = new frmAdvanceEdit())
			{
				frm.IsAdvanceReturn = true;
				frm.IsInCash = true;
				frm.CashPointDate = day;
				frm.Show();
				Find<ComboBox>(frm, "cmbAdvance").SelectedValue = advanceID.ToString();
				Assert.Equal("1500", Find<TextBox>(frm, "txtBrutto").Text);
				Assert.Equal("2031/PK00001", Find<TextBox>(frm, "txtBiz").Text);
				Assert.Empty(Click(frm, "btnSave"));
			}
			Assert.Equal("True", One("SELECT bIsAdvanceRet FROM CashPoint WHERE uID = ?", advanceID.ToString()));
			Assert.Equal("2031/PB00001", One("SELECT cAdvanceRetNumber FROM CashPoint WHERE uID = ?", advanceID.ToString()));
			Assert.Equal(0, CashPoint.GetAdvance(day, true, day, Guid.Empty, false).Tables[0].Rows.Count);
		}

		[Fact]
		public void CashPointDayListsTwoVouchersClosesAndKeepsTheJournalNumber()
		{
			DateTime day = new DateTime(2032, 5, 20);
			Guid partnerID = Partner("Pénztár Partner");
			using (frmCashPointEdit frm = new frmCashPointEdit())
			{
				frm.IsInCash = false;
				frm.CashPointDate = day;
				frm.Show();
				Assert.StartsWith("Figyelmeztetés", Assert.Single(Click(frm, "btnAdd")));
				Assert.Equal(0, Table(frm, "table").TableModel.Rows.Count);
				Find<TextBox>(frm, "txtBrutto").Text = "1200";
				Find<TextBox>(frm, "txtRemark").Text = "Posta";
				Assert.Empty(Click(frm, "btnAdd"));
				Assert.Equal(1, Table(frm, "table").TableModel.Rows.Count);
				Assert.Equal("1200", Find<TextBox>(frm, "txtSum").Text);
			}
			// the two vouchers as the voucher print saves them
			Guid inID = CashPoint.SaveAdvance(true, false, false, day, partnerID, Guid.Empty, day, 5000, "Befizetés", "teszt", Guid.Empty,
				false, false, "", "2032/B00001", "Kiss Anna", "123456AB", true, Guid.Empty);
			CashPoint.SaveAdvance(false, false, false, day, partnerID, Guid.Empty, day, 1200, "Posta", "teszt", Guid.Empty,
				false, false, "", "2032/K00001", "Kiss Anna", "123456AB", true, Guid.Empty);
			using (frmCashPointEdit frm = new frmCashPointEdit())
			{
				frm.IsInCash = true;
				frm.IsEdit = true;
				frm.CashPointID = inID;
				frm.CashPointDate = day;
				frm.Show();
				Assert.Equal("Pénztár Partner", Table(frm, "table").TableModel.Rows[0].Cells[1].Text);
				Assert.Equal("Kiss Anna", Find<TextBox>(frm, "txtAtvevo").Text);
			}

			using (frmCashPoint frm = new frmCashPoint())
			{
				frm.Show();
				Find<DateTimePicker>(frm, "dtpCashPointDate").Value = day;
				Assert.Equal(2, Table(frm, "table").TableModel.Rows.Count);
				Assert.Contains("Záró egyenleg: " + Helpers.FormatDoubleStr(CashPoint.GetCashPointOpenValue(day, false) + 3800, 0) + " Ft",
					Find<Label>(frm, "labBalance").Text);

				string[] seen = Click(frm, "btnClose", f =>
				{
					if (!(f is frmCashPointDenomination))
						return false;
					Find<NumericUpDown>(f, "n1000").Value = 3;
					Find<NumericUpDown>(f, "n200").Value = 4;
					Find<Button>(f, "btnSave").PerformClick();
					return true;
				});
				Assert.Contains(seen, s => s.StartsWith("Kérdés"));
				Assert.Equal(0, Table(frm, "table").TableModel.Rows.Count);
			}
			DataRow closed = CashPoint.GetClosedCashPoints(day, true, day).Tables[0].Rows[0];
			Assert.Equal(5000, Helpers.ConvertToDouble(closed["BSUM"].ToString()));
			Assert.Equal(1200, Helpers.ConvertToDouble(closed["KSUM"].ToString()));
			Assert.Equal(3800, CashPoint.GetDenominationValue(day, false));

			using (frmCashPointClosed list = new frmCashPointClosed())
			{
				list.Show();
				Find<DateTimePicker>(list, "dtpTo").Value = day;
				Assert.Contains(Table(list, "table").TableModel.Rows.Cast<XPTable.Models.Row>(), r => (DateTime)r.Cells[0].Data == day);
			}
			Assert.Equal("2032/PN00001", CashPoint.GetNaploNumber(day));
		}

		[Fact]
		public void ShippingListClosesOnlyADeliveredSheetAndCancelsOne()
		{
			Guid partnerID = Partner("Futár Kft.");
			Guid buyerID = Partner("Vevő Bt.");
			Guid invoiceID = Guid.NewGuid(), sheetID = Guid.NewGuid(), itemID = Guid.NewGuid();
			DateTime today = DateTime.Today;
			SqlHelpers.RunSql("INSERT INTO Invoice (uID, cInvoiceNumber, cType, uBuyerPartnerID, cBuyerName, nNettoSum, nBruttoSum, dCreationDate) VALUES (?, 'SZ-2099-1', 'SZALKI', ?, 'Vevő Bt.', 1000, 1270, ?)",
				invoiceID.ToString(), buyerID.ToString(), today);
			SqlHelpers.RunSql("INSERT INTO Speditor (uID, cSpeditorNumber, uPartnerID, dCargoDate, dAccomplishDate, dReturnDate, bClosed, nNettoSum, nBruttoSum, cType, bIsDeleted) " +
				"VALUES (?, 'F-2099-1', ?, ?, ?, ?, 'False', 1000, 1270, 'OUT', 'False')", sheetID.ToString(), partnerID.ToString(), today, today, today);
			SqlHelpers.RunSql("INSERT INTO SpeditorItem (uID, uSpeditorID, nStatus, uInvoiceID, cInvoiceNumber, uPartnerID, cInspector, nInvoiceCount, nBoxNumber, nNettoSum, nBruttoSum, cType, bIsDeleted) " +
				"VALUES (?, ?, 1, ?, 'SZ-2099-1', ?, 'Ellenőr', 2, 3, 1000, 1270, 'OUT', 'False')", itemID.ToString(), sheetID.ToString(), invoiceID.ToString(), buyerID.ToString());

			using (frmSpeditorSelect frm = new frmSpeditorSelect())
			{
				frm.Show();
				XPTable.Models.Table sheets = Table(frm, "table");
				int row = sheets.TableModel.Rows.Cast<XPTable.Models.Row>().ToList().FindIndex(r => r.Cells[0].Text == sheetID.ToString());
				sheets.TableModel.Selections.SelectCell(row, 1);
				Assert.Equal("SZ-2099-1", Table(frm, "tableItem").TableModel.Rows[0].Cells[1].Text);

				Assert.Single(Click(frm, "btnClose"));
				Assert.Equal("False", One("SELECT bClosed FROM Speditor WHERE uID = ?", sheetID.ToString()));
				SqlHelpers.RunSql("UPDATE SpeditorItem SET nStatus = 2 WHERE uID = ?", itemID.ToString());
				Assert.Empty(Click(frm, "btnClose"));
				Assert.Equal("True", One("SELECT bClosed FROM Speditor WHERE uID = ?", sheetID.ToString()));

				row = sheets.TableModel.Rows.Cast<XPTable.Models.Row>().ToList().FindIndex(r => r.Cells[0].Text == sheetID.ToString());
				sheets.TableModel.Selections.SelectCell(row, 1);
				Click(frm, "btnStorno");
				Assert.DoesNotContain(sheets.TableModel.Rows.Cast<XPTable.Models.Row>(), r => r.Cells[0].Text == sheetID.ToString());
			}
			Assert.Equal("True", One("SELECT bIsDeleted FROM SpeditorItem WHERE uID = ?", itemID.ToString()));
		}
	}
}
