/*
 * Reads and writes two tables through SqlHelpers: Currency rows, and the CurrencyItem rows that
 * hold a currency's price for a date range, linked to their currency by uCurrencyRef. Each method
 * builds a SQL string with String.Format and passes it to RunSqlReturnDataSet for reads or to
 * RunSql for writes. Deletes are soft: they set bIsActive to '0', and the list queries return only
 * rows where it is '1'. IsCurrItemDateOk reuses SelectAllItem to test a proposed date range
 * against the active items, and can be called before InsertItem or UpdateItem stores that range.
 */
using System;
using System.Data;

namespace CashFlow.BusinessLogic
{
    public class Currency
    {
        public Currency()
        {
        }

        /// <summary>
        /// Doubles each single quote so a text value stays inside its quoted SQL literal; for
        /// example, it's becomes it''s. Null passes through as null, which String.Format writes as
        /// an empty string, so a null name is stored as ''. Guid, date and number arguments never
        /// go through this method.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        #region "Currency"
        /// <summary>
        /// Returns only active currencies, sorted by cCurrency, so rows removed by Delete are left
        /// out.
        /// </summary>
        public DataSet SelectAll()
        {
            try
            {
                DataSet ds = new DataSet();
                ds = SqlHelpers.RunSqlReturnDataSet("select * from [Currency] where bIsActive = '1' order by cCurrency");
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Has no bIsActive filter, so a soft-deleted currency is still found by its ID.
        /// </summary>
        public DataSet SelectByID(Guid ID)
        {
            try
            {
                DataSet ds = new DataSet();
                ds = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from [Currency] where uID='{0}'",
                    ID));
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stores bIsActive as '1' so the new row shows up in SelectAll. The caller supplies ID; it
        /// is not generated here.
        /// </summary>
        public Int32 Insert(Guid ID, string Name, string ShortName, string Remark, string userID)
        {
            try
            {
                Int32 iRes = 0;

                string sSql = String.Format(@"insert into [Currency] (uID,cCurrency,cCurrencyShort,cRemark,bIsActive,uCreatorID) 
                                                  values ('{0}','{1}','{2}','{3}','{4}','{5}')",
                                                  ID,
                                                  EscapeSql(Name),
                                                  EscapeSql(ShortName),
                                                  EscapeSql(Remark),
                                                  '1',
                                                  EscapeSql(userID)
                                                  );

                SqlHelpers.RunSql(sSql);

                // iRes is never changed and the result of RunSql is not read, so 0 comes back
                // whenever RunSql returns.
                return iRes;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Changes the names and remark but not bIsActive or uCreatorID, so it also edits
        /// soft-deleted rows. ID is argument {0} but is placed last, in the WHERE clause.
        /// </summary>
        public Int32 Update(Guid ID, string Name, string ShortName, string Remark)
        {
            try
            {
                Int32 iRes = 0;

                string sSql = String.Format(@"update [Currency] set cCurrency='{1}',cCurrencyShort='{2}',cRemark='{3}' where uID='{0}'",
                                                  ID,
                                                  EscapeSql(Name),
                                                  EscapeSql(ShortName),
                                                  EscapeSql(Remark)
                                                  );

                SqlHelpers.RunSql(sSql);

                return iRes;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Only this currency's flag changes. Its CurrencyItem rows keep bIsActive '1' and still
        /// appear in SelectAllItem for its ID.
        /// </summary>
        public Int32 Delete(Guid ID)
        {
            try
            {
                Int32 iRes = 0;

                string sSql = String.Format(@"update [Currency] set bIsActive = '0' where uID='{0}'",
                                            ID);
                SqlHelpers.RunSql(sSql);

                return iRes;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region "Currency Items"
        /// <summary>
        /// Lists the newest ranges first, by dFrom descending. IsCurrItemDateOk depends only on
        /// this list holding just the active items, not on its order.
        /// </summary>
        public DataSet SelectAllItem(Guid currID)
        {
            try
            {
                DataSet ds = new DataSet();
                ds = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from CurrencyItem where uCurrencyRef='{0}' and bIsActive = '1' order by dFrom DESC",
                    currID));
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public DataSet SelectItemByID(Guid ID)
        {
            try
            {
                DataSet ds = new DataSet();
                ds = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from CurrencyItem where uID='{0}'",
                    ID));
                return ds;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Int32 InsertItem(Guid ID,
                                Guid currID,
                                DateTime from,
                                DateTime to,
                                Double price,
                                string userID
                                )
        {
            try
            {
                Int32 iRes = 0;

                // String.Format turns from, to and price into text with the current culture, so
                // the database has to accept that date and number form.
                string sSql = String.Format(@"insert into CurrencyItem (uID,uCurrencyRef,dFrom,dTo,nCurrPrice,bIsActive,uCreatorID) 
                                                  values ('{0}','{1}','{2}','{3}','{4}','{5}','{6}')",
                                                  ID,
                                                  currID,
                                                  from,
                                                  to,
                                                  price,
                                                  '1',
                                                  EscapeSql(userID)
                                                  );

                SqlHelpers.RunSql(sSql);

                return iRes;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Int32 UpdateItem(Guid ID,
                                DateTime from,
                                DateTime to,
                                Double price
                                )
        {
            try
            {
                Int32 iRes = 0;

                // Uses the same culture-dependent formatting as InsertItem. The currency link and
                // bIsActive keep their stored values.
                string sSql = String.Format(@"update CurrencyItem set dFrom='{1}',dTo='{2}',nCurrPrice='{3}' where uID='{0}'",
                                              ID,
                                              from,
                                              to,
                                              price
                                              );

                SqlHelpers.RunSql(sSql);

                return iRes;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public Int32 DeleteItem(Guid ID)
        {
            try
            {
                Int32 iRes = 0;

                string sSql = String.Format(@"update CurrencyItem set bIsActive = '0' where uID='{0}'",
                                            ID);
                SqlHelpers.RunSql(sSql);

                return iRes;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns false when dFrom..dTo shares at least one calendar day with another active item
        /// of the currency. Times of day are ignored and both ends count. With an existing item on
        /// days 1–10, a range 10–15 fails because its start lands on day 10, while 11–15 passes. A
        /// currency with no items gives true.
        /// </summary>
        public bool IsCurrItemDateOk(Guid currID, Guid itemID, DateTime dFrom, DateTime dTo)
        {
            try
            {
                bool isOk = true;
                DataSet ds = new DataSet();
                ds = SelectAllItem(currID);

                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        // Values go through ToString and back through Convert.ToDateTime, so
                        // parsing uses the current culture.
                        DateTime dtFrom = Convert.ToDateTime(ds.Tables[0].Rows[i]["dFrom"].ToString());
                        DateTime dtTo = Convert.ToDateTime(ds.Tables[0].Rows[i]["dTo"].ToString());
                        Guid id = new Guid(ds.Tables[0].Rows[i]["uID"].ToString());

                        // Clauses in order: the new start lies inside the existing range, the new
                        // end lies inside it, the new range covers it, or the new range lies
                        // within it.
                        if ((((dFrom.Date >= dtFrom.Date) && (dFrom.Date <= dtTo.Date)) ||
                            ((dTo.Date >= dtFrom.Date) && (dTo.Date <= dtTo.Date)) ||
                            ((dFrom.Date <= dtFrom.Date) && (dTo.Date >= dtTo.Date)) ||
                            ((dFrom.Date >= dtFrom.Date) && (dTo.Date <= dtTo.Date))))
                        {
                            // Skips the item being edited so an update is not rejected for
                            // overlapping its own stored range; for a new item, pass an ID that no
                            // row has.
                            if (itemID == id)
                                continue;

                            // One conflict decides the result, so the loop stops at the first.
                            isOk = false;
                            break;
                        }                        
                    }
                }

                return isOk;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
