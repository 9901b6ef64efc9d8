// Stand-in for the master installation's CashFlow web service (another installation's server, not
// available here): the methods the slaves' proxy (CashFlow.CashFlowWebService.CashFlowServices)
// calls, answered by this project's business logic on the master's own database, the CashFlow.mdb
// in the web site's folder (AppDomain BaseDirectory). Served by ASP.NET behind MasterHost's
// HttpListener in CashFlowMaster.exe.
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Web.Services;
using CashFlow.BusinessLogic;

namespace CashFlow.Master
{
	/// <summary>
	/// The master's SOAP service for its slave installations.
	/// </summary>
	[WebService(Namespace = "http://tempuri.org/")]
	[WebServiceBinding(Name = "CashFlowServicesSoap", Namespace = "http://tempuri.org/")]
	public class CashFlowServices : WebService
	{
		/// <summary>
		/// The master's database is made and upgraded as the program's start does it.
		/// </summary>
		static CashFlowServices()
		{
			Database.Create();
			Database.Update();
		}

		/// <summary>
		/// Each request runs in the culture the program runs with (hu-HU, short date "yyyy.MM.dd.").
		/// </summary>
		public CashFlowServices()
		{
			CultureInfo culture = new CultureInfo("hu-HU");
			culture.DateTimeFormat.ShortDatePattern = "yyyy.MM.dd.";
			Thread.CurrentThread.CurrentCulture = culture;
		}

		#region Settings, partners, stock

		[WebMethod]
		public string ReadInvoiceSetting(string name) { return new Settings().ReadInvoiceSetting(name); }

		[WebMethod]
		public DataSet PartnerSelectByID(Guid id) { return new Partner().SelectByID(id); }

		[WebMethod]
		public DataSet StockSelectAll() { return new Stock().SelectAll(); }

		[WebMethod]
		public DataSet ProductSelectAllByType() { return new Product().SelectAllByType(); }

		#endregion

		#region Invoices

		/// <summary>
		/// Saves a document the slave printed; the items come as the slave's NewDataSet XML.
		/// </summary>
		[WebMethod]
		public Guid InvoiceSave(DataSet invoiceData, string items, string invoiceType)
		{
			return new Invoice().Save(invoiceData, Items(items), invoiceType);
		}

		[WebMethod]
		public string SelectInvoiceNumber(Guid id) { return new Invoice().SelectInvoiceNumber(id); }

		/// <summary>
		/// The slave's document lists: the plain list of the type, without picker filters.
		/// </summary>
		[WebMethod]
		public DataSet InvoiceSelectAll(string invoiceType, string payMode, DateTime from, DateTime to, Guid buyerID, Guid sellerID)
		{
			return new Invoice().SelectAll(invoiceType, payMode, from, to, buyerID, sellerID, false, false, false, Guid.Empty, false, false);
		}

		[WebMethod]
		public bool InvoiceIsStorno(Guid id) { return new Invoice().InvoiceIsStorno(id); }

		[WebMethod]
		public string SelectInvoiceStornoNumber(Guid id) { return new Invoice().SelectInvoiceStornoNumber(id); }

		[WebMethod]
		public void DeleteInvoiceInProgress(Guid id) { new Invoice().DeleteInvoiceInProgress(id); }

		[WebMethod]
		public DataSet SelectAllCost(string invoiceType, string serial, DateTime from, DateTime to, Guid buyerID, Guid sellerID, bool noInCost)
		{
			return new Invoice().SelectAllCost(invoiceType, serial, from, to, buyerID, sellerID, noInCost);
		}

		[WebMethod]
		public string GetNextStockInNumber() { return new Invoice().GetNextStockInNumber(); }

		[WebMethod]
		public string GetNextStockOutNumber() { return new Invoice().GetNextStockOutNumber(); }

		/// <summary>
		/// The print data of a stock-in or stock-out document: the master's own data as seller.
		/// </summary>
		[WebMethod]
		public DataSet CreateInvoiceData(Guid partnerID, string name, string zip, string city, string address, string taxNumber, string paymentMode, DateTime accomplish, DateTime creation, DateTime paymentEnd, string nettoSum, string bruttoSum, string invoiceNumber, string remark, string items)
		{
			return new Invoice().CreateInvoiceData(partnerID, name, zip, city, address, taxNumber, paymentMode, accomplish, creation, paymentEnd,
				nettoSum, bruttoSum, invoiceNumber, remark, Items(items), Guid.Empty, "", Guid.Empty, "", false, false, "", "", "", false,
				Guid.Empty, "", "", "", 0, 0, false, "", "");
		}

		/// <summary>
		/// The slave's item XML (ItemID, uProductID, cDescription, nQuantity, nNettoPrice, nDiscount
		/// per Table row) as InvoiceProductItems; unit, VAT, VTSZ and bar code come from the
		/// master's product.
		/// </summary>
		private static ArrayList Items(string xml)
		{
			ArrayList items = new ArrayList();
			DataSet ds = new DataSet();
			ds.ReadXml(new StringReader(xml));
			if (ds.Tables.Count == 0)
				return items;
			Product product = new Product();
			foreach (DataRow row in ds.Tables[0].Rows)
			{
				Guid productID = new Guid(row["uProductID"].ToString());
				DataSet pds = product.SelectByID(productID);
				DataRow p = pds.Tables[0].Rows.Count > 0 ? pds.Tables[0].Rows[0] : null;
				items.Add(new Helpers.InvoiceProductItem(row["cDescription"].ToString(), Helpers.ConvertToDouble(row["nQuantity"].ToString()),
					Helpers.ConvertToDouble(row["nDiscount"].ToString()), Helpers.ConvertToDouble(row["nNettoPrice"].ToString()), 0, productID, "",
					p == null ? "" : p["cQuantitativeUnit"].ToString(), product.ProductVat(productID),
					p == null ? "" : p["cVtszSzj"].ToString(), p == null ? "" : p["cBarCode"].ToString()));
			}
			return items;
		}

		#endregion

		#region Inventory

		[WebMethod]
		public DataSet InventoryStateSelectAll() { return new InventoryState().SelectAll(); }

		[WebMethod]
		public DataSet InventorySelectAllFiltered(int stateID) { return new Inventory().SelectAllFiltered(stateID); }

		[WebMethod]
		public DataSet InventorySelectByID(Guid id) { return new Inventory().SelectByID(id); }

		[WebMethod]
		public DataSet InventorySelectItemsByID(Guid id) { return new Inventory().SelectItemsByID(id); }

		[WebMethod]
		public void InventoryInsert(int stateID, string userID, string description, DateTime created, DataSet items)
		{
			new Inventory().Insert(stateID, userID, description, created, items);
		}

		[WebMethod]
		public void InventoryUpdate(Guid id, int stateID, string userID, string description, DateTime created, DateTime closed, DataSet items)
		{
			new Inventory().Update(id, stateID, userID, description, created, closed, items);
		}

		[WebMethod]
		public DataSet SelectAllForInventory(string filter, string groupID, string typeID, string orderBy)
		{
			return new Product().SelectAllForInventory(filter, groupID, typeID, orderBy);
		}

		#endregion

		/// <summary>
		/// The slave's exit. The code has no login to the master (actUser.ClientID is never set), so
		/// there is no session to close here.
		/// </summary>
		[WebMethod]
		public void Logout(string clientID) { }
	}
}
