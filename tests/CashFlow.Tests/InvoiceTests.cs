using System;
using System.Collections;
using System.Data;
using CashFlow.BusinessLogic;
using Xunit;

namespace CashFlow.Tests
{
	/// <summary>
	/// The Invoice and Outbox business logic on a fresh database: documents made and saved the
	/// way the editors and report viewers do it.
	/// </summary>
	[Collection("db")]
	public class InvoiceTests
	{
		private readonly Invoice invoice = new Invoice();

		private static Guid NewPartner(string name)
		{
			Guid id = Guid.NewGuid();
			SqlHelpers.RunSql("INSERT INTO Partner (uID, cName, cZip, cCity, cAddress, bIsActive) VALUES (?, ?, '6720', 'Szeged', 'Fő utca 1.', '1')", id.ToString(), name);
			return id;
		}

		private static Guid NewProduct(string name, double stock)
		{
			Guid id = Guid.NewGuid();
			SqlHelpers.RunSql("INSERT INTO Product (uID, cName, nBuyPriceNetto, nTotalNumber, bIsTM) VALUES (?, ?, 60, ?, 0)", id.ToString(), name, stock);
			return id;
		}

		private static double Stock(Guid product)
		{
			return Convert.ToDouble(SqlHelpers.RunSqlReturnDataSet("SELECT nTotalNumber FROM Product WHERE uID = ?", product.ToString()).Tables[0].Rows[0][0]);
		}

		private static ArrayList Items(params object[] productQuantityPriceVat)
		{
			ArrayList items = new ArrayList();
			for (int i = 0; i < productQuantityPriceVat.Length; i += 4)
				items.Add(new BusinessLogic.Helpers.InvoiceProductItem("Termék " + i, (double)productQuantityPriceVat[i + 1], 0,
					(double)productQuantityPriceVat[i + 2], 0, (Guid)productQuantityPriceVat[i], "", "db", (double)productQuantityPriceVat[i + 3], "8471", ""));
			return items;
		}

		private DataSet Data(Guid partner, ArrayList items, Guid orderID, string orderNumber, Guid carryID, string carryNumber)
		{
			return invoice.CreateInvoiceData(partner, "Vevő Kft.", "6720", "Szeged", "Fő utca 1.", "12345678-2-06", "ATUT",
				DateTime.Today, DateTime.Today, DateTime.Today.AddDays(8), "0", "0", "", "megjegyzés", items,
				orderID, orderNumber, carryID, carryNumber, false, false, "admin", "", "", false,
				Guid.Empty, "", "", "", 0, 0, false, "", "");
		}

		private static DataRow Row(Guid id)
		{
			return new Invoice().SelectByID(id).Tables[0].Rows[0];
		}

		private static int Serial(string number)
		{
			return int.Parse(number.Substring(number.Length - 5));
		}

		[Fact]
		public void InvoiceWithTwoItemsIsSavedWithItsTotalsAndReadBack()
		{
			Guid partner = NewPartner("Vevő Kft.");
			Guid a = NewProduct("Asztal", 10), b = NewProduct("Szék", 10);
			Guid id = invoice.Save(Data(partner, Items(a, 2.0, 100.0, 27.0, b, 3.0, 50.0, 5.0), Guid.Empty, "", Guid.Empty, ""), Items(a, 2.0, 100.0, 27.0, b, 3.0, 50.0, 5.0), "SZLAKI");

			DataRow row = Row(id);
			Assert.Equal("SZLAKI", row["cType"]);
			Assert.Equal(partner.ToString(), row["uBuyerPartnerID"]);
			Assert.Equal("Vevő Kft.", row["cBuyerName"]);
			// 200 at 27 % gives 54, 150 at 5 % gives 7.5, rounded to 8 forints on its group.
			Assert.Equal(350.0, Convert.ToDouble(row["nNettoSum"]));
			Assert.Equal(62.0, Convert.ToDouble(row["nVatSum"]));
			Assert.Equal(412.0, Convert.ToDouble(row["nBruttoSum"]));
			Assert.Equal(8.0, Stock(a));

			ArrayList items = invoice.CreateInvoiceItems(id);
			Assert.Equal(2, items.Count);
			Assert.Equal(3.0, ((BusinessLogic.Helpers.InvoiceProductItem)items[1]).Quantity);
			Assert.Equal(5.0, ((BusinessLogic.Helpers.InvoiceProductItem)items[1]).Vat);

			DataRow print = invoice.CreateInvoiceData(id).Tables[0].Rows[0];
			Assert.Equal(row["cInvoiceNumber"].ToString(), print["invoiceNumber"]);
			Assert.Equal("Átutalás", print["payMode"]);
			Assert.Equal("412", print["sumBrutto"]);
			Assert.Equal("200", print["vatBase20"]);
			Assert.Equal("8", print["vatValue5"]);
			Assert.Equal("0,5", print["vatError5"]);
			Assert.Equal("Négyszáztizenkettő", print["sumBruttoInWord"]);
		}

		[Fact]
		public void EachDocumentTypeHasItsOwnNumberSeries()
		{
			Guid partner = NewPartner("Sorszám Bt.");
			Guid p = NewProduct("Lámpa", 100);
			string first = invoice.SelectInvoiceNumber(invoice.Save(Data(partner, Items(p, 1.0, 10.0, 27.0), Guid.Empty, "", Guid.Empty, ""), Items(p, 1.0, 10.0, 27.0), "SZLAKI"));
			string second = invoice.SelectInvoiceNumber(invoice.Save(Data(partner, Items(p, 1.0, 10.0, 27.0), Guid.Empty, "", Guid.Empty, ""), Items(p, 1.0, 10.0, 27.0), "SZLAKI"));
			string carry = invoice.SelectInvoiceNumber(invoice.Save(Data(partner, Items(p, 1.0, 10.0, 27.0), Guid.Empty, "", Guid.Empty, ""), Items(p, 1.0, 10.0, 27.0), "SZALKI"));
			string next = invoice.GetNextStockInNumber();
			string stockIn = invoice.SelectInvoiceNumber(invoice.Save(Data(partner, Items(p, 1.0, 10.0, 27.0), Guid.Empty, "", Guid.Empty, ""), Items(p, 1.0, 10.0, 27.0), "RAKBE"));
			Guid parked = invoice.Save(Data(partner, Items(p, 1.0, 10.0, 27.0), Guid.Empty, "", Guid.Empty, ""), Items(p, 1.0, 10.0, 27.0), "SZLAKI_TMP");

			string year = DateTime.Today.Year + "/";
			Assert.StartsWith(year, first);
			Assert.Equal(Serial(first) + 1, Serial(second));
			Assert.StartsWith(year + new Settings().ReadInvoiceSetting("PrefixCarryOut"), carry);
			Assert.Equal(next, stockIn);
			Assert.StartsWith(year + "RB", stockIn);
			Assert.NotEqual(next, invoice.GetNextStockInNumber());
			Assert.Equal("", invoice.SelectInvoiceNumber(parked));
			invoice.DeleteInvoiceInProgress(parked);
			Assert.Equal(0, invoice.SelectByID(parked).Tables[0].Rows.Count);
		}

		[Fact]
		public void StornoNegatesTheItemsAndMarksTheCancelledInvoice()
		{
			Guid partner = NewPartner("Sztornó Kft.");
			Guid p = NewProduct("Polc", 20);
			Guid id = invoice.Save(Data(partner, Items(p, 4.0, 250.0, 27.0), Guid.Empty, "", Guid.Empty, ""), Items(p, 4.0, 250.0, 27.0), "SZLAKI");

			ArrayList stornoItems = invoice.CreateInvoiceStornoItems(invoice.CreateInvoiceItems(id));
			DataSet stornoData = invoice.CreateInvoiceStornoData(invoice.CreateInvoiceData(id), id, "SZLAKI");
			Assert.Equal("-1 270", stornoData.Tables[0].Rows[0]["sumBrutto"]);
			Guid storno = invoice.Save(stornoData, stornoItems, "SZLAKI");

			Assert.True(invoice.InvoiceIsStorno(storno));
			Assert.False(invoice.InvoiceIsStorno(id));
			Assert.Equal(invoice.SelectInvoiceNumber(storno), invoice.SelectInvoiceStornoNumber(id));
			Assert.Equal(invoice.SelectInvoiceNumber(id), invoice.SelectInvoiceStornoNumber(storno));
			Assert.Equal(-1270.0, Convert.ToDouble(Row(storno)["nBruttoSum"]));
			Assert.Equal(-4.0, ((BusinessLogic.Helpers.InvoiceProductItem)invoice.CreateInvoiceItems(storno)[0]).Quantity);
			Assert.Equal(20.0, Stock(p));
		}

		[Fact]
		public void OrderBecomesDeliveryNoteWithShortageThenInvoice()
		{
			Guid partner = NewPartner("Rendelő Zrt.");
			Guid a = NewProduct("Kábel", 50), b = NewProduct("Dugó", 50);
			Guid order = invoice.Save(Data(partner, Items(a, 10.0, 100.0, 27.0, b, 5.0, 20.0, 27.0), Guid.Empty, "", Guid.Empty, ""), Items(a, 10.0, 100.0, 27.0, b, 5.0, 20.0, 27.0), "ORDER");
			string orderNumber = invoice.SelectInvoiceNumber(order);

			Guid carry = invoice.Save(Data(partner, Items(a, 7.0, 100.0, 27.0, b, 5.0, 20.0, 27.0), order, orderNumber, Guid.Empty, ""), Items(a, 7.0, 100.0, 27.0, b, 5.0, 20.0, 27.0), "SZALKI");
			string carryNumber = invoice.SelectInvoiceNumber(carry);
			Assert.Equal(carryNumber, Row(order)["cOrderCarryNumber"]);
			Assert.Equal(order.ToString(), Row(carry)["uCarryOrderID"]);
			Assert.Equal(43.0, Stock(a));

			DataSet shortage = SqlHelpers.RunSqlReturnDataSet("SELECT uID, cType FROM Invoice WHERE cDiffInvoiceID = ?", carry.ToString());
			Assert.Equal("CARRYDIFF", shortage.Tables[0].Rows[0]["cType"]);
			ArrayList missing = invoice.CreateInvoiceItems(new Guid(shortage.Tables[0].Rows[0]["uID"].ToString()));
			Assert.Single(missing);
			Assert.Equal(-3.0, ((BusinessLogic.Helpers.InvoiceProductItem)missing[0]).Quantity);

			Guid bill = invoice.Save(Data(partner, invoice.CreateInvoiceItems(carry), Guid.Empty, orderNumber, carry, carryNumber), invoice.CreateInvoiceItems(carry), "SZLAKI");
			Assert.Equal(invoice.SelectInvoiceNumber(bill), Row(carry)["cCarryInvoiceNumber"]);
			Assert.Equal(carryNumber, Row(bill)["cCarryInvoiceNumber"]);
			Assert.Equal(43.0, Stock(a));
			Assert.Equal(0, SqlHelpers.RunSqlReturnDataSet("SELECT uID FROM Invoice WHERE cDiffInvoiceID = ?", bill.ToString()).Tables[0].Rows.Count);
		}

		[Fact]
		public void DroppedOrderGoesIntoAShortageDocument()
		{
			Guid partner = NewPartner("Elvetett Kft.");
			Guid p = NewProduct("Csavar", 5);
			Guid order = invoice.Save(Data(partner, Items(p, 6.0, 10.0, 27.0), Guid.Empty, "", Guid.Empty, ""), Items(p, 6.0, 10.0, 27.0), "ORDER");

			DataSet data = invoice.CreateInvoiceData(order);
			ArrayList items = invoice.CreateInvoiceItems(order);
			foreach (BusinessLogic.Helpers.InvoiceProductItem item in items)
			{
				item.ResonRemark = "Nincs készleten";
				item.Quantity = -item.Quantity;
			}
			data.Tables[0].Rows[0]["stornoInvoiceNumber"] = "Elvetve";
			Guid diff = invoice.Save(data, items, "CARRYDIFF");

			Assert.Equal("Elvetve", invoice.SelectInvoiceStornoNumber(order));
			Assert.Equal("CARRYDIFF", Row(diff)["cType"]);
			Assert.Equal(order.ToString(), Row(diff)["cDiffInvoiceID"]);
			Assert.Equal("Nincs készleten", ((BusinessLogic.Helpers.InvoiceProductItem)invoice.CreateInvoiceItems(diff)[0]).ResonRemark);
			// Printing the shortage document again from its list saves nothing new.
			Assert.Equal(diff, invoice.Save(invoice.CreateInvoiceData(diff), invoice.CreateInvoiceItems(diff), "CARRYDIFF"));
		}

		[Fact]
		public void IncomingInvoiceChecksAreRecordedAndListedPerChecker()
		{
			Guid supplier = NewPartner("Szállító Kft.");
			Guid checker = Guid.NewGuid(), other = Guid.NewGuid();
			SqlHelpers.RunSql("INSERT INTO [User] (uID, cName, cUserName, bIsAdmin) VALUES (?, 'ellenor', 'Ellenőr Éva', 0)", checker.ToString());
			SqlHelpers.RunSql("UPDATE Partner SET uPriceControllerRef = ? WHERE uID = ?", checker.ToString(), supplier.ToString());
			DataSet data = Data(Guid.Empty, new ArrayList(), Guid.Empty, "", Guid.Empty, "");
			// Entered with the supplier as seller, as the viewer turns it round before saving.
			DataRow r = data.Tables[0].Rows[0];
			r["sellerID"] = supplier.ToString();
			r["sellerName"] = "Szállító Kft.";
			r["invoiceNumber"] = "SZ-2024/77";
			r["nNettoSum"] = 1000.0;
			r["nBruttoSum"] = 1270.0;
			Guid id = invoice.Save(data, new ArrayList(), "SZLABE");
			Assert.Equal("SZ-2024/77", invoice.SelectInvoiceNumber(id));

			DataSet mine = invoice.SelectCheckInvoice("SZLABE", DateTime.Today, DateTime.Today, Guid.Empty, Guid.Empty, "", checker, false);
			Assert.Single(mine.Tables[0].Rows);
			Assert.Equal(new DateTime(1900, 1, 1), mine.Tables[0].Rows[0]["dPriceCheckDate"]);
			Assert.Equal(0, invoice.SelectCheckInvoice("SZLABE", DateTime.Today, DateTime.Today, Guid.Empty, Guid.Empty, "", other, false).Tables[0].Rows.Count);

			invoice.SetPriceCheckDate(id, DateTime.Today, checker.ToString());
			invoice.SetQuantityCheckDateDecline(id, DateTime.Today, checker.ToString(), "QUANT");
			DataRow row = invoice.SelectCheckInvoice("SZLABE", DateTime.Today, DateTime.Today, Guid.Empty, supplier, "", checker, true).Tables[0].Rows[0];
			Assert.Equal(DateTime.Today, row["dPriceCheckDate"]);
			Assert.Equal("Ellenőr Éva", row["PriceCheckUser"]);
			Assert.Equal("QUANT", row["cCheckDeclined"]);
			Assert.Equal(0, invoice.SelectTransferInvoiceSugg("SZLABE", supplier, false).Tables[0].Rows.Count);
		}

		[Fact]
		public void AllowedIncomingInvoiceIsOfferedForTransferUntilPaid()
		{
			Guid supplier = NewPartner("Utalás Kft.");
			DataSet data = Data(Guid.Empty, new ArrayList(), Guid.Empty, "", Guid.Empty, "");
			data.Tables[0].Rows[0]["sellerID"] = supplier.ToString();
			data.Tables[0].Rows[0]["invoiceNumber"] = "U-1";
			data.Tables[0].Rows[0]["nNettoSum"] = 100.0;
			data.Tables[0].Rows[0]["nBruttoSum"] = 127.0;
			Guid id = invoice.Save(data, new ArrayList(), "SZLABE");

			Assert.Single(invoice.SelectTransferInvoiceSugg("SZLABE", supplier, false).Tables[0].Rows);
			Assert.Equal(0, invoice.SelectTransferInvoiceAllow("SZLABE", supplier, false).Tables[0].Rows.Count);
			invoice.SetAllowTransferDate(id, DateTime.Today, Guid.NewGuid().ToString());
			Assert.Single(invoice.SelectTransferInvoiceAllow("SZLABE", supplier, false).Tables[0].Rows);

			SqlHelpers.RunSql("INSERT INTO PayOut (uID, uInvoiceID, nBrutto, dTransferPayDate) VALUES (?, ?, 100, ?)", Guid.NewGuid().ToString(), id.ToString(), DateTime.Today);
			Assert.Equal(127, invoice.SelectBruttoByID(id));
			Assert.Equal(100, invoice.SelectBruttoPayOutByID(id));
			Assert.Equal(100.0, Convert.ToDouble(invoice.SelectTransferInvoiceSugg("SZLABE", supplier, false).Tables[0].Rows[0]["pBrutto"]));
		}

		[Fact]
		public void OutboxQueuesTheMailAndDropsItOnceChecked()
		{
			Outbox outbox = new Outbox();
			Guid id = Guid.NewGuid();
			outbox.Insert("ar@ceg.hu", "Új költség árellenőrzésre", "szöveg", "", id, "B-1", DateTime.Today, DateTime.Today, Guid.NewGuid(), "PRICE", false, true, false, true, true);
			outbox.Insert("menny@ceg.hu", "Új költség", "szöveg", "", id, "B-1", DateTime.Today, DateTime.Today, Guid.NewGuid(), "QUANT", false, true, true, true, true);

			DataRow price = SqlHelpers.RunSqlReturnDataSet("SELECT * FROM Outbox WHERE uInvoiceID = ? AND cController = 'PRICE'", id.ToString()).Tables[0].Rows[0];
			Assert.Equal("1", price["bIsActive"]);
			Assert.Equal(DBNull.Value, price["dSentDate1"]);
			Assert.NotEqual(DBNull.Value, price["dSentDate2"]);

			outbox.SetInvoiceChecked(id, "PRICE");
			Assert.Equal("0", BusinessLogic.Helpers.SQLOneValue("bIsActive", "Outbox", "cController = 'PRICE' AND uInvoiceID = '" + id + "'"));
			Assert.Equal("1", BusinessLogic.Helpers.SQLOneValue("bIsActive", "Outbox", "cController = 'QUANT' AND uInvoiceID = '" + id + "'"));
			outbox.SetInvoiceStorno(id);
			Assert.Equal("0", BusinessLogic.Helpers.SQLOneValue("bIsActive", "Outbox", "cController = 'QUANT' AND uInvoiceID = '" + id + "'"));
		}

		[Fact]
		public void TurnoverListsTheInvoicesOfThePartner()
		{
			Guid partner = NewPartner("Forgalom Kft.");
			Guid p = NewProduct("Toll", 100);
			invoice.Save(Data(partner, Items(p, 10.0, 100.0, 27.0), Guid.Empty, "", Guid.Empty, ""), Items(p, 10.0, 100.0, 27.0), "SZLAKI");
			invoice.Save(Data(partner, Items(p, 1.0, 100.0, 27.0), Guid.Empty, "", Guid.Empty, ""), Items(p, 1.0, 100.0, 27.0), "SZLAKI");

			DataTable rows = invoice.ReportInvoiceTrade("SZLAKI", partner, DateTime.Today, DateTime.Today, "CRE").Tables[0];
			Assert.Equal(2, rows.Rows.Count);
			Assert.Equal(1397.0, Convert.ToDouble(rows.Compute("SUM(BruttoSum)", "")));
			Assert.Equal(2, invoice.SelectAll("SZLAKI", "ATUT", DateTime.Today, DateTime.Today, partner, Guid.Empty, false, false, false, Guid.Empty, false, false).Tables[0].Rows.Count);
			Assert.Single(invoice.SelectAllPartner("SZLAKI", "", DateTime.Today, DateTime.Today, partner, Guid.Empty).Tables[0].Rows);
		}
	}
}
