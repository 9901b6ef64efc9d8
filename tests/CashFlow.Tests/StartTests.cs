/*
 * Exercises the program's start through its real forms against the shared "db" collection. The
 * tests cover login, menu enabling from a group's rights, the main window's items opening lists,
 * saving own data and opening the help. Records are inserted first, and the forms then read them
 * back from the database. They share process-wide state: the static CashFlow.Helpers.actUser and,
 * in the help test, PATH and the current directory. Field and Run come from StockCashShippingTests
 * through the static import.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CashFlow.BusinessLogic;
using Xunit;
using static CashFlow.Tests.StockCashShippingTests;

namespace CashFlow.Tests
{
	/// <summary>
	/// The start: the login, the menus by the group's rights, the own data, the help.
	/// </summary>
	[Collection("db")]
	public class StartTests
	{
		[Fact]
		public void LoginAcceptsTheUserAndRefusesAWrongPassword()
		{
			Guid groupID = Guid.NewGuid();
			new UserGroup().Insert(groupID, "Pénztárosok", "", false, false);
			Guid userID = Guid.NewGuid();
			new User().Insert(userID, "kata", "Kovács Kata", "titok", groupID, false, false, true, "", false, false, "");

			frmLogin login = new frmLogin();
			// The wrong password is tried first, so the later asserts on actUser come from the
			// successful login only.
			Assert.False(login.Login("kata", "rossz"));
			// Jet compares text without case: the name in capitals is the same user
			Assert.True(login.Login("KATA", "titok"));

			// A successful Login fills the static actUser, which the rest of the program reads as
			// the current user.
			Assert.Equal(userID.ToString(), CashFlow.Helpers.actUser.UserID);
			Assert.Equal("kata", CashFlow.Helpers.actUser.UserLogin);
			Assert.Equal("Kovács Kata", CashFlow.Helpers.actUser.UserName);
			Assert.Equal(groupID, CashFlow.Helpers.actUser.UserGroupID);
			Assert.False(CashFlow.Helpers.actUser.UserIsAdmin);
			Assert.True(CashFlow.Helpers.actUser.CashPointAccess);
		}

		[Fact]
		public void EnableMenusEnablesExactlyTheRightsOfTheGroup()
		{
			// With no rights, the result is the baseline of items the main window enables anyway.
			// Removing it from the second set leaves exactly what the two rights switched on: a
			// menu item and a task or side bar item for each.
			HashSet<string> none = EnabledItemsFor();
			HashSet<string> some = EnabledItemsFor("InvoiceSelect", "DBSave");

			some.ExceptWith(none);
			Assert.Equal(new HashSet<string> { "mnuInvoiceSelect", "expMenuInvoiceSelect", "mnuDBSave", "mozDBSave" }, some);
		}

		/// <summary>
		/// The enabled menu, task and side bar items of the main window for a user of a new group
		/// with the given rights.
		/// </summary>
		private static HashSet<string> EnabledItemsFor(params string[] rights)
		{
			Guid groupID = Guid.NewGuid();
			new UserGroup().Insert(groupID, "Csoport " + groupID, "", false, false);
			foreach (string right in rights)
				new UserGroupRight().Insert(groupID.ToString(), right);
			Guid userID = Guid.NewGuid();
			// The "N" format gives 32 hex digits without hyphens, so each call gets its own login
			// name.
			new User().Insert(userID, "u" + userID.ToString("N"), "Felhasználó", "x", groupID, false, false, false, "", false, false, "");
			// EnableMenus works from this user rather than from whoever logged in earlier.
			CashFlow.Helpers.actUser.UserID = userID.ToString();
			CashFlow.Helpers.actUser.UserIsAdmin = false;

			HashSet<string> enabled = new HashSet<string>();
			using (frmMain main = new frmMain())
			{
				main.EnableMenus();
				// Menu items are not Controls, so both kinds are checked; the field name is what
				// gets collected.
				foreach (FieldInfo field in typeof(frmMain).GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
				{
					object item = field.GetValue(main);
					if ((item is MenuItem && ((MenuItem)item).Enabled) || (item is Control && ((Control)item).Enabled))
						enabled.Add(field.Name);
				}
			}
			return enabled;
		}

		[Fact]
		public void StockReportMenuAndCashListTaskItemOpenTheirLists()
		{
			using (frmMain main = new frmMain())
			{
				Panel panel = Field<Panel>(main, "pnlMain");
				Field<MenuItem>(main, "mnuStockReport").PerformClick();
				// An opened list lands in pnlMain under its form's type name.
				Assert.IsType<frmStockInOutSelect>(panel.Controls["frmStockInOutSelect"]);
				// Control.OnClick is protected, so the task item is clicked through reflection.
				typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(Field<Control>(main, "expMenuCashPointList"), new object[] { EventArgs.Empty });
				Assert.IsType<frmCashPointAnalyze>(panel.Controls["frmCashPointAnalyze"]);
			}
		}

		[Fact]
		public void OwnDataIsSavedAndReadBack()
		{
			using (frmOwnData form = new frmOwnData())
			{
				form.Show();
				form.Controls["txtName"].Text = "Minta Kft.";
				form.Controls["txtCity"].Text = "Győr";
				form.Controls["txtTaxNumber"].Text = "12345678-2-08";
				((Button)form.Controls["panel1"].Controls["btnSave"]).PerformClick();
			}
			// A new form reads the values back from the database, not from the first form's
			// memory.
			using (frmOwnData form = new frmOwnData())
			{
				form.Show();
				Assert.Equal("Minta Kft.", form.Controls["txtName"].Text);
				Assert.Equal("Győr", form.Controls["txtCity"].Text);
				Assert.Equal("12345678-2-08", form.Controls["txtTaxNumber"].Text);
			}
		}

		[Fact]
		public void HelpMenuOpensTheHelpBesideTheProgram()
		{
			// An opener found by name first on PATH, noting the file it was asked to open
			string folder = Path.Combine(Path.GetTempPath(), "cf-sugo-" + Guid.NewGuid().ToString("N"));
			string opened = Path.Combine(folder, "opened.txt");
			Directory.CreateDirectory(folder);
			// The fake opener resolves its argument against its working directory. It writes to a
			// ".new" file and moves it into place, so the polling below never reads a half-written
			// file.
			File.WriteAllText(Path.Combine(folder, "xdg-open"), "#!/bin/sh\necho \"$(pwd)/$1\" > \"" + opened + ".new\" && mv \"" + opened + ".new\" \"" + opened + "\"\n");
			Process.Start("chmod", "+x " + Path.Combine(folder, "xdg-open")).WaitForExit();
			string path = Environment.GetEnvironmentVariable("PATH"), directory = Environment.CurrentDirectory;
			// Prepending the folder puts this opener ahead of any system one.
			Environment.SetEnvironmentVariable("PATH", folder + ":" + path);
			// started in the program's folder, as the README's start command does
			Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
			try
			{
				using (frmMain main = new frmMain())
					Assert.Empty(Run(Field<MenuItem>(main, "mnuHelp").PerformClick));
				// The opener runs as a separate process, so this waits up to 100 × 100 ms = 10 s.
				for (int i = 0; i < 100 && !File.Exists(opened); i++)
					Thread.Sleep(100);
				string help = Path.GetFullPath(File.ReadAllText(opened).Trim());
				Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", "Tartalomjegyzék.pdf"), help);
				// "%PDF-" is the header every PDF file starts with.
				Assert.StartsWith("%PDF-", File.ReadAllText(help));
			}
			finally
			{
				// Restoring in finally keeps later tests from inheriting the fake PATH or folder.
				Environment.SetEnvironmentVariable("PATH", path);
				Environment.CurrentDirectory = directory;
				Directory.Delete(folder, true);
			}
		}
	}
}
