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

		[Fact]
		public void VtszKshInsertUpdateDeleteByTheInsertedID()
		{
			VtszKsh vtsz = new VtszKsh();
			Guid id = Guid.NewGuid();
			vtsz.Insert(id, "27", "8471", "Számítógép");

			vtsz.Update(id, "5", "8471", "Könyv");
			DataRow row = vtsz.SelectByID(id).Tables[0].Rows[0];
			Assert.Equal("5", row["cVatCategoryID"]);
			Assert.Equal("Könyv", row["cRemark"]);
			Assert.Equal(id, vtsz.SelectByKshNumber("8471"));

			vtsz.Delete(id);
			Assert.Equal("0", vtsz.SelectByID(id).Tables[0].Rows[0]["bIsActive"]);
		}
	}
}
