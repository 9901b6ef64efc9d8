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
	/// Stock documents, the stock movement list, the stock and minimum-stock lists and the stock
	/// counts, driven through their forms: buttons clicked on the shown form, the pickers and
	/// message boxes they open answered from a timer as a user would.
	/// </summary>
	[Collection("db")]
	public class StockTests
	{
		#region helpers
		/// <summary>
		/// Runs action; every modal form it opens goes, once loaded, to handle, which takes it
		/// (true) or leaves it (false: a message box is answered Yes, any other form closed).
		/// The message box texts seen are returned.
		/// </summary>
		static List<string> Modal(Func<Form, bool> handle, Action action)
		{
			List<string> messages = new List<string>();
			HashSet<Form> seen = new HashSet<Form>();
			Exception failed = null;
			using (Timer timer = new Timer())
			{
				timer.Interval = 100;
				timer.Tick += delegate
				{
					foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
					{
						if (!f.Modal || !f.Visible || !Loaded(f) || !seen.Add(f))
							continue;
						bool taken = false;
						try
						{
							if (handle != null)
								taken = handle(f);
						}
						catch (Exception ex)
						{
							// a failed check closes the form instead of leaving the test waiting on it
							failed = ex;
						}
						FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
						if (text != null)
							messages.Add((string)text.GetValue(f));
						if (taken)
							continue;
						if (text != null)
							f.DialogResult = DialogResult.Yes;
						else
							f.Close();
					}
				};
				timer.Start();
				action();
				timer.Stop();
			}
			if (failed != null)
				throw failed;
			return messages;
		}

		/// <summary>
		/// Answers a partner or product picker by choosing the row of id and its select button.
		/// </summary>
		static Func<Form, bool> Choose(Guid id)
		{
			return f => (f is frmPartnerSelect || f is frmProductSelect) && Pick(f, id);
		}

		static Guid NewPartner(string name)
		{
			Guid id = Guid.NewGuid();
			Hashtable v = new Hashtable();
			v["cName"] = name;
			v["cZip"] = "1117";
			v["cCity"] = "Budapest";
			v["cAddress"] = "Október 1. utca 5.";
			v["cPartnerType"] = "SUPPLIER";
			new Partner().Insert(id, v);
			return id;
		}

		/// <summary>
		/// A product group with a 27 % type; its products (code, stock, minimum stock) with buy
		/// price 400 and sale prices 1000, 900, 800, 700.
		/// </summary>
		static Guid[] NewProducts(out Guid group, params object[] codeStockMin)
		{
			group = Guid.NewGuid();
			Guid ksh = Guid.NewGuid(), type = Guid.NewGuid(), unit = Guid.NewGuid();
			new VtszKsh().Insert(ksh, "27", "8528", "Monitorok");
			new ProductGroup().Insert(group, "Raktár " + group.ToString().Substring(0, 6), "");
			new ProductType().Insert(type, group.ToString(), ksh.ToString(), "Kijelzők", "");
			new QuantitativeUnit().Insert(unit, "db", "", 0);
			List<Guid> ids = new List<Guid>();
			for (int i = 0; i < codeStockMin.Length; i += 3)
			{
				Guid id = Guid.NewGuid();
				Hashtable v = new Hashtable();
				v["cProductCode"] = codeStockMin[i];
				v["cName"] = "Termék " + codeStockMin[i];
				v["cBarCode"] = "599" + codeStockMin[i];
				v["uProductGroupID"] = group.ToString();
				v["uProductTypeID"] = type.ToString();
				v["uQuantitativeUnitID"] = unit.ToString();
				v["nBuyPriceNetto"] = 400;
				v["nSalePriceNetto1"] = 1000;
				v["nSalePriceNetto2"] = 900;
				v["nSalePriceNetto3"] = 800;
				v["nSalePriceNetto4"] = 700;
				v["nTotalNumber"] = codeStockMin[i + 1];
				v["nMinimalCount"] = codeStockMin[i + 2];
				v["cPlace"] = "A" + i;
				new Product().Insert(id, v);
				ids.Add(id);
			}
			return ids.ToArray();
		}

		/// <summary>
		/// A stock document editor shown, with the products picked and their quantities added by
		/// "+" (productQuantity: product, quantity, ...).
		/// </summary>
		static frmStockInOutEdit Document(string type, params object[] productQuantity)
		{
			frmStockInOutEdit form = new frmStockInOutEdit();
			form.InvoiceType = type;
			// (the pickers opened on the first activation are left without a choice)
			Modal(null, form.Show);
			for (int i = 0; i < productQuantity.Length; i += 2)
			{
				Modal(Choose((Guid)productQuantity[i]), Find<Button>(form, "btnProduct").PerformClick);
				Find<TextBox>(form, "txtProdQuantity").Text = productQuantity[i + 1].ToString();
				Find<Button>(form, "btnAddInvoiceItem").PerformClick();
			}
			return form;
		}

		/// <summary>
		/// The data a report shown in frmReports was handed: run opens it, the report is taken
		/// and the viewer closed.
		/// </summary>
		static DataTable Report(Action run)
		{
			CrystalDecisions.CrystalReports.Engine.ReportClass report = null;
			Modal(delegate(Form f)
			{
				if (!(f is frmReports))
					return false;
				report = ((frmReports)f).Report;
				f.Close();
				return true;
			}, run);
			return ReportData(report).Tables[0];
		}

		static string[] Codes(DataTable table)
		{
			return table.Rows.Cast<DataRow>().Select(r => r["ProductCode"].ToString()).ToArray();
		}

		/// <summary>
		/// A user of a group, logged in, so the counts show their creator in the list.
		/// </summary>
		static void LogIn(string name)
		{
			Guid group = Guid.NewGuid(), user = Guid.NewGuid();
			new UserGroup().Insert(group, "Raktárosok " + name, "", false, false);
			new User().Insert(user, name.ToLower(), name, "titok", group, true, false, false, "", false, false, "r@pelda.hu");
			Helpers.actUser.UserID = user.ToString();
			Helpers.actUser.UserName = name;
		}

		/// <summary>
		/// A new count of the products with the given counted quantities typed in (Enter after
		/// each), saved with Mentés; its ID (Inventory.Insert gives the count its own, so it is
		/// looked up by the description).
		/// </summary>
		static Guid NewCount(string name, Guid[] products, params string[] counts)
		{
			using (frmInventoryEdit form = new frmInventoryEdit())
			{
				foreach (Guid p in products)
					form.CheckedItems[p.ToString()] = "";
				form.Show();
				Find<TextBox>(form, "txtName").Text = name;
				XPTable.Models.Table table = Find<XPTable.Models.Table>(form, "table");
				for (int i = 0; i < counts.Length; i++)
				{
					int row = table.TableModel.Rows.Cast<XPTable.Models.Row>().ToList().FindIndex(r => r.Cells[0].Text == products[i].ToString());
					table.TableModel.Selections.SelectCell(row, 1);
					TextBox count = Find<TextBox>(form, "txtInventoryNumber");
					count.Text = counts[i];
					Call(form, "txtInventoryNumber_KeyPress", count, new KeyPressEventArgs('\r'));
				}
				Find<Button>(form, "btnSave").PerformClick();
				Assert.Equal(DialogResult.OK, form.DialogResult);
				return new Guid(One("SELECT uID FROM Inventory WHERE cDescription = ?", name));
			}
		}

		static string State(Guid count)
		{
			return One("SELECT nStateID FROM Inventory WHERE uID = ?", count.ToString());
		}
		#endregion

		[Fact]
		public void StockInIsRefusedWithoutPartnerAndOnSaveRaisesTheStock()
		{
			Guid group;
			Guid[] p = NewProducts(out group, "RB-1", 0, 0, "RB-2", 5, 0);
			Guid supplier = NewPartner("Beszállító Kft.");
			string number = new Invoice().GetNextStockInNumber();
			Assert.StartsWith(DateTime.Today.Year + "/RB", number);
			using (frmStockInOutEdit form = Document("RAKBE", p[0], 10, p[1], 20))
			{
				Assert.Equal("Raktári bevétel", form.Text);
				Assert.Equal(number, Find<TextBox>(form, "txtInvoiceNumber").Text);
				// 10 × 400 + 20 × 400 at the buy price
				Assert.Equal("12000", Find<TextBox>(form, "txtNettoSum").Text);
				// no partner yet: neither saving nor printing can start
				Assert.False(Find<Button>(form, "btnSave").Enabled);
				Assert.False(Find<Button>(form, "btnPrint").Enabled);

				Modal(Choose(supplier), Find<Button>(form, "btnPartner").PerformClick);
				Assert.Equal("Beszállító Kft.", Find<TextBox>(form, "txtPartnerName").Text);
				Assert.True(Find<Button>(form, "btnSave").Enabled);
				Assert.Contains("Indulhat a rögzítés ?", Modal(null, Find<Button>(form, "btnSave").PerformClick));
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			Assert.Equal(10.0, Stock(p[0]));
			Assert.Equal(25.0, Stock(p[1]));
			Assert.NotEqual(number, new Invoice().GetNextStockInNumber());
			DataRow doc = new Invoice().SelectByID(new Guid(One("SELECT uID FROM Invoice WHERE cInvoiceNumber = ?", number))).Tables[0].Rows[0];
			Assert.Equal("RAKBE", doc["cType"]);
			// the supplier is the seller of a stock-in
			Assert.Equal(supplier.ToString(), doc["uSellerPartnerID"]);
			Assert.Equal(15240.0, Convert.ToDouble(doc["nBruttoSum"]));
		}

		[Fact]
		public void StockOutRecordedFromItsViewerLowersTheStock()
		{
			Guid group;
			Guid[] p = NewProducts(out group, "RK-1", 10, 0);
			Guid customer = NewPartner("Vevő Bt.");
			string number = new Invoice().GetNextStockOutNumber();
			using (frmStockInOutEdit form = Document("RAKKI", p[0], 3))
			{
				// 3 × the first sale price (the price list's first row after its empty one)
				Assert.Equal("3000", Find<TextBox>(form, "txtNettoSum").Text);
				Modal(Choose(customer), Find<Button>(form, "btnPartner").PerformClick);
				// "Rögzítés": the viewer opens, its "Bizonylat rögzítése" saves after the question
				List<string> messages = Modal(delegate(Form f)
				{
					if (!(f is frmReportViewerStockInOut))
						return false;
					Assert.Equal("RAKKI", ((frmReportViewerStockInOut)f).InvoiceType);
					// clicked after this tick: its question is answered by the next ones
					f.BeginInvoke((Action)Find<Button>(f, "btnPrint").PerformClick);
					return true;
				}, Find<Button>(form, "btnPrint").PerformClick);
				Assert.Contains("Indulhat a rögzítés ?", messages);
				Assert.Equal(DialogResult.OK, form.DialogResult);
			}
			Assert.Equal(7.0, Stock(p[0]));
			Assert.Equal(customer.ToString(), One("SELECT uBuyerPartnerID FROM Invoice WHERE cInvoiceNumber = ? AND cType = 'RAKKI'", number));
		}

		[Fact]
		public void MovementListFiltersByKindAndPartnerReprintsAndExportsToExcel()
		{
			Guid group;
			Guid[] p = NewProducts(out group, "MV-1", 50, 0);
			Guid supplier = NewPartner("Mozgás Beszállító");
			string inNumber, outNumber;
			using (frmStockInOutEdit form = Document("RAKBE", p[0], 4))
			{
				inNumber = Find<TextBox>(form, "txtInvoiceNumber").Text;
				Modal(Choose(supplier), Find<Button>(form, "btnPartner").PerformClick);
				Modal(null, Find<Button>(form, "btnSave").PerformClick);
			}
			using (frmStockInOutEdit form = Document("RAKKI", p[0], 2))
			{
				outNumber = Find<TextBox>(form, "txtInvoiceNumber").Text;
				Modal(Choose(supplier), Find<Button>(form, "btnPartner").PerformClick);
				Modal(null, Find<Button>(form, "btnSave").PerformClick);
			}

			using (frmStockInOutSelect list = new frmStockInOutSelect())
			{
				list.Show();
				XPTable.Models.Table table = Find<XPTable.Models.Table>(list, "table");
				Modal(Choose(supplier), Find<Button>(list, "btnPartner").PerformClick);
				Assert.Equal("Mozgás Beszállító", Find<TextBox>(list, "txtPartner").Text);
				// stock-ins of the partner, none of them on a cost document yet
				XPTable.Models.Row row = Assert.Single(table.TableModel.Rows.Cast<XPTable.Models.Row>());
				Assert.Equal(inNumber, row.Cells[1].Text);
				Assert.Equal("Mozgás Beszállító", row.Cells[2].Text);
				Assert.Equal("2 032", row.Cells[4].Text);
				Find<CheckBox>(list, "chkNoInCost").Checked = false;
				Find<RadioButton>(list, "radOut").Checked = true;
				row = Assert.Single(table.TableModel.Rows.Cast<XPTable.Models.Row>());
				Assert.Equal(outNumber, row.Cells[1].Text);

				// reprint: the saved document in its viewer
				table.TableModel.Selections.SelectCell(0, 1);
				DataRow printed = null;
				Modal(delegate(Form f)
				{
					if (!(f is frmReportViewerStockInOut))
						return false;
					printed = ((frmReportViewerStockInOut)f).InvoiceData.Tables[0].Rows[0];
					Assert.Equal("RAKKI", ((frmReportViewerStockInOut)f).InvoiceType);
					f.Close();
					return true;
				}, Find<Button>(list, "btnPrintPreview").PerformClick);
				Assert.Equal(outNumber, printed["invoiceNumber"]);
				Assert.Equal("Mozgás Beszállító", printed["buyerName"]);

				// Excel: the file name typed into the save dialog
				string path = Path.Combine(Path.GetTempPath(), "mozgas_" + Guid.NewGuid().ToString("N") + ".xls");
				SaveFileDialog dialog = Field<SaveFileDialog>(list, "saveFileDialog");
				// the folder the dialog starts in (Mono's dialog stops at a missing one)
				Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Excel"));
				List<string> messages = Modal(delegate(Form f)
				{
					if (f.GetType().Name != "DialogForm")
						return false;
					// (Mono's dialog keeps its controls in FileDialog's fields)
					BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
					((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", own).GetValue(dialog)).Text = path;
					f.BeginInvoke((Action)((Button)typeof(FileDialog).GetField("openSaveButton", own).GetValue(dialog)).PerformClick);
					return true;
				}, Field<MenuItem>(list, "mnuExcelSave").PerformClick);
				Assert.Contains("Az adatok sikeresen mentésre kerültek!", messages);
				using (FileStream stream = File.OpenRead(path))
				{
					NPOI.SS.UserModel.ISheet sheet = new NPOI.HSSF.UserModel.HSSFWorkbook(stream).GetSheetAt(0);
					Assert.Equal("Vásárló", sheet.GetRow(0).GetCell(1).StringCellValue);
					Assert.Equal(outNumber, sheet.GetRow(1).GetCell(0).StringCellValue);
					Assert.Equal(2540.0, sheet.GetRow(1).GetCell(3).NumericCellValue);
				}
				File.Delete(path);
			}
		}

		[Fact]
		public void StockListLeavesOutEmptyStockAndMinimumListKeepsWhatIsBelowItsMinimum()
		{
			Guid group;
			NewProducts(out group, "SL-LOW", 4, 5, "SL-ZERO", 0, 3, "SL-OK", 20, 10);
			using (frmStockActReport frm = new frmStockActReport())
			{
				frm.Show();
				DataTable stock = Report(Find<Button>(frm, "btnList").PerformClick);
				Assert.Contains("SL-LOW", Codes(stock));
				Assert.Contains("SL-OK", Codes(stock));
				Assert.DoesNotContain("SL-ZERO", Codes(stock));
				DataRow ok = stock.Rows.Cast<DataRow>().First(r => r["ProductCode"].ToString() == "SL-OK");
				// 20 × 1000 net, 20 × 1270 gross
				Assert.Equal("20000", ok["NettoSum"]);
				Assert.Equal("25400", ok["BruttoSum"]);
				Find<CheckBox>(frm, "cbStockWithZero").Checked = true;
				Assert.Contains("SL-ZERO", Codes(Report(Find<Button>(frm, "btnList").PerformClick)));

				Find<RadioButton>(frm, "radStockMin").Checked = true;
				Find<ComboBox>(frm, "cmbProductGroup").SelectedValue = group.ToString();
				// the group's types are loaded into the type filter
				ComboBox types = Find<ComboBox>(frm, "cmbProductType");
				Assert.Equal(2, types.Items.Count);
				types.SelectedIndex = 1;
				Assert.Equal(group, Field<Guid>(frm, "m_ProductGroupID"));
				Assert.NotEqual(Guid.Empty, Field<Guid>(frm, "m_ProductTypeID"));
				DataTable min = Report(Find<Button>(frm, "btnList").PerformClick);
				Assert.Equal(new[] { "SL-LOW" }, Codes(min));
				Assert.Equal("5", min.Rows[0]["MinQuantity"]);
				Assert.Equal("4", min.Rows[0]["ActQuantity"]);
				Find<CheckBox>(frm, "cbMinStockWithZero").Checked = true;
				Assert.Equal(new[] { "SL-LOW", "SL-ZERO" }, Codes(Report(Find<Button>(frm, "btnList").PerformClick)).OrderBy(c => c).ToArray());
			}
		}

		[Fact]
		public void CountSavedInProgressIsListedPrintedAbortedAndDeletedWithoutTouchingTheStock()
		{
			LogIn("Leltáros Lili");
			Guid group;
			Guid[] p = NewProducts(out group, "IV-1", 10, 0, "IV-2", 5, 0);
			Guid count = NewCount("Próba leltár " + group, p, "8", "5");
			Assert.Equal("2", State(count));
			Assert.Equal(10.0, Stock(p[0]));

			using (frmInventorySelect list = new frmInventorySelect())
			{
				list.Show();
				XPTable.Models.Table table = Find<XPTable.Models.Table>(list, "table");
				XPTable.Models.Row row = table.TableModel.Rows.Cast<XPTable.Models.Row>().Single(r => r.Cells[0].Text == count.ToString());
				Assert.Equal("Folyamatban", row.Cells[1].Text);
				Assert.Equal("Leltáros Lili", row.Cells[2].Text);

				using (frmInventoryEdit edit = new frmInventoryEdit(count))
				{
					edit.Show();
					XPTable.Models.Row first = Find<XPTable.Models.Table>(edit, "table").TableModel.Rows.Cast<XPTable.Models.Row>().Single(r => r.Cells[0].Text == p[0].ToString());
					Assert.Equal("8", first.Cells[7].Text);
					// the count sheet: counted minus book stock
					DataRow printed = Report(Find<Button>(edit, "btnPrint").PerformClick).Rows.Cast<DataRow>().Single(r => r["ProductCode"].ToString() == "IV-1");
					Assert.Equal("-2", printed["Diff"]);
				}

				// Szerkesztés, then Megszakítás in the count
				int index = table.TableModel.Rows.Cast<XPTable.Models.Row>().ToList().FindIndex(r => r.Cells[0].Text == count.ToString());
				table.TableModel.Selections.SelectCell(index, 1);
				Modal(delegate(Form f)
				{
					if (!(f is frmInventoryEdit))
						return false;
					Find<Button>(f, "btnBreak").PerformClick();
					return true;
				}, Find<Button>(list, "btnModify").PerformClick);
				Assert.Equal("3", State(count));
				Assert.Equal(10.0, Stock(p[0]));

				index = table.TableModel.Rows.Cast<XPTable.Models.Row>().ToList().FindIndex(r => r.Cells[0].Text == count.ToString());
				Assert.Equal("Megszakítva", table.TableModel.Rows[index].Cells[1].Text);
				table.TableModel.Selections.SelectCell(index, 1);
				Assert.Contains("Biztosan törölni kívánja a kiválasztott leltárt?", Modal(null, Field<MenuItem>(list, "mnuDelete").PerformClick));
			}
			Assert.Null(State(count));
			Assert.Equal("0", One("SELECT COUNT(*) FROM InventoryItem WHERE uInventoryID = ?", count.ToString()));
		}

		[Fact]
		public void CountClosedOnReopeningWritesTheCountedQuantitiesAndCannotBeDeleted()
		{
			LogIn("Záró Zoltán");
			Guid group;
			Guid[] p = NewProducts(out group, "IZ-1", 15, 0, "IZ-2", 7, 5);
			Guid count = NewCount("Év végi leltár " + group, p, "12", "4");
			Guid otherGroup;
			NewProducts(out otherGroup, "IZ-3", 1, 0);
			using (frmInventoryEdit edit = new frmInventoryEdit(count))
			{
				edit.Show();
				XPTable.Models.Table table = Find<XPTable.Models.Table>(edit, "table");
				table.TableModel.Selections.SelectCell(table.TableModel.Rows.Cast<XPTable.Models.Row>().ToList().FindIndex(r => r.Cells[0].Text == p[0].ToString()), 1);
				TextBox number = Find<TextBox>(edit, "txtInventoryNumber");
				number.Text = "13";
				Call(edit, "txtInventoryNumber_KeyPress", number, new KeyPressEventArgs('\r'));
				// closed while the group filter hides the counted products
				Find<ComboBox>(edit, "cmbProductGroup").SelectedValue = otherGroup.ToString();
				Assert.Equal(0, table.TableModel.Rows.Count);
				Find<Button>(edit, "btnClose").PerformClick();
			}
			Assert.Equal("4", State(count));
			Assert.Equal(13.0, Stock(p[0]));
			Assert.Equal(4.0, Stock(p[1]));
			// the closed count keeps the book stock it replaced
			Assert.Equal("15", One("SELECT nItemNumberBefore FROM InventoryItem WHERE uInventoryID = ? AND uProductID = ?", count.ToString(), p[0].ToString()));

			using (frmInventorySelect list = new frmInventorySelect())
			{
				list.Show();
				XPTable.Models.Table table = Find<XPTable.Models.Table>(list, "table");
				int index = table.TableModel.Rows.Cast<XPTable.Models.Row>().ToList().FindIndex(r => r.Cells[0].Text == count.ToString());
				Assert.Equal("Lezárva", table.TableModel.Rows[index].Cells[1].Text);
				table.TableModel.Selections.SelectCell(index, 1);
				Assert.Contains("Lezárt leltár nem törölhető.", Modal(null, Field<MenuItem>(list, "mnuDelete").PerformClick));
			}
			Assert.Equal("4", State(count));
		}
	}
}
