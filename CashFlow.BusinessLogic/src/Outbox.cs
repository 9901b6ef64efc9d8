using System;
using System.Data;

namespace CashFlow.BusinessLogic
{
	/// <summary>
	/// The queue of the notification mails to the checkers of incoming invoices (table Outbox
	/// of Update63). The program only queues them; dSentDate1..4 are the four sending occasions
	/// of the Email_CheckerSendSettings groups: price check, quantity check, transfer allowance
	/// and due date. An occasion left empty is still to be sent, a filled one is done.
	/// </summary>
	public class Outbox
	{
		public Outbox(){}

		#region CRUD methods

		/// <summary>
		/// Queues one mail to a checker (Controller: PRICE, QUANT or INVTR). The four flags tell
		/// which occasions the settings allow for this checker; the others are stored as done. A
		/// storno or declined notice goes out once, on the first occasion only.
		/// </summary>
		public void Insert(string EmailAddress, string EmailSubject, string EmailBody, string EmailBodyExpired, Guid InvoiceID,
			string InvoiceNumber, DateTime CreateDate, DateTime AccomplishDate, Guid CreatorID, string Controller,
			bool IsStornoOrDeclined, bool OnPrice, bool OnQuantity, bool OnTransfer, bool OnExpired)
		{
			try
			{
				DateTime now = DateTime.Now;
				object done = now;
				SqlHelpers.RunSql("INSERT INTO Outbox (cEmailAddr, cEmailSubj, cEmailBody, cEmailBodyExp, uInvoiceID, cInvoiceNr,"
					+ " dCreateDate, dAccomplishDate, bIsActive, dSentDate1, dSentDate2, dSentDate3, dSentDate4, cController,"
					+ " dRecordingDate, uCreatorID) VALUES (?, ?, ?, ?, ?, ?, ?, ?, '1', ?, ?, ?, ?, ?, ?, ?)",
					EmailAddress, EmailSubject, EmailBody, EmailBodyExpired, InvoiceID.ToString(), InvoiceNumber,
					CreateDate, AccomplishDate,
					OnPrice || IsStornoOrDeclined ? DBNull.Value : done,
					OnQuantity && !IsStornoOrDeclined ? DBNull.Value : done,
					OnTransfer && !IsStornoOrDeclined ? DBNull.Value : done,
					OnExpired && !IsStornoOrDeclined ? DBNull.Value : done,
					Controller, now, CreatorID.ToString());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// The checker has done his check: his queued mails about the invoice are dropped.
		/// </summary>
		public void SetInvoiceChecked(Guid InvoiceID, string Controller)
		{
			try
			{
				SqlHelpers.RunSql("UPDATE Outbox SET bIsActive = '0' WHERE uInvoiceID = ? AND cController = ?", InvoiceID.ToString(), Controller);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// The invoice is cancelled, declined or changed: every mail queued about it is dropped.
		/// </summary>
		public void SetInvoiceStorno(Guid InvoiceID)
		{
			try
			{
				SqlHelpers.RunSql("UPDATE Outbox SET bIsActive = '0' WHERE uInvoiceID = ?", InvoiceID.ToString());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#endregion CRUD methods
	}
}
