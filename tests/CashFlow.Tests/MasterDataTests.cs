/*
 * Exercises partners, products, product groups and types, quantity units, KSH codes and the demo
 * limit through their editors and lists, then checks the stored rows through the business classes.
 * Most form steps run inside CloseModalsWhile, whose timer closes one loaded modal window per tick
 * and reports the caption of the first, so Assert.Null means the whole step raised no box.
 * GridColumn reads one column of a form's grid named table, Count runs a COUNT(*) on a table, and
 * NewProductType links a new type to a fresh KSH row that carries its VAT. Names built from new
 * GUIDs keep rows from earlier runs out of the filters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using CashFlow.BusinessLogic;
using Xunit;
using static CashFlow.Tests.StockCashShippingTests;

namespace CashFlow.Tests
{
	/// <summary>
	/// Master data I: partners, products, product groups and types, quantity units, VTSZ/KSH
	/// codes, the Excel export and the demo limit, through the program's editors, lists and BL.
	/// </summary>
	[Collection("db")]
	public class MasterDataTests
	{
		#region Helpers

		/// <summary>
		/// Runs the action while a timer closes any modal window that opens (a message box or a
		/// dialog) once loaded, and returns the caption of the first one closed, or null when none
		/// opened.
		/// </summary>
		private static string CloseModalsWhile(Action action)
		{
			// Stays null until a modal is closed; later ones do not overwrite the first caption,
			// which the demo test compares.
			string caption = null;
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				// OpenForms is enumerated live, so the loop breaks right after Close, closing at
				// most one window per tick; any further window waits for the next tick.
				foreach (Form form in Application.OpenForms)
				{
					if (form.Modal && Loaded(form))
					{
						if (caption == null)
							caption = form.Text;
						form.Close();
						break;
					}
				}
			};
			timer.Start();
			// The finally stops and disposes the timer even when an assertion inside the action
			// throws, so it cannot go on closing windows in later tests.
			try
			{
				action();
			}
			finally
			{
				timer.Stop();
				timer.Dispose();
			}
			return caption;
		}

		private static List<string> GridColumn(Form form, int column)
		{
			List<string> texts = new List<string>();
			foreach (XPTable.Models.Row row in Find<XPTable.Models.Table>(form, "table").TableModel.Rows)
				texts.Add(row.Cells[column].Text);
			return texts;
		}

		private static int Count(string table)
		{
			// SQLOneValue gets the expression, the table and an empty condition; its text is
			// parsed as an int.
			return int.Parse(CashFlow.BusinessLogic.Helpers.SQLOneValue("COUNT(*)", table, ""));
		}

		private static Guid NewProductType(Guid groupID, string name, string vat)
		{
			// The type's VAT lives in its own KSH row, numbered KSH- plus the name; a product of
			// the type reads its VAT and KSH number through that row.
			Guid vtszID = Guid.NewGuid();
			new VtszKsh().Insert(vtszID, vat, "KSH-" + name, name);
			Guid typeID = Guid.NewGuid();
			new ProductType().Insert(typeID, groupID.ToString(), vtszID.ToString(), name, "");
			return typeID;
		}

		#endregion

		[Fact]
		public void PartnerSavedByTheEditorIsListedUnderItsTypeOnly()
		{
			// Eight hex digits of a new GUID make the name unique, so the name filters below find
			// only this partner.
			string name = "Szállító " + Guid.NewGuid().ToString("N").Substring(0, 8);
			Guid id = Guid.Empty;
			int before = Count("Partner");

			Assert.Null(CloseModalsWhile(delegate
			{
				using (frmPartnerEdit edit = new frmPartnerEdit())
				{
					edit.Show();
					Find<ComboBox>(edit, "cmbPartnerType").SelectedValue = "SUPPLIER";
					// An empty name is refused.
					Find<Button>(edit, "btnSave").PerformClick();
					Assert.Equal(DialogResult.None, edit.DialogResult);
					Assert.Equal(before, Count("Partner"));
					Find<TextBox>(edit, "txtName").Text = name;
					Find<TextBox>(edit, "txtCity").Text = "Debrecen";
					Find<Button>(edit, "btnSave").PerformClick();
					id = edit.CurrentID;
				}
			}));

			Partner partner = new Partner();
			// SelectAll takes a type code and a name filter; an empty type lists every type, so
			// the supplier shows up once there.
			Assert.Equal(id.ToString(), partner.SelectAll("SUPPLIER", name).Tables[0].Rows[0]["uID"]);
			Assert.Equal(0, partner.SelectAll("CUSTOMER", name).Tables[0].Rows.Count);
			Assert.Equal(1, partner.SelectAll("", name).Tables[0].Rows.Count);

			// The list form's own type filter shows it among the suppliers, not the customers.
			Assert.Null(CloseModalsWhile(delegate
			{
				using (frmPartnerSelect list = new frmPartnerSelect())
				{
					// Changing PartnerType on the shown list reloads its grid, as the customer
					// check proves; column 1 holds the names.
					list.PartnerType = "SUPPLIER";
					list.Show();
					Assert.Contains(name, GridColumn(list, 1));
					list.PartnerType = "CUSTOMER";
					Assert.DoesNotContain(name, GridColumn(list, 1));
				}
			}));
		}

		[Fact]
		public void PartnerIsEditedAndDeleted()
		{
			Partner partner = new Partner();
			Guid id = Guid.NewGuid();
			Hashtable data = new Hashtable();
			data["cName"] = "Vevő " + id.ToString("N");
			data["cPartnerType"] = "CUSTOMER";
			// Inserted through the business class from a Hashtable keyed by column names, then
			// opened by id in the editor.
			partner.Insert(id, data);

			Assert.Null(CloseModalsWhile(delegate
			{
				using (frmPartnerEdit edit = new frmPartnerEdit(id))
				{
					edit.Show();
					Assert.Equal(data["cName"], Find<TextBox>(edit, "txtName").Text);
					Find<TextBox>(edit, "txtName").Text = "Átnevezett " + id.ToString("N");
					Find<CheckBox>(edit, "chkInvoiceFooter2").Checked = true;
					Find<Button>(edit, "btnSave").PerformClick();
				}
			}));

			DataRow row = partner.SelectByID(id).Tables[0].Rows[0];
			Assert.Equal("Átnevezett " + id.ToString("N"), row["cName"]);
			// The checkbox is stored as the text True.
			Assert.Equal("True", row["cInvoiceFooter2"]);

			partner.Delete(id);
			// The GUID's hex digits are part of the new name, so this name filter finds nothing
			// once the partner is deleted.
			Assert.Equal(0, partner.SelectAll("", id.ToString("N")).Tables[0].Rows.Count);
		}

		[Fact]
		public void ProductSavedByTheEditorCarriesItsTypesVatAndUnitAndIsDeleted()
		{
			Guid group = Guid.NewGuid(), other = Guid.NewGuid();
			new ProductGroup().Insert(group, "Italok " + group.ToString("N"), "");
			new ProductGroup().Insert(other, "Csoport B " + other.ToString("N"), "");
			// One type per group, the other group's at 5% VAT, so the label check below proves
			// that the VAT follows the chosen type.
			Guid type = NewProductType(group, "Üdítő", "27");
			Guid otherType = NewProductType(other, "Fajta B", "5");
			Guid unit = Guid.NewGuid();
			new QuantitativeUnit().Insert(unit, "karton", "", 0);
			Guid id = Guid.Empty;

			Assert.Null(CloseModalsWhile(delegate
			{
				using (frmProductEdit edit = new frmProductEdit())
				{
					edit.Show();
					Find<TextBox>(edit, "txtCode").Text = "U-1";
					Find<TextBox>(edit, "txtName").Text = "Narancslé";
					ComboBox groups = Find<ComboBox>(edit, "cmbProductGroup");
					ComboBox types = Find<ComboBox>(edit, "cmbProductType");
					// Choosing a group loads only its types.
					groups.SelectedValue = other.ToString();
					// Each new group has one type, so the two items are that type and one more
					// entry the combo adds; switching groups reloads the list.
					Assert.Equal(2, types.Items.Count);
					types.SelectedValue = otherType.ToString();
					Assert.Equal(otherType.ToString(), types.SelectedValue);
					Assert.Contains("5%", Find<Label>(edit, "lblKshVat").Text);
					groups.SelectedValue = group.ToString();
					Assert.Equal(2, types.Items.Count);
					types.SelectedValue = type.ToString();
					Assert.Equal(type.ToString(), types.SelectedValue);
					Find<ComboBox>(edit, "cmbQuantitativeUnit").SelectedValue = unit.ToString();
					Find<TextBox>(edit, "txtSalePrice1").Text = "1000";
					Find<TextBox>(edit, "txtBarCode").Text = "5990000000001";
					Find<Button>(edit, "btnSave").PerformClick();
					id = edit.CurrentID;
				}
			}));

			Product product = new Product();
			DataRow row = product.SelectByID(id).Tables[0].Rows[0];
			Assert.Equal("karton", row["cQuantitativeUnit"]);
			Assert.Equal("27", row["nVat"].ToString());
			Assert.Equal("KSH-Üdítő", row["cVtszSzj"]);
			// The editor sets no VAT here; 27 and the KSH number reach the product through its
			// type's KSH row.
			Assert.Equal(27, product.ProductVat(id));

			DataTable list = product.SelectAll("", group.ToString(), type.ToString(), Guid.Empty, "Narancs").Tables[0];
			Assert.Equal(1, list.Rows.Count);
			// Gross sale price 1000 × 1.27 = 1270.
			Assert.Equal(1270.0, list.Rows[0]["nSalePriceBrutto1"]);

			product.Delete(id);
			// After Delete the group filter lists no product.
			Assert.Equal(0, product.SelectAll("", group.ToString(), "", Guid.Empty, "").Tables[0].Rows.Count);
		}

		[Fact]
		public void ProductGroupListShowsTheActiveGroups()
		{
			Guid group = Guid.NewGuid();
			string name = "Édesség " + group.ToString("N");
			new ProductGroup().Insert(group, name, "");

			Assert.Null(CloseModalsWhile(delegate
			{
				using (frmProductGroupSelect list = new frmProductGroupSelect())
				{
					list.Show();
					Assert.Contains(name, GridColumn(list, 1));
				}
				// The delete runs between two freshly opened lists, inside the same block, so a
				// box raised by Delete would also fail the Null check.
				new ProductGroup().Delete(group);
				using (frmProductGroupSelect list = new frmProductGroupSelect())
				{
					list.Show();
					Assert.DoesNotContain(name, GridColumn(list, 1));
				}
			}));
		}

		[Fact]
		public void QuantitativeUnitIsSavedAndEdited()
		{
			Guid id = Guid.Empty;

			Assert.Null(CloseModalsWhile(delegate
			{
				using (frmQuantitativeUnitEdit edit = new frmQuantitativeUnitEdit())
				{
					edit.Show();
					Find<TextBox>(edit, "txtName").Text = "liter";
					// The text 2 is stored in nDecimalCount; the second editor, opened by id,
					// keeps the name and count while adding the remark.
					Find<TextBox>(edit, "txtDecimalCount").Text = "2";
					Find<Button>(edit, "btnSave").PerformClick();
					id = edit.CurrentID;
				}
				using (frmQuantitativeUnitEdit edit = new frmQuantitativeUnitEdit(id))
				{
					edit.Show();
					Assert.Equal("liter", Find<TextBox>(edit, "txtName").Text);
					Find<TextBox>(edit, "txtRemark").Text = "űrmérték";
					Find<Button>(edit, "btnSave").PerformClick();
				}
			}));

			DataRow row = new QuantitativeUnit().SelectByID(id).Tables[0].Rows[0];
			Assert.Equal("liter", row["cName"]);
			Assert.Equal("űrmérték", row["cRemark"]);
			Assert.Equal("2", row["nDecimalCount"].ToString());
		}

		[Fact]
		public void VtszKshNeedsANumberAndIsSavedEditedAndDeletedFromItsList()
		{
			Guid id = Guid.Empty;
			int before = Count("VtszKsh");

			Assert.Null(CloseModalsWhile(delegate
			{
				using (frmVtszKshEdit edit = new frmVtszKshEdit())
				{
					edit.Show();
					// A VAT choice alone is refused: with no KSH number, DialogResult stays None
					// and the row count is unchanged.
					Find<ComboBox>(edit, "cmbVat").SelectedValue = "18";
					Find<Button>(edit, "btnSave").PerformClick();
					Assert.Equal(DialogResult.None, edit.DialogResult);
					Assert.Equal(before, Count("VtszKsh"));

					Find<TextBox>(edit, "txtKshNumber").Text = "2202";
					Find<TextBox>(edit, "txtRemark").Text = "Üdítőital";
					Find<Button>(edit, "btnSave").PerformClick();
					id = edit.CurrentID;
				}
			}));

			DataRow row = new VtszKsh().SelectByID(id).Tables[0].Rows[0];
			Assert.Equal("2202", row["cKshNumber"]);
			// The VAT combo's value is stored as cVatCategoryID.
			Assert.Equal("18", row["cVatCategoryID"]);

			// edited, the same row takes the new VAT and remark, and the import finds it by its number
			Assert.Null(CloseModalsWhile(delegate
			{
				using (frmVtszKshEdit edit = new frmVtszKshEdit(id))
				{
					edit.Show();
					Assert.Equal("2202", Find<TextBox>(edit, "txtKshNumber").Text);
					Find<ComboBox>(edit, "cmbVat").SelectedValue = "5";
					Find<TextBox>(edit, "txtRemark").Text = "Könyv";
					Find<Button>(edit, "btnSave").PerformClick();
				}
			}));
			row = new VtszKsh().SelectByID(id).Tables[0].Rows[0];
			Assert.Equal("5", row["cVatCategoryID"]);
			Assert.Equal("Könyv", row["cRemark"]);
			Assert.Equal(id, new VtszKsh().SelectByKshNumber("2202"));

			// deleted from the list, it leaves the list; the row stays, inactive
			using (frmVtszKshSelect list = new frmVtszKshSelect())
			{
				list.Show();
				// Column 0 of the list holds ids, so IndexOf finds the row of the saved code; the
				// cell in column 1 of that row is selected before the menu runs.
				Table(list, "table").TableModel.Selections.SelectCell(GridColumn(list, 0).IndexOf(id.ToString()), 1);
				// Run's single text is the delete confirmation; Assert.Single returns it for the
				// Contains check.
				Assert.Contains("Biztos, hogy törölni akarja a KSH sorszámot ?", Assert.Single(Run(Field<MenuItem>(list, "mnuDelete").PerformClick)));
				Assert.DoesNotContain(id.ToString(), GridColumn(list, 0));
			}
			Assert.Equal("0", new VtszKsh().SelectByID(id).Tables[0].Rows[0]["bIsActive"]);
		}

		[Fact]
		public void DemoLimitRefusesTheSixthRecord()
		{
			// Four rows leave room for a fifth record.
			Assert.Equal(4, Count("InventoryState"));
			Assert.True(CashFlow.Helpers.DemoAccess("InventoryState"));

			// Tops the units up to five rows, naming each by the count before it (db0, db1 and so
			// on), so the list's insert meets the limit; when five or more already exist nothing
			// is added.
			while (Count("QuantitativeUnit") < 5)
				new QuantitativeUnit().Insert(Guid.NewGuid(), "db" + Count("QuantitativeUnit"), "", 0);
			int before = Count("QuantitativeUnit");

			// The list's insert shows the demo message (caption "Figyelem") instead of the editor.
			Assert.Equal("Figyelem", CloseModalsWhile(delegate
			{
				using (frmQuantitativeUnitSelect list = new frmQuantitativeUnitSelect())
				{
					list.Show();
					Find<Button>(list, "btnInsert").PerformClick();
				}
			}));
			// The refused insert opened no editor, so the count is unchanged.
			Assert.Equal(before, Count("QuantitativeUnit"));
		}
	}
}
