/*
 * Holds partners read for import in one table named "Table", whose column names are Partner column
 * names. Partner.Insert walks its rows, copies each non-null cell into a column-to-value map and
 * inserts that map as an active partner created now, so a column added here becomes a column of
 * the insert.
 */
using System;
using System.Data;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// Partners read by the data import (frmImportData), one row per partner in the table
	/// "Table", with the Partner columns the import fills. Partner.Insert stores them.
	/// </summary>
	public class dsPartnerData : DataSet
	{
		public dsPartnerData()
		{
			this.DataSetName = "dsPartnerData";

			// Partner.Insert finds the rows by the table name "Table", so renaming it breaks the
			// import.
			DataTable table = this.Tables.Add("Table");
			// Partner.Insert parses this text with new Guid, so each row must hold a valid Guid
			// string here.
			table.Columns.Add("uID", typeof(string));
			table.Columns.Add("nCashID", typeof(int));
			table.Columns.Add("cName", typeof(string));
			table.Columns.Add("cZip", typeof(string));
			table.Columns.Add("cCity", typeof(string));
			table.Columns.Add("cAddress", typeof(string));
			table.Columns.Add("cPhone", typeof(string));
			table.Columns.Add("cMobil", typeof(string));
			table.Columns.Add("cFax", typeof(string));
			table.Columns.Add("cMailCity", typeof(string));
			table.Columns.Add("cMailAddress", typeof(string));
			table.Columns.Add("cMailName", typeof(string));
			table.Columns.Add("cMailZipCode", typeof(string));
			table.Columns.Add("cEmail", typeof(string));
			table.Columns.Add("cWeb", typeof(string));
			table.Columns.Add("cContactPersonName", typeof(string));
			table.Columns.Add("nPriceGroup", typeof(int));
			table.Columns.Add("cRemark", typeof(string));
			table.Columns.Add("nDiscount", typeof(double));
			table.Columns.Add("cTaxNumber", typeof(string));
			table.Columns.Add("cAccountNumber", typeof(string));
			table.Columns.Add("nPayDays", typeof(int));
			table.Columns.Add("nMaxInStore", typeof(double));
			table.Columns.Add("cPartnerType", typeof(string));
		}
	}
}
