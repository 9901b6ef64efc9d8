/*
 * Reads and writes commission data through SqlHelpers, building every statement as a concatenated
 * SQL string and returning DataSets for reads. It covers three areas: per-product commission
 * rates, which are saved along with a history row; commission mains for a partner and section,
 * with agent rows beneath them; and reading or cancelling calculated commission heads and their
 * items. The class keeps no state, so ids are what tie calls together. SaveCommissionMain returns
 * the id that SaveAgentData takes as CommissionMainID, and every Save method inserts when given
 * Guid.Empty and updates otherwise.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace CashFlow.BusinessLogic
{
    public class Commission
    {
        #region Constructor
        /// <summary>
        /// Nothing is initialised here, since the class has no fields and each method opens its own
        /// SQL call.
        /// </summary>
        public Commission()
        {

		}
        #endregion

        #region Method "GetSections"
        public DataSet GetSections()
        {
            try
            {
                // Returns every section, sorted by name, with just its id and name.
                string SQLstr = "SELECT uID, cName FROM Sections ORDER BY cName";
                return SqlHelpers.RunSqlReturnDataSet(SQLstr);
            }
            catch (System.Exception ex) { throw ex; }
        }
        #endregion

        #region Method "GetCommisson"
        public DataSet GetCommisson()
        {
            try
            {
                // The LEFT JOIN starts from Product, so every product is listed. A product with no
                // Commission row comes back with null uID and nCommission. A product with several
                // Commission rows appears once for each of them.
                string SQLstr = @"SELECT 
									C.uID,
							        C.nCommission,
									P.uID as uProductID,
									P.cProductCode,
									P.cBarCode,
									P.cName
									FROM Product P
									LEFT JOIN Commission C ON C.uProductID = P.uID
									ORDER BY cProductCode";
                return SqlHelpers.RunSqlReturnDataSet(SQLstr);
            }
            catch (System.Exception ex) { throw ex; }
        }
        #endregion

        #region Method "SaveCommission"
        public void SaveCommission(Guid ID, Guid ProductID, double Commission, string UserID)
        {
            try
            {
                string SQLstr;
                // double.ToString uses the current culture, so under a comma-decimal culture 12.5
                // first becomes "12,5". The Replace turns it back into "12.5", which can sit in
                // the SQL as a numeric literal.
                string CommissionKO = Commission.ToString().Replace(",", ".");


                // Guid.Empty selects the insert branch. The new row's Guid is created inline and
                // is not returned to the caller.
                if (ID == Guid.Empty)
                {
                    SQLstr = @"INSERT INTO Commission ("
                           + "  uID"
                           + ", uProductID"
                           + ", nCommission"
                           + ", dRecordingDate"
                           + ", cUserName)"
                           + " VALUES ("
                           + " " + Helpers.SQLstr(Guid.NewGuid().ToString())
                           + "," + Helpers.SQLstr(ProductID.ToString())
                           + "," + CommissionKO
                           + "," + Helpers.dSQLstr(System.DateTime.Now.ToString())
                           + "," + Helpers.SQLstr(UserID)
                           + " )";
                }
                else
                {
                    // The update can also move the row to another product, and it refreshes the
                    // recording date and user name.
                    SQLstr = "UPDATE Commission SET"
                           + "  uProductID = " + Helpers.SQLstr(ProductID.ToString())
                           + ", nCommission = " + CommissionKO
                           + ", dRecordingDate = " + Helpers.dSQLstr(System.DateTime.Now.ToString())
                           + ", cUserName = " + Helpers.SQLstr(UserID)
                           + " WHERE uID = " + Helpers.SQLstr(ID.ToString());
                }
                // This runs before the history insert. If it throws, no history row is written.
                SqlHelpers.RunSql(SQLstr);

                //Insert to Cronology
                SQLstr = @"INSERT INTO CommissionCronology ("
                           + "  uID"
                           + ", uProductID"
                           + ", nCommission"
                           + ", cUserName)"
                           + " VALUES ("
                           + " " + Helpers.SQLstr(Guid.NewGuid().ToString())
                           + "," + Helpers.SQLstr(ProductID.ToString())
                           + "," + CommissionKO
                           + "," + Helpers.SQLstr(UserID)
                           + " )";
                // Every successful save, whether insert or update, adds one more
                // CommissionCronology row with a fresh id. That table carries no date column.
                SqlHelpers.RunSql(SQLstr);
            }
            catch (System.Exception ex) { throw ex; }
        }
        #endregion

        #region Method "SaveCommissionMain"
        public Guid SaveCommissionMain(Guid ID, Guid PartnerID, Guid SectionID, string SectionName, double BackgroundCond, double OtherCost, string UserID)
        {
            try
            {
                string SQLstr;
                // Both amounts get the same comma-to-dot conversion as in SaveCommission. For
                // example, 3,75 becomes 3.75.
                string BackgroundCondKO = BackgroundCond.ToString().Replace(",", ".");
                string OtherCostKO = OtherCost.ToString().Replace(",", ".");

                // On insert the id is generated here so it can be both written and returned.
                // Callers need it as CommissionMainID for SaveAgentData.
                if (ID == Guid.Empty)
                {
                    ID = Guid.NewGuid();
                    SQLstr = @"INSERT INTO CommissionMain ("
                           + "  uID"
                           + ", uPartnerID"
                           + ", uSectionID"
                           + ", cSectionName"
                           + ", nBackgroundCond"
                           + ", nOtherCost"
                           + ", dRecordingDate"
                           + ", cUserName)"
                           + " VALUES ("
                           + " " + Helpers.SQLstr(ID.ToString())
                           + "," + Helpers.SQLstr(PartnerID.ToString())
                           + "," + Helpers.SQLstr(SectionID.ToString())
                           + "," + Helpers.SQLstr(SectionName.ToString())
                           + "," + BackgroundCondKO
                           + "," + OtherCostKO
                           + "," + Helpers.dSQLstr(System.DateTime.Now.ToString())
                           + "," + Helpers.SQLstr(UserID)
                           + " )";
                }
                else
                {
                    // An update leaves uPartnerID and uSectionID unchanged. Only the section name,
                    // the two amounts, the date and the user are rewritten, so the PartnerID and
                    // SectionID arguments are ignored on this path.
                    SQLstr = "UPDATE CommissionMain SET"
                           + "  cSectionName = " + Helpers.SQLstr(SectionName.ToString())
                           + ", nBackgroundCond = " + BackgroundCondKO
                           + ", nOtherCost = " + OtherCostKO
                           + ", dRecordingDate = " + Helpers.dSQLstr(System.DateTime.Now.ToString())
                           + ", cUserName = " + Helpers.SQLstr(UserID)
                           + " WHERE uID = " + Helpers.SQLstr(ID.ToString());

                }
                // SectionName must not be null in either branch, because ToString is called on it
                // while the SQL is built.
                SqlHelpers.RunSql(SQLstr);

                // Returns either the newly generated id or the id that was passed in.
                return ID;
            }
            catch (System.Exception ex) { throw ex; }
        }
        #endregion

        #region Method "GetCommissionMainItem"
        public DataSet GetCommissionMainItem(Guid ID)
        {
            try
            {

                // The LEFT JOINs give one row per CommissionAgent of the main, with the main's
                // columns repeated on each row. A main without agents still yields one row, whose
                // agent columns are null.
                string SQLstr = "SELECT C.cSectionName, C.nBackgroundCond, C.nOtherCost,"
                              + " CA.uID, L.cName as cAgentLevelName, A.cName as cAgentName, CA.nCommission"
                              + " FROM ((CommissionMain C"
                              + " LEFT JOIN CommissionAgent CA ON CA.uCommissionMainID = C.uID)"
                              + " LEFT JOIN AgentLevel L ON L.uID = CA.uAgentLevelID)"
                              + " LEFT JOIN Agent A ON A.uID = CA.uAgentID"
                              + " WHERE C.uID = " + Helpers.SQLstr(ID.ToString());
                return SqlHelpers.RunSqlReturnDataSet(SQLstr);

            }
            catch (System.Exception ex) { throw ex; }
        }
        #endregion

        #region Method "GetSectionsExists"
        public bool GetSectionsExists(Guid PartnerID, Guid SectionID)
        {
            try
            {
                bool result = false;
                string SQLstr = "SELECT COUNT(*) AS CNT"
                              + " FROM CommissionMain"
                              + " WHERE uPartnerID = " + Helpers.SQLstr(PartnerID.ToString())
                              + " AND uSectionID = " + Helpers.SQLstr(SectionID.ToString());
                // COUNT(*) always returns a single row. The table and row checks below only guard
                // against an empty DataSet, and in that case the method returns false.
                DataSet dsData = SqlHelpers.RunSqlReturnDataSet(SQLstr);

                if (dsData.Tables.Count > 0 && dsData.Tables[0].Rows.Count > 0)
                {
                    // The count is compared as text. Any count other than "0", such as "2" when
                    // duplicates exist, yields true.
                    if (dsData.Tables[0].Rows[0]["CNT"].ToString() != "0") result = true;
                }
                return result;
            }
            catch (System.Exception ex) { throw ex; }
        }
        #endregion

        #region Method "DeleteCommissionMain"
        public void DeleteCommissionMain(Guid ID)
        {
            try
            {
                // Agent rows are deleted first, so that no CommissionAgent row is left pointing at
                // a main that no longer exists.
                string SQLstr = "DELETE FROM CommissionAgent"
                              + " WHERE uCommissionMainID = " + Helpers.SQLstr(ID.ToString());
                SqlHelpers.RunSql(SQLstr);

                SQLstr = "DELETE FROM CommissionMain"
                              + " WHERE uID = " + Helpers.SQLstr(ID.ToString());
                SqlHelpers.RunSql(SQLstr);

            }
            catch (System.Exception ex) { throw ex; }
        }
        #endregion

        #region Method "SaveAgentData"
        public Guid SaveAgentData(Guid ID, Guid CommissionMainID, Guid AgentLevelID, Guid AgentID, double Commission, string UserID)
        {
            try
            {
                string SQLstr;
                string CommissionKO = Commission.ToString().Replace(",", ".");

                // An empty ID inserts a new agent row under CommissionMainID, and the generated id
                // is returned. Otherwise the existing row is updated.
                if (ID == Guid.Empty)
                {

                    ID = Guid.NewGuid();
                    SQLstr = @"INSERT INTO CommissionAgent ("
                           + "  uID"
                           + ", uCommissionMainID"
                           + ", uAgentLevelID"
                           + ", uAgentID"
                           + ", nCommission"
                           + ", dRecordingDate"
                           + ", cUserName)"
                           + " VALUES ("
                           + " " + Helpers.SQLstr(ID.ToString())
                           + "," + Helpers.SQLstr(CommissionMainID.ToString())
                           + "," + Helpers.SQLstr(AgentLevelID.ToString())
                           + "," + Helpers.SQLstr(AgentID.ToString())
                           + "," + CommissionKO
                           + "," + Helpers.dSQLstr(System.DateTime.Now.ToString())
                           + "," + Helpers.SQLstr(UserID)
                           + " )";

                }
                else
                {
                    // An update changes only the commission, date and user. The main, level and
                    // agent links stay fixed, so those arguments are ignored on this path.
                    SQLstr = "UPDATE CommissionAgent SET"
                           + "  nCommission = " + CommissionKO
                           + ", dRecordingDate = " + Helpers.dSQLstr(System.DateTime.Now.ToString())
                           + ", cUserName = " + Helpers.SQLstr(UserID)
                           + " WHERE uID = " + Helpers.SQLstr(ID.ToString());
                }

                SqlHelpers.RunSql(SQLstr);
                return ID;
            }
            catch (System.Exception ex) { throw ex; }
        }
        #endregion

        #region Method "DeleteCommissionAgent"
        public void DeleteCommissionAgent(Guid ID)
        {
            try
            {

                // Removes a single agent row by its own id, leaving the CommissionMain and any
                // sibling agent rows in place.
                string SQLstr = "DELETE FROM CommissionAgent"
                              + " WHERE uID = " + Helpers.SQLstr(ID.ToString());
                SqlHelpers.RunSql(SQLstr);
            }
            catch (System.Exception ex) { throw ex; }
        }
        #endregion

        #region Method "GetAgentExists"
        public bool GetAgentExists(Guid CommissionMainID, Guid AgentID)
        {
            try
            {
                bool result = false;
                // Counts the agent rows for this agent under this main. The result is true when at
                // least one such row exists, in the same way as GetSectionsExists.
                string SQLstr = "SELECT COUNT(*) AS CNT"
                              + " FROM CommissionAgent"
                              + " WHERE uCommissionMainID = " + Helpers.SQLstr(CommissionMainID.ToString())
                              + " AND uAgentID = " + Helpers.SQLstr(AgentID.ToString());

                DataSet dsData = SqlHelpers.RunSqlReturnDataSet(SQLstr);

                if (dsData.Tables.Count > 0 && dsData.Tables[0].Rows.Count > 0)
                {
                    if (dsData.Tables[0].Rows[0]["CNT"].ToString() != "0") result = true;
                }
                return result;
            }
            catch (System.Exception ex) { throw ex; }
        }
        #endregion

        #region Commission Calculation
        public DataSet GetCommissionHead(DateTime DateFrom, DateTime DateTo, Guid PartnerID, bool Storno)
        {
            try
            {

                // The INNER JOIN drops any head whose partner row is missing. Both date bounds
                // apply to dRecordingDate and are inclusive.
                string SQLstr = "SELECT C.uID,"
                              + " C.cCommissionNumber,"
                              + " P.cName as PartnerName,"
                              + " C.cDescription,"
                              + " C.dFromDate,"
                              + " C.dToDate,"
                              + " C.nCommissionSum,"
                              + " C.dRecordingDate"
                              + " FROM CommissionHead C"
                              + " INNER JOIN Partner P ON P.uID = C.uPartnerID"
                              + " WHERE C.bIsActive = " + Helpers.SQLstr((!Storno).ToString())
                              + " AND C.dRecordingDate >= " + Helpers.dSQLstr(DateFrom.ToString())
                              + " AND C.dRecordingDate <= " + Helpers.dSQLstr(DateTo.ToString());

                              // Guid.Empty means every partner is included. Otherwise the filter
                              // narrows the result to the given partner.
                              if (PartnerID != Guid.Empty) SQLstr += "AND C.uPartnerID = " + Helpers.SQLstr(PartnerID.ToString());

                return SqlHelpers.RunSqlReturnDataSet(SQLstr);
            }
            catch (System.Exception ex) { throw ex; }
        }
        #endregion

        #region Commission Calculation
        /// <summary>
        /// A cancellation only sets bIsActive to 'False' and deletes nothing. The head then shows
        /// up in GetCommissionHead when Storno is true. The method returns true whenever no
        /// exception is raised, and any failure surfaces as that exception.
        /// </summary>
        public bool CommissionHeadStorno(Guid ID)
        {
            try
            {
                string SQLstr = "UPDATE CommissionHead SET bIsActive = 'False'"
                              + " WHERE uID = " + Helpers.SQLstr(ID.ToString());
                SqlHelpers.RunSql(SQLstr);

                return true;
            }
            catch (System.Exception ex) { throw ex; }
        }
        /// <summary>
        /// Returns the same columns as GetCommissionHead except uID, for the single head with the
        /// given id, whatever its bIsActive state.
        /// </summary>
        public DataSet GetCommissionHeadByID(Guid ID)
        {
            try
            {

                string SQLstr = "SELECT "
                              + " C.cCommissionNumber,"
                              + " P.cName as PartnerName,"
                              + " C.cDescription,"
                              + " C.dFromDate,"
                              + " C.dToDate,"
                              + " C.nCommissionSum,"
                              + " C.dRecordingDate"
                              + " FROM CommissionHead C"
                              + " INNER JOIN Partner P ON P.uID = C.uPartnerID"
                              + " WHERE C.uID = " + Helpers.SQLstr(ID.ToString());

                return SqlHelpers.RunSqlReturnDataSet(SQLstr);
            }
            catch (System.Exception ex) { throw ex; }
        }
        public DataSet GetCommissionHeadItems(Guid ID)
        {
            try
            {

                // The INNER JOINs drop any item whose agent level or agent row is missing. Rows
                // are ordered by level name and then by agent name.
                string SQLstr = "SELECT L.cName as AgentLevelName,"
                              + " A.cName as AgentName,"
                              + " I.nCommission"
                              + " FROM (CommissionItem I"
                              + " INNER JOIN AgentLevel L ON L.uID = I.uAgentLevelID)"
                              + " INNER JOIN Agent A ON A.uID = I.uAgentID"
                              + " WHERE I.uCommissionID = " + Helpers.SQLstr(ID.ToString())
                              + " ORDER BY L.cName, A.cName";

                return SqlHelpers.RunSqlReturnDataSet(SQLstr);
            }
            catch (System.Exception ex) { throw ex; }
        }
        #endregion

    }
}
