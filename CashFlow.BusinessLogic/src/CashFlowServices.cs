/*
 * Client proxy for a remote SOAP web service, with one method per remote operation. Each method
 * passes its arguments in order as an object array to SoapHttpClientProtocol.Invoke under the
 * operation's name. It then casts the first element of the returned array to its own result type.
 * The SOAPAction of each call is the namespace constant followed by the operation name. The
 * endpoint address is read from configuration once, in the constructor, so a setting changed later
 * does not affect an instance that already exists.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace CashFlow.CashFlowWebService
{
	/// <summary>
	/// SOAP proxy of the master installation's CashFlow web service, used by slave installations.
	/// Its address is the CashFlowWebServiceUrl setting of the program's app.config.
	/// </summary>
	[WebServiceBinding(Name = "CashFlowServicesSoap", Namespace = Ns)]
	public class CashFlowServices : SoapHttpClientProtocol
	{
		/// <summary>
		/// Used for both the binding and every SOAPAction, so changing it changes the action header
		/// and the element namespace of all requests at once.
		/// </summary>
		private const string Ns = "http://tempuri.org/";

		public CashFlowServices()
		{
			// Without the CashFlowWebServiceUrl setting, calls go to the local default address;
			// every later Invoke uses whatever Url holds at the time of the call.
			this.Url = ConfigurationManager.AppSettings["CashFlowWebServiceUrl"] ?? "http://localhost/CashFlowServices.asmx";
		}

		/// <summary>
		/// Invoke builds the request from the method this attribute marks, and the string passed to
		/// it must name that same method.
		/// </summary>
		[SoapDocumentMethod(Ns + "ReadInvoiceSetting")]
		public string ReadInvoiceSetting(string name) { return (string)Invoke("ReadInvoiceSetting", new object[] { name })[0]; }

		/// <summary>
		/// The first result is unboxed to Guid, so a reply without a value fails at the cast
		/// instead of yielding Guid.Empty.
		/// </summary>
		[SoapDocumentMethod(Ns + "InvoiceSave")]
		public Guid InvoiceSave(DataSet invoiceData, string items, string invoiceType) { return (Guid)Invoke("InvoiceSave", new object[] { invoiceData, items, invoiceType })[0]; }

		[SoapDocumentMethod(Ns + "SelectInvoiceNumber")]
		public string SelectInvoiceNumber(Guid id) { return (string)Invoke("SelectInvoiceNumber", new object[] { id })[0]; }

		[SoapDocumentMethod(Ns + "PartnerSelectByID")]
		public DataSet PartnerSelectByID(Guid id) { return (DataSet)Invoke("PartnerSelectByID", new object[] { id })[0]; }

		/// <summary>
		/// The values are matched to parameters by position, so the array must list them in the
		/// same order as the method signature: type, pay mode, both dates, buyer, seller.
		/// </summary>
		[SoapDocumentMethod(Ns + "InvoiceSelectAll")]
		public DataSet InvoiceSelectAll(string invoiceType, string payMode, DateTime from, DateTime to, Guid buyerID, Guid sellerID) { return (DataSet)Invoke("InvoiceSelectAll", new object[] { invoiceType, payMode, from, to, buyerID, sellerID })[0]; }

		[SoapDocumentMethod(Ns + "InvoiceIsStorno")]
		public bool InvoiceIsStorno(Guid id) { return (bool)Invoke("InvoiceIsStorno", new object[] { id })[0]; }

		[SoapDocumentMethod(Ns + "SelectInvoiceStornoNumber")]
		public string SelectInvoiceStornoNumber(Guid id) { return (string)Invoke("SelectInvoiceStornoNumber", new object[] { id })[0]; }

		/// <summary>
		/// This operation has no result, so the array Invoke returns is ignored.
		/// </summary>
		[SoapDocumentMethod(Ns + "DeleteInvoiceInProgress")]
		public void DeleteInvoiceInProgress(Guid id) { Invoke("DeleteInvoiceInProgress", new object[] { id }); }

		/// <summary>
		/// A parameterless operation still passes an empty array, not null.
		/// </summary>
		[SoapDocumentMethod(Ns + "InventoryStateSelectAll")]
		public DataSet InventoryStateSelectAll() { return (DataSet)Invoke("InventoryStateSelectAll", new object[0])[0]; }

		[SoapDocumentMethod(Ns + "InventorySelectAllFiltered")]
		public DataSet InventorySelectAllFiltered(int stateID) { return (DataSet)Invoke("InventorySelectAllFiltered", new object[] { stateID })[0]; }

		[SoapDocumentMethod(Ns + "InventorySelectByID")]
		public DataSet InventorySelectByID(Guid id) { return (DataSet)Invoke("InventorySelectByID", new object[] { id })[0]; }

		[SoapDocumentMethod(Ns + "InventorySelectItemsByID")]
		public DataSet InventorySelectItemsByID(Guid id) { return (DataSet)Invoke("InventorySelectItemsByID", new object[] { id })[0]; }

		[SoapDocumentMethod(Ns + "InventoryInsert")]
		public void InventoryInsert(int stateID, string userID, string description, DateTime created, DataSet items) { Invoke("InventoryInsert", new object[] { stateID, userID, description, created, items }); }

		/// <summary>
		/// Both a creation and a closing date are sent; unlike InventoryInsert, the record's ID
		/// comes first.
		/// </summary>
		[SoapDocumentMethod(Ns + "InventoryUpdate")]
		public void InventoryUpdate(Guid id, int stateID, string userID, string description, DateTime created, DateTime closed, DataSet items) { Invoke("InventoryUpdate", new object[] { id, stateID, userID, description, created, closed, items }); }

		[SoapDocumentMethod(Ns + "SelectAllForInventory")]
		public DataSet SelectAllForInventory(string filter, string groupID, string typeID, string orderBy) { return (DataSet)Invoke("SelectAllForInventory", new object[] { filter, groupID, typeID, orderBy })[0]; }

		[SoapDocumentMethod(Ns + "ProductSelectAllByType")]
		public DataSet ProductSelectAllByType() { return (DataSet)Invoke("ProductSelectAllByType", new object[0])[0]; }

		[SoapDocumentMethod(Ns + "SelectAllCost")]
		public DataSet SelectAllCost(string invoiceType, string serial, DateTime from, DateTime to, Guid buyerID, Guid sellerID, bool noInCost) { return (DataSet)Invoke("SelectAllCost", new object[] { invoiceType, serial, from, to, buyerID, sellerID, noInCost })[0]; }

		[SoapDocumentMethod(Ns + "StockSelectAll")]
		public DataSet StockSelectAll() { return (DataSet)Invoke("StockSelectAll", new object[0])[0]; }

		[SoapDocumentMethod(Ns + "GetNextStockInNumber")]
		public string GetNextStockInNumber() { return (string)Invoke("GetNextStockInNumber", new object[0])[0]; }

		[SoapDocumentMethod(Ns + "GetNextStockOutNumber")]
		public string GetNextStockOutNumber() { return (string)Invoke("GetNextStockOutNumber", new object[0])[0]; }

		/// <summary>
		/// All fifteen values, including the two totals, are sent in signature order; the items
		/// travel as a single string rather than as a list.
		/// </summary>
		[SoapDocumentMethod(Ns + "CreateInvoiceData")]
		public DataSet CreateInvoiceData(Guid partnerID, string name, string zip, string city, string address, string taxNumber, string paymentMode, DateTime accomplish, DateTime creation, DateTime paymentEnd, string nettoSum, string bruttoSum, string invoiceNumber, string remark, string items) { return (DataSet)Invoke("CreateInvoiceData", new object[] { partnerID, name, zip, city, address, taxNumber, paymentMode, accomplish, creation, paymentEnd, nettoSum, bruttoSum, invoiceNumber, remark, items })[0]; }

		[SoapDocumentMethod(Ns + "Logout")]
		public void Logout(string clientID) { Invoke("Logout", new object[] { clientID }); }
	}
}
