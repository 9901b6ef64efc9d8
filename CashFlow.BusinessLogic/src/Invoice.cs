using System;
using System.Collections;
using System.Data;
using System.Globalization;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// Invoices and the other documents kept in the Invoice table (cType): SZLAKI outgoing
	/// invoice, SZLABE incoming invoice, SZALKI delivery note, ORDER, RAKBE / RAKKI stock in and
	/// out, CARRYDIFF / INVOICEDIFF shortage documents, and the suspended SZLAKI_TMP, SZALKI_TMP,
	/// ORDER_TMP documents. Partner arguments come as (buyer, seller).
	/// </summary>
	public class Invoice
	{
		/// <summary>
		/// Check date of a document nobody has checked yet (Update52 fills old rows with it).
		/// </summary>
		private static readonly DateTime NotChecked = new DateTime(1900, 1, 1);

		/// <summary>
		/// Text columns of the print data (CreateInvoiceData): what the report viewers and
		/// Helpers.CreateInvoiceReport read, plus what Save needs back (type, IDs, links).
		/// </summary>
		private static readonly string[] DataColumns = {
			"ID", "type", "invoiceNumber",
			"sellerID", "sellerName", "sellerZip", "sellerCity", "sellerAddress", "sellerMailAddress", "sellerPhone",
			"sellerBankNumber", "sellerTaxNumber", "sellerTaxNumberUnio", "sellerContractNumber",
			"buyerID", "buyerName", "buyerZip", "buyerCity", "buyerAddress", "buyerTaxNumber",
			"payModeCode", "payMode", "accomplish", "creation", "payEnd", "invoiceCreatedDate", "invoiceCreatedTime",
			"invoiceRemark", "extOrder1", "extOrder2", "userName", "ContactPersonName", "ContactPersonPhone", "Zone", "Weight",
			"IsStorno", "stornoInvoiceID", "stornoInvoiceNumber", "IsCorrection",
			"bIsDiff", "diffError", "diffInvoiceID", "diffInvoiceNumber", "orderCarryID", "orderCarryNr", "invoiceCarry", "carryInvoiceNr",
			"IsEngInvoice", "actCurrInfo", "currency", "invoiceItemNumber", "quantitySum", "invoiceDiscount",
			"vatBase0", "vatValue0", "brutto0", "vatError0", "vatBaseTM", "vatValueTM", "bruttoTM", "vatErrorTM",
			"vatBase5", "vatValue5", "brutto5", "vatError5", "vatBase15", "vatValue15", "brutto15", "vatError15",
			"vatBase20", "vatValue20", "brutto20", "vatError20",
			"sumVatBase", "sumVat", "sumBrutto", "sumBruttoInWord", "payValue", "ClosingRemark" };

		/// <summary>
		/// VAT groups of the printed summary: 0 %, exempt products (bIsTM), 5 %, the middle rate
		/// and the top rate (the report names them after the 15 % and 20 % rates of its time).
		/// </summary>
		private static readonly string[] VatGroups = { "0", "TM", "5", "15", "20" };

		public Invoice(){}

		#region CRUD methods

		/// <summary>
		/// Selecting one invoice
		/// </summary>
		/// <param name="ID">Invoice ID</param>
		/// <returns>DataSet</returns>
		public DataSet SelectByID(Guid ID)
		{
			try
			{
				return SqlHelpers.RunSqlReturnDataSet("select * from Invoice where uID = ?", ID.ToString());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// The documents of one type created in the date range (both days included), newest
		/// first. PaymentMode is a PaymentMode code or "" for all; an empty partner ID does not
		/// filter. IsEngInvoice keeps the foreign-currency invoices, otherwise they are left out.
		/// IsSelect with SelectTransfer is the picker of the cash point: only unpaid documents
		/// that are not cancelled. IsSelect without SelectTransfer is the picker of the shipping
		/// sheets: SpeditorOut keeps the documents not yet on a loading sheet, otherwise those
		/// loaded on a sheet of the SpeditorPartnerID courier (IsCondition: conditionally accepted).
		/// </summary>
		public DataSet SelectAll(string InvoiceType, string PaymentMode, DateTime DateFrom, DateTime DateTo, Guid BuyerID, Guid SellerID,
			bool IsSelect, bool SpeditorOut, bool IsCondition, Guid SpeditorPartnerID, bool SelectTransfer, bool IsEngInvoice)
		{
			try
			{
				ArrayList values = new ArrayList();
				string sql = "SELECT uID, cInvoiceNumber, cType, cBuyerName, cSellerName, dCreationDate, dPaymentEndDate, dAccomplishDate, dRecordingDate,"
					+ " nNettoSum, nBruttoSum, cPaymentModeCode, cPaymentModeName, cStornoInvoiceNumber, cOrderCarryNumber, cCarryInvoiceNumber,"
					+ " cRemark, cExtOrder1, cExtOrder2, bIsStorno, bIsPaid FROM Invoice"
					+ Where(values, InvoiceType, PaymentMode, DateFrom, DateTo, BuyerID, SellerID, "dCreationDate");
				if (IsEngInvoice)
					sql += " AND bIsEngInvoice = '1'";
				else
					sql += " AND (bIsEngInvoice IS NULL OR bIsEngInvoice <> '1')";
				if (IsSelect && SelectTransfer)
					sql += " AND (bIsPaid IS NULL OR bIsPaid <> '1') AND (cStornoInvoiceNumber IS NULL OR cStornoInvoiceNumber = '')";
				if (IsSelect && !SelectTransfer && SpeditorOut)
					sql += " AND uID NOT IN (SELECT uInvoiceID FROM SpeditorItem WHERE cType = 'OUT' AND bIsDeleted = 'False')";
				else if (IsSelect && !SelectTransfer && SpeditorPartnerID != Guid.Empty)
				{
					sql += " AND uID IN (SELECT I.uInvoiceID FROM SpeditorItem I INNER JOIN Speditor S ON S.uID = I.uSpeditorID"
						+ " WHERE I.cType = 'OUT' AND I.bIsDeleted = 'False' AND S.uPartnerID = ?" + (IsCondition ? " AND I.nStatus = 4" : "") + ")";
					values.Add(SpeditorPartnerID.ToString());
				}
				sql += " ORDER BY dCreationDate DESC, cInvoiceNumber DESC";
				return SqlHelpers.RunSqlReturnDataSet(sql, values.ToArray());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// The buyers (column 0) of the documents SelectAll would list with the same filters.
		/// </summary>
		public DataSet SelectAllPartner(string InvoiceType, string PaymentMode, DateTime DateFrom, DateTime DateTo, Guid BuyerID, Guid SellerID)
		{
			try
			{
				ArrayList values = new ArrayList();
				string sql = "SELECT DISTINCT uBuyerPartnerID FROM Invoice"
					+ Where(values, InvoiceType, PaymentMode, DateFrom, DateTo, BuyerID, SellerID, "dCreationDate")
					+ " AND uBuyerPartnerID IS NOT NULL";
				return SqlHelpers.RunSqlReturnDataSet(sql, values.ToArray());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Stock documents (RAKBE, RAKKI) of the date range. Serial, when given, is the start of
		/// the document number; NoInCost keeps only those not yet added to a cost invoice.
		/// </summary>
		public DataSet SelectAllCost(string InvoiceType, string Serial, DateTime DateFrom, DateTime DateTo, Guid BuyerID, Guid SellerID, bool NoInCost)
		{
			try
			{
				ArrayList values = new ArrayList();
				string sql = "SELECT uID, cInvoiceNumber, cSellerName, cBuyerName, dCreationDate, dRecordingDate, nNettoSum, nBruttoSum,"
					+ " cPaymentModeName, cCostAdded, cCostAddedId FROM Invoice"
					+ Where(values, InvoiceType, "", DateFrom, DateTo, BuyerID, SellerID, "dCreationDate");
				if (Serial != "")
				{
					sql += " AND cInvoiceNumber LIKE ?";
					values.Add(Serial + "%");
				}
				if (NoInCost)
					sql += " AND (cCostAdded IS NULL OR cCostAdded = '')";
				sql += " ORDER BY cInvoiceNumber DESC";
				return SqlHelpers.RunSqlReturnDataSet(sql, values.ToArray());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Incoming invoices for the checkers (price, quantity, transfer allowance), with the paid
		/// sum (pBrutto) and the names of the users who checked. A user who is not an admin sees
		/// only the invoices of the partners where he is one of the three controllers. Cancelled
		/// invoices are left out.
		/// </summary>
		public DataSet SelectCheckInvoice(string InvoiceType, DateTime DateFrom, DateTime DateTo, Guid BuyerID, Guid SellerID, string PaymentMode, Guid UserID, bool IsAdmin)
		{
			try
			{
				ArrayList values = new ArrayList();
				string sql = "SELECT I.uID, I.cInvoiceNumber, I.cSellerName, I.uSellerPartnerID, I.dCreationDate, I.dPaymentEndDate, I.dTransferPayDate,"
					+ " I.nNettoSum, I.nBruttoSum, (SELECT SUM(nBrutto) FROM PayOut WHERE PayOut.uInvoiceID = I.uID) AS pBrutto,"
					+ " I.dPriceCheckDate, I.dQuantityCheckDate, I.dAllowTransferDate,"
					+ " PU.cUserName AS PriceCheckUser, QU.cUserName AS QuCheckUser, TU.cUserName AS TrAllowUser, I.cCheckDeclined, I.cRemark"
					+ " FROM ((Invoice I LEFT JOIN [User] PU ON PU.uID = I.dPriceCheckUserRef)"
					+ " LEFT JOIN [User] QU ON QU.uID = I.dQuantityCheckUserRef)"
					+ " LEFT JOIN [User] TU ON TU.uID = I.dAllowTransferUserRef"
					+ Where(values, InvoiceType, PaymentMode, DateFrom, DateTo, BuyerID, SellerID, "I.dCreationDate")
					+ " AND (I.bIsStorno IS NULL OR I.bIsStorno <> '1') AND (I.cStornoInvoiceNumber IS NULL OR I.cStornoInvoiceNumber = '')";
				if (!IsAdmin)
				{
					sql += " AND I.uSellerPartnerID IN (SELECT uID FROM Partner WHERE uPriceControllerRef = ? OR uQuantControllerRef = ? OR uInvControllerRef = ?)";
					values.Add(UserID.ToString());
					values.Add(UserID.ToString());
					values.Add(UserID.ToString());
				}
				sql += " ORDER BY I.dPaymentEndDate, I.cInvoiceNumber";
				return SqlHelpers.RunSqlReturnDataSet(sql, values.ToArray());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Unpaid incoming invoices (not cancelled, not declined) offered for a transfer proposal;
		/// an empty partner ID lists every partner. OnlyAllowed keeps the ones whose transfer the
		/// checker has allowed.
		/// </summary>
		public DataSet SelectTransferInvoiceSugg(string InvoiceType, Guid PartnerID, bool OnlyAllowed)
		{
			try
			{
				ArrayList values = new ArrayList();
				string sql = TransferSelect(values, InvoiceType, PartnerID);
				if (OnlyAllowed)
				{
					sql += " AND I.dAllowTransferDate > ?";
					values.Add(NotChecked);
				}
				return SqlHelpers.RunSqlReturnDataSet(sql + " ORDER BY I.dPaymentEndDate, I.cInvoiceNumber", values.ToArray());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Unpaid incoming invoices for the transfer allowance: with IsSuggested the ones on an
		/// active transfer proposal, otherwise the ones whose transfer the checker has allowed.
		/// </summary>
		public DataSet SelectTransferInvoiceAllow(string InvoiceType, Guid PartnerID, bool IsSuggested)
		{
			try
			{
				ArrayList values = new ArrayList();
				string sql = TransferSelect(values, InvoiceType, PartnerID);
				if (IsSuggested)
					sql += " AND I.uID IN (SELECT uTransferID FROM Transfer WHERE cTransferType = 'SUGG' AND bIsActive = '1')";
				else
				{
					sql += " AND I.dAllowTransferDate > ?";
					values.Add(NotChecked);
				}
				return SqlHelpers.RunSqlReturnDataSet(sql + " ORDER BY I.dPaymentEndDate, I.cInvoiceNumber", values.ToArray());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Turnover rows (NettoSum, BruttoSum) of one document type for one buyer or for all, by
		/// the accomplish date ("ACC") or the creation date ("CRE").
		/// </summary>
		public DataSet ReportInvoiceTrade(string InvoiceType, Guid PartnerID, DateTime DateFrom, DateTime DateTo, string DateFilter)
		{
			try
			{
				string dateColumn = DateFilter == "ACC" ? "dAccomplishDate" : "dCreationDate";
				ArrayList values = new ArrayList();
				string sql = "SELECT cInvoiceNumber, cBuyerName, dCreationDate, dAccomplishDate, cPaymentModeName, cStornoInvoiceNumber,"
					+ " nNettoSum AS NettoSum, nBruttoSum AS BruttoSum, cRemark FROM Invoice"
					+ Where(values, InvoiceType, "", DateFrom, DateTo, PartnerID, Guid.Empty, dateColumn)
					+ " ORDER BY " + dateColumn + ", cInvoiceNumber";
				return SqlHelpers.RunSqlReturnDataSet(sql, values.ToArray());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// The InvoiceItem rows of a document in item order.
		/// </summary>
		public DataSet GetInvoiceItems(Guid ID)
		{
			try
			{
				return SqlHelpers.RunSqlReturnDataSet("SELECT * FROM InvoiceItem WHERE uInvoiceID = ? ORDER BY nItemIndex", ID.ToString());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Deletes a suspended document with its items.
		/// </summary>
		public void DeleteInvoiceInProgress(Guid ID)
		{
			try
			{
				SqlHelpers.BeginTransaction();
				SqlHelpers.RunSql("DELETE FROM InvoiceItem WHERE uInvoiceID = ?", ID.ToString());
				SqlHelpers.RunSql("DELETE FROM Invoice WHERE uID = ?", ID.ToString());
				SqlHelpers.CommitTransaction();
			}
			catch (Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		#endregion CRUD methods

		#region Single values

		/// <summary>
		/// True for a storno document (one that cancels another).
		/// </summary>
		public bool InvoiceIsStorno(Guid ID)
		{
			return Value("SELECT bIsStorno FROM Invoice WHERE uID = ?", ID.ToString()) == "1";
		}

		public string SelectInvoiceNumber(Guid ID)
		{
			return Value("SELECT cInvoiceNumber FROM Invoice WHERE uID = ?", ID.ToString());
		}

		/// <summary>
		/// The number of the related storno or correction document; "" while there is none. An
		/// order dropped without a shortage document has "Elvetve" here.
		/// </summary>
		public string SelectInvoiceStornoNumber(Guid ID)
		{
			return Value("SELECT cStornoInvoiceNumber FROM Invoice WHERE uID = ?", ID.ToString());
		}

		public int SelectBruttoByID(Guid ID)
		{
			return (int)Helpers.Round(Num(Scalar("SELECT nBruttoSum FROM Invoice WHERE uID = ?", ID.ToString())));
		}

		/// <summary>
		/// The sum paid against the invoice so far (PayOut).
		/// </summary>
		public int SelectBruttoPayOutByID(Guid ID)
		{
			return (int)Helpers.Round(Num(Scalar("SELECT SUM(nBrutto) FROM PayOut WHERE uInvoiceID = ?", ID.ToString())));
		}

		#endregion

		#region Numbers and lock

		/// <summary>
		/// Next numbers shown before saving ("2024/FK00001"); the counters in Settings are
		/// advanced by whoever saves the document.
		/// </summary>
		public string GetNextSpeditorOutNumber()
		{
			return FormatNumber("FK", Helpers.ConvertToInt(Setting("SpeditorLastNumber")) + 1);
		}

		public string GetNextSpeditorInNumber()
		{
			return FormatNumber("FB", Helpers.ConvertToInt(Setting("SpeditorInLastNumber")) + 1);
		}

		/// <summary>
		/// Conditional receipts have "FS" in their number: the database synchronisation takes the
		/// sheets with "FS" from the office's database and the others from the warehouse's.
		/// </summary>
		public string GetNextSpeditorCondInNumber()
		{
			return FormatNumber("FS", Helpers.ConvertToInt(Setting("SpeditorCondInLastNumber")) + 1);
		}

		public string GetNextStockInNumber()
		{
			return DocumentNumber("RAKBE", false);
		}

		public string GetNextStockOutNumber()
		{
			return DocumentNumber("RAKKI", false);
		}

		/// <summary>
		/// True while the named lock (Settings "INVOICE_LOCK" for "INVOICE") is "1".
		/// </summary>
		public bool IsLocked(string Name)
		{
			return Setting(Name + "_LOCK") == "1";
		}

		/// <summary>
		/// Sets the named lock to "1" or "0"; inside an open transaction it joins it.
		/// </summary>
		public void Lock(string Name, string Value)
		{
			SqlHelpers.RunSql("UPDATE Settings SET cValue = ? WHERE cName = ?", Value, Name + "_LOCK");
		}

		#endregion

		#region Check dates

		/// <summary>
		/// Records the price check of an incoming invoice: the date and the user's ID.
		/// </summary>
		public void SetPriceCheckDate(Guid ID, DateTime CheckDate, string UserID)
		{
			SetCheck("dPriceCheckDate", "dPriceCheckUserRef", ID, CheckDate, UserID, null);
		}

		public void SetQuantityCheckDate(Guid ID, DateTime CheckDate, string UserID)
		{
			SetCheck("dQuantityCheckDate", "dQuantityCheckUserRef", ID, CheckDate, UserID, null);
		}

		public void SetAllowTransferDate(Guid ID, DateTime CheckDate, string UserID)
		{
			SetCheck("dAllowTransferDate", "dAllowTransferUserRef", ID, CheckDate, UserID, null);
		}

		/// <summary>
		/// Records a declined check: as the check itself, plus the decline code (PRICE, QUANT,
		/// INVTR) in cCheckDeclined, which moves the invoice to the declined list.
		/// </summary>
		public void SetPriceCheckDateDecline(Guid ID, DateTime CheckDate, string UserID, string DeclineType)
		{
			SetCheck("dPriceCheckDate", "dPriceCheckUserRef", ID, CheckDate, UserID, DeclineType);
		}

		public void SetQuantityCheckDateDecline(Guid ID, DateTime CheckDate, string UserID, string DeclineType)
		{
			SetCheck("dQuantityCheckDate", "dQuantityCheckUserRef", ID, CheckDate, UserID, DeclineType);
		}

		public void SetAllowTransferDateDecline(Guid ID, DateTime CheckDate, string UserID, string DeclineType)
		{
			SetCheck("dAllowTransferDate", "dAllowTransferUserRef", ID, CheckDate, UserID, DeclineType);
		}

		/// <summary>
		/// Marks a saved invoice as a foreign-currency one with its currency and rate.
		/// </summary>
		public void SetEngInvoice(Guid ID, double CurrPrice, string CurrShort, Guid CurrencyID)
		{
			SqlHelpers.RunSql("UPDATE Invoice SET bIsEngInvoice = '1', nCurrActPrice = ?, cCurrencyShort = ?, uCurrencyRef = ? WHERE uID = ?",
				CurrPrice, CurrShort, CurrencyID.ToString(), ID.ToString());
		}

		private void SetCheck(string dateColumn, string userColumn, Guid ID, DateTime CheckDate, string UserID, string DeclineType)
		{
			if (DeclineType == null)
				SqlHelpers.RunSql("UPDATE Invoice SET " + dateColumn + " = ?, " + userColumn + " = ? WHERE uID = ?", CheckDate.Date, UserID, ID.ToString());
			else
				SqlHelpers.RunSql("UPDATE Invoice SET " + dateColumn + " = ?, " + userColumn + " = ?, cCheckDeclined = ? WHERE uID = ?", CheckDate.Date, UserID, DeclineType, ID.ToString());
		}

		#endregion

		#region Print data

		/// <summary>
		/// The print data (one row) of a saved document. Incoming documents (SZLABE, RAKBE) come
		/// with the partner as buyer, as they were entered; the viewers turn them round.
		/// </summary>
		public DataSet CreateInvoiceData(Guid ID)
		{
			try
			{
				DataSet ds = NewData();
				DataRow row = ds.Tables[0].Rows[0];
				DataSet inv = SelectByID(ID);
				if (inv.Tables.Count == 0 || inv.Tables[0].Rows.Count == 0)
					return ds;
				DataRow dr = inv.Tables[0].Rows[0];
				string type = dr["cType"].ToString();
				bool reverted = type == "SZLABE" || type == "RAKBE";
				string s = reverted ? "Buyer" : "Seller", b = reverted ? "Seller" : "Buyer";
				row["ID"] = ID.ToString();
				row["type"] = type;
				row["invoiceNumber"] = dr["cInvoiceNumber"].ToString();
				row["sellerID"] = dr["u" + s + "PartnerID"].ToString();
				row["sellerName"] = dr["c" + s + "Name"].ToString();
				row["sellerZip"] = dr["c" + s + "Zip"].ToString();
				row["sellerCity"] = dr["c" + s + "City"].ToString();
				row["sellerAddress"] = dr["c" + s + "Address"].ToString();
				row["sellerMailAddress"] = dr["c" + s + "Address"].ToString();
				row["sellerTaxNumber"] = dr["c" + s + "TaxNumber"].ToString();
				if (!reverted)
				{
					row["sellerPhone"] = dr["cSellerPhone"].ToString();
					row["sellerBankNumber"] = dr["cSellerBank"].ToString();
					row["sellerTaxNumberUnio"] = dr["cSellerTaxNumberUnio"].ToString();
					row["sellerContractNumber"] = dr["cSellerContractNumber"].ToString();
				}
				row["buyerID"] = dr["u" + b + "PartnerID"].ToString();
				row["buyerName"] = dr["c" + b + "Name"].ToString();
				row["buyerZip"] = dr["c" + b + "Zip"].ToString();
				row["buyerCity"] = dr["c" + b + "City"].ToString();
				row["buyerAddress"] = dr["c" + b + "Address"].ToString();
				row["buyerTaxNumber"] = dr["c" + b + "TaxNumber"].ToString();
				row["payModeCode"] = dr["cPaymentModeCode"].ToString();
				row["payMode"] = dr["cPaymentModeName"].ToString();
				SetDates(row, dr["dAccomplishDate"], dr["dCreationDate"], dr["dPaymentEndDate"]);
				SetCreated(row, dr["dRecordingDate"] is DateTime ? (DateTime)dr["dRecordingDate"] : DateTime.Now);
				row["invoiceRemark"] = dr["cRemark"].ToString();
				row["extOrder1"] = dr["cExtOrder1"].ToString();
				row["extOrder2"] = dr["cExtOrder2"].ToString();
				row["userName"] = dr["cUserName"].ToString();
				row["ContactPersonName"] = dr["cContactPersonName"].ToString();
				row["ContactPersonPhone"] = dr["cContactPersonPhone"].ToString();
				row["Zone"] = dr["nZone"].ToString();
				row["Weight"] = dr["nWeight"].ToString();
				row["IsStorno"] = dr["bIsStorno"].ToString() == "1" ? "1" : "0";
				row["stornoInvoiceID"] = dr["uStornoInvoiceID"].ToString();
				row["stornoInvoiceNumber"] = dr["cStornoInvoiceNumber"].ToString();
				row["IsCorrection"] = dr["bIsCorrection"].ToString() == "1" ? "1" : "0";
				row["bIsDiff"] = dr["bIsDiff"].ToString() == "" ? "0" : dr["bIsDiff"].ToString();
				row["diffInvoiceID"] = dr["cDiffInvoiceID"].ToString();
				row["diffInvoiceNumber"] = dr["cDiffInvoiceNumber"].ToString();
				row["orderCarryID"] = dr["uCarryOrderID"].ToString();
				row["orderCarryNr"] = dr["cOrderCarryNumber"].ToString();
				row["invoiceCarry"] = dr["uInvoiceCarryID"].ToString();
				row["carryInvoiceNr"] = dr["cCarryInvoiceNumber"].ToString();
				row["IsEngInvoice"] = dr["bIsEngInvoice"].ToString() == "1" ? "1" : "0";
				row["currency"] = dr["cCurrencyShort"].ToString();
				if (dr["cCurrencyShort"].ToString() != "")
					row["actCurrInfo"] = string.Format("1 {0} = {1} HUF", dr["cCurrencyShort"], dr["nCurrActPrice"]);
				row["nNettoSum"] = Num(dr["nNettoSum"]);
				row["nBruttoSum"] = Num(dr["nBruttoSum"]);
				FillSums(row, CreateInvoiceItems(ID));
				return ds;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// The print data (one row) of a document not saved yet; the seller is the own company
		/// (OwnData). Save takes this data back. The arguments:
		/// PartnerID, Name, Zip, City, Address, TaxNumber: the partner (buyer; for SZLABE and
		/// RAKBE the supplier, whom the viewers turn into the seller);
		/// PaymentMode: a PaymentMode code; Accomplish, Creation, PaymentEnd: the dates;
		/// NettoSum, BruttoSum: the totals, used only when there are no items (the totals are
		/// computed from the items otherwise); InvoiceNumber: the number shown before saving
		/// (Save numbers every type but SZLABE itself); Remark; Items: InvoiceProductItem list;
		/// OrderID, OrderNumber: the order a delivery note is made from (or, for an invoice, the
		/// order of its delivery note, with OrderID empty); CarryID, CarryNumber: the delivery
		/// note an invoice is made from; IsQuantityDiff: the items differ from that source in
		/// quantity (bIsDiff "1"); IsCorrection: a correction of CorrectedID; UserName;
		/// ExtOrder1, ExtOrder2: the buyer's order numbers; IsEngInvoice: a foreign-currency
		/// invoice; CorrectedID, CorrectedNumber: the document corrected; ContactPersonName,
		/// ContactPersonPhone; Zone, Weight (for orders); IsNewProduct: the items differ from
		/// their source by a new product too (bIsDiff "2"); ActCurrInfo, Currency: the
		/// foreign-currency texts of the English report ("1 EUR = 390 HUF", "EUR").
		/// </summary>
		public DataSet CreateInvoiceData(Guid PartnerID, string Name, string Zip, string City, string Address, string TaxNumber,
			string PaymentMode, DateTime Accomplish, DateTime Creation, DateTime PaymentEnd, string NettoSum, string BruttoSum,
			string InvoiceNumber, string Remark, ArrayList Items, Guid OrderID, string OrderNumber, Guid CarryID, string CarryNumber,
			bool IsQuantityDiff, bool IsCorrection, string UserName, string ExtOrder1, string ExtOrder2, bool IsEngInvoice,
			Guid CorrectedID, string CorrectedNumber, string ContactPersonName, string ContactPersonPhone, int Zone, int Weight,
			bool IsNewProduct, string ActCurrInfo, string Currency)
		{
			try
			{
				DataSet ds = NewData();
				DataRow row = ds.Tables[0].Rows[0];
				DataSet own = new OwnData().Read();
				if (own.Tables.Count > 0 && own.Tables[0].Rows.Count > 0)
				{
					DataRow o = own.Tables[0].Rows[0];
					row["sellerName"] = o["cName"].ToString();
					row["sellerZip"] = o["cZip"].ToString();
					row["sellerCity"] = o["cCity"].ToString();
					row["sellerAddress"] = o["cAddress"].ToString();
					row["sellerMailAddress"] = o["cAddress"].ToString();
					row["sellerPhone"] = o["cPhone"].ToString();
					row["sellerBankNumber"] = o["cBankAccountNumber"].ToString();
					row["sellerTaxNumber"] = o["cTaxNumber"].ToString();
					row["sellerTaxNumberUnio"] = o["cTaxNumberUnio"].ToString();
					row["sellerContractNumber"] = o["cContractPermission"].ToString();
				}
				row["invoiceNumber"] = InvoiceNumber;
				row["buyerID"] = PartnerID == Guid.Empty ? "" : PartnerID.ToString();
				row["buyerName"] = Name;
				row["buyerZip"] = Zip;
				row["buyerCity"] = City;
				row["buyerAddress"] = Address;
				row["buyerTaxNumber"] = TaxNumber;
				row["payModeCode"] = PaymentMode;
				string payName = Value("SELECT cName FROM PaymentMode WHERE cCode = ?", PaymentMode);
				row["payMode"] = payName != "" ? payName : PaymentMode;
				SetDates(row, Accomplish, Creation, PaymentEnd);
				SetCreated(row, DateTime.Now);
				row["invoiceRemark"] = Remark;
				row["orderCarryID"] = OrderID == Guid.Empty ? "" : OrderID.ToString();
				row["orderCarryNr"] = OrderNumber;
				row["invoiceCarry"] = CarryID == Guid.Empty ? "" : CarryID.ToString();
				row["carryInvoiceNr"] = CarryNumber;
				row["bIsDiff"] = IsNewProduct ? "2" : (IsQuantityDiff ? "1" : "0");
				row["userName"] = UserName;
				row["extOrder1"] = ExtOrder1;
				row["extOrder2"] = ExtOrder2;
				row["IsStorno"] = "0";
				row["IsCorrection"] = IsCorrection ? "1" : "0";
				row["stornoInvoiceID"] = CorrectedID == Guid.Empty ? "" : CorrectedID.ToString();
				row["stornoInvoiceNumber"] = CorrectedNumber;
				row["ContactPersonName"] = ContactPersonName;
				row["ContactPersonPhone"] = ContactPersonPhone;
				row["Zone"] = Zone.ToString();
				row["Weight"] = Weight.ToString();
				row["IsEngInvoice"] = IsEngInvoice ? "1" : "0";
				row["actCurrInfo"] = ActCurrInfo;
				row["currency"] = Currency;
				row["nNettoSum"] = Helpers.ConvertToDouble(NettoSum.Replace(" ", ""));
				row["nBruttoSum"] = Helpers.ConvertToDouble(BruttoSum.Replace(" ", ""));
				FillSums(row, Items);
				return ds;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// The items of a saved document as InvoiceProductItem objects (Vat in percent).
		/// </summary>
		public ArrayList CreateInvoiceItems(Guid ID)
		{
			try
			{
				ArrayList items = new ArrayList();
				DataSet ds = GetInvoiceItems(ID);
				if (ds.Tables.Count > 0)
					foreach (DataRow dr in ds.Tables[0].Rows)
						items.Add(new Helpers.InvoiceProductItem(dr["cDescription"].ToString(), Num(dr["nQuantity"]), Num(dr["nDiscount"]),
							Num(dr["nNettoPrice"]), Num(dr["nBuyPriceNetto"]), ToGuid(dr["uProductID"]), dr["cDiffRemark"].ToString(),
							dr["cQuantitativeUnit"].ToString(), Helpers.FormatDouble(Num(dr["nVat"]) * 100, 2),
							dr["cVtszSzj"].ToString(),
							dr["cBarCode"].ToString()));
				return items;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// The reversal copy of the items: same products and prices, negated quantities.
		/// </summary>
		public ArrayList CreateInvoiceStornoItems(ArrayList Items)
		{
			ArrayList storno = new ArrayList();
			foreach (Helpers.InvoiceProductItem item in Items)
				storno.Add(new Helpers.InvoiceProductItem(item.ProductName, -item.Quantity, item.Discount, item.SaleNetto, 0,
					item.ProductID, item.ResonRemark, item.QuantitativeUnit, item.Vat, item.Ksh, item.Barcode));
			return storno;
		}

		/// <summary>
		/// The print data of the storno document of a saved one: marked as storno of it, with the
		/// totals of the negated items and the next number of its type. Save then numbers it and
		/// marks the cancelled document.
		/// </summary>
		public DataSet CreateInvoiceStornoData(DataSet InvoiceData, Guid ID, string InvoiceType)
		{
			try
			{
				DataSet ds = InvoiceData.Copy();
				DataRow row = ds.Tables[0].Rows[0];
				row["IsStorno"] = "1";
				row["IsCorrection"] = "0";
				row["stornoInvoiceID"] = ID.ToString();
				row["stornoInvoiceNumber"] = SelectInvoiceNumber(ID);
				string number = DocumentNumber(InvoiceType, false);
				if (number != null)
					row["invoiceNumber"] = number;
				SetCreated(row, DateTime.Now);
				row["nNettoSum"] = -(double)row["nNettoSum"];
				row["nBruttoSum"] = -(double)row["nBruttoSum"];
				FillSums(row, CreateInvoiceStornoItems(CreateInvoiceItems(ID)));
				return ds;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion

		#region Save

		/// <summary>
		/// Saves a document from its print data and items in one transaction and returns its ID.
		/// Every type but SZLABE (the supplier's number) and the suspended *_TMP documents gets
		/// the next number of its series. Besides the document itself:
		/// - a storno marks the cancelled document with its number and frees the order or
		///   delivery note that document was made from;
		/// - a correction marks the corrected document with its number;
		/// - a delivery note made from an order, and an invoice made from a delivery note, is
		///   linked both ways, and what it delivers less than its source goes into a shortage
		///   document (CARRYDIFF / INVOICEDIFF, negative quantities) pointing at it;
		/// - an order dropped (CARRYDIFF with the order's data, or "DROPINVOICE" with no
		///   document) gets the data's storno number ("Elvetve");
		/// - delivery notes, stock-outs and invoices not made from a delivery note take the goods
		///   off stock, stock-ins put them on (Product.nTotalNumber).
		/// A shortage document printed again from its own list is not saved a second time.
		/// </summary>
		public Guid Save(DataSet InvoiceData, ArrayList InvoiceItems, string InvoiceType)
		{
			DataRow row = InvoiceData.Tables[0].Rows[0];
			Guid sourceID = ToGuid(row["ID"]);
			bool isStorno = row["IsStorno"].ToString() == "1";
			if ((InvoiceType == "CARRYDIFF" || InvoiceType == "INVOICEDIFF") && row["type"].ToString() == InvoiceType && !isStorno)
				return sourceID;
			try
			{
				SqlHelpers.BeginTransaction();
				Guid id = sourceID;
				string number = "";
				if (InvoiceType != "DROPINVOICE")
					id = InsertDocument(row, InvoiceItems, InvoiceType, out number);
				Guid relatedID = ToGuid(row["stornoInvoiceID"]);
				if (isStorno)
				{
					SqlHelpers.RunSql("UPDATE Invoice SET uStornoInvoiceID = ?, cStornoInvoiceNumber = ? WHERE uID = ?", id.ToString(), number, relatedID.ToString());
					SqlHelpers.RunSql("UPDATE Invoice SET uOrderCarryID = NULL, cOrderCarryNumber = NULL WHERE uOrderCarryID = ?", relatedID.ToString());
					SqlHelpers.RunSql("UPDATE Invoice SET uCarryInvoiceID = NULL, cCarryInvoiceNumber = NULL WHERE uCarryInvoiceID = ?", relatedID.ToString());
				}
				else if (row["IsCorrection"].ToString() == "1" && relatedID != Guid.Empty)
					SqlHelpers.RunSql("UPDATE Invoice SET cStornoInvoiceNumber = ? WHERE uID = ?", number, relatedID.ToString());
				else if ((InvoiceType == "CARRYDIFF" || InvoiceType == "DROPINVOICE") && row["type"].ToString() == "ORDER")
					SqlHelpers.RunSql("UPDATE Invoice SET cStornoInvoiceNumber = ? WHERE uID = ?", row["stornoInvoiceNumber"].ToString(), sourceID.ToString());
				else if (InvoiceType == "SZALKI" && ToGuid(row["orderCarryID"]) != Guid.Empty)
					Deliver(row, InvoiceItems, id, number, ToGuid(row["orderCarryID"]), "uOrderCarryID", "cOrderCarryNumber", "CARRYDIFF");
				else if (InvoiceType == "SZLAKI" && ToGuid(row["invoiceCarry"]) != Guid.Empty)
					Deliver(row, InvoiceItems, id, number, ToGuid(row["invoiceCarry"]), "uCarryInvoiceID", "cCarryInvoiceNumber", "INVOICEDIFF");
				SqlHelpers.CommitTransaction();
				return id;
			}
			catch (Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Links the source (order or delivery note) to the document made from it, and saves the
		/// shortage of the document against its source, product by product.
		/// </summary>
		private void Deliver(DataRow row, ArrayList items, Guid id, string number, Guid sourceID, string idColumn, string numberColumn, string diffType)
		{
			SqlHelpers.RunSql("UPDATE Invoice SET " + idColumn + " = ?, " + numberColumn + " = ? WHERE uID = ?", id.ToString(), number, sourceID.ToString());
			Hashtable left = new Hashtable();
			ArrayList source = CreateInvoiceItems(sourceID);
			foreach (Helpers.InvoiceProductItem item in source)
				left[item.ProductID] = (left[item.ProductID] == null ? 0 : (double)left[item.ProductID]) + item.Quantity;
			foreach (Helpers.InvoiceProductItem item in items)
				if (left[item.ProductID] != null)
					left[item.ProductID] = (double)left[item.ProductID] - item.Quantity;
			ArrayList shortage = new ArrayList();
			foreach (Helpers.InvoiceProductItem item in source)
				if (left[item.ProductID] != null && (double)left[item.ProductID] > 0)
				{
					double quantity = Math.Min(item.Quantity, (double)left[item.ProductID]);
					left[item.ProductID] = (double)left[item.ProductID] - quantity;
					shortage.Add(new Helpers.InvoiceProductItem(item.ProductName, -quantity, item.Discount, item.SaleNetto, 0,
						item.ProductID, item.ResonRemark, item.QuantitativeUnit, item.Vat, item.Ksh, item.Barcode));
				}
			if (shortage.Count == 0)
				return;
			DataTable copy = row.Table.Clone();
			copy.ImportRow(row);
			DataRow diff = copy.Rows[0];
			diff["ID"] = id.ToString();
			diff["invoiceNumber"] = number;
			diff["stornoInvoiceNumber"] = "";
			diff["diffInvoiceID"] = "";
			diff["diffInvoiceNumber"] = "";
			string diffNumber;
			InsertDocument(diff, shortage, diffType, out diffNumber);
		}

		/// <summary>
		/// Inserts the Invoice row and its InvoiceItem rows, and moves the stock.
		/// </summary>
		private Guid InsertDocument(DataRow row, ArrayList items, string type, out string number)
		{
			Guid id = Guid.NewGuid();
			number = DocumentNumber(type, true);
			if (number == null)
				number = row["invoiceNumber"].ToString();
			string diffID = row["diffInvoiceID"].ToString(), diffNumber = row["diffInvoiceNumber"].ToString();
			if ((type == "CARRYDIFF" || type == "INVOICEDIFF") && diffID == "")
			{
				diffID = row["ID"].ToString();
				diffNumber = row["invoiceNumber"].ToString();
			}
			DataRow sums = row.Table.Clone().Rows.Add(row.ItemArray);
			FillSums(sums, items);
			double netto = (double)sums["nNettoSum"], brutto = (double)sums["nBruttoSum"];
			RunInsert("Invoice", new string[] { "uID", "cInvoiceNumber", "cType",
				"uSellerPartnerID", "cSellerName", "cSellerZip", "cSellerCity", "cSellerAddress", "cSellerPhone", "cSellerBank",
				"cSellerTaxNumber", "cSellerTaxNumberUnio", "cSellerContractNumber",
				"uBuyerPartnerID", "cBuyerName", "cBuyerZip", "cBuyerCity", "cBuyerAddress", "cBuyerTaxNumber",
				"cPaymentModeCode", "cPaymentModeName", "dAccomplishDate", "dCreationDate", "dPaymentEndDate", "cRemark",
				"nItemCount", "nNettoSum", "nVatSum", "nBruttoSum", "dRecordingDate",
				"uStornoInvoiceID", "cStornoInvoiceNumber", "bIsStorno", "bIsCorrection",
				"uCarryOrderID", "cOrderCarryNumber", "uInvoiceCarryID", "cCarryInvoiceNumber", "bIsDiff", "cDiffInvoiceID", "cDiffInvoiceNumber",
				"cUserName", "cExtOrder1", "cExtOrder2", "dPriceCheckDate", "dQuantityCheckDate", "dAllowTransferDate",
				"bIsEngInvoice", "cContactPersonName", "cContactPersonPhone", "nZone", "nWeight" },
				new object[] { id.ToString(), Text(number), type,
				Text(row["sellerID"]), Text(row["sellerName"]), Text(row["sellerZip"]), Text(row["sellerCity"]), Text(row["sellerAddress"]),
				Text(row["sellerPhone"]), Text(row["sellerBankNumber"]), Text(row["sellerTaxNumber"]), Text(row["sellerTaxNumberUnio"]),
				Text(row["sellerContractNumber"]),
				Text(row["buyerID"]), Text(row["buyerName"]), Text(row["buyerZip"]), Text(row["buyerCity"]), Text(row["buyerAddress"]),
				Text(row["buyerTaxNumber"]),
				Text(row["payModeCode"]), Text(row["payMode"]), row["dAccomplishDate"], row["dCreationDate"], row["dPaymentEndDate"],
				Text(row["invoiceRemark"]),
				items.Count, netto, Helpers.FormatDouble(brutto - netto, 2), brutto, DateTime.Now,
				Text(row["stornoInvoiceID"]), Text(row["stornoInvoiceNumber"]), row["IsStorno"].ToString() == "1" ? "1" : "0",
				row["IsCorrection"].ToString() == "1" ? 1 : 0,
				Text(row["orderCarryID"]), Text(row["orderCarryNr"]), Text(row["invoiceCarry"]), Text(row["carryInvoiceNr"]),
				Text(row["bIsDiff"]), Text(diffID), Text(diffNumber),
				Text(row["userName"]), Text(row["extOrder1"]), Text(row["extOrder2"]), NotChecked, NotChecked, NotChecked,
				row["IsEngInvoice"].ToString() == "1" ? "1" : "0", Text(row["ContactPersonName"]), Text(row["ContactPersonPhone"]),
				Helpers.ConvertToDouble(row["Zone"].ToString()), Helpers.ConvertToDouble(row["Weight"].ToString()) });

			// Goods leave with delivery notes, stock-outs and invoices sold straight from stock.
			int stock = type == "RAKBE" ? 1 : (type == "RAKKI" || type == "SZALKI" || (type == "SZLAKI" && row["invoiceCarry"].ToString() == "")) ? -1 : 0;
			for (int i = 0; i < items.Count; i++)
			{
				Helpers.InvoiceProductItem item = (Helpers.InvoiceProductItem)items[i];
				double rate = VatRate(item.Vat);
				double itemNetto = Helpers.FormatDouble(item.SaleNetto * item.Quantity, 2);
				double itemVat = Helpers.FormatDouble(itemNetto * rate, 2);
				RunInsert("InvoiceItem", new string[] { "uID", "uInvoiceID", "uProductID", "nItemIndex", "cDescription", "cVtszSzj",
					"nQuantity", "cQuantitativeUnit", "nNettoPrice", "nNettoTotal", "nDiscount", "nVatBase", "cVatCategoryID", "nVat",
					"nVatTotal", "nBruttoTotal", "nBuyPriceNetto", "cDiffRemark", "cBarCode" },
					new object[] { Guid.NewGuid().ToString(), id.ToString(), item.ProductID == Guid.Empty ? (object)DBNull.Value : item.ProductID.ToString(),
					i + 1, item.ProductName, Text(item.Ksh), item.Quantity, Text(item.QuantitativeUnit), item.SaleNetto, itemNetto, item.Discount,
					itemNetto, Helpers.FormatDouble(rate * 100, 2).ToString(), rate, itemVat, itemNetto + itemVat,
					Num(Scalar("SELECT nBuyPriceNetto FROM Product WHERE uID = ?", item.ProductID.ToString())),
					Text(item.ResonRemark), Text(item.Barcode) });
				if (stock != 0 && item.ProductID != Guid.Empty)
					SqlHelpers.RunSql("UPDATE Product SET nTotalNumber = IIf(nTotalNumber IS NULL, 0, nTotalNumber) + ? WHERE uID = ?",
						stock * item.Quantity, item.ProductID.ToString());
			}
			return id;
		}

		#endregion

		#region Private helpers

		/// <summary>
		/// The WHERE clause shared by the lists: type, creation (or given) date range with both
		/// days included, payment mode, buyer and seller.
		/// </summary>
		private static string Where(ArrayList values, string type, string payMode, DateTime from, DateTime to, Guid buyer, Guid seller, string dateColumn)
		{
			string prefix = dateColumn.StartsWith("I.") ? "I." : "";
			string sql = " WHERE " + prefix + "cType = ? AND " + dateColumn + " >= ? AND " + dateColumn + " < ?";
			values.Add(type);
			values.Add(from.Date);
			values.Add(to.Date.AddDays(1));
			if (payMode != "")
			{
				sql += " AND " + prefix + "cPaymentModeCode = ?";
				values.Add(payMode);
			}
			if (buyer != Guid.Empty)
			{
				sql += " AND " + prefix + "uBuyerPartnerID = ?";
				values.Add(buyer.ToString());
			}
			if (seller != Guid.Empty)
			{
				sql += " AND " + prefix + "uSellerPartnerID = ?";
				values.Add(seller.ToString());
			}
			return sql;
		}

		/// <summary>
		/// Unpaid incoming invoices that are neither cancelled nor declined, with the paid sum.
		/// </summary>
		private static string TransferSelect(ArrayList values, string type, Guid partner)
		{
			string sql = "SELECT I.uID, I.cInvoiceNumber, I.cSellerName, I.uSellerPartnerID, I.dCreationDate, I.dPaymentEndDate, I.dTransferPayDate,"
				+ " I.nNettoSum, I.nBruttoSum, (SELECT SUM(nBrutto) FROM PayOut WHERE PayOut.uInvoiceID = I.uID) AS pBrutto,"
				+ " I.cRemark, I.dAllowTransferUserRef FROM Invoice I WHERE I.cType = ?"
				+ " AND (I.bIsPaid IS NULL OR I.bIsPaid <> '1') AND (I.bIsStorno IS NULL OR I.bIsStorno <> '1')"
				+ " AND (I.cStornoInvoiceNumber IS NULL OR I.cStornoInvoiceNumber = '') AND (I.cCheckDeclined IS NULL OR I.cCheckDeclined = '')";
			values.Add(type);
			if (partner != Guid.Empty)
			{
				sql += " AND I.uSellerPartnerID = ?";
				values.Add(partner.ToString());
			}
			return sql;
		}

		/// <summary>
		/// The number of the next document of a type: the year, the prefix of the series and the
		/// counter (Settings) on five digits, e.g. "2024/SZ00012". Take advances the counter (it
		/// joins an open transaction); null for the types numbered by others (SZLABE, *_TMP).
		/// </summary>
		private static string DocumentNumber(string type, bool take)
		{
			string counter, prefix;
			switch (type)
			{
				case "SZLAKI": counter = "InvoiceOutLastNumber"; prefix = Setting("PrefixInvoiceOut"); break;
				case "SZALKI": counter = "CarryOutLastNumber"; prefix = Setting("PrefixCarryOut"); break;
				case "ORDER": counter = "OrderLastNumber"; prefix = "R"; break;
				case "CARRYDIFF": counter = "OrderCarryDiffNumber"; prefix = "RH"; break;
				case "INVOICEDIFF": counter = "CarryInvoiceDiffNumber"; prefix = "SH"; break;
				case "RAKBE": counter = "StockInLastNumber"; prefix = "RB"; break;
				case "RAKKI": counter = "StockOutLastNumber"; prefix = "RK"; break;
				default: return null;
			}
			return FormatNumber(prefix, take ? Helpers.NewID(counter) : Helpers.ConvertToInt(Setting(counter)) + 1);
		}

		private static string FormatNumber(string prefix, int number)
		{
			return DateTime.Today.Year.ToString() + "/" + prefix + number.ToString("00000");
		}

		private static string Setting(string name)
		{
			return Value("SELECT cValue FROM Settings WHERE cName = ?", name);
		}

		/// <summary>
		/// The first cell of a query, DBNull without a row.
		/// </summary>
		private static object Scalar(string sql, params object[] values)
		{
			DataSet ds = SqlHelpers.RunSqlReturnDataSet(sql, values);
			if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				return ds.Tables[0].Rows[0][0];
			return DBNull.Value;
		}

		private static string Value(string sql, params object[] values)
		{
			return Scalar(sql, values).ToString();
		}

		private static double Num(object value)
		{
			return value is DBNull || value == null ? 0 : Convert.ToDouble(value);
		}

		private static void RunInsert(string table, string[] columns, object[] values)
		{
			string marks = "?";
			for (int i = 1; i < columns.Length; i++)
				marks += ", ?";
			SqlHelpers.RunSql("INSERT INTO " + table + " (" + string.Join(", ", columns) + ") VALUES (" + marks + ")", values);
		}

		/// <summary>
		/// Text of a value for a text column, NULL for a blank one.
		/// </summary>
		private static object Text(object value)
		{
			string text = value == null ? "" : value.ToString();
			return text.Trim() == "" ? (object)DBNull.Value : text;
		}

		private static Guid ToGuid(object value)
		{
			string text = value == null ? "" : value.ToString();
			return text == "" ? Guid.Empty : new Guid(text);
		}

		/// <summary>
		/// VAT as a fraction: a value above 1 is a percentage (as Helpers.CreateInvoiceReport
		/// reads it).
		/// </summary>
		private static double VatRate(double vat)
		{
			return vat > 1 ? vat / 100 : vat;
		}

		private static DataSet NewData()
		{
			DataSet ds = new DataSet();
			DataTable table = ds.Tables.Add("Table");
			foreach (string column in DataColumns)
				table.Columns.Add(column, typeof(string));
			table.Columns.Add("nNettoSum", typeof(double));
			table.Columns.Add("nVatSum", typeof(double));
			table.Columns.Add("nBruttoSum", typeof(double));
			table.Columns.Add("dAccomplishDate", typeof(DateTime));
			table.Columns.Add("dCreationDate", typeof(DateTime));
			table.Columns.Add("dPaymentEndDate", typeof(DateTime));
			DataRow row = table.NewRow();
			row["nNettoSum"] = 0.0;
			row["nVatSum"] = 0.0;
			row["nBruttoSum"] = 0.0;
			table.Rows.Add(row);
			return ds;
		}

		private static void SetDates(DataRow row, object accomplish, object creation, object paymentEnd)
		{
			row["dAccomplishDate"] = accomplish is DateTime ? accomplish : DBNull.Value;
			row["dCreationDate"] = creation is DateTime ? creation : DBNull.Value;
			row["dPaymentEndDate"] = paymentEnd is DateTime ? paymentEnd : DBNull.Value;
			row["accomplish"] = accomplish is DateTime ? ((DateTime)accomplish).ToShortDateString() : "";
			row["creation"] = creation is DateTime ? ((DateTime)creation).ToShortDateString() : "";
			row["payEnd"] = paymentEnd is DateTime ? ((DateTime)paymentEnd).ToShortDateString() : "";
		}

		private static void SetCreated(DataRow row, DateTime created)
		{
			row["invoiceCreatedDate"] = created.ToShortDateString();
			row["invoiceCreatedTime"] = created.ToString("HH:mm");
		}

		/// <summary>
		/// Totals of the items, per VAT group and in all: the VAT of a group is computed on the
		/// group's net total and rounded (whole forints; cents on a foreign-currency invoice),
		/// vatError is its difference from the sum of the line VATs. Without items the given
		/// net and gross totals stay. Also the item count, quantity total, discount and the
		/// number of lines with a reason (diffError).
		/// </summary>
		private static void FillSums(DataRow row, ArrayList items)
		{
			bool eng = row["IsEngInvoice"].ToString() == "1";
			double[] bases = new double[5], exact = new double[5], lines = new double[5];
			bool[] used = new bool[5];
			double quantity = 0, discount = 0;
			int reasons = 0;
			foreach (Helpers.InvoiceProductItem item in items)
			{
				double rate = VatRate(item.Vat);
				int g = rate == 0 ? (Value("SELECT bIsTM FROM Product WHERE uID = ?", item.ProductID.ToString()).ToLower() == "true" ? 1 : 0)
					: rate == 0.05 ? 2 : rate < 0.2 ? 3 : 4;
				double netto = Helpers.FormatDouble(item.SaleNetto * item.Quantity, 2);
				bases[g] += netto;
				exact[g] += netto * rate;
				lines[g] += Helpers.FormatDouble(netto * rate, 2);
				used[g] = true;
				quantity += item.Quantity;
				discount = Math.Max(discount, item.Discount);
				if (item.ResonRemark != "")
					reasons++;
			}
			if (items.Count > 0)
			{
				double sumNetto = 0, sumVat = 0;
				for (int g = 0; g < 5; g++)
				{
					double vat = eng ? Helpers.FormatDouble(exact[g], 2) : Helpers.Round(exact[g]);
					sumNetto += bases[g];
					sumVat += vat;
					row["vatBase" + VatGroups[g]] = used[g] ? Amount(bases[g], eng) : "";
					row["vatValue" + VatGroups[g]] = used[g] ? Amount(vat, eng) : "";
					row["brutto" + VatGroups[g]] = used[g] ? Amount(bases[g] + vat, eng) : "";
					row["vatError" + VatGroups[g]] = used[g] ? Helpers.FormatDouble(vat - lines[g], 2).ToString() : "";
				}
				row["nNettoSum"] = Helpers.FormatDouble(sumNetto, 2);
				row["nBruttoSum"] = Helpers.FormatDouble(sumNetto + sumVat, 2);
			}
			double netSum = (double)row["nNettoSum"], grossSum = (double)row["nBruttoSum"];
			row["nVatSum"] = Helpers.FormatDouble(grossSum - netSum, 2);
			row["sumVatBase"] = Amount(netSum, eng);
			row["sumVat"] = Amount(grossSum - netSum, eng);
			row["sumBrutto"] = Amount(grossSum, eng);
			row["payValue"] = Amount(grossSum, eng);
			row["sumBruttoInWord"] = InWords((long)Helpers.Round(grossSum));
			row["invoiceItemNumber"] = items.Count.ToString();
			row["quantitySum"] = String.Format("Mennyiség összesen : {0}", quantity);
			row["invoiceDiscount"] = discount != 0 ? String.Format("Engedmény: {0}%", discount) : "";
			row["diffError"] = reasons.ToString();
		}

		/// <summary>
		/// An amount for print: whole forints grouped by three, or with two decimals on a
		/// foreign-currency invoice.
		/// </summary>
		private static string Amount(double value, bool decimals)
		{
			if (!decimals)
				return Helpers.FormatInteger(Helpers.Round(value).ToString());
			NumberFormatInfo nfi = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
			nfi.NumberGroupSeparator = " ";
			return value.ToString("#,0.00", nfi);
		}

		private static readonly string[] Ones = { "", "egy", "kettő", "három", "négy", "öt", "hat", "hét", "nyolc", "kilenc" };
		private static readonly string[] Tens = { "", "tíz", "húsz", "harminc", "negyven", "ötven", "hatvan", "hetven", "nyolcvan", "kilencven" };
		private static readonly string[] TensJoined = { "", "tizen", "huszon", "harminc", "negyven", "ötven", "hatvan", "hetven", "nyolcvan", "kilencven" };
		private static readonly string[] Groups = { "", "ezer", "millió", "milliárd" };

		/// <summary>
		/// A whole number in Hungarian words, as on the gross total of an invoice: "Egyezer-
		/// kétszáz" style hyphens between the thousands above 2000, "kettő" only at the end.
		/// </summary>
		private static string InWords(long number)
		{
			if (number == 0)
				return "Nulla";
			if (number < 0)
				return "Mínusz " + InWords(-number).ToLower();
			string words = "";
			long rest = number;
			for (int g = 0; rest > 0; g++, rest /= 1000)
			{
				int part = (int)(rest % 1000);
				if (part == 0)
					continue;
				string text = (part / 100 > 0 ? (part / 100 == 2 ? "két" : Ones[part / 100]) + "száz" : "")
					+ (part % 10 == 0 ? Tens[part / 10 % 10] : TensJoined[part / 10 % 10])
					+ (part % 10 == 2 && g > 0 ? "két" : Ones[part % 10]) + Groups[g];
				words = words == "" ? text : text + (number > 2000 ? "-" : "") + words;
			}
			return words.Substring(0, 1).ToUpper() + words.Substring(1);
		}

		#endregion
	}
}
