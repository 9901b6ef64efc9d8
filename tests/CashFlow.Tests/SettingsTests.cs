/*
 * Drives the settings dialogs, user administration, backup, restore and auto-save through the real
 * forms and main-window menus, against the database the "db" collection shares. The helpers walk a
 * form's control tree to read or change every field of a settings dialog, and switch the
 * app.config edition in memory so one menu opens each edition's dialog. Tests that save whole
 * dialogs or change paths first copy the Settings table, then write it back in a finally block,
 * together with the old edition. Run, Find and Field come from StockCashShippingTests, and the
 * strings Run returns are checked for their count and text.
 */
using System;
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
	/// Settings of the five editions, the office / warehouse mode, users and group rights, the
	/// backup with its restore and the auto-save, each through the main window's menus or the
	/// forms, the dialogs they open answered from a timer.
	/// </summary>
	[Collection("db")]
	public class SettingsTests
	{
		#region helpers
		/// <summary>
		/// Yields the controls depth-first, each parent before its children, so nested panels and
		/// group boxes are reached as well; the order is the same on each call for one form, which
		/// Fill relies on.
		/// </summary>
		static IEnumerable<Control> All(Control parent)
		{
			foreach (Control c in parent.Controls)
			{
				yield return c;
				foreach (Control d in All(c)) yield return d;
			}
		}

		/// <summary>
		/// Every setting row, to be put back after a test that saves whole dialogs.
		/// </summary>
		static DataTable SettingsRows()
		{
			return SqlHelpers.RunSqlReturnDataSet("SELECT cName, cValue FROM Settings").Tables[0];
		}

		/// <summary>
		/// Writes each snapshot row back through SaveInvoiceSetting, name by name. Rows created
		/// after the snapshot are not touched by this loop.
		/// </summary>
		static void Restore(DataTable rows)
		{
			Settings settings = new Settings();
			foreach (DataRow row in rows.Rows)
				settings.SaveInvoiceSetting(row["cName"].ToString(), row["cValue"].ToString());
		}

		/// <summary>
		/// Sets the edition (app.config ApplicationType) and returns the one before.
		/// </summary>
		static string Edition(string value)
		{
			// ConfigurationManager.AppSettings is read-only at run time. Clearing the non-public
			// IsReadOnly flag of its base collection lets the value be replaced in memory only;
			// app.config on disk stays as it is.
			System.Collections.Specialized.NameValueCollection settings = System.Configuration.ConfigurationManager.AppSettings;
			string old = settings["ApplicationType"];
			typeof(System.Collections.Specialized.NameObjectCollectionBase).GetProperty("IsReadOnly",
				BindingFlags.NonPublic | BindingFlags.Instance).SetValue(settings, false);
			settings["ApplicationType"] = value;
			return old;
		}

		/// <summary>
		/// The values a settings dialog shows (the e-mail entry boxes are no settings).
		/// </summary>
		static Dictionary<string, string> State(Form form)
		{
			// Keys are control names, and values are strings, so two snapshots can be compared
			// with Assert.Equal whatever the control type. Controls of other kinds are left out.
			Dictionary<string, string> state = new Dictionary<string, string>();
			foreach (Control c in All(form).Where(c => !c.Name.StartsWith("txtEmail")))
			{
				if (c is NumericUpDown) state[c.Name] = ((NumericUpDown)c).Value.ToString();
				else if (c is CheckBox) state[c.Name] = ((CheckBox)c).Checked.ToString();
				else if (c is RadioButton) state[c.Name] = ((RadioButton)c).Checked.ToString();
				else if (c is TextBoxBase) state[c.Name] = c.Text;
			}
			return state;
		}

		/// <summary>
		/// Gives every field of a settings dialog another value: boxes turned over, numbers and
		/// texts by their place, every second radio button chosen. Returns what it shows then.
		/// </summary>
		static Dictionary<string, string> Fill(Form form)
		{
			// i counts every control in the walk, not only the edited ones, so a field's new value
			// depends on its place. For example, a NumericUpDown with Minimum 0 and Maximum 100 at
			// place 5 gets 0 + 5 % 7 + 1 = 6, a text box at place 3 gets "33", and a radio button
			// changes only at an even place.
			int i = 0;
			foreach (Control c in All(form).Where(c => !c.Name.StartsWith("txtEmail")))
			{
				i++;
				// Math.Min keeps the value inside the control's range: with Minimum 0 and Maximum
				// 3, place 5 would give 6, so it becomes 3.
				if (c is NumericUpDown) ((NumericUpDown)c).Value = Math.Min(((NumericUpDown)c).Maximum, ((NumericUpDown)c).Minimum + i % 7 + 1);
				else if (c is CheckBox) ((CheckBox)c).Checked = !((CheckBox)c).Checked;
				else if (c is RadioButton && i % 2 == 0) ((RadioButton)c).Checked = true;
				else if (c is TextBoxBase) c.Text = (i * 11).ToString();
			}
			return State(form);
		}
		#endregion

		[Fact]
		public void EachEditionsSettingsDialogSavesAndReadsBackItsValues()
		{
			// The key is the ApplicationType value written by Edition, and the value is the form
			// type that mnuInvoiceSettings is expected to open for it.
			Dictionary<string, Type> dialogs = new Dictionary<string, Type> { { "INV", typeof(frmSettingsInv) }, { "STORE", typeof(frmSettingsStore) },
				{ "CASHPOINT", typeof(frmSettingsCashPoint) }, { "INV_STORE", typeof(frmSettingsInvStore) }, { "DM", typeof(frmSettings) } };
			DataTable saved = SettingsRows();
			// Keeps the starting edition for the finally block; null is only a placeholder until
			// the loop sets each key.
			string edition = Edition(null);
			// The administrator of the first start, who has no user row
			CashFlow.Helpers.actUser.UserID = Guid.Empty.ToString();
			try
			{
				foreach (KeyValuePair<string, Type> dialog in dialogs)
				{
					Edition(dialog.Key);
					Dictionary<string, string> set = null, read = null;
					List<Type> opened = new List<Type>();
					List<string> seen = new List<string>();
					// Each Run is expected to report just the one settings dialog, so any message
					// box that a save showed would make the count of 2 fail.
					using (frmMain main = new frmMain())
						seen.AddRange(Run(Field<MenuItem>(main, "mnuInvoiceSettings").PerformClick, f =>
						{
							opened.Add(f.GetType());
							set = Fill(f);
							Find<Button>(f, "btnSave").PerformClick();
							return true;
						}));
					// as after a restart: a new main window and dialog
					using (frmMain main = new frmMain())
						seen.AddRange(Run(Field<MenuItem>(main, "mnuInvoiceSettings").PerformClick, f =>
						{
							opened.Add(f.GetType());
							read = State(f);
							f.Close();
							return true;
						}));
					// Both rounds must open this edition's own dialog type. The values saved in
					// the first dialog must come back unchanged in a fresh one.
					Assert.Equal(new[] { dialog.Value, dialog.Value }, opened);
					Assert.Equal(2, seen.Count);
					Assert.Equal(set, read);
				}
			}
			finally
			{
				Edition(edition);
				Restore(saved);
			}
		}

		[Fact]
		public void ProgramTypeSavedInTheSettingsGatesTheOfficeAndWareHouseActions()
		{
			try
			{
				// Each mode is picked in frmSettings and saved, then both access checks are
				// called. The warnings they raise are gathered so the number of warnings can be
				// checked as well.
				foreach (string mode in new[] { "radWareHouse", "radOffice", "radGeneral" })
				{
					using (frmSettings frm = new frmSettings())
					{
						Assert.Empty(Run(frm.Show));
						Find<RadioButton>(frm, mode).Checked = true;
						Assert.Empty(Run(Find<Button>(frm, "btnSave").PerformClick));
					}
					bool office = false, wareHouse = false;
					List<string> warnings = Run(() => office = CashFlow.Helpers.OfficeAccess()).ToList();
					warnings.AddRange(Run(() => wareHouse = CashFlow.Helpers.WareHouseAccess()));

					// Office access is refused only in the radOffice mode and warehouse access
					// only in radWareHouse. radGeneral allows both and must warn nothing, while
					// each of the other two modes must give exactly one warning with its own text.
					Assert.Equal(mode != "radOffice", office);
					Assert.Equal(mode != "radWareHouse", wareHouse);
					if (mode == "radGeneral")
						Assert.Empty(warnings);
					else
						Assert.Contains(mode == "radOffice" ? "Irodai üzemmódban nem használhatja" : "Raktár üzemmódban nem használhatja", Assert.Single(warnings));
				}
			}
			finally
			{
				// Empties ProgramType so that later tests start without a saved mode.
				new Settings().SaveInvoiceSetting("ProgramType", "");
			}
		}

		[Fact]
		public void UserIsSavedOnlyWithALoginNameAndTwoEqualPasswords()
		{
			// A new group is made so that the group combo box has a known value to select, which
			// the saved user row is later checked against.
			Guid groupID = Guid.NewGuid();
			new UserGroup().Insert(groupID, "Számlázók", "", true, false);
			using (frmUserAdminEdit frm = new frmUserAdminEdit())
			{
				Assert.Empty(Run(frm.Show));
				Find<Control>(frm, "txtUserName").Text = "Kiss Anna";
				Find<Control>(frm, "txtPassword").Text = "anna1";
				Find<Control>(frm, "txtPasswordAgain").Text = "anna2";
				Find<ComboBox>(frm, "cmbUserGroup").SelectedValue = groupID.ToString();
				Find<Control>(frm, "txtUserEmail").Text = "anna@minta.hu";

				// no login name: the field is marked, nothing is said or saved
				Assert.Empty(Run(Find<Button>(frm, "btnLogin").PerformClick));
				Assert.Equal(DialogResult.None, frm.DialogResult);

				// With a login name but two different passwords, exactly one message is shown, the
				// form stays open, and no user can be found with the first password.
				Find<Control>(frm, "txtLoginName").Text = "kiss.anna";
				Assert.Contains("A megadott jelszavak nem egyeznek meg.", Assert.Single(Run(Find<Button>(frm, "btnLogin").PerformClick)));
				Assert.Equal(DialogResult.None, frm.DialogResult);
				Assert.Empty(new User().SelectUser("kiss.anna", "anna1").Tables[0].Rows);

				Find<Control>(frm, "txtPasswordAgain").Text = "anna1";
				Assert.Empty(Run(Find<Button>(frm, "btnLogin").PerformClick));
				Assert.Equal(DialogResult.OK, frm.DialogResult);
			}
			// The user must now exist exactly once, found by login name and password, with the
			// display name and the group the form was given.
			DataRow user = Assert.Single(new User().SelectUser("kiss.anna", "anna1").Tables[0].Rows.Cast<DataRow>());
			Assert.Equal("Kiss Anna", user["cUserName"].ToString());
			Assert.Equal(groupID.ToString(), new User().SelectByID(new Guid(user["uID"].ToString())).Tables[0].Rows[0]["uUserGroupRef"].ToString());
		}

		[Fact]
		public void GroupRightsTickedInUserAdminDecideTheMenusAtTheNextLogin()
		{
			Guid groupID = Guid.NewGuid();
			// The group name takes part of the Guid, so repeated runs on the same database give
			// distinct names.
			new UserGroup().Insert(groupID, "Raktárosok " + groupID.ToString().Substring(0, 4), "", false, true);
			new User().Insert(Guid.NewGuid(), "nagy.bela", "Nagy Béla", "bela1", groupID, false, false, false, "", false, false, "bela@minta.hu");
			using (frmUserAdminSelect frm = new frmUserAdminSelect())
			{
				Assert.Empty(Run(frm.Show));
				XPTable.Models.Table groups = Find<XPTable.Models.Table>(frm, "tableGroups");
				// The group's row is found by the Guid in its first cell. Selecting a cell in that
				// row is what loads the group's rights into the checkboxes below.
				int row = groups.TableModel.Rows.Cast<XPTable.Models.Row>().ToList().FindIndex(r => r.Cells[0].Text == groupID.ToString());
				groups.TableModel.Selections.SelectCell(row, 1);
				Find<CheckBox>(frm, "chkStockInEdit").Checked = true;
				Find<CheckBox>(frm, "chkDBSave").Checked = true;
				// Saving the ticked rights must show exactly one message, the one saying the
				// changes were saved.
				Assert.Contains("A módosításokat sikeresen elmentettük!", Assert.Single(Run(Find<Button>(frm, "btnSave").PerformClick)));
			}

			Assert.True(new frmLogin().Login("nagy.bela", "bela1"));
			using (frmMain main = new frmMain())
			{
				// After the login, EnableMenus must enable only the menus the group's ticked
				// rights cover. Partner selection, restore and user admin stay off, since those
				// boxes were never ticked.
				main.EnableMenus();
				Assert.True(Field<MenuItem>(main, "mnuStockInEdit").Enabled);
				Assert.True(Field<MenuItem>(main, "mnuDBSave").Enabled);
				Assert.False(Field<MenuItem>(main, "mnuPartnerSelect").Enabled);
				Assert.False(Field<MenuItem>(main, "mnuDBRestore").Enabled);
				Assert.False(Field<MenuItem>(main, "mnuUserAdmin").Enabled);
			}
		}

		[Fact]
		public void RestoreOfABackupDropsWhatWasSavedAfterIt()
		{
			// A unique temp folder keeps the backup file apart from any other file. AutoSavePath
			// points mnuDBSave at that folder.
			string folder = Path.Combine(Path.GetTempPath(), "cf-mentes-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			DataTable saved = SettingsRows();
			new Settings().SaveInvoiceSetting("AutoSavePath", folder);
			try
			{
				using (frmMain main = new frmMain())
				{
					// The save must report one success message and leave exactly one
					// CashFlow_*.dat file, which is the file restored below.
					Assert.Contains("Az adatbázist sikeresen kimentettük!", Assert.Single(Run(Field<MenuItem>(main, "mnuDBSave").PerformClick)));
					string backup = Assert.Single(Directory.GetFiles(folder, "CashFlow_*.dat"));

					Guid groupID = Guid.NewGuid();
					new UserGroup().Insert(groupID, "Mentés után", "", false, false);

					// the backup chosen in the file dialog, the question answered Yes
					Field<OpenFileDialog>(main, "fileDialog").FileName = backup;
					string[] seen = Run(Field<MenuItem>(main, "mnuDBRestore").PerformClick, f =>
					{
						// The handler only acts on a form that has an "Open" button, which it
						// clicks to accept the file name set above. For other forms it returns
						// false.
						Button open = All(f).OfType<Button>().FirstOrDefault(b => b.Text == "Open");
						if (open == null)
							return false;
						open.PerformClick();
						return true;
					});
					// Three texts are expected: the file dialog first, then the question and the
					// success message. The group added after the backup must be gone, and no
					// CashFlow_.idm may be left in the program folder.
					Assert.Equal(3, seen.Length);
					Assert.Contains("Biztos, hogy visszaállítja az adatbázist", seen[1]);
					Assert.Contains("Az adatbázist sikeresen visszaállítottuk!", seen[2]);
					Assert.Empty(new UserGroup().SelectByID(groupID).Tables[0].Rows);
					Assert.False(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CashFlow_.idm")));
				}
			}
			finally
			{
				Restore(saved);
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void AutoSaveRunsByThePeriodOfTheSettingsAndBacksUpOnlyWhenOn()
		{
			string folder = Path.Combine(Path.GetTempPath(), "cf-automentes-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			DataTable saved = SettingsRows();
			// The "DM" edition opens frmSettings, the dialog that holds the auto-save fields.
			string edition = Edition("DM");
			try
			{
				using (frmMain main = new frmMain())
				{
					Timer timer = Field<Timer>(main, "timerAutoSave");
					// Timer.OnTick is protected. Calling it through reflection raises Tick at
					// once, on this thread, without waiting for the interval.
					MethodInfo tick = typeof(Timer).GetMethod("OnTick", BindingFlags.NonPublic | BindingFlags.Instance);
					foreach (bool on in new[] { true, false })
					{
						Run(Field<MenuItem>(main, "mnuInvoiceSettings").PerformClick, f =>
						{
							Find<CheckBox>(f, "chkIsAutoSave").Checked = on;
							// In the on round a period of 3 minutes must give an interval of 3 ×
							// 60000 = 180000 ms. In the off round, unticking the box must stop the
							// timer.
							Find<NumericUpDown>(f, "numAutoSavePeriod").Value = on ? 3 : 0;
							Find<Control>(f, "txtAutoSavePath").Text = folder;
							Find<Button>(f, "btnSave").PerformClick();
							return true;
						});
						Assert.Equal(on, timer.Enabled);
						if (on)
							Assert.Equal(3 * 60000, timer.Interval);

						tick.Invoke(timer, new object[] { EventArgs.Empty });
						// After the on round's tick there is one backup. The count must still be
						// one after the off round's tick.
						Assert.Single(Directory.GetFiles(folder, "CashFlow_*.dat"));
					}
				}
			}
			finally
			{
				// The edition, the settings and the folder are put back even if an assertion
				// failed.
				Edition(edition);
				Restore(saved);
				Directory.Delete(folder, true);
			}
		}
	}
}
