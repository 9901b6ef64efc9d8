using System;
using System.Collections;
using System.Data;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// CashFlow Product. A product's VAT and KSH (VTSZ/SZJ) number come from its product type
	/// (ProductType → VtszKsh → VatCategory). Deleted products keep their row with bIsActive
	/// false.
	/// </summary>
	public class Product
	{
		/// <summary>
		/// The product with its type's VTSZ/KSH row and its quantity unit.
		/// </summary>
		private const string FROM = @" from ((Product p
										left join ProductType pt on pt.uID = p.uProductTypeID)
										left join VtszKsh k on k.uID = pt.uVtszKshID)
										left join QuantitativeUnit q on q.uID = p.uQuantitativeUnitID ";

		public Product(){}

		#region CRUD methods

		/// <summary>
		/// Selecting one product with all its columns, plus its quantity unit's name
		/// (cQuantitativeUnit), its VAT percent (nVat) and its KSH number (cVtszSzj).
		/// </summary>
		/// <param name="ID">Product ID</param>
		/// <returns>DataSet</returns>
		public DataSet SelectByID(Guid ID)
		{
			try
			{
				DataSet dataSet = new DataSet();

				dataSet = SqlHelpers.RunSqlReturnDataSet("select p.*, q.cName as cQuantitativeUnit, k.cVatCategoryID as nVat, k.cKshNumber as cVtszSzj" +
					FROM + "where p.uID = ?", ID.ToString());

				return dataSet;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Selecting the active products of a group and type (empty: all), of an action period
		/// (the products classed into a classing the period's action calendar holds; Guid.Empty:
		/// all) and whose name or code contains the search text, ordered by name. The syndicate
		/// filter is not used by any caller and filters nothing.
		/// </summary>
		/// <returns>DataSet: uID, cProductCode, cName, nTotalNumber, nReservedNumber, nSalePriceNetto1, nVat, nSalePriceBrutto1</returns>
		public DataSet SelectAll(string SyndicID, string ProductGroupID, string ProductTypeID, Guid ActionsPeriodID, string Search)
		{
			try
			{
				ArrayList values = new ArrayList();
				string sql = "select p.uID, p.cProductCode, p.cName, p.nTotalNumber, p.nReservedNumber, p.nSalePriceNetto1, k.cVatCategoryID as nVat" +
					FROM + "where p.bIsActive = ?";
				values.Add(true);

				sql += GroupTypeFilter(ProductGroupID, ProductTypeID, values);
				if (ActionsPeriodID != Guid.Empty)
				{
					sql += @" and p.uID in (select pc.uProductID from ProductClassing pc
								inner join ActionsCalendar ac on ac.uClassingID = pc.uClassingID
								where ac.uActionsPeriod = ?)";
					values.Add(ActionsPeriodID.ToString());
				}
				sql += SearchFilter(Search, values);
				sql += " order by p.cName";

				return AddBrutto(SqlHelpers.RunSqlReturnDataSet(sql, values.ToArray()));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Selecting every active product for the stock list, ordered by product type and name.
		/// </summary>
		/// <returns>DataSet: cProductCode, cName, nTotalNumber, nSalePriceNetto1, nVat, nSalePriceBrutto1</returns>
		public DataSet SelectAllByType()
		{
			try
			{
				return AddBrutto(SqlHelpers.RunSqlReturnDataSet("select p.cProductCode, p.cName, p.nTotalNumber, p.nSalePriceNetto1, k.cVatCategoryID as nVat" +
					FROM + "where p.bIsActive = ? order by pt.cName, p.cName", true));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Selecting the active products whose stock is below their minimal count, of a supplier
		/// (cSupplier holds the supplier partner's uID), group and type (Guid.Empty: all). Without
		/// WithZero the products out of stock are left out.
		/// </summary>
		/// <returns>DataSet: cProductCode, cName, cBarCode, nTotalNumber, nMinimalCount</returns>
		public DataSet SelectAllByTypeMinusOnly(Guid SupplierID, Guid ProductGroupID, Guid ProductTypeID, bool WithZero)
		{
			try
			{
				ArrayList values = new ArrayList();
				string sql = "select p.cProductCode, p.cName, p.cBarCode, p.nTotalNumber, p.nMinimalCount from Product p where p.bIsActive = ? and p.nTotalNumber < p.nMinimalCount";
				values.Add(true);

				if (!WithZero)
					sql += " and p.nTotalNumber <> 0";
				if (SupplierID != Guid.Empty)
				{
					sql += " and p.cSupplier = ?";
					values.Add(SupplierID.ToString());
				}
				sql += GroupTypeFilter(ProductGroupID == Guid.Empty ? "" : ProductGroupID.ToString(),
					ProductTypeID == Guid.Empty ? "" : ProductTypeID.ToString(), values);
				sql += " order by p.cName";

				return SqlHelpers.RunSqlReturnDataSet(sql, values.ToArray());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Selecting the active products of a group and type (empty: all) whose name or code
		/// contains the filter, for a stock count, ordered by place ("PLACE") or by name.
		/// </summary>
		/// <returns>DataSet: uID, cProductCode, cName, cPlace, nSalePriceNetto1, nTotalNumber, nVat, nSalePriceBrutto1</returns>
		public DataSet SelectAllForInventory(string Filter, string ProductGroupID, string ProductTypeID, string OrderBy)
		{
			try
			{
				ArrayList values = new ArrayList();
				string sql = "select p.uID, p.cProductCode, p.cName, p.cPlace, p.nSalePriceNetto1, p.nTotalNumber, k.cVatCategoryID as nVat" +
					FROM + "where p.bIsActive = ?";
				values.Add(true);

				sql += GroupTypeFilter(ProductGroupID, ProductTypeID, values);
				sql += SearchFilter(Filter, values);
				if (OrderBy == "PLACE")
					sql += " order by p.cPlace, p.cName";
				else
					sql += " order by p.cName";

				return AddBrutto(SqlHelpers.RunSqlReturnDataSet(sql, values.ToArray()));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// The VAT percent of the product (through its type's VTSZ/KSH), 0 when it has none.
		/// </summary>
		/// <returns>integer</returns>
		public int ProductVat(Guid ID)
		{
			try
			{
				DataSet dataSet = SqlHelpers.RunSqlReturnDataSet("select k.cVatCategoryID" + FROM + "where p.uID = ?", ID.ToString());
				int result = 0;

				if (dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0)
					result = Helpers.ConvertToInt(dataSet.Tables[0].Rows[0][0].ToString());

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// True when the product is VAT exempt by its subject (bIsTM); a zero VAT is then printed
		/// as "AK".
		/// </summary>
		public bool IsTm(Guid ID)
		{
			try
			{
				DataSet dataSet = SqlHelpers.RunSqlReturnDataSet("select bIsTM from Product where uID = ?", ID.ToString());

				return dataSet.Tables.Count > 0 && dataSet.Tables[0].Rows.Count > 0 &&
					!dataSet.Tables[0].Rows[0].IsNull(0) && Convert.ToBoolean(dataSet.Tables[0].Rows[0][0]);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// The partner's own net price of the product (CustomPrice), 0 when it has none.
		/// </summary>
		public double GetCustomProductPrice(Guid PartnerID, Guid ProductID)
		{
			try
			{
				return Helpers.ConvertToDouble(SqlHelpers.RunSqlReturnValue("select nCustomNetto from CustomPrice where uPartnerID = ? and uProductID = ?",
					PartnerID.ToString(), ProductID.ToString()));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// The net price of the product stored for the partner's expense partner
		/// (Partner.uPartnerExpenseID), 0 when there is none.
		/// </summary>
		public double GetExpCustomProductPrice(Guid PartnerID, Guid ProductID)
		{
			try
			{
				return Helpers.ConvertToDouble(SqlHelpers.RunSqlReturnValue(@"select nCustomNetto from CustomPrice
							where uProductID = ? and uPartnerID = (select uPartnerExpenseID from Partner where uID = ?)",
					ProductID.ToString(), PartnerID.ToString()));
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Number of products (deleted ones too) imported with this cash register ID.
		/// </summary>
		/// <returns>integer</returns>
		public int SelectCountByCashID(int CashID)
		{
			try
			{
				DataSet dataSet = SqlHelpers.RunSqlReturnDataSet("select count(*) from Product where nCashID = ?", CashID);

				return Convert.ToInt32(dataSet.Tables[0].Rows[0][0]);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Inserting the imported products: every row of the "Table" table, as active products
		/// with nothing reserved. Runs inside the caller's transaction when one is open.
		/// </summary>
		/// <returns>integer: the number of products inserted</returns>
		public int Insert(dsProductData Data)
		{
			try
			{
				int result = 0;

				foreach (DataRow row in Data.Tables["Table"].Rows)
				{
					Hashtable values = new Hashtable();
					foreach (DataColumn column in row.Table.Columns)
						if (!row.IsNull(column))
							values[column.ColumnName] = row[column];
					// The import writes the two flags as "1" or "0"; the columns are Bit.
					if (values.ContainsKey("bIsActiveProduct"))
						values["bIsActiveProduct"] = values["bIsActiveProduct"].ToString() == "1";
					if (values.ContainsKey("bIsTransportable"))
						values["bIsTransportable"] = values["bIsTransportable"].ToString() == "1";
					values["nReservedNumber"] = 0;

					result += Insert(new Guid(row["uID"].ToString()), values);
				}

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Inserting a new active product. Values: column name → value of the columns to fill.
		/// </summary>
		/// <returns>integer: the number of rows inserted</returns>
		public int Insert(Guid ID, Hashtable Values)
		{
			try
			{
				Hashtable row = new Hashtable(Values);
				row["uID"] = ID.ToString();
				row["bIsActive"] = true;

				ArrayList columns = new ArrayList(row.Keys);
				ArrayList values = new ArrayList();
				string marks = String.Empty;
				foreach (string column in columns)
				{
					values.Add(row[column]);
					marks += (marks.Length > 0 ? "," : "") + "?";
				}

				return SqlHelpers.RunSql(String.Format("insert into Product ({0}) values ({1})",
					String.Join(",", (string[])columns.ToArray(typeof(string))), marks), values.ToArray());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Updating the given columns of a product. Values: column name → new value.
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

				return SqlHelpers.RunSql("update Product set " + sets + " where uID = ?", values.ToArray());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Deleting a product: its row stays with bIsActive false, so documents keep it.
		/// </summary>
		public void Delete(Guid ID)
		{
			try
			{
				SqlHelpers.RunSql("update Product set bIsActive = ? where uID = ?", false, ID.ToString());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion CRUD methods

		#region Helpers

		/// <summary>
		/// The group and type conditions of a product list; an empty ID filters nothing.
		/// </summary>
		private static string GroupTypeFilter(string ProductGroupID, string ProductTypeID, ArrayList values)
		{
			string sql = String.Empty;
			if (ProductGroupID != null && ProductGroupID.Length > 0)
			{
				sql += " and p.uProductGroupID = ?";
				values.Add(ProductGroupID);
			}
			if (ProductTypeID != null && ProductTypeID.Length > 0)
			{
				sql += " and p.uProductTypeID = ?";
				values.Add(ProductTypeID);
			}
			return sql;
		}

		/// <summary>
		/// The condition that the name or the code contains the text; an empty text filters
		/// nothing.
		/// </summary>
		private static string SearchFilter(string Search, ArrayList values)
		{
			if (Search == null || Search.Length == 0)
				return String.Empty;
			values.Add("%" + Search + "%");
			values.Add("%" + Search + "%");
			return " and (p.cName like ? or p.cProductCode like ?)";
		}

		/// <summary>
		/// Adds the gross first sale price, nSalePriceBrutto1 = nSalePriceNetto1 × (1 + nVat / 100)
		/// to 2 decimals, to each row of the list.
		/// </summary>
		private static DataSet AddBrutto(DataSet dataSet)
		{
			DataTable table = dataSet.Tables[0];
			table.Columns.Add("nSalePriceBrutto1", typeof(double));
			foreach (DataRow row in table.Rows)
			{
				double netto = Helpers.ConvertToDouble(row["nSalePriceNetto1"].ToString());
				double vat = Helpers.ConvertToDouble(row["nVat"].ToString());
				row["nSalePriceBrutto1"] = Helpers.FormatDouble(netto * (1 + vat / 100), 2);
			}
			return dataSet;
		}

		#endregion Helpers
	}
}
