/*
 * Brings an OleDb database schema forward one version at a time, from 52 through 71, by running
 * fixed SQL text through SqlHelpers. Every UpdateNN method follows the same shape. It opens a
 * transaction, runs its ALTER/CREATE/INSERT/UPDATE statements in order, writes its own number into
 * the Settings row named DatabaseVersion and commits. If any exception occurs, it rolls back and
 * rethrows. Later steps depend on objects made by earlier ones: Transfer, Outbox, ActionsCalendar,
 * CommissionItem and AgentLevel, and the Invoice.cWarningSent column. So the methods must run in
 * ascending order, and each must run only once.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace CashFlow.BusinessLogic
{
	public partial class Database
	{
		#region HELPERS

		#region Adatbázis upgrade 52-es version

		/// <summary>
		/// Adds three check/allow date columns to Invoice and gives every existing invoice the same
		/// default date in each, so no existing row holds a null there.
		/// </summary>
		private static void Update52()
		{
			try
			{
				string sql = string.Empty;
				// All statements below share this transaction, and the version stamp is written
				// last. If any earlier statement throws, control skips straight to the rollback
				// and DatabaseVersion is never changed.
				SqlHelpers.BeginTransaction();

				// The default date is written in the fixed yyyy-MM-dd form with the invariant
				// culture. It is then embedded as a quoted literal below, so the stored value does
				// not depend on the machine's date format.
				string DefaultDate = new DateTime(1900,1,1).ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);

				//Rögzitett számlák
				sql = "ALTER TABLE Invoice ADD dPriceCheckDate DateTime";
				SqlHelpers.RunSql(sql);
				// No WHERE clause, so every existing Invoice row gets the default; rows inserted
				// later get whatever the application writes.
				sql = "UPDATE Invoice set dPriceCheckDate='"+DefaultDate+"'";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE Invoice ADD dQuantityCheckDate DateTime";
				SqlHelpers.RunSql(sql);
				sql = "UPDATE Invoice set dQuantityCheckDate='"+DefaultDate+"'";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE Invoice ADD dAllowTransferDate DateTime";
				SqlHelpers.RunSql(sql);
				sql = "UPDATE Invoice set dAllowTransferDate='"+DefaultDate+"'";
				SqlHelpers.RunSql(sql);

				// The stamp is an UPDATE, not an INSERT. If no row named DatabaseVersion exists,
				// it changes nothing and the step still commits.
				sql = "UPDATE Settings set cValue = 52 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				// The commit is reached only when every RunSql call above returned without
				// throwing.
				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				// Undoes whatever the transaction covered, then rethrows so the caller sees the
				// failure and the version stays at its previous value.
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		#endregion

		#region Adatbázis upgrade 53-es version

		/// <summary>
		/// Adds a nullable transfer date to Payout. Existing payouts keep null there because no
		/// UPDATE follows.
		/// </summary>
		private static void Update53()
		{
			try
			{
				string sql = string.Empty;
				SqlHelpers.BeginTransaction();

				sql = "ALTER TABLE Payout ADD dTransferDate DateTime";
				SqlHelpers.RunSql(sql);

				sql = "UPDATE Settings set cValue = 53 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		#endregion

		#region Adatbázis upgrade 54-es version

		/// <summary>
		/// Seeds two Settings rows whose values start at '1' and '0', and adds a 25-character
		/// transfer number column to Payout.
		/// </summary>
		private static void Update54()
		{
			try
			{
				string sql = string.Empty;
				SqlHelpers.BeginTransaction();

				// Plain INSERTs with no existence check; running this step twice would add a
				// second row with the same cName unless the table itself forbids it.
				sql = "INSERT INTO Settings (cName, cValue) VALUES ('TransferPrintNo', '1')";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('TransferLastNumber', '0')";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE Payout ADD dTransferNo Text(25)";
				SqlHelpers.RunSql(sql);

				sql = "UPDATE Settings set cValue = 54 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		#endregion

		#region Adatbázis upgrade 55-es version

		/// <summary>
		/// Adds a five-character text column to Invoice and an empty Settings entry. Update65 later
		/// reads that column to decide which invoices go into InvoiceEmailSent.
		/// </summary>
		private static void Update55()
		{
			try
			{
				string sql = string.Empty;
				SqlHelpers.BeginTransaction();

				sql = "ALTER TABLE Invoice ADD cWarningSent TEXT(5)";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('Emails_ActionsOffer', '')";
				SqlHelpers.RunSql(sql);
				

				sql = "UPDATE Settings set cValue = 55 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		#endregion
				
		#region Adatbázis upgrade 56-os version

		/// <summary>
		/// Adds three 50-character text columns beside the date columns from Update52. They stay
		/// null for existing invoices.
		/// </summary>
		private static void Update56()
		{
			try
			{
				string sql = string.Empty;
				SqlHelpers.BeginTransaction();

				//Rögzitett számlák
				sql = "ALTER TABLE Invoice ADD dPriceCheckUserRef Text(50)";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE Invoice ADD dQuantityCheckUserRef Text(50)";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE Invoice ADD dAllowTransferUserRef Text(50)";
				SqlHelpers.RunSql(sql);
				
				sql = "UPDATE Settings set cValue = 56 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		#endregion

		#region Adatbázis upgrade 57-es version

		/// <summary>
		/// Extends Payout with allow date, allow number and remark, seeds two more Settings
		/// counters, then creates the first Transfer table.
		/// </summary>
		private static void Update57()
		{
			try
			{
				string sql = string.Empty;
				SqlHelpers.BeginTransaction();

				sql = "ALTER TABLE Payout ADD dTransferAllowDate DateTime";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE Payout ADD dTransferAllowNo Text(25)";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE Payout ADD cRemark Text(250)";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('TransferAllowPrintNo', '1')";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('TransferAllowLastNumber', '0')";
				SqlHelpers.RunSql(sql);

				// This Transfer layout is short-lived: Update59 drops and recreates the table with
				// extra columns. Nothing written into it between steps 57 and 59 survives.
				sql = @"CREATE TABLE Transfer (
						 uID Text(50) PRIMARY KEY NOT NULL,
						 cTransferType Text(10) NOT NULL,
						 uTransferID Text(50) NOT NULL,
						 cTransferNr Text(15) NOT NULL,
						 nNetto Double NOT NULL,
						 nBrutto Double NOT NULL,
						 dTransferDate Datetime NOT NULL,
						 bIsActive TEXT(1) NOT NULL,
						 cRemark TEXT(250) NOT NULL,
						 dRecordingDate Datetime DEFAULT Now(),
						 uCreatorID TEXT(50) )";
				SqlHelpers.RunSql(sql);
				
				sql = "UPDATE Settings set cValue = 57 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		#endregion

		#region Adatbázis upgrade 58-es version

		private static void Update58()
		{
			try
			{
				string sql = string.Empty;
				SqlHelpers.BeginTransaction();

				sql = "ALTER TABLE ActionsItem ADD cShowImage TEXT(5)";
				SqlHelpers.RunSql(sql);
				
				sql = "UPDATE Settings set cValue = 58 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		#endregion

		#region Adatbázis upgrade 59-es version

		/// <summary>
		/// Rebuilds Transfer, adds print-prefix and footer settings, adds two permission flags to
		/// User, and creates the four tables for classing and the actions calendar.
		/// </summary>
		private static void Update59()
		{
			try
			{
				string sql = string.Empty;
				SqlHelpers.BeginTransaction();

				// Dropping discards every row in Transfer. The CREATE that follows adds nBruttoTr
				// and cRemarkInv to the layout from Update57.
				sql = "DROP TABLE Transfer";
				SqlHelpers.RunSql(sql);

				sql = @"CREATE TABLE Transfer (
						 uID Text(50) PRIMARY KEY NOT NULL,
						 cTransferType Text(10) NOT NULL,
						 uTransferID Text(50) NOT NULL,
						 cTransferNr Text(15) NOT NULL,
						 nNetto Double NOT NULL,
						 nBrutto Double NOT NULL,
						 nBruttoTr Double NOT NULL,
						 dTransferDate Datetime NOT NULL,
						 bIsActive TEXT(1) NOT NULL,
						 cRemarkInv TEXT(100) NOT NULL,
						 cRemark TEXT(250) NOT NULL,
						 dRecordingDate Datetime DEFAULT Now(),
						 uCreatorID TEXT(50) )";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('TransferSuggPrefix', 'UW')";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('TransferAllowPrefix', 'UX')";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('TrSuggFooter', '')";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('TrAllowFooter', '')";
				SqlHelpers.RunSql(sql);

				// Runs after the CREATE, so bIsPrinted is added as a nullable column.
				sql = "ALTER TABLE Transfer ADD bIsPrinted TEXT(1)";
				SqlHelpers.RunSql(sql);

				// Widens cTransferNr from 15 to 20 characters. It is still NOT NULL, which the
				// table's only rows (none, just recreated) satisfy.
				sql = "ALTER TABLE Transfer ALTER cTransferNr Text(20) NOT NULL";
				SqlHelpers.RunSql(sql);

				// User is bracketed because it is a reserved word in Access SQL. Each new Bit
				// column is followed by an UPDATE that sets every existing user to '0'.
				sql = "ALTER TABLE [User] ADD bIsInvChecker Bit";
				SqlHelpers.RunSql(sql);

				sql = "UPDATE [User] set bIsInvChecker = '0'";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE [User] ADD bIsCostStorno Bit";
				SqlHelpers.RunSql(sql);

				sql = "UPDATE [User] set bIsCostStorno = '0'";
				SqlHelpers.RunSql(sql);

				// ActionsPeriod and Classing are plain name lists. ProductClassing links a product
				// to a classing, and ActionsCalendar refers to both by uClassingID and
				// uActionsPeriod, with no foreign keys declared.
				sql = @"CREATE TABLE ActionsPeriod (
						uID Text(50) PRIMARY KEY NOT NULL,
						cName Text(100) NOT NULL,
						dRecordingDate Datetime,
						cUserName Text(50))";
				SqlHelpers.RunSql(sql);

				sql = @"CREATE TABLE Classing (
						uID Text(50) PRIMARY KEY NOT NULL,
						cName Text(100) NOT NULL,
						dRecordingDate Datetime,
						cUserName Text(50))";
				SqlHelpers.RunSql(sql);

				sql = @"CREATE TABLE ProductClassing (
						uID Text(50) PRIMARY KEY NOT NULL,
						uProductID Text(50) NOT NULL,
						uClassingID Text(50) NOT NULL,
						dRecordingDate Datetime,
						cUserName Text(50))";
				SqlHelpers.RunSql(sql);

				sql = @"CREATE TABLE ActionsCalendar (
						uID Text(50) PRIMARY KEY NOT NULL,
						dStartDate Datetime NOT NULL,
						dEndDate Datetime NOT NULL,
						nYear Integer NOT NULL,
						nMonth Integer NOT NULL,
						nMonthNumber Integer NOT NULL,
						uClassingID Text(50) NOT NULL,
						uActionsPeriod Text(50) NOT NULL,
						dRecordingDate Datetime,
						cUserName Text(50))";
				SqlHelpers.RunSql(sql);

				sql = "UPDATE Settings set cValue = 59 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		#endregion

		#region Adatbázis upgrade 60-es version

		/// <summary>
		/// Adds a nullable numeric column to Partner and seeds the ActionsDayLimit setting with
		/// '0'.
		/// </summary>
		private static void Update60()
		{
			try
			{
				string sql = string.Empty;
				SqlHelpers.BeginTransaction();

				sql = "ALTER TABLE Partner ADD COLUMN nActionsTiming DOUBLE";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('ActionsDayLimit', '0')";
				SqlHelpers.RunSql(sql);

				sql = "UPDATE Settings set cValue = 60 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		#endregion

		#region Adatbázis upgrade 61-es version

		/// <summary>
		/// Adds an Invoice remark column, seeds the e-mail settings (each controller gets an
		/// _Active flag of '1' and a _ReSend value of '3'), adds a per-partner flag and a user
		/// e-mail column.
		/// </summary>
		private static void Update61()
		{
			try
			{
				string sql = string.Empty;
				SqlHelpers.BeginTransaction();

				sql = "ALTER TABLE Invoice ADD cStornoRemark TEXT(250)";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('Email_CostInvoiceDueMessage', '')";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('Email_InvQuantityContoller_Active', '1')";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('Email_InvPriceContoller_Active', '1')";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('Email_InvContoller_Active', '1')";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('Email_CostInvoiceDueMessage_Active', '1')";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('Email_InvQuantityContoller_ReSend', '3')";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('Email_InvPriceContoller_ReSend', '3')";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('Email_InvContoller_ReSend', '3')";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('Email_CostInvoiceDueMessage_ReSend', '3')";
				SqlHelpers.RunSql(sql);

				// The order of the next three statements matters. The column is added as nullable,
				// every row is filled with '1', and only then is it made NOT NULL, so no existing
				// partner breaks the constraint.
				sql = "ALTER TABLE Partner ADD bIsTransferStateActive TEXT(1)";
				SqlHelpers.RunSql(sql);

				sql = "UPDATE Partner set bIsTransferStateActive = '1' ";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE Partner ALTER COLUMN bIsTransferStateActive TEXT(1) NOT NULL";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE [User] ADD cUserEmail TEXT(100)";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('Email_SendChkEmailSilent', '0')";
				SqlHelpers.RunSql(sql);

				sql = "UPDATE Settings set cValue = 61 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		#endregion

		#region Adatbázis upgrade 62-es version

		/// <summary>
		/// Creates the first Outbox table and repeats the NOT NULL change on
		/// Partner.bIsTransferStateActive from Update61.
		/// </summary>
		private static void Update62()
		{
			try
			{
				string sql = string.Empty;
				SqlHelpers.BeginTransaction();

				// COUNTER makes uID an auto-numbered key. bIsActive defaults to '1' when an insert
				// leaves it out.
				sql = @"CREATE TABLE Outbox (
						 uID COUNTER PRIMARY KEY NOT NULL,
						 cEmailAddr VARCHAR(200) NOT NULL,
						 cEmailSubj VARCHAR(100) NOT NULL,
						 cEmailBody Memo NOT NULL,
						 uInvoiceID Text(50) NOT NULL,
						 dSendDate Datetime NOT NULL,
						 bIsActive TEXT(1) NOT NULL DEFAULT '1',
						 dRecordingDate Datetime DEFAULT Now(),
						 uCreatorID TEXT(50) )";
				SqlHelpers.RunSql(sql);

				// The same statement as in Update61, applied again to the column.
				sql = "ALTER TABLE Partner ALTER COLUMN bIsTransferStateActive TEXT(1) NOT NULL";
				SqlHelpers.RunSql(sql);

				sql = "UPDATE Settings set cValue = 62 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		#endregion

		#region Adatbázis upgrade 63-es version

		/// <summary>
		/// Replaces Outbox with a wider layout, removes one settings row and adds an event date to
		/// ActionsCalendar.
		/// </summary>
		private static void Update63()
		{
			try
			{
				string sql = string.Empty;
				SqlHelpers.BeginTransaction();

				// Dropping discards any queued rows from Update62's Outbox. The new layout has up
				// to four nullable sent dates per message and a five-character cController column.
				sql = "DROP TABLE Outbox";
				SqlHelpers.RunSql(sql);

				sql = @"CREATE TABLE Outbox (
						 uID COUNTER PRIMARY KEY NOT NULL,
						 cEmailAddr VARCHAR(200) NOT NULL,
						 cEmailSubj VARCHAR(255) NOT NULL,
						 cEmailBody Memo NOT NULL,
						 cEmailBodyExp Memo NOT NULL,
						 uInvoiceID Text(50) NOT NULL,
						 cInvoiceNr VARCHAR(30) NOT NULL,
						 dCreateDate Datetime NOT NULL,
						 dAccomplishDate Datetime NOT NULL,
						 bIsActive TEXT(1) NOT NULL DEFAULT '1',
						 dSentDate1 Datetime,
						 dSentDate2 Datetime,
						 dSentDate3 Datetime,
						 dSentDate4 Datetime,
						 cController TEXT(5) NOT NULL,
						 dRecordingDate Datetime DEFAULT Now(),
						 uCreatorID TEXT(50) )";
				SqlHelpers.RunSql(sql);

				// Removes the Settings row inserted by Update61. Update66 later inserts a row
				// whose name differs from this one only in letter case.
				sql = "DELETE FROM Settings WHERE cName = 'Email_CostInvoiceDueMessage_ReSend'";
				SqlHelpers.RunSql(sql);

				// ActionsCalendar exists only from Update59 on, so this step requires that one to
				// have run first.
				sql = "ALTER TABLE ActionsCalendar ADD COLUMN dEventDate DATETIME";
				SqlHelpers.RunSql(sql);

				sql = "UPDATE Settings set cValue = 63 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		#endregion

		#region Adatbázis upgrade 64-es version

		/// <summary>
		/// Gives Partner.bIsTransferStateActive a default of '1' and repairs rows that lack a
		/// value.
		/// </summary>
		private static void Update64()
		{
			try
			{
				string sql = string.Empty;
				SqlHelpers.BeginTransaction();

				sql = "ALTER TABLE Partner ALTER Column bIsTransferStateActive TEXT(1) Default '1'";
				SqlHelpers.RunSql(sql);

				// Only empty or null values are rewritten. For example, a partner with '' or NULL
				// becomes '1', while a partner with '0' keeps '0'.
				sql = "UPDATE Partner set bIsTransferStateActive = '1' WHERE bIsTransferStateActive = '' OR bIsTransferStateActive IS NULL";
				SqlHelpers.RunSql(sql);

				sql = "UPDATE Settings set cValue = 64 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		#endregion

		#region Adatbázis upgrade 65-es version

		/// <summary>
		/// Creates InvoiceEmailSent, fills it from Invoice, adds two Invoice columns and an empty
		/// ActionsDefaultImage setting.
		/// </summary>
		private static void Update65()
		{
			try
			{
				string sql = string.Empty;
				SqlHelpers.BeginTransaction();

				// uInvoiceID is the primary key, so the table can hold at most one row per invoice
				// ID.
				sql = @"CREATE TABLE InvoiceEmailSent (" +
						@" uInvoiceID TEXT(50) PRIMARY KEY NOT NULL," +
						@" dRecordingDate Datetime DEFAULT Now() )";
				SqlHelpers.RunSql(sql);

				// An invoice qualifies if its cWarningSent (added in Update55) is not null, or if
				// its cType is INVOICEDIFF or CARRYDIFF and its creation date is on or before the
				// fixed cutoff. For example, a CARRYDIFF invoice with null cWarningSent, created
				// after the cutoff, is not copied. dRecordingDate is filled by its Now() default.
				sql = "INSERT INTO InvoiceEmailSent (uInvoiceID)" +
					" SELECT uID FROM Invoice" +
					" WHERE cWarningSent IS NOT NULL" +
					" OR ( cType IN ('INVOICEDIFF', 'CARRYDIFF')" +
					"  AND dCreationDate <= " + Helpers.dSQLstr("2007.10.01") + ")";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE Invoice ADD COLUMN cCheckDeclined TEXT(10)";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE Invoice ADD COLUMN cJPGPath TEXT(255)";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('ActionsDefaultImage', '')";
				SqlHelpers.RunSql(sql);

				sql = "UPDATE Settings set cValue = 65 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		#endregion

		#region Adatbázis upgrade 66-es version

		/// <summary>
		/// Inserts a re-send count of '8' and a checker-settings string, then deletes two warning
		/// settings. DELETE of a name that is not present affects no rows.
		/// </summary>
		private static void Update66()
		{
			try
			{
				string sql = string.Empty;
				SqlHelpers.BeginTransaction();

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('Email_CostInvoiceDueMessage_Resend', '8')";
				SqlHelpers.RunSql(sql);

				sql = "INSERT INTO Settings (cName, cValue) VALUES ('Email_CheckerSendSettings', '1111111111111111')";
				SqlHelpers.RunSql(sql);

				sql = "DELETE FROM Settings WHERE cName = 'Email_InvPriceContollerWarning'";
				SqlHelpers.RunSql(sql);

				sql = "DELETE FROM Settings WHERE cName = 'Email_InvQuantityContollerWarning'";
				SqlHelpers.RunSql(sql);
				
				sql = "UPDATE Settings set cValue = 66 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		#endregion

		#region Adatbázis upgrade 67-es version

		/// <summary>
		/// Builds the commission tables. Product gets a section reference, Partner gets a
		/// commission flag, and unique indexes limit the partner/section and main/agent pairs.
		/// </summary>
		private static void Update67()
		{
			try
			{
				string sql = string.Empty;
				SqlHelpers.BeginTransaction();

				sql = @"CREATE TABLE Commission (
						uID TEXT(50) PRIMARY KEY NOT NULL,
						uProductID TEXT(50) NOT NULL,
						nCommission FLOAT NOT NULL,
						dRecordingDate DATETIME DEFAULT Now(),
						cUserName TEXT(50) )";
				SqlHelpers.RunSql(sql);

				sql = @"CREATE TABLE CommissionCronology (
						uID TEXT(50) PRIMARY KEY NOT NULL,
						uProductID TEXT(50) NOT NULL,
						nCommission FLOAT NOT NULL,
						dRecordingDate DATETIME DEFAULT Now(),
						cUserName TEXT(50) )";
				SqlHelpers.RunSql(sql);

				sql = @"CREATE TABLE Sections (
						uID TEXT(50) PRIMARY KEY NOT NULL,
						cName TEXT(50) NOT NULL,
						dRecordingDate DATETIME DEFAULT Now(),
						cUserName TEXT(50) )";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE Product ADD uSectionID TEXT(50)";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE Partner ADD bIsCommission TEXT(5)";
				SqlHelpers.RunSql(sql);

				sql = @"CREATE TABLE AgentLevel (
						uID TEXT(50) PRIMARY KEY NOT NULL,
						cName TEXT(50) NOT NULL,
						dRecordingDate DATETIME DEFAULT Now(),
						cUserName TEXT(50) )";
				SqlHelpers.RunSql(sql);

				// CommissionMain ties a partner to a section. cSectionName is stored beside
				// uSectionID, so the name is kept in the row itself as well.
				sql = @"CREATE TABLE CommissionMain (
						uID TEXT(50) PRIMARY KEY NOT NULL,
						uPartnerID TEXT(50) NOT NULL,
						uSectionID TEXT(50) NOT NULL,
						cSectionName TEXT(50),
						nBackgroundCond FLOAT,
						nOtherCost FLOAT,
						dRecordingDate DATETIME DEFAULT Now(),
						cUserName TEXT(50) )";
				SqlHelpers.RunSql(sql);

				// A second CommissionMain row with the same uPartnerID and uSectionID pair is
				// rejected by this index.
				sql = "CREATE UNIQUE INDEX IDX_CommissionMain ON CommissionMain ( uPartnerID, uSectionID )";
				SqlHelpers.RunSql(sql);

				sql = @"CREATE TABLE CommissionAgent (
						uID TEXT(50) PRIMARY KEY NOT NULL,
						uCommissionMainID TEXT(50) NOT NULL,
						uAgentLevelID TEXT(50) NOT NULL,
						uAgentID TEXT(50) NOT NULL,
						nCommission FLOAT,
						dRecordingDate DATETIME DEFAULT Now(),
						cUserName TEXT(50) )";
				SqlHelpers.RunSql(sql);

				// One agent can appear once per CommissionMain row. The same uAgentID under a
				// different uCommissionMainID is allowed.
				sql = "CREATE UNIQUE INDEX IDX_CommissionAgent ON CommissionAgent ( uCommissionMainID, uAgentID )";
				SqlHelpers.RunSql(sql);

				// bIsActive is a five-character text defaulting to 'True', not a Bit like the User
				// flags.
				sql = @"CREATE TABLE CommissionHead (
						uID TEXT(50) PRIMARY KEY NOT NULL,
						cCommissionNumber TEXT(50) NOT NULL,
						uPartnerID TEXT(50) NOT NULL,
						cDescription TEXT(250),						
						dFromDate DATETIME NOT NULL,
						dToDate DATETIME NOT NULL,
						nCommissionSum FLOAT NOT NULL,
						bIsActive VARCHAR(5) DEFAULT 'True',
						dRecordingDate DATETIME DEFAULT Now(),
						cUserName TEXT(50) )";
				SqlHelpers.RunSql(sql);

				sql = @"CREATE TABLE CommissionItem (
						uID TEXT(50) PRIMARY KEY NOT NULL,
						uCommissionID TEXT(50) NOT NULL,
						uAgentID TEXT(50) NOT NULL,
						nCommission FLOAT NOT NULL,
						dRecordingDate DATETIME DEFAULT Now(),
						cUserName TEXT(50) )";
				SqlHelpers.RunSql(sql);

				sql = "UPDATE Settings set cValue = 67 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		#endregion
		
		#region Adatbázis upgrade 68-es version

		/// <summary>
		/// Extends CommissionItem and AgentLevel, both created in Update67, so that step must run
		/// first.
		/// </summary>
		private static void Update68()
		{
			try
			{
				string sql = string.Empty;
				SqlHelpers.BeginTransaction();

				sql = "ALTER TABLE CommissionItem ADD uAgentLevelID VARCHAR(50)";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE AgentLevel ADD nMaxCommission FLOAT";
				SqlHelpers.RunSql(sql);

				sql = "UPDATE Settings set cValue = 68 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		#endregion


		#region Adatbázis upgrade 69-es version

		/// <summary>
		/// Recreates Currency, adds dated exchange rates, extends Invoice and Partner, and inserts
		/// one PaymentMode row.
		/// </summary>
		private static void Update69()
		{
			try
			{
				string sql = string.Empty;
				SqlHelpers.BeginTransaction();

				// Every existing Currency row is lost here. The new table has short name, remark
				// and active flag columns.
				sql = @" DROP TABLE [Currency] ";
				SqlHelpers.RunSql(sql);

				sql = @"CREATE TABLE [Currency] (
						 uID Text(50) PRIMARY KEY NOT NULL,
						 cCurrency TEXT(25) NOT NULL,
						 cCurrencyShort TEXT(5) NOT NULL,
						 cRemark TEXT(250),
						 bIsActive TEXT(1) NOT NULL,
						 dRecordingDate Datetime DEFAULT Now(),
						 uCreatorID TEXT(50) )";
				SqlHelpers.RunSql(sql);

				// CurrencyItem rows point at Currency through uCurrencyRef and carry a dFrom/dTo
				// range with its rate in nCurrPrice.
				sql = @"CREATE TABLE CurrencyItem (
						 uID TEXT(50) PRIMARY KEY NOT NULL,
						 uCurrencyRef TEXT(50) NOT NULL,
						 dFrom Datetime NOT NULL,
						 dTo Datetime NOT NULL,
						 nCurrPrice DOUBLE NOT NULL,
						 bIsActive TEXT(1) NOT NULL,
						 dRecordingDate Datetime DEFAULT Now(),
						 uCreatorID TEXT(50) )";
				SqlHelpers.RunSql(sql);

				// The UPDATE that follows sets every existing invoice to '0' explicitly, so old
				// rows do not rely on the column default.
				sql = "ALTER TABLE Invoice ADD bIsEngInvoice TEXT(1) DEFAULT '0'";
				SqlHelpers.RunSql(sql);

				sql = "UPDATE Invoice SET bIsEngInvoice = '0'";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE Invoice ADD uCurrencyRef TEXT(50)";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE Invoice ADD cContactPersonName TEXT(50)";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE Invoice ADD cContactPersonPhone TEXT(50)";
				SqlHelpers.RunSql(sql);

				// Inserts a single payment mode with rank 2 for ORDER invoices. The cCode value is
				// supplied, so this insert sets no key column of its own.
				sql = @"INSERT INTO PaymentMode (cCode, cName, nTimeLimit, cRemark, nRank, cInvoiceType)
						VALUES ('SZLA', 'Számlás', 0, 'Számlás', 2, 'ORDER')";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE Partner ADD bIsBizo TEXT(5)";
				SqlHelpers.RunSql(sql);

				// Every existing partner gets the text 'False', matching the five-character
				// 'True'/'False' style used by other TEXT(5) flags.
				sql = "UPDATE Partner SET bIsBizo = 'False'";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE Invoice ADD nZone FLOAT";
				SqlHelpers.RunSql(sql);

				sql = "ALTER TABLE Invoice ADD nWeight FLOAT";
				SqlHelpers.RunSql(sql);

				// bIsCorrection is an integer, unlike the text flags above. Existing invoices are
				// set to 0 by the following UPDATE.
				sql = "ALTER TABLE Invoice ADD bIsCorrection INT";
				SqlHelpers.RunSql(sql);

				sql = "UPDATE Invoice SET bIsCorrection = 0";
				SqlHelpers.RunSql(sql);



				sql = "UPDATE Settings set cValue = 69 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}


		/// <summary>
		/// Step to version 70. It adds the exchange rate of an English invoice to Invoice
		/// (written by Invoice.SetEngInvoice and the import).
		/// </summary>
		private static void Update70()
		{
			try
			{
				string sql = string.Empty;
				SqlHelpers.BeginTransaction();

				// The column is nullable, and no UPDATE fills it, so existing invoices keep null.
				sql = "ALTER TABLE Invoice ADD nCurrActPrice FLOAT";
				SqlHelpers.RunSql(sql);

				sql = "UPDATE Settings set cValue = 70 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		/// <summary>
		/// Step to version 71. It adds the short currency name of an English invoice to Invoice.
		/// </summary>
		private static void Update71()
		{
			try
			{
				string sql = string.Empty;
				SqlHelpers.BeginTransaction();

				// Five characters, matching Currency.cCurrencyShort from Update69. Existing
				// invoices keep null.
				sql = "ALTER TABLE Invoice ADD cCurrencyShort TEXT(5)";
				SqlHelpers.RunSql(sql);

				sql = "UPDATE Settings set cValue = 71 where cName = 'DatabaseVersion'";
				SqlHelpers.RunSql(sql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw ex;
			}
		}

		#endregion

		#endregion
	}
}
