/*
 * Wraps SQL statements for two tables, Agent and AgentLevel, in methods that either read rows into
 * a DataSet or run a write through SqlHelpers. Every statement is built with string.Format: Guid
 * IDs are inlined between quotes, and text values go through EscapeSql first. Agents are
 * deactivated rather than removed. Insert writes bIsActive as '1', Delete flips it to '0', and
 * SelectAll returns only rows still at '1', sorted by name. Agent levels have no such flag, so
 * DeleteLevel removes the row and SelectLevelAll returns every level.
 */
using System;
using System.Globalization;
using System.Data;

namespace CashFlow.BusinessLogic
{
    /// <summary>
    /// Data access for agents and agent levels.
    /// </summary>
    public class Agent
    {
        public Agent()
        {
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal; for example,
        /// it's becomes it''s. A null input stays null, and string.Format renders a null argument
        /// as an empty string, so a null Name or Remark is stored as ''.
        /// </summary>
        private static string EscapeSql(string Value)
        {
            return Value == null ? null : Value.Replace("'", "''");
        }

        #region Save Method

        public DataSet SelectAll()
        {
            try
            {
                DataSet MyDataSet = new DataSet();
                MyDataSet = SqlHelpers.RunSqlReturnDataSet("select * from Agent where bIsActive = '1' order by cName");
                return MyDataSet;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        public DataSet SelectLevelAll()
        {
            try
            {
                DataSet MyDataSet = new DataSet();
                MyDataSet = SqlHelpers.RunSqlReturnDataSet("select * from AgentLevel order by cName");
                return MyDataSet;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Has no bIsActive filter, so an agent deactivated by Delete is still returned here. The
        /// Guid is written in its default hyphenated form, 32 hex digits in five groups, inside the
        /// quotes.
        /// </summary>
        public DataSet SelectByID(Guid ID)
        {
            try
            {
                DataSet MyDataSet = new DataSet();
                MyDataSet = SqlHelpers.RunSqlReturnDataSet(
                            string.Format("select * from Agent where uID='{0}'", ID));
                return MyDataSet;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        public DataSet SelectLevelByID(Guid ID)
        {
            try
            {
                DataSet MyDataSet = new DataSet();
                MyDataSet = SqlHelpers.RunSqlReturnDataSet(
                            string.Format("select * from AgentLevel where uID='{0}'", ID));
                return MyDataSet;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        public int Insert(Guid ID, string Name, string Remark)
        {
            try
            {
                int Result = 0;

                SqlHelpers.RunSql(
                    string.Format("insert into Agent (uID,cName,cRemark,bIsActive) values ('{0}','{1}','{2}','1')", ID, EscapeSql(Name), EscapeSql(Remark)));

                return Result;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        public int InsertLevel(Guid ID, string Name, double MaxCommission, string UserName)
        {
            try
            {
                int Result = 0;

                // MaxCommission is formatted with the invariant culture, so the decimal separator
                // is always a dot. For example, 12.5 yields 12.5 rather than 12,5 under a culture
                // such as German, where the comma would split it into two SQL values. Here the
                // number goes in unquoted.
                SqlHelpers.RunSql(
                    string.Format("insert into AgentLevel (uID,cName,nMaxCommission,cUserName) values ('{0}','{1}',{2},'{3}')", 
                    ID, EscapeSql(Name), MaxCommission.ToString(CultureInfo.InvariantCulture), EscapeSql(UserName)));

                return Result;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        public int Update(Guid ID, string Name, string Remark)
        {
            try
            {
                int Result = 0;

                // ID is placeholder {0} but appears last, in the where clause, while Name and
                // Remark fill {1} and {2}; keep this mapping if the column list changes.
                SqlHelpers.RunSql(
                    string.Format("update Agent set cName='{1}',cRemark='{2}' where uID='{0}'", ID, EscapeSql(Name), EscapeSql(Remark)));

                return Result;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        public int UpdateLevel(Guid ID, string Name, double MaxCommission, string UserName)
        {
            try
            {
                int Result = 0;

                SqlHelpers.RunSql(
                    string.Format("update AgentLevel set cName='{1}',nMaxCommission='{2}',cUserName='{3}' where uID='{0}'", 
                    ID, EscapeSql(Name), MaxCommission.ToString(CultureInfo.InvariantCulture), EscapeSql(UserName)));

                return Result;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        public int Delete(Guid ID)
        {
            try
            {
                int Result = 0;
                // Only the flag changes, so cName and cRemark stay stored and the row can still be
                // read by ID.
                SqlHelpers.RunSql(
                    string.Format("update Agent set bIsActive='0' where uID='{0}'", ID));
                return Result;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }

        public int DeleteLevel(Guid ID)
        {
            try
            {
                int Result = 0;
                // Removes the row outright, so SelectLevelByID finds nothing for this ID
                // afterwards.
                SqlHelpers.RunSql(
                    string.Format("delete from AgentLevel where uID='{0}'", ID));
                return Result;
            }
            catch (Exception Ex)
            {
                throw Ex;
            }
        }        
        #endregion
    }
}
