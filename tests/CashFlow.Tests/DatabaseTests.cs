using System;
using System.Data;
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
		}
	}
}
