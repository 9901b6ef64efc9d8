/*
 * Product groups are read and written here: each method builds one SQL string and passes it to
 * SqlHelpers, which runs it and returns a DataSet or nothing. Rows are soft-deleted by setting
 * bIsActive to '0', and the listing and name lookup return only active rows. Text values have
 * single quotes doubled before they are spliced in, so Joe's is sent as 'Joe''s'.
 */
using System;
using System.Data;



namespace CashFlow.BusinessLogic
{
	public class ProductGroup
	{
		public ProductGroup()
		{
		}
		public DataSet SelectAll()
		{
			try {
				DataSet ds = new DataSet();
				ds = SqlHelpers.RunSqlReturnDataSet("select * from ProductGroup where bIsActive='1' order by cName");
				return ds;
			}catch(Exception ex) {
				throw ex;
			}
		}
		public DataSet SelectByID(Guid ID)
		{
			try {
                DataSet ds = new DataSet();
				// The "{{{0}}}" format wraps the GUID in literal braces, giving
				// uID='{xxxxxxxx-...}'; Insert below writes the ID without them.
				ds = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from ProductGroup where uID='{{{0}}}'",ID));
				return ds;
			}catch(Exception ex) {
				throw ex;
			}
		}
		public int Insert(Guid ID, String Name, String Remark)
		{
			try {
				int ret = 0;
				SqlHelpers.RunSql(string.Format("insert into ProductGroup (uID,cName,cRemark,bIsActive) values ('{0}','{1}','{2}','1')",ID,(Name ?? "").Replace("'", "''"),(Remark ?? "").Replace("'", "''")));
				return ret;
			}catch(Exception ex) {
				throw ex;
			}
		}
		public int Update(Guid ID, String Name, String Remark)
		{
			try {
                int ret = 0;
				SqlHelpers.RunSql(string.Format("update ProductGroup set cName='{1}',cRemark='{2}' where uID='{{{0}}}'",ID,(Name ?? "").Replace("'", "''"),(Remark ?? "").Replace("'", "''")));
				return ret;
			}catch(Exception ex) {
				throw ex;
			}
		}
		/// <summary>
		/// Deactivates the group and every product type in it inside one transaction, so if either
		/// update fails both are rolled back before the exception is rethrown.
		/// </summary>
		public int Delete(Guid ID)
		{
			int ret = 0;
			try {
				SqlHelpers.BeginTransaction();
				SqlHelpers.RunSql(String.Format("update ProductGroup  set bIsActive='0' where uID='{{{0}}}'",ID));
				SqlHelpers.RunSql(String.Format("update ProductType  set bIsActive='0' where uProductGroupID='{{{0}}}'",ID));
				SqlHelpers.CommitTransaction();
			}catch(Exception ex) {
				SqlHelpers.RollbackTransaction();
				throw ex;
			}

			return ret;
		}
		/// <summary>
		/// Physically removes every ProductGroup row, active or not, with no transaction and
		/// nothing done to ProductType.
		/// </summary>
		public int DeleteAll()
		{
			int ret = 0;
			try {
				SqlHelpers.RunSql("delete from ProductGroup");
			}catch(Exception ex) {
				throw ex;
			}
			return ret;
		}
		/// <summary>
		/// Returns the uID of an active group whose name matches exactly, or Guid.Empty when none
		/// does; with duplicate names the first row the query returns wins.
		/// </summary>
		public Guid SelectByName(String name)
		{  
			try
			{
				DataSet ds = new DataSet();
                Guid ret = Guid.Empty;
				ds = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from ProductGroup where cName='{0}' and bIsActive='1'",(name ?? "").Replace("'", "''")));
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
	}
}
