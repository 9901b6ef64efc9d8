using System;
using System.Globalization;
using System.IO;
using CashFlow.BusinessLogic;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CashFlow.Tests
{
	/// <summary>
	/// A fresh CashFlow.mdb beside the tests, made and upgraded as the start does, in the
	/// Hungarian culture the program runs with.
	/// </summary>
	public class DatabaseFixture
	{
		public DatabaseFixture()
		{
			// As the start sets it: the short date of a Hungarian Windows, which the code cuts to 10
			// characters.
			CultureInfo culture = new CultureInfo("hu-HU");
			culture.DateTimeFormat.ShortDatePattern = "yyyy.MM.dd.";
			CultureInfo.DefaultThreadCurrentCulture = culture;
			System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			File.Delete(BusinessLogic.Helpers.GetDatabaseFile());
			Database.Create();
			Database.Update();
		}
	}

	[CollectionDefinition("db")]
	public class DatabaseCollection : ICollectionFixture<DatabaseFixture> { }
}
