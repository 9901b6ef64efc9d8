/*
 * Holds one cash point entry as plain data: a partner, an expense and an advance, each kept as an
 * ID next to a display name or number, plus a date, a gross amount, an invoice reference and a
 * remark. The Serializable attribute lets runtime serializers copy instances. Properties read and
 * write their backing fields with no checks.
 */
using System;

namespace CashFlow.BusinessLogic
{
	[Serializable()]
	public class CashPointItem
	{
		/// <summary>
		/// Guid.Empty stands for an unset reference; the parameterless constructor leaves all three
		/// IDs at it.
		/// </summary>
		private Guid m_ItemID = Guid.Empty;
		private Guid m_PartnerID = Guid.Empty;
		private string m_PartnerName = string.Empty;
		private Guid m_ExpenseID = Guid.Empty;
		private string m_ExpenseName = string.Empty;
		/// <summary>
		/// The initializer runs at construction, so a default item takes the local date it was
		/// created with the time at zero; one built at 15:40 gets midnight of that day.
		/// </summary>
		private DateTime m_Date = DateTime.Now.Date;
		private double m_Brutto = 0;
		private string m_BizInvoice = string.Empty;
		private Guid m_AdvanceID = Guid.Empty;
		private string m_AdvanceNo = string.Empty;
		private string m_Remark = string.Empty;

		#region Constructor

		public CashPointItem()
		{ }

		/// <summary>
		/// Copies each argument as given, so a null string replaces the empty-string default and
		/// the matching property then returns null.
		/// </summary>
		public CashPointItem(Guid ItemID, Guid PartnerID, string PartnerName, Guid ExpenseID, string ExpenseName, DateTime Date, double Brutto, string BizInvoice, Guid AdvanceID, string AdvanceNo, string Remark)
		{
			m_ItemID = ItemID;
			m_PartnerID = PartnerID;
			m_PartnerName = PartnerName;
			m_ExpenseID = ExpenseID;
			m_ExpenseName = ExpenseName;
			m_Date = Date;
			m_Brutto = Brutto;
			m_BizInvoice = BizInvoice;
			m_AdvanceID = AdvanceID;
			m_AdvanceNo = AdvanceNo;
			m_Remark = Remark;
		}

		#endregion

		#region Properties
		public Guid ItemID
		{
			get { return m_ItemID; }
			set { m_ItemID = value; }
		}

		public Guid PartnerID
		{
			get { return m_PartnerID; }
			set { m_PartnerID = value; }
		}

		public string PartnerName
		{
			get { return m_PartnerName; }
			set { m_PartnerName = value; }
		}

		public Guid ExpenseID
		{
			get { return m_ExpenseID; }
			set { m_ExpenseID = value; }
		}

		public string ExpenseName
		{
			get { return m_ExpenseName; }
			set { m_ExpenseName = value; }
		}

		public DateTime Date
		{
			get { return m_Date; }
			set { m_Date = value; }
		}

		public double Brutto
		{
			get { return m_Brutto; }
			set { m_Brutto = value; }
		}

		public string BizInvoice
		{
			get { return m_BizInvoice; }
			set { m_BizInvoice = value; }
		}

		public Guid AdvanceID
		{
			get { return m_AdvanceID; }
			set { m_AdvanceID = value; }
		}

		public string AdvanceNo
		{
			get { return m_AdvanceNo; }
			set { m_AdvanceNo = value; }
		}

		public string Remark
		{
			get { return m_Remark; }
			set { m_Remark = value; }
		}
		#endregion
	}
}
