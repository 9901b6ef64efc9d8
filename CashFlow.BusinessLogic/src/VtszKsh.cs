using System;
using System.Data;
using System.Data.OleDb;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// CashPoint VtszKsh
	/// </summary>
	public class VtszKsh
	{
		public VtszKsh(){}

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

				dataSet = SqlHelpers.RunSqlReturnDataSet("select * from VtszKsh vtsz where bIsActive = '1'");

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
		/// <param name="ID">VtszKsh ID</param>
		/// <returns>DataSet</returns>
		public DataSet SelectByID(Guid ID)
		{
			try
			{
				DataSet dataSet = new DataSet();

				// The tripled braces emit literal braces, so uID is matched as {guid}. Update and
				// Delete use the same braced form.
				dataSet = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from VtszKsh where uID='{{{0}}}'",ID));

				return dataSet;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Returns with the VtszKsh ID by KshNumber.
		/// If dosen't find any record then returns with GUID ZERO - (00000000-0000-0000-0000-000000000000).
		/// </summary>
		/// <param name="kshNumber">string</param>
		/// <returns>Guid - need catch GUID format exception</returns>
		public Guid SelectByKshNumber(string kshNumber)
		{
			try
			{
				DataSet dataSet = new DataSet();
				Guid result = Guid.Empty;

				// Only the first matching row is used, and inactive rows are not excluded.
				dataSet = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from VtszKsh where cKshNumber='{0}'",SqlLiteral.Escape(kshNumber)));

				if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
				{
					DataRow dRow = dataSet.Tables[0].Rows[0];
					// A null or non-Guid uID makes the Guid constructor throw, and the catch
					// rethrows it.
					result = new Guid(dRow["uID"].ToString());
				}

				return result;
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
		public int Insert(Guid ID, string VatCategoryID, string KshNumber, string Remark)
		{
			try
			{
				int result = 0;

				// ka üres göngyöleg, akkor nem kell ÁFA-ztatni!
				if(VatCategoryID == string.Empty || VatCategoryID == null)
					VatCategoryID = "0";

				// An empty remark falls back to the KSH number. A null Remark throws here.
				if(Remark.Length == 0)
					Remark = KshNumber;
			
				SqlHelpers.RunSql(
					String.Format(@"insert into VtszKsh (uID,cVatCategoryID,cKshNumber,cRemark,bIsActive) values ('{0}','{1}','{2}','{3}','1')",
									ID,
                                    SqlLiteral.Escape(VatCategoryID),
									SqlLiteral.Escape(KshNumber),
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
		public int Update(Guid ID, string VatCategoryID, string KshNumber, string Remark)
		{
			try
			{
				int result = 0;

				// {3} is the VAT category. The "0" default and the remark fallback from Insert are
				// not applied here, so empty values are stored as given.
				SqlHelpers.RunSql(String.Format("update VtszKsh set cKshNumber='{1}',cRemark='{2}',cVatCategoryID='{3}' where uID='{{{0}}}'",
					ID,
					SqlLiteral.Escape(KshNumber),
					SqlLiteral.Escape(Remark),
                    SqlLiteral.Escape(VatCategoryID)));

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

				// This is a soft delete: the row stays, and SelectAll stops listing it.
				SqlHelpers.RunSql(String.Format("update VtszKsh set bIsActive='0' where uID='{{{0}}}'",ID));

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

				// Unlike Delete, this physically removes every row.
				SqlHelpers.RunSql("delete from VtszKsh");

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
