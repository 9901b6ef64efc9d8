using System;
using System.Data;
using System.Data.OleDb;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// CashPoint ZipCode
	/// </summary>
	public class ZipCode
	{
		public ZipCode(){}

		#region CRUD methods

		/// <summary>
		/// Selecting records from table by city
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet SelectByCity(string cityName)
		{
			try
			{
				DataSet dataSet = new DataSet();

				// The city must match exactly; several zip codes can come back for one city.
				dataSet = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from ZipCode where cCity='{0}'", SqlLiteral.Escape(cityName)));

				return dataSet;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Selecting the city from table by zip code
		/// </summary>
		/// <returns>string</returns>
		public string SelectByZipCode(string zipCode)
		{
			try
			{
				string result = string.Empty;
				DataSet dataSet = new DataSet();

				// When a zip code has several cities, the first returned row wins, with no order
				// given. An empty string means no match.
				dataSet = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from ZipCode where cZipCode='{0}'", SqlLiteral.Escape(zipCode)));

				if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
				{
					DataRow dRow = dataSet.Tables[0].Rows[0];
					result = dRow["cCity"].ToString();
				}
				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Selecting the distinct city list from table
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet SelectCityList()
		{
			try
			{
				DataSet dataSet = new DataSet();

				// Each city appears once, in alphabetical order.
				dataSet = SqlHelpers.RunSqlReturnDataSet("select distinct(cCity) from ZipCode order by cCity");

				return dataSet;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion CRUD methods
	}
}
