/*
 * Named text values in the Settings table are read and written by their cName key. Saving only
 * updates a row that already exists, so a name not yet present is not created, and the result is
 * whatever SqlHelpers.RunSql returns.
 */
using System;
using System.Data;


namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// Beállítások elérése
	/// </summary>
	public class Settings
	{
		public Settings()
		{
		}

		/// <summary>
		/// Beállítás mentése
		/// </summary>
		/// <param name="name">A beállítás neve</param>
		/// <param name="setValue">Beállítás értéke</param>
		/// <returns>Az eredmény</returns>
		public Int32 SaveInvoiceSetting(String name, String setValue)
		{
			try
			{
				Int32 ret=0;
				ret = SqlHelpers.RunSql(String.Format("update Settings set cValue = '{0}' where cName = '{1}'", (setValue ?? "").Replace("'", "''"), (name ?? "").Replace("'", "''")));
				return ret;
			}
			catch(Exception ex) 
			{
				throw ex;
			}
		}

		/// <summary>
		/// Visszaadja a számla beállítást
		/// </summary>
		/// <returns>A beállítás értéke</returns>
        public String ReadInvoiceSetting(String name)
		{
			try
			{
				String ret="";
				DataSet ds = new DataSet();
                ds = SqlHelpers.RunSqlReturnDataSet(String.Format("SELECT cValue FROM Settings WHERE cName = '{0}'", (name ?? "").Replace("'", "''")));
				// iRowCount first holds the number of tables and is then reused for the row count,
				// so a result with no table or no row leaves ret empty.
				int iRowCount = ds.Tables.Count;
				if (iRowCount > 0) 
					iRowCount = ds.Tables[0].Rows.Count;
				if (iRowCount > 0)
				{
					DataRow dr = ds.Tables[0].Rows[0];
					// A NULL cValue keeps ret at its initial value rather than taking the text of
					// DBNull.
					if (dr["cValue"].ToString() != DBNull.Value.ToString())
						ret = dr["cValue"].ToString();
				}
				
				return ret;
			}
			catch(Exception ex) 
			{
				throw ex;
			}
		}
	}
}
