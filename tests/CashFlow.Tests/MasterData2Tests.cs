/*
 * Drives the second group of master data forms, the action calendar, the user group editor and the
 * password form through their controls, then reads the stored rows back through the business
 * classes. Show and Click run inside Modal, where a 100 ms Windows Forms timer closes every loaded
 * modal box the step raises and returns the texts of those boxes. A test asserts an empty array
 * for an accepted step and a single entry for one refusal, or checks DialogResult when a form
 * refuses without a box.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CashFlow.BusinessLogic;
using Xunit;
using static CashFlow.Tests.ActionsTests;
using static CashFlow.Tests.StockCashShippingTests;

namespace CashFlow.Tests
{
	/// <summary>
	/// Master data II (agents, remarks, expenses, warehouses, currencies), the action calendar,
	/// user groups and the password change, each driven through its
	/// form as the user would: fields filled, buttons clicked on the shown (modeless) form.
	/// </summary>
	[Collection("db")]
	public class MasterData2Tests
	{
		static void Type(Form form, string name, string text)
		{
			Find<Control>(form, name).Text = text;
		}

		/// <summary>
		/// Runs the action and closes any modal box it opens (a warning or an error) once loaded,
		/// returning their texts, so a refusal is seen instead of blocking the run.
		/// </summary>
		static string[] Modal(Action action)
		{
			// One entry per closed modal: its caption, a colon, then the texts of its top-level
			// controls joined by spaces.
			System.Collections.Generic.List<string> closed = new System.Collections.Generic.List<string>();
			// A Windows Forms timer ticks on the UI thread whenever a message loop pumps,
			// including the loop of a ShowDialog or MessageBox opened inside the action, so a
			// blocking box is closed from within its own loop and the action can return.
			using (Timer timer = new Timer())
			{
				timer.Interval = 100;
				timer.Tick += delegate
				{
					// The snapshot is needed because Close removes the form from OpenForms, which
					// would break enumeration of the live collection.
					foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
						if (f.Modal && Loaded(f)) { closed.Add(f.Text + ": " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text))); f.Close(); }
				};
				timer.Start();
				action();
				Application.DoEvents();
				timer.Stop();
			}
			return closed.ToArray();
		}

		static void Show(Form form)
		{
			// Any box raised while the form loads, such as a load error, fails the test here.
			Assert.Empty(Modal(form.Show));
		}

		static string[] Click(Form form, string name)
		{
			return Modal(Find<Button>(form, name).PerformClick);
		}

		static string Cell(XPTable.Models.Table table, int row, int column)
		{
			return table.TableModel.Rows[row].Cells[column].Text;
		}

		[Fact]
		public void AgentEditSavesAnAgentOrALevelByTheFlag()
		{
			Agent agent = new Agent();
			Guid agentID, levelID;
			// Without IsAgentLevel the editor stores an agent, whose remark is kept.
			using (frmAgentEdit frm = new frmAgentEdit())
			{
				Show(frm);
				Type(frm, "txtName", "Kovács Ügynök");
				Type(frm, "txtRemark", "Dél");
				Assert.Empty(Click(frm, "btnSave"));
				agentID = frm.CurrentID;
			}
			using (frmAgentEdit frm = new frmAgentEdit())
			{
				// Set before Show, this switches the editor to levels, which hides the remark box.
				frm.IsAgentLevel = true;
				Show(frm);
				Assert.False(Find<Control>(frm, "txtRemark").Visible);
				Type(frm, "txtName", "Arany");
				// Refused without any box: the click returns no text, yet DialogResult stays None.
				Assert.Empty(Click(frm, "btnSave"));
				// The level's max commission is required; the agent's remark is not.
				Assert.Equal(DialogResult.None, frm.DialogResult);
				// A decimal comma; the read-back below expects 12.5, so the editor parses it that
				// way.
				Type(frm, "txtMaxCommission", "12,5");
				Assert.Empty(Click(frm, "btnSave"));
				Assert.Equal(DialogResult.OK, frm.DialogResult);
				levelID = frm.CurrentID;
			}

			// Agents and levels are stored apart: the agent's id finds no level, and the level's
			// id finds no agent.
			Assert.Equal("Dél", agent.SelectByID(agentID).Tables[0].Rows[0]["cRemark"].ToString());
			Assert.Empty(agent.SelectLevelByID(agentID).Tables[0].Rows);
			Assert.Equal(12.5, Convert.ToDouble(agent.SelectLevelByID(levelID).Tables[0].Rows[0]["nMaxCommission"]));
			Assert.Empty(agent.SelectByID(levelID).Tables[0].Rows);

			// Opening by id loads the saved level; the rename must leave its stored commission of
			// 12.5 untouched.
			using (frmAgentEdit frm = new frmAgentEdit(levelID))
			{
				frm.IsAgentLevel = true;
				Show(frm);
				Assert.Equal("Arany", Find<Control>(frm, "txtName").Text);
				Type(frm, "txtName", "Ezüst");
				Click(frm, "btnSave");
			}
			Assert.Equal("Ezüst", agent.SelectLevelByID(levelID).Tables[0].Rows[0]["cName"].ToString());
			Assert.Equal(12.5, Convert.ToDouble(agent.SelectLevelByID(levelID).Tables[0].Rows[0]["nMaxCommission"]));
		}

		[Fact]
		public void ExpensePickerReturnsOnlyAThirdLevelEntry()
		{
			using (frmExpense frm = new frmExpense())
			{
				// In picker mode btnSelect sets DialogResult to OK and exposes SelectedExpense.
				frm.IsSelected = true;
				Show(frm);
				Type(frm, "txtName", "Anyagköltség");
				// A main entry, then a sub of it and a sub of that sub: only the third level
				// enables btnSelect, and btnInsertSub is disabled there, so no fourth level can be
				// added.
				Click(frm, "btnInsertMain");
				Assert.False(Find<Button>(frm, "btnSelect").Enabled);
				Type(frm, "txtName", "Irodaszer");
				Click(frm, "btnInsertSub");
				Assert.False(Find<Button>(frm, "btnSelect").Enabled);
				Type(frm, "txtName", "Papír");
				Click(frm, "btnInsertSub");
				Assert.True(Find<Button>(frm, "btnSelect").Enabled);
				Assert.False(Find<Button>(frm, "btnInsertSub").Enabled);

				Assert.Empty(Click(frm, "btnSelect"));
				Assert.Equal(DialogResult.OK, frm.DialogResult);
				// GetExpense lists third-level entries; Single holds only while no other
				// third-level expense exists in the database.
				DataTable level3 = CashPoint.GetExpense().Tables[0];
				Assert.Single(level3.Rows);
				Assert.Equal(level3.Rows[0]["uID"].ToString(), frm.SelectedExpense.ToString());
				Assert.Equal("Papír", level3.Rows[0]["cName"].ToString());
			}
		}

		[Fact]
		public void StockListInsertsModifiesDeletesAndRefusesAnEmptyName()
		{
			Stock stock = new Stock();
			int before = stock.SelectAll().Tables[0].Rows.Count;
			using (frmStockSelect frm = new frmStockSelect())
			{
				Show(frm);
				Type(frm, "txtName", "Központi raktár");
				Click(frm, "btnInsert");
				Type(frm, "txtName", "Bolt");
				Click(frm, "btnInsert");
				Type(frm, "txtName", "Fő raktár");
				// Modify renames the warehouse just inserted, so the second name disappears; the
				// empty-name insert after it adds nothing, leaving exactly two new rows.
				Click(frm, "btnModify");
				Type(frm, "txtName", "");
				Click(frm, "btnInsert");

				DataTable rows = stock.SelectAll().Tables[0];
				Assert.Equal(before + 2, rows.Rows.Count);
				Assert.Contains(rows.Rows.Cast<DataRow>(), r => r["cName"].ToString() == "Fő raktár");
				Assert.DoesNotContain(rows.Rows.Cast<DataRow>(), r => r["cName"].ToString() == "Bolt");
			}
		}

		[Fact]
		public void CurrencyRatesMayNotOverlap()
		{
			Currency currency = new Currency();
			using (frmCurrency frm = new frmCurrency())
			{
				Show(frm);
				Type(frm, "txtCurrency", "Euró");
				Type(frm, "txtShort", "EUR");
				Click(frm, "btnInsert");
				// A one-month rate at 390,5 is accepted; the second range starts inside it, so the
				// same button shows one box and the grid keeps one rate.
				Find<DateTimePicker>(frm, "dtpFrom").Value = new DateTime(2024, 1, 1);
				Find<DateTimePicker>(frm, "dtpTo").Value = new DateTime(2024, 1, 31);
				Type(frm, "txtPrice", "390,5");
				Assert.Empty(Click(frm, "btnItemInsert"));
				Find<DateTimePicker>(frm, "dtpFrom").Value = new DateTime(2024, 1, 20);
				Find<DateTimePicker>(frm, "dtpTo").Value = new DateTime(2024, 2, 10);
				Assert.Single(Click(frm, "btnItemInsert"));
				Assert.Equal(1, Table(frm, "tableItems").RowCount);
			}

			// Single finds the currency by its short code, so only one EUR row may exist.
			DataRow eur = currency.SelectAll().Tables[0].Rows.Cast<DataRow>().Single(r => r["cCurrencyShort"].ToString() == "EUR");
			Guid currID = new Guid(eur["uID"].ToString());
			DataRow rate = currency.SelectAllItem(currID).Tables[0].Rows[0];
			Assert.Equal(390.5, Convert.ToDouble(rate["nCurrPrice"]));
			Guid rateID = new Guid(rate["uID"].ToString());

			// With Guid.Empty as the rate id, a range ending on the stored rate's first day
			// clashes, so a shared day counts as overlap, while one starting the day after its
			// last day is accepted.
			Assert.False(currency.IsCurrItemDateOk(currID, Guid.Empty, new DateTime(2023, 12, 20), new DateTime(2024, 1, 1)));
			Assert.True(currency.IsCurrItemDateOk(currID, Guid.Empty, new DateTime(2024, 2, 1), new DateTime(2024, 2, 29)));
			// A rate does not clash with itself when it is modified.
			Assert.True(currency.IsCurrItemDateOk(currID, rateID, new DateTime(2024, 1, 5), new DateTime(2024, 2, 5)));
		}

		[Fact]
		public void CalendarEntryIsListedOnItsDaysAndPicked()
		{
			// One entry made with the Classing flag and one with ActionsPeriod; the calendar
			// combos pick them at index 1, and the period name shown in the grid confirms the
			// pick.
			NewName(f => f.Classing = true, "Kávék");
			NewName(f => f.ActionsPeriod = true, "Tavaszi akció");

			using (frmActionsCalendarEdit frm = new frmActionsCalendarEdit())
			{
				frm.IsSelected = true;
				Show(frm);
				Click(frm, "btnInsert");
				Assert.Equal(0, Table(frm, "table").RowCount);

				Find<ComboBox>(frm, "cmbActionsPeriod").SelectedIndex = 1;
				Find<ComboBox>(frm, "cmbClassing").SelectedIndex = 1;
				// The entry covers yesterday through ten days ahead; dtpDate filters the grid to
				// entries covering that day, so day eleven shows none and today shows it again.
				Find<DateTimePicker>(frm, "dtpStart").Value = DateTime.Today.AddDays(-1);
				Find<DateTimePicker>(frm, "dtpEnd").Value = DateTime.Today.AddDays(10);
				Assert.Empty(Click(frm, "btnInsert"));

				XPTable.Models.Table table = Table(frm, "table");
				Assert.Equal(1, table.RowCount);
				Assert.Equal("Tavaszi akció", Cell(table, 0, 1));
				Find<DateTimePicker>(frm, "dtpDate").Value = DateTime.Today.AddDays(11);
				Assert.Equal(0, table.RowCount);
				Find<DateTimePicker>(frm, "dtpDate").Value = DateTime.Today;
				Click(frm, "btnSelect");

				Assert.Equal(DialogResult.OK, frm.DialogResult);
				// The chosen id is compared with the first calendar row loaded for today, which is
				// the entry made above.
				Assert.Equal(new Actions().LoadActionsCalendar(DateTime.Today).Tables[0].Rows[0]["uID"].ToString(), frm.ActionsCalendarID.ToString());
			}
		}

		[Fact]
		public void UserGroupIsSavedWithItsFlagsAndReadBack()
		{
			Guid id;
			using (frmUserAdminGroupEdit frm = new frmUserAdminGroupEdit())
			{
				Show(frm);
				Click(frm, "btnSave");
				Assert.Equal(DialogResult.None, frm.DialogResult);
				Type(frm, "txtName", "Raktárosok");
				Find<CheckBox>(frm, "chkIsStock").Checked = true;
				Click(frm, "btnSave");
				Assert.Equal(DialogResult.OK, frm.DialogResult);
				id = frm.CurrentID;
			}
			using (frmUserAdminGroupEdit frm = new frmUserAdminGroupEdit(id))
			{
				Show(frm);
				Assert.Equal("Raktárosok", Find<Control>(frm, "txtName").Text);
				// The reopened editor restores the checked flag and leaves the unchecked office
				// flag clear.
				Assert.True(Find<CheckBox>(frm, "chkIsStock").Checked);
				Assert.False(Find<CheckBox>(frm, "chkIsOffice").Checked);
			}
		}

		[Fact]
		public void PasswordChangesOnlyWithTheOldPasswordAndTwoEqualNewOnes()
		{
			Guid id = Guid.NewGuid();
			// A user whose password is the stored string regi; setting actUser.UserID makes it the
			// user whose password the form changes.
			new User().Insert(id, "jelszo.teszt", "Jelszó Teszt", "regi", Guid.Empty, false, false, false, "", false, false, "");
			CashFlow.Helpers.actUser.UserID = id.ToString();

			using (frmPasswordChange frm = new frmPasswordChange())
			{
				Show(frm);
				Type(frm, "txtOldPassword", "rossz");
				Type(frm, "txtPassword", "uj");
				Type(frm, "txtPasswordAgain", "uj");
				Assert.Single(Click(frm, "btnSave"));
				Type(frm, "txtOldPassword", "regi");
				// The old password is right this time, but the repeated new one differs, and
				// txtPassword still holds uj from before: one box again, no result, and the old
				// password still logs in.
				Type(frm, "txtPasswordAgain", "uj2");
				Assert.Single(Click(frm, "btnSave"));
				Assert.Equal(DialogResult.None, frm.DialogResult);
				Assert.Single(new User().SelectUser("jelszo.teszt", "regi").Tables[0].Rows);

				Type(frm, "txtPasswordAgain", "uj");
				// With both new fields equal the save passes; afterwards only the new password
				// finds the user.
				Assert.Empty(Click(frm, "btnSave"));
				Assert.Equal(DialogResult.OK, frm.DialogResult);
			}
			Assert.Empty(new User().SelectUser("jelszo.teszt", "regi").Tables[0].Rows);
			Assert.Single(new User().SelectUser("jelszo.teszt", "uj").Tables[0].Rows);
		}
	}
}
