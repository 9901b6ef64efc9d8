/*
 * Reads and writes stock-count records, each an Inventory header row plus one InventoryItem row
 * per counted product, joined to Product, User and InventoryState for listing. Each write method
 * opens a transaction through SqlHelpers, builds SQL text with string.Format and EscapeSqlText,
 * and runs its statements in a fixed order. It then commits, or rolls back and rethrows on an
 * exception. Insert and Update each have two forms that read the same column layout, one from grid
 * rows and one from the first table of a DataSet. For state 4, the saved counted numbers are
 * copied into Product.nTotalNumber.
 */
namespace CashFlow.BusinessLogic
{
	using System;
    using System.Data;
    using System.Data.OleDb;
    using System.Text;
    using System.Web.Services;
    using System.Web.Services.Protocols;

	public class Inventory
	{
		public Inventory()
		{
		}

		/// <summary>
		/// Doubles each single quote so the text can sit inside a quoted SQL literal; for example,
		/// it's becomes it''s. Null passes through, and string.Format then writes it as the empty
		/// literal ''.
		/// </summary>
		private static string EscapeSqlText(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Lists inventories with their state name and creator user name, oldest creation first. A
		/// stateID of zero or below adds no where clause and returns every state, while a positive
		/// value filters to that nStateID.
		/// </summary>
		public DataSet SelectAllFiltered(int stateID)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				DataSet ds = new DataSet();

				strSql.Append("select i.uID, ist.cName AS cState, u.cUserName AS cCreator, i.cDescription, i.dCreated, i.dClosed ");
				// These inner joins drop any inventory whose state row or creator row is missing.
				strSql.Append("from [User] u inner join (InventoryState ist inner join Inventory i on ist.nID = i.nStateID) on u.uID = i.uCreatorID");

				if(stateID > 0)
					strSql.AppendFormat(" where i.nStateID = {0}", stateID);

				strSql.Append(" order by i.dCreated");

				ds = SqlHelpers.RunSqlReturnDataSet(strSql.ToString());

				return ds;
			}
			catch(Exception ex)
			{
				throw(ex);
			}
		}

		/// <summary>
		/// Returns the Inventory row for one id. The Guid is written with its default ToString, in
		/// lower case and without braces.
		/// </summary>
		public DataSet SelectByID(Guid ID)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				DataSet ds = new DataSet();

				strSql.AppendFormat("select * from Inventory where uID='{0}'", ID);
				ds = SqlHelpers.RunSqlReturnDataSet(strSql.ToString());
				return ds;
			}
			catch(Exception ex)
			{
				throw(ex);
			}
		}

		/// <summary>
		/// Returns one inventory's items with product code, name and current nTotalNumber, so a
		/// caller sees the counted number, the number before and today's stock side by side.
		/// </summary>
		public DataSet SelectItemsByID(Guid inventoryID)
		{
			try
			{
				StringBuilder strSql = new StringBuilder();
				DataSet ds = new DataSet();

				strSql.Append("select ii.uID, ii.uProductID, ii.nActualNumber,ii.nItemNumberBefore,p.cProductCode, p.cName, p.nTotalNumber ");
				strSql.Append("from InventoryItem ii inner join Product p on ii.uProductID = p.uID ");
				// Here the inventory id is written in upper case without braces.
				strSql.AppendFormat("where ii.uInventoryID='{0}'", inventoryID.ToString().ToUpper());
				ds = SqlHelpers.RunSqlReturnDataSet(strSql.ToString());
				return ds;
			}
			catch(Exception ex)
			{
				throw(ex);
			}
		}

		/// <summary>
		/// Creates an inventory under a fresh Guid, with one item per grid row, in one transaction.
		/// The result is that of the last statement run, so for state 4 it comes from the dClosed
		/// update, not from the header insert.
		/// </summary>
		public int Insert(int stateID, string creatorID, string description, DateTime created, XPTable.Models.RowCollection rows)
		{
			int res = 0;
			string strSql = string.Empty;			
			string strCreated = string.Empty;
			Guid id = Guid.Empty;

			try
			{
				SqlHelpers.BeginTransaction();

				id = Guid.NewGuid();

				// The date parts are joined without zero padding, so month 3 and minute 5 appear
				// as single digits in the year-month-day hour:minute:second text.
				strCreated = string.Format("{0}-{1}-{2} {3}:{4}:{5}", 
					created.Year,
					created.Month,
					created.Day,
					created.Hour,
					created.Minute,
					created.Second);

				strSql = string.Format(@"insert into Inventory (uID, nStateID, uCreatorID, cDescription, dCreated, dClosed)
					 values	('{0}',{1},'{2}','{3}','{4}', NULL)",
					id.ToString(),
					Convert.ToInt32(stateID),
					EscapeSqlText(creatorID),
					EscapeSqlText(description),
					strCreated
					);

				res = SqlHelpers.RunSql(strSql);

				// Cell 0 holds the product id, cell 6 the stock before the count and cell 7 the
				// counted number. Reordering the grid columns breaks this mapping.
				if(rows.Count > 0)
				{
					for(int i=0; i<rows.Count; i++)
					{
						// ConvertToDouble followed by ToString follows the current culture.
						// Replacing the comma turns a value such as 12,5 into 12.5, so it reads as
						// a numeric SQL literal.
						string strActualNumber = Helpers.ConvertToDouble(rows[i].Cells[7].Text).ToString();
						strActualNumber = strActualNumber.Replace(",", ".");

						string strNumberBefore = Helpers.ConvertToDouble(rows[i].Cells[6].Text).ToString();
						strNumberBefore = strNumberBefore.Replace(",", ".");

						// The value named strActualNumber goes into nActualNumber and
						// strNumberBefore goes into nItemNumberBefore. That order decides what the
						// stock update below copies.
						strSql = string.Format(@"insert into InventoryItem (uID, uInventoryID, uProductID, nActualNumber,nItemNumberBefore)
							values	('{0}','{1}','{2}',{3},{4})", 
							System.Guid.NewGuid().ToString(),
							id.ToString(),
							EscapeSqlText(rows[i].Cells[0].Text),// ProductID
							strActualNumber,
							strNumberBefore);

						res = SqlHelpers.RunSql(strSql);
					}
				}

				// The data in the Inventory has been recorded, thus the products' NumberTotal must be changed.
				if(stateID == 4)
				{
					// The doubled braces in '{{{0}}}' emit literal braces, so the upper-case id
					// appears wrapped in { }. Every product with an item in this inventory takes
					// that item's nActualNumber as its new total.
					strSql = string.Format(@"update Product as p inner join InventoryItem as ii on p.uID = ii.uProductID set p.nTotalNumber = ii.nActualNumber
						where ii.uInventoryID = '{{{0}}}'", id.ToString().ToUpper());

					res = SqlHelpers.RunSql(strSql);

					// The closing time is the current clock, not the created argument.
					DateTime clsdDtm = DateTime.Now;

					string strClosedDateTime = string.Format("{0}-{1}-{2} {3}:{4}:{5}", 
						clsdDtm.Year,
						clsdDtm.Month,
						clsdDtm.Day,
						clsdDtm.Hour,
						clsdDtm.Minute,
						clsdDtm.Second);

					// In this case the date of closing must be set on the Inventory
					strSql = string.Format(@"update Inventory set dClosed='{0}' where uID='{{{1}}}'", strClosedDateTime, id.ToString().ToUpper());

					res = SqlHelpers.RunSql(strSql);
				}
						
				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				// The rollback discards the header and any item rows already inserted, and then
				// the exception goes back to the caller.
				SqlHelpers.RollbackTransaction();
				throw(ex);
			}

			return res;
		}

		/// <summary>
		/// Follows the same steps as the grid overload but reads the first table of dsRows. With no
		/// table or no rows only the header is written, and for state 4 the product update and
		/// closing stamp still run.
		/// </summary>
		public int Insert(int stateID, string creatorID, string description, DateTime created, DataSet dsRows)
		{
			int res = 0;
			string strSql = string.Empty;			
			string strCreated = string.Empty;
			Guid id = Guid.Empty;

			try
			{
				SqlHelpers.BeginTransaction();

				id = Guid.NewGuid();

				strCreated = string.Format("{0}-{1}-{2} {3}:{4}:{5}", 
					created.Year,
					created.Month,
					created.Day,
					created.Hour,
					created.Minute,
					created.Second);

				strSql = string.Format(@"insert into Inventory (uID, nStateID, uCreatorID, cDescription, dCreated, dClosed)
					 values	('{0}',{1},'{2}','{3}','{4}', NULL)",
					id.ToString(),
					Convert.ToInt32(stateID),
					EscapeSqlText(creatorID),
					EscapeSqlText(description),
					strCreated
					);

				res = SqlHelpers.RunSql(strSql);

				// Both counts are checked, so an empty DataSet skips the item inserts instead of
				// indexing a table that does not exist.
				if(dsRows.Tables.Count > 0 && dsRows.Tables[0].Rows.Count > 0)
				{
					for(int i=0; i<dsRows.Tables[0].Rows.Count; i++)
					{
						DataRow row = dsRows.Tables[0].Rows[i];
						// Column 0 holds the product id, column 6 the stock before the count and
						// column 7 the counted number, the same layout as the grid cells.
						string strActualNumber = Helpers.ConvertToDouble(row[7].ToString()).ToString();
						strActualNumber = strActualNumber.Replace(",", ".");

						string strNumberBefore = Helpers.ConvertToDouble(row[6].ToString()).ToString();
						strNumberBefore = strNumberBefore.Replace(",", ".");

						strSql = string.Format(@"insert into InventoryItem (uID, uInventoryID, uProductID, nActualNumber,nItemNumberBefore)
							values	('{0}','{1}','{2}',{3},{4})", 
							System.Guid.NewGuid().ToString(),
							id.ToString(),
							EscapeSqlText(row[0].ToString()),
							strActualNumber,
							strNumberBefore);

						res = SqlHelpers.RunSql(strSql);
					}
				}

				// The data in the Inventory has been recorded, thus the products' NumberTotal must be changed.
				if(stateID == 4)
				{
					strSql = string.Format(@"update Product as p inner join InventoryItem as ii on p.uID = ii.uProductID set p.nTotalNumber = ii.nActualNumber
						where ii.uInventoryID = '{{{0}}}'", id.ToString().ToUpper());

					res = SqlHelpers.RunSql(strSql);

					DateTime clsdDtm = DateTime.Now;

					string strClosedDateTime = string.Format("{0}-{1}-{2} {3}:{4}:{5}", 
						clsdDtm.Year,
						clsdDtm.Month,
						clsdDtm.Day,
						clsdDtm.Hour,
						clsdDtm.Minute,
						clsdDtm.Second);

					// In this case the date of closing must be set on the Inventory
					strSql = string.Format(@"update Inventory set dClosed='{0}' where uID='{{{1}}}'", strClosedDateTime, id.ToString().ToUpper());

					res = SqlHelpers.RunSql(strSql);
				}
						
				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				throw(ex);
			}

			return res;
		}

		/// <summary>
		/// Rewrites an existing inventory in one transaction. It updates the header, deletes all
		/// its items and reinserts them from rows, so every item gets a new uID. It returns the
		/// result of the last statement.
		/// </summary>
		public int Update(Guid id, int stateID, string creatorID, string description, DateTime created, DateTime closed, XPTable.Models.RowCollection rows)
		{
			int res = 0;
			string strSql = string.Empty;	
			string strCreated = string.Empty;
			string strClosed = "NULL";

			try
			{
				SqlHelpers.BeginTransaction();

				strCreated = string.Format("{0}-{1}-{2} {3}:{4}:{5}", 
					created.Year,
					created.Month,
					created.Day,
					created.Hour,
					created.Minute,
					created.Second);

				// Any closed value other than MinValue is replaced by the current time. MinValue
				// leaves strClosed as the bare word NULL, which the later update writes for states
				// 3 and 4.
				if(closed != DateTime.MinValue)
				{
					closed = System.DateTime.Now;
					strClosed = string.Format("'{0}-{1}-{2} {3}:{4}:{5}'",
						closed.Year,
						closed.Month,
						closed.Day,
						closed.Hour,
						closed.Minute,
						closed.Second);
				}

				// The format uses placeholders 0 to 3 and 5, so strClosed in position 4 is not
				// written here. dClosed changes only through the later update for states 3 and 4.
				strSql = string.Format(@"update Inventory set nStateID = {0}, uCreatorID = '{1}', cDescription = '{2}', dCreated = '{3}' where uID = '{{{5}}}'", 
					stateID,
					EscapeSqlText(creatorID),
					EscapeSqlText(description),
					strCreated,
					strClosed,
					id.ToString().ToUpper());

				res = SqlHelpers.RunSql(strSql);

				// Because all items are deleted before the reinsert, an empty rows collection
				// leaves the inventory with no items.
				strSql = string.Format(@"delete from InventoryItem  where uInventoryID = '{{{0}}}'", id.ToString().ToUpper());

				res = SqlHelpers.RunSql(strSql);

				if(rows.Count > 0)
				{
					for(int i=0; i<rows.Count; i++)
					{
						string strActualNumber = Helpers.ConvertToDouble(rows[i].Cells[7].Text).ToString();
						strActualNumber = strActualNumber.Replace(",", ".");

						string strNumberBefore = Helpers.ConvertToDouble(rows[i].Cells[6].Text).ToString();
						strNumberBefore = strNumberBefore.Replace(",", ".");

						strSql = string.Format(@"insert into InventoryItem (uID, uInventoryID, uProductID, nActualNumber,nItemNumberBefore)
							values	('{0}','{1}','{2}',{3},{4})", 
							System.Guid.NewGuid().ToString(),
							id.ToString(),
							EscapeSqlText(rows[i].Cells[0].Text),// ProductID
							strActualNumber,
							strNumberBefore);

						res = SqlHelpers.RunSql(strSql);
					}
				}

				// The data in the Inventory has been recorded, thus the products' NumberTotal must be changed.
				if(stateID == 4)
				{
					// Only state 4 pushes counted numbers into product totals. State 3 only sets
					// the closing date below.
					strSql = string.Format(@"update Product as p inner join InventoryItem as ii on p.uID = ii.uProductID set p.nTotalNumber = ii.nActualNumber
						where ii.uInventoryID = '{{{0}}}'", id.ToString().ToUpper());

					res = SqlHelpers.RunSql(strSql);
				}

				// dClosed receives strClosed, which is either quoted date text or the unquoted
				// NULL keyword.
				if(stateID == 4 || stateID == 3)
				{
					// In this case the date of closing must be set on the Inventory
					strSql = string.Format("update Inventory set dClosed={0} where uID = '{{{1}}}'", strClosed, id.ToString().ToUpper());

					res = SqlHelpers.RunSql(strSql);
				}
			
				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				// The rollback also undoes the header update and the item delete, so a failing
				// reinsert does not leave the inventory without items.
				SqlHelpers.RollbackTransaction();
				string s = ExHelpers.FormatExceptionString(ex);
				throw(ex);
			}

			return res;
		}

		/// <summary>
		/// DataSet form of Update, with the same order of statements. Rows come from the first
		/// table of dsRows: product id in column 0, number before in column 6 and counted number in
		/// column 7.
		/// </summary>
		public int Update(Guid id, int stateID, string creatorID, string description, DateTime created, DateTime closed, DataSet dsRows)
		{
			int res = 0;
			string strSql = string.Empty;	
			string strCreated = string.Empty;
			string strClosed = "NULL";

			try
			{
				SqlHelpers.BeginTransaction();

				strCreated = string.Format("{0}-{1}-{2} {3}:{4}:{5}", 
					created.Year,
					created.Month,
					created.Day,
					created.Hour,
					created.Minute,
					created.Second);

				if(closed != DateTime.MinValue)
				{
					closed = System.DateTime.Now;
					strClosed = string.Format("'{0}-{1}-{2} {3}:{4}:{5}'",
						closed.Year,
						closed.Month,
						closed.Day,
						closed.Hour,
						closed.Minute,
						closed.Second);
				}

				strSql = string.Format(@"update Inventory set nStateID = {0}, uCreatorID = '{1}', cDescription = '{2}', dCreated = '{3}' where uID = '{{{5}}}'", 
					stateID,
					EscapeSqlText(creatorID),
					EscapeSqlText(description),
					strCreated,
					strClosed,
					id.ToString().ToUpper());

				res = SqlHelpers.RunSql(strSql);

				strSql = string.Format(@"delete from InventoryItem  where uInventoryID = '{{{0}}}'", id.ToString().ToUpper());

				res = SqlHelpers.RunSql(strSql);

				if(dsRows.Tables.Count > 0 && dsRows.Tables[0].Rows.Count > 0)
				{
					for(int i=0; i<dsRows.Tables[0].Rows.Count; i++)
					{
						DataRow row = dsRows.Tables[0].Rows[i];
						string strActualNumber = Helpers.ConvertToDouble(row[7].ToString()).ToString();
						strActualNumber = strActualNumber.Replace(",", ".");

						string strNumberBefore = Helpers.ConvertToDouble(row[6].ToString()).ToString();
						strNumberBefore = strNumberBefore.Replace(",", ".");

						strSql = string.Format(@"insert into InventoryItem (uID, uInventoryID, uProductID, nActualNumber,nItemNumberBefore)
							values	('{0}','{1}','{2}',{3},{4})", 
							System.Guid.NewGuid().ToString(),
							id.ToString(),
							EscapeSqlText(row[0].ToString()),
							strActualNumber,
							strNumberBefore);

						res = SqlHelpers.RunSql(strSql);
					}
				}

				// The data in the Inventory has been recorded, thus the products' NumberTotal must be changed.
				if(stateID == 4)
				{
					strSql = string.Format(@"update Product as p inner join InventoryItem as ii on p.uID = ii.uProductID set p.nTotalNumber = ii.nActualNumber
						where ii.uInventoryID = '{{{0}}}'", id.ToString().ToUpper());

					res = SqlHelpers.RunSql(strSql);
				}
				
				if(stateID == 4 || stateID == 3)
				{

					// In this case the date of closing must be set on the Inventory
					strSql = string.Format("update Inventory set dClosed={0} where uID = '{{{1}}}'", strClosed, id.ToString().ToUpper());

					res = SqlHelpers.RunSql(strSql);
				}
				
				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				string s = ExHelpers.FormatExceptionString(ex);
				throw(ex);
			}

			return res;
		}


		/// <summary>
		/// Removes an inventory header and its items in one transaction, and returns the result of
		/// the item delete.
		/// </summary>
		public int Delete(Guid id)
		{
			int res = 0;
			string strSql = string.Empty;

			try
			{
				SqlHelpers.BeginTransaction();

				// The header is deleted first. Both deletes commit or roll back together, so a
				// failure on the second one does not leave a header removed with its items still
				// present.
				strSql = string.Format("delete from Inventory where uID='{{{0}}}'", id.ToString().ToUpper());

				res = SqlHelpers.RunSql(strSql);

				strSql = string.Format(@"delete from InventoryItem  where uInventoryID = '{{{0}}}'", id.ToString().ToUpper());

				res = SqlHelpers.RunSql(strSql);

				SqlHelpers.CommitTransaction();
			}
			catch(Exception ex)
			{
				SqlHelpers.RollbackTransaction();
				string s = ExHelpers.FormatExceptionString(ex);
				throw(ex);
			}

			return res;
		}
	}
}
