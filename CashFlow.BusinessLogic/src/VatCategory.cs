/*
 * Reads VAT categories, either the whole list ordered by nRank or a lookup keyed by the cPercent
 * text.
 */
using System;
using System.Data;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// CashPoint VatCategory
	/// </summary>
	public class VatCategory
	{
		public VatCategory(){}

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
				
				dataSet = SqlHelpers.RunSqlReturnDataSet("select * from VatCategory order by nRank");

				return dataSet;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

        /// <summary>
        /// Returns the stored cPercent of the first matching row, or an empty string when nothing
        /// matches. A non-empty result therefore means the percent exists in the table.
        /// </summary>
        public string SelectByID(string cPercent)
		{
			try
			{
				DataSet dataSet = new DataSet();
                string strValue = string.Empty;

               
					dataSet = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from VatCategory where cPercent='{0}'", SqlLiteral.Escape(cPercent)));
				

					if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
					{
						DataRow dRow = dataSet.Tables[0].Rows[0];
						// A null cPercent in the row also yields an empty string.
						strValue = dRow["cPercent"].ToString();
					}
				

				return strValue;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion CRUD methods

        

	}
}
