/*
 * Upgrades a CashFlow database one schema version at a time: each private static UpdateN step
 * issues Jet SQL through SqlHelpers to add settings rows, tables, columns and indexes, or to
 * change column types, while Update14, Update18 and Update19 also read existing rows and write
 * data derived from them. Steps 4 to 27 share one pattern: open a transaction, run the statements
 * in order, set the DatabaseVersion setting to N as the last statement, then commit. A failing
 * step therefore does not record its new version. On any exception the step rolls back and
 * rethrows. Later steps rely on what earlier ones built; for example, Update19 reads the PayOut
 * table that Update18 creates, so the steps only make sense applied in ascending order.
 */
using System;
using System.Data;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// Summary description for Database.
	/// </summary>
	public partial class Database
	{
		/// <summary>
		/// 4-es verzión frissítése
		/// változások:
		/// adatbázisban --> 
		/// 	Product tábla --> cName mezõ 100 karakter --> meg változott 200 karakter
		/// 	InvoiceItem tábla --> cDescription mezõ 100 karakter --> meg változott 255 karakter
		/// 	SETTINGS tábla --> 
		/// 		CarryOutPrintNumber       = 1
		/// 		AutoSavePeriod            = 120
		/// 		PrefixInvoiceOut          = 
		/// 		PrefixCarryOut            = SZ
		/// </summary>
		private static void Update4()
		{
			// The try covers every statement, so a failure in any one of them reaches the catch
			// below.
			try 
			{
				string strSql = string.Empty;
				// Every statement below runs through SqlHelpers.RunSql after this call. The
				// version update is the last of them, so the new number is committed only together
				// with the other changes.
				SqlHelpers.BeginTransaction();
		
				// In a verbatim string a doubled quote stands for one quote character, so the SQL
				// sent reads VALUES ("CarryOutPrintNumber","1"), with double-quoted text literals;
				// later steps use single quotes for the same purpose.
				strSql = @"INSERT INTO SETTINGS (cName,cValue) VALUES (""CarryOutPrintNumber"",""1"")";
				SqlHelpers.RunSql(strSql);
				
				strSql = @"INSERT INTO SETTINGS (cName,cValue) VALUES (""AutoSavePeriod"",""120"")";
				SqlHelpers.RunSql(strSql);

				// PrefixInvoiceOut is stored as an empty text value, unlike PrefixCarryOut below.
				strSql = @"INSERT INTO SETTINGS (cName,cValue) VALUES (""PrefixInvoiceOut"","""")";
				SqlHelpers.RunSql(strSql);

				//No carryOutPrefix field -> import from 3-es version
				strSql = @"INSERT INTO SETTINGS (cName,cValue) VALUES (""PrefixCarryOut"",""SZ"")";
				SqlHelpers.RunSql(strSql);
				
				//Product tábla --> cName --> 200 karakter
				strSql = @"ALTER TABLE Product ALTER cName Text(200)";
				SqlHelpers.RunSql(strSql);

				//InvoiceItem tábla
				strSql = @"ALTER TABLE InvoiceItem ALTER cDescription Text(255)";
				SqlHelpers.RunSql(strSql);

				// Written last, so the version moves to 4 only after all statements above have run
				// without error.
				strSql = @"UPDATE SETTINGS set cValue=4 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				
				SqlHelpers.CommitTransaction();
			} 
			catch(Exception ex) 
			{
				// Undoes what this step ran inside the transaction before the exception. The
				// rethrow then passes the failure to the caller.
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// 5-es verzió frissítése
		/// változások:
		/// adatbázis:--> 
		/// 	Invoice tábla --> dTransferPayDate DateTime
		/// </summary>
		static private void Update5(){
			try{
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();

				//Invoice tábla--> + dTransferPayDate
				strSql = @"ALTER TABLE Invoice ADD dTransferPayDate DateTime";
				// The new column is nullable and has no default, so existing invoices hold null in
				// it.
				SqlHelpers.RunSql(strSql);

				strSql = @"UPDATE SETTINGS set cValue=5 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				
				SqlHelpers.CommitTransaction();
			}
			catch (Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// 6-os verzió frissítése
		/// változások:
		/// adatbázis:--> 
		/// 	Változás: Bejövõ számlák ellenörzés
		///		INVOICE_LOCK paraméter a settings táblában
		///	  Ha 0 - nincs, ha 1 - zárolt
		/// </summary>
		static private void Update6(){
			try{
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();
				
				// The lock flag starts at "0" for every database upgraded through this step.
				strSql = @"INSERT INTO SETTINGS (cName,cValue) VALUES (""INVOICE_LOCK"",""0"")";
				SqlHelpers.RunSql(strSql);

				strSql = @"UPDATE SETTINGS set cValue=6 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				
				SqlHelpers.CommitTransaction();
			}
			catch (Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}
		
		/// <summary>
		/// 7-es verzió frissítése
		/// változások:
		/// adatbázis:--> 
		/// 	settings tablában hozzáadó new setting -> ProductDefaultSearch = CODE
		/// </summary>
		static private void Update7(){
			try{
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();

				// The default search setting is stored as the text CODE.
				strSql = @"INSERT INTO SETTINGS (cName,cValue) VALUES (""ProductDefaultSearch"",""CODE"")";
				SqlHelpers.RunSql(strSql);
				
				strSql = @"UPDATE SETTINGS set cValue=7 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				
				SqlHelpers.CommitTransaction();
			}
			catch (Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// 8-os verzió frissítése
		/// változások:
		/// adatbázis:--> 
		/// 	Invoice table cRemark dataformat 30 --> new length is 250
		/// </summary>
		static private void Update8(){
			try{
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();

				// Only cRemark's declared type changes, raising its length to 250.
				strSql = @"ALTER TABLE Invoice ALTER COLUMN cRemark Text(250)";
				SqlHelpers.RunSql(strSql);
				
				strSql = @"UPDATE SETTINGS set cValue=8 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				
				SqlHelpers.CommitTransaction();
			}
			catch (Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// 9-os verzió frissítése
		/// változások:
		/// adatbázis:--> 
		/// 	Product table cDescription dataformat Text(100) --> new Memo
		/// </summary>
		static private void Update9(){
			try{
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();

				// Memo removes the fixed length limit of Text. The three Partner columns added
				// after it are not listed in the summary above.
				strSql = @"ALTER TABLE Product ALTER COLUMN cDescription Memo";
				SqlHelpers.RunSql(strSql);

				strSql = @"ALTER TABLE Partner ADD COLUMN cEndRemarkTrans Text(5)";
				SqlHelpers.RunSql(strSql);

				strSql = @"ALTER TABLE Partner ADD COLUMN cEndRemarkCash Text(5)";
				SqlHelpers.RunSql(strSql);

				strSql = @"ALTER TABLE Partner ADD COLUMN cEndRemarkCheck Text(5)";
				SqlHelpers.RunSql(strSql);

				// From here on cValue is Memo, so settings added by later steps, such as the
				// invoice footers of Update19, are not held to a fixed text length.
				strSql = @"ALTER TABLE Settings ALTER COLUMN cValue Memo";
				SqlHelpers.RunSql(strSql);
				
				strSql = @"UPDATE SETTINGS set cValue=9 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				
				SqlHelpers.CommitTransaction();
			}
			catch (Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// 10-os verzió frissítése
		/// változások:
		/// adatbázis:--> 
		/// 	Invoice table new cCostInvoices Memo
		/// </summary>
		static private void Update10(){
			try{
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();

				// Adds a Memo column; existing invoices hold null in it.
				strSql = @"ALTER TABLE Invoice ADD COLUMN cCostInvoices Memo";
				SqlHelpers.RunSql(strSql);

				strSql = @"UPDATE SETTINGS set cValue=10 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				
				SqlHelpers.CommitTransaction();
			}
			catch (Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}
		/// <summary>
		/// 11-os verzió frissítése
		/// változások:
		/// adatbázis:--> 
		/// 	Product table new bIsTM Bit
		///		ALTER TABLE Product ALTER nTotalNumber Double
		///		ALTER TABLE Invoice cCostAdded Text(200)
		///		ALTER TABLE Invoice cCostAddedId Text(200)
		/// </summary>
		static private void Update11(){
			try{
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();

				strSql = @"ALTER TABLE Product ADD COLUMN bIsTM Bit";
				SqlHelpers.RunSql(strSql);

				// nTotalNumber becomes Double, so stored quantities can carry a fractional part.
				strSql = @"ALTER TABLE Product ALTER COLUMN nTotalNumber Double";
				SqlHelpers.RunSql(strSql);

				strSql = @"ALTER TABLE Invoice ADD COLUMN cCostAdded Text(200)";
				SqlHelpers.RunSql(strSql);

				strSql = @"ALTER TABLE Invoice ADD COLUMN cCostAddedId Text(200)";
				SqlHelpers.RunSql(strSql);

				strSql = @"UPDATE SETTINGS set cValue=11 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				
				SqlHelpers.CommitTransaction();
			}
			catch (Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}
		/// <summary>
		/// Changes InventoryItem.nActualNumber to Double, matching the type Update11 gave
		/// Product.nTotalNumber, then records version 12.
		/// </summary>
		static private void Update12(){
			try {
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();

				strSql = "ALTER TABLE InventoryItem ALTER COLUMN nActualNumber Double";
				SqlHelpers.RunSql(strSql);

				strSql = @"UPDATE SETTINGS set cValue=12 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				
				SqlHelpers.CommitTransaction();
			}
			catch (Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Adds the EuroRateValue and IsEuroOnInvoice settings as text values, then records version
		/// 13; no existing rows change.
		/// </summary>
		static private void Update13(){
			try 
			{
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();

				strSql = @"INSERT INTO SETTINGS (cName,cValue) VALUES (""EuroRateValue"",""250"")";
				SqlHelpers.RunSql(strSql);

				strSql = @"INSERT INTO SETTINGS (cName,cValue) VALUES (""IsEuroOnInvoice"",""0"")";
				SqlHelpers.RunSql(strSql);

				strSql = @"UPDATE SETTINGS set cValue=13 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				SqlHelpers.CommitTransaction();
			} 
			catch(Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Rewrites the creation date of storno invoices. For each row with bIsStorno = 1 it
		/// compares the calendar dates of dRecordingDate and dCreationDate and, when they differ,
		/// sets dCreationDate to the recording date. A storno whose original invoice is found and
		/// was created after the current time is skipped and keeps its dates.
		/// </summary>
		static private void Update14(){
			try 
			{
				string strSql = string.Empty;
				// This empty DataSet is replaced by the result of the query below.
				DataSet ds = new DataSet();
				SqlHelpers.BeginTransaction();
				
				strSql = @"SELECT uID,dCreationDate,dRecordingDate,uStornoInvoiceID  from Invoice where bIsStorno = 1";
				ds = SqlHelpers.RunSqlReturnDataSet(strSql);
				
				// A result with no table skips the loop and goes straight to the version update.
				if (ds.Tables.Count > 0){
					for (int index=0; index < ds.Tables[0].Rows.Count; index++){
						DataRow dr = ds.Tables[0].Rows[index];
						string recordingDateStr = "";
						string creationDateStr = "";
						// Both dates are read through their string form. A null or unparseable
						// value throws and rolls back the whole step, including updates already
						// made for earlier rows.
						DateTime recordingDate = System.Convert.ToDateTime(dr["dRecordingDate"].ToString());
						DateTime creationDate = System.Convert.ToDateTime(dr["dCreationDate"].ToString());
						string uID = dr["uID"].ToString();
						// uStornoInvoiceID must hold a GUID string; it links this row to the
						// invoice loaded next as origInvoice.
						Guid invoiceID = new Guid(dr["uStornoInvoiceID"].ToString());
						
						Invoice origInvoice = new Invoice();
						DataSet dsOrigInvoice = origInvoice.SelectByID(invoiceID);
						// If the original invoice is not found, the check is skipped and the
						// storno is processed like any other.
						if(dsOrigInvoice.Tables.Count>0 && dsOrigInvoice.Tables[0].Rows.Count>0){
							DataRow drOrigInvoice = dsOrigInvoice.Tables[0].Rows[0];
							DateTime origInvoiceCreationDate = System.Convert.ToDateTime(drOrigInvoice["dCreationDate"].ToString());
							//If Orig Inv Date is later than now, then sTORNO is left as it is
							if(origInvoiceCreationDate.CompareTo(DateTime.Now)>0){
								continue;
							}
						}
						// Only year, month and day go into the strings, so two timestamps on the
						// same day compare as equal. Example: recording 2008-11-15 09:10 and
						// creation 2008-11-14 17:00 give "2008-11-15" and "2008-11-14", which
						// differ, so the creation date becomes '2008-11-15'.
						recordingDateStr = String.Format("{0}-{1}-{2}",recordingDate.Year.ToString(),Helpers.AddLeadingZero(recordingDate.Month.ToString()),Helpers.AddLeadingZero(recordingDate.Day.ToString()));
						creationDateStr = String.Format("{0}-{1}-{2}",creationDate.Year.ToString(),Helpers.AddLeadingZero(creationDate.Month.ToString()),Helpers.AddLeadingZero(creationDate.Day.ToString()));

						//Format the date to 2008-02-30
						//If the recording date !=creation date then updated
						if(creationDateStr.Length==recordingDateStr.Length && !creationDateStr.Equals(recordingDateStr)){
							// The new value is the date string alone, so the stored creation date
							// carries no time of day. The row is found by the uID from the same
							// query row.
							strSql = String.Format("UPDATE Invoice set dCreationDate='{0}' where uID='{1}'",recordingDateStr,uID);
							SqlHelpers.RunSql(strSql);
						}
					}
				}

				// The version update runs after the loop, also when no storno rows exist.
				strSql = @"UPDATE SETTINGS set cValue=14 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				
				SqlHelpers.CommitTransaction();
			} 
			catch(Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Adds the nullable Double column nItemNumberBefore to InventoryItem; existing inventory
		/// rows hold null in it.
		/// </summary>
		static private void Update15(){
			try 
			{
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();

				strSql = @"ALTER TABLE InventoryItem ADD COLUMN nItemNumberBefore Double";
				SqlHelpers.RunSql(strSql);

				strSql = @"UPDATE SETTINGS set cValue=15 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				
				SqlHelpers.CommitTransaction();
			}
			catch (Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Gives Invoice.dRecordingDate the default Now(), which applies only to rows inserted
		/// afterwards; existing rows keep their values.
		/// </summary>
		static private void Update16(){
			try 
			{
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();

				strSql = @"ALTER TABLE Invoice ALTER dRecordingDate SET DEFAULT Now() ";
				SqlHelpers.RunSql(strSql);

				strSql = @"UPDATE SETTINGS set cValue=16 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				
				SqlHelpers.CommitTransaction();
			}
			catch (Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Counter is the Jet autonumber type, so the database, not the program, assigns nIndex
		/// values.
		/// </summary>
		static private void Update17(){
			try 
			{
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();

				strSql = @"ALTER TABLE Invoice ADD COLUMN nIndex Counter";
				SqlHelpers.RunSql(strSql);

				strSql = @"UPDATE SETTINGS set cValue=17 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				
				SqlHelpers.CommitTransaction();
			}
			catch (Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Creates the PayOut table and seeds it with one payment row per invoice whose bIsPaid is
		/// '1', carrying that invoice's gross sum and transfer date. Update19 then sums these rows
		/// to mark further invoices as paid.
		/// </summary>
		static private void Update18(){
			try
			{
				DataSet dsTemp = new DataSet();
				DataRow drTemp = null;
				Guid guid = Guid.Empty;
				string strSql = string.Empty;

				SqlHelpers.BeginTransaction();

				//Create new table
				strSql = @" CREATE TABLE PayOut (
						 uID Text(50) PRIMARY KEY NOT NULL,
						 uInvoiceID Text(50) NOT NULL,
						 nBrutto Double NOT NULL,
						 dTransferPayDate Datetime NOT NULL,
						 dRecordingDate Datetime DEFAULT Now(),
						 uCreatorID TEXT(50) )";
				// The insert below names neither dRecordingDate nor uCreatorID, so seeded rows get
				// Now() for the first and null for the second.
				SqlHelpers.RunSql(strSql);

				//Select Payed Invoices
				dsTemp = SqlHelpers.RunSqlReturnDataSet(@"SELECT uID, nBruttoSum, dTransferPayDate FROM Invoice WHERE bIsPaid = '1'");

				//Fill the new Table
				for(int index=0; index < dsTemp.Tables[0].Rows.Count; index++){
					// Each payout gets its own new GUID key; uInvoiceID ties it back to its
					// invoice.
					guid = Guid.NewGuid();
					drTemp = dsTemp.Tables[0].Rows[index];
					//Insert tabel
					strSql = @"INSERT INTO PayOut ( uID, uInvoiceID, nBrutto, dTransferPayDate )
											  VALUES ( '{0}', '{1}', {2}, '{3}' )";
					// The amount is written with the invariant culture, so the SQL always gets a
					// dot as decimal separator; for example, 1234.5 appears as 1234.5 even where
					// the system culture writes 1234,5. The date is inserted as the DataRow
					// value's ToString text inside quotes.
					strSql = String.Format(strSql, guid.ToString(), drTemp["uID"].ToString(), Helpers.ConvertToDouble(drTemp["nBruttoSum"].ToString()).ToString(System.Globalization.CultureInfo.InvariantCulture), drTemp["dTransferPayDate"].ToString());
					SqlHelpers.RunSql(strSql);
				}
				
				strSql = @"UPDATE SETTINGS set cValue=18 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Marks invoices as paid when their PayOut rows cover them. For 'RAKBE' invoices it moves
		/// buyer data to the seller side, fills the buyer side from OwnData and links those
		/// invoices to a partner by name. It then adds footer settings and Partner footer columns.
		/// </summary>
		static private void Update19(){
			try 
			{
				string strSql = string.Empty;
				DataRow drTemp = null;
				DataSet dsTemp = new DataSet();
				DataSet dsOwnData = new DataSet();
				OwnData owData = new OwnData();
				SqlHelpers.BeginTransaction();

				//Update bPaid field on invoice
				strSql = @"UPDATE Invoice SET bIsPaid = '1'
						 WHERE uID IN (
						 SELECT uID FROM
						 (SELECT Invoice.uID, Invoice.nBruttoSum, SUM([nBrutto]) AS nBruttoPayed
						 FROM PayOut INNER JOIN Invoice ON PayOut.uInvoiceID = Invoice.uID
						 WHERE Invoice.bIsPaid IS NULL
						 GROUP BY Invoice.uID, Invoice.nBruttoSum )
						 WHERE nBruttoSum <= nBruttoPayed )";
				// Only invoices with bIsPaid still NULL are considered; the inner query sums
				// PayOut.nBrutto per invoice and the outer one keeps those whose sum reaches
				// nBruttoSum. Example: an invoice of 1000 with payouts of 600 and 400 sums to 1000
				// and is marked paid; with only the 600 payout it stays NULL.
				SqlHelpers.RunSql(strSql);

				//Update buyer/seller name in Own Invoices
				dsOwnData = owData.Read();
				// iCount first holds the table count and then the row count, so the update runs
				// only when a first table with at least one row exists; only that first row is
				// used.
				int iCount = dsOwnData.Tables.Count;
				if (iCount > 0)
					iCount = dsOwnData.Tables[0].Rows.Count;
				if (iCount > 0)
				{
					drTemp = dsOwnData.Tables[0].Rows[0];
					// Each seller field takes the value of the matching buyer field, and each
					// buyer field is filled from OwnData. Only rows of type 'RAKBE' whose
					// uSellerPartnerID matches the literal in the WHERE clause change.
					strSql = @"UPDATE Invoice SET
							cSellerName = cBuyerName,
							cBuyerName = '{0}',
							cSellerZip = cBuyerZip,
							cBuyerZip = '{1}',
							cSellerCity = cBuyerCity,
							cBuyerCity = '{2}',
							cSellerAddress = cBuyerAddress,
							cBuyerAddress = '{3}'
							WHERE cType = 'RAKBE'
							AND uSellerPartnerID = '00000000-0000-0000-0000-000000000000'";
					// Doubling each single quote keeps a value that contains an apostrophe a valid
					// SQL text literal.
					strSql = String.Format(strSql, drTemp["cName"].ToString().Replace("'", "''"), drTemp["cZip"].ToString().Replace("'", "''"), drTemp["cCity"].ToString().Replace("'", "''"), drTemp["cAddress"].ToString().Replace("'", "''"));
					SqlHelpers.RunSql(strSql);
				}
				// Joins on partner name. The select reads on a connection of its own, outside this
				// step's transaction, so it still finds the supplier's name in cBuyerName, where it
				// stood before the swap above. Name matches are exact; when several partners share a
				// name, the last matched row wins.
				dsTemp = SqlHelpers.RunSqlReturnDataSet(@"SELECT Invoice.uID, Partner.uID AS PuID FROM Invoice
										      INNER JOIN Partner ON Invoice.cBuyerName = Partner.cName
										      WHERE ((cType='RAKBE' AND uSellerPartnerID='00000000-0000-0000-0000-000000000000'))");
				// Tables[0] is read without a count check. Each matched row sets uSellerPartnerID
				// to the partner's uID, one UPDATE per row.
				for(int index=0; index < dsTemp.Tables[0].Rows.Count; index++){
					drTemp = dsTemp.Tables[0].Rows[index];
					strSql = String.Format(@"UPDATE Invoice SET uSellerPartnerID = '{0}'
						  WHERE uID = '{1}'", drTemp["PuID"].ToString(), drTemp["uID"].ToString());
					SqlHelpers.RunSql(strSql);
				}

				//Add new settings
				strSql = @"INSERT INTO Settings (cName,cValue) VALUES ('InvoiceItemInOneRow', '1')";
				SqlHelpers.RunSql(strSql);
				strSql = @"INSERT INTO Settings (cName,cValue) VALUES ('InvoiceFooter1', '')";
				SqlHelpers.RunSql(strSql);
				strSql = @"INSERT INTO Settings (cName,cValue) VALUES ('InvoiceFooter2', '')";
				SqlHelpers.RunSql(strSql);
				strSql = @"INSERT INTO Settings (cName,cValue) VALUES ('InvoiceFooter3', '')";
				SqlHelpers.RunSql(strSql);
				strSql = @"INSERT INTO Settings (cName,cValue) VALUES ('InvoiceFooter4', '')";
				SqlHelpers.RunSql(strSql);

				//Add new fields to Partner table
				strSql = @"ALTER TABLE Partner ADD COLUMN cInvoiceFooter1 Text(5)";
				// Partner gets four nullable Text(5) footer columns, of the same size as the
				// cEndRemark columns from Update9.
				SqlHelpers.RunSql(strSql);
				strSql = @"ALTER TABLE Partner ADD COLUMN cInvoiceFooter2 Text(5)";
				SqlHelpers.RunSql(strSql);
				strSql = @"ALTER TABLE Partner ADD COLUMN cInvoiceFooter3 Text(5)";
				SqlHelpers.RunSql(strSql);
				strSql = @"ALTER TABLE Partner ADD COLUMN cInvoiceFooter4 Text(5)";
				SqlHelpers.RunSql(strSql);

				//Update database version
				strSql = @"UPDATE SETTINGS set cValue=19 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}
		/// <summary>
		/// Adds a COMMISSION partner type and a COD payment mode with time limit 0, rank 4 and
		/// invoice type 'SZLAKI', then records version 20.
		/// </summary>
		static private void Update20(){
			try{
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();

				//New partner type
				strSql = @"INSERT INTO PartnerType (cCode, cName) VALUES ('COMMISSION', 'Bizományos')";
				SqlHelpers.RunSql(strSql);
				strSql = @"INSERT INTO PaymentMode (cCode, cName, nTimeLimit, nRank, cInvoiceType) VALUES 
							('COD', 'Utánvét', 0, 4, 'SZLAKI')";
				SqlHelpers.RunSql(strSql);

				strSql = @"UPDATE SETTINGS set cValue=20 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Adds four nullable Invoice columns; bIsDiff is a one-character text column, not a bit
		/// column.
		/// </summary>
		static private void Update21(){
			try{
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();

				//New column for diff invoice and carry
				strSql = @"ALTER TABLE Invoice ADD COLUMN uCarryInvoiceID TEXT(50)";
				SqlHelpers.RunSql(strSql);
				strSql = @"ALTER TABLE Invoice ADD COLUMN uInvoiceCarryID TEXT(50)";
				SqlHelpers.RunSql(strSql);
				strSql = @"ALTER TABLE Invoice ADD COLUMN cCarryInvoiceNumber TEXT(30)";
				SqlHelpers.RunSql(strSql);
				strSql = @"ALTER TABLE Invoice ADD COLUMN bIsDiff TEXT(1)";
				SqlHelpers.RunSql(strSql);

				strSql = @"UPDATE SETTINGS set cValue=21 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Adds the ProgramType setting with an empty text value, then records version 22.
		/// </summary>
		static private void Update22(){
			try{
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();

				//New setting for program type
				strSql = @"INSERT INTO Settings (cName,cValue) VALUES ('ProgramType', '')";
				SqlHelpers.RunSql(strSql);

				strSql = @"UPDATE SETTINGS set cValue=22 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Creates the Expense, Advance, AdvanceCost, CashPoint and Remark tables and adds the
		/// WORKER partner type. It indexes InvoiceItem.uInvoiceID, seeds four numbering settings at
		/// '0', adds order and diff columns and redefines Invoice.cType.
		/// </summary>
		static private void Update23(){
			try{
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();

				//New Expense tyable
				strSql = @"CREATE TABLE Expense (
						uID Text(50) PRIMARY KEY NOT NULL,
						uParentID Text(50),
						cName VARCHAR(50) NOT NULL,
						DataLevel INTEGER NOT NULL )";
				// Expense rows can point to another row through the nullable uParentID, and
				// DataLevel is required.
				SqlHelpers.RunSql(strSql);

				//New Advance table
				strSql = @"CREATE TABLE Advance (
						uID Text(50) PRIMARY KEY NOT NULL,
						cAdvanceNumber Text(30) NOT NULL,
						dDate Datetime NULL,
						uPartnerID Text(50),
						uBiz Text(30),
						uBizID Text(50),
						nBrutto Double NOT NULL,
						cRemark Text(250) NULL,
						bFFType Text(5) DEFAULT 'False',
						bCostOK Text(5) DEFAULT 'False')";
				// bFFType and bCostOK are text columns defaulting to the string 'False', not bit
				// columns, so code reading them compares text.
				SqlHelpers.RunSql(strSql);

				//New AdvanceCost table
				strSql = @"CREATE TABLE AdvanceCost (
						uID Text(50) PRIMARY KEY NOT NULL,
						cAdvCostNumber Text(30) NOT NULL,
						dDate Datetime NOT NULL,
						uPartnerID Text(50),
						uExpenseID Text(50) NOT NULL,
						uBiz Text(30),
						uBizID Text(50),
						nBrutto Double NOT NULL,
						cSelfCost Text(128),
						cRemark Text(250),
						cRemark2 Text(250),
						bFFType Text(5) DEFAULT 'False')";
				SqlHelpers.RunSql(strSql);

				//New CashPoint table
				strSql = @"CREATE TABLE CashPoint (
						uID Text(50) PRIMARY KEY NOT NULL,
						cCashPointNumber Text(50),
						dDate Datetime NOT NULL,
						uPartnerID Text(50),
						uBiz Text(30),
						uBizID Text(50),
						uExpenseID Text(50),
						nNetto Double NOT NULL,
						nBrutto Double NOT NULL,
						cType Text(10) NOT NULL,
						cRemark Text(250),
						bFFType Text(5) DEFAULT 'False')";
				SqlHelpers.RunSql(strSql);

				//New remark table
				strSql = @"CREATE TABLE Remark (
						uID Text(50) PRIMARY KEY NOT NULL,
						cRemark Text(250) NOT NULL )";
				SqlHelpers.RunSql(strSql);

				//New Partner Type for cost
				strSql = @"INSERT INTO PartnerType (cCode, cName) VALUES ('WORKER', 'Dolgozó')";
				SqlHelpers.RunSql(strSql);

				//Lacking index
				strSql = @"CREATE INDEX IDX_InvoiceItem ON InvoiceItem ( uInvoiceID )";
				// The index is not unique, so many items may share one uInvoiceID.
				SqlHelpers.RunSql(strSql);

				// The four counters start at '0', stored as text.
				strSql = @"INSERT INTO Settings (cName, cValue) VALUES ('OrderLastNumber', '0')";
				SqlHelpers.RunSql(strSql);
				strSql = @"INSERT INTO Settings (cName, cValue) VALUES ('OrderCarryDiffNumber', '0')";
				SqlHelpers.RunSql(strSql);
				strSql = @"INSERT INTO Settings (cName, cValue) VALUES ('CarryInvoiceDiffNumber', '0')";
				SqlHelpers.RunSql(strSql);
				strSql = @"INSERT INTO Settings (cName, cValue) VALUES ('OrderPrintNumber', '0')";
				SqlHelpers.RunSql(strSql);

				//bol hova
				strSql = @"ALTER TABLE Invoice ADD COLUMN uOrderCarryID TEXT(50)";
				SqlHelpers.RunSql(strSql);
				//hova bol
				strSql = @"ALTER TABLE Invoice ADD COLUMN uCarryOrderID TEXT(50)";
				SqlHelpers.RunSql(strSql);
				strSql = @"ALTER TABLE Invoice ADD COLUMN cOrderCarryNumber TEXT(50)";
				SqlHelpers.RunSql(strSql);
				strSql = @"ALTER TABLE InvoiceItem ADD COLUMN cDiffRemark TEXT(250)";
				SqlHelpers.RunSql(strSql);

				strSql = @"ALTER TABLE Invoice ADD COLUMN cDiffInvoiceID TEXT(50)";
				SqlHelpers.RunSql(strSql);
				strSql = @"ALTER TABLE Invoice ADD COLUMN cDiffInvoiceNumber TEXT(30)";
				SqlHelpers.RunSql(strSql);
				strSql = @"ALTER TABLE Invoice ALTER COLUMN cType TEXT(15) NOT NULL";
				// cType becomes a 15-character text column declared NOT NULL.
				SqlHelpers.RunSql(strSql);

				strSql = @"UPDATE Settings set cValue = 23 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(strSql);
				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Creates the UserGroup and UserGroupRight tables without primary keys and adds
		/// uUserGroupRef to User. Square brackets make Jet read names such as User as identifiers.
		/// </summary>
		static private void Update24(){
			try{
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();

				strSql = @"CREATE TABLE [UserGroup]([uID] text(50), [cName] Text(100), [cDescription] text(255), [bIsOffice] bit, [bIsStock] bit)";
				SqlHelpers.RunSql(strSql);
				strSql = @"ALTER TABLE [User] ADD COLUMN [uUserGroupRef] text(50)";
				SqlHelpers.RunSql(strSql);
				strSql = @"CREATE TABLE [UserGroupRight]([uUserGroupRef] text(50), [cRightName] Text(50))";
				SqlHelpers.RunSql(strSql);
				strSql = @"UPDATE SETTINGS set cValue=24 where cName=""DatabaseVersion""";
				SqlHelpers.RunSql(strSql);
				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Adds expense reference columns to Partner and a nullable SynchronDate column to OwnData,
		/// then records version 25.
		/// </summary>
		static private void Update25(){
			try{
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();

				strSql = @"ALTER TABLE Partner ADD COLUMN uPartnerExpenseID Text(50)";
				SqlHelpers.RunSql(strSql);
				strSql = @"ALTER TABLE Partner ADD COLUMN cPartnerExpenseName Text(200)";
				SqlHelpers.RunSql(strSql);

				strSql = @"ALTER TABLE OwnData ADD COLUMN SynchronDate DateTime";
				SqlHelpers.RunSql(strSql);

				strSql = @"UPDATE Settings set cValue = 25 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(strSql);
				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Adds InvoiceItem.cBarCode and Invoice.cUserName, plus the InvoiceIsUser and
		/// InvoiceModifyPartner settings with empty text values.
		/// </summary>
		static private void Update26(){
			try{
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();

				strSql = @"ALTER TABLE InvoiceItem ADD COLUMN cBarCode TEXT(50)";
				SqlHelpers.RunSql(strSql);
				strSql = @"ALTER TABLE Invoice ADD COLUMN cUserName TEXT(50)";
				SqlHelpers.RunSql(strSql);

				strSql = @"INSERT INTO Settings (cName,cValue) VALUES ('InvoiceIsUser', '')";
				SqlHelpers.RunSql(strSql);
				strSql = @"INSERT INTO Settings (cName,cValue) VALUES ('InvoiceModifyPartner', '')";
				SqlHelpers.RunSql(strSql);

				strSql = @"UPDATE Settings set cValue = 26 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(strSql);
				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Adds the two nullable 50-character Invoice columns cExtOrder1 and cExtOrder2, then
		/// records version 27.
		/// </summary>
		static private void Update27(){
			try{
				string strSql = string.Empty;
				SqlHelpers.BeginTransaction();

				strSql = @"ALTER TABLE Invoice ADD COLUMN cExtOrder1 TEXT(50)";
				SqlHelpers.RunSql(strSql);

				strSql = @"ALTER TABLE Invoice ADD COLUMN cExtOrder2 TEXT(50)";
				SqlHelpers.RunSql(strSql);

				strSql = @"UPDATE Settings set cValue = 27 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(strSql);
				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex) 
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Only the version moves to 28. No transaction is opened here, so the single UPDATE takes
		/// effect on its own, and the catch rethrows without a rollback.
		/// </summary>
		static private void Update28(){
			try{
				string strSql = string.Empty;

				strSql = @"UPDATE Settings set cValue = 28 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(strSql);
			}
			catch(Exception ex) 
			{
				throw ex;
			}
		}

		/// <summary>
		/// Works like Update28 for version 29; BeginTransaction is not called, so there is nothing
		/// to roll back.
		/// </summary>
		static private void Update29(){
			try{
				string strSql = string.Empty;

				strSql = @"UPDATE Settings set cValue = 29 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(strSql);
			}
			catch(Exception ex) 
			{
				throw ex;
			}
		}
	}
}
