/*
 * Stores user accounts in [User]. The LoginName argument goes to cName, UserName to cUserName and
 * the password to cPassword, and several yes/no permission flags are written through the
 * database's CBool. Two Insert overloads and two Update overloads cover different column sets, so
 * the overload a caller picks decides which columns are set. SelectUser finds a row by login name
 * and password, and IsAnyUser reports whether the table holds any rows. Deletion removes the row
 * outright.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// CashPoint User
	/// </summary>
	public class User
	{
		public User(){}

		#region CRUD functions

        #region BefejezetlenTranzakciókból lett kicsapva

		/// <summary>
		/// Builds the statement piece by piece and passes text values through Helpers.SQLstr rather
		/// than SqlLiteral.Escape.
		/// </summary>
		public int Insert(Guid ID, string LoginName, string UserName, string Password, bool IsAdmin, bool IsSAdmin, bool IsSPAcc, string PermCode)
		{
			try
			{
				int result = 0;
				// Both bIsInvChecker and bIsCostStorno are written from this false value, and
				// uUserGroupRef and cUserEmail are not set at all.
				bool yesno = false;
				string strSql;

				strSql	 = "INSERT INTO [User] ";
				strSql	+= "(uID, cName, cUserName, cPassword, cPermCode, bIsAdmin, bIsSpeditorAdmin, bIsCashPointAccess, bIsInvChecker, bIsCostStorno) ";
				strSql	+= "VALUES (";
				strSql	+= "  " + Helpers.SQLstr(ID.ToString());
				strSql	+= ", " + Helpers.SQLstr(LoginName);
				strSql	+= ", " + Helpers.SQLstr(UserName);
				strSql	+= ", " + Helpers.SQLstr(Password);
				strSql	+= ", " + Helpers.SQLstr(PermCode);
				// bool.ToString gives True or False, which is placed unquoted inside CBool for the
				// database to evaluate.
				strSql	+= ", CBool(" + IsAdmin.ToString()			+ ")";
				strSql	+= ", CBool(" + IsSAdmin.ToString()			+ ")";
				strSql	+= ", CBool(" + IsSPAcc.ToString()			+ ")";
				strSql	+= ", CBool(" + yesno.ToString()			+ ")";
				strSql	+= ", CBool(" + yesno.ToString()			+ ")";
				strSql	+= " )";

				SqlHelpers.RunSql(strSql);

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

        #endregion

        /// <summary>
        /// Selecting records from table
        /// </summary>
        /// <returns>DataSet</returns>
        public DataSet SelectAll()
        {
            try
            {
                DataSet dataSet = new DataSet();

                // The LEFT OUTER JOIN keeps users who have no group, and their cUserGroupName is
                // null.
                dataSet = SqlHelpers.RunSqlReturnDataSet(
                    "SELECT UserGroup.cName as cUserGroupName, User.* FROM [User] LEFT OUTER JOIN UserGroup ON User.uUserGroupRef = UserGroup.uID");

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

				// Returns the full row, cPassword included, or an empty table when the Guid is
				// unknown.
				dataSet = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from [User] where uID='{0}'", ID.ToString()));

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
		public int Insert(Guid ID, string LoginName, string UserName, string Password, Guid userGroup, bool IsAdmin, bool IsSAdmin, bool IsCPAcc, string PermCode, bool isInvChecker, bool isCostStorno, string userEmail)
		{
			try
			{
				int result = 0;

                // Flags are written as quoted 'True' or 'False' text inside CBool, unlike the
                // unquoted form in the other Insert. Guid values are formatted as they are.
                string strSql = @"insert into [User] 
											(uID, cName, cUserName, cPassword, uUserGroupRef, bIsAdmin, bIsSpeditorAdmin, bIsCashPointAccess, cPermCode, bIsInvChecker, bIsCostStorno,cUserEmail) 
											values ('{0}','{1}','{2}','{3}','{4}',CBool('{5}'),CBool('{6}'), CBool('{7}'),'{8}',CBool('{9}'),CBool('{10}'), '{11}')";

                // The argument order must match the placeholders: userGroup fills {4} and PermCode
                // fills {8}.
                SqlHelpers.RunSql(String.Format(strSql, 
												ID,
												SqlLiteral.Escape(LoginName), 
												SqlLiteral.Escape(UserName), 
												SqlLiteral.Escape(Password), 
												userGroup,
                                                IsAdmin,
												IsSAdmin,
                                                IsCPAcc,
                                                SqlLiteral.Escape(PermCode),
                                                isInvChecker,
                                                isCostStorno,
                                                SqlLiteral.Escape(userEmail)
												 ));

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
		public int Update(Guid ID, string LoginName, string UserName, string Password, string PermCode)
		{
			try
			{
				int result = 0;

				// Changes only the two names, the password and cPermCode; the group, flags and
				// email keep their values.
				SqlHelpers.RunSql(String.Format("update [User] set cName='{1}',cUserName='{2}',cPassword='{3}', cPermCode = '{4}' where uID='{0}'",
					ID, SqlLiteral.Escape(LoginName), SqlLiteral.Escape(UserName), SqlLiteral.Escape(Password), SqlLiteral.Escape(PermCode)));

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
		public int Update(Guid ID, string LoginName, string UserName, string Password, Guid UserGroup, 
							bool IsAdmin, bool IsSAdmin, bool IsCPAcc, bool isInvChecker, bool isCostStorno, string userEmail)
		{
			try
			{
				int result = 0;

				// Covers the group, flags and email but not cPermCode, which only the other
				// overload changes.
				string strUpdate = @"update [User] set 
											cName = '{1}',
											cUserName = '{2}',
											cPassword = '{3}', 
											uUserGroupRef = '{4}',
											bIsAdmin = CBool('{5}'), 
											bIsSpeditorAdmin = CBool('{6}'),
											bIsCashPointAccess = CBool('{7}'),
											bIsInvChecker = CBool('{8}'),
											bIsCostStorno = CBool('{9}'),
											cUserEmail = '{10}'
											where uID='{0}'";

				SqlHelpers.RunSql(String.Format(strUpdate, ID, SqlLiteral.Escape(LoginName), SqlLiteral.Escape(UserName), SqlLiteral.Escape(Password), UserGroup, IsAdmin,
												IsSAdmin, IsCPAcc, isInvChecker, isCostStorno, SqlLiteral.Escape(userEmail)));

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Selecting user records form table
		/// </summary>
		/// <param name="LoginName"></param>
		/// <param name="Password"></param>
		/// <returns></returns>
		public DataSet SelectUser(string LoginName, string Password)
		{
			try
			{
				DataSet dataSet = new DataSet();

				// Matches LoginName against cName and Password against cPassword, and a failed
				// match yields an empty table. The selected columns leave out bIsCashPointAccess,
				// bIsInvChecker and bIsCostStorno.
				dataSet = SqlHelpers.RunSqlReturnDataSet(String.Format("select uID,cName,cUserName,cPassword,bIsAdmin,bIsSpeditorAdmin,cRemark from [User] where cName='{0}' and cPassword='{1}'", SqlLiteral.Escape(LoginName), SqlLiteral.Escape(Password)));

				return dataSet;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Is any user in table ?
		/// </summary>
		/// <returns>bool</returns>
		public bool IsAnyUser()
		{
			try
			{
				bool result = false;
				DataSet dataSet = new DataSet();

				// count(*) is aliased as db so that the row can be read by that column name below.
				dataSet = SqlHelpers.RunSqlReturnDataSet("select count(*) as db from [User]");

				// A count of "0" gives false and any other count gives true. If no row comes back,
				// the result stays false.
				if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
					if (dataSet.Tables[0].Rows[0]["db"].ToString().Equals("0"))
						result = false;
					else
						result = true;

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Deleting records from table.
		/// </summary>
		/// <returns>integer</returns>
		public int Delete(Guid ID)
		{
			try
			{
				int result = 0;

				// Hard delete; nothing here checks for other rows that refer to this uID.
				SqlHelpers.RunSql(String.Format("delete from [User] where uID='{0}'", ID.ToString()));

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion CRUD functions
	}
}
