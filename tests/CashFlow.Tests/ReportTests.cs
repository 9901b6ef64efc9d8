/*
 * Builds an invoice report from two hand-made item lines and a header row, then shows it in the
 * report form. It reads back what the viewer holds: the parameters from one grid, and the data
 * tables, including the printed lines and the print data with the logo image. The invoice settings
 * for copy count and logo are changed for the run and then set back to their previous values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using Xunit;

namespace CashFlow.Tests
{
	/// <summary>
	/// An invoice of two lines built by Helpers.CreateInvoiceReport and shown in frmReports: what the
	/// viewer shows is what the report received.
	/// </summary>
	[Collection("db")]
	public class ReportTests
	{
		/// <summary>
		/// The column set of the header table that CreateInvoiceReport reads. Every column is a
		/// string.
		/// </summary>
		static readonly string[] HeaderColumns = {
			"ID", "ClosingRemark", "IsCorrection", "IsStorno", "stornoInvoiceNumber", "sellerContractNumber",
			"sellerTaxNumberUnio", "sellerName", "sellerZip", "sellerCity", "sellerAddress", "sellerPhone",
			"sellerBankNumber", "sellerTaxNumber", "buyerName", "buyerZip", "buyerCity", "buyerAddress",
			"buyerTaxNumber", "payMode", "accomplish", "creation", "payEnd", "invoiceNumber", "orderCarryNr",
			"carryInvoiceNr", "invoiceCarry", "vatBase0", "vatValue0", "brutto0", "vatBaseTM", "vatValueTM",
			"bruttoTM", "vatBase5", "vatValue5", "brutto5", "vatBase15", "vatValue15", "brutto15", "vatBase20",
			"vatValue20", "brutto20", "sumVatBase", "sumVat", "sumBrutto", "sumBruttoInWord",
			"invoiceItemNumber", "payValue", "vatErrorTM", "vatError0", "vatError5", "vatError15", "vatError20",
			"invoiceRemark", "extOrder1", "extOrder2", "invoiceCreatedDate", "invoiceCreatedTime", "userName",
			"quantitySum", "invoiceDiscount" };

		[Fact]
		public void InvoiceReportShowsItemsParametersAndTotals()
		{
			ArrayList items = new ArrayList();
			// The constructor arguments are name, quantity, sale net price and VAT, matching the
			// lines below. Csavar is 2 × 100 = 200 net, with 27 % VAT of 54, giving 254.
			items.Add(new BusinessLogic.Helpers.InvoiceProductItem("Csavar", 2, 0, 100, 60, Guid.NewGuid(), "", "db", 27, "7318", "5990001"));
			// Anya is 3 × 50 = 150 net, with a VAT of 40.5, giving 190.5.
			items.Add(new BusinessLogic.Helpers.InvoiceProductItem("Anya", 3, 0, 50, 30, Guid.NewGuid(), "", "db", 27, "7318", "5990002"));

			DataSet invoiceData = new DataSet();
			DataTable header = invoiceData.Tables.Add("Table");
			foreach (string name in HeaderColumns)
				header.Columns.Add(name, typeof(string));
			DataRow row = header.NewRow();
			foreach (string name in HeaderColumns)
				row[name] = "";
			row["ID"] = Guid.NewGuid().ToString();
			row["invoiceCarry"] = Guid.NewGuid().ToString();
			row["IsCorrection"] = "0";
			row["IsStorno"] = "0";
			row["ClosingRemark"] = "Köszönjük a vásárlást!";
			row["sellerName"] = "Minta Kft.";
			row["buyerName"] = "Vevő Bt.";
			row["buyerZip"] = "1111";
			row["buyerCity"] = "Budapest";
			row["invoiceNumber"] = "2024/00001";
			row["sumVatBase"] = "350";
			row["sumVat"] = "94,5";
			row["sumBrutto"] = "444,5";
			row["invoiceItemNumber"] = "2";
			header.Rows.Add(row);

			// printed in two copies, as the settings say, with the company logo, after an earlier print with it
			BusinessLogic.Settings settings = new BusinessLogic.Settings();
			// The current values are saved here so that the finally block can restore them after
			// the run.
			string copies = settings.ReadInvoiceSetting("InvoiceOutPrintNumber"), showLogo = settings.ReadInvoiceSetting("ShowCompanyLogo");
			// Two copies are printed, which the page information later shows as 1 original and 1
			// copy.
			settings.SaveInvoiceSetting("InvoiceOutPrintNumber", "2");
			string logo = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "logo_" + Guid.NewGuid().ToString("N") + ".png");
			using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(4, 4))
				bitmap.Save(logo, System.Drawing.Imaging.ImageFormat.Png);
			settings.SaveInvoiceSetting("ShowCompanyLogo", "1");
			settings.SaveInvoiceSetting("CompanyLogoPath", logo);
			ReportClass report;
			try
			{
				// The report is built twice with the same settings, and only the second report is
				// shown and checked.
				Helpers.CreateInvoiceReport(items, invoiceData, "SZLAKI", "PREVIEW", new CashFlow.Report.rptInvoice(), false);
				report = Helpers.CreateInvoiceReport(items, invoiceData, "SZLAKI", "PREVIEW", new CashFlow.Report.rptInvoice(), false);
			}
			finally
			{
				settings.SaveInvoiceSetting("InvoiceOutPrintNumber", copies);
				settings.SaveInvoiceSetting("ShowCompanyLogo", showLogo);
			}

			using (frmReports form = new frmReports())
			{
				form.Report = report;
				form.Show();
				Dictionary<string, string> parameters = new Dictionary<string, string>();
				List<DataTable> tables = new List<DataTable>();
				CrystalReportViewer viewer = null;
				foreach (Control c in form.Controls)
					if (c is CrystalReportViewer)
						viewer = (CrystalReportViewer)c;
				Assert.NotNull(viewer);
				foreach (Control c in viewer.Controls[0].Controls)
				{
					DataGridView grid = c as DataGridView;
					if (grid == null)
						continue;
					if (grid.DataSource is DataTable)
						tables.Add((DataTable)grid.DataSource);
					else
						foreach (DataGridViewRow r in grid.Rows)
							parameters[(string)r.Cells[0].Value] = (string)r.Cells[1].Value;
				}
				// The form is closed as soon as the grids have been read. The assertions then work
				// on the copied tables and parameters.
				form.Close();

				Assert.Equal("Számla minta", parameters["invoiceType"]);
				Assert.Equal("Számlaszám", parameters["invoiceName"]);
				Assert.Equal("Eredeti 1. példány", parameters["pageInfo"]);
				Assert.Equal("Összesen: 1 eredeti és 1 másolati példány", parameters["pageAllInfo"]);
				Assert.Equal("Minta Kft.", parameters["sellerName"]);
				Assert.Equal("1111, Budapest", parameters["buyerCityZip"]);
				Assert.Equal("2024/00001", parameters["invoiceNumber"]);
				Assert.Equal("350", parameters["sumVatBase"]);
				Assert.Equal("94,5", parameters["sumVat"]);
				Assert.Equal("444,5", parameters["sumBrutto"]);
				Assert.Equal("2", parameters["invoiceItemNumber"]);

				// The table named "Table" holds the printed item lines, in the order the items
				// were added.
				DataTable lines = tables.Find(t => t.TableName == "Table");
				Assert.Equal(2, lines.Rows.Count);
				Assert.Equal("7318", lines.Rows[0]["KSH"]);
				Assert.Equal("Csavar", lines.Rows[0]["Name"]);
				Assert.Equal("200", lines.Rows[0]["PriceNettoSum"]);
				Assert.Equal("54", lines.Rows[0]["VATValue"]);
				Assert.Equal("254", lines.Rows[0]["PriceBruttoSum"]);
				Assert.Equal("150", lines.Rows[1]["PriceNettoSum"]);
				Assert.Equal("40,5", lines.Rows[1]["VATValue"]);
				Assert.Equal("190,5", lines.Rows[1]["PriceBruttoSum"]);

				DataTable printData = tables.Find(t => t.TableName == "PrintData");
				Assert.Equal("Köszönjük a vásárlást!", printData.Rows[0]["EndRemark"]);
				// The logo file's bytes are carried in the print data, in the InvoiceImage column.
				Assert.Equal(System.IO.File.ReadAllBytes(logo), printData.Rows[0]["InvoiceImage"]);
			}
		}
	}
}
