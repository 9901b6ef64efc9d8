/*
 * Keeps Stock rows keyed by a Guid uID and reads and writes them as SQL text through SqlHelpers.
 * Names and remarks pass through SqlLiteral.Escape, which doubles single quotes. Deletion is soft:
 * Delete clears bIsActive. SelectAll returns only rows whose bIsActive is '1', while SelectByID
 * ignores the flag.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// CashPoint Stock
	/// </summary>
	public class Stock
	{
		public Stock(){}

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

				// When Helpers.IsSlave() is true, the list comes from
				// Helpers.webSrv.StockSelectAll instead of the local database. The empty DataSet
				// created above is replaced in both branches.
				if (Helpers.IsSlave())
					dataSet = Helpers.webSrv.StockSelectAll();
				else
					dataSet = SqlHelpers.RunSqlReturnDataSet("select * from Stock where bIsActive = '1'");

				return dataSet;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Selecting records from table
		/// </summary>
		/// <param name="ID">Stock ID</param>
		/// <returns>DataSet</returns>
		public DataSet SelectByID(Guid ID)
		{
			try
			{
				DataSet dataSet = new DataSet();

				// Reads the local database whatever Helpers.IsSlave() returns, and returns
				// inactive rows as well.
				dataSet = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from Stock where uID='{0}'", ID));

				return dataSet;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Inerting record to table.
		/// </summary>
		/// <returns>integer</returns>
		public int Insert(Guid ID, string Name, string Remark)
		{
			try
			{
				// The returned value is 0 whatever RunSql does, so failures show up only as
				// exceptions.
				int result = 0;

				SqlHelpers.RunSql(String.Format("insert into Stock (uID,cName,cRemark,bIsActive) values ('{0}','{1}','{2}','1')",
					ID,
					SqlLiteral.Escape(Name),
					SqlLiteral.Escape(Remark)));

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Updating record to table.
		/// </summary>
		/// <returns>integer</returns>
		public int Update(Guid ID, string Name, string Remark)
		{
			try
			{
				int result = 0;

				SqlHelpers.RunSql(String.Format("update Stock set cName='{1}',cRemark='{2}' where uID='{0}'",
					ID,
					SqlLiteral.Escape(Name),
					SqlLiteral.Escape(Remark)));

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

				SqlHelpers.RunSql(String.Format("update Stock set bIsActive = '0' where uID='{0}'", ID));

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		
		#endregion CRUD methods
	}
}
