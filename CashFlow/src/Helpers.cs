/*
 * Gives the WinForms screens shared static helpers: reading and removing the selected row of an
 * XPTable grid, lenient number parsing and rounding, filling a Crystal Reports invoice, validating
 * form controls, building SQL text, mode and demo-limit checks, and database backup and restore.
 * Methods that need settings read them through BusinessLogic.Settings, or through the shared
 * webSrv proxy when BusinessLogic.Helpers.IsSlave() reports a slave installation. SQL goes out as
 * plain strings, so SQLstr or CheckForSqlChar must escape values before they reach SQLOneValue.
 * Several members only forward to BusinessLogic.Helpers or BusinessLogic.SqlHelpers. Most methods
 * catch any exception and throw it again, so a failure still reaches the calling form.
 */
using System;
using System.Collections;
using System.IO;
using System.IO.Compression;
using System.Data;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;
using CashFlow.Windows.Controls;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;

namespace CashFlow
{
	/// <summary>
	/// Holds only static members and the nested UserData type. Every screen that calls it therefore
	/// shares the same logged-in user record and web service proxy.
	/// </summary>
	public class Helpers
	{
        /// <summary>
        /// Property bag for the logged-in user. Each property reads and writes its own private
        /// field and does no checks. Strings start as empty strings, Guids as Guid.Empty and flags
        /// as false until a caller fills them in.
        /// </summary>
        public class UserData
        {
            public string UserName
            {
                get { return m_UserName; }
                set { m_UserName = value; }
            }
            public string UserLogin
            {
                get { return m_UserLogin; }
                set { m_UserLogin = value; }
            }
            public string UserID
            {
                get { return m_UserID; }
                set { m_UserID = value; }
            }
            public string ClientID
            {
                get { return m_ClientID; }
                set { m_ClientID = value; }
            }
            public Guid InvoiceClippboard
            {
                get { return m_InvoiceClippboard; }
                set { m_InvoiceClippboard = value; }
            }
            public Guid UserGroupID
            {
                get { return m_UserGroupID; }
                set { m_UserGroupID = value; }
            }
            public bool UserIsAdmin
            {
                get { return m_UserIsAdmin; }
                set { m_UserIsAdmin = value; }
            }
            public bool UserIsSAdmin
            {
                get { return m_UserIsSAdmin; }
                set { m_UserIsSAdmin = value; }
            }
            public bool CashPointAccess
            {
                get { return m_CashPointAccess; }
                set { m_CashPointAccess = value; }
            }
            private string m_UserName = "";
            private string m_UserLogin = "";
            private string m_UserID = "";
            private string m_ClientID = "";
            private Guid m_InvoiceClippboard = Guid.Empty;
            private Guid m_UserGroupID = Guid.Empty;
            private bool m_UserIsAdmin = false;
            private bool m_UserIsSAdmin = false;
            private bool m_CashPointAccess = false;
        }
        /// <summary>
        /// One shared instance for the whole process. It is created at type load with all default
        /// values, so code that runs before it is filled sees empty strings and false flags.
        /// </summary>
        public static UserData actUser = new UserData();
        /// <summary>
        /// Single proxy to the master's web service, created at type load. The m_Client field below
        /// holds this same reference rather than a second proxy, so settings reads in
        /// CreateInvoiceReport and the exit logout both go through one object.
        /// </summary>
        public static CashFlow.CashFlowWebService.CashFlowServices webSrv = new CashFlow.CashFlowWebService.CashFlowServices();
        /// <summary>
        /// The slave installation's client of the master's web service (the exit logs it out).
        /// </summary>
        public static CashFlow.CashFlowWebService.CashFlowServices m_Client = webSrv;

		/// <summary>
		/// Every member is static, so an instance carries no state of its own.
		/// </summary>
		public Helpers()
		{
        }
        /// <summary>
        /// Get the selected ID (1. field) in the selected row
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        static public Guid GetSelectedID(XPTable.Models.Table table)
        {
            // Only the first entry of SelectedIndicies counts, so with a multi-row selection the
            // topmost selected index in that array decides the result.
            try
            {
                // Stays Guid.Empty when nothing is selected, so callers can test against
                // Guid.Empty instead of catching an exception.
                Guid id = Guid.Empty;
                if (table.SelectedIndicies.Length > 0)
                {
                    int selIndex = table.SelectedIndicies[0];
                    XPTable.Models.TableModel tblModel = new XPTable.Models.TableModel();
                    XPTable.Models.Row actRow = new XPTable.Models.Row();

                    // The two objects created just above are replaced here by the table's real
                    // model and row, so only these assignments matter.
                    tblModel = table.TableModel;
                    actRow = tblModel.Rows[selIndex];
                    // Cell 0 must hold a Guid in text form. Any other text raises FormatException
                    // from the Guid constructor, and the catch below throws it again.
                    id = new Guid(actRow.Cells[0].Text.ToString());
                }

                return id;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get the selected value of a field in the selected row
        /// </summary>
        /// <param name="table"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        static public string GetTableData(XPTable.Models.Table table, int index)
        {
            try
            {
                // With no selection the empty string comes back, so callers cannot tell "nothing
                // selected" from "selected cell is empty".
                string ret = string.Empty;
                if (table.SelectedIndicies.Length > 0)
                {
                    int selIndex = table.SelectedIndicies[0];
                    XPTable.Models.TableModel tblModel = new XPTable.Models.TableModel();
                    XPTable.Models.Row actRow = new XPTable.Models.Row();

                    tblModel = table.TableModel;
                    actRow = tblModel.Rows[selIndex];
                    // A cell's Data object is preferred when set, and its Text is the fallback. A
                    // column holding a number in Data therefore returns that number's ToString,
                    // not the displayed text. An index past the row's cell count throws.
                    if (actRow.Cells[index].Data == null)
                        ret = actRow.Cells[index].Text.ToString();
                    else
                        ret = actRow.Cells[index].Data.ToString();
                }

                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Get the selected row
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        static public XPTable.Models.Row GetSelectedRow(XPTable.Models.Table table)
        {
            try
            {
                // Null means no selection. Callers must check for null before using the row.
                XPTable.Models.Row ret = null;
                if (table.SelectedIndicies.Length > 0)
                {
                    int selIndex = table.SelectedIndicies[0];
                    ret = table.TableModel.Rows[selIndex];
                }

                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Remove the selected row
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        static public bool RemoveSelectedRow(XPTable.Models.Table table)
        {
            try
            {
                bool ret = false;
                if (table.SelectedIndicies.Length > 0)
                {
                    int selIndex = table.SelectedIndicies[0];
                    // Removes the row from the model at the first selected index. The return value
                    // tells whether anything was removed.
                    table.TableModel.Rows.RemoveAt(selIndex);
                    ret = true;
                }
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Converts a string to int
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        static public int ConvertToInt(string text)
        {
            try
            {
                // Calling ToString on a null text throws NullReferenceException, which the outer
                // catch throws again. An empty or blank text instead gives 0. Spaces are removed
                // first so digit groups written as "1 234" parse.
                text = text.ToString().Replace(" ", "");
                int ret = 0;
                // Everything from the first comma on is dropped, so "1 234,56" becomes "1234" and
                // returns 1234. A comma at index 0 is kept, so ",5" fails to parse and gives 0.
                int commaIndex = text.IndexOf(",");
                if (commaIndex > 0)
                    text = text.Substring(0, commaIndex);
                if (text.Length > 0)
                {
                    try
                    {
                        // Parse failures and overflows are swallowed on purpose, so any unparsable
                        // text yields 0 rather than an error.
                        ret = int.Parse(text);
                    }
                    catch { }
                }
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Converts a string to double with basis precision 2
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        static public double ConvertToDouble(string text)
        {
            try
            {
                double ret = 0;
                if (text.Length > 0)
                {
                    try
                    {
                        // double.Parse uses the current culture, so the decimal separator it
                        // accepts follows the machine's settings. Text it cannot parse leaves ret
                        // at 0.
                        ret = double.Parse(text);
                        // Result is rounded to 2 decimals through FormatDouble, so "12.3456" comes
                        // back as 12.35 if BusinessLogic.Helpers.Round rounds 1234.56 to 1235.
                        ret = FormatDouble(ret, 2);
                    }
                    catch { }
                }
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Converts a string to double with given precision
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        static public double ConvertToDouble(string text, int precision)
        {
            try
            {
                double ret = 0;
                if (text.Length > 0)
                {
                    try
                    {
                        // Same parsing as the two-decimal overload. Any parse failure returns 0
                        // and never reaches the rounding.
                        ret = double.Parse(text);
                        // precision is passed straight to FormatDouble, so the same limits on its
                        // range apply.
                        ret = FormatDouble(ret, precision);
                    }
                    catch { }
                }
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Rounds a double to the given number of decimals
        /// </summary>
        /// <param name="input"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        static public double FormatDouble(double input, int precision)
        {
            try
            {
                // intervum becomes 10^precision. It is an int, so precision must stay between 0
                // and 9 to fit. A zero or negative precision leaves it 1, which rounds to a whole
                // number.
                int intervum = 1;
                for (int i = 0; i < precision; i++)
                    intervum *= 10;
                // Scaling, rounding and unscaling: 12.345 with precision 2 becomes 1234.5. That is
                // rounded by BusinessLogic.Helpers.Round and divided by 100. The rounding rule
                // therefore comes entirely from that method.
                input = input * intervum;
                // The result can still carry binary floating-point noise after the division, so
                // callers that print it pass it through ToString or FormatDoubleStr.
                input = BusinessLogic.Helpers.Round(input);
                input = input / intervum;
                return input;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Rounds a double to the given number of decimals and groups the integer digits by three
        /// </summary>
        /// <param name="input"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        static public string FormatDoubleStr(double input, int precision)
        {
            try
            {
                string output = string.Empty;
                string inToStr = string.Empty;
                string ret = string.Empty;
                string decimalPart = string.Empty;
                int intervum = 1;
                bool isDec = false;
                // The rounding part is the same as FormatDouble, with intervum = 10^precision.
                for (int i = 0; i < precision; i++)
                    intervum *= 10;
                input = input * intervum;
                input = BusinessLogic.Helpers.Round(input);
                input = input / intervum;
                // Splitting works on the current culture's ToString text. No trailing zeros are
                // added, so 2.5 with precision 2 ends as "2.5", not "2.50".
                inToStr = input.ToString();
                // Everything before the first '.' or ',' goes to ret (the integer digits). That
                // separator and everything after it go to decimalPart unchanged.
                for (int i = 0; i < inToStr.Length; i++)
                {
                    if(!isDec)
                      if(inToStr[i] == '.' || inToStr[i] == ',')
                          isDec = true;
                    if(isDec)
                      decimalPart = decimalPart + inToStr[i];
                    else
                      ret = ret + inToStr[i];
                }
                inToStr = ret;
                
                // Builds three-digit groups from the right. For "1234567" (length 7) the loop runs
                // 7/3 = 2 times: i=1 gives "567" and i=2 gives "234 567".
                for (int i = 1; i <= inToStr.Length / 3; i++)
                {
                    if (i != 1)
                        output = inToStr.Substring(inToStr.Length - i * 3, 3) + " " + output;
                    else
                        output = inToStr.Substring(inToStr.Length - 3, 3);
                }

                // The remaining Length % 3 leading characters are put in front: "1" for "1234567",
                // giving "1 234 567". A minus sign counts as a character here, so "-1234" becomes
                // "-1 234".
                if (output != "")
                {
                    if (inToStr.Substring(0, inToStr.Length % 3) != "")
                        output = inToStr.Substring(0, inToStr.Length % 3) + " " + output;
                }
                else
                    output = inToStr.Substring(0, inToStr.Length % 3) +  output;

                // The decimal part is appended without grouping. 1234567.5 therefore comes out as
                // "1 234 567.5".
                output = output + decimalPart;
                return output;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true if the nimber can be converted to int
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        static public bool IsNumber(string text)
        {
            try
            {
                bool ret = false;
                int number = 0;
                // Empty text is false without trying to parse. Null text throws in the Length
                // check, and the outer catch throws it again.
                if (text.Length > 0)
                {
                    try
                    {
                        // Only whole numbers in the int range count. "12.5", "1 000" and
                        // "99999999999" all give false.
                        number = int.Parse(text);
                        ret = true;
                    }
                    catch { }
                }
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the same rptInvoice it was given after setting its data source and parameters.
        /// Every parameter named in SetParameter calls must exist in that report, or the call
        /// throws.
        /// </summary>
        static public ReportClass CreateInvoiceReport(ArrayList m_InvoiceItems
                                                      ,DataSet m_InvoiceData
                                                      ,string invoiceType
                                                      ,string printingType
                                                      ,ReportClass rptInvoice,bool bIsEngInvoice
                                                      )
        {
            try
            {
                // Local settings reader. It is used only when BusinessLogic.Helpers.IsSlave() is
                // false. Otherwise each setting comes from webSrv.
                CashFlow.BusinessLogic.Settings stt = new CashFlow.BusinessLogic.Settings();
                int invoicePrintNumber = 0;
                bool bDate = false;
                bool bTime = false;
                bool bUser = false;
                bool bQuantitySum = false;
                bool bInvoiceDiscount = false;
                string orderNr = string.Empty;
                string engWordAdd = string.Empty;

                Report.dsInvoice dsRpt = new CashFlow.Report.dsInvoice();
                DataRow row;

                CashFlow.BusinessLogic.Helpers.InvoiceProductItem ipi = new CashFlow.BusinessLogic.Helpers.InvoiceProductItem();
                CashFlow.BusinessLogic.Product product = new CashFlow.BusinessLogic.Product();

                // An empty item list skips the whole table-and-logo block. The report then gets an
                // empty dsInvoice with no print-data table, but the parameters are still set.
                int invoiceItemCount = m_InvoiceItems.Count;

                // Indexed before any check, so m_InvoiceData must contain a first table with at
                // least one row, or an exception is thrown here.
                DataRow a_rData = m_InvoiceData.Tables[0].Rows[0];

                if (invoiceItemCount > 0)
                {
                    double vat = 0;
                    double vatValue = 0;
                    double sumBrutoValue = 0;

                    string listShowKsh = "";
                    if (BusinessLogic.Helpers.IsSlave())
                        listShowKsh = webSrv.ReadInvoiceSetting("ShowCompanyLogo");
                    else
                        listShowKsh = stt.ReadInvoiceSetting("ShowCompanyLogo");

                    // A logo is shown only when the ShowCompanyLogo setting is exactly "1".
                    bool bShowLogo = (listShowKsh == "1" ? true : false);
                    string companyLogoPath = string.Empty;
                    System.IO.BinaryReader br = null;
                    System.IO.FileStream fStream = null;
                    try
                    {
                        // Any failure while locating or opening the logo lands in the catch below.
                        // That turns the logo off instead of stopping the print.
                        if (bShowLogo)
                        {
                            if (BusinessLogic.Helpers.IsSlave())
                                companyLogoPath = webSrv.ReadInvoiceSetting("CompanyLogoPath");
                            else
                                companyLogoPath = stt.ReadInvoiceSetting("CompanyLogoPath");
                            // A missing file switches the logo off. An existing file is opened
                            // with FileMode.Open and read later when the print-data row is built.
                            if (System.IO.File.Exists(companyLogoPath))
                            {
                                if (companyLogoPath.Length > 0)
                                {
                                    fStream = new System.IO.FileStream(companyLogoPath, FileMode.Open);
                                    br = new System.IO.BinaryReader(fStream);
                                }
                            }
                            else
                                bShowLogo = false;
                        }
                    }
                    catch
                    {
                        br = null;
                        bShowLogo = false;
                    }
                    for (int i = 0; i < m_InvoiceItems.Count; ++i)
                    {
                        ipi = (BusinessLogic.Helpers.InvoiceProductItem)m_InvoiceItems[i];
                        // Items with zero quantity are left off the printed list entirely.
                        if (ipi.Quantity != 0)
                        {
                            vat = ipi.Vat;
                            // A VAT above 1 is taken as a percentage. 27 becomes 0.27, while a
                            // value of 0.27 is used as is.
                            if (vat > 1)
                                vat = vat / 100;

                            // Worked example: SaleNetto 100, Quantity 3, Vat 27 gives vatValue
                            // 100·3·0.27 = 81 and sumBrutoValue 300·1.27 = 381. Both are rounded
                            // to 2 decimals when stored below.
                            vatValue = ipi.SaleNetto * ipi.Quantity * vat;
                            sumBrutoValue = ipi.SaleNetto * ipi.Quantity * (1 + vat);
                            row = dsRpt.Tables["Table"].NewRow();
                            // SZLAKI documents print the item's Ksh code in the KSH column. Every
                            // other type prints the barcode in that column.
                            if (invoiceType == "SZLAKI")
                                row["KSH"] = ipi.Ksh;
                            else
                                row["KSH"] = ipi.Barcode;
                            row["Name"] = ipi.ProductName;
                            row["Count"] = ipi.Quantity.ToString();
                            row["ME"] = ipi.QuantitativeUnit;
                            row["PriceNetto"] = FormatDouble(ipi.SaleNetto, 2).ToString();
                            row["PriceNettoSum"] = FormatDouble(ipi.SaleNetto * ipi.Quantity, 2).ToString();
                            // A zero rate is printed as "AK" when product.IsTm reports true for
                            // the product. Otherwise the percentage is printed, for example "27"
                            // for 0.27.
                            if (vat == 0 && product.IsTm(ipi.ProductID))
                                row["VAT"] = "AK";
                            else
                                row["VAT"] = (vat * 100).ToString();
                            row["VATValue"] = FormatDouble(vatValue, 2).ToString();
                            row["PriceBruttoSum"] = FormatDouble(sumBrutoValue, 2).ToString();

                            row["DiffRemark"] = ipi.ResonRemark;
                            dsRpt.Tables["Table"].Rows.Add(row);
                        }
                    }

                    // The print-data table is cloned from the typed dsInvoicePrintData schema. It
                    // carries one row with the closing remark and the optional logo bytes, and is
                    // added to dsRpt next to the item table.
                    DataSet ds = new CashFlow.Report.dsInvoicePrintData();
                    if (ds.Tables.Count > 0)
                    {
                        DataTable tbl = ds.Tables[0].Clone();
                        DataRow newRow = tbl.NewRow();
                        DataRow a_row = m_InvoiceData.Tables[0].Rows[0];
                        newRow["EndRemark"] = a_row["ClosingRemark"].ToString();
                        tbl.Rows.Add(newRow);
                        // The row is already in the table, so the logo bytes are set on that same
                        // row. The whole file is read in one call, so its length must fit in an
                        // int.
                        if (bShowLogo && companyLogoPath.Length > 0)
                            newRow["InvoiceImage"] = br.ReadBytes((int)br.BaseStream.Length);
                        dsRpt.Tables.Add(tbl);
                    }
                    // The logo file is closed once read, so the next print can open it again.
                    if (br != null)
                        br.Close();
                }

                // The data source is set before the parameters. All the SetParameter calls below
                // only change parameter values, so their order relative to this line does not
                // affect the data.
                rptInvoice.SetDataSource(dsRpt);

                // In demo mode engWordAdd is appended to most titles below. The CARRYDIFF and
                // INVOICEDIFF titles do not get it.
                if (BusinessLogic.Helpers.IsDEMO)
                    engWordAdd = " minta";
                // First pass picks the title from invoiceType. SZLAKI depends further on
                // IsCorrection and on bIsEngInvoice, which gives the two-language title. A type
                // not listed here sets neither invoiceType nor invoiceName.
                if (invoiceType == "ORDER")
                {
                    SetParameter(rptInvoice, "invoiceType", "Rendelés" + engWordAdd);
                    SetParameter(rptInvoice, "invoiceName", "Rendelésszám");
                }
                else if (invoiceType == "SZLABE")
                    SetParameter(rptInvoice, "invoiceType", "Bevételi számla" + engWordAdd);
                else if (invoiceType == "SZLAKI")
                    if (bIsEngInvoice)
                    {
                        if (a_rData["IsCorrection"].ToString() == "1")
                            SetParameter(rptInvoice, "invoiceType", "Invoice adjustment\n(Helyesbítő számla" + engWordAdd + ")");
                        else
                            SetParameter(rptInvoice, "invoiceType", "Invoice\n(Számla" + engWordAdd + ")");
                        SetParameter(rptInvoice, "invoiceName", "Invoice nr.\n(Számlaszám)");
                    }
                    else
                    {
                        if (a_rData["IsCorrection"].ToString() == "1")
                            SetParameter(rptInvoice, "invoiceType", "Helyesbítő számla" + engWordAdd);
                        else
                            SetParameter(rptInvoice, "invoiceType", "Számla" + engWordAdd);
                        SetParameter(rptInvoice, "invoiceName", "Számlaszám");
                    }
                else if (invoiceType == "SZALKI")
                {
                    SetParameter(rptInvoice, "invoiceType", "Szállítólevél" + engWordAdd);
                    SetParameter(rptInvoice, "invoiceName", "Szállítószám");
                }
                else if (invoiceType == "CARRYDIFF")
                {
                    SetParameter(rptInvoice, "invoiceType", "Rendelési hiány");
                    SetParameter(rptInvoice, "invoiceName", "Szállítószám");
                }
                else if (invoiceType == "INVOICEDIFF")
                {
                    SetParameter(rptInvoice, "invoiceType", "Szállítási hiány");
                    SetParameter(rptInvoice, "invoiceName", "Számlaszám");
                }

                // Runs after the invoiceType titles on purpose. A storno printingType overwrites
                // the invoiceType parameter set above, while invoiceName keeps its earlier value.
                if (printingType == "INVOICE_OUT_STORNO" || printingType == "COPY_STORNO" || printingType == "PREVIEW_STORNO")
                    if (bIsEngInvoice)
                        SetParameter(rptInvoice, "invoiceType", "Reverse invoice\n(Sztornó számla" + engWordAdd + ")");
                    else
                        SetParameter(rptInvoice, "invoiceType", "Sztornó számla" + engWordAdd);
                else if (printingType == "CARRY_OUT_STORNO" || printingType == "COPY_CARRY_STORNO")
                    SetParameter(rptInvoice, "invoiceType", "Sztornó szállítólevél" + engWordAdd);
                else if (printingType == "ORDER_IN_STORNO" || printingType == "COPY_ORDER_STORNO")
                    SetParameter(rptInvoice, "invoiceType", "Sztornó rendelés" + engWordAdd);
                else if (printingType == "CARRYDIFF_STORNO" || printingType == "INVOICEDIFF_STORNO")
                    SetParameter(rptInvoice, "invoiceType", "Sztornó bizonylat" + engWordAdd);

                // Print settings come from the master on a slave installation and from the local
                // settings otherwise. Each flag is true only for the exact value "1".
                if (BusinessLogic.Helpers.IsSlave())
                {
                    invoicePrintNumber = ConvertToInt(webSrv.ReadInvoiceSetting("InvoiceOutPrintNumber"));
                    bDate = (webSrv.ReadInvoiceSetting("InvoiceIsDate") == "1" ? true : false);
                    bTime = (webSrv.ReadInvoiceSetting("InvoiceIsTime") == "1" ? true : false);
                    bQuantitySum = (webSrv.ReadInvoiceSetting("InvoiceIsItemSum") == "1" ? true : false);
                    bInvoiceDiscount = (webSrv.ReadInvoiceSetting("InvoiceIsDiscount") == "1" ? true : false);
                }
                else
                {
                    invoicePrintNumber = ConvertToInt(stt.ReadInvoiceSetting("InvoiceOutPrintNumber"));
                    bDate = (stt.ReadInvoiceSetting("InvoiceIsDate") == "1" ? true : false);
                    bTime = (stt.ReadInvoiceSetting("InvoiceIsTime") == "1" ? true : false);
                    bUser = (stt.ReadInvoiceSetting("InvoiceIsUser") == "1" ? true : false);
                    bQuantitySum = (stt.ReadInvoiceSetting("InvoiceIsItemSum") == "1" ? true : false);
                    bInvoiceDiscount = (stt.ReadInvoiceSetting("InvoiceIsDiscount") == "1" ? true : false);
                }
                // The two shortage document types and their stornos print no page counters. For
                // the others, invoicePrintNumber is the total count of copies: 3 gives "1 original
                // and 2" copies, and 1 or less gives only the original.
                if (invoiceType == "CARRYDIFF" || invoiceType == "INVOICEDIFF" || printingType == "CARRYDIFF_STORNO" || printingType == "INVOICEDIFF_STORNO")
                {
                    SetParameter(rptInvoice, "pageInfo", "");
                    SetParameter(rptInvoice, "pageAllInfo", "");
                }
                else if (bIsEngInvoice)
                {
                    SetParameter(rptInvoice, "pageInfo", "Original 1. copy (Eredeti 1. példány)");
                    if(invoicePrintNumber > 1)
                        SetParameter(rptInvoice, "pageAllInfo","Total pages: 1 original and " + (invoicePrintNumber-1).ToString()+" copys\n" +
                                                               "Összesen: 1 eredeti és " + (invoicePrintNumber-1).ToString()+" másolati példány");
                    else
                        SetParameter(rptInvoice, "pageAllInfo", "Total pages: 1 original\n(Összesen: 1 eredeti példány)");
                }
                else
                {
                    SetParameter(rptInvoice, "pageInfo", "Eredeti 1. példány");
                    if (invoicePrintNumber > 1)
                        SetParameter(rptInvoice, "pageAllInfo", "Összesen: 1 eredeti és " + (invoicePrintNumber - 1).ToString() + " másolati példány");
                    else
                        SetParameter(rptInvoice, "pageAllInfo", "Összesen: 1 eredeti példány");
                }

                // Reset to empty first, so a reused report does not keep an older related-document
                // number when the row is not a storno or correction.
                SetParameter(rptInvoice, "stornoInvoiceNumber", "");
                if (m_InvoiceData.Tables.Count > 0 && m_InvoiceData.Tables[0].Rows.Count > 0)
                {
                    DataRow ss_row = m_InvoiceData.Tables[0].Rows[0];
                    string stornoInvoiceNumber = string.Empty;
                    // For storno or correction rows, stornoInvoiceNumber names the related
                    // document. It uses an English or Hungarian prefix depending on bIsEngInvoice.
                    if (ss_row["IsStorno"].ToString() == "1" || ss_row["IsCorrection"].ToString() == "1")
                    {
                        stornoInvoiceNumber = ss_row["stornoInvoiceNumber"].ToString();
                        if(bIsEngInvoice)
                            stornoInvoiceNumber = string.Format("Corrected attestation {0}",stornoInvoiceNumber);
                        else
                            stornoInvoiceNumber = string.Format("Kapcsolódó bizonylat: {0}", stornoInvoiceNumber);
                    }
                    SetParameter(rptInvoice, "stornoInvoiceNumber", stornoInvoiceNumber);
                    // Only SZLAKI and SZALKI show the seller's contract and EU tax numbers. Other
                    // types get empty labels and values, so the report fields print blank.
                    if (invoiceType == "SZLAKI" || invoiceType == "SZALKI") //Unio adatok
                    {
                        if (bIsEngInvoice)
                            SetParameter(rptInvoice, "taxNumberUnioName", "EU VAT nr. (Uniós adószám):");
                        else
                            SetParameter(rptInvoice, "taxNumberUnioName", "Uniós adószám:");
                        SetParameter(rptInvoice, "contractPermName", "Vállalkozói eng. szám:");
                        SetParameter(rptInvoice, "contractPermValue", ss_row["sellerContractNumber"].ToString());
                        SetParameter(rptInvoice, "taxNumberUnioValue", ss_row["sellerTaxNumberUnio"].ToString());
                    }
                    else
                    {
                        SetParameter(rptInvoice, "contractPermName", "");
                        SetParameter(rptInvoice, "contractPermValue", "");
                        SetParameter(rptInvoice, "taxNumberUnioName", "");
                        SetParameter(rptInvoice, "taxNumberUnioValue", "");
                    }

                    // Contact person labels and values are filled only for SZALKI. All other types
                    // blank them.
                    if (invoiceType == "SZALKI") //Kapcsolattarto adatok
                    {
                        SetParameter(rptInvoice, "labContactPersonName", "Kapcsolattartó:");
                        SetParameter(rptInvoice, "labContactPersonPhone", "Telefon:");
                        SetParameter(rptInvoice, "ContactPersonName", ss_row["ContactPersonName"].ToString());
                        SetParameter(rptInvoice, "ContactPersonPhone", ss_row["ContactPersonPhone"].ToString());
                    }
                    else
                    {
                        SetParameter(rptInvoice, "labContactPersonName", "");
                        SetParameter(rptInvoice, "labContactPersonPhone", "");
                        SetParameter(rptInvoice, "ContactPersonName", "");
                        SetParameter(rptInvoice, "ContactPersonPhone", "");
                    }

                    // Zone and weight lines appear only on ORDER. The weight is printed as the
                    // stored value followed by " kg".
                    if (invoiceType == "ORDER")//zona
                    {
                        SetParameter(rptInvoice, "Zone", "Zóna: " + ss_row["Zone"].ToString());
                        SetParameter(rptInvoice, "Weight", "Súly: " + ss_row["Weight"].ToString()+" kg");
                    }
                    else
                    {
                        SetParameter(rptInvoice, "Zone", "");
                        SetParameter(rptInvoice, "Weight", "");
                    }
                    

                    SetParameter(rptInvoice, "sellerName", ss_row["sellerName"].ToString());
                    // For RAKBE and RAKKI the seller address line carries zip, city and street
                    // together. Otherwise only zip and city go there, and the street goes to
                    // sellerMailAddress.
                    if (invoiceType != "RAKBE" && invoiceType != "RAKKI")
                        SetParameter(rptInvoice, "sellerAddress",string.Format("{0}, {1}", ss_row["sellerZip"].ToString(),ss_row["sellerCity"].ToString()));                          
                    else
                        SetParameter(rptInvoice, "sellerAddress",string.Format("{0}, {1}, {2}", ss_row["sellerZip"].ToString(),ss_row["sellerCity"].ToString(),ss_row["sellerAddress"].ToString()));                          

                    SetParameter(rptInvoice, "sellerMailAddress", ss_row["sellerAddress"].ToString());
                    SetParameter(rptInvoice, "sellerPhone", ss_row["sellerPhone"].ToString());
                    SetParameter(rptInvoice, "sellerBankNumber", ss_row["sellerBankNumber"].ToString());
                    SetParameter(rptInvoice, "sellerTaxNumber", ss_row["sellerTaxNumber"].ToString());

                    SetParameter(rptInvoice, "buyerName", ss_row["buyerName"].ToString());
                    SetParameter(rptInvoice, "buyerCityZip", string.Format("{0}, {1}", ss_row["buyerZip"].ToString(), ss_row["buyerCity"].ToString()));
                    // The buyer side follows the same rule. For RAKBE and RAKKI the full address
                    // goes into buyerAddress. For other types buyerAddress holds only the street,
                    // and zip and city go to buyerCityZip.
                    if (invoiceType != "RAKBE" && invoiceType != "RAKKI")
                        SetParameter(rptInvoice, "buyerAddress", ss_row["buyerAddress"].ToString());
                    else
                        SetParameter(rptInvoice, "buyerAddress", string.Format("{0}, {1}, {2}", ss_row["buyerZip"].ToString(), ss_row["buyerCity"].ToString(),ss_row["buyerAddress"].ToString()));
                    SetParameter(rptInvoice, "buyerTaxNumber", ss_row["buyerTaxNumber"].ToString());

                    SetParameter(rptInvoice, "payMode", ss_row["payMode"].ToString());
                    SetParameter(rptInvoice, "accomplish", ss_row["accomplish"].ToString());
                    SetParameter(rptInvoice, "creation", ss_row["creation"].ToString());
                    SetParameter(rptInvoice, "payEnd", ss_row["payEnd"].ToString());

                    SetParameter(rptInvoice, "invoiceNumber", ss_row["invoiceNumber"].ToString());
                    string sProInvoice = string.Empty;
                    string condition = string.Empty;

                    // orderNr collects related document numbers one per line. ORDER starts empty,
                    // and all other types start from orderCarryNr.
                    if(invoiceType!="ORDER")
                    orderNr = ss_row["orderCarryNr"].ToString();
                    if (invoiceType == "SZALKI")
                    {
                        // Looks up the invoice whose cDiffInvoiceID is this document's ID and
                        // appends its number. SQLOneValue returns "" when none matches, which
                        // still adds a "\n" when orderNr was not empty.
                        condition = "cDiffInvoiceID = " + SQLstr(ss_row["ID"].ToString());
                        sProInvoice = SQLOneValue("cInvoiceNumber", "Invoice", condition);
                        if (orderNr != "")
                            orderNr = orderNr + "\n" + sProInvoice;
                        else
                            orderNr = sProInvoice;
                    }
                    else if (invoiceType == "CARRYDIFF")
                    {
                        if (orderNr != "")
                            orderNr = orderNr + "\n" + ss_row["diffInvoiceNumber"].ToString();
                        else
                            orderNr = ss_row["diffInvoiceNumber"].ToString();
                    }
                    else if (invoiceType == "SZLAKI")
                    {
                        if (orderNr != "")
                            orderNr = orderNr + "\n" + ss_row["carryInvoiceNr"].ToString();
                        else
                            orderNr = ss_row["carryInvoiceNr"].ToString();

                        // SZLAKI chains three more references: carryInvoiceNr, then the invoice
                        // linked to invoiceCarry, then the invoice linked to this document's ID.
                        // Each is appended as a new line.
                        condition = "cDiffInvoiceID = " + SQLstr(ss_row["invoiceCarry"].ToString());
                        sProInvoice = SQLOneValue("cInvoiceNumber", "Invoice", condition);
                        if (orderNr != "")
                            orderNr = orderNr + "\n" + sProInvoice;
                        else
                            orderNr = sProInvoice;

                        condition = "cDiffInvoiceID = " + SQLstr(ss_row["ID"].ToString());
                        sProInvoice = SQLOneValue("cInvoiceNumber", "Invoice", condition);
                        if (orderNr != "")
                            orderNr = orderNr + "\n" + sProInvoice;
                        else
                            orderNr = sProInvoice;
                    }
                    else if (invoiceType == "INVOICEDIFF")
                    {
                        if (orderNr != "")
                            orderNr = orderNr + "\n" + ss_row["carryInvoiceNr"].ToString();
                        else
                            orderNr = ss_row["carryInvoiceNr"].ToString();

                        // INVOICEDIFF appends carryInvoiceNr, then the invoice linked to
                        // invoiceCarry, and last its own diffInvoiceNumber.
                        condition = "cDiffInvoiceID = " + SQLstr(ss_row["invoiceCarry"].ToString());
                        sProInvoice = SQLOneValue("cInvoiceNumber", "Invoice", condition);
                        if (orderNr != "")
                            orderNr = orderNr + "\n" + sProInvoice;
                        else
                            orderNr = sProInvoice;


                        if (orderNr != "")
                            orderNr = orderNr + "\n" + ss_row["diffInvoiceNumber"].ToString();
                        else
                            orderNr = ss_row["diffInvoiceNumber"].ToString();
                    }


                    // The whole multi-line list goes into one diffNumber parameter. The "\n"
                    // separators are passed to the report unchanged.
                    SetParameter(rptInvoice, "diffNumber", orderNr);

                    // VAT summary fields are copied from the invoice row as text, one set per rate
                    // bucket (0, TM, 5, 15, 20). No recalculation from the items is done here.
                    SetParameter(rptInvoice, "vatBase0", ss_row["vatBase0"].ToString());
                    SetParameter(rptInvoice, "vatValue0", ss_row["vatValue0"].ToString());
                    SetParameter(rptInvoice, "brutto0", ss_row["brutto0"].ToString());

                    SetParameter(rptInvoice, "vatBaseTM", ss_row["vatBaseTM"].ToString());
                    SetParameter(rptInvoice, "vatValueTM", ss_row["vatValueTM"].ToString());
                    SetParameter(rptInvoice, "bruttoTM", ss_row["bruttoTM"].ToString());

                    SetParameter(rptInvoice, "vatBase5", ss_row["vatBase5"].ToString());
                    SetParameter(rptInvoice, "vatValue5", ss_row["vatValue5"].ToString());
                    SetParameter(rptInvoice, "brutto5", ss_row["brutto5"].ToString());

                    SetParameter(rptInvoice, "vatBase15", ss_row["vatBase15"].ToString());
                    SetParameter(rptInvoice, "vatValue15", ss_row["vatValue15"].ToString());
                    SetParameter(rptInvoice, "brutto15", ss_row["brutto15"].ToString());

                    SetParameter(rptInvoice, "vatBase20", ss_row["vatBase20"].ToString());
                    SetParameter(rptInvoice, "vatValue20", ss_row["vatValue20"].ToString());
                    SetParameter(rptInvoice, "brutto20", ss_row["brutto20"].ToString());

                    // Spaces are stripped from the net and VAT sums before printing. The gross sum
                    // and its text in words are copied unchanged.
                    SetParameter(rptInvoice, "sumVatBase", ss_row["sumVatBase"].ToString().Replace(" ",""));
                    SetParameter(rptInvoice, "sumVat", ss_row["sumVat"].ToString().Replace(" ",""));
                    SetParameter(rptInvoice, "sumBrutto", ss_row["sumBrutto"].ToString());
                    SetParameter(rptInvoice, "sumBruttoInWord", ss_row["sumBruttoInWord"].ToString());

                    SetParameter(rptInvoice, "invoiceItemNumber", ss_row["invoiceItemNumber"].ToString());
                    SetParameter(rptInvoice, "payValue", ss_row["payValue"].ToString());
                    // partnerRemark is blanked here and refilled below only for the listed
                    // document types.
                    SetParameter(rptInvoice, "partnerRemark", "");

                    SetParameter(rptInvoice, "vatErrorTM", ss_row["vatErrorTM"].ToString());
                    SetParameter(rptInvoice, "vatError0", ss_row["vatError0"].ToString());
                    SetParameter(rptInvoice, "vatError5", ss_row["vatError5"].ToString());
                    SetParameter(rptInvoice, "vatError15", ss_row["vatError15"].ToString());
                    SetParameter(rptInvoice, "vatError20", ss_row["vatError20"].ToString());

                    if( invoiceType=="SZLAKI" ||
                      invoiceType == "SZALKI" ||
                      invoiceType == "ORDER" ||
                      invoiceType == "CARRYDIFF" ||
                      invoiceType == "INVOICEDIFF" 
                        )
                    {
                        SetParameter(rptInvoice, "partnerRemark", ss_row["invoiceRemark"].ToString());
                        // The two external order numbers are joined as "first / second" when the
                        // second is not empty. Otherwise only the first is printed.
                        string exOrder = ss_row["extOrder1"].ToString();
                        if(ss_row["extOrder2"].ToString()!="")
                            exOrder = exOrder +" / "+ ss_row["extOrder2"].ToString();
                        SetParameter(rptInvoice, "extOrder",exOrder);
                    }
                    else if (invoiceType == "RAKKI" && invoiceType == "RAKBE")
                        SetParameter(rptInvoice, "partnerRemark", "");

                    if (!bDate)
                        SetParameter(rptInvoice, "invoiceCreatedDate", ss_row["invoiceCreatedDate"].ToString());
                    else
                        SetParameter(rptInvoice, "invoiceCreatedDate", "");

                    // Creation time prints only when InvoiceIsTime is "1".
                    if (bTime)
                        SetParameter(rptInvoice, "invoiceCreatedTime", ss_row["invoiceCreatedTime"].ToString());
                    else
                        SetParameter(rptInvoice, "invoiceCreatedTime", "");

                    // The creator's name prints only when InvoiceIsUser is "1" and the row has a
                    // userName. The English invoice adds a two-language label.
                    if (bUser)
                        if(ss_row["userName"].ToString() != "")
                        {
                            if(bIsEngInvoice)
                                SetParameter(rptInvoice, "userName", "Created by (Készítette): " + ss_row["userName"].ToString());
                            else
                                SetParameter(rptInvoice, "userName", "Készítette: " + ss_row["userName"].ToString());
                        }
                        else
                            SetParameter(rptInvoice, "userName", "");
                    else
                        SetParameter(rptInvoice, "userName", "");

                    // Quantity sum and invoice discount each depend on their own setting. When the
                    // setting is off the parameter is blanked rather than left with its old value.
                    if (bQuantitySum)
                        SetParameter(rptInvoice, "quantitySum", ss_row["quantitySum"].ToString());
                    else
                        SetParameter(rptInvoice, "quantitySum", "");

                    if (bInvoiceDiscount)
                        SetParameter(rptInvoice, "invoiceDiscount", ss_row["invoiceDiscount"].ToString());
                    else
                        SetParameter(rptInvoice, "invoiceDiscount", "");
                }
                return rptInvoice; 
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Reads the whole file into column 0 of a new row added to tbl. The table's first column
        /// must accept a byte array, and the file length must fit in an int.
        /// </summary>
        static private void AddImageRow(DataTable tbl, String filename)
        {
            try
            {
                System.IO.FileStream fStream = new System.IO.FileStream(filename, FileMode.Open);
                System.IO.BinaryReader br = new System.IO.BinaryReader(fStream);

                DataRow newRow = tbl.NewRow();
                newRow[0] = br.ReadBytes((int)br.BaseStream.Length);
                tbl.Rows.Add(newRow);
                br = null;
                fStream = null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Sets the value of a report parameter
        /// </summary>
        /// <param name="report"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        static public void SetParameter(ReportClass report, string name, string value)
        {
            // Applies the value as the parameter's only value, so a second call replaces the first;
            // name must match a parameter defined in the report, otherwise the lookup throws.
            try
            {
                // The parameter is looked up by exact name in the report's DataDefinition.
                ParameterFieldDefinition pfdMyParam = report.DataDefinition.ParameterFields[name];
                ParameterDiscreteValue pdvMyParam = new ParameterDiscreteValue();
                pdvMyParam.Value = value;
                ParameterValues pvMyParamValues;
                pvMyParamValues = new ParameterValues();
                pvMyParamValues.Add(pdvMyParam);
                pfdMyParam.ApplyCurrentValues(pvMyParamValues);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Check data correctness
        /// </summary>
        /// <param name="frm"></param>
        /// <returns></returns>
        static public bool CheckData(Form frm)
        {
            // Returns true only if every reachable IValidable reports ValidContent. Check() is
            // called on each one even after a failure, so every control gets validated, not only
            // the first invalid one.
            try
            {
                bool ret = true;
                // Only three fixed layouts are walked: controls placed directly on the form,
                // TabControl then TabPage then GroupBox, and a GroupBox on the form. An IValidable
                // inside a Panel, or nested any deeper, is never checked.
                foreach (Control structX in frm.Controls)
                {
                    if(structX is IValidable)
	                {
                        ((IValidable)structX).Check();
                        // The && short-circuits only the ValidContent read. Check() on the line
                        // above has already run for this control.
                        ret = ret && ((IValidable)structX).ValidContent;
	                }
                    else if (structX is TabControl)
                    {
                        foreach (Control struct2 in structX.Controls)
                        {
                            if (struct2 is IValidable)
                            {
                                ((IValidable)struct2).Check();
                                ret = ret && ((IValidable)struct2).ValidContent;
                            }
                            else if (struct2 is TabPage)
                            {
                                foreach (Control struct3 in struct2.Controls)
                                {
                                    if (struct3 is IValidable)
                                    {
                                        ((IValidable)struct3).Check();
                                        ret = ret && ((IValidable)struct3).ValidContent;
                                    }
                                    else if (struct3 is GroupBox)
                                    {
                                        foreach (Control struct16 in struct3.Controls)
                                        {
                                            if (struct16 is IValidable)
                                            {
                                                ((IValidable)struct16).Check();
                                                ret = ret && ((IValidable)struct16).ValidContent;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (structX is GroupBox)
                    {
                        foreach (Control struct3 in structX.Controls)
                        {
                            if (struct3 is IValidable)
                            {
                                ((IValidable)struct3).Check();
                                ret = ret && ((IValidable)struct3).ValidContent;
                            }
                        }
                    }
                }
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Escape incorrect characters during inserting
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        static public string CheckForSqlChar(string input)
        {
            try
            {
                string outPut = string.Empty;
                // Only single quotes are changed, each doubled, so O'Neil becomes O''Neil. Unlike
                // SQLstr, the result is not wrapped in quotes and blanks are not turned into NULL.
                outPut = input.Replace("'", "''");
                return outPut;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Revert buyer and seller data
        /// </summary>
        /// <param name="m_InvoiceData"></param>
        /// <returns></returns>
        static public DataSet RevertBuyerAndSeller(DataSet m_InvoiceData)
        {
            try
            {
                // Changes row 0 in place and returns the same DataSet, so the caller's data is
                // altered too. An empty DataSet is returned untouched.
                if (m_InvoiceData.Tables.Count > 0 && m_InvoiceData.Tables[0].Rows.Count > 0)
                {
                    string actSellerName = string.Empty;
                    string actSellerZip = string.Empty;
                    string actSellerCity = string.Empty;
                    string actSellerAddress = string.Empty;
                    string actSellerTax = string.Empty;
                    string actSellerID = string.Empty;
                    DataRow ss_row = m_InvoiceData.Tables[0].Rows[0];

                    // Seller values are saved first because the seller columns are overwritten
                    // with buyer values before the buyer side is written.
                    actSellerName = ss_row["sellerName"].ToString();
                    actSellerZip = ss_row["sellerZip"].ToString();
                    actSellerCity = ss_row["sellerCity"].ToString();
                    actSellerAddress = ss_row["sellerAddress"].ToString();
                    actSellerTax = ss_row["sellerTaxNumber"].ToString();
                    actSellerID = ss_row["sellerID"].ToString();

                    // The seller's mail address, phone and bank number are blanked, not swapped.
                    // The former buyer has no such values in the row to move across.
                    ss_row["sellerMailAddress"] = "";
                    ss_row["sellerPhone"] = "";
                    ss_row["sellerBankNumber"] = "";


                    ss_row["sellerName"] = ss_row["buyerName"].ToString();
                    ss_row["sellerZip"] = ss_row["buyerZip"].ToString();
                    ss_row["sellerCity"] = ss_row["buyerCity"].ToString();
                    ss_row["sellerAddress"] = ss_row["buyerAddress"].ToString();
                    ss_row["sellerTaxNumber"] = ss_row["buyerTaxNumber"].ToString();
                    // sellerID receives the buyerID object as it is, while buyerID receives the
                    // saved seller ID as a string.
                    ss_row["sellerID"] = ss_row["buyerID"];
                    
                    ss_row["buyerName"] = actSellerName;
                    ss_row["buyerZip"] = actSellerZip;
                    ss_row["buyerCity"] = actSellerCity;
                    ss_row["buyerAddress"] = actSellerAddress;
                    ss_row["buyerTaxNumber"] = actSellerTax;
                    ss_row["buyerID"] = actSellerID;
                }
                return m_InvoiceData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Call pdf program for help
        /// </summary>
        static public void ShowHelp()
        {
            try
            {
                // The help file path is relative, so it is resolved against the current working
                // directory, not the program folder.
                Process process = new Process();
                process.StartInfo.FileName = "Help/Tartalomjegyzék.pdf";
                // Mono's shell execute (6.8) never hands a document to its opener: xdg-open gets it by name
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                {
                    // On Unix the document becomes a quoted argument to xdg-open, so paths with
                    // spaces and accented characters reach it as a single argument.
                    process.StartInfo.Arguments = "\"" + process.StartInfo.FileName + "\"";
                    process.StartInfo.FileName = "xdg-open";
                }
                process.StartInfo.WindowStyle = ProcessWindowStyle.Maximized;
                process.Start();
            }
            catch
            {
                // Any failure to start the viewer shows this message instead of an error. Nothing
                // is thrown to the caller.
                MessageBox.Show("A sugó használatához szükséges az Adobe Reader program telepítése.\n"
                          , Application.ProductName
                          , MessageBoxButtons.OK
                          , MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Convert TableLayout rows information to a DataSet
        /// </summary>
        /// <param name="rows"></param>
        /// <returns></returns>
        static public DataSet ConvertRowsToDs(XPTable.Models.RowCollection rows)
        {
            // Produces one table with eight text columns in a fixed order. Each grid row must have
            // at least eight cells, and cell i goes to column i as its Text.
            DataSet ret = new DataSet();
            DataTable newTable = new DataTable();
            DataColumn col = new DataColumn();

            col = new DataColumn("ID");
            newTable.Columns.Add(col);
            col = new DataColumn("ProductCode");
            newTable.Columns.Add(col);
            col = new DataColumn("ProductName");
            newTable.Columns.Add(col);
            col = new DataColumn("Place");
            newTable.Columns.Add(col);
            col = new DataColumn("Netto");
            newTable.Columns.Add(col);
            col = new DataColumn("Brutto");
            newTable.Columns.Add(col);
            col = new DataColumn("Stock");
            newTable.Columns.Add(col);
            col = new DataColumn("Inventory");
            newTable.Columns.Add(col);

            // An empty row collection still yields a DataSet holding the empty table with all
            // eight columns.
            if (rows.Count > 0)
            {
                for (int i = 0; i < rows.Count; i++)
                {
                    DataRow row = newTable.NewRow();
                    
                    row[0] = rows[i].Cells[0].Text;
                    row[1] = rows[i].Cells[1].Text;
                    row[2] = rows[i].Cells[2].Text;
                    row[3] = rows[i].Cells[3].Text;
                    row[4] = rows[i].Cells[4].Text;
                    row[5] = rows[i].Cells[5].Text;
                    row[6] = rows[i].Cells[6].Text;
                    row[7] = rows[i].Cells[7].Text;
                    newTable.Rows.Add(row);
                }
            }
            ret.Tables.Add(newTable);
            return ret;
        }

        /// <summary>
        /// Escape incorrect characters during inserting, update
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string SQLstr(string str)
        {
            // A blank or whitespace-only value becomes the unquoted SQL NULL. Anything else is
            // quoted with inner quotes doubled, so O'Neil becomes 'O''Neil'. A null str throws.
            if (str.ToString().Trim() == "")
                return "NULL";
            else
                return "'" + str.ToString().Replace("'", "''") + "'";
        }

        /// <summary>
        /// Escape incorrect date during inserting, update
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string dSQLstr(string str)
        {
            // Blank gives NULL. Otherwise the quoted text from SQLstr is wrapped in a DateValue
            // call, so the database engine converts it to a date.
            if (str.ToString().Trim() == "")
                return "NULL";
            else
                return " DateValue(" + SQLstr(str) + ")";
        }

        /// <summary>
        /// Returns one field from a table which met the given condition
        /// </summary>
        /// <param name="field"></param>
        /// <param name="table"></param>
        /// <param name="where"></param>
        /// <returns></returns>
        static public string SQLOneValue(string field, string table, string where)
        {
            try
            {
                DataSet ds = new DataSet();
                string ret = string.Empty;
                // field, table and where are inserted as given. Any value inside where must
                // already be escaped, as the callers here do with SQLstr.
                string sql = "SELECT " + field + " FROM " + table;
                if (where != "")
                    sql = sql + " WHERE " + where;
                ds = BusinessLogic.SqlHelpers.RunSqlReturnDataSet(sql);
                // Only the first column of the first row is returned, as text. No rows gives the
                // empty string, and a DBNull value also gives an empty string.
                if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    DataRow dr = ds.Tables[0].Rows[0];
                    ret = dr[0].ToString();
                }
                return ret;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Check user access for the function if the program is in office mode
        /// </summary>
        /// <returns></returns>
        static public bool OfficeAccess()
        {
            
            // ProgramType is always read from the local settings here, even on a slave
            // installation. In Office mode the user gets a warning and false.
            CashFlow.BusinessLogic.Settings stt = new CashFlow.BusinessLogic.Settings();
            if (stt.ReadInvoiceSetting("ProgramType") == "Office")
            {
                MessageBox.Show("Irodai üzemmódban nem használhatja ezt a menüpontot!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// Check user access for the function if the program is in warehouse mode
        /// </summary>
        /// <returns></returns>
        static public bool WareHouseAccess()
        {

            // Mirrors OfficeAccess for WareHouse mode. A warning is shown and false returned when
            // ProgramType is WareHouse.
            CashFlow.BusinessLogic.Settings stt = new CashFlow.BusinessLogic.Settings();
            if (stt.ReadInvoiceSetting("ProgramType") == "WareHouse")
            {
                MessageBox.Show("Raktár üzemmódban nem használhatja ezt a menüpontot!", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// Returns true if the mode is in office mode
        /// </summary>
        /// <returns></returns>
        static public bool IsOffice()
        {

            // Unlike OfficeAccess, this check shows no message. It is meant for code that only
            // needs to branch on the mode.
            CashFlow.BusinessLogic.Settings stt = new CashFlow.BusinessLogic.Settings();
            return stt.ReadInvoiceSetting("ProgramType") == "Office";
        }
        /// <summary>
        /// Returns true if the mode is in warehause mode
        /// </summary>
        /// <returns></returns>
        static public bool IsWareHouse()
        {

            CashFlow.BusinessLogic.Settings stt = new CashFlow.BusinessLogic.Settings();
            return stt.ReadInvoiceSetting("ProgramType") == "WareHouse";
        }

        /// <summary>
        /// Returns the access to add another invvoice if the program is in demo mode
        /// </summary>
        /// <param name="invoice_type"></param>
        /// <returns></returns>
        static public bool DemoInvoiceAccess(string invoice_type)
        {
            try
            {
                // The limit is applied whenever this is called; IsDEMO is not tested here. More
                // than one stored invoice of this cType blocks the next one, so at most two can be
                // added through this check.
                string rowNr = SQLOneValue("COUNT(*)","Invoice","cType = " + SQLstr(invoice_type));
                // COUNT(*) comes back as text, and int.Parse turns it back into a number. A failed
                // query or parse is thrown again to the caller.
                if(int.Parse(rowNr)>1)
                {
                    MessageBox.Show("A demó verzióval nem tud több tételt rögzíteni.\n"+
                        "Kérem vásárolja meg a használni kívánt szoftercsomagot.\n"+
                        "Bővebb információt a www.teldavex.hu weboldalon talál."
                          , "Figyelem"
                          , MessageBoxButtons.OK
                          , MessageBoxIcon.Warning);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns the access to add another table record if the program is in demo mode
        /// </summary>
        /// <param name="table_name"></param>
        /// <returns></returns>
        static public bool DemoAccess(string table_name)
        {
            try
            {
                // Counts every row of table_name, which is inserted into the SQL as given. A count
                // above 4 blocks adding more, so at most five rows get past this check.
                string rowNr = SQLOneValue("COUNT(*)", table_name, "");
                if (int.Parse(rowNr) > 4)
                {
                    MessageBox.Show("A demó verzióval nem tud több tételt rögzíteni.\n" +
                        "Kérem vásárolja meg a használni kívánt szoftercsomagot.\n" +
                        "Bővebb információt a www.teldavex.hu weboldalon talál."
                          , "Figyelem"
                          , MessageBoxButtons.OK
                          , MessageBoxIcon.Warning);
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region Az üzleti logika segédfüggvényei
        /// <summary>
        /// The edition (INV, STORE, CASHPOINT, INV_STORE, DM).
        /// </summary>
        static public string ApplicationType
        {
            get { return BusinessLogic.Helpers.ApplicationType; }
        }

        /// <summary>
        /// Demo version: the demo limits apply.
        /// </summary>
        static public bool IsDEMO
        {
            get { return BusinessLogic.Helpers.IsDEMO; }
        }

        /// <summary>
        /// These members up to CreateBackUp only forward to the same-named BusinessLogic.Helpers
        /// members and add no logic.
        /// </summary>
        static public bool IsSlave()
        {
            return BusinessLogic.Helpers.IsSlave();
        }

        static public string AddLeadingZero(string text)
        {
            return BusinessLogic.Helpers.AddLeadingZero(text);
        }

        static public string FormatInteger(string text)
        {
            return BusinessLogic.Helpers.FormatInteger(text);
        }

        static public double Round(double input)
        {
            return BusinessLogic.Helpers.Round(input);
        }

        static public int NewID(string counterName)
        {
            return BusinessLogic.Helpers.NewID(counterName);
        }

        static public void ExportToExcel(DataSet dataSet, string filePath)
        {
            BusinessLogic.Helpers.ExportToExcel(dataSet, filePath);
        }

        static public void CreateBackUp()
        {
            BusinessLogic.Helpers.CreateBackUp();
        }
        #endregion

        #region Adatbázis mentés
        /// <summary>
        /// The auto-save timer's backup: made only when the AutoSave setting is on.
        /// </summary>
        static public void BackupDatabase()
        {
            try
            {
                // AutoSave is read from the local settings. Only the value "1" triggers a backup.
                CashFlow.BusinessLogic.Settings stt = new CashFlow.BusinessLogic.Settings();
                if (stt.ReadInvoiceSetting("AutoSave") == "1")
                    CreateBackUp();
            }
            catch (Exception ex)
            {
                // Errors are reported here instead of thrown, so no exception leaves this method.
                ErrorHandler.DisplayError("Hiba lépett fel az adatbázis automatikus mentése során.", ex);
            }
        }

        /// <summary>
        /// Unpacks a backup made by CreateBackUp to CashFlow_.idm beside the program. On a failure
        /// the error is shown and false is returned.
        /// </summary>
        static public bool DecompressDB(string path)
        {
            try
            {
                // The target sits in the program's base directory. File.Create overwrites an
                // existing file of that name.
                string target = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CashFlow_.idm");
                // The source must be a GZip stream. The using blocks close both files even when
                // copying fails part way.
                using (GZipStream zip = new GZipStream(File.OpenRead(path), CompressionMode.Decompress))
                using (FileStream dest = File.Create(target))
                    zip.CopyTo(dest);
                return true;
            }
            catch (Exception ex)
            {
                ErrorHandler.DisplayError("A kiválasztott adatbázis mentés nem bontható ki.", ex);
                return false;
            }
        }

        /// <summary>
        /// Runs a query on another database given by its connection string.
        /// </summary>
        static public DataSet RunSqlConn(string sql, string connectionString)
        {
            // Forwards to BusinessLogic.SqlHelpers with the given connection string instead of the
            // program's own database.
            return BusinessLogic.SqlHelpers.RunSqlReturnDataSetConn(sql, connectionString);
        }
        #endregion

        /// <summary>
        /// Gives the pickers the short-date pattern: a Custom format without a pattern shows the
        /// short date on Windows, nothing under Mono.
        /// </summary>
        static public void SetShortDateFormat(params DateTimePicker[] pickers)
        {
            // The pattern is read from the current culture at call time, so a later culture change
            // is not picked up. CustomFormat only takes effect on pickers whose Format is already
            // Custom.
            foreach (DateTimePicker picker in pickers)
                picker.CustomFormat = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        }
    }
}
