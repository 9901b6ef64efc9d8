using System;
using System.Data;
using System.Data.OleDb;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// Summary description for UserGroupRight.
	/// </summary>
	public class UserGroupRight
	{
		public UserGroupRight()
		{
		}

		#region CRUD functions

		/// <summary>
		/// Inserting record to table.
		/// </summary>
		/// <returns>integer</returns>
		public int Insert(string UserGroupRef, string RightName)
		{
			try
			{
				int result			= 0;

				// There is no duplicate check; inserting the same right twice leaves two rows.
				SqlHelpers.RunSql(
					String.Format(@"insert into [UserGroupRight] (uUserGroupRef,cRightName) values ('{0}','{1}')",
					SqlLiteral.Escape(UserGroupRef), SqlLiteral.Escape(RightName)));

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Deleting record by GroupID from table.
		/// </summary>
		/// <returns>integer</returns>
		public int DeleteByGroupID(Guid GroupID)
		{
			try
			{
				int result = 0;

				// Every right of the group is removed in one statement.
				SqlHelpers.RunSql(String.Format("delete from [UserGroupRight] where uUserGroupRef='{0}'", GroupID.ToString()));

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// Selecting records by GroupID from table.
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet SelectByGroupID(Guid GroupID)
		{
			try
			{
				DataSet dataSet = new DataSet();

				dataSet = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from [UserGroupRight] where uUserGroupRef='{0}'",GroupID));

				return dataSet;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Selecting records by GroupID and RightName from table.
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet SelectByGroupIDAndRightName(Guid GroupID, string RightName)
		{
			try
			{
				DataSet dataSet = new DataSet();

				// An empty result means the group does not hold this right.
				dataSet = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from [UserGroupRight] where uUserGroupRef='{0}' and cRightName='{1}'",GroupID, SqlLiteral.Escape(RightName)));

				return dataSet;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion CRUD functions
	}
}
