/*
 * Checks that the upgrade ends at version 71 and that a second run adds no table. It then replays
 * the upgrade from version 17 over a paid invoice with a fractional sum, and puts the shared file
 * back afterwards.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using CashFlow.BusinessLogic;
using Xunit;

namespace CashFlow.Tests
{
	[Collection("db")]
	public class DatabaseTests
	{
		[Fact]
		public void UpdateReachesTheLastVersionAndASecondRunChangesNothing()
		{
			Settings settings = new Settings();
			Assert.Equal("71", settings.ReadInvoiceSetting("DatabaseVersion"));
			string tables = Helpers.SQLOneValue("COUNT(*)", "sqlite_master", "type = 'table'");

			Database.Update();

			Assert.Equal("71", settings.ReadInvoiceSetting("DatabaseVersion"));
			Assert.Equal(tables, Helpers.SQLOneValue("COUNT(*)", "sqlite_master", "type = 'table'"));

			// A version 17 database with a paid invoice of a fractional sum taken through the rest of
			// the update (PayOut is made at 18); the shared file is put back after.
			string file = BusinessLogic.Helpers.GetDatabaseFile();
			File.Copy(file, file + ".saved", true);
			// The test caps the first Update at 17 through this private static, then raises it to
			// 71 so the second Update runs the remaining steps.
			FieldInfo last = typeof(Database).GetField("m_ActDbVersion", BindingFlags.Static | BindingFlags.NonPublic);
			try
			{
				File.Delete(file);
				Database.Create();
				last.SetValue(null, 17);
				Database.Update();
				last.SetValue(null, 71);
				SqlHelpers.RunSql("INSERT INTO Invoice (uID, cInvoiceNumber, cType, bIsPaid, nBruttoSum, dTransferPayDate) VALUES (?, 'K1', 'SZLAKI', '1', ?, ?)", Guid.NewGuid().ToString(), 1234.5, new DateTime(2024, 5, 6));

				Database.Update();

				Assert.Equal("71", settings.ReadInvoiceSetting("DatabaseVersion"));
				// Under the fixture's hu-HU culture this expects "1234,5", so the fractional half
				// must reach PayOut instead of being rounded away.
				Assert.Equal((1234.5).ToString(), Helpers.SQLOneValue("nBrutto", "PayOut", ""));
			}
			finally
			{
				// This is reset in finally so that a failed assertion cannot leave later Update
				// calls stopping at 17 for the rest of the collection.
				last.SetValue(null, 71);
				File.Copy(file + ".saved", file, true);
				File.Delete(file + ".saved");
			}
		}
	}
}
