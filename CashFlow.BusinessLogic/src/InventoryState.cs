/*
 * Returns every inventory state as nID and cName, sorted by name rather than by id, and rethrows
 * any error from SqlHelpers.
 */
namespace CashFlow.BusinessLogic
{
	using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Web.Services;
    using System.Web.Services.Protocols;

	public class InventoryState
	{
		public InventoryState()
		{
		}

		public DataSet SelectAll()
		{
			try
			{
				DataSet ds = new DataSet();

				ds = SqlHelpers.RunSqlReturnDataSet("select nID, cName from InventoryState order by cName");

				return ds;
			}
			catch(Exception ex)
			{
				throw(ex);
			}
		}
	}
}
