/*
 * Handles Transfer rows grouped under a cTransferNr, each carrying a uTransferID reference. That
 * reference is joined to Invoice.uID, used to find ALLOW rows and used to mark rows paid. The
 * listing queries return only rows whose bIsActive is '1', the lookups by number ignore the flag,
 * and SelectAllByDate lets the caller pick either side. Delete and SetPaid both clear bIsActive,
 * one by row uID and the other by uTransferID, whereas DeleteAll removes every row outright. Text
 * arguments go through SqlLiteral.Escape, while Guid values are formatted directly.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Text;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// CashPoint Transfer
	/// </summary>
	public class Transfer
	{
		public Transfer(){}

		#region CRUD methods

		/// <summary>
		/// Selecting records from table
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet SelectAll()
		{
			try
			{
				DataSet dataSet = new DataSet();

				// Ordering by cTransferNr keeps the rows of one transfer number together.
				dataSet = SqlHelpers.RunSqlReturnDataSet("select * from Transfer where bIsActive='1' order by cTransferNr");

				return dataSet;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Selecting records from table by TransferType
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet SelectAllByType(string TransferType)
		{
			try
			{
				DataSet dataSet = new DataSet();

				dataSet = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from Transfer where cTransferType = '{0}' and bIsActive='1' order by cTransferNr", SqlLiteral.Escape(TransferType)));

				return dataSet;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Selecting records from table by TransferType and recording date
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet SelectAllByDate(string TransferType, DateTime dFrom,
										DateTime dTo, bool actInvoice)
		{
			try
			{
				DataSet dataSet = new DataSet();
				
				// Datum formazás miatt...
				string fDate = String.Format("{0}-{1}-{2}", dFrom.Year, dFrom.Month, dFrom.Day);
				// Both bounds become year-month-day text with no zero padding, and DateValue in
				// the query turns that text back into dates. The time of day in dFrom and dTo is
				// dropped.
				string fDate2 = String.Format("{0}-{1}-{2}", dTo.Year, dTo.Month, dTo.Day);

				// Sums nNetto and nBrutto for each group of cTransferNr, dRecordingDate and
				// cRemark. A number recorded on two days, or with two remarks, therefore yields
				// two rows.
				string strSql = String.Format(@"SELECT sum(nNetto) as nNettoSum, sum(nBrutto) as nBruttoSum , cTransferNr, dRecordingDate, cRemark
											FROM Transfer 
											where cTransferType = '{0}' and dRecordingDate >= DateValue('{1}') AND dRecordingDate <= DateValue('{2}')",
												SqlLiteral.Escape(TransferType), fDate, fDate2);
				// true keeps active rows, and false keeps the rows cleared by Delete or SetPaid.
				// The trailing space is needed because the GROUP BY text appended next has no
				// leading space.
				if(actInvoice)
					strSql += " and bIsActive='1' ";
				else
					strSql += " and bIsActive='0' ";

				strSql += "GROUP BY cTransferNr ,dRecordingDate, cRemark ORDER BY cTransferNr";

				dataSet = SqlHelpers.RunSqlReturnDataSet(strSql);
			
				return dataSet;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Selecting records from table by TransferNr
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet SelectByTrNr(string TransferNr)
		{
			try
			{
				DataSet dataSet = new DataSet();

				dataSet = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from Transfer where cTransferNr='{0}'", SqlLiteral.Escape(TransferNr)));

				return dataSet;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Selecting records from table by TransferNr
		/// </summary>
		/// <returns>DateTime</returns>
		public DateTime SelectDueDateByTrNr(string TransferNr)
		{
			try
			{
                // This value is returned unchanged when the query yields no row.
                DateTime dateValue = new DateTime(1900, 1, 1);
				DataSet dataSet = new DataSet();

				// Only the first distinct dTransferDate is used. If rows under one number carry
				// different dates, the database decides which one comes first.
				dataSet = SqlHelpers.RunSqlReturnDataSet(String.Format("select distinct dTransferDate from Transfer where cTransferNr='{0}'", SqlLiteral.Escape(TransferNr)));

				if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count >0)
				{
					// A null date becomes an empty string here, so Convert.ToDateTime throws
					// FormatException, which is then rethrown. Parsing uses the current culture.
					dateValue = Convert.ToDateTime(dataSet.Tables[0].Rows[0][0].ToString());
				}

				return dateValue;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Selecting records from table by TransferNr
		/// </summary>
		/// <returns>string</returns>
		public string SelectRemarkByTrNr(string TransferNr)
		{
			try
			{
				// Stays empty when the number has no rows or when the first remark is null.
				string strValue = String.Empty;
				DataSet dataSet = new DataSet();

				dataSet = SqlHelpers.RunSqlReturnDataSet(String.Format("select distinct cRemark from Transfer where cTransferNr='{0}'", SqlLiteral.Escape(TransferNr)));

				if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count >0)
				{
					strValue = dataSet.Tables[0].Rows[0][0].ToString();
				}

				return strValue;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Selecting records from table by TransferNr
		/// </summary>
		/// <returns>DataSet - Transfer table + Invoice table.</returns>
		public DataSet SelectByTrNrWithInvoice(string TransferNr)
		{
			try
			{
				// The LEFT JOIN keeps transfers that have no matching invoice, with their invoice
				// columns null. Inactive transfers are included too.
				string strSql = String.Format(@"SELECT tr.* , i.* FROM Transfer tr
											LEFT JOIN (SELECT * FROM Invoice ) i on i.uID = tr.uTransferID
											where cTransferNr='{0}'", SqlLiteral.Escape(TransferNr));

				return SqlHelpers.RunSqlReturnDataSet(strSql);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Inerting record to table by anyRow
		/// </summary>
		/// <returns>integer</returns>
		public int Insert(DataRow anyRow)
		{
			try
			{
				int result = 0;

                // The row must contain every column named below, or the indexer throws. Null
                // fields become empty strings through ToString.
                StringBuilder builder = new StringBuilder();
                // dTransferDate
                DateTime date = Convert.ToDateTime(anyRow["dTransferDate"]);
                // dTransferDate must hold a date. It is rewritten as unpadded year-month-day text
                // for the database to convert.
                string fdTransferDate = String.Format("{0}-{1}-{2}", date.Year, date.Month, date.Day);
                // recordingDate
                DateTime reDate = DateTime.Now;
                string fReDate = String.Format("{0}-{1}-{2}", reDate.Year, reDate.Month, reDate.Day);

                builder.AppendFormat(
                    @"INSERT INTO Transfer 
					(uID,cTransferType,uTransferID,cTransferNr,nNetto,nBrutto,nBruttoTr,dTransferDate,
				     bIsActive,cRemarkInv,cRemark,dRecordingDate,uCreatorID) VALUES
					('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}')",
					SqlLiteral.Escape(anyRow["uID"].ToString()),
					SqlLiteral.Escape(anyRow["cTransferType"].ToString()),
					SqlLiteral.Escape(anyRow["uTransferID"].ToString()),
					SqlLiteral.Escape(anyRow["cTransferNr"].ToString()),
					SqlLiteral.Escape(anyRow["nNetto"].ToString()),
					SqlLiteral.Escape(anyRow["nBrutto"].ToString()),
					SqlLiteral.Escape(anyRow["nBruttoTr"].ToString()),
                    fdTransferDate,
					SqlLiteral.Escape(anyRow["bIsActive"].ToString()),
					SqlLiteral.Escape(anyRow["cRemarkInv"].ToString()),
					SqlLiteral.Escape(anyRow["cRemark"].ToString()),
                    fReDate,
					SqlLiteral.Escape(anyRow["uCreatorID"].ToString()));
                
                SqlHelpers.RunSql(builder.ToString());

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Deleting records from table
		/// </summary>
		/// <returns>integer</returns>
		public int Delete(Guid ID)
		{
			try
			{
				int result = 0;

				// Soft delete by row uID; the row stays visible to the lookups by number.
				SqlHelpers.RunSql(String.Format("update Transfer set bIsActive='0' where uID='{0}'", ID));

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Deleting records from table
		/// </summary>
		/// <returns>integer</returns>
		public int DeleteAll()
		{
			try
			{
				int result = 0;

				// Removes every row, active or not, with no filter.
				SqlHelpers.RunSql("delete from Transfer");

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Update records from table
		/// </summary>
		/// <returns>integer</returns>
		public int SetPaid(Guid ID)
		{
			try
			{
				int result = 0;

				// Matches on uTransferID, not uID, so every row pointing at that record is cleared
				// at once.
				SqlHelpers.RunSql(String.Format("update Transfer set bIsActive='0' where uTransferID='{0}'", ID));

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public int SetPrinted(string transferNr)
		{
			try
			{
				int result = 0;

				// Flags every row that shares the number, which is what IsPrinted checks.
				SqlHelpers.RunSql(String.Format("update Transfer set bIsPrinted='1' where cTransferNr='{0}'", SqlLiteral.Escape(transferNr)));

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public bool IsPrinted(string transferNr)
		{
			try
			{
				// Starts true and drops to false at the first row whose bIsPrinted text is not
				// "1". A number with no rows counts as not printed.
				bool result = true;
				DataSet dataSet = new DataSet();

				dataSet = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from Transfer where cTransferNr = '{0}'", SqlLiteral.Escape(transferNr)));

				if(dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
				{
					for(int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
					{
						if(dataSet.Tables[0].Rows[i]["bIsPrinted"].ToString() != "1")
						{
							result = false;
							break;
						}
					}
				}
				else
					result = false;

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion CRUD methods

        #region Cost Storno
        /// <summary>
        /// Checks whether the transfer has any allowance records
        /// </summary>
        /// <returns>bool - ha igen akkor törölhető, különben nem!</returns>
        public bool IsCostStornable(Guid trID)
        {
            try
            {
                bool result = true;
                DataSet dataSet = new DataSet();

                // Counts the ALLOW rows that point at trID through uTransferID, whether active or
                // not.
                dataSet = SqlHelpers.RunSqlReturnDataSet(String.Format("select count(*) from Transfer where uTransferID = '{0}' AND cTransferType = 'ALLOW' ", trID));

                if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
                {
                    int count = int.Parse(dataSet.Tables[0].Rows[0][0].ToString());
                    // Any such row makes the transfer non-stornable, and an empty result leaves
                    // the answer true.
                    if (count > 0)
                        result = false;
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion Cost Storno



    }
}
