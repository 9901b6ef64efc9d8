/*
 * Stores user groups in [UserGroup], each with a name, a description and the two yes/no flags
 * bIsOffice and bIsStock. Insert and Update turn each flag into "1" or "0" and pass it unquoted to
 * CBool, so the database stores it as a boolean. Reads return all groups or one group by uID, and
 * deletion removes the row outright.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// Summary description for UserGroup.
	/// </summary>
	public class UserGroup
	{
		public UserGroup()
		{
		}

		#region CRUD functions

		/// <summary>
		/// Inserting record to table.
		/// </summary>
		/// <returns>integer</returns>
		public int Insert(Guid ID, string GroupName, string Description, bool IsOffice, bool IsStock)
		{
			try
			{
				int result				= 0;
				string strOffice		= IsOffice ? "1" : "0";
				string strStock			= IsStock ? "1" : "0";

				SqlHelpers.RunSql(
					String.Format(@"insert into [UserGroup] (uID,cName,cDescription,bIsOffice,bIsStock) values ('{0}','{1}','{2}',CBool({3}),CBool({4}))",
					ID, SqlLiteral.Escape(GroupName), SqlLiteral.Escape(Description), strOffice, strStock));

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Deleting record from table.
		/// </summary>
		/// <returns>integer</returns>
		public int Delete(Guid ID)
		{
			try
			{
				int result = 0;

				// Removes only the group row; UserGroupRight entries and users whose uUserGroupRef
				// points here are left as they are.
				SqlHelpers.RunSql(String.Format("delete from [UserGroup] where uID='{0}'", ID.ToString()));

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Updating record to table
		/// </summary>
		/// <returns>integer</returns>
		public int Update(Guid ID, string GroupName, string Description, bool IsOffice, bool IsStock)
		{
			try
			{
				int result			= 0;
				string strOffice	= IsOffice ? "1" : "0";
				string strStock		= IsStock ? "1" : "0";

				// Placeholder {0} is the uID in the WHERE clause, so ID must stay the first
				// argument.
				SqlHelpers.RunSql(String.Format("update [UserGroup] set cName='{1}',cDescription='{2}',bIsOffice=CBool({3}),bIsStock=CBool({4}) where uID='{0}'",
					ID, SqlLiteral.Escape(GroupName), SqlLiteral.Escape(Description), strOffice, strStock));

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Selecting records from table.
		/// </summary>
		/// <returns>DataSet</returns>
		public DataSet SelectAll()
		{
			try
			{
				DataSet dataSet = new DataSet();

				// There is no ORDER BY, so rows come back in whatever order the database returns.
				dataSet = SqlHelpers.RunSqlReturnDataSet("select * from UserGroup");

				return dataSet;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

        /// <summary>
        /// Selecting records from table.
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet SelectByID(Guid ID)
        {
            try
            {
                DataSet dataSet = new DataSet();

                // An unknown Guid yields a table with no rows rather than an exception.
                dataSet = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from UserGroup where uID='{0}'", ID));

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
