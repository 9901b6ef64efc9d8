/*
 * Quantitative units, each with a name, remark and decimal count, are handled the same way as
 * product groups: reads return active rows, Delete clears bIsActive and DeleteAll removes rows.
 * Unlike the product classes, IDs in WHERE clauses are written without braces.
 */
using System;
using System.Data;



namespace CashFlow.BusinessLogic
{
	public class QuantitativeUnit
	{
		public QuantitativeUnit()
		{
		}
		public DataSet SelectAll()
		{
			DataSet ds = new DataSet();
			ds = SqlHelpers.RunSqlReturnDataSet("select * from QuantitativeUnit where bIsActive='1'");
			return ds;
		}
		/// <summary>
		/// bIsActive is not tested here, so a deactivated unit is still found by its ID.
		/// </summary>
		public DataSet SelectByID(Guid ID)
		{
			DataSet ds = new DataSet();
			ds = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from QuantitativeUnit where uID='{0}'", ID));
			return ds;
		}
		public Guid SelectByName(String name)
		{  
			try
			{
				DataSet ds = new DataSet();
                Guid ret = Guid.Empty;
				// The first active row with exactly this name gives the result; no match leaves
				// Guid.Empty.
				ds = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from QuantitativeUnit where cName='{0}' and bIsActive='1'", (name ?? "").Replace("'", "''")));
				if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count >0)
				{
					DataRow row = ds.Tables[0].Rows[0];
					ret = new Guid(row["uID"].ToString());
				}
				return ret;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
		public int Insert(Guid ID, String Name, String Remark, Int32 DecimalCount)
		{
			try
			{
				int ret = 0;
				// DecimalCount is an Int32 and goes in unquoted into the numeric column, so 2
				// produces ...,2,'1').
				SqlHelpers.RunSql(String.Format("insert into QuantitativeUnit (uID,cName,cRemark,nDecimalCount,bIsActive) values ('{0}','{1}','{2}',{3},'1')",ID,(Name ?? "").Replace("'", "''"),(Remark ?? "").Replace("'", "''"),DecimalCount));
				return ret;
			}
			catch(Exception ex) {
				throw ex;
			}
		}
		public int Update(Guid ID, String Name, String Remark, Int32 DecimalCount)
		{
			try
			{
				int ret = 0;
				SqlHelpers.RunSql(String.Format("update QuantitativeUnit set cName='{1}',cRemark='{2}',nDecimalCount={3} where uID='{0}'",ID,(Name ?? "").Replace("'", "''"),(Remark ?? "").Replace("'", "''"),DecimalCount));
				return ret;	
			}
			catch(Exception ex) {
				throw ex;
			}
		}
		public int Delete(Guid ID)
		{
			try	
			{
				int ret = 0;
				SqlHelpers.RunSql(string.Format("update QuantitativeUnit set bIsActive='0' where uID='{0}'",ID));
				return ret;
			}
			catch(Exception ex) 
			{
				throw ex;
			}
		}
		public int DeleteAll()
		{
			try
			{
				int ret = 0;
				// Removes every unit row, including deactivated ones.
				SqlHelpers.RunSql("delete from QuantitativeUnit");
				return ret;
			}
			catch(Exception ex) 
			{
				throw ex;
			}
		}
	}
}
