using System;
using System.Data;
using CashFlow.BusinessLogic;
using Xunit;

namespace CashFlow.Tests
{
	/// <summary>
	/// What the code relies on from Jet, through the Jet stand-in and the program's own SQL.
	/// </summary>
	[Collection("db")]
	public class JetTests
	{
		[Fact]
		public void BitColumnsReadAsBooleanAndTextComparesWithoutCase()
		{
			User user = new User();
			Guid id = Guid.NewGuid();
			user.Insert(id, "Kovács.Éva", "Kovács Éva", "Titok1", true, false, true, "1234");

			DataRow row = user.SelectByID(id).Tables[0].Rows[0];
			Assert.True(bool.Parse(row["bIsAdmin"].ToString()));
			Assert.False(bool.Parse(row["bIsSpeditorAdmin"].ToString()));

			Assert.Equal(1, user.SelectUser("KOVÁCS.ÉVA", "Titok1").Tables[0].Rows.Count);
			Assert.Equal(1, SqlHelpers.RunSqlReturnDataSet("select * from [User] where uID = '{" + id.ToString().ToUpper() + "}'").Tables[0].Rows.Count);
		}

		[Fact]
		public void HungarianDatesAndNumbersAreReadAsJetReadsThem()
		{
			Guid id = Guid.NewGuid();
			DateTime day = new DateTime(2024, 1, 5, 12, 30, 0);
			SqlHelpers.RunSql("INSERT INTO Invoice (uID, cType, nBruttoSum, dCreationDate) VALUES ('" + id + "', 'TEST', '12,5', " + Helpers.dSQLstr(day.ToString()) + ")");

			DataSet ds = SqlHelpers.RunSqlReturnDataSet("select dCreationDate, nBruttoSum, Switch(nBruttoSum > 10, 'sok', True, 'kevés') as cSize, Date() - dCreationDate as nDays from Invoice where cType = 'test' and dCreationDate >= DateValue('2024. 01. 05.') and dCreationDate < " + Helpers.dSQLstr("2024.01.06"));
			DataRow row = ds.Tables[0].Rows[0];
			Assert.Equal(new DateTime(2024, 1, 5), (DateTime)row["dCreationDate"]);
			Assert.Equal(12.5, (double)row["nBruttoSum"]);
			Assert.Equal("sok", row["cSize"]);
			Assert.Equal((DateTime.Today - new DateTime(2024, 1, 5)).TotalDays, Convert.ToDouble(row["nDays"]));
		}

		[Fact]
		public void FailingStatementRaisesAnErrorThatExHelpersLists()
		{
			Exception ex = Assert.ThrowsAny<Exception>(() => SqlHelpers.RunSqlReturnDataSet("select nNoSuchColumn from Settings"));
			Assert.Contains("nNoSuchColumn", ExHelpers.FormatExceptionString(ex));
		}
	}
}
