/*
 * Upgrades the application's Access (Jet) database schema one version at a time, from 30 to 51,
 * with one static UpdateNN method per version, each running its statements through SqlHelpers.
 * Every step except Update32 opens a transaction, runs its CREATE, ALTER and INSERT statements one
 * at a time with RunSql, writes its own number into the Settings row named DatabaseVersion as the
 * last statement, and commits. On any exception the step calls RollbackTransaction and rethrows.
 * Steps build on each other and must run in ascending order, because later ones alter tables such
 * as Speditor, Actions and CustomPrice that earlier ones create. Flags are stored as TEXT(5) or
 * VARCHAR(5) strings holding 'True' or 'False', and five characters is exactly the length of
 * 'False'.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

using CashFlow;

namespace CashFlow.BusinessLogic
{
    public partial class Database
    {
        #region Version 3.0
        /// <summary>
        /// Creates the Speditor header table, its SpeditorItem rows, the SpeditorStatus lookup and
        /// the Labels table. It then seeds four statuses and three Speditor settings, and finally
        /// moves DatabaseVersion to 30.
        /// </summary>
        static void Update30()
        {
            try
            {
                // One variable is reused for every statement; each assignment replaces the
                // previous SQL before RunSql executes it.
                string cSqlString = string.Empty;

                // Opened before the first CREATE TABLE so that every statement up to
                // CommitTransaction runs between the begin and the commit or rollback below.
                SqlHelpers.BeginTransaction();

                // Keys are TEXT(50) rather than COUNTER, so whoever inserts a row must supply uID.
                // The three dates are required. bClosed falls back to the string 'False' when an
                // insert omits it.
                cSqlString = @"CREATE TABLE Speditor (
						uID Text(50) PRIMARY KEY NOT NULL,
						cSpeditorNumber TEXT(30) NOT NULL,
						uPartnerID TEXT(50) NOT NULL,
						dCargoDate DATETIME NOT NULL,
						dAccomplishDate DATETIME NOT NULL,
						dReturnDate DATETIME NOT NULL,
						bClosed TEXT(5) NOT NULL DEFAULT 'False',
						nNettoSum DOUBLE,
						nBruttoSum DOUBLE,
						cCarRegNumber TEXT(20),
						cRemark TEXT(255),
						dRecordingDate DATETIME,
						cUserName TEXT(50) )";

                SqlHelpers.RunSql(cSqlString);

                // Each item points at its header through uSpeditorID and at an invoice through
                // uInvoiceID and cInvoiceNumber. nStatus is meant to hold a SpeditorStatus id (1
                // to 4 as seeded below), but no foreign key is declared to enforce that.
                cSqlString = @"CREATE TABLE SpeditorItem (
					    uID Text(50) PRIMARY KEY NOT NULL,
						uSpeditorID TEXT(50) NOT NULL,
						nStatus INT NOT NULL,
						uInvoiceID TEXT(50) NOT NULL,
						cInvoiceNumber TEXT(30) NOT NULL,
						uPartnerID TEXT(50) NOT NULL,
						bCargoSuccesful TEXT(5) NOT NULL DEFAULT 'False',
						cMissingRemark TEXT(255),
						cInspector TEXT(100),
						nInvoiceCount INT,
						nBoxNumber INT,
						nNettoSum DOUBLE,
						nBruttoSum DOUBLE,
						dRecordingDate DATETIME,
						cUserName TEXT(50) )";

                SqlHelpers.RunSql(cSqlString);

                // The index is non-unique, because one Speditor header owns many SpeditorItem rows
                // that are looked up by uSpeditorID.
                cSqlString = "CREATE INDEX IDX_SpeditorItem ON SpeditorItem ( uSpeditorID )";

                SqlHelpers.RunSql(cSqlString);

                // uID here is a plain INT rather than a COUNTER, so the seeded statuses keep the
                // fixed ids 1 to 4 that nStatus values can match.
                cSqlString = @"CREATE TABLE SpeditorStatus (
						uID INT PRIMARY KEY NOT NULL,
						cCargoName TEXT(100) NOT NULL )";

                SqlHelpers.RunSql(cSqlString);

                // Statuses are inserted with explicit ids in ascending order, one RunSql call per
                // row.
                cSqlString = "INSERT INTO SpeditorStatus (uID, cCargoName) VALUES (1, 'Függőben lévő')";

                SqlHelpers.RunSql(cSqlString);
                cSqlString = "INSERT INTO SpeditorStatus (uID, cCargoName) VALUES (2, 'Kiszállított')";

                SqlHelpers.RunSql(cSqlString);
                cSqlString = "INSERT INTO SpeditorStatus (uID, cCargoName) VALUES (3, 'Visszavett')";

                SqlHelpers.RunSql(cSqlString);
                cSqlString = "INSERT INTO SpeditorStatus (uID, cCargoName) VALUES (4, 'Feltételesen átvett')";

                SqlHelpers.RunSql(cSqlString);

                // Labels uses a COUNTER key, so Jet numbers the rows itself. Both reference
                // columns are nullable and each has its own index below, so a label can be found
                // by item or by invoice.
                cSqlString = @"CREATE TABLE Labels (
						uID COUNTER PRIMARY KEY NOT NULL,
						uSpeditorItemID TEXT(50),
						uInvoiceID TEXT(50),
						LabelNumber INT )";

                SqlHelpers.RunSql(cSqlString);

                cSqlString = "CREATE INDEX IDX_Labels ON Labels ( uSpeditorItemID )";

                SqlHelpers.RunSql(cSqlString);

                cSqlString = "CREATE INDEX IDX_LabelsInvoice ON Labels ( uInvoiceID )";

                SqlHelpers.RunSql(cSqlString);

                // These are plain INSERTs with no existence check, so this step assumes the three
                // Speditor names are not yet in Settings. SpeditorLastNumber starts at '0' and
                // SpeditorPrintNumber at '1'.
                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('SpeditorFooter', '')";
                SqlHelpers.RunSql(cSqlString);
                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('SpeditorPrintNumber', '1')";
                SqlHelpers.RunSql(cSqlString);
                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('SpeditorLastNumber', '0')";
                SqlHelpers.RunSql(cSqlString);

                // Runs last, so the version becomes 30 only if every earlier statement ran without
                // throwing. The number is written unquoted, while the other Settings values are
                // quoted strings.
                cSqlString = "UPDATE Settings set cValue = 30 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                // Reached only after the version row update has run.
                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                // Any statement that throws lands here. The transaction is rolled back and the
                // exception is rethrown, so the caller sees the failure of this version step.
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 3.1
        /// <summary>
        /// Adds a cType column and soft-delete flags to Speditor and SpeditorItem, an
        /// SpeditorInLastNumber setting, an nReturnDateNumber column on Partner and a
        /// bIsSpeditorAdmin flag on User, then sets version 31.
        /// </summary>
        static void Update31()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                // cType is first added as a nullable column. It is filled with 'OUT' for all rows
                // below and only then tightened to NOT NULL. The fill must come before the NOT
                // NULL change so that no existing row is still null when the constraint is
                // applied.
                cSqlString = "ALTER TABLE Speditor ADD COLUMN cType Text(5)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE SpeditorItem ADD COLUMN cType Text(5)";
                SqlHelpers.RunSql(cSqlString);

                // Every row present at upgrade time becomes 'OUT'. Rows inserted later must supply
                // their own cType once the column is NOT NULL.
                cSqlString = "UPDATE Speditor SET cType = 'OUT'";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE SpeditorItem SET cType = 'OUT'";
                SqlHelpers.RunSql(cSqlString);

                // Now that every row holds a value, the column is redefined as NOT NULL, restating
                // its TEXT(5) type in the same clause.
                cSqlString = "ALTER TABLE Speditor ALTER COLUMN cType Text(5) NOT NULL";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE SpeditorItem ALTER COLUMN cType Text(5) NOT NULL";
                SqlHelpers.RunSql(cSqlString);

                // One non-unique index per table on cType, so rows can be filtered by type.
                cSqlString = "CREATE INDEX IDX_SpeditorType ON Speditor ( cType )";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "CREATE INDEX IDX_SpeditorIType ON SpeditorItem ( cType )";
                SqlHelpers.RunSql(cSqlString);

                // A second last-number setting starting at '0', kept alongside SpeditorLastNumber
                // from Update30.
                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('SpeditorInLastNumber', '0')";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE Partner ADD COLUMN nReturnDateNumber Integer";
                SqlHelpers.RunSql(cSqlString);

                // User is bracketed so Jet reads it as a table name rather than as the reserved
                // word.
                cSqlString = "ALTER TABLE [User] ADD COLUMN bIsSpeditorAdmin Bit";
                SqlHelpers.RunSql(cSqlString);

                // bIsDeleted is added and set to 'False' for existing rows. Unlike cType, it is
                // never made NOT NULL, so later inserts may leave it empty.
                cSqlString = "ALTER TABLE Speditor ADD COLUMN bIsDeleted TEXT(5)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE SpeditorItem ADD COLUMN bIsDeleted TEXT(5)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE Speditor SET bIsDeleted = 'False'";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE SpeditorItem SET bIsDeleted = 'False'";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE Settings set cValue = 31 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 3.2
        /// <summary>
        /// Only moves DatabaseVersion to 32. It runs a single statement without opening a
        /// transaction, so the catch has nothing to roll back and simply rethrows.
        /// </summary>
        static void Update32()
        {
            try
            {
                string cSqlString = "UPDATE Settings set cValue = 32 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region Version 3.3
        /// <summary>
        /// Adds the SpeditorCondInLastNumber setting with value '0' and sets version 33, inside the
        /// usual transaction.
        /// </summary>
        static void Update33()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('SpeditorCondInLastNumber', '0')";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE Settings set cValue = 33 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 3.4
        /// <summary>
        /// Extends CashPoint with a serial number, three 'False'-defaulting flags, a deadline and
        /// recording columns, and adds a bIsCashPointAccess flag to User, then sets version 34.
        /// </summary>
        static void Update34()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                // cSerialNumber is NOT NULL with no DEFAULT, so from this version on every insert
                // into CashPoint must supply it.
                cSqlString = "ALTER TABLE CashPoint ADD COLUMN cSerialNumber VARCHAR(10) NOT NULL";
                SqlHelpers.RunSql(cSqlString);

                // The DEFAULT supplies 'False' whenever an insert omits the flag. bCostOK and
                // bIsClosed below follow the same pattern.
                cSqlString = "ALTER TABLE CashPoint ADD COLUMN bIsAdvance VARCHAR(5) DEFAULT 'False'";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE CashPoint ADD COLUMN dDeadline DATETIME";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE CashPoint ADD COLUMN bCostOK VARCHAR(5) DEFAULT 'False'";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE CashPoint ADD COLUMN bIsClosed VARCHAR(5) DEFAULT 'False'";
                SqlHelpers.RunSql(cSqlString);

                // dRecordingDate and cUserName record when and by whom a CashPoint row was
                // written. The Speditor tables use the same column names.
                cSqlString = "ALTER TABLE CashPoint ADD COLUMN dRecordingDate DATETIME";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE CashPoint ADD COLUMN cUserName VARCHAR(50)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE [User] ADD COLUMN bIsCashPointAccess Bit";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE Settings set cValue = 34 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 3.5
        /// <summary>
        /// Adds a required dCashPointDate and further CashPoint columns, plus two print-count
        /// settings, then sets version 35.
        /// </summary>
        static void Update35()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                // This is the second required CashPoint column without a default, next to
                // cSerialNumber. Inserts must give a date.
                cSqlString = "ALTER TABLE CashPoint ADD COLUMN dCashPointDate DATETIME NOT NULL";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE CashPoint ADD COLUMN uCashPointID VARCHAR(50)";
                SqlHelpers.RunSql(cSqlString);

                // bIsAdvanceRet has no DEFAULT, unlike bIsPrinted on the next statement, so it
                // stays null unless set.
                cSqlString = "ALTER TABLE CashPoint ADD COLUMN bIsAdvanceRet VARCHAR(5)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE CashPoint ADD COLUMN bIsPrinted VARCHAR(5) DEFAULT 'False'";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE CashPoint ADD COLUMN cBizAtvevo VARCHAR(100)";
                SqlHelpers.RunSql(cSqlString);

                // Both print-count settings start at '2', and they are stored as separate rows for
                // the in and out directions.
                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('CashPointInPrintNo', '2')";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('CashPointOutPrintNo', '2')";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE Settings set cValue = 35 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 3.6
        /// <summary>
        /// Adds an FFPass setting, two CashPoint columns, and the Notes and Denomination tables,
        /// seeding Notes with fourteen values, then sets version 36.
        /// </summary>
        static void Update36()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                // Stored as an ordinary cName/cValue row in Settings, like every other setting in
                // this file.
                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('FFPass', 'ff')";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE CashPoint ADD COLUMN cBizAtvevoSzemIg VARCHAR(50)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE CashPoint ADD COLUMN cBizInvoice VARCHAR(50)";
                SqlHelpers.RunSql(cSqlString);

                // The COUNTER fills nID and DEFAULT 0 fills uValuta, which is why the inserts
                // below name only nValue.
                cSqlString = @"CREATE TABLE Notes (
						  nID COUNTER PRIMARY KEY NOT NULL,
						  uValuta NUMERIC NOT NULL DEFAULT 0,
						  nValue DOUBLE )";

                SqlHelpers.RunSql(cSqlString);

                // Fourteen rows go in ascending order from 1 to 20000. The COUNTER hands out nID
                // in insert order, so the value 1 gets the lowest id and 20000 the highest.
                SqlHelpers.RunSql("INSERT INTO Notes (nValue) VALUES (1)");
                SqlHelpers.RunSql("INSERT INTO Notes (nValue) VALUES (2)");
                SqlHelpers.RunSql("INSERT INTO Notes (nValue) VALUES (5)");
                SqlHelpers.RunSql("INSERT INTO Notes (nValue) VALUES (10)");
                SqlHelpers.RunSql("INSERT INTO Notes (nValue) VALUES (20)");
                SqlHelpers.RunSql("INSERT INTO Notes (nValue) VALUES (50)");
                SqlHelpers.RunSql("INSERT INTO Notes (nValue) VALUES (100)");
                SqlHelpers.RunSql("INSERT INTO Notes (nValue) VALUES (200)");
                SqlHelpers.RunSql("INSERT INTO Notes (nValue) VALUES (500)");
                SqlHelpers.RunSql("INSERT INTO Notes (nValue) VALUES (1000)");
                SqlHelpers.RunSql("INSERT INTO Notes (nValue) VALUES (2000)");
                SqlHelpers.RunSql("INSERT INTO Notes (nValue) VALUES (5000)");
                SqlHelpers.RunSql("INSERT INTO Notes (nValue) VALUES (10000)");
                SqlHelpers.RunSql("INSERT INTO Notes (nValue) VALUES (20000)");

                // Each row refers to a Notes row through nNotesID and repeats its uValuta, but no
                // foreign key is declared, so the database does not enforce the link. nValue here
                // is DECIMAL, while Notes.nValue is DOUBLE.
                cSqlString = @"CREATE TABLE Denomination (
					     nID COUNTER PRIMARY KEY NOT NULL,
					     dCashPointDate DATETIME NOT NULL,
						 uValuta NUMERIC NOT NULL DEFAULT 0,
					     nNotesID NUMERIC NOT NULL,
						 nValue DECIMAL,
						 bFFType Text(5) DEFAULT 'False' )";

                SqlHelpers.RunSql(cSqlString);

                // As in every step, the version is written just before the commit.
                cSqlString = "UPDATE Settings set cValue = 36 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 3.7
        /// <summary>
        /// Adds a single nullable cNaploNumber column of up to 20 characters to CashPoint and sets
        /// version 37.
        /// </summary>
        static void Update37()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                cSqlString = "ALTER TABLE CashPoint ADD COLUMN cNaploNumber VARCHAR(20)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE Settings set cValue = 37 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 3.8
        /// <summary>
        /// Adds two reference columns to CashPoint and a cSzemIg column to Partner, then sets
        /// version 38.
        /// </summary>
        static void Update38()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                // Both new CashPoint columns are nullable VARCHAR(50), the same width as the text
                // keys used across the schema.
                cSqlString = "ALTER TABLE CashPoint ADD COLUMN cAdvanceRetNumber VARCHAR(50)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE CashPoint ADD COLUMN cAtvevoID VARCHAR(50)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE Partner ADD COLUMN cSzemIg VARCHAR(50)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE Settings set cValue = 38 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 3.9
        /// <summary>
        /// Adds the CashPointOpenValue setting with value '0' and sets version 39.
        /// </summary>
        static void Update39()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('CashPointOpenValue', '0')";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE Settings set cValue = 39 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 4.0
        /// <summary>
        /// Creates the CustomPrice table, which holds a per-partner, per-product price, then sets
        /// version 40.
        /// </summary>
        static void Update40()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                // NUMERIC(15, 2) allows 15 digits, two of them after the decimal point, so 1234.5
                // is held as 1234.50 and the largest magnitude has 13 integer digits.
                cSqlString = @"CREATE TABLE CustomPrice (
						uID TEXT(50) PRIMARY KEY NOT NULL,
						uPartnerID TEXT(50) NOT NULL,
						uProductID TEXT(50) NOT NULL,
						nCustomNetto NUMERIC(15, 2) )";

                SqlHelpers.RunSql(cSqlString);

                // The index on uPartnerID is non-unique, since one partner can have many
                // CustomPrice rows, one for each of several products.
                cSqlString = "CREATE INDEX IDX_CustomPrice ON CustomPrice (uPartnerID)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE Settings set cValue = 40 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 4.1
        /// <summary>
        /// Creates Actions, ActionsItem and ActionsType, indexes ActionsItem by its parent, adds
        /// ActionsLastNumber set to '0', and sets version 41.
        /// </summary>
        static void Update41()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                // The SQL is built by concatenation. Each fragment starts with a space so tokens
                // stay apart; for example, "Actions (" + " uID" yields "Actions ( uID".
                // uCarrierPartnerID is created NOT NULL here and is later dropped in Update44.
                cSqlString =
                    "CREATE TABLE Actions (" +
                    " uID TEXT(50) PRIMARY KEY NOT NULL," +
                    " cActionsNumber TEXT(30) NOT NULL," +
                    " uCarrierPartnerID TEXT(50) NOT NULL," +
                    " uPartnerID TEXT(50) NOT NULL," +
                    " dActionsDate DateTime NOT NULL," +
                    " dActionsBegin DateTime NOT NULL," +
                    " dActionsEnd DateTime NOT NULL," +
                    " dInvoiceStart DateTime NOT NULL," +
                    " dInvoiceEnd DateTime NOT NULL," +
                    " cWarningSent1 TEXT(5)," +
                    " cWarningSent2 TEXT(5)," +
                    " uCreatorID TEXT(50) NOT NULL," +
                    " dCreated DateTime NOT NULL )";

                SqlHelpers.RunSql(cSqlString);

                // uActionsType is TEXT(50), the same type as ActionsType.uID. cProductReturn and
                // nPaymentEnd are required and have no DEFAULT, so every item insert must supply
                // them.
                cSqlString =
                    "CREATE TABLE ActionsItem (" +
                    " uID TEXT(50) PRIMARY KEY NOT NULL," +
                    " uActionsID TEXT(50) NOT NULL," +
                    " uProductID TEXT(50) NOT NULL," +
                    " nQuantity DOUBLE NOT NULL," +
                    " nNetto DOUBLE NOT NULL," +
                    " nBrutto DOUBLE NOT NULL," +
                    " nBruttoEnd DOUBLE NOT NULL," +
                    " uActionsType TEXT(50) NOT NULL," +
                    " cProductReturn TEXT(5) NOT NULL," +
                    " nPaymentEnd INT NOT NULL )";

                SqlHelpers.RunSql(cSqlString);

                // The non-unique index on uActionsID serves lookups of all items that belong to
                // one Actions row.
                cSqlString = "CREATE INDEX IDX_ActionsItem ON ActionsItem (uActionsID)";
                SqlHelpers.RunSql(cSqlString);

                // ActionsType is created empty; this step seeds no rows into it.
                cSqlString = @"CREATE TABLE ActionsType (
						uID TEXT(50) PRIMARY KEY NOT NULL,
						cActionsName TEXT(50) NOT NULL )";

                SqlHelpers.RunSql(cSqlString);

                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('ActionsLastNumber', '0')";
                SqlHelpers.RunSql(cSqlString);



                cSqlString = "UPDATE Settings set cValue = 41 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 4.2
        /// <summary>
        /// Adds the ActionsPrintNo setting with value '1' and sets version 42.
        /// </summary>
        static void Update42()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('ActionsPrintNo', '1')";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE Settings set cValue = 42 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 4.3
        /// <summary>
        /// Adds cFelelos and cActive columns to Actions and cActive to ActionsItem, registers the
        /// INCHARGE partner type, and seeds four e-mail threshold settings, then sets version 43.
        /// </summary>
        static void Update43()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                // Uses ADD without the COLUMN keyword, unlike the earlier steps. The new columns
                // are nullable VARCHAR fields.
                cSqlString = "ALTER TABLE Actions ADD cFelelos VARCHAR(50)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE Actions ADD cActive VARCHAR(5)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE ActionsItem ADD cActive VARCHAR(5)";
                SqlHelpers.RunSql(cSqlString);

                // A plain INSERT, so this step assumes the code INCHARGE is not already present in
                // PartnerType.
                cSqlString = "INSERT INTO PartnerType (cCode, cName) VALUES ('INCHARGE', 'Felelos')";
                SqlHelpers.RunSql(cSqlString);



                // The two missing-value thresholds start at '100' and the two warning settings
                // below start at '7'. All four are stored as strings in cValue.
                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('Email_OrderMissingMinValue', '100')";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('Email_CarryMissingMinValue', '100')";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('Email_CreateWarning', '7')";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('Email_CarryWarning', '7')";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE Settings set cValue = 43 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 4.4
        /// <summary>
        /// Adds five empty Emails_ and footer settings, removes uCarrierPartnerID from Actions,
        /// creates ActionsWarnings, and sets version 44.
        /// </summary>
        static void Update44()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('Emails_OrderMissing', '')";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('Emails_CarryMissing', '')";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('Emails_ActionsCreate', '')";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('Emails_ActionsCarry', '')";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "INSERT INTO Settings (cName, cValue) VALUES ('ActionsFooter', '')";
                SqlHelpers.RunSql(cSqlString);

                // The drop has its own try with an empty catch. If dropping the column throws, for
                // example because it is already gone, the step still goes on to create
                // ActionsWarnings and update the version.
                try
                {
                    cSqlString = "ALTER TABLE Actions DROP COLUMN uCarrierPartnerID";
                    SqlHelpers.RunSql(cSqlString);
                }
                catch (Exception)
                {
                }


                // Every column except the COUNTER key is nullable. cWarningType holds a single
                // character, and the quantity columns are DOUBLE like ActionsItem.nQuantity.
                cSqlString =
                    "CREATE TABLE ActionsWarnings (" +
                    " nID Counter PRIMARY KEY NOT NULL," +
                    " cWarningsNumber TEXT(20)," +
                    " uActionsID TEXT(50)," +
                    " uProductID TEXT(50)," +
                    " cWarningType TEXT(1)," +
                    " cBarCode TEXT(50)," +
                    " cProductName TEXT(50)," +
                    " nQuantity DOUBLE," +
                    " nQuantityHave DOUBLE," +
                    " nQuantityMissing DOUBLE," +
                    " dCreated DATETIME )";

                SqlHelpers.RunSql(cSqlString);


                cSqlString = "UPDATE Settings set cValue = 44 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 4.5
        /// <summary>
        /// Removes the cInvoiceNumber constraint from Invoice if it can, creates ProductTPN, adds
        /// cTPN to ActionsItem, and sets version 45.
        /// </summary>
        static void Update45()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                // As in Update44, any error from this drop is swallowed, so the step proceeds
                // whether or not the constraint exists.
                try
                {
                    cSqlString = "ALTER TABLE Invoice DROP CONSTRAINT cInvoiceNumber";
                    SqlHelpers.RunSql(cSqlString);
                }
                catch (Exception)
                {
                }


                // All six columns are NOT NULL with no defaults. A ProductTPN row therefore needs
                // its key, product, partner, cTPN value, recording date and user name all supplied
                // at insert time.
                cSqlString =
                    "CREATE TABLE ProductTPN (" +
                    " uID TEXT(50) PRIMARY KEY NOT NULL," +
                    " uProductID TEXT(50) NOT NULL," +
                    " uPartnerID TEXT(50) NOT NULL," +
                    " cTPN TEXT(20) NOT NULL," +
                    " dRecordingDate DATETIME NOT NULL," +
                    " cUserName TEXT(50) NOT NULL )";

                SqlHelpers.RunSql(cSqlString);

                // TEXT(20), the same width as ProductTPN.cTPN, so a value copied from there fits
                // unchanged.
                cSqlString = "ALTER TABLE ActionsItem ADD cTPN TEXT(20)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE Settings set cValue = 45 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 4.6
        /// <summary>
        /// Adds cTPN to Partner, nNormalBrutto to CustomPrice, a picture path to Product and a
        /// remark to Actions, then sets version 46.
        /// </summary>
        static void Update46()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                cSqlString = "ALTER TABLE Partner ADD cTPN TEXT(20)";
                SqlHelpers.RunSql(cSqlString);

                // Same NUMERIC(15, 2) type as nCustomNetto, so both prices on a CustomPrice row
                // carry two decimals.
                cSqlString = "ALTER TABLE CustomPrice ADD nNormalBrutto NUMERIC(15, 2)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE Product ADD cPicturePath TEXT(250)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE Actions ADD cRemark TEXT(250)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE Settings set cValue = 46 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 4.7
        /// <summary>
        /// Adds an offer flag and four offer/action reference columns to Actions, then sets version
        /// 47.
        /// </summary>
        static void Update47()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                // bIsOffer is added, then set to 'False' on every existing Actions row. It is not
                // made NOT NULL, so new rows may leave it empty.
                cSqlString = "ALTER TABLE Actions ADD bIsOffer TEXT(5)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE Actions SET bIsOffer = 'False'";
                SqlHelpers.RunSql(cSqlString);

                // The ID columns are TEXT(50) like the uID keys they refer to, and the number
                // columns are TEXT(30) like cActionsNumber.
                cSqlString = "ALTER TABLE Actions ADD uOfferRefID TEXT(50)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE Actions ADD uOfferNumber TEXT(30)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE Actions ADD uActionsRefID TEXT(50)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE Actions ADD uActionsRefNumber TEXT(30)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE Settings set cValue = 47 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 4.8
        /// <summary>
        /// Adds a nullable dClosedDate column to CashPoint and sets version 48.
        /// </summary>
        static void Update48()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                cSqlString = "ALTER TABLE CashPoint ADD dClosedDate DateTime";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE Settings set cValue = 48 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 4.9
        /// <summary>
        /// Adds creator and creation-date columns to CustomPrice and defines the V_CustomPrice view
        /// over it, then sets version 49.
        /// </summary>
        static void Update49()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                // These two columns must exist before the view is created, because the view
                // selects them. It also selects nNormalBrutto, which Update46 added.
                cSqlString = "ALTER TABLE CustomPrice ADD uCreatorID TEXT(50)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE CustomPrice ADD dCreated DateTime";
                SqlHelpers.RunSql(cSqlString);

                // The INNER JOIN leaves out any CustomPrice row whose uPartnerID matches no
                // Partner.uID. Partner.cName is exposed under the alias PartnerName, next to the
                // partner's uPartnerExpenseID.
                cSqlString =
                    "CREATE VIEW V_CustomPrice AS" +
                    " SELECT T.uID, T.uPartnerID, T.uProductID, T.nCustomNetto," +
                    " T.nNormalBrutto, T.dCreated, T.uCreatorID," +
                    " P.uPartnerExpenseID, P.cName as PartnerName" +
                    " FROM CustomPrice T" +
                    " INNER JOIN Partner P ON P.uID = T.uPartnerID";

                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE Settings set cValue = 49 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 5.0
        /// <summary>
        /// Adds cPermCode to User, five invoice-controller e-mail settings and three controller
        /// reference columns to Partner, then sets version 50.
        /// </summary>
        static void Update50()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                cSqlString = "ALTER TABLE [User] ADD cPermCode TEXT(25)";
                SqlHelpers.RunSql(cSqlString);

                // These inserts delimit strings with double quotes instead of the single quotes
                // used elsewhere, and name the table SETTINGS in capitals. Jet accepts both forms.
                // The two Warning settings start at '0' and the three address lists start empty.
                cSqlString = "INSERT INTO SETTINGS (cName,cValue) VALUES (\"Email_InvQuantityContollerWarning\",\"0\")";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "INSERT INTO SETTINGS (cName,cValue) VALUES (\"Email_InvQuantityContoller\",\"\")";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "INSERT INTO SETTINGS (cName,cValue) VALUES (\"Email_InvPriceContollerWarning\",\"0\")";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "INSERT INTO SETTINGS (cName,cValue) VALUES (\"Email_InvPriceContoller\",\"\")";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "INSERT INTO SETTINGS (cName,cValue) VALUES (\"Email_InvContoller\",\"\")";
                SqlHelpers.RunSql(cSqlString);

                // The three Partner reference columns are Text(50), the width of the text keys
                // used throughout the schema.
                cSqlString = "ALTER TABLE Partner ADD COLUMN uPriceControllerRef Text(50)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE Partner ADD COLUMN uQuantControllerRef Text(50)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE Partner ADD COLUMN uInvControllerRef Text(50)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "UPDATE Settings set cValue = 50 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion

        #region Version 5.1
        /// <summary>
        /// Adds three NUMERIC(15, 2) price and discount columns to ActionsItem and sets version 51.
        /// </summary>
        static void Update51()
        {
            try
            {
                string cSqlString = string.Empty;

                SqlHelpers.BeginTransaction();

                // Same type as CustomPrice.nNormalBrutto, so a normal gross price taken from there
                // fits without rounding beyond two decimals.
                cSqlString = "ALTER TABLE ActionsItem ADD nNormalBrutto NUMERIC(15, 2)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE ActionsItem ADD nPartnerDiscount NUMERIC(15, 2)";
                SqlHelpers.RunSql(cSqlString);

                cSqlString = "ALTER TABLE ActionsItem ADD nUserDiscount NUMERIC(15, 2)";
                SqlHelpers.RunSql(cSqlString);

                // The version reaches 51 only after all three columns have been added without an
                // error.
                cSqlString = "UPDATE Settings set cValue = 51 where cName = 'DatabaseVersion'";
                SqlHelpers.RunSql(cSqlString);

                SqlHelpers.CommitTransaction();
            }
            catch (Exception exp)
            {
                SqlHelpers.RollbackTransaction();
                throw exp;
            }
        }
        #endregion
    }
}
