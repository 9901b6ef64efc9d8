/*
 * Product types are read and written here; each type belongs to a product group through
 * uProductGroupID and to a VtszKsh row through uVtszKshID. Reads return DataSets from SqlHelpers,
 * and Delete only clears bIsActive, while DeleteAll removes rows.
 */
using System;
using System.Data;




namespace CashFlow.BusinessLogic
{
	public class ProductType
	{
		public ProductType()
		{
		}
		/// <summary>
		/// Lists the active types of one group with the linked VtszKsh number and VAT category; the
		/// inner join drops types whose uVtszKshID matches no VtszKsh row, and the group's own
		/// bIsActive is not checked.
		/// </summary>
		public DataSet SelectAll(Guid ProductGroupID)
		{
			try
			{
				DataSet ds = new DataSet();
				string sql = string.Empty;
				
				sql =	string.Format(@"select pt.uID,pt.cName,ksh.cVatCategoryID,ksh.cKshNumber,pt.cRemark 
											from ProductType pt, ProductGroup pg, VtszKsh ksh
											where 	pg.uID = pt.uProductGroupID and
															ksh.uID = pt.uVtszKshID and 
															pg.uID = '{{{0}}}' and
															pt.bIsActive='1'",
					ProductGroupID);
				ds = SqlHelpers.RunSqlReturnDataSet(sql);
				return ds;
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}
		/// <summary>
		/// Unlike SelectAll, this returns every type of every group, including deactivated ones.
		/// </summary>
		public DataSet SelectAllData()
		{
			try
			{
				DataSet ds = new DataSet();
				ds = SqlHelpers.RunSqlReturnDataSet("select * from ProductType");
				return ds;
			}
			catch(Exception ex) 
			{
				throw ex;
			}
		}
		public DataSet SelectByID(Guid ID)
		{
			try
			{
				DataSet ds = new DataSet();
				ds = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from ProductType where uID='{{{0}}}'", ID));
				return ds;
			}
			catch(Exception ex) 
			{
				throw ex;
			}
		}
		/// <summary>
		/// The group and VtszKsh IDs arrive as strings, are quote-escaped like text and written
		/// between quotes as given; a null becomes an empty string.
		/// </summary>
		public int Insert(Guid ID, String ProductGroupID, String VtszKshID, String Name, String Remark)
		{
			try
			{
				int ret = 0;
				SqlHelpers.RunSql(string.Format("insert into ProductType (uID,uProductGroupID,uVtszKshID,cName,cRemark,bIsActive) values ('{0}','{1}','{2}','{3}','{4}','1')", ID, (ProductGroupID ?? "").Replace("'", "''"),(VtszKshID ?? "").Replace("'", "''"),(Name ?? "").Replace("'", "''"),(Remark ?? "").Replace("'", "''")));
				return ret;
			}
			catch(Exception ex) 
			{
				throw ex;
			}
		}
		public int Update(Guid ID, String ProductGroupID, String VtszKshID, String Name, String Remark)
		{
			try
			{
				int ret = 0;
				SqlHelpers.RunSql(string.Format("update ProductType set uProductGroupID='{1}',uVtszKshID='{2}',cName='{3}',cRemark='{4}' where uID='{{{0}}}'",ID, (ProductGroupID ?? "").Replace("'", "''"),(VtszKshID ?? "").Replace("'", "''"),(Name ?? "").Replace("'", "''"),(Remark ?? "").Replace("'", "''")));
				return ret;
			}
			catch(Exception ex) 
			{
				throw ex;
			}
		}
		public int Delete(Guid ID)
		{
			try
			{
				int ret = 0;
				// Only this type is deactivated and its group is left alone, whereas
				// ProductGroup.Delete cascades down to the types.
				SqlHelpers.RunSql(string.Format("update ProductType set bIsActive='0' where uID='{{{0}}}'",ID));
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
				SqlHelpers.RunSql("delete from ProductType");
				return ret;
			}
			catch(Exception ex) 
			{
				throw ex;
			}
		}
		/// <summary>
		/// Gives the VtszKsh number and VAT category of one type; the ID is formatted without
		/// braces here, and a type with no matching VtszKsh row yields an empty table.
		/// </summary>
		public DataSet SelectKshVat(Guid ID)
		{
			try
			{
				DataSet ds = new DataSet();
				ds = SqlHelpers.RunSqlReturnDataSet(String.Format(@"select vtszksh.cKshNumber,vtszksh.cVatCategoryID from ProductType ,vtszksh 
											where vtszksh.uID = ProductType.uVtszKshID and
												ProductType.uID = '{0}'", ID));
				return ds;
			}
			catch(Exception ex) 
			{
				throw ex;
			}
		}

		/// <summary>
		/// Kategória neve alapján visszaadja a tipus id-t
		/// </summary>
		/// <param name="name">A kategória neve</param>
		/// <returns>A típus ID-je</returns>
		public Guid SelectByName(String name)
		{  
			try
			{
				DataSet ds = new DataSet();
				Guid ret = Guid.Empty;
				// Only active types take part and the name must match exactly; with duplicates the
				// first row returned decides the result, and no match leaves Guid.Empty.
				ds = SqlHelpers.RunSqlReturnDataSet(String.Format("select * from ProductType where cName='{0}' and bIsActive='1'",(name ?? "").Replace("'", "''")));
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
