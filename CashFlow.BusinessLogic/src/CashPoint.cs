/*
 * Reads and writes cash-point records in a CashPoint table, joined where needed to Partner,
 * Expense, Denomination and Notes, and returns the results as DataSets or summed doubles. Every
 * method is static and builds its SQL text by concatenation, formats values through
 * Helpers.SQLstr, Helpers.dSQLstr or Helpers.CheckForSqlChar, and runs it through SqlHelpers.
 * Boolean columns are compared with the text 'True' or 'False', as bool.ToString() produces. Sums
 * use SWITCH so that type 'B' rows count as positive and type 'K' rows as negative. SaveAdvance is
 * the main insert path: inside a transaction it allocates a per-day serial and a yearly counter
 * number, inserts the row and may flag a linked advance row.
 */
using System;
using System.Data;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// Stateless holder of the cash-point queries; apart from the three prefix fields it keeps no
	/// data between calls.
	/// </summary>
	public class CashPoint
	{
        /// <summary>
        /// Prefix that SaveAdvance puts into the number of outgoing ('K') records, after the year
        /// and a slash.
        /// </summary>
        public static string PREFIX_CASHPOINT_OUT = "PK";
        /// <summary>
        /// Prefix that SaveAdvance puts into the number of incoming ('B') records.
        /// </summary>
        public static string PREFIX_CASHPOINT_IN = "PB";
        /// <summary>
        /// Prefix that GetNaploNumber puts into the number it shares across all records of one
        /// cash-point date.
        /// </summary>
        public static string PREFIX_NAPLO = "PN";

        /// <summary>
        /// Lists one day's records that match the given type, closed flag and FFType flag, ordered
        /// by the per-day serial. ExpenseName comes from SWITCH: rows with bIsAdvance 'True' get
        /// the first fixed label; rows linked to another record through uCashPointID get the
        /// second; all other rows get the joined expense name.
        /// </summary>
        public static DataSet GetCashPoint(string Type, DateTime CashPointDate, bool IsClosed, bool FFType)
        {
            try
            {
                // The date filter keeps only the first ten characters of the current-culture
                // DateTime text, which is meant to be the date part without the time. The same
                // slicing appears throughout this class and in the INSERT, so changing the culture
                // or format changes every date comparison together.
                string SQLCummand =
                    " SELECT C.uID,"
                    + " C.cSerialNumber,"
                    + " C.cCashPointNumber,"
                    + " C.dDate,"
                    + " P.cName as cPartnerName,"
                    + " SWITCH( C.bIsAdvance = 'True', 'Előleg kiadása',"
                    + "		  C.uCashPointID IS NOT NULL, 'Előleg visszavétel', true, E.cName ) as ExpenseName,"
                    + " C.nBrutto,"
                    + " C.cType,"
                    + " C.cRemark,"
                    + " C.dRecordingDate,"
                    + " C.cUserName,"
                    + " C.cBizAtvevo,"
                    + " C.uBiz"
                    + " FROM ( CashPoint C"
                    + " LEFT JOIN Partner P ON P.uID = C.uPartnerID )"
                    + " LEFT JOIN Expense E ON E.uID = C.uExpenseID"
                    + " WHERE C.dCashPointDate = " + Helpers.dSQLstr(CashPointDate.ToString().Substring(0, 10))
                    + " AND C.bIsClosed = " + Helpers.SQLstr(IsClosed.ToString())
                    + " AND C.cType = " + Helpers.SQLstr(Type)
                    + " AND C.bFFType = " + Helpers.SQLstr(FFType.ToString())
                    + " ORDER BY C.cSerialNumber";

                // Any exception is caught and rethrown unchanged, so callers see the same failures
                // as without the try block.
                return SqlHelpers.RunSqlReturnDataSet(SQLCummand);

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Searches records of one type and FFType flag between two dates, inclusive on both ends.
        /// The date bounds use the full DateTime text, time included, so a DateTo set to midnight
        /// can leave out later rows of that day if dDate holds a time.
        /// </summary>
        public static DataSet GetCashPointAnalize(string Type, bool FFType, DateTime DateFrom, DateTime DateTo, System.Guid PartnerID, System.Guid ExpenseID, System.Guid AtvevoID)
        {
            try
            {
                string SQLCummand =
                    " SELECT C.uID,"
                    + " C.dCashPointDate,"
                    + " C.cSerialNumber,"
                    + " C.cCashPointNumber,"
                    + " C.dDate,"
                    + " P.cName as cPartnerName,"
                    + " SWITCH( C.bIsAdvance = 'True', 'Előleg kiadása',"
                    + "		  C.uCashPointID IS NOT NULL, 'Előleg visszavétel', true, E.cName ) as ExpenseName,"
                    + " C.nBrutto,"
                    + " C.cType,"
                    + " C.cRemark,"
                    + " C.dRecordingDate,"
                    + " C.cUserName,"
                    + " C.cBizAtvevo"
                    + " FROM ( CashPoint C"
                    + " LEFT JOIN Partner P ON P.uID = C.uPartnerID )"
                    + " LEFT JOIN Expense E ON E.uID = C.uExpenseID"
                    + " WHERE C.cType = " + Helpers.SQLstr(Type)
                    + " AND C.bFFType = " + Helpers.SQLstr(FFType.ToString())
                    + " AND C.dDate >= " + Helpers.dSQLstr(DateFrom.ToString())
                    + " AND C.dDate <= " + Helpers.dSQLstr(DateTo.ToString());
                    // Partner, expense and cAtvevoID filters are added only when the matching Guid
                    // is not Guid.Empty, so passing Guid.Empty means "any".
                    if (PartnerID != Guid.Empty)
                        SQLCummand += " AND C.uPartnerID = " + Helpers.SQLstr(PartnerID.ToString());
                    if (ExpenseID != Guid.Empty)
                        SQLCummand += " AND C.uExpenseID = " + Helpers.SQLstr(ExpenseID.ToString());
                    if (AtvevoID != Guid.Empty)
                        SQLCummand += " AND C.cAtvevoID = " + Helpers.SQLstr(AtvevoID.ToString());
                    // Ordered by the yearly counter number rather than by the per-day serial.
                    SQLCummand += " ORDER BY cCashPointNumber";

                return SqlHelpers.RunSqlReturnDataSet(SQLCummand);

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns every column of one record plus two names for an edit form. Partner is joined
        /// twice, as P on uPartnerID and as A on cAtvevoID, so cAtvevoName is also read from the
        /// Partner table.
        /// </summary>
        public static DataSet GetCashPointForEditing(Guid CashPointID)
        {
            try
            {
                string SQLCummand =
                    " SELECT C.*,"
                    + " P.cName as cPartnerName,"
                    + " A.cName as cAtvevoName"
                    + " FROM ( CashPoint C"
                    + " LEFT JOIN Partner P ON P.uID = C.uPartnerID )"
                    + " LEFT JOIN Partner A ON A.uID = C.cAtvevoID"
                    + " WHERE C.uID = " + Helpers.SQLstr(CashPointID.ToString());

                return SqlHelpers.RunSqlReturnDataSet(SQLCummand);

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Same search as GetCashPointAnalize but across both types. The amount is split into
        /// Brutto_In and Brutto_Out; SWITCH with no matching branch yields Null, so each row fills
        /// only one of the two columns. Partner, expense name and remark are also returned a second
        /// time under other aliases.
        /// </summary>
        public static DataSet GetCashPointAnalizeNaplo(bool FFType, DateTime DateFrom, DateTime DateTo, System.Guid PartnerID, System.Guid ExpenseID, string BizAtvevo)
        {
            try
            {
                string SQLCummand =
                    " SELECT C.uID,"
                    + " C.dCashPointDate,"
                    + " C.cSerialNumber,"
                    + " C.cCashPointNumber,"
                    + " C.dDate,"
                    + " P.cName as cPartnerName,"
                    + " E.cName as ExpenseName,"
                    + " P.cName as Partner,"
                    + " E.cName as Expense,"
                    + " C.cType,"
                    + " SWITCH(cType = 'B', nBrutto) As Brutto_In,"
                    + " SWITCH(cType = 'K', nBrutto) As Brutto_Out,"
                    + " C.cRemark,"
                    + " C.cRemark As Remark,"
                    + " C.dRecordingDate,"
                    + " C.cUserName,"
                    + " C.cBizAtvevo"
                    + " FROM ( CashPoint C"
                    + " LEFT JOIN Partner P ON P.uID = C.uPartnerID )"
                    + " LEFT JOIN Expense E ON E.uID = C.uExpenseID"
                    + " WHERE C.bFFType = " + Helpers.SQLstr(FFType.ToString())
                    + " AND C.dDate >= " + Helpers.dSQLstr(DateFrom.ToString())
                    + " AND C.dDate <= " + Helpers.dSQLstr(DateTo.ToString());
                    if (PartnerID != Guid.Empty)
                        SQLCummand += " AND C.uPartnerID = " + Helpers.SQLstr(PartnerID.ToString());
                    if (ExpenseID != Guid.Empty)
                        SQLCummand += " AND C.uExpenseID = " + Helpers.SQLstr(ExpenseID.ToString());
                    // An empty BizAtvevo skips the filter; any other text matches as a substring
                    // of cBizAtvevo through LIKE with a wildcard on each side.
                    if (BizAtvevo != "")
                        SQLCummand += " AND cBizAtvevo LIKE '%" + Helpers.CheckForSqlChar(BizAtvevo) + "%'";
                    SQLCummand += " ORDER BY cCashPointNumber";

                return SqlHelpers.RunSqlReturnDataSet(SQLCummand);

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns one day's records of one FFType flag for both directions, ordered by serial,
        /// with the amount split into Brutto_In and Brutto_Out as in GetCashPointAnalizeNaplo.
        /// </summary>
        public static DataSet GatNaploData(System.DateTime CashPointDate, bool FFType)
        {
            try
            {
                string SQLCummand =
                    " SELECT"
                    + " C.cSerialNumber,"
                    + " C.cCashPointNumber,"
                    + " C.dCashPointDate,"
                    + " P.cName as Partner,"
                    + " C.dDate,"
                    + " SWITCH(cType = 'B', nBrutto) As Brutto_In,"
                    + " SWITCH(cType = 'K', nBrutto) As Brutto_Out,"
                    + " C.cRemark As Remark,"
                    + " C.cBizAtvevo,"
                    + " C.uBiz"
                    + " FROM ( CashPoint C"
                    + " LEFT JOIN Partner P ON P.uID = C.uPartnerID )"
                    + " WHERE C.dCashPointDate = " + Helpers.dSQLstr(CashPointDate.ToString().Substring(0, 10))
                    + " AND C.bFFType = " + Helpers.SQLstr(FFType.ToString())
                    + " ORDER BY C.cSerialNumber";
                return SqlHelpers.RunSqlReturnDataSet(SQLCummand);

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns the number shared by all records of one cash-point date and creates it on first
        /// use. The lookup reads cNaploNumber from a row of that date; while it is empty, a new
        /// value is drawn from a counter keyed by the year.
        /// </summary>
        public static string GetNaploNumber(System.DateTime CashPointDate)
        {
            try
            {
                string number = Helpers.SQLOneValue("cNaploNumber", "CashPoint", "dCashPointDate = " + Helpers.dSQLstr(CashPointDate.ToString().Substring(0, 10))); 
                if (number == "")
                {
                    // Example: the counter returns 3; the loop pads it to 00003, and the result is
                    // the year, a slash, PN and 00003.
                    number = Helpers.NewID("CASHPOINT_NAPLO_" + CashPointDate.Year.ToString()).ToString();
                    for (int i = number.Length; i < 5; i++)
                        number = "0" + number;
                    number = CashPointDate.Year.ToString() + "/" + CashPoint.PREFIX_NAPLO + number;

                    // Writes the new number to every row of that date, so later calls for the same
                    // date find it and return it instead of drawing another. If no row carries
                    // that date, nothing is updated and the number is returned without being
                    // stored.
                    string sql = "UPDATE CashPoint SET cNaploNumber = " + Helpers.SQLstr(number)
                        + " WHERE dCashPointDate = " + Helpers.dSQLstr(CashPointDate.ToString().Substring(0, 10));
                    SqlHelpers.RunSql(sql);

                }
                return number;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns all columns of one record with the partner name and the same three-way
        /// ExpenseName label used by GetCashPoint.
        /// </summary>
        public static DataSet GetACashPoint( System.Guid ID )
        {
            string SQLCummand = 
                "SELECT C.*, P.cName as PartnerName,"
                +" SWITCH( C.bIsAdvance = 'True', 'Előleg kiadása',"
                +"		 C.uCashPointID IS NOT NULL, 'Előleg visszavétel', true, E.cName ) as ExpenseName"
                + " FROM ( CashPoint C"
                + " LEFT JOIN Partner P ON P.uID = C.uPartnerID )"
                + " LEFT JOIN Expense E ON E.uID = C.uExpenseID"
                + " WHERE C.uID = " + Helpers.SQLstr( ID.ToString() );

            return SqlHelpers.RunSqlReturnDataSet( SQLCummand );
        }

        /// <summary>
        /// Opening balance of a day: the signed sum of all records of the FFType flag dated
        /// strictly before CashPointDate, plus the CashPointOpenValue setting. Example: earlier 'B'
        /// rows of 1000 and 'K' rows of 300 give 700, and a setting of 50 makes the result 750.
        /// </summary>
        public static double GetCashPointOpenValue(System.DateTime CashPointDate, bool FFType)
        {
            double Balance = 0;
            string sql = "SELECT SUM( SWITCH(cType = 'K', -1*nBrutto, cType = 'B', nBrutto ) ) As BSUM FROM CashPoint"
                + " WHERE dCashPointDate < " + Helpers.dSQLstr(CashPointDate.ToString().Substring(0, 10))
                + " AND bFFType = " + Helpers.SQLstr(FFType.ToString());
            DataSet ds = SqlHelpers.RunSqlReturnDataSet(sql);
            // The no-table and no-row cases are treated as a zero sum. When no rows match, SUM
            // still returns one row, with a Null BSUM, and its text is passed to ConvertToDouble.
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                Balance = 0;
            else
            {
                DataRow row = ds.Tables[0].Rows[0];
                Balance = Helpers.ConvertToDouble(row["BSUM"].ToString());
            }

            // The configured start value is added to the opening balance. The setting is read for
            // every call and does not depend on the FFType flag.
            Settings setting = new Settings();
            return Balance + Helpers.ConvertToDouble(setting.ReadInvoiceSetting("CashPointOpenValue"));
        }

        /// <summary>
        /// Returns only the signed movement of the given day (B minus K) for the FFType flag.
        /// Unlike GetCashPointOpenValue, it adds neither earlier days nor the configured start
        /// value.
        /// </summary>
        public static double GetCashPointCloseValue(System.DateTime CashPointDate, bool FFType)
        {
            string sql = "SELECT SUM( SWITCH(cType = 'K', -1*nBrutto, cType = 'B', nBrutto ) ) As BSUM FROM CashPoint"
                + " WHERE dCashPointDate = " + Helpers.dSQLstr(CashPointDate.ToString().Substring(0, 10))
                + " AND bFFType = "+ Helpers.SQLstr(FFType.ToString());
            DataSet ds = SqlHelpers.RunSqlReturnDataSet(sql);
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                    return 0;
            else
            {
                DataRow row = ds.Tables[0].Rows[0];
                return Helpers.ConvertToDouble(row["BSUM"].ToString());
            }
        }

        /// <summary>
        /// Totals the counted cash of a day by multiplying each Denomination row's nValue with the
        /// joined Notes row's nValue and summing the products. bFFType is not qualified with an
        /// alias, so it is resolved by the database against the joined tables.
        /// </summary>
        public static double GetDenominationValue(System.DateTime CashPointDate, bool FFType)
        {
            string sql = "SELECT SUM( D.nValue * N.nValue ) As BSUM"
                + " FROM Denomination D"
                + " INNER JOIN Notes N ON N.nID = D.nNotesID"
                + " WHERE D.dCashPointDate = " + Helpers.dSQLstr(CashPointDate.ToString().Substring(0, 10))
                + " AND bFFType = " + Helpers.SQLstr(FFType.ToString());
            DataSet ds = SqlHelpers.RunSqlReturnDataSet(sql);
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                return 0;
            else
            {
                DataRow row = ds.Tables[0].Rows[0];
                return Helpers.ConvertToDouble(row["BSUM"].ToString());
            }
        }

        /// <summary>
        /// Per-day totals of closed records: KSUM sums 'K' amounts and BSUM sums 'B' amounts, each
        /// unsigned, grouped by cash-point date, newest first. The upper bound always applies; the
        /// lower bound applies only when dateFromEnabled is true.
        /// </summary>
        public static DataSet GetClosedCashPoints( DateTime dateFrom, bool dateFromEnabled, DateTime dateTo )
        {
            string SQLCummand = "SELECT dCashPointDate, SUM( SWITCH(cType = 'K', nBrutto) ) As KSUM,"
                + " SUM( SWITCH(cType = 'B', nBrutto) ) As BSUM"
                + " FROM CashPoint"
                + " WHERE bIsClosed = 'True'"
                + " AND dCashPointDate <= " + Helpers.dSQLstr( dateTo.ToString().Substring( 0, 10 ) );
            if ( dateFromEnabled )
                SQLCummand += " AND dCashPointDate >= " + Helpers.dSQLstr( dateFrom.ToString().Substring( 0, 10 ) );
            SQLCummand += " GROUP BY dCashPointDate ORDER BY dCashPointDate DESC";

            return SqlHelpers.RunSqlReturnDataSet( SQLCummand );
        }

        /// <summary>
        /// Signed sum of every record in the table, with no date or FFType filter, plus the
        /// CashPointOpenValue setting, computed the same way as GetCashPointOpenValue.
        /// </summary>
        public static double GetCashPointBalance()
        {
            double Balance = 0;
            string sql = "SELECT SUM( SWITCH(cType = 'K', -1*nBrutto, cType = 'B', nBrutto ) ) As BSUM FROM CashPoint";
            DataSet ds = SqlHelpers.RunSqlReturnDataSet(sql);
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
                Balance = 0;
            else
            {
                DataRow row = ds.Tables[0].Rows[0];
                Balance = Helpers.ConvertToDouble(row["BSUM"].ToString());
            }

            Settings setting = new Settings();
            return Balance + Helpers.ConvertToDouble(setting.ReadInvoiceSetting("CashPointOpenValue"));
        }

    #region Advance

        /// <summary>
        /// Lists advance records (bIsAdvance 'True') whose bIsAdvanceRet flag equals IsAdvanceRet,
        /// up to dateTo. The lower date bound and the partner filter are optional, and the list is
        /// ordered by the yearly number.
        /// </summary>
        public static DataSet GetAdvance(DateTime dateFrom, bool dateFromEnabled, DateTime dateTo,
            System.Guid PartnerID, bool IsAdvanceRet)
        {
            try
            {
                string SQLCummand =
                    " SELECT C.uID,"
                    + " C.cSerialNumber,"
                    + " C.cCashPointNumber,"
                    + " C.dDate,"
                    + " P.cName as cPartnerName,"
                    + " SWITCH( C.bIsAdvance = 'True', 'Előleg kiadása',"
                    + "		  C.uCashPointID IS NOT NULL, 'Előleg visszavétel', true, E.cName ) as ExpenseName,"
                    + " C.nBrutto,"
                    + " C.cType,"
                    + " C.cRemark,"
                    + " C.dRecordingDate,"
                    + " C.cUserName,"
                    + " C.bCostOk,"
                    + " C.cBizAtvevo,"
                    + " C.cAdvanceRetNumber,"
                    + " C.bIsAdvanceRet"
                    + " FROM ( CashPoint C"
                    + " LEFT JOIN Partner P ON P.uID = C.uPartnerID )"
                    + " LEFT JOIN Expense E ON E.uID = C.uExpenseID"
                    + " WHERE C.bIsAdvance = 'True'"
                    + " AND C.bIsAdvanceRet = " + Helpers.SQLstr(IsAdvanceRet.ToString())
                    + " AND C.dDate <= " + Helpers.dSQLstr(dateTo.ToString().Substring(0, 10));
                if (dateFromEnabled)
                    SQLCummand += " AND C.dDate >= " + Helpers.dSQLstr(dateFrom.ToString().Substring(0, 10));
                if ( PartnerID != Guid.Empty )
                    SQLCummand += " AND C.uPartnerID = " + Helpers.SQLstr( PartnerID.ToString() );
                SQLCummand += " ORDER BY C.cCashPointNumber";

                return SqlHelpers.RunSqlReturnDataSet(SQLCummand);

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Broader advance list than GetAdvance. The bIsAdvanceRet filter is applied only when
        /// AdvanceFilter is true, so AdvanceRet is ignored otherwise, and an AtadoID other than
        /// Guid.Empty is matched against the cAtvevoID column.
        /// </summary>
        public static DataSet GetAdvanceList(DateTime dateFrom, bool dateFromEnabled, DateTime dateTo,
            System.Guid PartnerID, System.Guid AtadoID, bool AdvanceFilter, bool AdvanceRet)
        {
            try
            {
                string SQLCummand =
                    " SELECT C.uID,"
                    + " C.cSerialNumber,"
                    + " C.cCashPointNumber,"
                    + " C.dDate,"
                    + " P.cName as cPartnerName,"
                    + " SWITCH( C.bIsAdvance = 'True', 'Előleg kiadása',"
                    + "		  C.uCashPointID IS NOT NULL, 'Előleg visszavétel', true, E.cName ) as ExpenseName,"
                    + " C.nBrutto,"
                    + " C.cType,"
                    + " C.cRemark,"
                    + " C.dRecordingDate,"
                    + " C.cUserName,"
                    + " C.bCostOK,"
                    + " C.cBizAtvevo,"
                    + " C.cAdvanceRetNumber,"
                    + " C.bIsAdvanceRet"
                    + " FROM ( CashPoint C"
                    + " LEFT JOIN Partner P ON P.uID = C.uPartnerID )"
                    + " LEFT JOIN Expense E ON E.uID = C.uExpenseID  "
                    + " WHERE C.bIsAdvance = 'True'"
                    + " AND C.dDate <= " + Helpers.dSQLstr(dateTo.ToString().Substring(0, 10));
                if (AtadoID != Guid.Empty)
                    SQLCummand += " AND C.cAtvevoID = " + Helpers.SQLstr(AtadoID.ToString());
                if (dateFromEnabled)
                    SQLCummand += " AND C.dDate >= " + Helpers.dSQLstr(dateFrom.ToString().Substring(0, 10));
                if (PartnerID != Guid.Empty)
                    SQLCummand += " AND C.uPartnerID = " + Helpers.SQLstr(PartnerID.ToString());
                if (AdvanceFilter)
                    SQLCummand += " AND C.bIsAdvanceRet = " + Helpers.SQLstr(AdvanceRet.ToString());
                SQLCummand += " ORDER BY C.cCashPointNumber";

                return SqlHelpers.RunSqlReturnDataSet(SQLCummand);

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns only the ID and number of advance records that are not yet marked bCostOK and
        /// whose bIsAdvanceRet flag equals IsAdvanceRet. SaveAdvance sets these two flags on such
        /// rows.
        /// </summary>
        public static DataSet GetAllAdvance(bool IsAdvanceRet)
        {
            try
            {
                string SQLCummand =
                    " SELECT C.uID,"
                    + " C.cCashPointNumber"
                    + " FROM CashPoint C"
                    + " WHERE C.bIsAdvance = 'True'"
                    + " AND C.bCostOK = 'False'"
                    + " AND C.bIsAdvanceRet = " + Helpers.SQLstr(IsAdvanceRet.ToString())
                    + " ORDER BY C.cCashPointNumber";

                return SqlHelpers.RunSqlReturnDataSet(SQLCummand);

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns the ID and name of Expense rows with DataLevel 3, sorted by name.
        /// </summary>
        public static DataSet GetExpense()
        {
            try
            {
                return SqlHelpers.RunSqlReturnDataSet("SELECT uID, cName FROM Expense WHERE DataLevel = 3 ORDER BY cName");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Inserts one cash-point record and returns its new Guid. AdvanceID links the new row to
        /// an earlier advance row and is also the row that the follow-up updates change. All
        /// statements run in one transaction that is committed at the end or rolled back in the
        /// catch, so a failure in a later update also undoes the insert.
        /// </summary>
        public static System.Guid SaveAdvance(bool IsInCash, bool IsAdvance, bool IsAdvanceRet, System.DateTime CashPointDate, System.Guid PartnerID, System.Guid ExpenseID,
            System.DateTime Date, double Brutto, string Remark, string UserName, System.Guid AdvanceID, bool costOK, bool FFType, string biz, string BizNumber,
            string BizAtvevo, string BizAtvevoSzemIg, bool IsPrinted, System.Guid AtvevoID)
        {
            try
            {
                SqlHelpers.BeginTransaction();
                // Reads the largest serial already used on this cash-point date. An empty result
                // starts the day at 001.
                string serial = Helpers.SQLOneValue("MAX(cSerialNumber)", "CashPoint", "dCashPointDate = " + Helpers.dSQLstr(CashPointDate.ToString().Substring( 0, 10 )) );
                if ( serial == "" )
                    serial = "001";
                else
                {
                    // Example: a stored maximum of "007" converts to 7, becomes "8" and is padded
                    // to "008". The padding to three characters keeps text ordering in step with
                    // numeric ordering for MAX and ORDER BY, up to 999.
                    serial =  ( Helpers.ConvertToInt( serial ) + 1 ).ToString();
                    for ( int i = serial.Length; i < 3; i++ )
                        serial = "0" + serial;
                }                   

                string number = "";
                string fftype = "";
                if (FFType)
                    fftype = "FF_";

                // The counter key separates incoming from outgoing, FFType records from the
                // others, and years from one another. For example, an incoming FFType record uses
                // the key CASHPOINT_FF_IN_ followed by the year.
                if (IsInCash)
                    number = Helpers.NewID("CASHPOINT_" + fftype + "IN_" + CashPointDate.Year.ToString()).ToString();
                else
                    number = Helpers.NewID("CASHPOINT_" + fftype + "OUT_" + CashPointDate.Year.ToString()).ToString();
                // Pads the counter to five digits. For example, 42 becomes 00042, and an incoming
                // record is then numbered with the year, a slash, PB and 00042.
                for (int i = number.Length; i < 5; i++)
                    number = "0" + number;

                if (IsInCash)
                    number = CashPointDate.Year.ToString() + "/" + PREFIX_CASHPOINT_IN + number;
                else
                    number = CashPointDate.Year.ToString() + "/" + PREFIX_CASHPOINT_OUT + number;

                // The optional uCashPointID column and its value are spliced in as a pair at
                // matching positions, right after bIsAdvance. Moving either part alone would shift
                // every later value into the wrong column.
                string String1 = "", String2 = "";
                if ( AdvanceID != Guid.Empty )
                {
                    String1 = ", uCashPointID";
                    String2 = ", " + Helpers.SQLstr(AdvanceID.ToString()); 
                }
                
                Guid newID = Guid.NewGuid();
                // nNetto is always 0. cType is 'B' when IsInCash is true and 'K' otherwise.
                // bIsAdvanceRet, bCostOK and bIsClosed always start as 'False', whatever
                // IsAdvanceRet and costOK say. dRecordingDate is the current time. dDate goes
                // through SQLstr, while dCashPointDate goes through dSQLstr.
                string SQLCommand =
                    "INSERT INTO CashPoint ( uID"
                    + ", cSerialNumber "
                    + ", dCashPointDate "
                    + ", cCashPointNumber "
                    + ", dDate "
                    + ", uPartnerID "
                    + ", uBiz "
                    + ", uExpenseID "
                    + ", nNetto "
                    + ", nBrutto "
                    + ", cType "
                    + ", cRemark "
                    + ", bIsAdvance "
                    + String1
                    + ", bIsAdvanceRet "
                    + ", bCostOK "
                    + ", bIsClosed "
                    + ", bFFType "
                    + ", bIsPrinted "
                    + ", cBizAtvevo "
                    + ", cBizAtvevoSzemIg "
                    + ", cBizInvoice "
                    + ", cAtvevoID "
                    + ", dRecordingDate "
                    + ", cUserName )"
                    + " VALUES ( "
                    + Helpers.SQLstr(newID.ToString())
                    + ", "
                    + Helpers.SQLstr(serial)
                    + ", "
                    + Helpers.dSQLstr(CashPointDate.ToString().Substring(0, 10))
                    + ", "
                    + Helpers.SQLstr(number)
                    + ", "
                    + Helpers.SQLstr(Date.ToString().Substring(0, 10))
                    + ", "
                    + Helpers.SQLstr(PartnerID.ToString())
                    + ", "
                    + Helpers.SQLstr(BizNumber)
                    + ", "
                    + Helpers.SQLstr(ExpenseID.ToString())
                    + ", 0"
                    + ", "
                    + Brutto.ToString(System.Globalization.CultureInfo.InvariantCulture)
                    + ", "
                    + Helpers.SQLstr(IsInCash ? "B" : "K")
                    + ", "
                    + Helpers.SQLstr(Remark)
                    + ", "
                    + Helpers.SQLstr(IsAdvance.ToString())
                    + String2
                    + ", "
                    + Helpers.SQLstr("False")
                    + ", "
                    + Helpers.SQLstr("False")
                    + ", "
                    + Helpers.SQLstr("False")
                    + ", "
                    + Helpers.SQLstr(FFType.ToString())
                    + ", "
                    + Helpers.SQLstr(IsPrinted.ToString())
                    + ", "
                    + Helpers.SQLstr(BizAtvevo)
                    + ", "
                    + Helpers.SQLstr(BizAtvevoSzemIg)
                    + ", "
                    + Helpers.SQLstr(biz)
                    + ", "
                    + Helpers.SQLstr(AtvevoID.ToString())
                    + ", "
                    + Helpers.dSQLstr(System.DateTime.Now.ToString())
                    + ", "
                    + Helpers.SQLstr(UserName)
                    + " )";
                SqlHelpers.RunSql(SQLCommand);

                // A return of an advance marks the original advance row, not the new one, as
                // returned and stores on it the number just allocated. GetAdvance and
                // GetAllAdvance filter on these values.
                if (IsAdvanceRet)
                {
                    SQLCommand = "UPDATE CashPoint SET bIsAdvanceRet = 'True', "
                    + " cAdvanceRetNumber = " + Helpers.SQLstr(number)
                    + " WHERE uID = " + Helpers.SQLstr(AdvanceID.ToString());
                    SqlHelpers.RunSql(SQLCommand);
                }

                // For a plain outgoing record, with costOK set, the linked advance row is marked
                // bCostOK. This removes it from GetAllAdvance. If AdvanceID is Guid.Empty, the
                // WHERE clause matches on the Guid.Empty text.
                if ( !IsAdvance && !IsAdvanceRet && !IsInCash )
                {
                    if (costOK)
                    {
                        SQLCommand = "UPDATE CashPoint SET bCostOK = 'True' "
                            +" WHERE uID = " + Helpers.SQLstr( AdvanceID.ToString() );
                        SqlHelpers.RunSql(SQLCommand);                        
                    }
                }


                // Commits the insert and any flag updates together before the new ID is handed
                // back.
                SqlHelpers.CommitTransaction();
                return newID;
            }
            catch (Exception e)
            {
                SqlHelpers.RollbackTransaction();
                throw e;
            }
        }

        /// <summary>
        /// Overwrites only the editable fields of an existing record: partner, expense, amount,
        /// remark, printed flag, cBizAtvevo fields, cBizInvoice, cAtvevoID and user name. Serial,
        /// numbers, dates, type and the advance flags keep their values. It runs a single statement
        /// and returns the ID it was given. Remark.ToString() throws on a null Remark.
        /// </summary>
        public static System.Guid UpdateAdvance(Guid CashPointID, System.Guid PartnerID, System.Guid ExpenseID,
            double Brutto, string Remark, string UserName, string biz, string BizNumber, string BizAtvevo, 
            string BizAtvevoSzemIg, bool IsPrinted, System.Guid AtvevoID)
        {
            try
            {
                string SQLCommand =
                    "UPDATE CashPoint SET"
                    + "  uPartnerID = "
                    + Helpers.SQLstr(PartnerID.ToString())
                    + ", uExpenseID = "
                    + Helpers.SQLstr(ExpenseID.ToString())
                    + ", nBrutto = "
                    + Brutto.ToString(System.Globalization.CultureInfo.InvariantCulture)
                    + ", cRemark = "
                    + Helpers.SQLstr(Remark.ToString())
                    + ", bIsPrinted = "
                    + Helpers.SQLstr(IsPrinted.ToString())
                    + ", cBizAtvevo = "
                    + Helpers.SQLstr(BizAtvevo)
                    + ", cBizAtvevoSzemIg = "
                    + Helpers.SQLstr(BizAtvevoSzemIg)
                    + ", cBizInvoice = "
                    + Helpers.SQLstr(biz)
                    + ", cAtvevoID = "
                    + Helpers.SQLstr(AtvevoID.ToString())
                    + ", cUserName = "
                    + Helpers.SQLstr(UserName)
                    + " WHERE uID = "
                    + Helpers.SQLstr(CashPointID.ToString());
                SqlHelpers.RunSql(SQLCommand);
                return CashPointID;
            }
            catch (Exception e)
            {
                SqlHelpers.RollbackTransaction();
                throw e;
            }
        }

    #endregion    

    }
}
