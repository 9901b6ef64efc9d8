using System;
using System.Collections;
using System.Data;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// CashFlow Partner (customers, suppliers, resellers, commission partners, workers and
	/// persons in charge, told apart by cPartnerType). Deleted partners keep their row with
	/// bIsActive '0'.
	/// </summary>
	public class Partner
	{
		public Partner(){}

		#region CRUD methods

		/// <summary>
		/// Selecting one partner with all its columns
		/// </summary>
		/// <param name="ID">Partner ID</param>
		/// <returns>DataSet</returns>
		public DataSet SelectByID(Guid ID)
		{
			try
			{
				DataSet dataSet = new DataSet();

				dataSet = SqlHelpers.RunSqlReturnDataSet("select * from Partner where uID = ?", ID.ToString());

				return dataSet;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Selecting the active partners of one type (PartnerType.cCode, or all types when empty)
		/// whose name contains the search key, ordered by name.
		/// </summary>
		/// <returns>DataSet: uID, cName, cZip, cCity, cAddress, cPhone, cSzemIg</returns>
		public DataSet SelectAll(string PartnerType, string SearchKey)
		{
			try
			{
				DataSet dataSet = new DataSet();
				ArrayList values = new ArrayList();
				string sql = "select uID, cName, cZip, cCity, cAddress, cPhone, cSzemIg from Partner where bIsActive = '1'";

				if (PartnerType != null && PartnerType.Length > 0)
				{
					sql += " and cPartnerType = ?";
					values.Add(PartnerType);
				}
				if (SearchKey != null && SearchKey.Length > 0)
				{
					sql += " and cName like ?";
					values.Add("%" + SearchKey + "%");
				}
				sql += " order by cName";

				dataSet = SqlHelpers.RunSqlReturnDataSet(sql, values.ToArray());

				return dataSet;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Number of partners (deleted ones too) imported with this cash register ID.
		/// </summary>
		/// <returns>integer</returns>
		public int SelectCountByCashID(int CashID)
		{
			try
			{
				DataSet dataSet = SqlHelpers.RunSqlReturnDataSet("select count(*) from Partner where nCashID = ?", CashID);

				return Convert.ToInt32(dataSet.Tables[0].Rows[0][0]);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Inserting the imported partners: every row of the "Table" table, as active partners
		/// created now.
		/// </summary>
		public void Insert(dsPartnerData Data)
		{
			try
			{
				foreach (DataRow row in Data.Tables["Table"].Rows)
				{
					Hashtable values = new Hashtable();
					foreach (DataColumn column in row.Table.Columns)
						if (!row.IsNull(column))
							values[column.ColumnName] = row[column];

					Insert(new Guid(row["uID"].ToString()), values);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Inserting a new active partner created now. Values: column name → value of the
		/// columns to fill.
		/// </summary>
		/// <returns>integer: the number of rows inserted</returns>
		public int Insert(Guid ID, Hashtable Values)
		{
			try
			{
				Hashtable row = new Hashtable(Values);
				row["uID"] = ID.ToString();
				row["bIsActive"] = "1";
				row["dCreated"] = DateTime.Now;

				ArrayList columns = new ArrayList(row.Keys);
				ArrayList values = new ArrayList();
				string marks = String.Empty;
				foreach (string column in columns)
				{
					values.Add(row[column]);
					marks += (marks.Length > 0 ? "," : "") + "?";
				}

				return SqlHelpers.RunSql(String.Format("insert into Partner ({0}) values ({1})",
					String.Join(",", (string[])columns.ToArray(typeof(string))), marks), values.ToArray());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Updating the given columns of a partner. Values: column name → new value.
		/// </summary>
		/// <returns>integer: the number of rows updated</returns>
		public int Update(Guid ID, Hashtable Values)
		{
			try
			{
				ArrayList values = new ArrayList();
				string sets = String.Empty;
				foreach (DictionaryEntry entry in Values)
				{
					sets += (sets.Length > 0 ? "," : "") + entry.Key + " = ?";
					values.Add(entry.Value);
				}
				values.Add(ID.ToString());

				return SqlHelpers.RunSql("update Partner set " + sets + " where uID = ?", values.ToArray());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Deleting a partner: its row stays with bIsActive '0', so its documents keep it.
		/// </summary>
		public void Delete(Guid ID)
		{
			try
			{
				SqlHelpers.RunSql("update Partner set bIsActive = '0' where uID = ?", ID.ToString());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion CRUD methods
	}
}
