/*
 * Runs SQL against either a SQL Server database or an OleDb (mdb) database, chosen by the static
 * m_IsSqlServer flag, and keeps one transaction for the whole process in static fields. A caller
 * starts with BeginTransaction, which opens a fresh connection and transaction. It then runs
 * statements through RunSql, which join that transaction while m_IsTransaction is set. It ends
 * with CommitTransaction or RollbackTransaction, which close the connection and clear the flag.
 * Queries that return data open their own connections and stay outside the transaction, and the ?
 * overloads bind values by position through CreateCommand.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace CashFlow.BusinessLogic
{
	public class SqlHelpers
	{
		/// <summary>
		/// Is a sql server connection available or a mdb must be used 
		/// </summary>
		private static bool m_IsSqlServer=false; 
		
		/// <summary>
		/// True between BeginTransaction and the matching commit or rollback; the OleDb paths of
		/// RunSql use it to decide whether to run on the shared connection and leave it open.
		/// </summary>
		private static bool m_IsTransaction=false; 

		/// <summary>
		/// Sql connection with server connection maintained
		/// </summary>
		private static SqlConnection m_sqlCon=null;
		/// <summary>
		/// Live SQL Server transaction on m_sqlCon; null outside a transaction.
		/// </summary>
		private static SqlTransaction m_sqlTrans = null;
		/// <summary>
		/// used with mdb
		/// </summary>
		private static OleDbConnection m_oledbCon=null;
		/// <summary>
		/// Live OleDb transaction on m_oledbCon; null outside a transaction.
		/// </summary>
		private static OleDbTransaction m_oledbTrans = null;
		
		/// <summary>
		/// Name given to the SQL Server transaction when it starts and passed again on rollback, so
		/// Rollback targets that same transaction.
		/// </summary>
		private const string TRANSNAME = "sqlhelper"; 

        /// <summary>
        /// General debug info.
        /// </summary>
        private static bool debug = true;

		public SqlHelpers()
		{
		}

		public static bool IsSqlServer
		{
			get {return m_IsSqlServer;}
		}

		/// <summary>
		/// Drops any earlier shared connection and transaction without committing them, then opens
		/// a new connection with a ReadCommitted transaction on it; calling it twice in a row
		/// abandons the first transaction's work.
		/// </summary>
		public static void BeginTransaction()
		{
			try
			{
				if(m_IsSqlServer)
				{
					if(m_sqlCon != null) 
					{
						m_sqlCon.Close();
						m_sqlCon = null;
					}
					if(m_sqlTrans != null) 
					{
                        m_sqlTrans.Dispose();
						m_sqlTrans = null;
					}
					m_sqlCon = new SqlConnection(Helpers.GetConnectionString());
					m_sqlCon.Open();
					m_sqlTrans = m_sqlCon.BeginTransaction(IsolationLevel.ReadCommitted,TRANSNAME);
				}
				else
				{
					if(m_oledbCon != null) 
					{
						m_oledbCon.Close();
						m_oledbCon.Dispose();
						m_oledbCon = null;
					}
					if(m_oledbTrans != null) m_oledbTrans = null;
					m_oledbCon = new OleDbConnection(Helpers.GetConnectionStringMDB());
					m_oledbCon.Open();
					m_oledbTrans = m_oledbCon.BeginTransaction(IsolationLevel.ReadCommitted);  
				}
				// Set only after the transaction has opened, so a failed open leaves the flag
				// unchanged.
				m_IsTransaction = true;
			}
			catch(Exception ex)
			{
				throw ex;			
			}
		}

		/// <summary>
		/// Commits before closing the connection, then nulls both fields; when no transaction is
		/// open the null checks skip both steps and only the flag is cleared.
		/// </summary>
		public static void CommitTransaction()
		{
			try
			{
				if(m_IsSqlServer)
				{
					if(m_sqlTrans != null)
					{
						m_sqlTrans.Commit();
                        m_sqlTrans.Dispose();
						m_sqlTrans = null;
					}
					if(m_sqlCon != null)
					{
						m_sqlCon.Close();
						m_sqlCon = null;
					}
				}
				else
				{
					if(m_oledbTrans != null)
					{
						m_oledbTrans.Commit();
						m_oledbTrans = null;
					}
					if(m_oledbCon != null)
					{
						m_oledbCon.Close();
						m_oledbCon.Dispose();
						m_oledbCon = null;
					}
				}
                m_IsTransaction = false;
			}
			catch(Exception ex)
			{
				throw ex;			
			}
		}

		/// <summary>
		/// Mirrors CommitTransaction but rolls back; null members are skipped, so a call with no
		/// open transaction only clears the flag.
		/// </summary>
		public static void RollbackTransaction()
		{
			try
			{
				if(m_IsSqlServer)
				{
					if(m_sqlTrans != null)
					{
						m_sqlTrans.Rollback(TRANSNAME);
                        m_sqlTrans.Dispose();
						m_sqlTrans = null;
					}
					if(m_sqlCon != null)
					{
						m_sqlCon.Close();
						m_sqlCon = null;
					}
				}
				else
				{
					if(m_oledbTrans != null)
					{
						m_oledbTrans.Rollback();
						m_oledbTrans = null;
					}
					if(m_oledbCon != null)
					{
						m_oledbCon.Close();
						m_oledbCon.Dispose();
						m_oledbCon = null;
					}
				}
                m_IsTransaction = false;
			}
			catch(Exception ex)
			{
				throw ex;			
			}
		}

		/// <summary>
		/// Run a stored procedure and return the returned dataset.
		/// </summary>
		/// <param name="SpName">need to be run</param>
		/// <param name="paramList">list of the parameters</param>
		/// <returns>dataset with the returned rows</returns>
        public static DataSet RunSpReturnDataSet(string SpName, SqlSpParameterList paramList)
        {
            try
            {
                string conectionstring;
                conectionstring = Helpers.GetConnectionString();
                // Always uses the SQL Server connection string, whatever m_IsSqlServer says; the
                // adapter opens and closes the connection itself during Fill.
                SqlConnection connection = new SqlConnection(conectionstring);

                SqlCommand command = new SqlCommand(SpName, connection);
                command.CommandType = CommandType.StoredProcedure;

                DataSet retDataSet = new DataSet();

                try
                {
                    SqlDataAdapter adapter = new SqlDataAdapter(command);

                    // Parameters are added in list order with their declared type and size; the
                    // value is the string held by SqlSpParameter.
                    foreach (SqlSpParameter sp in paramList.Parameters)
                    {
                        adapter.SelectCommand.Parameters.Add(sp.ParamName, sp.DataType, sp.DataSize).Value = sp.DataValue;
                    }

                    adapter.Fill(retDataSet);
                }
                catch (SqlException sqlexc)
                {
                    string errorMsg = "Hiba lépett fel azadatbázis elérése során.";
                    if (debug)
                        errorMsg += "<br>" + sqlexc.Message.ToString();

                    throw sqlexc;
                }
                finally
                {
                    // Runs whether Fill succeeded or not; a SqlException is rethrown after the
                    // connection is closed.
                    command.Connection.Close();
                }

                return retDataSet;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

		/// <summary>
		/// Runs text SQL on a connection of its own, never the transaction one; a call with only a
		/// string binds to this overload rather than the params one.
		/// </summary>
		public static DataSet RunSqlReturnDataSet(string Sql)
		{
			try
			{
				DataSet dsRetVal = new DataSet();

				if(m_IsSqlServer)
				{
					SqlConnection sqlCn = new SqlConnection(Helpers.GetConnectionString());
					SqlCommand sqlCmd = new SqlCommand(Sql, sqlCn);
					sqlCmd.CommandType = CommandType.Text;

					try
					{
						SqlDataAdapter adapter = new SqlDataAdapter(sqlCmd);
						adapter.Fill(dsRetVal);
					}
					catch (SqlException sqlexc)
					{
						string errorMsg = "Hiba lépett fel azadatbázis elérése során.";
						if(debug)
							errorMsg += "<br>" + sqlexc.Message.ToString();

						throw sqlexc;
					}
					finally
					{
						sqlCmd.Connection.Close();
					}
				}
				else
				{
					OleDbConnection oledbCone = new OleDbConnection();
					OleDbCommand oledbCmd = new OleDbCommand(Sql, oledbCone);
					// The connection string only has to be set before Open, so assigning it after
					// the command is built is enough.
					oledbCone.ConnectionString = Helpers.GetConnectionStringMDB();
					try
					{
						oledbCone.Open();
						OleDbDataAdapter adapter = new OleDbDataAdapter();
						adapter.SelectCommand = oledbCmd;
						adapter.Fill(dsRetVal);
					}
					catch(Exception exc)
					{					
						throw exc; 					
					}
					finally
					{
						oledbCone.Close();
					}
				}

				return dsRetVal;
			}
			catch(Exception exc)
			{
				throw exc;
			}
		}

		/// <summary>
		/// Returns the affected-row count from ExecuteNonQuery. On SQL Server it runs once on its
		/// own connection; on OleDb it retries any failure until Helpers.DateDiff between the start
		/// and now reaches 10000, then throws with the statement and the last error message.
		/// </summary>
		public static int RunSql(string Sql)
		{
			int n=0;
			string s=string.Empty;
			if(m_IsSqlServer)
			{
				SqlConnection cn = new SqlConnection(Helpers.GetConnectionString());
				SqlCommand cmd =  new SqlCommand(Sql, cn);
				cmd.CommandType = CommandType.Text;

				try
				{
					cn.Open();
					cmd.CommandText = Sql;
					n = cmd.ExecuteNonQuery();
				}
				catch (SqlException sqlexc)
				{
					string errorMsg = "Hiba lépett fel azadatbázis elérése során.";
					if(debug)
						errorMsg += "<br>" + sqlexc.Message.ToString();

					throw sqlexc;
				}
				finally
				{
					if(cmd.Connection.State == ConnectionState.Open)
						cmd.Connection.Close();
				}
			}
			else
			{
				// Example: if the first attempt fails, s keeps its message and the loop tries
				// again; once DateDiff(time0, now) is 10000 or more, the next pass throws instead
				// of trying.
				DateTime time0=System.DateTime.Now;
				DateTime time1=System.DateTime.Now;
				int timediff=0;
				int maxtimediff=10000;

				while (true)
				{
					time1=System.DateTime.Now;
					timediff=Helpers.DateDiff(time0,time1);
					if(timediff>=maxtimediff)
					{
						throw new System.ApplicationException(string.Format("Hiba lépett fel az sql művelet futtatása során:\n{0}\n{1}",Sql,s));
					}
					try
					{
						OleDbCommand cmd = null;
						// Inside a transaction the statement runs on the shared connection and
						// joins m_oledbTrans; otherwise a connection is opened for this attempt.
						if(m_IsTransaction)
						{
							cmd =  new OleDbCommand(Sql, m_oledbCon);
							cmd.Transaction = m_oledbTrans;

							n=cmd.ExecuteNonQuery();
						}
						else
						{
							if(m_oledbCon == null) 
							{
								m_oledbCon = new OleDbConnection(Helpers.GetConnectionStringMDB());
								m_oledbCon.Open();
							}
							cmd =  new OleDbCommand(Sql, m_oledbCon);

							n=cmd.ExecuteNonQuery();
						}
						// Leaves the loop on success; the finally block still runs first.
						break;

					}
					catch (Exception exc)
					{
						s=exc.Message;
						continue;
					}
					finally
					{
						// Outside a transaction the connection is closed and dropped after every
						// attempt, so each retry opens a new one; the transaction connection stays
						// open for later statements.
						if(!m_IsTransaction)
						{
							m_oledbCon.Close();
							m_oledbCon.Dispose();
							m_oledbCon = null;
						}
					}
				}
			}
			return n;
		}

		/// <summary>
		/// Runs a query with ? placeholders filled from values, in order, on its own connection.
		/// </summary>
		public static DataSet RunSqlReturnDataSet(string Sql, params object[] values)
		{
			DataSet dsRetVal = new DataSet();
			using (OleDbConnection con = new OleDbConnection(Helpers.GetConnectionStringMDB()))
			{
				con.Open();
				OleDbDataAdapter adapter = new OleDbDataAdapter();
				adapter.SelectCommand = CreateCommand(Sql, con, values);
				adapter.Fill(dsRetVal);
			}
			return dsRetVal;
		}

		/// <summary>
		/// The first column of the first row of a query with ? placeholders, or "" without a row.
		/// </summary>
		public static string RunSqlReturnValue(string Sql, params object[] values)
		{
			// Reads through its own connection, outside any open transaction; a first cell holding
			// 42 comes back as "42".
			DataSet ds = RunSqlReturnDataSet(Sql, values);
			if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
				return ds.Tables[0].Rows[0][0].ToString();
			return "";
		}

		/// <summary>
		/// Runs a statement with ? placeholders filled from values, in order, inside the open
		/// transaction if there is one.
		/// </summary>
		public static int RunSql(string Sql, params object[] values)
		{
			// Inside a transaction the command joins m_oledbTrans on the shared connection and
			// leaves both open; otherwise a using block opens and disposes a connection for this
			// one call. This overload uses OleDb whatever m_IsSqlServer says.
			if(m_IsTransaction)
			{
				OleDbCommand cmd = CreateCommand(Sql, m_oledbCon, values);
				cmd.Transaction = m_oledbTrans;
				return cmd.ExecuteNonQuery();
			}
			using (OleDbConnection con = new OleDbConnection(Helpers.GetConnectionStringMDB()))
			{
				con.Open();
				return CreateCommand(Sql, con, values).ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Runs a query on another database, named by its own connection string (the import
		/// reads an unpacked backup this way).
		/// </summary>
		public static DataSet RunSqlReturnDataSetConn(string Sql, string ConnectionString)
		{
			// The caller's connection string is used as given, and the using block disposes the
			// connection even when Fill throws.
			DataSet dsRetVal = new DataSet();
			using (OleDbConnection con = new OleDbConnection(ConnectionString))
			{
				con.Open();
				OleDbDataAdapter adapter = new OleDbDataAdapter();
				adapter.SelectCommand = new OleDbCommand(Sql, con);
				adapter.Fill(dsRetVal);
			}
			return dsRetVal;
		}

		/// <summary>
		/// OleDb binds ? placeholders by position, not by name, so every parameter is named "?" and
		/// values must follow the placeholders in order. Example: "UPDATE T SET A=? WHERE ID=?"
		/// with ("x", 5) sends "x" to the first and 5 to the second. A null value is sent as
		/// DBNull.Value.
		/// </summary>
		private static OleDbCommand CreateCommand(string Sql, OleDbConnection con, object[] values)
		{
			OleDbCommand cmd = new OleDbCommand(Sql, con);
			foreach (object value in values)
				cmd.Parameters.AddWithValue("?", value ?? DBNull.Value);
			return cmd;
		}
	}
}
