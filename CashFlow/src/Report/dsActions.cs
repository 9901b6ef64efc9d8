/*
 * Declares the item rows of an actions offer or agreement: a DataSet named dsActions with one
 * table, "Table", whose twenty columns hold each item's product, action type, quantity, net and
 * gross prices, discounts and display values such as names, bar code and picture path.
 */
using System;
using System.Data;

namespace CashFlow.Report
{
	/// <summary>
	/// Items of an actions offer / agreement (rptActions), filled by frmActionsEdit and saved from the
	/// viewer by Actions.SaveData.
	/// </summary>
	public class dsActions : DataSet
	{
		public dsActions()
		{
			this.DataSetName = "dsActions";
			DataTable table = this.Tables.Add("Table");
			// Unlike the import data sets, which keep IDs as text, the product and action type IDs
			// here are typed Guid columns.
			table.Columns.Add("uProductID", typeof(Guid));
			table.Columns.Add("nQuantity", typeof(double));
			table.Columns.Add("nNetto", typeof(double));
			table.Columns.Add("nBrutto", typeof(double));
			table.Columns.Add("nBruttoEnd", typeof(double));
			table.Columns.Add("uActionsType", typeof(Guid));
			table.Columns.Add("cProductReturn", typeof(string));
			table.Columns.Add("nPaymentEnd", typeof(int));
			table.Columns.Add("ActionsTypeName", typeof(string));
			table.Columns.Add("ProductName", typeof(string));
			table.Columns.Add("Imdm", typeof(string));
			table.Columns.Add("BarCode", typeof(string));
			table.Columns.Add("nBruttoSum", typeof(double));
			table.Columns.Add("nProfit", typeof(double));
			table.Columns.Add("cTPN", typeof(string));
			table.Columns.Add("nNormalBrutto", typeof(double));
			table.Columns.Add("nPartnerDiscount", typeof(double));
			table.Columns.Add("nUserDiscount", typeof(double));
			table.Columns.Add("cPicturePath", typeof(string));
			table.Columns.Add("cShowImage", typeof(string));
		}
	}
}
