using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using CashFlow.BusinessLogic;
using CrystalDecisions.CrystalReports.Engine;

namespace CashFlow
{
	/// <summary>
	/// The list and the product group / type filters of the detailed turnover.
	/// </summary>
	public partial class frmProfit
	{
		#region Szûrési funkciók
		/// <summary>
		/// Keeps the chosen group and reloads the type list for it. An empty choice clears both
		/// filters, because the type list is then empty.
		/// </summary>
		private void cmbProductGroup_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				ProductType productType = new ProductType();
				DataSet ds = new DataSet();
				m_ProductGroupID = System.Guid.Empty;
				if (cmbProductGroup.SelectedValue != null && cmbProductGroup.SelectedValue.ToString().Length > 0)
					m_ProductGroupID = new System.Guid(cmbProductGroup.SelectedValue.ToString());
				ds = productType.SelectAll(m_ProductGroupID);
				if (ds.Tables.Count > 0)
					cmbProductType.LoadListItem(ds.Tables[0], "uID", "cName", false);
				m_ProductTypeID = System.Guid.Empty;
			}
			catch (System.Exception ex)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}

		private void cmbProductType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			try
			{
				m_ProductTypeID = System.Guid.Empty;
				if (cmbProductType.SelectedValue != null && cmbProductType.SelectedValue.ToString().Length > 0)
					m_ProductTypeID = new System.Guid(cmbProductType.SelectedValue.ToString());
			}
			catch (System.Exception ex)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion

		#region Nyomtatási funkciók
		/// <summary>
		/// Lists the items of the chosen document type in the period, filtered by every filter
		/// that is set and ordered by the chosen grouping, and shows them in frmReports with the
		/// turnover report. "Totals only" gives one summed row per group.
		/// </summary>
		private void btnList_Click(object sender, System.EventArgs e)
		{
			try
			{
				frmReports newForm = new frmReports();
				ReportClass cr = new CashFlow.Report.rptTrade();
				DataSet dsData = new DataSet();
				ArrayList values = new ArrayList();
				string invoiceType = "SZLAKI";
				string invoiceTitle = "Számla";
				string groupField = "I.cInvoiceNumber";
				string groupTitle = "Bizonylatszám szerint";
				string dateField = "I.dCreationDate";
				string sql = string.Empty;

				// grpInvoice is hidden for the INV edition, and radInvoice stays checked then.
				if (radCarry.Checked)
				{
					invoiceType = "SZALKI";
					invoiceTitle = "Szállító";
				}
				else if (radOrder.Checked)
				{
					invoiceType = "ORDER";
					invoiceTitle = "Rendelés";
				}
				if (radPartner.Checked)
				{
					groupField = "I.cBuyerName";
					groupTitle = "Partnernév szerint";
				}
				else if (radTermek.Checked)
				{
					groupField = "II.cDescription";
					groupTitle = "Terméknév szerint";
				}
				if (cbAccomplish.Checked)
					dateField = "I.dAccomplishDate";

				if (cbSum.Checked)
					sql = "SELECT " + groupField + " AS cGroup, SUM(II.nQuantity) AS nQuantity, SUM(II.nNettoTotal) AS NettoSum, SUM(II.nBruttoTotal) AS BruttoSum";
				else
					sql = "SELECT " + groupField + " AS cGroup, I.cInvoiceNumber, " + dateField + " AS dDate, I.cBuyerName, P.cProductCode, II.cDescription, II.nQuantity, II.cQuantitativeUnit, II.nNettoTotal AS NettoSum, II.nBruttoTotal AS BruttoSum";
				sql += " FROM ((Invoice AS I INNER JOIN InvoiceItem AS II ON II.uInvoiceID = I.uID)"
					+ " LEFT JOIN Product AS P ON P.uID = II.uProductID)"
					+ " LEFT JOIN Partner AS PA ON PA.uID = I.uBuyerPartnerID"
					+ " WHERE I.cType = ? AND " + dateField + " >= ? AND " + dateField + " < ?";
				values.Add(invoiceType);
				values.Add(dtpFrom.Value.Date);
				values.Add(dtpTo.Value.Date.AddDays(1));
				if (m_PartnerID != System.Guid.Empty)
				{
					sql += " AND I.uBuyerPartnerID = ?";
					values.Add(m_PartnerID.ToString());
				}
				if (m_PartnerExpense != System.Guid.Empty)
				{
					sql += " AND PA.uPartnerExpenseID = ?";
					values.Add(m_PartnerExpense.ToString());
				}
				if (m_ProductID != System.Guid.Empty)
				{
					sql += " AND II.uProductID = ?";
					values.Add(m_ProductID.ToString());
				}
				if (m_ProductGroupID != System.Guid.Empty)
				{
					sql += " AND P.uProductGroupID = ?";
					values.Add(m_ProductGroupID.ToString());
				}
				if (m_ProductTypeID != System.Guid.Empty)
				{
					sql += " AND P.uProductTypeID = ?";
					values.Add(m_ProductTypeID.ToString());
				}
				if (m_SupplierID != System.Guid.Empty)
				{
					sql += " AND P.cSupplier = ?";
					values.Add(m_SupplierID.ToString());
				}
				if (cbSum.Checked)
					sql += " GROUP BY " + groupField + " ORDER BY " + groupField;
				else
					sql += " ORDER BY " + groupField + ", I.cInvoiceNumber";
				dsData = SqlHelpers.RunSqlReturnDataSet(sql, values.ToArray());

				if (dsData.Tables.Count > 0)
					if (dsData.Tables[0].Rows.Count > 0)
					{
						// As in frmTrade: the rows show whole numbers (item sums rounded) and the
						// totals are summed from the same figures.
						double nettoSumTotal = 0;
						double bruttoSumTotal = 0;
						foreach (DataRow row in dsData.Tables[0].Rows)
						{
							string nettoSum = CashFlow.BusinessLogic.Helpers.Round(Helpers.ConvertToDouble(row["NettoSum"].ToString())).ToString();
							string bruttoSum = CashFlow.BusinessLogic.Helpers.Round(Helpers.ConvertToDouble(row["BruttoSum"].ToString())).ToString();
							nettoSumTotal += Helpers.ConvertToDouble(nettoSum);
							bruttoSumTotal += Helpers.ConvertToDouble(bruttoSum);
							row["NettoSum"] = nettoSum;
							row["BruttoSum"] = bruttoSum;
						}

						cr.SetDataSource(dsData);
						newForm.Report = cr;

						string period = string.Format("{0}.{1}.{2}", dtpFrom.Value.Year, dtpFrom.Value.Month, dtpFrom.Value.Day)
										+ " - " + string.Format("{0}.{1}.{2}", dtpTo.Value.Year, dtpTo.Value.Month, dtpTo.Value.Day);
						Helpers.SetParameter(cr, "dateInterval", period);
						Helpers.SetParameter(cr, "orderBy", groupTitle);
						Helpers.SetParameter(cr, "invoiceType", invoiceTitle);
						Helpers.SetParameter(cr, "nettoSumTotal", CashFlow.BusinessLogic.Helpers.FormatInteger(nettoSumTotal.ToString()));
						Helpers.SetParameter(cr, "bruttoSumTotal", CashFlow.BusinessLogic.Helpers.FormatInteger(bruttoSumTotal.ToString()));

						newForm.Caption = "Forgalmi kimutatás (részletes)";
						newForm.ShowDialog();
					}
					else MessageBox.Show("Nincs találat.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			catch (System.Exception ex)
			{
				this.DialogResult = System.Windows.Forms.DialogResult.None;
				ErrorHandler.DisplayError("Nem várt hiba lépett fel.", ex);
			}
		}
		#endregion
	}
}
