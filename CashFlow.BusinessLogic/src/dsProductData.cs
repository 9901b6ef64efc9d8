using System;
using System.Data;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// Products read by the data import (frmImportData), one row per product in the table
	/// "Table", with the Product columns the import fills. The two flags hold "1" or "0" as the
	/// import writes them. Product.Insert stores them.
	/// </summary>
	public class dsProductData : DataSet
	{
		public dsProductData()
		{
			this.DataSetName = "dsProductData";

			DataTable table = this.Tables.Add("Table");
			table.Columns.Add("uID", typeof(string));
			table.Columns.Add("nCashID", typeof(int));
			table.Columns.Add("cName", typeof(string));
			table.Columns.Add("cProductCode", typeof(string));
			table.Columns.Add("cProductType", typeof(string));
			table.Columns.Add("nSalePriceNetto1", typeof(double));
			table.Columns.Add("nSalePriceNetto2", typeof(double));
			table.Columns.Add("nSalePriceNetto3", typeof(double));
			table.Columns.Add("nSalePriceNetto4", typeof(double));
			table.Columns.Add("nBuyPriceNetto", typeof(double));
			table.Columns.Add("nTotalNumber", typeof(double));
			table.Columns.Add("cBarCode", typeof(string));
			table.Columns.Add("nMinimalCount", typeof(double));
			table.Columns.Add("cIsOwn", typeof(string));
			table.Columns.Add("bIsActiveProduct", typeof(string));
			table.Columns.Add("bIsTransportable", typeof(string));
			table.Columns.Add("cPlace", typeof(string));
			table.Columns.Add("uQuantitativeUnitID", typeof(string));
			table.Columns.Add("uProductGroupID", typeof(string));
			table.Columns.Add("uProductTypeID", typeof(string));
		}
	}
}
